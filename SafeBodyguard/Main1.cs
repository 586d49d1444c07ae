/*
 * Main window of a desktop program that drives attendance and door hardware, keeps swipe records
 * in a local database and syncs them with a web service. On load it copies Config.ini values into
 * fields and controls, fills the class drop-downs from the database, and starts three device
 * threads. It shows the login dialog while isfrist is 0. UpLoadCardData loops over the type "2"
 * readers every two seconds, turns swipes of known cards into records and saves them; when sbtype
 * is "1" it also sends unsynced records and marks them synced. The menu radio buttons switch
 * tabControl1 pages only when isfrist is nonzero and islogin is "1"; otherwise they return to the
 * monitoring page and reopen login. The remaining handlers start a software update or a data
 * download on new threads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Threading;
using WComm_UDP;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using SafeBodyguard.Models.INI;
using SafeBodyguard.com.briviren.kaoqin002;
using SafeBodyguard.Models;

namespace SafeBodyguard
{
    public partial class Main1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Menu buttons. Each click handler calls ClearRbColor to turn all of them white, then
        /// paints its own button red, so only the current page's button is highlighted.
        /// </summary>
        private RadioButton rbSJXZ;
        private RadioButton rbSJSC;
        private RadioButton rbMJSB;
        private RadioButton rbCZSB;
        private RadioButton rbTDSB;
        private RadioButton rbCQSZ;
        private RadioButton rbJSCQ;
        private RadioButton rbXSCQ;
        private RadioButton rbSDQD;
        private RadioButton rbRJSJ;
        private RadioButton rbSJWH;
        private RadioButton rbQSZP;
        private RadioButton rbMJSZ;
        private Label label3;
        private AxWEDS4_CommSV.AxW4commsv w4commsv;
        private RadioButton rbSSJK;
        private RadioButton rbYYBB;
        /// <summary>
        /// Started with a 100 interval by rbMJSB_Click, and only when at least one type "1" device
        /// is listed.
        /// </summary>
        private System.Windows.Forms.Timer timer12;
        /// <summary>
        /// The class drop-downs in this group are all bound in DisPlayMain.
        /// </summary>
        private ComboBox cbXSYClass;
        private ComboBox cbJSYClass;
        private ComboBox cbSpeakClass;
        private DataGridViewTextBoxColumn n_ClassName;
        private DataGridViewTextBoxColumn uid;
        private ComboBox cbQSClass;
        private Button btnSD3;
        private Button btnSD2;
        private Button btnSD1;
        private ComboBox cbXSBJ;
        private ComboBox cbJSbj;
        /// <summary>
        /// Filled by rbCQSZ_Click: dtjs* from check-work rows whose type is not "0", dtxs* from
        /// rows whose type is "0".
        /// </summary>
        private DateTimePicker dtjsPmFrist;
        private DateTimePicker dtjsPmLast;
        private DateTimePicker dtjsAmFrist;
        private DateTimePicker dtjsAmLast;
        private DateTimePicker dtxsPmLast;
        private DateTimePicker dtxsPmFrist;
        private DateTimePicker dtxsAmLast;
        private DateTimePicker dtxsAmFrist;
        private DataGridView dgvTDSB;
        private DataGridView dgvCZKQJ;
        private TextBox tbMJText;
        private DataGridView dgvFacilities;
        private DataGridViewTextBoxColumn n_FacilitiesID;
        private DataGridViewTextBoxColumn n_FacilitiesPort;
        private DataGridViewTextBoxColumn n_Note;
        private DataGridViewTextBoxColumn n_ID;
        private TextBox tbXXSCShow;
        private TextBox tbSJXZShow;
        private TabControl tabControl1;

        /// <summary>
        /// Talks to the type "2" devices. CommPort is taken from the device's port text after its
        /// first three characters, so "COM3" gives 3.
        /// </summary>
        private Axgarlezo.AxSPKQJ2 axSPKQJ21;
        private ComboBox cbXSBJ1;
        private ComboBox cbJSBJ1;
        private string id;
        /// <summary>
        /// Opened on Config.ini in Main1_Load; read there and in rbRJSJ_Click, which also writes to
        /// it.
        /// </summary>
        private INIClass ini;
        /// <summary>
        /// Web service client used for the upload of swipe records, the update check and the
        /// reachability check before a download.
        /// </summary>
        private OBTANIXService lbbservice;
        /// <summary>
        /// UpLoadCardData keeps polling while this is 0; any other value ends its loop after the
        /// current pass.
        /// </summary>
        private int isstop;
        /// <summary>
        /// "0" when no download is running and "1" once btnUpLoad_Click has started one, so a
        /// second click returns at once.
        /// </summary>
        private string datadowmisstart;
        private Thread upLoadDataThread;
        /// <summary>
        /// Counters that btnUpLoad_Click sets to zero before each download starts.
        /// </summary>
        private int babycount;
        private int teachercount;
        private int userclasscount;
        private int companycount;
        private int familycount;
        private int addczcard;
        private int addmjcard;
        private int addtdcard;
        /// <summary>
        /// Number of unsynced records found in the latest upload pass; 0 means nothing was sent.
        /// </summary>
        private int upCount;
        /// <summary>
        /// rbMJSB_Click sets ljtype to 1 and ljcount to the number of type "1" devices before
        /// starting timer12.
        /// </summary>
        private int ljtype = 0;
        private int ljcount = 0;
        private string errorpath;
        private string writepath;
        private string writemjgz;
        private string UploadPath;
        private string saveurl;
        private string AddTextsbid;
        /// <summary>
        /// Read with a leading space added. The space is trimmed off for the empty check in
        /// Main1_Load, and Convert.ToDateTime accepts it.
        /// </summary>
        private string amsj;
        private string pmsj;
        private string bakday;
        private string baktime;
        private string isspeak;
        private string findjssk;
        private string findjssql;
        private string findxssk;
        private string findxssql;
        private string showip;
        private string zqip;
        private string zquid;
        private string zqurl;
        private int m;
        private int count;
        private int czok;
        private int dataupisstart;
        private int isall;
        private int isclose;
        private int islt;
        private int ispz;
        private int ljnum;
        private int message;
        private int message2;
        private int messages;
        private int numcount;
        private int numcount1;
        private int readcount;
        private int readCZ;
        private int readMJ;
        private int readTD;
        private int zq1;
        private int zq2;
        private int zq3;
        /// <summary>
        /// Set once, in Main1_Load.
        /// </summary>
        private DateTime startdatetime;
        private T_CreditCardRecordsData ccd;
        /// <summary>
        /// Type "1" devices, loaded once at startup.
        /// </summary>
        private T_FacilitiesData countfd;
        private UserCardCountManager uccm;
        private ShowUser su;
        private TShowJpg tjpg;
        private System.Net.Sockets.TcpClient tcpclnt;
        private System.Net.Sockets.NetworkStream stm;
        /// <summary>
        /// 窗体加载
        /// </summary>
        private void Main1_Load(object sender, EventArgs e)
        {
            // The INI file is expected next to the executable.
            ini = new INIClass(Application.StartupPath + "\\Config.ini");
            lbbservice = new OBTANIXService();
            // The company id and sync number are stored encrypted under the 用户登录 section and kept
            // decrypted in memory. UpLoadCardData passes both with each upload.
            comid = Encryption.DecryptIt(ini.IniReadValue("用户登录", "comid"));
            synnum = Encryption.DecryptIt(ini.IniReadValue("用户登录", "synnum"));
            lasttime = ini.IniReadValue("parameter", "lasttime");
            amsj = " " + ini.IniReadValue("用户登录", "amsj");
            pmsj = " " + ini.IniReadValue("用户登录", "pmsj");
            bakday = ini.IniReadValue("parameter", "day");
            baktime = " " + ini.IniReadValue("parameter", "time");
            // The saved read and backup times are shown; the shipped Config.ini holds none.
            if (amsj.Trim() != "")
            {
                // A non-empty amsj is taken to mean pmsj is set too. A value that is missing or
                // not a time makes Convert.ToDateTime throw here.
                dtAMSJ.Value = Convert.ToDateTime(amsj);
                dtPMSJ.Value = Convert.ToDateTime(pmsj);
            }
            if (bakday != "")
            {
                tbDay.Text = bakday;
                // Likewise, a backup day is taken to mean a backup time is also stored.
                dpTime.Value = Convert.ToDateTime(baktime);
            }
            isspeak = ini.IniReadValue("parameter", "isspeak");
            // Only the exact value "1" ticks the box; a missing or other value leaves it off.
            cbIsOpen.Checked = isspeak == "1";
            // "2" selects rbSM. Any other value, including a missing one, selects rbDM.
            if (ini.IniReadValue("parameter", "doortype") == "2")
            {
                rbSM.Checked = true;
            }
            else
            {
                rbDM.Checked = true;
            }
            // ReadAndWrite.WriteByPath cuts 8 characters off writepath and writemjgz to get their
            // folder, so both file names are 8 characters long.
            errorpath = Application.StartupPath + "\\error.txt";
            writepath = Application.StartupPath + "\\wdda.txt";
            writemjgz = Application.StartupPath + "\\mjgz.txt";
            UploadPath = Application.StartupPath + "\\wdjl.wds";
            saveurl = Application.StartupPath;
            datadowmisstart = "0";
            // Uses the same type code "1" as the door-device page in rbMJSB_Click.
            countfd = new FacilitiesManager().GetFacilitiesByType("1");
            uccm = new UserCardCountManager();
            tjpg.Sjpg = new int[1025];
            startdatetime = DateTime.Now;
            // The banner (timer1) runs from the start, so news must not be empty.
            news = "欢迎使用quanevio！如有问题请及时联系我们电话：010-55550123 ，QQ：10000001";
            // timer1_Tick counts up to this length and then starts over.
            length = news.Length;
            DisPlayMain();
            // The devices are followed from the start: the gates are polled while isstart is 1,
            // the bus readers are put online and the door terminals' link is set up.
            Thread tdThread = new Thread(GetTDMessage);
            // A background thread does not keep the process alive. The two threads below are
            // foreground threads, so the process stays alive until they finish.
            tdThread.IsBackground = true;
            tdThread.Start();
            new Thread(GetCZMessage).Start();
            new Thread(GetMJMessage).Start();
            // Login sets isfrist to 1 however it is closed, which lets the menu buttons work.
            if (isfrist == 0)
            {
                Login frm_Login = new Login();
                // ShowDialog blocks the load handler here. The device threads are already running
                // by then.
                frm_Login.ShowDialog();
            }
        }

        /// <summary>
        /// 初始化相关数据
        /// </summary>
        public void DisPlayMain()
        {
            ///----班级列表


            DataTable t1 = new DataTable("Datas");
            // Both columns are strings so that the 全部 entry and the class ids, turned into text
            // with ToString, can share the n_ID column.
            t1.Columns.Add("n_ClassName", System.Type.GetType("System.String"));
            t1.Columns.Add("n_ID", System.Type.GetType("System.String"));
            // The first row has 全部 as both name and id. A selected value is therefore either 全部 or
            // a class id as text.
            DataRow r1 = t1.NewRow();
            r1["n_ClassName"] = "全部";
            r1["n_ID"] = "全部";
            t1.Rows.Add(r1);
            // Loaded once and reused for every list below, including the second table t2.
            T_ClassData classdata = new ClassManager().GetAllClass();
            foreach (T_ClassData.T_ClassRow rowd in classdata.T_Class.Rows)
            {
                DataRow row = t1.NewRow();
                row["n_ClassName"] = rowd.n_ClassName;
                row["n_ID"] = rowd.n_ID.ToString();
                t1.Rows.Add(row);
            }
            cbJSbj.DataSource = t1;
            cbJSbj.DisplayMember = "n_ClassName";
            cbJSbj.ValueMember = "n_ID";


            // cbJSbj, cbJSBJ1, cbJSYClass and cbXSYClass show the table t1. Each of the others is
            // bound through its own view, since lists bound to one source share one current
            // position, and choosing a class in one would change the others.
            cbJSBJ1.DataSource = new DataView(t1);
            cbJSBJ1.DisplayMember = "n_ClassName";
            cbJSBJ1.ValueMember = "n_ID";

            ///----亲子照片班级
            cbQSClass.DataSource = classdata.T_Class;
            cbQSClass.DisplayMember = "n_ClassName";
            cbQSClass.ValueMember = "n_ID";

            ///----短信发送班级列表

            cbSpeakClass.DataSource = new DataView(classdata.T_Class);
            cbSpeakClass.DisplayMember = "n_ClassName";
            cbSpeakClass.ValueMember = "n_ID";

            //----留言班级列表
            cbJSYClass.DisplayMember = "n_ClassName";
            cbJSYClass.ValueMember = "n_ID";
            cbJSYClass.DataSource = new DataView(t1);

            cbXSYClass.DisplayMember = "n_ClassName";
            cbXSYClass.ValueMember = "n_ID";
            cbXSYClass.DataSource = new DataView(t1);

            //--班级列表
            DataTable t2 = new DataTable("Datas1");
            t2.Columns.Add("n_ClassName", System.Type.GetType("System.String"));
            t2.Columns.Add("n_ID", System.Type.GetType("System.String"));
            DataRow r2 = t2.NewRow();
            r2["n_ClassName"] = "全部";
            r2["n_ID"] = "全部";
            t2.Rows.Add(r2);
            foreach (T_ClassData.T_ClassRow rowd in classdata.T_Class.Rows)
            {
                DataRow row = t2.NewRow();
                row["n_ClassName"] = rowd.n_ClassName;
                row["n_ID"] = rowd.n_ID.ToString();
                t2.Rows.Add(row);
            }
            cbXSBJ.DataSource = t2;
            cbXSBJ.DisplayMember = "n_ClassName";
            cbXSBJ.ValueMember = "n_ID";


            cbXSBJ1.DataSource = new DataView(t2);
            cbXSBJ1.DisplayMember = "n_ClassName";
            cbXSBJ1.ValueMember = "n_ID";

        }

        //---窗体上的跑马灯
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Shows the text one character longer on each tick. With a 3-character text and num at
            // 1, the ticks show 1, 2 and 3 characters, then 1 on the reset tick, then 1, 2 and 3
            // again, because num is not advanced when it is reset.
            if (num <= length)
            {
                label3.Text = news.Substring(0, num);
                // Centred again on each tick, using the label's current width.
                label3.Left = (this.Width - label3.Width) / 2;
                num += 1;
            }
            else
            {

                num = 1;
                label3.Text = news.Substring(0, num);
                label3.Left = (this.Width - label3.Width) / 2;
            }
        }


        /// <summary>
        /// 上传卡信息数据
        /// </summary>
        private void UpLoadCardData()
        {
            // Each pass reads all readers, saves their records in one batch, uploads when enabled
            // and then sleeps for two seconds.
            while (isstop == 0)
            {
                //---插入上传的刷卡记录

                T_CreditCardRecordsData cardrecords = new T_CreditCardRecordsData();
                // The device list is read again on every pass, so readers added or removed in the
                // database are picked up without a restart.
                T_FacilitiesData facilite = new FacilitiesManager().GetFacilitiesByType("2");

                foreach (T_FacilitiesData.T_FacilitiesRow rows in facilite.T_Facilities.Rows)
                {
                    try
                    {

                        int ctype;
                        string Datastr;
                        Datastr = "";
                        string[] formtop10;
                        ctype = 0;
                        axSPKQJ21.CommPort = Convert.ToInt16(rows.n_FacilitiesPort.Substring(3));
                        // The returned string holds the data. Only replies longer than 26
                        // characters carry records.
                        string Str = axSPKQJ21.InceptData(Convert.ToInt16(rows.n_FacilitiesID), ctype, ref Datastr);
                        if (Str.Length > 26)
                        {
                            Datastr = Str.Substring(26);
                            // Records are separated by CRLF. The loop stops before the last piece,
                            // so text after the final separator is not read; that piece is empty
                            // when the reply ends with CRLF.
                            Datastr = Datastr.Replace("\r\n", "*");
                            formtop10 = Datastr.Split('*');
                            for (int i = 0; i < formtop10.Length - 1; i++)
                            {

                                // A record that cannot be read is logged and skipped, so the
                                // reader is still cleared and no record is stored twice.
                                try
                                {
                                    // A record is fixed-width: 10 digits of card number, then 14
                                    // digits of time as yyyyMMddHHmmss. A record shorter than 24
                                    // characters throws and is skipped.
                                    string carid = formtop10[i].Substring(0, 10);

                                    String tstr;
                                    tstr = formtop10[i].Substring(10, 14);
                                    tstr = tstr.Substring(0, 4) + "-" + tstr.Substring(4, 2) + "-" + tstr.Substring(6, 2) + " " +
                                              tstr.Substring(8, 2) + ":" + tstr.Substring(10, 2) + ":" + tstr.Substring(12, 2);
                                    DateTime time = Convert.ToDateTime(tstr);
                                    // The reader's card number is passed through CardPassWord and
                                    // then looked up among family members. A swipe by a card that
                                    // matches no one is dropped, but it is still cleared from the
                                    // reader below.
                                    FamilyMembersData betaFamilymemberdata = new FamilyMembersManager().GetFamilyMembersByCardID(CardPassWord.GetObtanixEncryptionCard(Convert.ToInt64(carid)).ToString());
                                    if (betaFamilymemberdata.FamilyMembers.Rows.Count != 0)
                                    {
                                        T_CreditCardRecordsData.T_CreditCardRecordsRow betaCreditCardRecords = cardrecords.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                                        // The record keeps the time stored on the reader, not the
                                        // time it was polled.
                                        betaCreditCardRecords.n_Time = time;
                                        betaCreditCardRecords.n_UserID = betaFamilymemberdata.FamilyMembers[0].uid;
                                        betaCreditCardRecords.n_PhotoID = "";
                                        betaCreditCardRecords.n_CardType = "2";
                                        // "0" marks the record as not yet synced, which lets
                                        // GetAllSynCreditCard pick it up.
                                        betaCreditCardRecords.s_Update = "0";
                                        betaCreditCardRecords.s_Speak = "0";
                                        cardrecords.T_CreditCardRecords.Rows.Add(betaCreditCardRecords);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ReadAndWrite.WriteError(errorpath, "UpLoadCardData:" + ex.Message);
                                }
                            }
                            // The reader is cleared only after its whole batch has been read.
                            axSPKQJ21.ClearData(Convert.ToInt16(rows.n_FacilitiesID));
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }

                // Records from all readers are saved in one call after the loop. A failed save is
                // logged, and the polling goes on.
                try
                {
                    new CreditCardManager().SaveCardRecords(cardrecords);
                }
                catch (Exception ex)
                {
                    ReadAndWrite.WriteError(errorpath, "UpLoadCardData:" + ex.Message);
                }

                //--上传数据
                if (sbtype == "1")
                {
                    try
                    {
                        KaoQinData NoUploaded;

                        //---查询需要上传的数据

                        NoUploaded = new CreditCardManager().GetAllSynCreditCard();
                        // Only records not yet synced are sent. They are marked as synced only
                        // after the service call returns, so a failed call leaves them to be sent
                        // again on the next pass; records stored meanwhile are not marked.
                        upCount = NoUploaded.kaoqin.Rows.Count;
                        if (upCount != 0)
                        {
                            //---上传数据

                            lbbservice.SaveCreditCardRecords(NoUploaded, comid, synnum);

                            //---更新数据库

                            new CreditCardManager().UpdateSynCreditCard(NoUploaded);

                        }

                    }
                    catch (Exception ex)
                    {

                    }

                }
                _ = w4commsv.InfoZd;

                // Sets the pace of the polling loop.
                Thread.Sleep(2000);

            }

        }

        /// <summary>
        /// Turns all fifteen menu buttons white. Every menu handler calls this before painting its
        /// own button red.
        /// </summary>
        public void ClearRbColor()
        {
            rbSJXZ.ForeColor = Color.White;
            rbSJSC.ForeColor = Color.White;
            rbMJSB.ForeColor = Color.White;
            rbCZSB.ForeColor = Color.White;
            rbTDSB.ForeColor = Color.White;
            rbCQSZ.ForeColor = Color.White;
            rbJSCQ.ForeColor = Color.White;
            rbXSCQ.ForeColor = Color.White;
            rbSDQD.ForeColor = Color.White;
            rbMJSZ.ForeColor = Color.White;
            rbQSZP.ForeColor = Color.White;
            rbSJWH.ForeColor = Color.White;
            rbRJSJ.ForeColor = Color.White;
            rbSSJK.ForeColor = Color.White;
            rbYYBB.ForeColor = Color.White;
        }




        #region ----TAB


        /// <summary>
        /// 数据下载
        /// </summary>
        private void rbSJXZ_Click(object sender, EventArgs e)
        {
            // Cleared even when the page is refused below.
            tbSJXZShow.Text = "";
            // The menu does nothing while isfrist is 0, that is, until the login dialog has been
            // closed once.
            if (isfrist > 0)
            {
                // islogin must be exactly "1". Every menu handler below repeats this check and the
                // same fallback.
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 0;
                    ClearRbColor();
                    this.rbSJXZ.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    // Fallback when not logged in: the monitoring page SSJK1 is selected and
                    // highlighted, a message is shown, and the login dialog opens modally.
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }

            }


        }

        /// <summary>
        /// 数据上传
        /// </summary>
        private void rbSJSC_Click(object sender, EventArgs e)
        {
            tbXXSCShow.Text = "";
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    // The upload page is tab 18.
                    this.tabControl1.SelectedIndex = 18;
                    ClearRbColor();
                    this.rbSJSC.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }

            }


        }

        /// <summary>
        /// 门禁设备
        /// </summary>
        private void rbMJSB_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 2;
                    ClearRbColor();
                    this.rbMJSB.ForeColor = System.Drawing.Color.Red;
                    // Every door device starts out marked 未连接. The status is set on the loaded
                    // rows only; nothing here writes it back to the database.
                    T_FacilitiesData facilities1 = new FacilitiesManager().GetFacilitiesByType("1");
                    foreach (T_FacilitiesData.T_FacilitiesRow row in facilities1.T_Facilities.Rows)
                    {
                        row.n_Note = "未连接";
                    }
                    this.dgvFacilities.DataSource = facilities1.T_Facilities;

                    try
                    {
                        // Selects the row remembered in mjxzid again. An index out of range
                        // throws, and the exception is ignored, so no row is selected.
                        this.dgvFacilities.Rows[mjxzid].Selected = true;
                    }
                    catch (Exception)
                    {
                    }
                    // Shows the status column at display position 6.
                    this.dgvFacilities.Columns["n_Note"].DisplayIndex = 6;
                    this.tbMJText.Text = "";
                    ljcount = 0;
                    ljtype = 1;
                    // The count of door devices decides whether timer12 is started.
                    ljcount = facilities1.T_Facilities.Rows.Count;
                    if (ljcount > 0)
                    {
                        this.timer12.Start();
                        this.timer12.Interval = 100;
                    }
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }

            }
        }

        /// <summary>
        /// 刷卡设备
        /// </summary>
        private void rbCZSB_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 3;
                    ClearRbColor();
                    this.rbCZSB.ForeColor = System.Drawing.Color.Red;
                    // Each type "2" device is queried in turn on the UI thread, and its status is
                    // stored with UpdateFacilitiesNote.
                    T_FacilitiesData facilities1 = new FacilitiesManager().GetFacilitiesByType("2");
                    foreach (T_FacilitiesData.T_FacilitiesRow row in facilities1.T_Facilities.Rows)
                    {

                        string str;
                        this.id = row.n_FacilitiesID.ToString();
                        try
                        {
                            this.axSPKQJ21.CommPort = Convert.ToInt16(row.n_FacilitiesPort.Substring(3));
                            str = this.axSPKQJ21.MCU_SN(Convert.ToInt16(id));
                            // A null serial number marks the device 未连接; any other result marks it
                            // 已连接. If the query throws, the device's stored status is left as it
                            // was.
                            if (str == null)
                            {
                                new FacilitiesManager().UpdateFacilitiesNote(1, this.id, "未连接");
                            }
                            else
                            {
                                new FacilitiesManager().UpdateFacilitiesNote(1, this.id, "已连接");
                            }
                        }
                        catch (Exception ex)
                        {

                        }

                    }
                    // Read again after the updates, so the grid shows the statuses just stored.
                    T_FacilitiesData facilities2 = new FacilitiesManager().GetFacilitiesByType("2");
                    this.dgvCZKQJ.DataSource = facilities2.T_Facilities;
                    try
                    {
                        this.dgvCZKQJ.Rows[czxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {

                    }
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }

            }
        }

        /// <summary>
        /// 推送设备
        /// </summary>
        private void rbTDSB_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 4;
                    ClearRbColor();
                    this.rbTDSB.ForeColor = System.Drawing.Color.Red;
                    // Type "3" devices are checked over UDP. An empty reply marks a device 未连接 and
                    // any other reply marks it 已连接.
                    T_FacilitiesData facilities1 = new FacilitiesManager().GetFacilitiesByType("3");
                    foreach (T_FacilitiesData.T_FacilitiesRow row in facilities1.T_Facilities.Rows)
                    {
                        try
                        {
                            string str;
                            this.id = row.n_FacilitiesID.ToString();
                            str = "";
                            // The device ID must be numeric. Otherwise Convert throws and that
                            // device's status is left unchanged.
                            long nd = Convert.ToInt64(row.n_FacilitiesID);
                            string var = wpo.CreateBstrCommand(nd, "8110" + wpo.NumToStrHex(0, 3));
                            string rec = wpo.udp_comm(var, str, 60000);
                            if (rec == "")
                            {
                                new FacilitiesManager().UpdateFacilitiesNote(1, this.id, "未连接");
                            }
                            else
                            {
                                new FacilitiesManager().UpdateFacilitiesNote(1, this.id, "已连接");
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    T_FacilitiesData facilities2 = new FacilitiesManager().GetFacilitiesByType("3");
                    this.dgvTDSB.DataSource = facilities2.T_Facilities;
                    try
                    {
                        this.dgvTDSB.Rows[tdxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {

                    }
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }

            }
        }

        /// <summary>
        /// 考勤时间
        /// </summary>
        private void rbCQSZ_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 5;
                    ClearRbColor();
                    this.rbCQSZ.ForeColor = System.Drawing.Color.Red;
                    // Rows with type "0" fill the dtxs* pickers and all other rows fill the dtjs*
                    // pickers. If several rows of one kind exist, the last one read wins.
                    T_CheckWorkData checkwork = new CheckWorkManager().GetAllCheckWordData();
                    foreach (T_CheckWorkData.T_CheckWorkRow row in checkwork.T_CheckWork.Rows)
                    {
                        if (row.type == "0")
                        {
                            dtxsAmFrist.Text = row.amFrist;
                            dtxsAmLast.Text = row.amLast;
                            dtxsPmFrist.Text = row.pmFrist;
                            dtxsPmLast.Text = row.pmLast;
                        }
                        else
                        {
                            dtjsAmFrist.Text = row.amFrist;
                            dtjsAmLast.Text = row.amLast;
                            dtjsPmFrist.Text = row.pmFrist;
                            dtjsPmLast.Text = row.pmLast;
                        }
                    }
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }
            }


        }

        /// <summary>
        /// 接送考勤
        /// </summary>
        private void rbJSCQ_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 19;
                    ClearRbColor();
                    this.rbJSCQ.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }

            }
        }

        /// <summary>
        /// 学生考勤
        /// </summary>
        private void rbXSCQ_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 20;
                    ClearRbColor();
                    this.rbXSCQ.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 刷到签到
        /// </summary>
        private void rbSDQD_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 8;
                    ClearRbColor();
                    this.rbSDQD.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }

            }
        }

        /// <summary>
        /// 门禁授权
        /// </summary>
        private void rbMJSZ_Click(object sender, EventArgs e)
        {
            // The Tags are reset even when the page is refused. btnSD1 gets 1 and the other two
            // get 0.
            this.btnSD1.Tag = 1;
            this.btnSD2.Tag = 0;
            this.btnSD3.Tag = 0;
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 9;
                    ClearRbColor();
                    this.rbMJSZ.ForeColor = System.Drawing.Color.Red;
                    // Fills the door-authorisation page after the tab is shown.
                    DisPlayMj();
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 亲子照片
        /// </summary>
        private void rbQSZP_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = (int)SecondPage.QSSC1;
                    this.rbQSZP.Checked = true;
                    ClearRbColor();
                    this.rbQSZP.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }
            }
        }


        /// <summary>
        /// 信息收发
        /// </summary>
        private void rbSJWH_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    this.tabControl1.SelectedIndex = 11;
                    this.rbSJWH.Checked = true;
                    ClearRbColor();
                    this.rbSJWH.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 软件升级
        /// </summary>
        private void rbRJSJ_Click(object sender, EventArgs e)
        {
            if (isfrist > 0)
            {
                if (Main1.islogin == "1")
                {
                    //---上传机器的机器码

                    string num = ini.IniReadValue("parameter", "num");
                    ini.IniWriteValue("parameter", "num", DateTime.Now.ToString("yyyy-MM-dd"));
                    // "sj" is set to "1" before the check, so it is written whatever the result.
                    ini.IniWriteValue("parameter", "sj", "1");
                    //---服务器验证

                    if (lbbservice.CheckPassWord(num) == true)
                    {
                        // Only Yes starts the update; No leaves the program running as it was.
                        if (DialogResult.Yes == System.Windows.Forms.MessageBox.Show("验证成功，是否确定马上升级？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                        {
                            this.Visible = false;
                            // The updater is started before this program exits. Any process named
                            // "quanevio" or "quanevio.vshost" is then killed, including this one, so
                            // that it does not keep its files in use.
                            Process.Start(Application.StartupPath + "\\SafeBodyguardUpLoad.exe");
                            try
                            {
                                // Application.Exit asks the forms to close. The loop below then
                                // kills the matching processes.
                                Application.Exit();
                                Process[] temp = Process.GetProcesses();
                                for (int i = 0; i < temp.Length; i++)
                                {
                                    if (temp[i].ProcessName == "quanevio.vshost" || temp[i].ProcessName == "quanevio")
                                    {
                                        temp[i].Kill();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("当前版本已经是最高版本无需升级！", "提示");
                    }

                }
                else
                {
                    this.ClearRbColor();
                    this.rbSSJK.Checked = true;
                    this.rbSSJK.ForeColor = System.Drawing.Color.Red;
                    this.tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }
            }

        }
        #endregion

        #region ---数据上传


        /// <summary>
        /// 数据下载
        /// </summary>
        private void btnUpLoad_Click(object sender, EventArgs e)
        {
            //---防止重复点击

            if (datadowmisstart == "0")
            {
                datadowmisstart = "1";
            }
            else
            {
                return;
            }
            //---检查验证码

            string password;
            try
            {
                // Serves as a reachability check. On failure the guard is released, a message is
                // shown, and nothing starts.
                password = lbbservice.GetPassWord();
            }
            catch (Exception)
            {
                MessageBox.Show("网络连接失败，请检查网络是否正常！", "提示");
                datadowmisstart = "0";
                return;
            }
            // The counters are reset before the threads start, so ShowProgress begins from zero.
            this.tbSJXZShow.Text = "";
            babycount = 0;
            teachercount = 0;
            userclasscount = 0;
            companycount = 0;
            familycount = 0;
            addczcard = 0;
            addmjcard = 0;
            addtdcard = 0;
            addtype = 0;
            //---多线程处理

            upLoadDataThread = new Thread(UpLoadData);
            upLoadDataThread.Start();
            Thread threadprogress = new Thread(ShowProgress);
            threadprogress.Start();
        }
        #endregion
    }
}

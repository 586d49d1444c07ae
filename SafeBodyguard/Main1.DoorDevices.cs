/*
 * Drives networked door-access and attendance machines and a second class of serial devices from
 * one WinForms form. Each device button takes the IP or number from the selected grid row, may
 * write a command file (member cards or access rules), and opens a line to the device on port 3350
 * through w4commsv.LineZd, storing an operation code in m. The control's events then read m: a
 * connect with m 1 or 4 starts timer5, which uploads the device's record file and sets m to 5, so
 * the following completion event starts timer6 to parse the records into card-record rows. The
 * fields m, id, showip, AddTextsbid and the paths writepath, writemjgz and UploadPath carry this
 * state between the handlers and the timers. A second grid keeps the type "2" devices, and the
 * last button renumbers a serial device.
 */
using System;
using System.Windows.Forms;
using SafeBodyguard.Models;
using SafeBodyguard.Models.Data;
using SafeBodyguard.BLL;
using System.IO;
using SafeBodyguard.Models.INI;
using System.Threading;
using Microsoft.Office.Interop.Excel;


namespace SafeBodyguard
{
    public partial class Main1 : Form
    {
         
        #region //提示框显示
        /// <summary>
        /// Wraps ShowMJText so status text can go through Control.Invoke, which runs it on the
        /// form's UI thread; from a handler already on that thread the call runs at once.
        /// </summary>
        public delegate void ShowMJTextDelegate(string m);
        /// <summary>
        /// Runs on its own thread, started by btnMJXR_Click, and rebuilds the member file at
        /// writepath. It writes a header line and then one line per member and door-permission row,
        /// all using the device id that the click handler puts in AddTextsbid before the thread
        /// starts. Any exception is logged, so the file may hold only the lines written before it.
        /// ShowRate.message1 is set to 1 in every case.
        /// </summary>
        public void AddText()
        {
            try
            {
                SafeBodyguard.Models.Data.FamilyMembersData dsFamily = new SafeBodyguard.BLL.FamilyMembersManager().GetAllFamilyMembers();
                // The file is cleared before the header so that each run starts from an empty file
                // and holds no lines from an earlier run.
                ReadAndWrite.ClearByPath(writepath);
                ReadAndWrite.WriteByPath(writepath, "#WDDA$,xh-编号,xm-姓名,bmmc-监护人,duty-关系,bh,kh,mm,ma,mb,da,db,gl,sr,zp,mj-1");
                foreach (FamilyMembersData.FamilyMembersRow rowFamily in dsFamily.FamilyMembers.Rows)
                {
                    // Looks up this member's permission rows for the device in AddTextsbid. A
                    // member with three rows gets three lines, and a member with none gets one
                    // line.
                    SafeBodyguard.Models.Data.T_MjData ds = new SafeBodyguard.BLL.MjManager().GetMjByUid(rowFamily.id.ToString(), AddTextsbid);
                    string FamilyMember;
                    if (ds.T_Mj.Rows.Count != 0)
                    {
                        foreach (T_MjData.T_MjRow row in ds.T_Mj.Rows)
                        {
                            // Traced against the header's 15 columns: id fills xh, and again bh;
                            // Username fills xm, Pname bmmc, Relationship duty, and the decrypted
                            // card kh. The three empty fields are mm, ma and mb, the current time
                            // falls in da, then db, gl and sr are empty, "1" falls in zp and
                            // row.mjid in mj.
                            FamilyMember = rowFamily.id + "," + rowFamily.Username + "," + rowFamily.Pname + "," + rowFamily.Relationship + "," + rowFamily.id + "," + CardPassWord.GetObtanixDecryptCard(rowFamily.CardID) + ",,,," + DateTime.Now.ToString() + ",,,,1," + row.mjid;
                            ReadAndWrite.WriteByPath(writepath, FamilyMember);
                        }
                    }
                    else
                    {
                        // Same layout as the loop above, but with a fixed 1 in the last column, so
                        // a member with no permission rows is still written.
                        FamilyMember = rowFamily.id + "," + rowFamily.Username + "," + rowFamily.Pname + "," + rowFamily.Relationship + "," + rowFamily.id + "," + CardPassWord.GetObtanixDecryptCard(rowFamily.CardID) + ",,,," + DateTime.Now.ToString() + ",,,,1,1";
                        ReadAndWrite.WriteByPath(writepath, FamilyMember);
                    }


                }
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "AddText:" + ex.Message);
            }

            //上面写入门禁考勤机数据
            // The dialog is told the work is over even when it failed, so it always closes.
            ShowRate.message1 = 1;
        }

        
        /// <summary>
        /// Before connecting, it disables the device buttons, starts timer14 and restarts timer4.
        /// It then builds the member file by running AddText on a worker thread behind the modal
        /// ShowRate dialog.
        /// </summary>
        private void btnMJXR_Click(object sender, EventArgs e)
        {
            btnMJClear.Focus();

            CloseButton();
            timer14.Start();
            timer4.Stop();
            timer4.Start();
            try
            {
                // Set back to 0 before the worker starts. AddText sets it to 1 when done, so a
                // leftover 1 from an earlier run would already read as finished.
                ShowRate.message1 = 0;
                string strip = "";
                string bh = "";
                try
                {
                    // With no selected row, SelectedRows[0] throws, and the catch shows a prompt
                    // and leaves the handler.
                    strip = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesIP"].Value.ToString();
                    bh = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesID"].Value.ToString();
                    AddTextsbid = bh;
                }
                catch (Exception)
                {
                    MessageBox.Show("请选择要写入的设备！", "提示");
                    return;
                }
                ShowMJTextDelegate UpdateMJTextDelegate = new ShowMJTextDelegate(this.ShowMJText);
                this.Invoke(UpdateMJTextDelegate, new object[] { "正在查找考勤卡数据数据请稍等。。" });
                // This query serves only for the row count in the next message; AddText loads the
                // members again on its own.
                SafeBodyguard.Models.Data.FamilyMembersData ds = new SafeBodyguard.BLL.FamilyMembersManager().GetAllFamilyMembers();

                this.Invoke(UpdateMJTextDelegate, new object[] { "共有" + ds.FamilyMembers.Rows.Count + "条数据需要写入，数据正在写入中。。" });

                // AddText reads AddTextsbid, which is set above, so it must run after the
                // selection has been read.
                Thread myThread = new Thread(AddText);  //创建线程
                myThread.Start();//启线程

                // ShowDialog blocks this handler until the dialog closes, so LineZd below runs
                // only after the member file has been written or the writing has failed.
                ShowRate ps1 = new ShowRate();
                ps1.ShowDialog();



                // OverTime is in milliseconds, so 30000 is 30 seconds. It is set only in this
                // handler, and the other handlers keep whatever value the control last held.
                w4commsv.OverTime = 30000;//30秒
                w4commsv.LineMd = 0;
                w4commsv.NetPort = 3350;

                string strLineIP;
                #region 统一解释命令字符串
                //				/*
                //				 id	字符串	考勤卡ID	不能为空	0~40
                //				card	字符串	门禁/考勤卡信息	不能为空	0~40
                //				password	字符串	门禁/考勤卡密码	不能为空	0~40
                //				line	字符串	权限组	必须填，但内容可上扩充，否则会导致写卡失败。	0~40
                //				*/
                #endregion

                strLineIP = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
                // LineZd opens the line to the device at strip with a fixed command string. What
                // follows comes back through w4commsv_LineZdEvent and w4commsv_OnEvent, which read
                // m.
                w4commsv.LineZd(strip, strLineIP);
                // Code 2 is not among the values w4commsv_LineZdEvent acts on (0, 888, 1 and 4).
                // When this line's completion event comes, only timer2 is started.
                m = 2;
                this.Invoke(UpdateMJTextDelegate, new object[] { "数据写入完毕！" });


            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnMJXR_Click:" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the access-rule file writemjgz from the fixed groups and every T_Mjgz row, then
        /// connects with m set to 10. Unlike btnMJXR_Click, it needs no worker thread or dialog.
        /// </summary>
        private void btnMJMJGZ_Click(object sender, EventArgs e)
        {
            btnMJClear.Focus();

            CloseButton();
            timer14.Start();
            timer4.Stop();
            timer4.Start();
            try
            {
                string strip = "";
                string bh = "";
                try
                {
                    strip = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesIP"].Value.ToString();
                    bh = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesID"].Value.ToString();
                }
                catch (Exception)
                {
                    MessageBox.Show("请选择要写入的设备！", "提示");
                    return;
                }
                ShowMJTextDelegate UpdateMJTextDelegate = new ShowMJTextDelegate(this.ShowMJText);
                this.Invoke(UpdateMJTextDelegate, new object[] { "正在写入门禁规则请稍等。。" });
                // All rule rows are loaded before the file is cleared, so a failing query leaves
                // the old file in place.
                SafeBodyguard.Models.Data.T_MjgzData tmzd = new SafeBodyguard.BLL.MjgzManager().GetAllMjgz();

                //添加门禁规则
                ReadAndWrite.ClearByPath(writemjgz);
                // A fixed preamble comes first. Group 11 carries one time segment, and groups 12
                // to 15 are written with empty content.
                ReadAndWrite.WriteByPath(writemjgz, "#WDMS$,0,0,0,0");
                ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$,1,11");
                ReadAndWrite.WriteByPath(writemjgz, "#MJSD$,11,2010-01-01,2030-12-30,1,12,1,31,1,7,0:00:00,0:00:01,1");

                ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$,1,12");
                ReadAndWrite.WriteByPath(writemjgz, "#MJSD$,12,");

                ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$,1,13");
                ReadAndWrite.WriteByPath(writemjgz, "#MJSD$,13,");

                ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$,1,14");
                ReadAndWrite.WriteByPath(writemjgz, "#MJSD$,14,");

                ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$,1,15");
                ReadAndWrite.WriteByPath(writemjgz, "#MJSD$,15,");


                // Each rule row gives five groups, whose numbers are r.bh with 1 to 5 joined on as
                // text. For bh 3 with gz1 "x", the lines are "#MJGZ$,3,31" and "#MJSD$,31,x". An
                // empty gz gives "#MJSD$,31," instead.
                foreach (SafeBodyguard.Models.Data.T_MjgzData.T_MjgzRow r in tmzd.T_Mjgz.Rows)
                { 
                    if (r.gz1 != "")
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$," + r.bh + "," + r.bh + "1");
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "1," + r.gz1);
                    }
                    else
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$," + r.bh + "," + r.bh + "1");
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "1,");
                    }
                    if (r.gz2 != "")
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$," + r.bh + "," + r.bh + "2");
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "2," + r.gz2);

                    }
                    else
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$," + r.bh + "," + r.bh + "2");
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "2,");
                    }
                    if (r.gz3 != "")
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$," + r.bh + "," + r.bh + "3");
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "3," + r.gz3);

                    }
                    else
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$," + r.bh + "," + r.bh + "3");
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "3,");
                    }
                    // For slots 4 and 5, the MJGZ line is written once before the check. The
                    // output matches slots 1 to 3.
                    ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$," + r.bh + "," + r.bh + "4");
                    if (r.gz4 != "")
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "4," + r.gz4);
                    }
                    else
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "4,");
                    }
                    ReadAndWrite.WriteByPath(writemjgz, "#MJGZ$," + r.bh + "," + r.bh + "5");
                    if (r.gz5 != "")
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "5," + r.gz5);
                    }
                    else
                    {
                        ReadAndWrite.WriteByPath(writemjgz, "#MJSD$," + r.bh + "5,");
                    }
                }
                //向门禁考勤机登陆用户表加入记录
                ReadAndWrite.WriteByPath(writemjgz, "#WDMJ$," + bh + ",1,0,0,0,0,1");

                w4commsv.LineMd = 0;
                w4commsv.NetPort = 3350;
                string strLineIP;
                #region 统一解释命令字符串
                //				/*
                //				 id	字符串	考勤卡ID	不能为空	0~40
                //				card	字符串	门禁/考勤卡信息	不能为空	0~40
                //				password	字符串	门禁/考勤卡密码	不能为空	0~40
                //				line	字符串	权限组	必须填，但内容可上扩充，否则会导致写卡失败。	0~40
                //				*/
                #endregion
                strLineIP = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
                w4commsv.LineZd(strip, strLineIP);
                // Code 10 sets no further step in the connect handler here.
                m = 10;


            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnMJXR_Click:" + ex.Message);
            }
        }



        /// <summary>
        /// Reads swipe records. m = 4 makes the connect event start timer5, which uploads the
        /// record file and switches m to 5. The next completion event then starts timer6, which
        /// parses the file.
        /// </summary>
        private void btnMJDQ_Click(object sender, EventArgs e)
        {
            btnMJClear.Focus();

            CloseButton();
            timer14.Start();
            timer4.Stop();
            timer4.Start();
            try
            {
                string strip = "";
                try
                {
                    strip = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesIP"].Value.ToString();
                }
                catch (Exception)
                {
                    MessageBox.Show("请选择要读取的设备！", "提示");
                    return;
                }
                ShowMJTextDelegate UpdateMJTextDelegate = new ShowMJTextDelegate(this.ShowMJText);
                this.Invoke(UpdateMJTextDelegate, new object[] { "正在读取刷卡数据请稍等。。" });

                w4commsv.LineMd = 0;
                w4commsv.NetPort = 3350;
                string strLineIP;
                #region 统一解释命令字符串
                //				/*
                //				 id	字符串	考勤卡ID	不能为空	0~40
                //				card	字符串	门禁/考勤卡信息	不能为空	0~40
                //				password	字符串	门禁/考勤卡密码	不能为空	0~40
                //				line	字符串	权限组	必须填，但内容可上扩充，否则会导致写卡失败。	0~40
                //				*/
                #endregion
                strLineIP = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
                w4commsv.LineZd(strip, strLineIP);
                m = 4;

            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnMJDQ_Click:" + ex.Message);
            }
        }

        /// <summary>
        /// Loads the card records of this device that have no photo, then connects with m set to
        /// 11. The counters numcount1 and numcount, read by code not in this file, are reset from
        /// that result.
        /// </summary>
        private void btnDQZP_Click(object sender, EventArgs e)
        {
            btnMJClear.Focus();

            CloseButton();
            timer14.Start();
            timer4.Stop();
            timer4.Start();
            try
            {
                string strip = "";
                string ss = "";
                try
                {
                    strip = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesIP"].Value.ToString();
                    ss = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesID"].Value.ToString();
                    // showip holds the selected IP until the next InfoZd event overwrites it with
                    // the address that event reports.
                    showip = strip;


                }
                catch (Exception)
                {
                    MessageBox.Show("请选择要读取的设备！", "提示");
                    return;
                }
                ShowMJTextDelegate UpdateMJTextDelegate = new ShowMJTextDelegate(this.ShowMJText);
                this.Invoke(UpdateMJTextDelegate, new object[] { "正在考勤照片数据请稍等。。" });


                // The filter uses the same "1-" prefix form that timer6_Tick writes into
                // n_CardType.
                ccd = new SafeBodyguard.BLL.CreditCardManager().GetCardRecordsNoPhoto("1-" + ss);

                w4commsv.LineMd = 0;
                w4commsv.NetPort = 3350;
                string strLineIP;
                #region 统一解释命令字符串
                //
                //				/*
                //				 id	字符串	考勤卡ID	不能为空	0~40
                //				card	字符串	门禁/考勤卡信息	不能为空	0~40
                //				password	字符串	门禁/考勤卡密码	不能为空	0~40
                //				line	字符串	权限组	必须填，但内容可上扩充，否则会导致写卡失败。	0~40
                //				*/
                #endregion
                strLineIP = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
                w4commsv.LineZd(strip, strLineIP);
                m = 11;

                numcount1 = 0;
                // Both counters are set after LineZd has been called.
                numcount = ccd.T_CreditCardRecords.Rows.Count;
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnMJDQ_Click:" + ex.Message);
            }
        }

        /// <summary>
        /// Connects to the selected device with code 6. The grid read here has its own try, and the
        /// calls that follow sit outside any try block.
        /// </summary>
        private void btnMJZY_Click(object sender, EventArgs e)
        {
            btnMJClear.Focus();

            CloseButton();
            timer14.Start();
            timer4.Stop();
            timer4.Start();
            string strip = "";
            try
            {
                strip = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesIP"].Value.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("请选择要逐一操作的设备！", "提示");
                return;
            }
            ShowMJTextDelegate UpdateMJTextDelegate = new ShowMJTextDelegate(this.ShowMJText);
            this.Invoke(UpdateMJTextDelegate, new object[] { "正在设置门禁考勤机时间请稍等。。" });

            w4commsv.LineMd = 0;
            w4commsv.NetPort = 3350;
            string strLineIP;
            #region 统一解释命令字符串
            //				/*
            //				 id	字符串	考勤卡ID	不能为空	0~40
            //				card	字符串	门禁/考勤卡信息	不能为空	0~40
            //				password	字符串	门禁/考勤卡密码	不能为空	0~40
            //				line	字符串	权限组	必须填，但内容可上扩充，否则会导致写卡失败。	0~40
            //				*/
            #endregion
            strLineIP = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
            w4commsv.LineZd(strip, strLineIP);
            m = 6;
        }

        /// <summary>
        /// 门禁机已连接：id 与 m 是发起连接时记下的设备和操作
        /// </summary>
        private void w4commsv_LineZdEvent(object sender, EventArgs e)
        {
            // islt is set on every connect, whatever the value of m.
            islt = 1;
            // Codes 0 and 888 mark the device in the field id as connected in the database, which
            // timer7_Tick later shows in the grid.
            if (m == 0 || m == 888)
            {
                new FacilitiesManager().UpdateFacilitiesNote(1, id, "已连接");
            }
            // Codes 1 and 4 go on to the upload step through timer5.
            if (m == 1 || m == 4)
            {
                timer5.Start();
            }
        }

        /// <summary>
        /// 门禁机操作完成：取回记录后解析，然后断开
        /// </summary>
        private void w4commsv_OnEvent(object sender, EventArgs e)
        {
            // Code 5 is set only by timer5_Tick after it starts the upload, so the completion
            // event after an upload starts the parsing in timer6_Tick.
            if (m == 5)
            {
                timer6.Start();
            }
            // timer2 is started on every completion, including the one after an upload.
            timer2.Start();
        }

        /// <summary>
        /// 门禁机实时送来刷卡记录
        /// </summary>
        private void w4commsv_InfoZdEvent(object sender, AxWEDS4_CommSV.__W4commsv_InfoZdEvent e)
        {
            // Stores the address the device reports for a live swipe and hands further work to
            // timer3.
            showip = e.zdadd;
            timer3.Start();
        }

        /// <summary>
        /// Stops itself first, so each Start gives one tick. It copies the device's record file
        /// into UploadPath and sets m to 5, so the next completion event starts timer6.
        /// </summary>
        private void timer5_Tick(object sender, EventArgs e)
        {
            timer5.Stop();
            w4commsv.UploadFile(UploadPath, "\\\\updata\\wdjl.wds");
            m = 5;
            _ = w4commsv.RunEvent;
        }

        /// <summary>
        /// Stops itself first so it runs once. It backs up the uploaded file and turns each usable
        /// line into a T_CreditCardRecords row. Lines whose time and user already exist in the
        /// database are skipped, and the new rows are saved at the end.
        /// </summary>
        private void timer6_Tick(object sender, EventArgs e)
        {
            ShowMJTextDelegate UpdateMJTextDelegate = new ShowMJTextDelegate(this.ShowMJText);

            int num = 0;
            timer6.Stop();
            SafeBodyguard.Models.Data.T_CreditCardRecordsData handData = new SafeBodyguard.Models.Data.T_CreditCardRecordsData();
            try
            {
                timer4.Stop();

                // The backup name is the current time as a 14-digit stamp. File.Copy does not
                // overwrite, so a second run in the same second throws; the whole parse is then
                // skipped and UploadPath is not cleared.
                File.Copy(UploadPath, saveurl + "\\BakRecord\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt");

                string[] iniTem = SafeBodyguard.Models.INI.WriteText.ReadByPath(UploadPath);
                // readMJ is the line count minus one: 0 for a one-line file and -1 for an empty
                // one.
                readMJ = iniTem.Length - 1;
                // A file of one line is neither parsed nor cleared.
                if (iniTem.Length > 1)
                {

                    for (int i = 0; i < iniTem.Length; i++)
                    {
                        string strtem = iniTem[i];
                        if (strtem != "")
                        {
                            // OptStr turns the raw line into comma fields, and only lines with
                            // exactly 7 fields are kept. In this code, field 0 is the user id, 1
                            // the time, 5 the card-type suffix and 6 the photo id.
                            string iniSub = w4commsv.OptStr(strtem);
                            string[] strSub = iniSub.Split(',');
                            if (strSub.Length == 7)
                            {

                                // Convert.ToInt32 throws on a non-numeric field 0. The catch below
                                // then drops the rest of the file and skips the clear, but rows
                                // already collected are still saved.
                                SafeBodyguard.Models.Data.T_UserData sds = new SafeBodyguard.BLL.UserManager().GetUserBySQL("select * from T_User where uid =" + Convert.ToInt32(strSub[0]));

                                //检查该时间的刷卡记录是否已经存在
                                SafeBodyguard.Models.Data.T_CreditCardRecordsData chd_yz = new SafeBodyguard.Models.Data.T_CreditCardRecordsData();
                                // A uid found in T_User is matched as it is. Otherwise its last
                                // two characters are cut off, so "1203" is looked up as user 12.
                                if (sds.T_User.Rows.Count!=0)
                                {
                                    chd_yz = new SafeBodyguard.BLL.CreditCardManager().GetByTime(strSub[1], strSub[0]);
                                }
                                else
                                {
                                    // An unknown id of two characters or fewer is not looked up.
                                    // chd_yz stays empty, and the check at the row build drops the
                                    // line.
                                    if (strSub[0].Length > 2)
                                    {
                                        chd_yz = new SafeBodyguard.BLL.CreditCardManager().GetByTime(strSub[1], strSub[0].Substring(0, strSub[0].Length - 2));
                                    }
                                }

                                // The duplicate check queries only stored records. Two identical
                                // lines in the same file both become rows, because handData is
                                // saved only after the loop.
                                if (chd_yz.T_CreditCardRecords.Rows.Count != 0)
                                    continue;


                                SafeBodyguard.Models.Data.T_CreditCardRecordsData.T_CreditCardRecordsRow rowTemp = handData.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                                // Convert.ToDateTime throws on a bad time field, with the same
                                // effect as a non-numeric user id.
                                rowTemp.n_Time = Convert.ToDateTime(strSub[1]);

                                // A known uid is stored as it is; any other id must be longer than
                                // the two characters cut from it.
                                if (sds.T_User.Rows.Count != 0 || strSub[0].Length > 2)
                                {

                                    if (sds.T_User.Rows.Count!=0)
                                    {
                                        rowTemp.n_UserID = Convert.ToInt32(strSub[0]);
                                    }
                                    else
                                    {
                                        rowTemp.n_UserID = Convert.ToInt32(strSub[0].Substring(0, strSub[0].Length - 2));
                                    }

                                    // The first two characters of the photo field are dropped, so
                                    // "ab123" becomes "123" and a field of exactly two characters
                                    // becomes empty. A shorter field is kept as it is.
                                    if (strSub[6].Length >= 2)
                                    {
                                        rowTemp.n_PhotoID = strSub[6].Substring(2);
                                    }
                                    else
                                    {
                                        rowTemp.n_PhotoID = strSub[6];
                                    }
                                    // The card type gets the "1-" prefix that btnDQZP_Click later
                                    // filters on, and both status flags start at "0".
                                    rowTemp.n_CardType = "1-" + strSub[5];
                                    rowTemp.s_Update = "0";
                                    rowTemp.s_Speak = "0";
                                    handData.T_CreditCardRecords.Rows.Add(rowTemp);

                                    num += 1;
                                }

                            }
                        }
                    }

                    // The file is cleared only when the loop ends without an exception, so a
                    // failed parse can be run again on the same file.
                    SafeBodyguard.Models.INI.WriteText.ClearByPath(UploadPath);
                }

            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "timer6_Tick:" + ex.Message);
            }
            // num counts the rows added, so the message shows that count even after an error
            // partway through.
            this.Invoke(UpdateMJTextDelegate, new object[] { "读取完毕共有" + num + "条刷卡记录！" });
            // Rows gathered before an exception are saved as well.
            if (handData.T_CreditCardRecords.Rows.Count > 0)
            {
                new SafeBodyguard.BLL.CreditCardManager().SaveCardRecords(handData);
            }

        }
        #endregion
        /// <summary>
        /// Stops itself, then switches to the third tab and rebinds dgvFacilities to the type "1"
        /// devices, which shows their stored connection notes.
        /// </summary>
        private void timer7_Tick(object sender, EventArgs e)
        {
            timer7.Stop();
            ShowMJTextDelegate UpdateMJTextDelegate = new ShowMJTextDelegate(this.ShowMJText);
            tabControl1.SelectedIndex = 2;
            SafeBodyguard.Models.Data.T_FacilitiesData fs = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByType("1");
            dgvFacilities.DataSource = fs.T_Facilities;
            try
            {
                // The earlier selection index mjxzid may be beyond the new rows; the exception is
                // ignored, and no row is selected.
                dgvFacilities.Rows[mjxzid].Selected = true;
            }
            catch (Exception)
            {
            }
            // The note column is moved to display position 6 each time after rebinding.
            dgvFacilities.Columns["n_Note"].DisplayIndex = 6;
            this.Invoke(UpdateMJTextDelegate, new object[] { "门禁考勤机连接状态检测完毕！" });
        }

        private void btnMJClear_Click(object sender, EventArgs e)
        {
            tbMJText.Text = "";
        }


        /// <summary>
        /// Disables the six device buttons while an operation runs. OpenButton enables the same six
        /// again.
        /// </summary>
        private void CloseButton()
        {
            btnMDLJ.Enabled = false;
            btnMJXR.Enabled = false;
            btnMJMJGZ.Enabled = false;
            btnMJDQ.Enabled = false;
            btnDQZP.Enabled = false;
            btnMJZY.Enabled = false;
        }
        private void OpenButton()
        {
            btnMJDQ.Enabled = true;
            btnMDLJ.Enabled = true;
            btnMJXR.Enabled = true;
            btnMJMJGZ.Enabled = true;
            btnDQZP.Enabled = true;
            btnMJZY.Enabled = true;
        }

        /// <summary>
        /// Adds a type "2" device after checking that its number is not taken. The IP is fixed and
        /// the note starts as not connected. Convert.ToInt32 throws on a non-numeric number; the
        /// catch logs it, and nothing is saved.
        /// </summary>
        private void btnCZSBadd_Click(object sender, EventArgs e)
        {
            string sbbh = tbSBBH.Text;
            string sbmc = tbSBMC.Text;
            string port = cbLJDK.Text;
            try
            {
                // All three boxes must be non-empty. Only the text is checked, not whether the
                // number is numeric.
                if (sbbh != "" && sbmc != "" && port != "")
                {
                    // The device number has to be unique. Updating makes the same check.
                    SafeBodyguard.Models.Data.T_FacilitiesData fsdf = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByNO(sbbh);
                    if (fsdf.T_Facilities.Rows.Count > 0)
                    {
                        MessageBox.Show("设备编号已存在,添加失败！", "提示");
                        return;

                    }
                    SafeBodyguard.Models.Data.T_FacilitiesData ds = new SafeBodyguard.Models.Data.T_FacilitiesData();
                    SafeBodyguard.Models.Data.T_FacilitiesData.T_FacilitiesRow tc = ds.T_Facilities.NewT_FacilitiesRow();

                    tc.n_FacilitiesID = Convert.ToInt32(sbbh);
                    tc.n_FacilitiesName = sbmc;
                    tc.n_FacilitiesIP = "192.168.1.1";    //修补 因为端口无法使用此参数，固定为192.168.1.1
                    tc.n_FacilitiesPort = port;
                    tc.n_FacilitiesType = "2";
                    tc.n_Note = "未连接";
                    tc.lasttime = DateTime.Now;
                    ds.T_Facilities.Rows.Add(tc);
                    new SafeBodyguard.BLL.FacilitiesManager().SaveFacilities(ds);

                    //刷新表格信息
                    SafeBodyguard.Models.Data.T_FacilitiesData ds1 = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByType("2");
                    // After rebinding, czxzid is selected again if it is still in range; otherwise
                    // the exception is ignored.
                    dgvCZKQJ.DataSource = ds1.T_Facilities;
                    try
                    {
                        dgvCZKQJ.Rows[czxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    MessageBox.Show("信息填写不完整，添加失败！");

                }
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnCZSBadd_Click:" + ex.Message);

            }
        }

        /// <summary>
        /// Changes the number, name and port of the selected type "2" device. The type, IP and note
        /// are left as they are.
        /// </summary>
        private void btnCZSBupdate_Click(object sender, EventArgs e)
        {
            // This local id hides the field id that w4commsv_LineZdEvent reads, so setting it does
            // not touch that field.
            string id = "888";
            try
            {
                id = dgvCZKQJ.SelectedRows[0].Cells["n_ID1"].Value.ToString(); //当前行的序列号
            }
            catch (Exception ex)
            {

                MessageBox.Show("请选择要修改的设备信息！", "提示");
                return;
            }
            try
            {
                string sbbh = tbSBBH.Text;
                string sbmc = tbSBMC.Text;
                string port = cbLJDK.Text;
                if (sbbh != "" && sbmc != "" && port != "")
                {
                    // The device number may be changed, but not to one another device uses.
                    if (DeviceNoTaken(sbbh, id))
                    {
                        MessageBox.Show("设备编号已存在,修改失败！", "提示");
                        return;
                    }
                    // Indexing row 0 throws if the device was removed in the meantime, and the
                    // catch logs it.
                    SafeBodyguard.Models.Data.T_FacilitiesData ds = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByID(id);
                    ds.T_Facilities[0].n_FacilitiesID = Convert.ToInt32(sbbh);
                    ds.T_Facilities[0].n_FacilitiesName = sbmc;
                    ds.T_Facilities[0].n_FacilitiesPort = port;
                    new SafeBodyguard.BLL.FacilitiesManager().SaveFacilities(ds);

                    //刷新表格信息
                    SafeBodyguard.Models.Data.T_FacilitiesData ds1 = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByType("2");
                    dgvCZKQJ.DataSource = ds1.T_Facilities;
                    try
                    {
                        dgvCZKQJ.Rows[czxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    MessageBox.Show("信息填写不完整，修改失败！");

                }
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnCZSBupdate_Click:" + ex.Message);

            }
        }

        /// <summary>
        /// Deletes the selected device by its row id with no confirmation, then rebinds the grid
        /// and tries to select czxzid again.
        /// </summary>
        private void btnCZSBdelete_Click(object sender, EventArgs e)
        {
            string id = "888";
            try
            {
                id = dgvCZKQJ.SelectedRows[0].Cells["n_ID1"].Value.ToString(); //当前行的序列号
            }
            catch (Exception ex)
            {

                MessageBox.Show("请选择要删除的设备信息！", "提示");
                return;
            }
            try
            {
                new SafeBodyguard.BLL.FacilitiesManager().DeleteFacilitiesByID(id);

                //刷新表格信息
                SafeBodyguard.Models.Data.T_FacilitiesData ds1 = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByType("2");
                dgvCZKQJ.DataSource = ds1.T_Facilities;
                try
                {
                    dgvCZKQJ.Rows[czxzid].Selected = true;
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnCZSBdelete_Click:" + ex.Message);

            }
        }

        /// <summary>
        /// Copies the selected device into the edit boxes. When a rebind leaves no row selected,
        /// SelectedRows[0] throws and the handler returns quietly.
        /// </summary>
        private void dgvCZKQJ_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                tbSBBH.Text = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesID"].Value.ToString(); //当前行的序列号
                tbSBMC.Text = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesName"].Value.ToString();
                cbLJDK.Text = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesPort"].Value.ToString();
            }
            catch (Exception ex)
            {
                return;
            }
        }

        /// <summary>
        /// Renumbers a serial device through axSPKQJ21 on the COM port chosen in cbCKH. After a
        /// successful change, the device is reset, still addressed by its old number.
        /// </summary>
        private void btnXGSB_Click(object sender, EventArgs e)
        {
            //修改设备编号
            string yuan = tbYBH.Text.Trim();
            string xin = tbXBH.Text.Trim();
            bool bl;
            if (yuan == "" || xin == "")
            {
                MessageBox.Show("原设备编号和新设备编号不能为空！", "提示");
                return;
            }
            try
            {
                // Takes the text after the first three characters as the port number, so "COM4"
                // gives 4.
                axSPKQJ21.CommPort = Convert.ToInt16(cbCKH.Text.Substring(3));
                // Convert.ToInt16 throws on non-numeric input or a value outside -32768 to 32767.
                // The catch then shows the same failure prompt as a false result.
                bl = axSPKQJ21.IDUp(Convert.ToInt16(yuan), Convert.ToInt16(xin));
                if (bl == true)
                {
                    axSPKQJ21.S_RESET(Convert.ToInt16(yuan));
                    MessageBox.Show("修改成功！", "提示");
                }
                else
                {
                    MessageBox.Show("修改失败，检测原设备编号是否正确或网络连接是否正常！", "提示");
                    return;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("修改失败，检测原设备编号是否正确或网络连接是否正常！", "提示");
                return;
            }

        }

    }
}

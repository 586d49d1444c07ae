/*
 * Timer handlers and tab buttons of the main form that run scheduled device work and
 * attendance-total searches. timer11 compares the current second with fixed offsets from
 * startdatetime and with daily times, and from there triggers the data upload, per-facility record
 * pulls (which set m, numcount and numcount1) and the record backup. timer12 walks the type-1
 * facility list one entry per tick through ljnum and ljcount, marking and connecting each, then
 * rebinds the grid. timer13 sends pending names to class addresses over TCP. The two search
 * buttons run DownLoadALLCount on a worker thread behind a modal ShowRate dialog, which the thread
 * releases through ShowRate.message1, and then query the local totals.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace SafeBodyguard
{
    partial class Main1
    {
        public static string islogin = "0";
        public static string isshow = "0";
        public static int isfrist = 0;
        /// <summary>
        /// Set by Program.Main before the form runs: "1" when synnum starts with "A", otherwise
        /// "0".
        /// </summary>
        public static string sbtype = "0";
        /// <summary>
        /// Sent with comid to the remote totals query in DownLoadALLCount.
        /// </summary>
        public static string synnum = "";
        /// <summary>
        /// Together with readtime this gates the totals download. DownLoadALLCount sets it to "1"
        /// and readtime to the date, and a search downloads again when it is "0" or readtime is not
        /// today. A download made yesterday therefore repeats on the first search of the day.
        /// </summary>
        public static string isreadall = "0";
        public static string readtime = System.DateTime.Now.ToString("yyyy-MM-dd");
        public struct TShowJpg
        {
            public int[] Sjpg;
            public string Sip;
        };
        private static string strs = "喆淏嫚珅彧璠曈旻镕炘鋆廌倞祐芃玥瑧晅禛炤";
        /// <summary>
        /// Company id passed by DownLoadALLCount to the remote query. It is separate from the comid
        /// local that Program.Main reads from Config.ini.
        /// </summary>
        private static string comid = "1";
        private static string news = "";
        private static int length = 0;
        private static int num = 1;
        private static string lasttime = System.DateTime.Now.ToString("yyyy-MM-dd");
        private static SafeBodyguard.Models.Data.FamilyMembersData fmd = null;
        private static int addtype = 0;
        private static int isstart = 1;
        private static int isstart1 = 1;
        public static int mjxzid = 0;
        public static int czxzid = 0;
        public static int tdxzid = 0;
        private static WComm_UDP.WComm_Operate wpo = new WComm_UDP.WComm_Operate();
        /// <summary>
        /// Three back-to-back ranges split a day at one-second precision: time1 to time2, time3 to
        /// time4 and time5 to time6. Each end is one second before the next start, so every second
        /// of the day falls in exactly one range.
        /// </summary>
        private static string time1 = "00:00:00";
        private static string time2 = "10:00:00";
        private static string time3 = "10:00:01";
        private static string time4 = "19:00:00";
        private static string time5 = "19:00:01";
        private static string time6 = "23:59:59";
        public static string writetype = "0";
        private static string classid = "0";
        private static string kqjid = "0";
        private static string mjgzid = "0";
        public static SafeBodyguard.Models.Data.ShowData sd = new SafeBodyguard.Models.Data.ShowData();
        /// <summary>
        /// Signatures for handing progress, counts, text and tasks to the UI thread through Invoke,
        /// the way timer12 does with ConnectMJDelegate.
        /// </summary>
        private delegate void ShowProgressDelegate(int totalStep, int currentStep);
        private delegate void ShowProgressDelegate1(int totalStep, int currentStep);
        private delegate void ShowCountDelegate(string count);
        private delegate void ShowCountDelegate1(string count);
        private delegate void RunTaskDelegate(int seconds);
        private delegate void DisPlayMainDelegate();
        private delegate void RunTaskDelegate1(int seconds);
        private delegate void ShowTxtDelegate(string text);
        private delegate void ShowCZTextDelegate(string text);
        private delegate void DelegateReadCardRecords();
        private delegate void LoadFamilyMembersDelegate();
        private delegate void RunKJCZDelegate(int seconds);
        private delegate void ShowKJCZProgressDelegate(int totalStep, int currentStep);

        /// <summary>
        /// Acts only when the formatted current second equals a target, so each action fires at
        /// that second alone. The upload runs at startdatetime plus 2 minutes, and facilities 0 to
        /// 3 are pulled at plus 5, 8, 11 and 14 minutes. For example, with startdatetime 08:00:00,
        /// facility 1 is pulled at 08:08:00.
        /// </summary>
        void timer11_Tick(object sender, EventArgs e)
        {
            // The clock is read once a tick. amsj, pmsj and baktime keep a leading space, so each
            // is appended to today's date.
            DateTime now = System.DateTime.Now;
            string nowtext = now.ToString("yyyy-MM-dd HH:mm:ss");
            string today = now.ToString("yyyy-MM-dd");
            // Comparing formatted strings instead of DateTime values drops the sub-second part, so
            // ticks at 08:02:00.2 and 08:02:00.8 both match 08:02:00.
            if (nowtext == startdatetime.AddMinutes(2).ToString("yyyy-MM-dd HH:mm:ss"))
            {
                btnDataUp_Click(sender, e);
            }

            if (nowtext == startdatetime.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss"))
            {
                if (countfd.T_Facilities.Rows.Count > 0)
                {
                    // The record key joins "1-" with the facility id, so id 7 gives "1-7". ccd
                    // then holds that facility's records without photos.
                    ccd = new SafeBodyguard.BLL.CreditCardManager().GetCardRecordsNoPhoto("1-" + countfd.T_Facilities[0].n_FacilitiesID);
                    string ip = countfd.T_Facilities[0].n_FacilitiesIP; 
                    // Mode 0 and port 3350 are assigned before every LineZd, so each pull uses
                    // them whatever earlier code left in the shared w4commsv.
                    w4commsv.LineMd = 0;
                    w4commsv.NetPort = 3350;

                    // The command is key=value lines, each ended by CRLF. id, card and password
                    // are empty and line is 12345.
                    String CmdLine = "id=\r\n" +
                        "card=\r\n" +
                        "password=\r\n" +
                        "line=12345\r\n";
                    w4commsv.LineZd(ip, CmdLine);

                    // Marks a pull in progress: m becomes 11, numcount takes the number of records
                    // just fetched and numcount1 restarts at 0.
                    m=11;
                    numcount = ccd.T_CreditCardRecords.Rows.Count;
                    numcount1 = 0;
                }
            }

            if (nowtext == startdatetime.AddMinutes(8).ToString("yyyy-MM-dd HH:mm:ss"))
            {
                // Same pull as at plus 5 minutes, for the second facility at plus 8 minutes. It
                // runs only when the table has at least two rows.
                if (countfd.T_Facilities.Rows.Count > 1)
                {
                    ccd = new SafeBodyguard.BLL.CreditCardManager().GetCardRecordsNoPhoto("1-" + countfd.T_Facilities[1].n_FacilitiesID);
                    string ip = countfd.T_Facilities[1].n_FacilitiesIP;

                    w4commsv.LineMd = 0;
                    w4commsv.NetPort = 3350;

                    String CmdLine = "id=\r\n" +
                        "card=\r\n" +
                        "password=\r\n" +
                        "line=12345\r\n";
                    w4commsv.LineZd(ip, CmdLine);

                    m = 11;
                    numcount = ccd.T_CreditCardRecords.Rows.Count;
                    numcount1 = 0;
                }
            }
            if (nowtext == startdatetime.AddMinutes(11).ToString("yyyy-MM-dd HH:mm:ss"))
            {
                // Third facility at plus 11 minutes, needing at least three rows.
                if (countfd.T_Facilities.Rows.Count > 2)
                {
                    ccd = new SafeBodyguard.BLL.CreditCardManager().GetCardRecordsNoPhoto("1-" + countfd.T_Facilities[2].n_FacilitiesID);
                    string ip = countfd.T_Facilities[2].n_FacilitiesIP;

                    w4commsv.LineMd = 0;
                    w4commsv.NetPort = 3350;

                    String CmdLine = "id=\r\n" +
                        "card=\r\n" +
                        "password=\r\n" +
                        "line=12345\r\n";
                    w4commsv.LineZd(ip, CmdLine);

                    m = 11;
                    numcount = ccd.T_CreditCardRecords.Rows.Count;
                    numcount1 = 0;
                }
            }
            if (nowtext == startdatetime.AddMinutes(14).ToString("yyyy-MM-dd HH:mm:ss"))
            {
                // Fourth facility at plus 14 minutes, needing at least four rows. A fifth or later
                // facility gets no scheduled pull here.
                if (countfd.T_Facilities.Rows.Count > 3)
                {
                    ccd = new SafeBodyguard.BLL.CreditCardManager().GetCardRecordsNoPhoto("1-" + countfd.T_Facilities[3].n_FacilitiesID);
                    string ip = countfd.T_Facilities[3].n_FacilitiesIP;

                    w4commsv.LineMd = 0;
                    w4commsv.NetPort = 3350;
                    String CmdLine = "id=\r\n" +
                        "card=\r\n" +
                        "password=\r\n" +
                        "line=12345\r\n";
                    w4commsv.LineZd(ip, CmdLine);
                    m = 11;
                    numcount = ccd.T_CreditCardRecords.Rows.Count;
                    numcount1 = 0;
                }
            }

            // A daily upload that does not depend on startdatetime, fired at the two configured
            // times.
            if (nowtext == today + amsj || nowtext == today + pmsj)
            {
                btnDataUp_Click(sender, e);
            }

            // An empty bakday turns the backup off. Otherwise the cutoff is now minus bakday days,
            // so "30" passes the moment 30 days ago. A non-numeric bakday makes Convert.ToInt32
            // throw.
            if (bakday != "" && nowtext == today + baktime)
            {
                new SafeBodyguard.BLL.CreditCardManager().BakCardRecordsByTime(now.AddDays(-Convert.ToInt32(bakday)));
            }
        }

        /// <summary>
        /// While ljtype is 1, connects one type-1 facility per tick. ljnum is the index and ljcount
        /// the bound, and the 2000 ms interval spaces later entries two seconds apart. With ljcount
        /// 3, ticks connect entries 0, 1 and 2, and the fourth tick stops the timer.
        /// </summary>
        private void timer12_Tick(object sender, EventArgs e)
        {
            if (ljtype == 1)
            {
                if (ljnum < ljcount)
                {
                    timer12.Interval = 2000;

                    // The list is queried again on every tick, so ljnum indexes the rows present
                    // at that moment. ljcount must not exceed that row count.
                    SafeBodyguard.Models.Data.T_FacilitiesData fd = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByType("1");
                    id = fd.T_Facilities[ljnum].n_FacilitiesID.ToString();
                    // The row's note is set to the not-connected text before the attempt, so it
                    // shows that state until something else updates it.
                    new SafeBodyguard.BLL.FacilitiesManager().UpdateFacilitiesNote(1,id, "未连接");
                    ConnectMJDelegate connectmj = new ConnectMJDelegate(ConnectMJ);
                    // m is already 888 when ConnectMJ runs.
                    m = 888;
                    try
                    {
                        // Invoke runs ConnectMJ on the UI thread with the facility's IP and waits
                        // for it to finish. An exception is logged and ljnum still advances, so
                        // one failing device does not stall the walk.
                        this.Invoke(connectmj, new object[]{
                           fd.T_Facilities[ljnum].n_FacilitiesIP
                        });
                    }
                    catch (Exception ex)
                    {
                        SafeBodyguard.Models.ReadAndWrite.WriteError(errorpath, "timer12_Tick:" + ex.Message);
                    }
                    ljnum++;
                }
                else
                {
                    // When done, the timer stops and the three counters reset, so the next run
                    // starts at the first facility. The grid is rebound to a fresh query so the
                    // updated notes show.
                    timer12.Stop();
                    ljtype = 0;
                    ljcount = 0;
                    ljnum = 0;
                    SafeBodyguard.Models.Data.T_FacilitiesData fd = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByType("1");
                    dgvFacilities.DataSource = fd.T_Facilities;
                    try
                    {
                        // mjxzid restores the earlier selection. If it is past the new row count,
                        // the selection is skipped and the exception is ignored.
                        dgvFacilities.Rows[mjxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {
                    }
                    dgvFacilities.Columns["n_Note"].DisplayIndex = 6; 
                    tbMJText.Text = "";
                }
            }
            else
            {
                // Any ljtype other than 1 ends the walk at once, with the same cleanup as a
                // finished run.
                timer12.Stop();
                ljtype = 0;
                ljcount = 0;
                ljnum = 0;
                SafeBodyguard.Models.Data.T_FacilitiesData fd = new SafeBodyguard.BLL.FacilitiesManager().GetFacilitiesByType("1");
                dgvFacilities.DataSource = fd.T_Facilities;
                try
                {
                    dgvFacilities.Rows[mjxzid].Selected = true;
                }
                catch (Exception ex)
                {
                }
                dgvFacilities.Columns["n_Note"].DisplayIndex = 6;
                tbMJText.Text = "";
            }
           
        }

        private void timer13_Tick(object sender, EventArgs e)
        {
            // Each pending entry's username is sent as UTF-8 bytes to its class's IP on port 8888.
            // The entry is then marked by user id and time.
            if (isspeak == "1")
            {
                SafeBodyguard.Models.Data.KaoQinData kqssd = new SafeBodyguard.BLL.CreditCardManager().GetAllSpeakCreditCard();

                foreach (SafeBodyguard.Models.Data.KaoQinData.kaoqinRow cc in kqssd.kaoqin.Rows)
                {
                    try
                    {
                        SafeBodyguard.Models.Data.T_SpeakClassData kq = new SafeBodyguard.BLL.SpeakClassManager().GetSpeakClassByID(cc.classid.ToString());
                        // An entry whose class has no row gets no send.
                        if (kq.T_SpeakClass.Rows.Count > 0)
                        {
                            string ip = kq.T_SpeakClass[0].n_ClassIP;
                            tcpclnt = new TcpClient();
                            tcpclnt.Connect(ip, 8888);
                            stm = tcpclnt.GetStream();
                            // The bytes go out raw, with no length prefix or terminator, so the
                            // receiver can only tell names apart by connection.
                            stm.Write(Encoding.UTF8.GetBytes(cc.username), 0, Encoding.UTF8.GetBytes(cc.username).Length);
                            // One connection a name: it is closed once the name is sent.
                            tcpclnt.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    // The update sits outside the try, so an entry is marked even when its class
                    // was missing or the send threw, and it is not sent again.
                    new SafeBodyguard.BLL.CreditCardManager().UpdateSpeakCreditCard(cc.n_UserID.ToString(),
                        cc.n_Time.ToString());
                }
            }
        }

        

        private void timer14_Tick(object sender, EventArgs e)
        {
            // Stops on its first tick, so the timer works as a one-shot delay of its Interval
            // before OpenButton.
            timer14.Stop();
            OpenButton();
        }

        //查找教师考勤总统计
        private void btnFindAllTeacher_Click(object sender, EventArgs e)
        {
            string teachername = tbAllTeacherName.Text;

            // message1 is cleared before the thread starts, and DownLoadALLCount sets it to 1 at
            // the end. ShowDialog blocks this handler until the dialog closes, so the query below
            // reads the freshly saved totals.
            if (isreadall == "0" || readtime != System.DateTime.Now.ToString("yyyy-MM-dd"))
            {
                ShowRate.message1 = 0;
                System.Threading.Thread th = new System.Threading.Thread(DownLoadALLCount);
                th.Start(); 
                ShowRate sr = new ShowRate();
                sr.ShowDialog();
            }

            string className=""; 
            // The all entry maps to "all". Any other choice passes the combo's selected value.
            if (cbJSBJ1.Text == "全部")
            {
                className = "all";
            }
            else
            {
                className = cbJSBJ1.SelectedValue.ToString(); 
            }

            // The third argument is "0" here and "10" in btnFindAllBaby_Click, and the month comes
            // from cbMonth.
            SafeBodyguard.Models.Data.UserCardCountData uccd = uccm.GetUserCardCountService(cbMonth.Text, teachername, "0", className); 
            dgvAllJSKaoqin.DataSource = uccd.UserCardCount;
        }

        /// <summary>
        /// Pulls totals for comid and synnum and merges them into the local store by id. An
        /// existing row is overwritten field by field and saved on its own, while new rows are
        /// collected in ucc and saved together. It runs on a worker thread and touches no controls.
        /// </summary>
        public void DownLoadALLCount()
        {
            // A failed download is logged; the dialog is still closed, and the day's download is
            // marked done only when it succeeded, so the next search tries again.
            try
            {
                DataSet ds = lbbservice.GetUserCardCountByComid(comid, synnum);

                int count = ds.Tables[0].Rows.Count;
                // An empty result leaves isreadall and readtime unchanged, so the next search
                // downloads again.
                if (count != 0)
                {
                    SafeBodyguard.Models.Data.UserCardCountData ucc = new SafeBodyguard.Models.Data.UserCardCountData();
                    foreach (DataRow bds in ds.Tables[0].Rows)
                    {
                        string id = bds["id"].ToString(); 
                        SafeBodyguard.Models.Data.UserCardCountData ucc1 = uccm.GetUserCardCountByID(id);
                        if (ucc1.UserCardCount.Rows.Count > 0)
                        {
                            ucc1.UserCardCount[0].comid = Convert.ToInt32(bds["comid"]);
                            ucc1.UserCardCount[0].userid = Convert.ToInt32(bds["userid"]);
                            ucc1.UserCardCount[0].username = bds["username"].ToString();
                            ucc1.UserCardCount[0].monthday = bds["monthday"].ToString();
                            ucc1.UserCardCount[0].classid = Convert.ToInt32(bds["classid"]);
                            // A classid of 0 gets a fixed placeholder name instead of the server's
                            // classname.
                            if (ucc1.UserCardCount[0].classid == 0)
                            {
                                ucc1.UserCardCount[0].classname = "未命名";
                            }
                            else
                            { 
                                ucc1.UserCardCount[0].classname = bds["classname"].ToString();
                            }
                            ucc1.UserCardCount[0].allteachercount = Convert.ToInt32(bds["allteachercount"]);
                            ucc1.UserCardCount[0].chuqincount = Convert.ToInt32(bds["chuqincount"]);
                            ucc1.UserCardCount[0].chidaocount = Convert.ToInt32(bds["chidaocount"]);
                            ucc1.UserCardCount[0].zaotuicount = Convert.ToInt32(bds["zaotuicount"]);
                            ucc1.UserCardCount[0].queqincount = Convert.ToInt32(bds["queqincount"]);
                            // The rate is stored as text with a percent sign added, so 95 becomes
                            // "95%".
                            ucc1.UserCardCount[0].chuqinlv = bds["chuqinlv"].ToString() + "%";
                            ucc1.UserCardCount[0].usertype = Convert.ToInt32(bds["usertype"]);
                            uccm.SaveUserCardCount(ucc1);
                        }
                        else
                        {
                            SafeBodyguard.Models.Data.UserCardCountData.UserCardCountRow ucc2 = ucc.UserCardCount.NewUserCardCountRow();
                            ucc2.id = Convert.ToInt32(bds["id"]);
                            ucc2.comid = Convert.ToInt32(bds["comid"]);
                            ucc2.userid = Convert.ToInt32(bds["userid"]);
                            ucc2.username = bds["username"].ToString();
                            ucc2.monthday = bds["monthday"].ToString();
                            ucc2.classid = Convert.ToInt32(bds["classid"]);
                            if (ucc2.classid == 0)
                            {
                                ucc2.classname = "未命名";
                            }
                            else
                            {
                                ucc2.classname = bds["classname"].ToString();
                            }
                            ucc2.allteachercount = Convert.ToInt32(bds["allteachercount"]);
                            ucc2.chuqincount = Convert.ToInt32(bds["chuqincount"]);
                            ucc2.chidaocount = Convert.ToInt32(bds["chidaocount"]);
                            ucc2.zaotuicount = Convert.ToInt32(bds["zaotuicount"]);
                            ucc2.queqincount = Convert.ToInt32(bds["queqincount"]);
                            ucc2.chuqinlv = bds["chuqinlv"].ToString() + "%";
                            ucc2.usertype = Convert.ToInt32(bds["usertype"]);
                            ucc.UserCardCount.Rows.Add(ucc2);
                        }
                    }
                    // The batch save runs only when at least one new id was collected.
                    if (ucc.UserCardCount.Rows.Count>0)
                    {
                        uccm.SaveUserCardCount(ucc);
                    }
                    isreadall = "1";
                    readtime = System.DateTime.Now.ToString("yyyy-MM-dd");
                }
            }
            catch (Exception ex)
            {
                SafeBodyguard.Models.ReadAndWrite.WriteError(errorpath, "下载教师考勤总统计错误:" + ex.Message);
            }
            ShowRate.message1 = 1; 
        }

        private void btnFindAllBaby_Click(object sender, EventArgs e)
        {
            string studentname = tbAllXSName.Text;
            string month = cbMonth1.Text;
            // A separate manager instance is used here, while the teacher search uses the uccm
            // field.
            SafeBodyguard.BLL.UserCardCountManager ccm = new SafeBodyguard.BLL.UserCardCountManager();
            if (isreadall == "0" || readtime != System.DateTime.Now.ToString("yyyy-MM-dd"))
            {
                ShowRate.message1 = 0;
                System.Threading.Thread th = new System.Threading.Thread(DownLoadALLCount);
                th.Start();
                ShowRate sr = new ShowRate();
                sr.ShowDialog();
            }
            string className = "";
            if (cbXSBJ1.Text == "全部")
            {
                className = "all";
            }
            else
            {
                className = cbXSBJ1.SelectedValue.ToString();
            }

            SafeBodyguard.Models.Data.UserCardCountData uccd = ccm.GetUserCardCountService(month, studentname, "10", className);
            dgvAllXSKaoqin.DataSource = uccd.UserCardCount;
        }

        private void btnXSexcel_Click(object sender, EventArgs e)
        {
            // Exports the grid to a fixed file on drive E.
            ExportForDataGridview(dgvAllXSKaoqin, "E:\\学生出勤总统计.xls", true);
        }

        private void btnJSexcel_Click(object sender, EventArgs e)
        {
            ExportForDataGridview(dgvAllJSKaoqin, "E:\\教师出勤总统计.xls", true);
        }
        private void btnBackBaby_Click(object sender, EventArgs e)
        {
            // Returns to tab 20. The teacher back button uses tab 19.
            tabControl1.SelectedIndex = 20;
        }

        private void btnBackTeacher_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 19;
        }
        
        private void dgvAllJSKaoqin_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Cells[3] of the selected row holds the name, which fills the detail search on
                // tab 6 before that search runs. With no selected row the index throws, and the
                // double-click is ignored.
                string name = dgvAllJSKaoqin.SelectedRows[0].Cells[3].Value.ToString();
                tabControl1.SelectedIndex = 6;
                tbJSname.Text = name;
                btnJSfind_Click(sender, e);
            }
            catch (Exception ex)
            {
                
            }
        }

        private void dgvAllXSKaoqin_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Same as the teacher grid, but it opens tab 7 and runs the pupil detail search.
                string name = dgvAllXSKaoqin.SelectedRows[0].Cells[3].Value.ToString();
                tabControl1.SelectedIndex = 7;
                tbXSname.Text = name;
                btnXSFind_Click(sender, e);
            }
            catch (Exception ex)
            {

            }
        }

    }
}

/*
 * Downloads a school's pupils, teachers, classes, company record and family-member cards from a
 * web service into local tables. It then pushes the card list to each attendance or door device
 * and turns a text file of swipe records into card records. UpLoadData sets five count fields as
 * each query returns, and RunTask polls these while it advances the progress bar and checks
 * whether upLoadDataThread is alive. UpLoadData also fills the shared field fmd and the character
 * set strs, and at its end it calls LoadFamilyMembers, which reads both to enrol cards on every
 * device that answered. timer3_Tick reads the swipe file, matches each line to a user, and either
 * updates an existing record or adds a new one, which is shown live.
 */
using System;
using System.Data;
using System.Windows.Forms.VisualStyles;
using System.Threading;
using WComm_UDP;

using SafeBodyguard.BLL;
using SafeBodyguard.Models;
using SafeBodyguard.Models.INI;
using SafeBodyguard.Models.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


namespace SafeBodyguard
{
    public partial class Main1 : Form
    {
        /// <summary>
        /// 获取数据库数据到本地
        /// </summary>
        public void UpLoadData() {
            // All five service calls run before anything is stored. If any of them throws, the
            // outer catch is reached and every local table is left as it was, while the counts
            // already set stay visible to RunTask.
            try
            {
                DataSet userReport = lbbservice.GetBabyByComidTime(comid, "2008-8-8", synnum);
                // Each count is set as soon as its query returns and before any saving, so
                // RunTask, which waits for the counts to turn nonzero, can report a group while it
                // is still being written.
                babycount = userReport.Tables[0].Rows.Count;

                DataSet userReport1 = lbbservice.GetTeacherByComidTime(comid, "2008-8-8", synnum);
                teachercount = userReport1.Tables[0].Rows.Count;

                DataSet userReport2 = lbbservice.GetClassByComidTime(comid, "2008-8-8", synnum);
                userclasscount = userReport2.Tables[0].Rows.Count;
                DataSet userReport3 = lbbservice.GetCompanyByComid(comid, synnum);
                companycount = userReport3.Tables[0].Rows.Count;

                DataSet userReport4 = lbbservice.GetAllFamilyMembersByComidTime(comid, "2008-8-8", synnum);
                familycount = userReport4.Tables[0].Rows.Count;
                // A group that returns zero rows is skipped entirely, so its local table keeps the
                // previous download instead of being emptied.
                if (babycount != 0)
                {
                    try
                    {
                        // Each group has its own try, so a bad value drops only this group and the
                        // other groups still load. For example, a null classid makes
                        // Convert.ToInt32 throw.
                        T_UserData t_UserData = new T_UserData();
                        foreach (DataRow row in userReport.Tables[0].Rows)
                        {
                            T_UserData.T_UserRow tr = t_UserData.T_User.NewT_UserRow();
                            tr.classid = Convert.ToInt32(row["classid"]);
                            tr.comid = row["comid"].ToString();
                            tr.birth = row["birth"].ToString();
                            tr.uid = Convert.ToInt64(row["uid"]);
                            tr.sex = row["sex"].ToString();
                            // Pupils take their username from babyname, while teachers fill the
                            // same column from truename.
                            tr.username = row["babyname"].ToString();
                            // This must match the "10" passed to ClearAllUser below, or the next
                            // download will not clear these rows.
                            tr.usertype = 10;
                            // Convert.ToDateTime throws on an empty or unparsable lasttime, which
                            // abandons the whole group before anything is cleared.
                            tr.LastTime = Convert.ToDateTime(row["lasttime"]);
                            t_UserData.T_User.Rows.Add(tr);
                        }

                        // Pupils are stored with usertype 10 and teachers with usertype 0. Clearing by
                        // type lets each group be replaced without touching the other. The clearing
                        // waits until every row has been read, so a row that fails keeps the stored ones.
                        new UserManager().ClearAllUser("10");
                        new UserManager().SaveAllUser(t_UserData);
                    }
                    catch (Exception e)
                    {
                        ReadAndWrite.WriteError(errorpath, "下载宝宝信息-UpLoadData:" + e.Message);
                    }
                }

                if (teachercount != 0)
                {
                    try
                    {
                        T_UserData t_UserData = new T_UserData();
                        foreach (DataRow row in userReport1.Tables[0].Rows)
                        {
                            T_UserData.T_UserRow tr = t_UserData.T_User.NewT_UserRow();
                            tr.classid = Convert.ToInt32(row["classid"]);
                            tr.comid = row["comid"].ToString();
                            tr.birth = row["birth"].ToString();
                            tr.uid = Convert.ToInt64(row["uid"]);
                            tr.sex = row["sex"].ToString();
                            tr.username = row["truename"].ToString();
                            // This must match the "0" passed to ClearAllUser below, or the next
                            // download will not clear these rows.
                            tr.usertype = 0;
                            tr.LastTime = Convert.ToDateTime(row["lasttime"]);
                            t_UserData.T_User.Rows.Add(tr);
                        }
                        // Teachers follow the same order as pupils: every row is built first, and
                        // only then is type "0" cleared and saved.
                        new UserManager().ClearAllUser("0");
                        new UserManager().SaveAllUser(t_UserData);
                    }
                    catch (Exception e)
                    {
                        ReadAndWrite.WriteError(errorpath, "下载教师信息-UpLoadData:" + e.Message);
                    }
                }
                if (userclasscount != 0)
                {
                    try
                    {
                        T_ClassData t_ClassData = new T_ClassData();
                        foreach (DataRow row in userReport2.Tables[0].Rows)
                        {
                            T_ClassData.T_ClassRow tr = t_ClassData.T_Class.NewT_ClassRow();
                            // The service's classid becomes the local class key n_ID, the same
                            // value stored in classid on each user row.
                            tr.n_ID = Convert.ToInt32(row["classid"]);
                            tr.n_ClassName = row["classname"].ToString();
                            tr.LastTime = Convert.ToDateTime(row["lasttime"]);
                            t_ClassData.T_Class.Rows.Add(tr);
                        }
                        // ClearAllClass takes no filter, so the whole class table is replaced by
                        // this download.
                        new ClassManager().ClearAllClass();
                        new ClassManager().SaveAllClass(t_ClassData);
                    }
                    catch (Exception e)
                    {
                      ReadAndWrite.WriteError(errorpath, "下载班级信息-UpLoadData:" + e.Message);
                    }

                }
            
           
                if (companycount != 0)
                {
                    try
                    {
                        T_CompanyData t_CompanyData = new T_CompanyData();
                        foreach (DataRow row in userReport3.Tables[0].Rows)
                        {                     
                            T_CompanyData.T_CompanyRow tr = t_CompanyData.T_Company.NewT_CompanyRow();
                            tr.ComID = Convert.ToInt32(row["ComID"]);
                            tr.ComName = row["ComName"].ToString();
                            tr.Comfaren = row["Comfaren"].ToString();
                            tr.FrMobile = row["FrMobile"].ToString();
                            // A missing or unparsable n_PowerTime throws here, and the stored
                            // company rows are kept.
                            tr.n_PowerTime = Convert.ToDateTime(row["n_PowerTime"]);
                            tr.password = row["password"].ToString();
                            tr.UrlType = row["UrlType"].ToString();

                            t_CompanyData.T_Company.Rows.Add(tr);
                        }
                        new CompanyManager().ClearAllCompany();
                        new CompanyManager().SaveAllCompany(t_CompanyData);
                    }
                    catch (Exception e)
                    {
                        ReadAndWrite.WriteError(errorpath, "下载校园信息-UpLoadData:" + e.Message);
                    }
                }
            
                if (familycount != 0)
                {
                    // fmd is a field, not a local, and it is replaced only when family rows
                    // arrive. Rows added before a failing row stay in fmd even though nothing is
                    // saved, and LoadFamilyMembers still sends what fmd holds.
                    fmd = new FamilyMembersData();
                    try
                    {
                        foreach (DataRow row in userReport4.Tables[0].Rows)
                        {
                            FamilyMembersData.FamilyMembersRow tr = fmd.FamilyMembers.NewFamilyMembersRow();
                            tr.id = Convert.ToInt64(row["id"]);
                            tr.uid = Convert.ToInt64(row["uid"]);
                            tr.ComId = Convert.ToInt32(row["ComId"]);
                            tr.Relationship = row["Relationship"].ToString();
                            tr.Username = row["Username"].ToString();
                            tr.Usertype = Convert.ToInt32(row["Usertype"]);
                            tr.Pname = row["Pname"].ToString();
                            // The card number is kept in its GetObtanixEncryptionCard form. Every
                            // writer to a device turns it back with GetObtanixDecryptCard before
                            // sending it.
                            tr.CardID = CardPassWord.GetObtanixEncryptionCard(Convert.ToInt64(row["CardID"]));
                            tr.Mobile = row["Mobile"].ToString();
                            tr.LastTime = Convert.ToDateTime(row["lasttime"]);
                            fmd.FamilyMembers.Rows.Add(tr);
                        }
                        // Family members are cleared as one table, unlike users, which are cleared
                        // by type.
                        new FamilyMembersManager().ClearFamilyMembers();
                        new FamilyMembersManager().SaveAllFamilyMembers(fmd);
                    }
                    catch (Exception e)
                    {
                        ReadAndWrite.WriteError(errorpath, "下载刷卡记录信息-UpLoadData:" + e.Message);
                    }
                }
                // GetPassWord sits outside any inner try, so if it throws, the outer catch also
                // skips the lasttime update and the device write.
                String tempstrs = lbbservice.GetPassWord();
                // An empty reply leaves both the stored value and strs unchanged.
                if (tempstrs != "")
                {
                    try
                    {
                        new PassWordManager().AddPassWord(tempstrs);
                        // strs holds the characters that LoadFamilyMembers removes from each name
                        // before enrolling it on a type "2" reader.
                        strs = tempstrs;
                    }
                    catch (Exception e)
                    {
                        ReadAndWrite.WriteError(errorpath, "下载难检字信息-UpLoadData:" + e.Message);
                    }
                }
                //更新最后抓取数据时间
                lasttime = System.DateTime.Now.ToString("yyyy-MM-dd");
                // Only the day is written, with no time part. It is written even when some group
                // failed to save, since those failures were caught above.
                ini.IniWriteValue("parameter", "lasttime", lasttime);
                // Control.Invoke runs DisPlayMain on the form's thread and waits for it to finish,
                // so the display is refreshed before the device write begins.
                this.Invoke(new DisPlayMainDelegate(DisPlayMain));
                // Then the downloaded cards (fmd) are written to every device.
                LoadFamilyMembersDelegate loadFamilyMembers = new LoadFamilyMembersDelegate(LoadFamilyMembers);
                // Delegate.Invoke is an ordinary synchronous call, so LoadFamilyMembers runs on
                // this same thread and reaches the form only through its own this.Invoke calls.
                loadFamilyMembers.Invoke();
            }
            catch (Exception e)
            {
                // A failed service call ends the download here instead of ending the program.
                ReadAndWrite.WriteError(errorpath, "UpLoadData:" + e.Message);
            }
        }


        /// <summary>
        /// 显示开机载入进度并且获取数据
        /// </summary>
        public void ShowProgress()
        {
            // Delegate.Invoke runs RunTask synchronously, so the calling thread is held for the
            // whole progress run, about ten seconds plus any waits for counts.
            RunTaskDelegate runTaskdelegate = new RunTaskDelegate(this.RunTask);
            runTaskdelegate.Invoke(20);
        }

        /// <summary>
        /// 显示开机载入进度方法
        /// </summary>
        private void ShowProgress(int totalStep, int currentStep)
        {
            // Maximum is set before Value because a ProgressBar throws when Value falls outside
            // Minimum to Maximum.
            this.progressBar1.Maximum = totalStep;
            this.progressBar1.Value = currentStep;
        }

        /// <summary>
        /// 执行进度任务Task
        /// </summary>
        private void RunTask(int seconds)
        {
            int i = 0;
            ShowProgressDelegate showProgressDelegate = new ShowProgressDelegate(this.ShowProgress);
            ShowCountDelegate showCountDelegate = new ShowCountDelegate(this.ShowCount);
            // Steps 0 to 100 at 100 ms each fill the bar in about ten seconds when nothing waits.
            // At steps 40, 60, 70, 80 and 99 the run pauses for the matching download count.
            for (int j = 0; j <= 100; j++)
            {
                System.Threading.Thread.Sleep(100);
                // Every form update in this method goes through this.Invoke, which runs it on the
                // form's thread and blocks until it is done.
                this.Invoke(showProgressDelegate, new object[] { 100, j });

                if (j == 40)
                {
                    i = 0;
                    // The loop waits while the count is still zero and the download thread still
                    // runs, one second per pass and for at most 301 passes. A table that comes back
                    // empty keeps its count at zero, so the end of the thread ends the wait.
                    while (true)
                    {
                        if (babycount == 0 && upLoadDataThread.IsAlive)
                        {
                            // The waiting message is written once, on the first pass of the wait,
                            // not on every second.
                            if (i == 0)
                                this.Invoke(showCountDelegate, new object[] { "正在下载宝宝信息，请稍等。。。" });
                            System.Threading.Thread.Sleep(1000);
                            i++;
                            if (i > 300)
                                break;
                        }
                        else
                            break;
                    }
                    // The total is printed even after the 301-pass limit, so it can read zero
                    // while the download thread is still running.
                    this.Invoke(showCountDelegate, new object[] { "共下载宝宝信息" + babycount + "条！" });
                }

                if (j == 60)
                {
                    i = 0;
                    while (true)
                    {
                        if (teachercount == 0 && upLoadDataThread.IsAlive)
                        {
                            if (i == 0)
                                this.Invoke(showCountDelegate, new object[] { "正在下载教师信息，请稍等。。。" });
                            System.Threading.Thread.Sleep(1000);
                            i++;
                            if (i > 300)
                                break;
                        }
                        else
                            break;
                    }
                    this.Invoke(showCountDelegate, new object[] { "共下载教师信息" + teachercount + "条！" });
                }

                if (j == 70)
                {
                    i = 0;
                    while (true)
                    {
                        if (userclasscount == 0 && upLoadDataThread.IsAlive)
                        {
                            if (i == 0)
                                this.Invoke(showCountDelegate, new object[] { "正在下载班级信息，请稍等。。。" });
                            System.Threading.Thread.Sleep(1000);
                            i++;
                            if (i > 300)
                                break;
                        }
                        else
                            break;
                    }
                    this.Invoke(showCountDelegate, new object[] { "共下载班级信息" + userclasscount + "条！" });
                }

                if (j == 80)
                {
                    i = 0;
                    while (true)
                    {
                        if (companycount == 0 && upLoadDataThread.IsAlive)
                        {
                            if (i == 0)
                                this.Invoke(showCountDelegate, new object[] { "正在下载校园信息，请稍等。。。" });
                            System.Threading.Thread.Sleep(1000);
                            i++;
                            if (i > 300)
                                break;
                        }
                        else
                            break;
                    }
                    this.Invoke(showCountDelegate, new object[] { "共下载校园信息" + companycount + "条！" });
                }

                if (j == 99)
                {
                    i = 0;
                    while (true)
                    {
                        if (familycount == 0 && upLoadDataThread.IsAlive)
                        {
                            if (i == 0)
                                this.Invoke(showCountDelegate, new object[] { "正在下载考勤卡信息，请稍等。。。" });
                            System.Threading.Thread.Sleep(1000);
                            i++;
                            if (i > 300)
                                break;
                        }
                        else
                            break;
                    }
                    this.Invoke(showCountDelegate, new object[] { "共下载考勤卡信息" + familycount + "条！" });           

                    // The completion message follows the last count at step 99, whether or not
                    // UpLoadData has finished saving, since only the counts are awaited.
                    this.Invoke(showCountDelegate, new object[] { "下载完毕!" });
                }
      
            }
            // The bar is reset to 0 and datadowmisstart is set to "0" after the whole run,
            // including every wait.
            this.Invoke(showProgressDelegate, new object[] { 100, 0 });
            datadowmisstart = "0";
        }

        private void ShowCount(string text)
        {
            // Each message is appended after the existing text with a line break, and
            // btnClearUpLoadShow_Click empties the box.
            tbSJXZShow.Text = tbSJXZShow.Text + text + Environment.NewLine;
        }


        /// <summary>
        /// 下载
        /// </summary>
        public void LoadFamilyMembers()
        {         
            ShowCountDelegate showCountDelegate = new ShowCountDelegate(this.ShowCount);
            // In the first pass each device is probed and, for types "2" and "3", its n_Note is
            // written to storage. The second pass reloads the table so that it sees those notes.
            T_FacilitiesData tfds = new FacilitiesManager().GetAllFacilities();
            ConnectMJDelegate fConnectMJ = new ConnectMJDelegate(ConnectMJ);
            DelegateCloseZd delegateCloseZd = new DelegateCloseZd(CloseZd);

            //检测机器能否连接 写入用户数据到考勤机
            foreach (var tr in tfds.T_Facilities.Rows)
            {
                var tempp = (T_FacilitiesData.T_FacilitiesRow)tr;
                // This branch writes no n_Note, so in the second pass a type "1" device is judged
                // by whatever note its row already has.
                if (tempp.n_FacilitiesType =="1")//fk
                {
                    try
                    {
                        // id and m are form fields that are set before ConnectMJ runs on the
                        // form's thread. An exception from Invoke is logged and the loop moves on,
                        // and each type "1" device is followed by a one-second pause.
                        id = tempp.n_FacilitiesID.ToString();
                        m = 0;
                        this.Invoke(fConnectMJ, tempp.n_FacilitiesIP);
                    }
                    catch(Exception e){
                        ReadAndWrite.WriteError(errorpath, "LoadFamilyMembers:" + e.Message); 
                    }
                    Thread.Sleep(1000);
                }
                else if (tempp.n_FacilitiesType == "2") {//通道
                    // The port number is taken from the fourth character on, so "COM3" gives 3. A
                    // shorter or non-numeric value throws, and with no try here the exception
                    // leaves LoadFamilyMembers.
                    axSPKQJ21.CommPort = Convert.ToInt16(tempp.n_FacilitiesPort.Substring(3));                   
                    string info1 = axSPKQJ21.MCU_SN(Convert.ToInt16(tempp.n_FacilitiesID));
                    // Only a null serial from MCU_SN marks the reader as not connected; any other
                    // reply, even an empty string, marks it connected.
                    if (info1 == null)
                    {
                        new FacilitiesManager().UpdateFacilitiesNote(1, tempp.n_FacilitiesID.ToString(), "未连接");
                    }
                    else {
                        new FacilitiesManager().UpdateFacilitiesNote(1, tempp.n_FacilitiesID.ToString(), "已连接");                        
                    }
                }
                else if (tempp.n_FacilitiesType == "3")//微手机
                {
                    string str_comm = "";
                    // The facility ID itself serves as the device handle passed to
                    // CreateBstrCommand.
                    Int64 m_devHandle = Convert.ToInt64(tempp.n_FacilitiesID);
                    string send_str = "";
                    send_str = wpo.CreateBstrCommand(m_devHandle, "8110" + wpo.NumToStrHex(0, 3));
                    str_comm = wpo.udp_comm(send_str, str_comm, 60000);//发传输数据
                    // An empty reply marks the device as not connected, and count rises once for
                    // each type "3" device that answers.
                    if (str_comm == "")
                    {
                        new FacilitiesManager().UpdateFacilitiesNote(1, tempp.n_FacilitiesID.ToString(), "未连接");
                    }
                    else
                    {
                        new FacilitiesManager().UpdateFacilitiesNote(1, tempp.n_FacilitiesID.ToString(), "已连接");
                        count++;
                    }
                }
            }
            
            T_FacilitiesData tfds1 = new FacilitiesManager().GetAllFacilities();
            foreach (var tr1 in tfds1.T_Facilities.Rows)
            {
                var tempp = (T_FacilitiesData.T_FacilitiesRow)tr1;
                // Devices noted "未连接" get a framed failure message and are skipped; any other note
                // lets the write go ahead.
                if (tempp.n_Note == "未连接") {
                    this.Invoke(showCountDelegate, new object[] { "************************************************************************" });
                    this.Invoke(showCountDelegate, new object[] { tempp.n_FacilitiesName + "无法连接，写入考勤数据失败！" });
                    this.Invoke(showCountDelegate, new object[] { "************************************************************************" });
                    continue;
                }

                if (tempp.n_FacilitiesType == "1")//fk
                {
                    // With no family rows, a type "1" device gets no file and no connection.
                    if (fmd.FamilyMembers.Rows.Count != 0)
                    {
                        // The file at writepath is rebuilt from scratch: it is cleared, a header
                        // line is written, then one line per member.
                        ReadAndWrite.ClearByPath(writepath);
                        ReadAndWrite.WriteByPath(writepath, "#WDDA$,xh,bh-编号,xm-姓名,kh,mm,gl,sr,zw,zp,mj-1");                   
                        foreach (var tr in fmd.FamilyMembers.Rows)
                        {
                            FamilyMembersData.FamilyMembersRow tempfm = (FamilyMembersData.FamilyMembersRow)tr;
                            // Example: id 7, uid 1001, name X and a decrypted card 123 give
                            // "7,1001,X,123,,,0000000000,0,1".
                            string CERC = tempfm.id + "," + tempfm.uid + "," + tempfm.Username + "," + CardPassWord.GetObtanixDecryptCard(tempfm.CardID) + ",,,0000000000,0,1";
                            ReadAndWrite.WriteByPath(writepath, CERC);
                        }
                    
                        // These are the same LineMd, NetPort and data string as in ConnectMJ. Here
                        // they are called directly rather than through Invoke, and m ends at 2
                        // instead of 0.
                        w4commsv.LineMd = 0;
                        w4commsv.NetPort = 3350;
                        string mj_data = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
                        w4commsv.LineZd(tempp.n_FacilitiesIP, mj_data);
                        m = 2;
                    }
                }
                else if (tempp.n_FacilitiesType == "2")//通道
                {
                    // The first pass may have left the port at another reader's, so it is set for
                    // this one.
                    axSPKQJ21.CommPort = Convert.ToInt16(tempp.n_FacilitiesPort.Substring(3));
                    foreach (var tr in fmd.FamilyMembers.Rows)
                    {
                        FamilyMembersData.FamilyMembersRow tempfm = (FamilyMembersData.FamilyMembersRow)tr;
                        string UserName = tempfm.Username;  
                        String enrolName = "";
                        // Characters are checked one at a time against strs and dropped when
                        // found. With strs holding "b", the name "abc" is enrolled as "ac", and an
                        // empty strs keeps every name whole.
                        for (int k = 0; k < UserName.Length; k++)
                        {
                            string ch = UserName.Substring(k, 1);
                            if (strs.IndexOf(ch) == -1)
                            {
                                enrolName += ch;
                            }
                        }
                        // The device is addressed by its own number, and the card is sent in
                        // decrypted form.
                        bool ws = axSPKQJ21.EnrolCard(Convert.ToInt16(tempp.n_FacilitiesID), CardPassWord.GetObtanixDecryptCard(tempfm.CardID).ToString(), enrolName, 0, 0,0);
                        // The first failed enrolment stops this reader's loop, so later members
                        // are not sent. addmjcard counts successes only and is not reset here.
                        if (ws)
                        {
                            addmjcard++;
                        }
                        else
                        {
                            break;
                        }                      
                    }
                }
                else//微手机
                {
                    // This branch handles every type other than "1" and "2", not only "3". Its
                    // locals are declared inside it, so Card_Num restarts at 1 and Card_Name at 0
                    // for each device.
                    Int64 Enter_cardid = 0;
                    Int64 Card_Name = 0;
                    string Card_SN = "";
                    Int64 Card_Num = 1;
                    Int64 Card_disable = 0;
                    String strtt = "";
                    Int64 m_devHandle = Convert.ToInt64(tempp.n_FacilitiesID);
                    string str_comm = "";
                    string send_str = "";
                    string recv_str = "";


                    send_str = wpo.CreateBstrCommand(m_devHandle, "8110" + wpo.NumToStrHex(0, 3));
                    recv_str = wpo.udp_comm(send_str, str_comm, 60000);//发传输数据
                    // An empty reply skips this device with a message; the first pass's result is
                    // not reused here.
                    if (recv_str == "")
                    {
                        this.Invoke(showCountDelegate, new object[] { "通道设备无法连接，写入考勤数据失败！" });
                        continue;
                    }


                    //**清长考勤确认表****
                    send_str = wpo.CreateBstrCommand(m_devHandle, "9310");
                    // The replies to this command and to the clock command are stored but not
                    // examined, and the card loop runs whatever they return.
                    recv_str = wpo.udp_comm(send_str, str_comm, 60000);


                    //**按电脑时间校准时钟****
                     send_str = wpo.CreateBstrCommandOfAdjustClockByPCTime(m_devHandle);
                     recv_str = wpo.udp_comm(send_str, str_comm, 60000);


                    //登记长考勤数据库数据               
                    foreach (var tr in fmd.FamilyMembers.Rows)
                    {
                        FamilyMembersData.FamilyMembersRow tempfm = (FamilyMembersData.FamilyMembersRow)tr;
                        // Members with CardID 0 are skipped and take no slot number.
                        if (tempfm.CardID != 0)
                        {
                            // The stored card is passed through GetObtanixDecryptCard and then
                            // GetWG34CardID before CardToStrHex, whereas the type "1" and "2"
                            // paths send the decrypted number directly.
                            Enter_cardid = CardPassWord.GetObtanixDecryptCard(tempfm.CardID);
                            Enter_cardid = CardPassWord.GetWG34CardID(Enter_cardid);
                            Card_SN = "";
                            Card_SN = wpo.CardToStrHex(Enter_cardid);
                            // The record is built by appending hex fields in a fixed order: the
                            // card, Card_Name + 1, two dates, then three numbers with widths 1, 3
                            // and 4. Card_Name stays 0 throughout this loop, so the second field
                            // is the same for every card.
                            Card_SN = Card_SN + wpo.NumToStrHex(Card_Name + 1, 1);
                            Card_SN = Card_SN + wpo.MSDateYmdToWCDateYmd("2007-8-14");
                            Card_SN = Card_SN + wpo.MSDateYmdToWCDateYmd("2020-12-31");
                            Card_SN = Card_SN + wpo.NumToStrHex(2, 1);
                            Card_SN = Card_SN + wpo.NumToStrHex(123456, 3);
                            Card_SN = Card_SN + wpo.NumToStrHex(Card_disable, 4);
                            // Card_Num is sent as the slot number, so the first sent card goes to
                            // slot 1, the next to slot 2, and so on.
                            send_str = wpo.CreateBstrCommand(m_devHandle, "9B10" + wpo.NumToStrHex(Card_Num, 2) + Card_SN);
                             recv_str = wpo.udp_comm(send_str, str_comm, 60000);//发传输数据  

                            Card_Num = Card_Num + 1;
                            // addtdcard counts each card command sent, whatever reply comes back.
                            addtdcard++;
                        }
                    }


                    //***加载时间段
                    strtt = "";
                    // The time-segment record is built in the same way: fixed leading fields, then
                    // time1 to time6 converted by MSDateHmsToWCDateHms, two dates and a final zero
                    // field.
                    strtt = strtt + "1F";
                    strtt = strtt + wpo.NumToStrHex(0, 1);
                    strtt = strtt + wpo.NumToStrHex(0, 2);
                    strtt = strtt + wpo.MSDateHmsToWCDateHms(time1);
                    strtt = strtt + wpo.MSDateHmsToWCDateHms(time2);
                    strtt = strtt + wpo.MSDateHmsToWCDateHms(time3);
                    strtt = strtt + wpo.MSDateHmsToWCDateHms(time4);
                    strtt = strtt + wpo.MSDateHmsToWCDateHms(time5);
                    strtt = strtt + wpo.MSDateHmsToWCDateHms(time6);
                    strtt = strtt + wpo.MSDateYmdToWCDateYmd("2011-08-01");
                    strtt = strtt + wpo.MSDateYmdToWCDateYmd("2020-12-31");
                    strtt = strtt + wpo.NumToStrHex(0, 4);
                    send_str = wpo.CreateBstrCommand(m_devHandle, "9710" + wpo.NumToStrHex(2, 2) + strtt);
                    recv_str = wpo.udp_comm(send_str, str_comm, 60000);//发传输数据  
                    // Card_Name is local to this branch, so this increment does not carry over to
                    // the next device.
                    Card_Name = Card_Name + 1;

                   
                }
            }

               
        }

        // ------------------------------------------按钮事件
        private void btnClearUpLoadShow_Click(object sender, EventArgs e)
        {
            tbSJXZShow.Text = "";
        }
        private void timer2_Tick(object sender, EventArgs e)
        {
            // The flag is set and the connection closed before the timer stops itself, so each
            // Start gives exactly one close followed by OpenButton.
            isclose = 1;
            w4commsv.CloseZd();
            timer2.Stop();
            OpenButton();
        }

        delegate void DelegateCloseZd();
        public void CloseZd()
        {
            // This wraps w4commsv.CloseZd so it can be held in a DelegateCloseZd.
            w4commsv.CloseZd();
        }

        private void timer4_Tick(object sender, EventArgs e)
        {
        }

        // --------------------------------------------------连接门禁机
        delegate void ConnectMJDelegate(string ip);
        private void ConnectMJ(string ip)
        {
            // LineMd and NetPort are set before LineZd opens the connection. mj_data is a block of
            // key=value lines separated by CRLF.
            w4commsv.LineMd = 0;
            w4commsv.NetPort = 3350;

            m = 0;
            string mj_data = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
            w4commsv.LineZd(ip, mj_data);
        }


        // ------------------------------------------读取考勤机刷卡记录
        public void ReadCard()
        {
        }

        // ---------------------------------------------轮询计数器

        private void timer3_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so that a slow pass cannot overlap the next tick, and it
            // is not restarted in this method. j counts the new records added during this tick.
            timer3.Stop();
            int j = 0;
            m = 3;
           
                T_CreditCardRecordsData t_CreditCardRecordsData = new T_CreditCardRecordsData();
                try {
                    string[] filestr = WriteText.ReadByPath(UploadPath);
                    // Only a file with at least two lines is processed. A file with a single line
                    // is neither read nor cleared.
                    if (filestr.Length > 1)
                    {
                        for (int i = 0; i < filestr.Length; i++)//写入datatable
                        {

                            string tempstr = filestr[i];
                            // A line that cannot be read is logged and skipped, so the lines
                            // after it are still read and the file is cleared.
                            try
                            {
                                if (tempstr != "")
                                {

                                    // Each line goes through OptStr before it is split. Only
                                    // results with exactly seven comma-separated fields are used:
                                    // field 0 is the user ID, 1 the time, 5 the card-type suffix
                                    // and 6 the photo.
                                    string test = w4commsv.OptStr(tempstr);
                                    string[] strs = test.Split(',');
                                    if (strs.Length == 7)
                                    {
                                        // Field 0 is parsed as an integer here, so a non numeric id
                                        // throws and lands in the catch below, which skips the line.
                                        T_UserData t_User = new UserManager().GetUserBySQL("select * from T_User where uid =" + Convert.ToInt32(strs[0]));
                                        T_CreditCardRecordsData t_CreditCardRecords = new T_CreditCardRecordsData();
                                        // A known uid uses all of field 0. Otherwise the last two
                                        // characters are cut: "12345601" with no user 12345601
                                        // looks up "123456", and a field of two characters or
                                        // fewer looks up nothing.
                                        if (t_User.T_User.Rows.Count != 0)
                                        {
                                            t_CreditCardRecords = new CreditCardManager().GetByTime(strs[1], strs[0]);
                                        }
                                        else
                                        {
                                            if (strs[0].Length > 2)
                                            {
                                                t_CreditCardRecords = new CreditCardManager().GetByTime(strs[1], strs[0].Substring(0, strs[0].Length - 2));//对应宝宝卡表考勤机通知已经截位

                                            }
                                        }
                                        // For an existing record, only the first row's n_CardType
                                        // is changed, to "1-" plus field 5 (field 5 of "2" gives
                                        // "1-2"), and it is saved at once.
                                        if (t_CreditCardRecords.T_CreditCardRecords.Rows.Count != 0)//如果有
                                        {//处理第一条数据
                                            t_CreditCardRecords.T_CreditCardRecords[0].n_CardType = "1-" + strs[5];
                                            new CreditCardManager().SaveCardRecords(t_CreditCardRecords);
                                        }
                                        else
                                        {//如果没有
                                            //直接写入

                                            T_CreditCardRecordsData.T_CreditCardRecordsRow tempt = t_CreditCardRecordsData.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                                            // An unparsable time in field 1 throws, and the inner
                                            // catch skips the line.
                                            tempt.n_Time = Convert.ToDateTime(strs[1]);

                                            // New records are added for a known uid, or when field 0
                                            // is longer than the two characters cut from it.
                                            if (t_User.T_User.Rows.Count != 0 || strs[0].Length > 2)
                                            {
                                                if (t_User.T_User.Rows.Count != 0)
                                                {
                                                    tempt.n_UserID = Convert.ToInt32(strs[0]);
                                                }
                                                else
                                                {
                                                    tempt.n_UserID = Convert.ToInt32(strs[0].Substring(0, strs[0].Length - 2));
                                                }
                                                // The first two characters of field 6 are dropped,
                                                // so "AB0042" gives "0042". Shorter values are kept
                                                // as they are.
                                                if (strs[6].Length >= 2)
                                                {
                                                    tempt.n_PhotoID = strs[6].Substring(2);
                                                }
                                                else
                                                {
                                                    tempt.n_PhotoID = strs[6];
                                                }
                                                tempt.n_CardType = "1-" + strs[5];
                                                // New rows start with both s_Update and s_Speak set
                                                // to "0".
                                                tempt.s_Update = "0";
                                                tempt.s_Speak = "0";
                                                t_CreditCardRecordsData.T_CreditCardRecords.Rows.Add(tempt);
                                                j = j + 1;
                                                // 实时监控：列表加一行，并让送来记录的设备的画面抓拍到照片文件
                                                ShowPb(showip, tempt.n_UserID.ToString(), tempt.n_PhotoID);
                                                // The photo path is built as saveurl, then images,
                                                // then today's date and the photo ID with .jpg. It
                                                // uses today's date, not the swipe time.
                                                zqurl = saveurl + "\\images\\" + DateTime.Now.ToString("yyyy-MM-dd") + "\\" + tempt.n_PhotoID + ".jpg";
                                                // Only the first three facilities are compared. ispz
                                                // becomes the position plus one of the last one
                                                // whose IP equals showip, and stays unchanged if
                                                // none match.
                                                for (int k = 0; k < countfd.T_Facilities.Rows.Count && k < 3; k++)
                                                {
                                                    if (countfd.T_Facilities[k].n_FacilitiesIP == showip)
                                                    {
                                                        ispz = k + 1;
                                                    }
                                                }
                                                timer10.Start();

                                            }
                                        }


                                    }
                                }
                            }
                            catch (Exception e2)
                            {
                                ReadAndWrite.WriteError(errorpath, "timer3_Tick:" + e2.Message);
                            }
                        }//for结束

                        // The file is cleared only after every line has been processed. A failure
                        // to read it leaves it in place for the next tick.
                        WriteText.ClearByPath(UploadPath);//考勤机文件数据
                    }
                }
                catch (Exception e1)
                {
                    ReadAndWrite.WriteError(errorpath, "timer3_Tick:" + e1.Message);
                }

                // readMJ accumulates the new records from every tick.
                readMJ = readMJ + j;
                // New rows are saved in one call after the whole file is read, including when a
                // later step threw, whereas updates to existing records were saved one by one
                // inside the loop.
                if (t_CreditCardRecordsData.T_CreditCardRecords.Rows.Count > 0)
                {
                    new CreditCardManager().SaveCardRecords(t_CreditCardRecordsData);
                }
        }

    }
}

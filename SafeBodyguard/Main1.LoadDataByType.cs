using System;
using System.Data;
using System.Windows.Forms;
using SafeBodyguard.Models.Data;
using SafeBodyguard.Models;
using SafeBodyguard.BLL;
using System.Threading;
using System.IO.Ports;
using Microsoft.Win32;
using WComm_UDP;

namespace SafeBodyguard
{
    public partial class Main1 : Form
    {
        /// <summary>
        /// 下载数据并写入设备
        /// </summary>
        public void LoadDataByType()
        {
            // Declared outside the try so the save block below can read it. It stays null when the
            // service call throws.
            DataSet bsj = null;
            try
            {
                // Mode switch used by every download. 0 asks only for rows changed since lasttime;
                // any other value sends a fixed literal instead. The clear and delete steps below
                // test for exactly 1 and exactly 0, so any other isall value fetches everything
                // but neither clears nor deletes before the save.
                if (isall == 0)
                {
                    bsj = lbbservice.GetBabyByComidTime(comid, lasttime, synnum);
                }
                else
                {
                    bsj = lbbservice.GetBabyByComidTime(comid, "2008-8-8", synnum);
                }


                // An empty table is recorded as 88888 rather than 0. For example, 0 rows gives
                // 88888 and the guard below skips the save, so stored pupils stay as they are; 5
                // rows gives 5 and the save runs.
                babycount = bsj.Tables[0].Rows.Count;//花名册里的数据记录条数
                if (babycount == 0)
                {
                    babycount = 88888;
                }
            }//获取幼儿数量
            catch (Exception ex)
            { }

            // This instance is reused for the clear and the per-id deletes. The final save creates
            // its own UserManager.
            UserManager yhdalogic = new UserManager();
            // If the web call throws, babycount keeps whatever value it already had, so this guard
            // decides whether the write runs; a dataset that did not come fails in the loop below,
            // before anything is cleared.
            if (babycount != 0 && babycount != 88888)
            {
                try
                {
                    // Rows are converted into this typed dataset in memory first. No stored row is
                    // touched until the whole server table has been read.
                    T_UserData bbdata = new T_UserData();//实例化针对学生信息的数据集对象
                    //往幼儿档案中添加信息
               
                    foreach (System.Data.DataRow dr in bsj.Tables[0].Rows)
                        //遍历数据集
                    {

                        //填充幼儿档案信息表
                        T_UserData.T_UserRow bba = bbdata.T_User.NewT_UserRow();
                        // Convert.ToInt32 and Convert.ToDateTime throw on a value they cannot
                        // convert, such as DBNull. That sends control to the catch below and logs
                        // the failure.
                        bba.classid = Convert.ToInt32(dr["classid"]);
                        bba.comid = dr["comid"].ToString();
                        bba.birth = dr["birth"].ToString();
                        bba.uid = Convert.ToInt32(dr["uid"]);
                        bba.sex = dr["sex"].ToString();
                        // Pupils take their name from the babyname column; teachers take theirs
                        // from truename further down.
                        bba.username = dr["babyname"].ToString();
                        // Pupils and teachers share the T_User table and are told apart only by
                        // usertype: 10 here and 0 for teachers. ClearAllUser gets the same codes
                        // as strings, "10" and "0", so each full clear removes one kind only.
                        bba.usertype = 10;
                        // Convert.ToDateTime parses the server's text with the current culture's
                        // rules.
                        bba.LastTime = Convert.ToDateTime(dr["lasttime"]);
                        bbdata.T_User.Rows.Add(bba);
                        
                    }
                    // All rows are saved in one call after the loop. A bad field anywhere in the
                    // batch throws and is logged, and none of this batch is saved; the stored rows
                    // are removed only after every row has been read.
                    // In full mode, all pupil rows (usertype 10) are cleared before the save. Without
                    // this, pupils removed on the server would stay in the local table.
                    if (isall == 1)
                    {
                        yhdalogic.ClearAllUser("10");//清空表记录
                    }
                    // Incremental mode replaces changed pupils one by one. If the server returns
                    // uids 7 and 9, those two stored rows are deleted and then saved again from
                    // the download, and every other stored row is left alone.
                    if (isall == 0)
                    {
                        foreach (T_UserData.T_UserRow bba in bbdata.T_User)
                        {
                            yhdalogic.DeleteUserByID(bba.uid.ToString());
                        }
                    }
                    // The save runs after the clear or deletes. If it throws, the rows removed
                    // above are not put back here, and the error is logged by the catch.
                    new UserManager().SaveAllUser(bbdata);//调用数据库保存函数
                }
                catch (Exception ex)
                {
                    // Only ex.Message is logged. The text before it names the section, so each
                    // download's log entries can be told apart.
                    ReadAndWrite.WriteError(errorpath, "下载宝宝信息-UpLoadData:" + ex.Message);
                }
            }
            //数据集对象  用来收集教师数据
            DataSet jsj = null;
            //通过webservice查到数据集对象数据
            try
            {
                // Same fetch pattern as the pupils, with its own count field. The teacher section
                // runs whatever happened to the pupil section.
                if (isall == 0)
                {
                    jsj = lbbservice.GetTeacherByComidTime(comid, lasttime, synnum);
                }
                else
                {
                    jsj = lbbservice.GetTeacherByComidTime(comid, "2008-8-8", synnum);
                }
                teachercount = jsj.Tables[0].Rows.Count;
                if (teachercount == 0)
                {
                    teachercount = 88888;
                }
            }//获取教师人数

            catch (Exception ex)
            { }

            // The same guard as for pupils: a teacher count of 0 or 88888 leaves the stored
            // teachers unchanged.
            if (teachercount != 0 && teachercount != 88888)
            {
                try
                {
                    T_UserData gsdata = new T_UserData();//实例化针对教师信息的数据集对象
                  
                    //往教师管理表里添加数据
                    foreach (System.Data.DataRow dr in jsj.Tables[0].Rows)
                    {

                        
                        //--------------------------数据插入教师档案表

                        T_UserData.T_UserRow gsa = gsdata.T_User.NewT_UserRow();
                        gsa.classid = Convert.ToInt32(dr["classid"]);
                        gsa.comid = dr["comid"].ToString();
                        gsa.birth = dr["birth"].ToString();
                        gsa.uid = Convert.ToInt32(dr["uid"]);
                        gsa.sex = dr["sex"].ToString();
                        // Teacher names come from the truename column. usertype 0 on the next line
                        // marks these rows as teachers.
                        gsa.username = dr["truename"].ToString();
                        gsa.usertype = 0;
                        gsa.LastTime = Convert.ToDateTime(dr["lasttime"]);
                        gsdata.T_User.Rows.Add(gsa);
                       
                        
                   
                    }
                    if (isall == 1)
                    {
                        // Clears only usertype "0" rows, so the pupils saved above stay in the
                        // table.
                        new UserManager().ClearAllUser("0");
                    }
                    if (isall == 0)
                    {
                        foreach (T_UserData.T_UserRow gsa in gsdata.T_User)
                        {
                            // Uses the shared yhdalogic instance from the pupil section to delete
                            // each incoming teacher uid before the save.
                            yhdalogic.DeleteUserByID(gsa.uid.ToString());
                        }
                    }
                    new UserManager().SaveAllUser(gsdata);//调用数据库保存函数
                }
                catch (Exception ex)
                {
                
                    ReadAndWrite.WriteError(errorpath, "下载教师信息-UpLoadData:" + ex.Message);
                }
            }


            //收集班级数据
            DataSet dsj = null;
            //通过webservice查到数据集对象数据
            try
            {
                // Class download, with the same mode switch and the same 88888 marker for an empty
                // result.
                if (isall == 0)
                {
                    dsj = lbbservice.GetClassByComidTime(comid, lasttime, synnum);
                }
                else
                {
                    dsj = lbbservice.GetClassByComidTime(comid, "2008-8-8", synnum);
                }
                userclasscount = dsj.Tables[0].Rows.Count;
                if (userclasscount == 0)
                {
                    userclasscount = 88888;
                }
            }//获取所有班级
            catch (Exception ex)
            { }
            // nomall is used for the clear and the per-id deletes; the save uses a new
            // ClassManager.
            ClassManager nomall = new ClassManager();
            if (userclasscount != 0 && userclasscount != 88888)
            {
                try
                {
                    T_ClassData bjsdata = new T_ClassData();//实例化针对班级信息的数据集对象
                    //取出服务器传输回来的班级数据
                    foreach (System.Data.DataRow dr in dsj.Tables[0].Rows)
                    {

                        T_ClassData.T_ClassRow bjs = bjsdata.T_Class.NewT_ClassRow();
                        // The server's classid becomes n_ID, which is also the key used by
                        // DeleteClassByID in incremental mode.
                        bjs.n_ID = Convert.ToInt32(dr["classid"]);
                        bjs.n_ClassName = dr["classname"].ToString();
                        // Convert.ToDateTime parses the server's lasttime text as for the user
                        // rows.
                        bjs.LastTime = Convert.ToDateTime(dr["lasttime"]);
                        bjsdata.T_Class.Rows.Add(bjs);
                    }
                    if (isall == 1)
                    {
                        nomall.ClearAllClass();//清空里面的数据
                    }
                    if (isall == 0)
                    {
                        foreach (T_ClassData.T_ClassRow bjs in bjsdata.T_Class)
                        {
                            nomall.DeleteClassByID(bjs.n_ID.ToString());
                        }
                    }
                    // The save runs after the clear or deletes, so in full mode the class table
                    // holds exactly the downloaded rows once it succeeds.
                    new ClassManager().SaveAllClass(bjsdata);//调用数据库保存函数
                }
                catch (Exception ex)
                {
                    ReadAndWrite.WriteError(errorpath, "下载班级信息-UpLoadData:" + ex.Message);
                }
            }
            //收集学校数据
            DataSet xxsj = null;
            //通过webservice查到数据集对象数据
            try
            {
                // The school query takes no time argument, so each run fetches the school data
                // whatever isall holds.
                if (isall == 0)
                {
                    xxsj = lbbservice.GetCompanyByComid(comid, synnum);
                }
                else
                {
                    xxsj = lbbservice.GetCompanyByComid(comid, synnum);
                }
                companycount = xxsj.Tables[0].Rows.Count;
                if (companycount == 0)
                {
                    companycount = 88888;
                }
            }//获取学校信息
            catch (Exception ex)
            {
            }

            // An empty school table (companycount 88888) or a failed call leaves the stored school
            // rows untouched.
            if (companycount != 0 && companycount != 88888)
            {
                try
                {
                    //初始化数据集
                    SafeBodyguard.Models.Data.T_CompanyData xxdata = new SafeBodyguard.Models.Data.T_CompanyData();//实例化针对学校信息的数据集对象
                    //取出服务器传输回来的学校信息数据集
                    foreach (System.Data.DataRow dr in xxsj.Tables[0].Rows)
                    {
                        //初始化数据行
                        T_CompanyData.T_CompanyRow xxs = xxdata.T_Company.NewT_CompanyRow();
                        xxs.ComID = Convert.ToInt32(dr["ComID"]);
                        xxs.ComName = dr["ComName"].ToString();
                        xxs.Comfaren = dr["Comfaren"].ToString();
                        xxs.FrMobile = dr["FrMobile"].ToString();
                        // Any value that Convert.ToDateTime cannot parse aborts the whole school
                        // batch before the clear on the next lines.
                        xxs.n_PowerTime = Convert.ToDateTime(dr["n_PowerTime"]);
                        xxs.password = dr["password"].ToString();
                        xxs.UrlType = dr["UrlType"].ToString();

                        xxdata.T_Company.Rows.Add(xxs);
                    }
                    // Unlike the other tables, the school table is cleared in every mode before
                    // the save, so it holds only the latest download.
                    new CompanyManager().ClearAllCompany();//清空表中数据
                    new CompanyManager().SaveAllCompany(xxdata);//调用数据库保存函数
                }
                catch (Exception ex)
                {
                    ReadAndWrite.WriteError(errorpath, "下载校园信息-UpLoadData:" + ex.Message);
                }
            }
            //监护人数据
            DataSet fmsj = null;
            //通过webservice查到数据集对象数据
            try
            {
                // Guardian download with the same mode switch. These rows are the card source for
                // every device writer below.
                if (isall == 0)
                {
                    fmsj = lbbservice.GetAllFamilyMembersByComidTime(comid, lasttime, synnum);
                }
                else
                {
                    fmsj = lbbservice.GetAllFamilyMembersByComidTime(comid, "2008-8-8", synnum);
                }

 
                familycount = fmsj.Tables[0].Rows.Count;
                if (familycount == 0)
                {
                    familycount = 88888;
                }
            }//获取家长记录
            catch (Exception ex)
            {
            }
            // jzrnomall handles the clear and the per-id deletes; the save uses a new
            // FamilyMembersManager.
            FamilyMembersManager jzrnomall = new FamilyMembersManager();
            if (familycount != 0 && familycount != 88888)
            {
                 // fmd is a form field, not a local, so the rows built here stay on the form after
                 // the method returns. If a row fails to convert, fmd holds the rows added before
                 // the failing one.
                 fmd = new FamilyMembersData();
                try
                {
                    foreach (System.Data.DataRow dr in fmsj.Tables[0].Rows)
                    {
                        //初始化数据行
                        FamilyMembersData.FamilyMembersRow xxs = fmd.FamilyMembers.NewFamilyMembersRow();
                        // id and uid are read as Int64. id is the key for DeleteFamilyMembersByID
                        // and is also written as the record number in the device import files.
                        xxs.id = Convert.ToInt64(dr["id"]);
                        xxs.uid = Convert.ToInt64(dr["uid"]);
                        xxs.ComId = Convert.ToInt32(dr["ComId"]);
                        xxs.Relationship = dr["Relationship"].ToString();
                        xxs.Username = dr["Username"].ToString();
                        // Usertype comes from the server. The device writers below use Usertype 0
                        // to pick code 13 and every other value to pick code 12.
                        xxs.Usertype = Convert.ToInt32(dr["Usertype"]);
                        xxs.Pname = dr["Pname"].ToString();
                        // The card number is stored in encrypted form. Every device writer below
                        // calls GetObtanixDecryptCard to get the readable number back.
                        xxs.CardID = CardPassWord.GetObtanixEncryptionCard(Convert.ToInt64(dr["CardID"]));
                        
                        xxs.Mobile = dr["Mobile"].ToString();
                        xxs.LastTime = Convert.ToDateTime(dr["lasttime"]);
                        fmd.FamilyMembers.Rows.Add(xxs);
                    }
                    // Full mode removes every stored guardian before the save, so cards missing
                    // from the server disappear from the local table.
                    if (isall == 1)
                    {
                        jzrnomall.ClearFamilyMembers();//删除所有数据库里的数据
                    }
                    if (isall == 0)
                    {
                        foreach (FamilyMembersData.FamilyMembersRow xxs in fmd.FamilyMembers)
                        {
                            // Incremental mode deletes by the guardian's own id, not by uid. Each
                            // downloaded record therefore replaces only its own stored row.
                            jzrnomall.DeleteFamilyMembersByID(xxs.id.ToString());
                        }
                    }
                    new FamilyMembersManager().SaveAllFamilyMembers(fmd);
                    //调用数据库保存函数
                }
                catch (Exception ex)
                {
                    // Failures in this section are logged under this text, and the device writes
                    // below still run on whatever guardians are stored.
                    ReadAndWrite.WriteError(errorpath, "下载刷卡记录信息-UpLoadData:" + ex.Message);
                }
            }

            //口令数据
            // A failed call is logged like the downloads above, so the device writes still run.
            try
            {
                // The password string is stored only when it is not empty. An empty reply leaves
                // both the table and strs as they were.
                string passwordsj = lbbservice.GetPassWord();//调用webservice

                if (passwordsj != "")
                {



                    new PassWordManager().AddPassWord(passwordsj);//调用函数将数据存入数据库表中

                    // strs is read later by the vehicle-device writer. Any character of a
                    // guardian's name that appears in strs is dropped before enrolment.
                    strs = passwordsj;//将口令添加到临时变量
                }
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "下载难检字信息-LoadDataByType:" + ex.Message);
            }


            //得到时间

            lasttime = DateTime.Now.ToString("yyyy-MM-dd");
            // Saved under section "parameter", key "lasttime", so the next incremental run asks
            // only for changes since today. This runs whether or not the downloads above
            // succeeded, because their failures are caught.
            ini.IniWriteValue("parameter", "lasttime", lasttime);
            // DisPlayMain runs on the form's thread through Invoke. Invoke waits for it to finish
            // before the device writes begin.
            this.Invoke(new DisPlayMainDelegate(DisPlayMain));

            #region 考勤机数据
            //考勤写卡

            T_FacilitiesData yjbdata = new FacilitiesManager().GetAllFacilities();//实例化数据集

            // A single delegate serves every status message below. Each Invoke waits until ShowTxt
            // has run on the form's thread.
            ShowTxtDelegate showtxt = new ShowTxtDelegate(ShowTxt);//显示信息委托

            // Each stored facility is matched against type strings "1" to "4"; a row with any
            // other type is skipped. The checks are separate ifs, but the values differ, so a row
            // enters at most one block.
            foreach (T_FacilitiesData.T_FacilitiesRow row in yjbdata.T_Facilities)//遍历数据集
            {

                //如果类型是门禁考勤机类型
                if (row.n_FacilitiesType == "1")
                {


                    // A failure anywhere in the door-device block is logged, and the loop moves on
                    // to the next facility.
                    try
                    {

                        //判断设备是否可用
                        islt = 0;
                        // The door device is reached by IP. n_FacilitiesID is read here but not
                        // used in this block.
                        string ip = row.n_FacilitiesIP;
                        string id = row.n_FacilitiesID.ToString();

                        // The door file is built from every stored guardian, whatever isall holds.
                        this.Invoke(showtxt, new object[] { "正在写入门禁考勤机数据请稍等。。" });
                        //考勤机里的数据
                        FamilyMembersData kqjfmd = new FamilyMembersManager().GetAllFamilyMembers();
                       
                        //清空文件中的数据
                        ReadAndWrite.ClearByPath(writepath);
                        //写入文件头
                        // #WDDA$,xh-编号,xm-姓名,bmmc-监护人,duty-关系,bh,kh,mm,ma,mb,da,db,gl,sr,zp,mj
                        ReadAndWrite.WriteByPath(writepath, "#WDDA$,xh-编号,xm-姓名,bmmc-监护人,duty-关系,bh,kh,mm,ma,mb,da,db,gl,sr,zp,mj-1");
                        //循环向文件中1写入卡的信息
                        foreach (FamilyMembersData.FamilyMembersRow CardRow in kqjfmd.FamilyMembers)
                        {

                            // Lines follow the header's column order: xh and bh get id, xm
                            // Username, bmmc Pname, duty Relationship, kh the decrypted card
                            // number, da the current time, zp 1, and mj 13 for Usertype 0 or 12
                            // otherwise. The mm, ma, mb, db, gl and sr columns stay empty.
                            if (CardRow.Usertype == 0)
                            {
                                // Values are joined with bare commas and no quoting, so a comma
                                // inside a name or relationship adds a column.
                                // DateTime.Now.ToString() uses the current culture's date format.
                                string xxName2 = CardRow.id + "," + CardRow.Username + "," + CardRow.Pname + "," + CardRow.Relationship + "," + CardRow.id + "," + CardPassWord.GetObtanixDecryptCard(CardRow.CardID) + ",,,," + DateTime.Now.ToString() + ",,,,1,13";
                                ReadAndWrite.WriteByPath(writepath, xxName2);
                            }
                            else
                            {
                                string xxName2 = CardRow.id + "," + CardRow.Username + "," + CardRow.Pname + "," + CardRow.Relationship + "," + CardRow.id + "," + CardPassWord.GetObtanixDecryptCard(CardRow.CardID) + ",,,," + DateTime.Now.ToString() + ",,,,1,12";
                                ReadAndWrite.WriteByPath(writepath, xxName2);
                            }


                        }
                        // Transfer settings are set again before each door or fingerprint device,
                        // so one device's run does not depend on another's.
                        w4commsv.OverTime = 30000;
                        w4commsv.LineMd = 0;//http模式
                        w4commsv.NetPort = 3350;

                        // Key=value lines separated by CRLF are passed with the device IP to
                        // LineZd. Its return value is not read; success is judged only by islt
                        // below.
                        string mj_data = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
                        w4commsv.LineZd(ip, mj_data);

                        m = 2;//进度条等待

                        // The thread blocks for five seconds per door device. Three door devices
                        // add at least fifteen seconds before the next facility type is handled.
                        System.Threading.Thread.Sleep(5000);

                        // islt was set to 0 before the transfer and is read once here. Only the
                        // value 1 counts as success; a change that arrives after the sleep is not
                        // seen.
                        if (islt == 1)
                        {
                            // The reported count is every stored guardian, because the loop above
                            // writes one line for each row.
                            this.Invoke(showtxt, new object[] { row.n_FacilitiesName + "考勤机，数据写入成功，共写入" + kqjfmd.FamilyMembers.Rows.Count + "条数据" });

                            // The facility's stored time is updated only on success; after a
                            // failure it stays as it was.
                            new FacilitiesManager().UpdateTimeByID(row.n_FacilitiesID.ToString());
                        }
                        else
                        {
                            this.Invoke(showtxt, new object[] { row.n_FacilitiesName + "考勤机连接失败，数据写入失败！" });
                        }
                    }
                    catch (Exception ex)
                    {
                        ReadAndWrite.WriteError(errorpath, "btnMJXR_Click:" + ex.Message);
                    }
                }


                //如果类型是车载考勤机
                if (row.n_FacilitiesType == "2")
                {
                    // Port, id and name are read before the try, so an exception here is not
                    // caught by the two catch blocks below.
                    string port = row.n_FacilitiesPort;
                    string id = row.n_FacilitiesID.ToString();
                    string name = row.n_FacilitiesName;
                    this.Invoke(showtxt, new object[] { "正在检测车载考勤机连接状态请稍等。。" });
                    try
                    {
                        // The first three characters of the port text are dropped. "COM3" gives 3;
                        // "COM" leaves an empty string and Convert.ToInt16 throws, and a shorter
                        // value makes Substring throw. Both go to the outer catch.
                        axSPKQJ21.CommPort = (Convert.ToInt16(port.Substring(3)));

                        // InitMachine is called only in full mode, before any card is enrolled.
                        if (isall == 1)
                        {
                            // The facility id is converted to Int16, so an id above 32767 throws
                            // OverflowException and the outer catch logs it.
                            axSPKQJ21.InitMachine(Convert.ToInt16(id), garlezo.InitializeSort.InitAll, 1);

                        }
                        try
                        {
                            // A null serial number is treated as a failed connection, and no cards
                            // are sent to that device.
                            string n_ss = axSPKQJ21.MCU_SN(Convert.ToInt16(id));

                            if (n_ss == null)
                            {
                                this.Invoke(showtxt, new object[] { name + "连接失败，数据写入失败。。" });
                            }
                            else
                            {
                                //-------------------------写入儿童卡

                                int i = 0;
                                this.Invoke(showtxt, new object[] { "正在查找考勤卡数据数据请稍等。。" });

                                FamilyMembersData SFamilyMembers = null;
                                // Incremental mode selects guardians by this facility's own
                                // lasttime, formatted yyyy-MM-dd, not by the sync lasttime saved
                                // to the ini file above.
                                if (isall == 0)
                                {
                                    SFamilyMembers = new FamilyMembersManager().GetAllFamilyMembersByTime(row.lasttime.ToString("yyyy-MM-dd"));
                                }
                                else
                                {
                                    SFamilyMembers = new FamilyMembersManager().GetAllFamilyMembers();
                                }

                                int cardCount = SFamilyMembers.FamilyMembers.Rows.Count;
                                this.Invoke(showtxt, new object[] { "共有" + cardCount + "条数据需要写入，数据正在写入中。。" });
                                //遍历数据集

                                foreach (FamilyMembersData.FamilyMembersRow fmr in SFamilyMembers.FamilyMembers.Rows)
                                {
                                    //将联系人赋给变量
                                    string tus = fmr.Username;
                                    // z_fmss is rebuilt for each guardian from the characters of
                                    // Username that are not found in strs.
                                    string z_fmss = "";

                                    // Each char of the name is tested on its own. With strs "ab",
                                    // the name "abc" becomes "c". string.IndexOf(string) compares
                                    // with the current culture.
                                    for (int k = 0; k < tus.Length; k++)
                                    {
                                        string z_syyh = tus.Substring(k, 1);
                                        //如果口令中不包含该字符  那么串连接起来
                                        if (strs.IndexOf(z_syyh) == -1)
                                        {
                                            z_fmss = z_fmss + z_syyh;
                                        }
                                    }
                                    // The card number is decrypted from the stored form before it
                                    // is sent. EnrolCard's return value is not checked, so every
                                    // row counts as written.
                                    axSPKQJ21.EnrolCard(Convert.ToInt16(id), CardPassWord.GetObtanixDecryptCard(fmr.CardID).ToString(), z_fmss, 1, 1, 0);
                                    //加数据数据加1

                                    i++;
                                    // Progress is shown only when there are more than 10 cards, at
                                    // each multiple of cardCount / 10 (integer division). For 25
                                    // cards the step is 2, so messages appear at 2, 4 and on up to
                                    // 20, and the final message at the end reports 25.
                                    if (cardCount > 10)
                                    {
                                        if (i == cardCount / 10)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 2)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 3)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 4)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 5)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 6)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 7)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 8)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 9)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }
                                        if (i == (cardCount / 10) * 10)
                                        {
                                            this.Invoke(showtxt, new object[] { "数据正在写入中，已写入" + i + "条数据！" });
                                        }

                                    }


                                }
                                // Reports cardCount, the number of rows selected. The device's
                                // replies are not checked.
                                this.Invoke(showtxt, new object[] { "数据写入完毕，共写入" + cardCount + "条数据！" });
                                new FacilitiesManager().UpdateTimeByID(row.n_FacilitiesID.ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            // The inner catch covers the serial read and the enrolment; the outer
                            // catch below covers the port parse and InitMachine. Both log under
                            // the same text.
                            ReadAndWrite.WriteError(errorpath, "btnCZXR_Click:" + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        ReadAndWrite.WriteError(errorpath, "btnCZXR_Click:" + ex.Message);
                    }
                }


                //如果类型是停车场
                if (row.n_FacilitiesType == "3")
                {
                    // Failures in the parking block go to a MessageBox instead of the log. The
                    // loop resumes only after the user closes it.
                    try
                    {
                        string result = "";//结果
                        string id = row.n_FacilitiesID.ToString();//id
                        // Any exception from these three calls is dropped, so the connection check
                        // below still runs.
                        try
                        {
                            //先设置时间数据

                            string data = wpo.CreateBstrCommandOfAdjustClockByPCTime(Convert.ToInt64(id));
                            // Every wpo call in this block passes the same timeout, 60000.
                            wpo.udp_comm(data, result, 60000);

                            string d1 = "";
                            string data1 = wpo.CreateBstrCommand(Convert.ToInt64(id), "8F100103");
                            wpo.udp_comm(data1, result, 60000);
                            string data2 = wpo.CreateBstrCommand(Convert.ToInt64(id), "8F100203");
                            wpo.udp_comm(data2, d1, 60000);
                        }
                        catch (Exception ex)
                        { }

                        // addtdcard counts cards sent to this device and is reset for each parking
                        // facility.
                        addtdcard = 0;
                        string name = row.n_FacilitiesName;
                        this.Invoke(showtxt, new object[] { "正在写入" + name + "设备请稍等。。" });
                        // n_dzid is the device address passed to every command built for this
                        // facility.
                        long n_dzid = Convert.ToInt64(id);

                        // An empty reply to this command is treated as a failed connection.
                        // Nothing is written, and the facility's time is not updated.
                        string data3 = wpo.CreateBstrCommand(n_dzid, "8110" + wpo.NumToStrHex(0, 3));
                        string rs3 = wpo.udp_comm(data3, result, 60000);

                        if (rs3 == "")
                        {
                            this.Invoke(showtxt, new object[] { name + "设备连接失败，数据写入失败！" });
                        }
                        else
                        {
                            //指定停车场机连接
                            FamilyMembersData sdata = null;
                            if (isall == 0)
                            {
                                sdata = new FamilyMembersManager().GetAllFamilyMembers();
                            }
                            else
                            {
                                sdata = new FamilyMembersManager().GetAllFamilyMembers();
                            }

                            //获取数据集中 数据的条数 也就是记录数
                            int tdsbcount = sdata.FamilyMembers.Rows.Count;
                            // tdsbcount counts all selected rows, including any that the CardID
                            // check below skips.
                            this.Invoke(showtxt, new object[] { "共有" + tdsbcount + "条数据需要写入，数据正在写入中。。" });




                            // tdsbid stays 0, so the first pass writes NumToStrHex(1, 1) and the
                            // second writes NumToStrHex(2, 1) at the same place in the record.
                            long tdsbid = 0;
                            long JLHID = 0;
                            string sz = "";
                            // ckh numbers the records across both passes. With three cards, the
                            // first pass uses 1 to 3 and the second pass continues at 4 to 6.
                            long ckh = 1;

                            // The connection command is sent and checked a second time before any
                            // card is written.
                            string data = wpo.CreateBstrCommand(n_dzid, "8110" + wpo.NumToStrHex(0, 3));//连接设备
                            string rs = wpo.udp_comm(data, result, 60000);
                            if (rs == "")
                            {
                                this.Invoke(showtxt, new object[] { name + "设备连接失败，信息导入失败!" });
                            }
                            else
                            {
                                // The replies to these two commands are not checked; writing goes
                                // ahead whatever they return.
                                string s = wpo.CreateBstrCommand(n_dzid, "9310");
                                wpo.udp_comm(s, result, 60000);
                                data = wpo.CreateBstrCommandOfAdjustClockByPCTime(n_dzid);
                                rs = wpo.udp_comm(data, result, 60000);

                                //遍历数据集

                                foreach (FamilyMembersData.FamilyMembersRow row1 in sdata.FamilyMembers.Rows)
                                {
                                    // Rows with CardID 0 are skipped. They use no ckh number and
                                    // are not counted in addtdcard.
                                    if (row1.CardID != 0)
                                    {

                                        //获取卡号的倒序
                                        JLHID = CardPassWord.GetObtanixDecryptCard(row1.CardID);
                                        //String信息是要导入的车辆，按固定长度43个字符拼接，左对齐，固定长度不足用空格补充，左对齐
                                        JLHID = CardPassWord.GetWG34CardID(JLHID);
                                        sz = "";
                                        // Each record is the concatenation of hex pieces from wpo:
                                        // the card, a width-1 value, two dates, a width-1 type (13
                                        // for Usertype 0, 12 otherwise), a fixed width-3 value and
                                        // four zeros of width 4.
                                        sz = wpo.CardToStrHex(JLHID);//卡号
                                        sz = sz + wpo.NumToStrHex(tdsbid + 1, 1);//卡的权限1天2周3月4年
                                        sz = sz + wpo.MSDateYmdToWCDateYmd("2007-8-14");//卡的有效时间
                                        sz = sz + wpo.MSDateYmdToWCDateYmd("2020-12-31");//卡的有效时间
                                        if (row1.Usertype == 0)
                                        {
                                            sz = sz + wpo.NumToStrHex(13, 1);//卡的类型 相关10天 11月 12年 13无
                                        }
                                        else
                                        {
                                            sz = sz + wpo.NumToStrHex(12, 1);
                                        }
                                        sz = sz + wpo.NumToStrHex(123456, 3);//密码
                                        sz = sz + wpo.NumToStrHex(0, 4);
                                        //10家庭聚合停车场卡号
                                        //11家庭聚合考勤卡号
                                        //12虚机考勤卡号
                                        //13虚机停车场卡
                                        //否则个人卡号


                                        data = wpo.CreateBstrCommand(n_dzid, "9B10" + wpo.NumToStrHex(ckh, 2) + sz);
                                        // The reply is stored in rs but not checked, so a refused
                                        // card is still counted.
                                        rs = wpo.udp_comm(data, result, 60000);
                                        ckh++;
                                        addtdcard++;
                                        this.Invoke(showtxt, new object[] { "正在写入一号门第" + addtdcard + "条数据，请稍等。。" });

                                    }


                                }



                                // When rbSM is checked, the same cards are sent a second time,
                                // labelled door two in the status text, with ckh continuing from
                                // the first pass.
                                if (rbSM.Checked == true)
                                {
                                    tdsbid = 0;
                                    JLHID = 0;
                                    sz = "";
                                    addtdcard = 0;
                                    //遍历数据集

                                    foreach (FamilyMembersData.FamilyMembersRow row2 in sdata.FamilyMembers.Rows)
                                    {
                                        // The CardID 0 rule from the first pass applies here as
                                        // well.
                                        if (row2.CardID != 0)
                                        {
                                            //获取卡号的倒序
                                            JLHID = CardPassWord.GetObtanixDecryptCard(row2.CardID);
                                            //String信息是要导入的车辆，按固定长度43个字符拼接，左对齐，固定长度不足用空格补充，左对齐
                                            JLHID = CardPassWord.GetWG34CardID(JLHID);
                                            sz = "";
                                            sz = wpo.CardToStrHex(JLHID);//卡号
                                            sz = sz + wpo.NumToStrHex(tdsbid + 2, 1);//卡的权限1天2周3月4年
                                            sz = sz + wpo.MSDateYmdToWCDateYmd("2007-8-14");//卡的有效时间
                                            sz = sz + wpo.MSDateYmdToWCDateYmd("2020-12-31");//卡的有效时间
                                            if (row2.Usertype == 0)
                                            {
                                                sz = sz + wpo.NumToStrHex(13, 1);//卡的类型 相关10天 11月 12年 13无
                                            }
                                            else
                                            {
                                                sz = sz + wpo.NumToStrHex(12, 1);
                                            }
                                            sz = sz + wpo.NumToStrHex(123456, 3);//密码
                                            sz = sz + wpo.NumToStrHex(0, 4);
                                            //10家庭聚合停车场卡号
                                            //11家庭聚合考勤卡号
                                            //12虚机考勤卡号
                                            //13虚机停车场卡
                                            //否则个人卡号

                                            data = wpo.CreateBstrCommand(n_dzid, "9B10" + wpo.NumToStrHex(ckh, 2) + sz);
                                            rs = wpo.udp_comm(data, result, 60000);
                                            ckh++;
                                            addtdcard++;
                                            this.Invoke(showtxt, new object[] { "正在写入二号门第" + addtdcard + "条数据，请稍等。。" });

                                        }


                                    }

                                }

                                // This success message appears whenever the second connection
                                // check passed, whatever the per-card replies were.
                                this.Invoke(showtxt, new object[] { name + "信息导入成功，共导入" + tdsbcount + "条信息！" });
                                new FacilitiesManager().UpdateTimeByID(row.n_FacilitiesID.ToString());
                                tdsbid++;
                                // UpdateFamilyMembers is called only after a parking device has
                                // been written.
                                new FamilyMembersManager().UpdateFamilyMembers();

                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("btnTDSBXR_Click" + ex.Message);
                    }
                }

                #region 指纹机
                //指纹机数据下载

                if (row.n_FacilitiesType == "4")
                {
                    // A failure on the fingerprint device is logged and the loop goes on, as for the door
                    // device.
                    try
                    {
                        //判断设备是否可用
                        islt = 0;
                        // The fingerprint device uses the same writepath file as the door device.
                        // The file is cleared again here, so it holds only the latest device's
                        // data.
                        string ip = row.n_FacilitiesIP;
                        string id = row.n_FacilitiesID.ToString();

                        this.Invoke(showtxt, new object[] { "正在指纹考勤机数据数据请稍等。。" });
                        //考勤机里的数据
                        FamilyMembersData kqjfmd = new FamilyMembersManager().GetAllFamilyMembers();

                        //清空文件中的数据
                        ReadAndWrite.ClearByPath(writepath);
                        //写入文件头
                        // #WDDA$,xh,bh-编号,xm-姓名,kh,mm,gl,sr,zw,zp,mj
                        ReadAndWrite.WriteByPath(writepath, "#WDDA$,xh,bh-编号,xm-姓名,kh,mm,gl,sr,zw,zp,mj-1");
                        //循环向文件中1写入卡的信息


                        foreach (FamilyMembersData.FamilyMembersRow CardRow in kqjfmd.FamilyMembers)
                        {
                            //查询卡对应的指纹
                            T_FingerPrintData kqjzw = new FingerPrintManager().GetFingerPrintByUid(CardRow.id.ToString());
                            // fingers gets one character per column, zw1 to zw10 in order. A
                            // column equal to "1" adds '0', and any other value adds '1'. With zw1
                            // "1" and the rest "0", the result is "0111111111". Only the first
                            // fingerprint row is used.
                            string fingers = "";
                            if (kqjzw.T_FingerPrint.Rows.Count > 0)
                            {
                                if (kqjzw.T_FingerPrint[0].zw1 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw2 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw3 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw4 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw5 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw6 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw7 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw8 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw9 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }

                                if (kqjzw.T_FingerPrint[0].zw10 != "1")
                                {
                                    fingers = fingers + "1";
                                }
                                else
                                {
                                    fingers = fingers + "0";
                                }
                            }
                            else
                            {
                                // A guardian with no fingerprint row gets ten zeros.
                                fingers = "0000000000";
                            }
                            // Columns follow this file's header: xh and bh get id, xm Username, gl
                            // 0, zw the fingers string, zp 0, and mj 13 for Usertype 0 or 12
                            // otherwise. kh, mm and sr stay empty, so no card number is written
                            // for this device.
                            if (CardRow.Usertype == 0)
                            {
                                string xxName2 = CardRow.id + "," + CardRow.id + "," + CardRow.Username + ",,,0,," + fingers + ",0,13";
                                ReadAndWrite.WriteByPath(writepath, xxName2);
                            }
                            else
                            {
                                string xxName2 = CardRow.id + "," + CardRow.id + "," + CardRow.Username + ",,,0,," + fingers + ",0,12";
                                ReadAndWrite.WriteByPath(writepath, xxName2);
                            }

                        }


                        // The same transfer settings, file content and LineZd call as the door
                        // device, sent to this facility's IP.
                        w4commsv.OverTime = 30000;
                        w4commsv.LineMd = 0;//http模式
                        w4commsv.NetPort = 3350;

                        string mj_data = "id=\r\ncard=\r\npassword=\r\nline=12345\r\n";
                        w4commsv.LineZd(ip, mj_data);

                        m = 2;//进度条等待

                        // As for the door device, the transfer is given five seconds to change islt
                        // before it is read.
                        System.Threading.Thread.Sleep(5000);

                        // Success is judged from islt as for the door device. The count shown is
                        // every stored guardian written to the file.
                        if (islt == 1)
                        {
                            this.Invoke(showtxt, new object[] { row.n_FacilitiesName + "指纹机，数据写入成功，共写入" + kqjfmd.FamilyMembers.Rows.Count + "条数据" });

                            // The time is updated only on success, so a failed fingerprint device
                            // keeps its old time.
                            new FacilitiesManager().UpdateTimeByID(row.n_FacilitiesID.ToString());
                        }
                        else
                        {
                            this.Invoke(showtxt, new object[] { row.n_FacilitiesName + "指纹机连接失败，数据写入失败！" });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Fingerprint failures are logged under a general text, not a
                        // section-specific one.
                        ReadAndWrite.WriteError(errorpath, "LoadDataByType:" + ex.Message);
                    }
                }
                #endregion

            }
            #endregion

            // czok is set only when the method reaches this line. An exception not caught above,
            // such as one from GetAllFacilities or from reading the vehicle port fields, leaves it
            // unchanged.
            czok = 1;
        }
    }
}

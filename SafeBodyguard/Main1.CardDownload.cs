/*
 * Handles several tabs of the main form: it assigns the selected door-access rule to family
 * members of users of one type on every device whose type is not '2', lists those devices, stores
 * a door type in the ini settings, fills speaker fields from a class grid, and runs a card-data
 * download. Both download buttons reset shared counter fields and start two threads. One thread
 * runs LoadDataByType. The other runs RunKJCZ, which polls those counters every 100 ms and passes
 * progress and log text to the UI through Invoke. The monitor loop can only end after czok becomes
 * nonzero.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Web.Services;
using System.Web;
using Data = SafeBodyguard.Models.Data;
namespace SafeBodyguard
{
	public partial class Main1 : System.Windows.Forms.Form
	{
        #region 门禁管理

        #region 指定规则

        #region 指定儿童
        /// <summary>
        /// 点击指定宝宝按钮触发的时间（为该用户添加门禁规则）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZDJZ_Click(object sender, EventArgs e)
        {
            string fid;
            try
            {
                // This read only checks that a rule is chosen. If no row is selected or the cell
                // is empty, the catch shows a prompt and returns before any database work.
                fid = this.dgvMj.SelectedRows[0].Cells["bh"].Value.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("请选择要指定的门禁规则！", "提示");
                return;
            }
            // Devices whose n_FacilitiesType is '2' are excluded, so no rule rows are created for
            // them.
            string sql = "SELECT * FROM T_Facilities WHERE n_FacilitiesType <> '2'";// 这边是不让智能设备下发门禁卡
            Data.T_FacilitiesData da = new BLL.FacilitiesManager().GetFacilitiesBySQL(sql);
            
            // Only users with usertype 10 are used, and the rule is given to each one's family
            // members, not to the user row itself.
            string s = "select * from T_User where usertype = 10";
            Data.T_UserData Userdata = new BLL.UserManager().GetUserBySQL(s);

            Data.T_MjData mj = new Data.T_MjData();
            BLL.MjManager manager = new BLL.MjManager();
            // Every included device is paired with every family member of every matched user. For
            // example, 3 devices and 2 users with 2 family members each give 12 new rows and 12
            // delete calls.
            foreach (Data.T_FacilitiesData.T_FacilitiesRow dr in da.T_Facilities)
            {
                foreach (Data.T_UserData.T_UserRow DataRowchildren in Userdata.T_User)
                {

                    Data.FamilyMembersData FamilyMdata = new BLL.FamilyMembersManager().GetFamilyMembersByUid(DataRowchildren.uid.ToString());
                    foreach (Data.FamilyMembersData.FamilyMembersRow DataRowfamilymember in FamilyMdata.FamilyMembers)
                    {
                        Data.T_MjData.T_MjRow drmj = mj.T_Mj.NewT_MjRow();
                        drmj.uid = DataRowfamilymember.id;
                        // The rule number is reread from the grid for each row. The handler runs
                        // on the UI thread, so the selection cannot change and every row carries
                        // the same rule.
                        drmj.mjid = Convert.ToInt32(this.dgvMj.SelectedRows[0].Cells["bh"].Value);
                        drmj.sbid = dr.n_FacilitiesID;
                        mj.T_Mj.Rows.Add(drmj);

                        // Each delete runs at once for one member and device, while the new rows
                        // stay in memory until SaveMj. Earlier rows for the same pair are
                        // therefore removed before the batch is written.
                        manager.DeleteMjBySbidAndUid(DataRowfamilymember.id.ToString(), dr.n_FacilitiesID.ToString());//先把已经有的数据删掉，再添加新的
                    }
                }

            }
            // One save writes the whole batch. The success message appears even when no rows were
            // built, for example when no user matches.
            manager.SaveMj(mj);
            MessageBox.Show("规则指定成功！", "提示");
        }
        #endregion
        #region 指定教师
        /// <summary>
        /// 点击指定教师的按钮，触发的事件（批量为教师健添加门禁规则）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZDJS_Click(object sender, EventArgs e)
        {
            string fid;
            try
            {
                fid = this.dgvMj.SelectedRows[0].Cells["bh"].Value.ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("请选择要指定的门禁规则！", "提示");
                return;
            }
            string sql = "SELECT * FROM T_Facilities WHERE n_FacilitiesType <> '2'";// 这边是不让智能设备下发门禁卡
            Data.T_FacilitiesData da = new BLL.FacilitiesManager().GetFacilitiesBySQL(sql);
            // The flow is the same as the child assignment, including delete-before-save, except
            // that users are selected with usertype 0.
            string s = "select * from T_User where usertype = 0";
            Data.T_UserData Userdata = new BLL.UserManager().GetUserBySQL(s);

            Data.T_MjData mj = new Data.T_MjData();
            BLL.MjManager manager = new BLL.MjManager();
            foreach (Data.T_FacilitiesData.T_FacilitiesRow dr in da.T_Facilities)
            {
                foreach (Data.T_UserData.T_UserRow DataRowchildren in Userdata.T_User)
                {

                    Data.FamilyMembersData FamilyMdata = new BLL.FamilyMembersManager().GetFamilyMembersByUid(DataRowchildren.uid.ToString());
                    foreach (Data.FamilyMembersData.FamilyMembersRow DataRowfamilymember in FamilyMdata.FamilyMembers)
                    {
                        Data.T_MjData.T_MjRow drmj = mj.T_Mj.NewT_MjRow();
                        drmj.uid = DataRowfamilymember.id;
                        drmj.mjid = Convert.ToInt32(this.dgvMj.SelectedRows[0].Cells["bh"].Value);
                        drmj.sbid = dr.n_FacilitiesID;
                        mj.T_Mj.Rows.Add(drmj);
                        // As above, existing rows for this member and device are deleted here,
                        // before the single SaveMj call below.
                        manager.DeleteMjBySbidAndUid(DataRowfamilymember.id.ToString(), dr.n_FacilitiesID.ToString());//先把已经有的数据删掉，再添加新的

                    }
                }

            }

            manager.SaveMj(mj);
            MessageBox.Show("规则指定成功！", "提示");
        }
        #endregion
        #region 返回
        /// <summary>
        /// 点击返回按钮返回门禁控制界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Tabs are switched by fixed index, so reordering the tab pages changes which page
            // this button opens.
            tabControl1.SelectedIndex = 9;
        }
        #endregion
        #region 为哪些设备指定规则
        /// <summary>
        /// 点击指定设备按钮触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZDGZ_Click(object sender, EventArgs e)
        {
            // The grid is filled before switching to tab 13, so the page shows the current devices
            // when it appears.
            this.DisPlayZdgz();
            tabControl1.SelectedIndex = 13;
        }

        /// <summary>
        /// 显示要指定规则的设备（智能设备除外）
        /// </summary>
        private void DisPlayZdgz()
        {
            string sql = "SELECT * FROM T_Facilities WHERE n_FacilitiesType <> '2'";
            Data.T_FacilitiesData da = new BLL.FacilitiesManager().GetFacilitiesBySQL(sql);
            // The grid binds straight to the loaded table and uses the same type-2 exclusion as
            // the rule-assignment buttons.
            this.dgvZdgz.DataSource = da.T_Facilities;
        }
        #endregion
        #endregion
        #endregion
        #region 语音广播
        /// <summary>
        /// 点击按班级列表触发的事件（获得选中的班级名称和Mac）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShowSpeakClass_SelectionChanged(object sender, EventArgs e)
        {
            // Reading SelectedRows[0] throws when nothing is selected, as can happen while the
            // grid is rebound. The empty catch ignores this and leaves both text boxes unchanged.
            try
            {
                string classname = dgvShowSpeakClass.SelectedRows[0].Cells["n_ClassName"].Value.ToString();
                // The n_ClassIP cell is what goes into the tbMacName box.
                string classmac = dgvShowSpeakClass.SelectedRows[0].Cells["n_ClassIP"].Value.ToString();
                cbSpeakClass.Text = classname;
                tbMacName.Text = classmac;
            }
            catch (Exception)
            { }
        }
        #endregion
        #region 系统消息
        #region 短门禁
        /// <summary>
        /// 点击选择按钮设置config中选择调取信息的方式为短门禁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbDM_Click(object sender, EventArgs e)
        {
            // The value is written only when the button ends up checked. Clicking an
            // already-checked button rewrites the same value.
            if (rbDM.Checked)
            {
                // Stores doortype 1 under the parameter section. rbSM_Click writes 2 to the same
                // key, so the last clicked choice wins.
                this.ini.IniWriteValue("parameter", "doortype", "1");
            }
        }

        #endregion
        #region 红外门禁
        /// <summary>
        /// 点击选择按钮设置config中选择调取信息的方式为红外门禁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbSM_Click(object sender, EventArgs e)
        {
            if (rbSM.Checked)
            {
                // Overwrites the key that rbDM_Click sets, replacing 1 with 2.
                this.ini.IniWriteValue("parameter", "doortype", "2");
            }
        }
        #endregion 
        #endregion
        #region *********************新增方法***********************
        #region 考勤卡
        #region 进入考勤卡下载
        private void btnDownCard_Click(object sender, EventArgs e)
        {
            // Switches by fixed index to the card download page.
            tabControl1.SelectedIndex = 1;
        }
        #endregion
        #region 下载新增数据
        private void btnDownNewData_Click(object sender, EventArgs e)
        {
            // All counters and czok are cleared before the threads start. RunKJCZ treats any
            // nonzero counter as a finished stage and a nonzero czok as the end of the run, so
            // stale values from an earlier download would be reported at once.
            babycount = 0;
            teachercount = 0;
            userclasscount = 0;
            companycount = 0;
            familycount = 0;
            czok = 0;
            // This isall value of 0 is the only difference from btnDownAllData_Click, which sets
            // 1.
            isall = 0;
            // The download and the progress monitor run on separate threads, so the UI stays
            // responsive. The monitor reaches controls only through Invoke.
            Thread ThreadProxyBaby = new Thread(new ThreadStart(this.LoadDataByType));
            ThreadProxyBaby.Start();
            Thread ThreadProxyKJ = new Thread(new ThreadStart(this.ShowKJCZProgress));
            ThreadProxyKJ.Start();
        }
        #endregion
        #region 下载所有数据
        private void btnDownAllData_Click(object sender, EventArgs e)
        {
            babycount = 0;
            teachercount = 0;
            userclasscount = 0;
            companycount = 0;
            familycount = 0;
            czok = 0;
            // Marks this run as the full download. Everything else matches btnDownNewData_Click.
            isall = 1;
            Thread ThreadProxyBaby = new Thread(new ThreadStart(this.LoadDataByType));
            ThreadProxyBaby.Start();
            Thread ThreadProxyKJ = new Thread(new ThreadStart(this.ShowKJCZProgress));
            ThreadProxyKJ.Start();
        }
        #endregion
        #region 清除操作记录
        private void btnKJClear_Click(object sender, EventArgs e)
        {
            // This only empties the log box. A running monitor keeps appending to it.
            tbKJCZ.Text = "";
        }
        #endregion
        #region 线程方法
        public void ShowKJCZProgress()
        {
            // Runs on the monitor thread and calls RunKJCZ synchronously, so the thread lives
            // until the polling loop returns.
            RunKJCZDelegate runSeconds = new RunKJCZDelegate(this.RunKJCZ);
            runSeconds.Invoke(20);
        }
        private void ShowKJCZProgress(int totalStep, int currentStep)
        {
            // Maximum is set before Value because a ProgressBar rejects a Value above its current
            // Maximum. This method runs on the UI thread through Invoke.
            this.progressBar3.Maximum = totalStep;
            this.progressBar3.Value = currentStep;
        }
        private void RunKJCZ(int seconds)
        {
            // The temp flags record which of the five stages has been reported. The order is
            // fixed: baby, teacher, class, campus, card. waitcount is shared by all stages and
            // reset whenever one finishes.
            int tempbabycount = 0;
            int tempteachercount = 0;
            int tempusercount = 0;
            int tempcompanycount = 0;
            int tempcardcount = 0;
            int waitcount = 0;
            int i = 0;
            ShowKJCZProgressDelegate showProgress = new ShowKJCZProgressDelegate(ShowKJCZProgress);
            ShowTxtDelegate showtempresult = new ShowTxtDelegate(ShowTxt);
            // Each pass sleeps 100 ms and moves the bar. At i == 99 the counter restarts at 0
            // while czok is still 0. Once czok is nonzero, one more pass runs at i == 100 and then
            // the loop exits.
            for (i = 0; i <= 100; i++)
            {
                System.Threading.Thread.Sleep(100);
                this.Invoke(showProgress, 100, i);
                if (i == 99)
                {
                    if (czok == 0)
                    {
                        i = 0;
                    }
                    else
                    {
                        // When czok is set, the completion line is written and the bar drops to 1
                        // before the final pass.
                        this.Invoke(showtempresult, new object[] { "所有操作执行完毕！" });
                        this.Invoke(showProgress, 100, 1);
                    }
                }
                // A stage is done once its counter is nonzero. While the counter stays 0, the
                // waiting line prints only on the first poll (waitcount 0). After more than 3000
                // polls, about 300 seconds at 100 ms each, the stage is reported as failed.
                if (tempbabycount == 0)
                {
                    if (babycount == 0)
                    {
                        if (waitcount == 0)
                        {
                            this.Invoke(showtempresult, new object[] { "正在下载宝宝信息，请稍等。。。" });
                        }
                        waitcount++;
                        if (waitcount > 3000)
                        {
                            this.Invoke(showtempresult, new object[] { "宝宝信息下载失败！" });
                            tempbabycount = 1;
                            waitcount = 0;
                        }

                    }
                    else
                    {
                        // A counter of 88888 is reported as a successful download of 0 records.
                        // Any other nonzero value is printed as the count, so babycount 15
                        // produces a message with 15 records.
                        if (babycount == 88888)
                        {
                            this.Invoke(showtempresult, new object[] { "宝宝信息下载成功，共下载0条数据。" });
                            tempbabycount = 1;
                            waitcount = 0;
                        }
                        else
                        {
                            this.Invoke(showtempresult, new object[] { "宝宝信息下载成功，共下载" + babycount + "条数据。" });
                            tempbabycount = 1;
                            waitcount = 0;
                        }
                    }
                }
                // Each later stage starts only after the previous flag is 1. Because these checks
                // follow one another in the same pass, a stage that completes lets the next one
                // print its waiting line in that same iteration.
                if (tempbabycount == 1 && tempteachercount == 0)
                {
                    if (teachercount == 0)
                    {
                        if (waitcount == 0)
                        {
                            this.Invoke(showtempresult, new object[] { "正在下载教师信息，请稍等。。。" });
                        }
                        waitcount++;
                        if (waitcount > 3000)
                        {
                            this.Invoke(showtempresult, new object[] { "教师信息下载失败！" });
                            tempteachercount = 1;
                            waitcount = 0;
                        }

                    }
                    else
                    {
                        if (teachercount == 88888)
                        {
                            this.Invoke(showtempresult, new object[] { "教师信息下载成功，共下载0条数据。" });
                            tempteachercount = 1;
                            waitcount = 0;
                        }
                        else
                        {
                            this.Invoke(showtempresult, new object[] { "教师信息下载成功，共下载" + teachercount + "条数据。" });
                            tempteachercount = 1;
                            waitcount = 0;
                        }
                    }
                }
                // The class stage watches userclasscount, and its flag is tempusercount.
                if (tempteachercount == 1 && tempusercount == 0)
                {
                    if (userclasscount == 0)
                    {
                        if (waitcount == 0)
                        {
                            this.Invoke(showtempresult, new object[] { "正在下载班级信息，请稍等。。。" });
                        }
                        waitcount++;
                        if (waitcount > 3000)
                        {
                            this.Invoke(showtempresult, new object[] { "班级信息下载失败！" });
                            tempusercount = 1;
                            waitcount = 0;
                        }

                    }
                    else
                    {
                        if (userclasscount == 88888)
                        {
                            this.Invoke(showtempresult, new object[] { "班级信息下载成功，共下载0条数据。" });
                            tempusercount = 1;
                            waitcount = 0;
                        }
                        else
                        {
                            this.Invoke(showtempresult, new object[] { "班级信息下载成功，共下载" + userclasscount + "条数据。" });
                            tempusercount = 1;
                            waitcount = 0;
                        }
                    }
                }
                // The campus stage watches companycount and begins only after the class stage is
                // flagged.
                if (tempusercount == 1 && tempcompanycount == 0)
                {
                    if (companycount == 0)
                    {
                        if (waitcount == 0)
                        {
                            this.Invoke(showtempresult, new object[] { "正在下载校园信息，请稍等。。。" });
                        }
                        waitcount++;
                        if (waitcount > 3000)
                        {
                            this.Invoke(showtempresult, new object[] { "校园信息下载失败！" });
                            tempcompanycount = 1;
                            waitcount = 0;
                        }

                    }
                    else
                    {
                        if (companycount == 88888)
                        {
                            this.Invoke(showtempresult, new object[] { "校园信息下载成功，共下载0条数据。" });
                            tempcompanycount = 1;
                            waitcount = 0;
                        }
                        else
                        {
                            this.Invoke(showtempresult, new object[] { "校园信息下载成功，共下载" + companycount + "条数据。" });
                            tempcompanycount = 1;
                            waitcount = 0;
                        }
                    }
                }
                if (tempcompanycount == 1 && tempcardcount == 0)
                {
                    // The card stage waits on familycount; no counter with a card name exists.
                    if (familycount == 0)
                    {
                        if (waitcount == 0)
                        {
                            this.Invoke(showtempresult, new object[] { "正在下载考勤卡信息，请稍等。。。" });
                        }
                        waitcount++;
                        if (waitcount > 3000)
                        {
                            this.Invoke(showtempresult, new object[] { "考勤卡信息下载失败！" });
                            tempcardcount = 1;
                            waitcount = 0;
                        }

                    }
                    else
                    {
                        if (familycount == 88888)
                        {
                            this.Invoke(showtempresult, new object[] { "考勤卡下载成功，共下载0条数据。" });
                            tempcardcount = 1;
                            waitcount = 0;
                        }
                        else
                        {
                            this.Invoke(showtempresult, new object[] { "考勤卡下载成功，共下载" + familycount + "条数据。" });
                            tempcardcount = 1;
                            waitcount = 0;
                        }
                    }
                }
            }
            // Resets the bar to 0 after the loop. Stages still unreported when czok ends the loop
            // produce no message.
            this.Invoke(showProgress, 100, 0);
        }
        /// <summary>
        /// Appends a line, then moves the caret to the end and scrolls so the newest line stays
        /// visible. It touches the control directly, so the monitor thread calls it only through
        /// Invoke.
        /// </summary>
        private void ShowTxt(string text)
        {
            tbKJCZ.Text = tbKJCZ.Text + text + Environment.NewLine;
            tbKJCZ.Focus();
            tbKJCZ.Select(tbKJCZ.TextLength, 0);
            tbKJCZ.ScrollToCaret();
        }
        #endregion
        #endregion

        #endregion
    }
}

/*
 * Runs the attendance page of the main form: teacher and student swipe searches, export of a
 * result grid to an Excel file, manual sign-in by card, and upkeep of door-rule time slots. Each
 * search handler checks the start date and builds a user query into a field. It then resets
 * ShowRate.message1 and starts FindJS or FindXS on a worker thread while a modal ShowRate dialog
 * is shown; the worker fills the shared su table and sets message1 to 1 last. The rule handlers
 * share the Tag marks on btnSD1 to btnSD3: btnSD_Click marks one of them, and adding, updating and
 * deleting act on the slot it marked. Manual sign-in writes a card record of type "4", which both
 * searches list as a manual sign-in.
 */
#region 命名空间

using System;
using System.Windows.Forms;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.Web.Services.Protocols;
using System.Threading;
using System.Net.NetworkInformation;
using Microsoft.Win32;

#endregion

namespace SafeBodyguard
{
    public partial class Main1 : System.Windows.Forms.Form
    {
        #region  考勤管理

        /// <summary>
        /// Starts a teacher attendance search and waits on the ShowRate dialog while FindJS runs on
        /// its own thread.
        /// </summary>
        private void btnJSfind_Click(object sender, EventArgs e)
        {
            // The search and export buttons are disabled for the search; this handler turns them
            // back on only on the date error path below.
            btnJSfind.Enabled = false;
            btnJSDC.Enabled = false;
            try
            {
                // Only the start date and time are parsed here, and the result is discarded; the
                // end date is first parsed inside FindJS on the worker thread.
                Convert.ToDateTime(this.dtJSFristTime.Text + " " + this.dtTime11.Text).ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("长日期格式不正确，请从控制面板进行日期设置！(yyyy-MM-dd)");
                // Both buttons were disabled above; no search runs, so they are enabled again.
                btnJSfind.Enabled = true;
                btnJSDC.Enabled = true;
                return;
            }
            // message and message2 drop to 0 and messages is set to 1 for a teacher search;
            // message goes back to 1 only after the dialog returns.
            message = 0;
            message2 = 0;
            messages = 1;
            // A new ShowUser dataset replaces the previous results, so rows from an earlier search
            // are not mixed in; FindJS appends to this instance.
            su = new ShowUser();
            // FindJS compares this text with "已刷卡"; every other value takes the branch that lists
            // users with no swipes.
            findjssk = cbJSlb.Text;
            findjssql = "select T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where usertype=0 order by uid asc";
            // "全部" leaves the class out of the filter, otherwise classid is matched to the class
            // box's SelectedValue. In both queries single quotes in the typed name are doubled so
            // a name like a'b stays inside the LIKE literal, and an empty name gives '%%'.
            // usertype=0 is the value btnSDQD_Click shows as teacher.
            if (cbJSbj.Text == "全部")
            {
                findjssql = "select T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where username like '%" + this.tbJSname.Text.Replace("'", "''") + "%' and usertype=0 order by uid asc";
            }
            else
            {
                findjssql = "select T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where  username like '%" + this.tbJSname.Text.Replace("'", "''") + "%' and classid =" + this.cbJSbj.SelectedValue + " and usertype=0 order by uid asc";
            }
            // FindJS reads findjssql, findjssk and the date pickers from this background thread.
            // Those fields must be assigned before Start, which is why they are built above.
            // The flag is reset before the worker thread starts, so a very fast FindJS cannot
            // have its 1 overwritten with 0.
            ShowRate.message1 = 0;
            Thread thread = new Thread(new ThreadStart(FindJS));
            thread.Start();
            // ShowDialog blocks this handler until the ShowRate dialog closes, so message = 1 and
            // timer9.Start run only after that.
            ShowRate showrate = new ShowRate();
            showrate.ShowDialog();
            message = 1;
            timer9.Start();
        }
        /// <summary>
        /// Runs one user query, then one record query per user over the picked span, and turns the
        /// results into display rows. Under "已刷卡", a user with 3 swipes adds 3 rows and a user with
        /// none adds nothing; under any other filter, a user with none adds 1 row and a user with 3
        /// adds nothing.
        /// </summary>
        public void FindJS()
        {
            T_UserData userdata = new UserManager().GetUserBySQL(findjssql);
            foreach (T_UserData.T_UserRow row in userdata.T_User)
            {
                // Each bound joins a date picker and a time picker with a space, parses the result
                // and turns it back into a string; a parse failure here throws on the worker
                // thread.
                T_CreditCardRecordsData credata = new CreditCardManager().GetCardRecordsByCount(row.uid.ToString(), Convert.ToDateTime(this.dtJSFristTime.Text + " " + this.dtTime11.Text).ToString(), Convert.ToDateTime(this.dtJSLastTime.Text + " " + this.dtTime12.Text).ToString());
                if (findjssk == "已刷卡")
                {
                    if (credata.T_CreditCardRecords.Rows.Count != 0)
                    {
                        foreach (T_CreditCardRecordsData.T_CreditCardRecordsRow r in credata.T_CreditCardRecords.Rows)
                        {
                            // One display row per swipe record, carrying that record's time and
                            // photo path.
                            ShowUser.T_ShowUserRow tablerow = this.su.T_ShowUser.NewT_ShowUserRow();
                            tablerow.username = row.username;
                            tablerow.userclass = row.classname;
                            tablerow.usertime = r.n_Time;
                            tablerow.userstate = "已刷卡";
                            tablerow.photourl = r.n_PhotoID;
                            // "4" is the type btnSDQD_Click writes, "2" and "3" name two kinds of
                            // machine, and any other value, empty included, is shown as a door
                            // access machine.
                            if (r.n_CardType == "4")
                            {
                                tablerow.usertype = "手动签到";
                            }
                            else if (r.n_CardType == "2")
                            {
                                tablerow.usertype = "车载考勤机";
                            }
                            else if (r.n_CardType == "3")
                            {
                                tablerow.usertype = "通道考勤机";
                            }
                            else
                            {
                                tablerow.usertype = "门禁考勤机";
                            }
                            this.su.T_ShowUser.Rows.Add(tablerow);
                        }
                    }
                }
                else
                {
                    if (credata.T_CreditCardRecords.Rows.Count == 0)
                    {
                        // Users with no record get a single row with no time and an empty photo
                        // path.
                        ShowUser.T_ShowUserRow tablerow = this.su.T_ShowUser.NewT_ShowUserRow();
                        tablerow.username = row.username;
                        tablerow.userclass = row.classname;
                        tablerow.userstate = "未刷卡";
                        tablerow.usertype = "无刷卡记录";
                        tablerow.photourl = "";
                        this.su.T_ShowUser.Rows.Add(tablerow);
                    }
                }
            }
            // Set only after every row has been added, so a value of 1 means su is complete.
            ShowRate.message1 = 1;
        }

        /// <summary>
        /// Exports the teacher grid to a fixed path on drive E, with Excel left visible.
        /// </summary>
        private void btnJSDC_Click(object sender, EventArgs e)
        {
            ExportForDataGridview(this.dgvShowJS, "E:\\教师出勤报表.xls", true);
        }

        /// <summary>
        /// Follows the same steps as btnJSfind_Click for students, using the dtXS pickers,
        /// usertype=10, FindXS and message2.
        /// </summary>
        private void btnXSFind_Click(object sender, EventArgs e)
        {
            btnXSFind.Enabled = false;
            btnXSDC.Enabled = false;
            try
            {
                Convert.ToDateTime(this.dtXSfrist.Text + " " + this.dtXSTime1.Text).ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("长日期格式不正确，请从控制面板进行日期设置！(yyyy-MM-dd)");
                btnXSFind.Enabled = true;
                btnXSDC.Enabled = true;
                return;
            }
            // messages = 2 marks a student search; message2 goes back to 1 only after the dialog
            // returns.
            message = 0;
            message2 = 0;
            messages = 2;
            // A new ShowUser dataset replaces the previous results before FindXS fills it.
            su = new ShowUser();
            findxssk = cbXSLB.Text;
            findxssql = "select T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where usertype=10 order by uid asc";
            // "全部" drops the class filter; the typed name has its single quotes doubled as in the
            // teacher search.
            if (cbXSBJ.Text == "全部")
            {
                findxssql = "select T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where username like '%" + this.tbXSname.Text.Replace("'", "''") + "%' and usertype=10 order by uid asc";
            }
            else
            {
                findxssql = "select T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where  username like '%" + this.tbXSname.Text.Replace("'", "''") + "%' and classid =" + this.cbXSBJ.SelectedValue + " and usertype=10 order by uid asc";
            }
            // Reset before the thread starts, for the same reason as in the teacher search.
            ShowRate.message1 = 0;
            Thread thread = new Thread(new ThreadStart(FindXS));
            thread.Start();
            ShowRate showrate = new ShowRate();
            showrate.ShowDialog();
            message2 = 1;
            timer9.Start();
        }

        /// <summary>
        /// Mirrors FindJS but reads findxssql, findxssk and the dtXS pickers; rows are built by the
        /// same rules.
        /// </summary>
        public void FindXS()
        {
            T_UserData userdata = new UserManager().GetUserBySQL(findxssql);
            foreach (T_UserData.T_UserRow row in userdata.T_User)
            {
                // Both bounds are parsed here on the worker thread, as in FindJS.
                T_CreditCardRecordsData credata = new CreditCardManager().GetCardRecordsByCount(row.uid.ToString(), Convert.ToDateTime(this.dtXSfrist.Text + " " + this.dtXSTime1.Text).ToString(), Convert.ToDateTime(this.dtXSlast.Text + " " + this.dtXSTime2.Text).ToString());
                if (findxssk == "已刷卡")
                {
                    if (credata.T_CreditCardRecords.Rows.Count != 0)
                    {
                        foreach (T_CreditCardRecordsData.T_CreditCardRecordsRow r in credata.T_CreditCardRecords.Rows)
                        {
                            ShowUser.T_ShowUserRow tablerow = this.su.T_ShowUser.NewT_ShowUserRow();
                            tablerow.username = row.username;
                            tablerow.userclass = row.classname;
                            tablerow.usertime = r.n_Time;
                            tablerow.userstate = "已刷卡";
                            tablerow.photourl = r.n_PhotoID;
                            // Same card type labels as in FindJS.
                            if (r.n_CardType == "4")
                            {
                                tablerow.usertype = "手动签到";
                            }
                            else if (r.n_CardType == "2")
                            {
                                tablerow.usertype = "车载考勤机";
                            }
                            else if (r.n_CardType == "3")
                            {
                                tablerow.usertype = "通道考勤机";
                            }
                            else
                            {
                                tablerow.usertype = "门禁考勤机";
                            }
                            this.su.T_ShowUser.Rows.Add(tablerow);
                        }
                    }
                }
                else
                {
                    if (credata.T_CreditCardRecords.Rows.Count == 0)
                    {
                        ShowUser.T_ShowUserRow tablerow = this.su.T_ShowUser.NewT_ShowUserRow();
                        tablerow.username = row.username;
                        tablerow.userclass = row.classname;
                        tablerow.userstate = "未刷卡";
                        tablerow.usertype = "无刷卡记录";
                        tablerow.photourl = "";
                        this.su.T_ShowUser.Rows.Add(tablerow);
                    }
                }
            }
            // Set last, after every student row has been added.
            ShowRate.message1 = 1;
        }

        /// <summary>
        /// Exports the student grid to a fixed path on drive E, with Excel left visible.
        /// </summary>
        private void btnXSDC_Click(object sender, EventArgs e)
        {
            ExportForDataGridview(this.dgvShowXS, "E:\\学生出勤报表.xls", true);
        }

        # region 导出报表

        /// <summary>
        /// Copies a grid into a new Excel workbook: headers in row 1, then one sheet row per grid
        /// row, and saves a copy to fileName. Returns false if the Excel application or the first
        /// sheet is null, and true after saving. Exceptions from Excel are not caught, so they pass
        /// to the caller after the finally block releases the application object.
        /// </summary>
        static public bool ExportForDataGridview(System.Windows.Forms.DataGridView gridView, string fileName, bool isShowExcle)
        {
            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
            try
            {
                #region 判断是否安装Excle程序
                if (xlApp == null)
                {
                    return false;
                }
                #endregion

                #region 设置sheet显示
                // isShowExcle sets whether Excel is visible, and further down it also decides
                // whether the workbook gets a password.
                xlApp.Visible = isShowExcle;
                #endregion

                #region 创建excle对象的工作簿
                Microsoft.Office.Interop.Excel.Workbooks workbooks = xlApp.Workbooks;
                // The xlWBATWorksheet template gives a new workbook with a single worksheet, which
                // get_Item(1) fetches because Excel collections count from 1.
                Microsoft.Office.Interop.Excel._Workbook workbook = workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
                #endregion

                #region  集合所有的sheet

                Microsoft.Office.Interop.Excel.Sheets sheets = workbook.Worksheets;
                Microsoft.Office.Interop.Excel._Worksheet worksheet = (Microsoft.Office.Interop.Excel._Worksheet)sheets.get_Item(1);

                #endregion

                #region 判断工作表是否为空

                if (worksheet == null)
                {
                    return false;
                }

                #endregion


                #region 标题
                string col1 = "";
                if (gridView.ColumnCount > 26)
                {

                    // Builds the last column letter from ColumnCount. For example, 5 columns gives
                    // 64+5 = 'E', so the header range is A1:E1, 27 columns give (64+1)(65+0) = "AA"
                    // and 52 give (64+1)(65+25) = "AZ".
                    char sheetindex2 = (char)(64 + (gridView.ColumnCount - 1) / 26);
                    char sheetindex3 = (char)(65 + (gridView.ColumnCount - 1) % 26);
                    col1 = sheetindex2.ToString() + sheetindex3.ToString();
                }
                else
                {
                    // Up to 26 columns need one letter, 64 + ColumnCount, so 26 columns give 'Z'.
                    col1 = ((char)(64 + gridView.ColumnCount)).ToString();
                }


                String rCol = col1 + "1";
                Microsoft.Office.Interop.Excel.Range range1 = null;
                // The range is given from the last header cell back to A1, and Excel covers the
                // same cells either way: A1:E1 for five columns. A one-dimensional array assigned
                // to Value2 fills that row left to right.
                range1 = worksheet.get_Range(rCol, "A1");


                //excle标题
                string[] s = new string[gridView.ColumnCount];
                for (int i = 0; i < gridView.ColumnCount; i++)
                {
                    s[i] = gridView.Columns[i].HeaderText.Trim();
                }
                range1.Value2 = s;

                #endregion

                #region 列的集合
                // One object array is refilled for each grid row, in column order, and then
                // written out as a whole.
                object[] row = new object[gridView.Columns.Count];
                for (int h = 0; h < gridView.RowCount; h++)
                {
                    for (int k = 0; k < gridView.Columns.Count; k++)
                    {
                        //  表格原内容 
                        if (gridView[k, h].ValueType == typeof(DateTime))
                            row[k] = gridView[k, h].Value.ToString();
                        else
                            row[k] = gridView[k, h].Value;
                    }

                    #region excle添加列
                    //DataGrid 中先列后行
                    string rG = col1 + (h + 2).ToString();
                    // Grid row h goes to sheet row h+2 because row 1 holds the headers: with five
                    // columns, h = 0 writes A2:E2.
                    string rowend = "A" + (h + 2).ToString();

                    Microsoft.Office.Interop.Excel.Range range = worksheet.get_Range(rG, rowend);

                    range.Value2 = row;
                    #endregion

                }
                #endregion


                // The password is set only when Excel stays hidden, before the copy is saved.
                if (isShowExcle == false)
                {
                    workbook.Password = "WORKBOOK_PASSWORD";
                }

                #region 保存文件

                // SaveCopyAs writes the workbook to fileName, and Saved = true marks the open book
                // as saved.
                workbook.SaveCopyAs(fileName);
                workbook.Saved = true;

                #endregion
            }
            finally
            {
                // Runs on success, on the early false returns and on exceptions, releasing the COM
                // reference to the application.
                if (System.Runtime.InteropServices.Marshal.IsComObject(xlApp))
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlApp);
                xlApp = null;
            }
            return true;

        }
        #endregion

        #endregion

        #region 签到

        /// <summary>
        /// Signs in the card typed or swiped into tbUserCard, fills the detail boxes and saves a
        /// manual swipe record.
        /// </summary>
        private void btnSDQD_Click(object sender, EventArgs e)
        {
            string s = tbUserCard.Text.Trim();
            long card;
            // Text that is not empty must parse as a long, so "12a" is rejected; empty text gets
            // its own prompt below.
            if (s != "" && !long.TryParse(s, out card))
            {
                MessageBox.Show("卡号必须为数字！", "提示");
                return;
            }
            if (s == "")
            {
                MessageBox.Show("请刷卡以后再签到！", "提示");
            }
            else
            {
                // The number goes through CardPassWord.GetLbbEncryptionCard before the lookup, and
                // only the first matching row is used.
                FamilyMembersData fm = new FamilyMembersManager().GetFamilyMembersByCardID(CardPassWord.GetLbbEncryptionCard(Convert.ToInt64(s)).ToString());
                if (fm.FamilyMembers.Rows.Count != 0)
                {
                    this.tbShowKZGX.Text = fm.FamilyMembers[0].Relationship;
                    this.tbShowKZMC.Text = fm.FamilyMembers[0].Pname;
                    this.tbShowLXFS.Text = fm.FamilyMembers[0].Mobile;
                    this.tbShowSKSJ.Text = System.DateTime.Now.ToString();
                    this.tbShowSSBJ.Text = fm.FamilyMembers[0].ComId.ToString();
                    this.tbShowYHKH.Text = s;
                    // Usertype 0 is shown as teacher and every other value as student.
                    if (fm.FamilyMembers[0].Usertype == 0)
                    {
                        this.tbShowYHLB.Text = "教师";
                    }
                    else
                    {
                        this.tbShowYHLB.Text = "学生";
                    }
                    this.tbShowYHMC.Text = fm.FamilyMembers[0].Username;
                    // The new record has the current time, type "4", an empty photo path and both
                    // flags "0"; the searches later list it as a manual sign-in.
                    T_CreditCardRecordsData data = new T_CreditCardRecordsData();
                    T_CreditCardRecordsData.T_CreditCardRecordsRow rows = data.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                    rows.n_Time = System.DateTime.Now;
                    rows.n_UserID = fm.FamilyMembers[0].uid;
                    rows.n_PhotoID = "";
                    rows.n_CardType = "4";
                    rows.s_Update = "0";
                    rows.s_Speak = "0";
                    data.T_CreditCardRecords.Rows.Add(rows);
                    new CreditCardManager().SaveCardRecords(data);
                    MessageBox.Show("签到成功！", "提示");

                }
                else
                {
                    // Every detail box is set to "未知" so the previous card's details do not stay
                    // on screen.
                    MessageBox.Show("对不起，没有找到该用户！", "提示");
                    this.tbShowKZGX.Text = "未知";
                    this.tbShowKZMC.Text = "未知";
                    this.tbShowLXFS.Text = "未知";
                    this.tbShowSKSJ.Text = "未知";
                    this.tbShowSSBJ.Text = "未知";
                    this.tbShowYHKH.Text = "未知";
                    this.tbShowYHLB.Text = "未知";
                    this.tbShowYHMC.Text = "未知";
                }
            }
        }

        #endregion

        #region 考勤规则

        /// <summary>
        /// 显示门禁规则
        /// </summary>
        private void DisPlayMj()
        {
            // Reloads every rule into dgvMj; each rule handler below calls this after saving.
            T_MjgzData t = new MjgzManager().GetAllMjgz();
            this.dgvMj.DataSource = t.T_Mjgz;
        }

        /// <summary>
        /// 选择时段（被点击的时段按钮标记为 1）
        /// </summary>
        private void btnSD_Click(object sender, EventArgs e)
        {
            // The button that raised the event gets Tag 1 and the other two get 0, stored as ints;
            // later checks compare Tag.ToString() with "1". Only three slot buttons exist, so gz4
            // and gz5 have none.
            this.btnSD1.Tag = sender == this.btnSD1 ? 1 : 0;
            this.btnSD2.Tag = sender == this.btnSD2 ? 1 : 0;
            this.btnSD3.Tag = sender == this.btnSD3 ? 1 : 0;
        }

        private void btnAddGz_Click(object sender, EventArgs e)
        {
            // Checks run in order: a name, a number, a number that parses as Int32, and a number
            // not already in use.
            if (this.tbGzName.Text.Trim() == "")
            {
                MessageBox.Show("请填写规则名称", "提示");
            }
            else
            {
                if (this.cbGzNo.Text.Trim() == "")
                {
                    MessageBox.Show("请填写规则编号", "提示");
                }
                else
                {
                    string s = this.tbGzName.Text.Trim();
                    string n = this.cbGzNo.Text;
                    int n1;
                    try
                    {
                        // Text like "1a", or a value beyond Int32, throws here and shows the
                        // number prompt.
                        n1 = Convert.ToInt32(n);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("规则编号必须为数字！", "提示");
                        return;
                    }
                    // Any existing row with this number stops the add.
                    T_MjgzData r = new MjgzManager().GetMjgzByNo(n);
                    if (r.T_Mjgz.Rows.Count > 0)
                    {
                        MessageBox.Show("对不起您添加的规则编号已存在！添加失败", "提示");
                    }
                    else
                    {
                        string gz1 = "";
                        string gz2 = "";
                        string gz3 = "";
                        string gz4 = "";
                        string gz5 = "";
                        // A slot string has 11 comma-separated fields: the two dates as
                        // yyyy-MM-dd, the eight picker texts in pairs (ny, yr, zr, Time), then
                        // "1". Only the first marked button's slot is filled, checking SD1 first;
                        // with no mark every slot is saved empty.
                        if (this.btnSD1.Tag.ToString() == "1")
                        {
                            gz1 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                        }
                        else if (this.btnSD2.Tag.ToString() == "1")
                        {
                            gz2 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                        }
                        else if (this.btnSD3.Tag.ToString() == "1")
                        {
                            gz3 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                        }
                        T_MjgzData mj = new T_MjgzData();
                        T_MjgzData.T_MjgzRow row = mj.T_Mjgz.NewT_MjgzRow();
                        // A new rule always starts with gz4 and gz5 empty.
                        row.bh = Convert.ToInt32(n);
                        row.mc = s;
                        row.gz1 = gz1;
                        row.gz2 = gz2;
                        row.gz3 = gz3;
                        row.gz4 = gz4;
                        row.gz5 = gz5;
                        mj.T_Mjgz.Rows.Add(row);
                        new MjgzManager().SaveMjgz(mj);
                        MessageBox.Show("添加成功", "提示");
                        DisPlayMj();
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the selected rule by its bh cell and overwrites the marked slot, replacing any
        /// text already in it; with no mark the rule is saved unchanged.
        /// </summary>
        private void btnAddSd_Click(object sender, EventArgs e)
        {
            if (this.dgvMj.SelectedRows.Count > 0)
            {
                // T_Mjgz[0] is the first row returned for that number.
                T_MjgzData t = new MjgzManager().GetMjgzByNo(this.dgvMj.SelectedRows[0].Cells["bh"].Value.ToString());
                if (this.btnSD1.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz1 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                }
                else if (this.btnSD2.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz2 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                }
                else if (this.btnSD3.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz3 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                }
                new MjgzManager().SaveMjgz(t);
                MessageBox.Show("时段添加成功!", "提示");
                DisPlayMj();
            }
            else
            {
                MessageBox.Show("请选择要添加时段的规则", "提示");
            }
        }

        /// <summary>
        /// Works like btnAddSd_Click but also writes the name box into mc, without the empty-name
        /// check that adding has.
        /// </summary>
        private void btnUpdateGz_Click(object sender, EventArgs e)
        {
            if (this.dgvMj.SelectedRows.Count > 0)
            {
                T_MjgzData t = new MjgzManager().GetMjgzByNo(this.dgvMj.SelectedRows[0].Cells["bh"].Value.ToString());
                t.T_Mjgz[0].mc = this.tbGzName.Text;
                if (this.btnSD1.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz1 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                }
                else if (this.btnSD2.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz2 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                }
                else if (this.btnSD3.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz3 = Convert.ToDateTime(this.dtrq1.Text).ToString("yyyy-MM-dd") + "," + Convert.ToDateTime(this.dtrq2.Text).ToString("yyyy-MM-dd") + "," + this.dtny1.Text + "," + this.dtny2.Text + "," + this.dtyr1.Text + "," + this.dtyr2.Text + "," + this.dtzr1.Text + "," + this.dtzr2.Text + "," + this.dtTime1.Text + "," + this.dtTime2.Text + "," + "1";
                }
                new MjgzManager().SaveMjgz(t);
                MessageBox.Show("修改成功！", "提示");
                DisPlayMj();
            }
            else
            {
                MessageBox.Show("请选择要添加时段的规则", "提示");
            }
        }

        /// <summary>
        /// Changes the first selected rule, saves it and refreshes the grid.
        /// </summary>
        private void btnDeleteSd_Click(object sender, EventArgs e)
        {
            if (this.dgvMj.SelectedRows.Count > 0)
            {
                T_MjgzData t = new MjgzManager().GetMjgzByNo(this.dgvMj.SelectedRows[0].Cells["bh"].Value.ToString());
                // Deleting a slot clears the slot whose SD button is marked, as adding and
                // updating write to it; the other slots keep their places. With no SD button
                // marked, slots 2 to 4 move up one place and gz4 is cleared.
                if (this.btnSD1.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz1 = "";
                }
                else if (this.btnSD2.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz2 = "";
                }
                else if (this.btnSD3.Tag.ToString() == "1")
                {
                    t.T_Mjgz[0].gz3 = "";
                }
                else
                {
                    t.T_Mjgz[0].gz1 = t.T_Mjgz[0].gz2;
                    t.T_Mjgz[0].gz2 = t.T_Mjgz[0].gz3;
                    t.T_Mjgz[0].gz3 = t.T_Mjgz[0].gz4;
                    t.T_Mjgz[0].gz4 = "";
                }
                new MjgzManager().SaveMjgz(t);
                MessageBox.Show("时段删除成功!", "提示");
                DisPlayMj();
            }
            else
            {
                MessageBox.Show("请选择要添加时段的规则", "提示");
            }
        }

        /// <summary>
        /// Deletes the selected rule unless its number is one of the defaults 10 to 13, which are
        /// compared as text.
        /// </summary>
        private void btnDeleteGz_Click(object sender, EventArgs e)
        {
            try
            {
                // With no row selected, SelectedRows[0] throws and the catch shows the select
                // prompt; any other exception in the try, including one from DeleteByNo, ends at
                // the same prompt.
                string txt = this.dgvMj.SelectedRows[0].Cells["bh"].Value.ToString();
                if (txt == "10" || txt == "11" || txt == "12" || txt == "13")
                {
                    MessageBox.Show("此规则为系统默认规则无法删除！", "提示");
                }
                else
                {
                    new MjgzManager().DeleteByNo(txt);
                    MessageBox.Show("删除成功", "提示");
                    DisPlayMj();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("请选择要删除的数据", "提示");
            }
        }
        #endregion
    }
}

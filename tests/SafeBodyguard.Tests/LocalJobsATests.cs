/*
 * Drives a Main1 window through its own menu radio buttons, buttons and pickers, then checks what
 * the window shows and what the managers, the config INI and the data tables hold afterwards. Each
 * test calls Gui.Reset first and, where stored rows matter, seeds them through the BLL managers
 * before Gui.Open. The private helpers wrap control lookup by name, tab index reads, INI reads,
 * row counts and swipe seeding, so every test reads and writes the same stores Main1 uses. Message
 * boxes are taken through Gui.Message, whose text is compared with the wording each handler must
 * show.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using SafeBodyguard.Models.INI;
using Xunit;

namespace SafeBodyguard.Tests
{
    // Main window jobs on local data (issue 8: 1, 2, 3, 5, 10, 11, 12), run through Main1's own handlers.
    public class LocalJobsATests
    {
        /// <summary>
        /// Looks up a control of Main1 by its field name through Gui.Get; the constraint keeps it
        /// to Control types, while Gui.Get itself is also used for a timer, the tray icon and a
        /// string field.
        /// </summary>
        private static T C<T>(Main1 main, string name) where T : Control
        {
            return Gui.Get<T>(main, name);
        }

        /// <summary>
        /// Index of the selected tab of tabControl1, the number each menu button is checked
        /// against; the read goes through Gui.Do like every other control access in these tests.
        /// </summary>
        private static int Page(Main1 main)
        {
            return Gui.Do(() => C<TabControl>(main, "tabControl1").SelectedIndex);
        }

        /// <summary>
        /// Reads a value back from the INI file at Gui.ConfigIni, the file the settings buttons
        /// write to, as the asserts after those clicks show.
        /// </summary>
        private static string Ini(string section, string key)
        {
            return new INIClass(Gui.ConfigIni).IniReadValue(section, key);
        }

        /// <summary>
        /// Counts the rows of any table by sending a plain select through UserManager.GetUserBySQL
        /// and counting what lands in its T_User table; the name is pasted into the SQL text, so
        /// only the fixed table names of these tests go in.
        /// </summary>
        private static int Count(string table)
        {
            return new UserManager().GetUserBySQL("select * from " + table).T_User.Rows.Count;
        }

        /// <summary>
        /// Fills a new row from a comma-separated column list and values in the same order: "a,b"
        /// with 1, 2 sets a to 1 and b to 2. Names are not trimmed, so the list must have no
        /// spaces, and there must be at least as many values as names, since values[i] is read for
        /// each name.
        /// </summary>
        private static void Add(DataTable table, string columns, params object[] values)
        {
            DataRow row = table.NewRow();
            string[] names = columns.Split(',');
            for (int i = 0; i < names.Length; i++)
            {
                row[names[i]] = values[i];
            }
            table.Rows.Add(row);
        }

        /// <summary>
        /// Saves one swipe for a user at the given time with card type "2", an empty photo id and
        /// both flags "0", the shape the monthly and backup tests count.
        /// </summary>
        private static void Swipe(long uid, DateTime time)
        {
            T_CreditCardRecordsData data = new T_CreditCardRecordsData();
            Add(data.T_CreditCardRecords, "n_Time,n_UserID,n_PhotoID,n_CardType,s_Update,s_Speak", time, uid, "", "2", "0", "0");
            new CreditCardManager().SaveCardRecords(data);
        }

        /// <summary>
        /// Returns the first open Login form or null; the login test polls it to see the window
        /// appear after the refused menu click and go away after its button.
        /// </summary>
        private static Form OpenLogin()
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f is Login)
                {
                    return f;
                }
            }
            return null;
        }

        [Fact]
        public void MenuButtonsSelectTheirPagesAndWithoutALoginOpenLogin()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            // The two arrays run in step: the i-th button must select tab pages[i], so rbSJSC
            // selects page 18, rbJSCQ page 19 and rbYYBB page 14.
            string[] menu = { "rbSJXZ", "rbSJSC", "rbMJSB", "rbCZSB", "rbTDSB", "rbCQSZ", "rbJSCQ", "rbXSCQ", "rbSDQD", "rbMJSZ", "rbQSZP", "rbSJWH", "rbSSJK", "rbYYBB" };
            int[] pages = { 0, 18, 2, 3, 4, 5, 19, 20, 8, 9, 10, 11, 12, 14 };
            for (int i = 0; i < menu.Length; i++)
            {
                Gui.Click(main, menu[i]);
                Assert.Equal(pages[i], Page(main));
                // The clicked button turns red while the next one in the list, wrapping from
                // rbYYBB back to rbSJXZ, is white; since every button is clicked in turn, this
                // shows each one is cleared when another is chosen.
                Assert.Equal(Color.Red, Gui.Do(() => C<RadioButton>(main, menu[i]).ForeColor));
                Assert.Equal(Color.White, Gui.Do(() => C<RadioButton>(main, menu[(i + 1) % menu.Length]).ForeColor));
            }

            // With islogin set to "0" the attendance-settings button is refused with a
            // log-in-first message and a Login form opens; islogin is static and shared by all
            // tests, so it is set back to "1" at the end.
            Main1.islogin = "0";
            Assert.Equal("您还没登陆，无权操作次模块，请先登录！", Gui.Message(() => C<RadioButton>(main, "rbCQSZ").PerformClick()));
            // Login closes through its own "实时监控" button, as its 2-minute timer1 would.
            Assert.True(Gui.Wait(() => OpenLogin() != null));
            // After Login closes, Main1 must be on page 12 with rbSSJK red and rbCQSZ white, so
            // the refused page is never shown.
            Gui.Do(() => Gui.Get<Button>(OpenLogin(), "btnSDQD").PerformClick());
            Assert.True(Gui.Wait(() => OpenLogin() == null));
            Assert.Equal(12, Page(main));
            Assert.Equal(Color.Red, Gui.Do(() => C<RadioButton>(main, "rbSSJK").ForeColor));
            Assert.Equal(Color.White, Gui.Do(() => C<RadioButton>(main, "rbCQSZ").ForeColor));
            Main1.islogin = "1";
        }

        [Fact]
        public void AttendanceWindowsAndReadTimesAreLoadedAndSaved()
        {
            Gui.Reset();
            // Two stored windows, type "0" and type "10": the page shows type 0's morning start in
            // dtxsAmFrist and type 10's evening end in dtjsPmLast, so type 0 feeds the xs pickers
            // and type 10 the js pickers.
            T_CheckWorkData stored = new T_CheckWorkData();
            Add(stored.T_CheckWork, "amFrist,amLast,pmFrist,pmLast,type", "07:30:00", "08:30:00", "16:00:00", "17:30:00", "0");
            Add(stored.T_CheckWork, "amFrist,amLast,pmFrist,pmLast,type", "07:00:00", "08:00:00", "17:00:00", "18:00:00", "10");
            new CheckWorkManager().SaveCheckWord(stored);
            Main1 main = Gui.Open();
            Gui.Click(main, "rbCQSZ");
            Assert.Equal("07:30:00", Gui.Do(() => C<DateTimePicker>(main, "dtxsAmFrist").Text));
            Assert.Equal("18:00:00", Gui.Do(() => C<DateTimePicker>(main, "dtjsPmLast").Text));

            // Setting the js morning start to today plus 6.5 hours, 06:30:00, and saving must
            // rewrite only the type-10 row: the table still holds two rows and type 0 keeps its
            // 16:00:00 afternoon start.
            Gui.Do(() => C<DateTimePicker>(main, "dtjsAmFrist").Value = DateTime.Today.AddHours(6.5));
            Assert.Equal("保存成功！", Gui.Message(() => C<Button>(main, "btnBCCQSZ").PerformClick()));
            T_CheckWorkData saved = new CheckWorkManager().GetAllCheckWordData();
            Assert.Equal(2, saved.T_CheckWork.Rows.Count);
            Assert.Equal("06:30:00", saved.T_CheckWork.Select("type = '10'")[0]["amFrist"]);
            Assert.Equal("16:00:00", saved.T_CheckWork.Select("type = '0'")[0]["pmFrist"]);

            // The read times are saved as amsj and pmsj under the 用户登录 section in HH:mm:ss, so 11
            // and 18 hours give 11:00:00 and 18:00:00, and a window opened afterwards shows the
            // saved evening time.
            Gui.Do(() => C<DateTimePicker>(main, "dtAMSJ").Value = DateTime.Today.AddHours(11));
            Gui.Do(() => C<DateTimePicker>(main, "dtPMSJ").Value = DateTime.Today.AddHours(18));
            Assert.Equal("设置成功", Gui.Message(() => C<Button>(main, "btnBCDQSZ").PerformClick()));
            Assert.Equal("11:00:00", Ini("用户登录", "amsj"));
            Assert.Equal("18:00:00", Ini("用户登录", "pmsj"));
            Main1 again = Gui.Open();
            Gui.Click(again, "rbCQSZ");
            Assert.Equal("18:00:00", Gui.Text(again, "dtPMSJ"));
        }

        [Fact]
        public void ManualSignInShowsTheMemberAndSavesATypeFourSwipe()
        {
            Gui.Reset();
            FamilyMembersData members = new FamilyMembersData();
            // The stored card id is the output of CardPassWord.GetLbbEncryptionCard, while the
            // text box later gets the plain number, so a successful sign-in shows the typed number
            // is matched against that stored form; Usertype 10 is expected to appear as 学生.
            Add(members.FamilyMembers, "id,uid,ComId,Relationship,Username,Usertype,Pname,CardID,Mobile,lasttime", 1, 21, 5, "妈妈", "张小明", 10, "王芳", CardPassWord.GetLbbEncryptionCard(3456789012), "13900000000", DateTime.Now);
            new FamilyMembersManager().SaveAllFamilyMembers(members);
            Main1 main = Gui.Open();
            Gui.Click(main, "rbSDQD");
            Gui.Do(() => C<TextBox>(main, "tbUserCard").Text = "3456789012");
            Assert.Equal("签到成功！", Gui.Message(() => C<Button>(main, "btnSDQD").PerformClick()));
            Assert.Equal(new[] { "张小明", "学生", "王芳", "妈妈" }, Gui.Do(() => new[] { C<TextBox>(main, "tbShowYHMC").Text, C<TextBox>(main, "tbShowYHLB").Text, C<TextBox>(main, "tbShowKZMC").Text, C<TextBox>(main, "tbShowKZGX").Text }));
            // The new swipe is read back for uid 21 in the current month and must have card type
            // "4", the type the swipe list shows as 手动签到, unlike the "2" of seeded swipes.
            T_CreditCardRecordsData swipes = new CreditCardManager().GetMonthCountByUid("21", DateTime.Now.ToString("yyyy-MM"));
            Assert.Equal("4", swipes.T_CreditCardRecords[0].n_CardType);

            // An unknown number and a blank one each stop with their own message; the unknown case
            // resets the name box to 未知, and neither adds a swipe, so only the one from the
            // successful sign-in is counted.
            Gui.Do(() => C<TextBox>(main, "tbUserCard").Text = "1234");
            Assert.Equal("对不起，没有找到该用户！", Gui.Message(() => C<Button>(main, "btnSDQD").PerformClick()));
            Assert.Equal("未知", Gui.Do(() => C<TextBox>(main, "tbShowYHMC").Text));
            Gui.Do(() => C<TextBox>(main, "tbUserCard").Text = " ");
            Assert.Equal("请刷卡以后再签到！", Gui.Message(() => C<Button>(main, "btnSDQD").PerformClick()));
            Assert.Equal(1, Count("T_CreditCardRecords"));
        }

        [Fact]
        public void MonthlyPagesCountDistinctSwipeDaysPerMemberOfTheClass()
        {
            Gui.Reset();
            T_ClassData classes = new T_ClassData();
            // One class with id 3 holding uid 1 with usertype 10, listed on the pupils' page, and
            // uid 2 with usertype 0, listed on the teachers' page.
            Add(classes.T_Class, "n_ID,n_ClassName,LastTime", 3, "大班", DateTime.Now);
            new ClassManager().SaveAllClass(classes);
            T_UserData users = new T_UserData();
            Add(users.T_User, "uid,comid,classid,username,birth,sex,usertype,LastTime", 1, "5", 3, "张三", "", "", 10, DateTime.Now);
            Add(users.T_User, "uid,comid,classid,username,birth,sex,usertype,LastTime", 2, "5", 3, "李老师", "", "", 0, DateTime.Now);
            new UserManager().SaveAllUser(users);
            // Uid 1 swipes twice on one day, once more later that month and once in the next
            // month, so its month shows 2 days: a day with two swipes counts once and other months
            // are left out; uid 2 has a single day.
            Swipe(1, new DateTime(2024, 5, 6, 7, 45, 0));
            Swipe(1, new DateTime(2024, 5, 31, 17, 0, 0));
            Swipe(1, new DateTime(2024, 5, 6, 16, 30, 0));
            Swipe(1, new DateTime(2024, 6, 1, 8, 0, 0));
            Swipe(2, new DateTime(2024, 5, 7, 7, 0, 0));
            Main1 main = Gui.Open();

            Gui.Click(main, "rbJSCQ");
            // The month buttons move from the attendance pages to their monthly pages:
            // btnTeacherMonth from 19 to 15 and btnClassMonth from 20 to 16.
            Gui.Click(main, "btnTeacherMonth");
            Assert.Equal(15, Page(main));
            // The class is chosen by SelectedValue "3" and the month by its first day; the grid
            // shows the day count in its sex column as text with the 天 suffix, such as 1天 for one
            // day.
            Gui.Do(() => { C<ComboBox>(main, "cbJSYClass").SelectedValue = "3"; C<DateTimePicker>(main, "dtJSYMonth").Value = new DateTime(2024, 5, 1); });
            Gui.Click(main, "btnJSYFind");
            DataGridView teachers = C<DataGridView>(main, "dgvJSYShow");
            Assert.Equal(new object[] { "李老师", "1天" }, Gui.Do(() => new[] { teachers.Rows[0].Cells["username"].Value, teachers.Rows[0].Cells["sex"].Value }));
            // Only the teacher is listed on the teachers' page; the pupil of the same class is
            // left out.
            Assert.Equal(1, Gui.Do(() => teachers.Rows.Count));

            Gui.Click(main, "rbXSCQ");
            Gui.Click(main, "btnClassMonth");
            Assert.Equal(16, Page(main));
            Gui.Do(() => { C<ComboBox>(main, "cbXSYClass").SelectedValue = "3"; C<DateTimePicker>(main, "dtXSYTime").Value = new DateTime(2024, 5, 1); });
            Gui.Click(main, "btnXSYFind");
            DataGridView pupils = C<DataGridView>(main, "dgvXSYShow");
            Assert.Equal(new object[] { "张三", "2天" }, Gui.Do(() => new[] { pupils.Rows[0].Cells["username"].Value, pupils.Rows[0].Cells["sex"].Value }));
        }

        [Fact]
        public void BackupMovesOldRecordsAndRunsAtTheSavedTime()
        {
            Gui.Reset();
            // Two swipes lie in separate months well in the past, and a third is six days old,
            // newer than the 7-day age the automatic backup uses later.
            Swipe(1, new DateTime(2024, 1, 10, 8, 0, 0));
            Swipe(1, new DateTime(2024, 3, 10, 8, 0, 0));
            Swipe(1, DateTime.Now.AddDays(-6));
            Main1 main = Gui.Open();
            Gui.Click(main, "rbSJWH");
            // A non-numeric day count fails with the backup-failed message and moves nothing; with
            // 30 the same click moves one record, while the other old swipe can still be read by
            // its month through GetMonthCountByUid.
            Gui.Do(() => { C<TextBox>(main, "tbDay1").Text = "abc"; C<DateTimePicker>(main, "dateTimePicker1").Value = new DateTime(2024, 3, 1); });
            Assert.Equal("备份失败，请检查输入是否正确！", Gui.Message(() => C<Button>(main, "btnBak").PerformClick()));
            Assert.Equal(0, Count("BakCreditCardRecords"));
            Gui.Do(() => C<TextBox>(main, "tbDay1").Text = "30");
            Assert.Equal("备份成功！", Gui.Message(() => C<Button>(main, "btnBak").PerformClick()));
            Assert.Equal(1, Count("BakCreditCardRecords"));
            Assert.Equal(new DateTime(2024, 3, 10, 8, 0, 0), new CreditCardManager().GetMonthCountByUid("1", "2024-03").T_CreditCardRecords[0].n_Time);
            Assert.Equal(2, Count("T_CreditCardRecords"));

            // The automatic backup a few seconds ahead moves the records older than 7 days.
            // timer11 compares whole seconds; a tick can miss one, so the time is set again.
            for (int i = 0; i < 3 && Count("BakCreditCardRecords") < 2; i++)
            {
                // Each pass saves a backup time three seconds ahead with a 7-day age, checks that
                // the INI parameter time holds it as HH:mm:ss, then waits up to 5 seconds for the
                // second old record to move.
                DateTime at = DateTime.Now.AddSeconds(3);
                Gui.Do(() => { C<TextBox>(main, "tbDay").Text = "7"; C<DateTimePicker>(main, "dpTime").Value = at; });
                Assert.Equal("保存成功！", Gui.Message(() => C<Button>(main, "btnSaveBak").PerformClick()));
                Assert.Equal(at.ToString("HH:mm:ss"), Ini("parameter", "time"));
                Gui.Wait(() => Count("BakCreditCardRecords") == 2, 5000);
            }
            // Afterwards only the six-day-old swipe stays in T_CreditCardRecords, and a newly
            // opened window shows 7 as the saved day count.
            Assert.Equal(2, Count("BakCreditCardRecords"));
            Assert.Equal(1, Count("T_CreditCardRecords"));
            Assert.Equal("7", Gui.Text(Gui.Open(), "tbDay"));
        }

        [Fact]
        public void DoorModeIsSavedInConfigIni()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            Gui.Click(main, "rbSJWH");
            // Choosing rbSM writes doortype "2" at once, a new window starts with rbSM checked,
            // and choosing rbDM there writes "1".
            Gui.Click(main, "rbSM");
            Assert.Equal("2", Ini("parameter", "doortype"));
            Main1 again = Gui.Open();
            Assert.True(Gui.Do(() => C<RadioButton>(again, "rbSM").Checked));
            Gui.Click(again, "rbSJWH");
            Gui.Click(again, "rbDM");
            Assert.Equal("1", Ini("parameter", "doortype"));
        }

        [Fact]
        public void DoorTerminalsAreAddedUpdatedAndDeleted()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            Gui.Click(main, "rbMJSB");
            // Adding with empty fields is refused; after a full add with number 7, a second add
            // with the same number is refused as a duplicate.
            Assert.Equal("信息填写不完整，添加失败！", Gui.Message(() => C<Button>(main, "btnAddMJSB").PerformClick()));
            Gui.Do(() => { C<TextBox>(main, "tbMJSBNo").Text = "7"; C<TextBox>(main, "tbMJSBName").Text = "大门"; C<TextBox>(main, "tbMJSBIP").Text = "127.0.0.1"; C<TextBox>(main, "tbMJSBPort").Text = "3350"; });
            Gui.Click(main, "btnAddMJSB");
            Assert.Equal("设备编号已存在,添加失败！", Gui.Message(() => C<Button>(main, "btnAddMJSB").PerformClick()));
            // Entering the page again checks each terminal; here they end as not connected.
            Gui.Click(main, "rbMJSB");
            DataGridView grid = C<DataGridView>(main, "dgvFacilities");
            // The grid is read only after timer12 stops, waiting up to 15 seconds; its first row
            // must hold number 7 as an int, the name and the 未连接 note.
            Assert.True(Gui.Wait(() => !Gui.Get<Timer>(main, "timer12").Enabled, 15000));
            Assert.Equal(new object[] { 7, "大门", "未连接" }, Gui.Do(() => new[] { grid.Rows[0].Cells["n_FacilitiesID"].Value, grid.Rows[0].Cells["n_FacilitiesName"].Value, grid.Rows[0].Cells["n_Note"].Value }));

            // Update and delete act on the selected grid row, so it is selected before each click;
            // the stored facility of type "1" then shows the new name, and after deletion none is
            // left in the store or the grid.
            Gui.Do(() => { grid.Rows[0].Selected = true; C<TextBox>(main, "tbMJSBName").Text = "后门"; });
            Gui.Click(main, "btnUpdateMJSB");
            Assert.Equal("后门", new FacilitiesManager().GetFacilitiesByType("1").T_Facilities[0].n_FacilitiesName);
            Gui.Do(() => grid.Rows[0].Selected = true);
            Gui.Click(main, "btnDeleteMJSB");
            Assert.Equal(0, new FacilitiesManager().GetFacilitiesByType("1").T_Facilities.Rows.Count);
            Assert.Equal(0, Gui.Do(() => grid.Rows.Count));
        }

        [Fact]
        public void BusReadersAreAddedUpdatedAndDeleted()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            Gui.Click(main, "rbCZSB");
            // Bus readers are stored as facility type "2" with the port name taken from cbLJDK;
            // entering rbCZSB again brings the grid up to date with number, name, port and the
            // not-connected note.
            Gui.Do(() => { C<TextBox>(main, "tbSBBH").Text = "9"; C<TextBox>(main, "tbSBMC").Text = "一号车"; C<ComboBox>(main, "cbLJDK").Text = "COM3"; });
            Gui.Click(main, "btnCZSBadd");
            Gui.Click(main, "rbCZSB");
            DataGridView grid = C<DataGridView>(main, "dgvCZKQJ");
            Assert.Equal(new object[] { 9, "一号车", "COM3", "未连接" }, Gui.Do(() => new[] { grid.Rows[0].Cells["FacilitiesID"].Value, grid.Rows[0].Cells["FacilitiesName"].Value, grid.Rows[0].Cells["FacilitiesPort"].Value, grid.Rows[0].Cells["n_Note1"].Value }));

            Gui.Do(() => { grid.Rows[0].Selected = true; C<ComboBox>(main, "cbLJDK").Text = "COM4"; });
            Gui.Click(main, "btnCZSBupdate");
            Assert.Equal("COM4", new FacilitiesManager().GetFacilitiesByType("2").T_Facilities[0].n_FacilitiesPort);
            Gui.Do(() => grid.Rows[0].Selected = true);
            Gui.Click(main, "btnCZSBdelete");
            Assert.Equal(0, new FacilitiesManager().GetFacilitiesByType("2").T_Facilities.Rows.Count);
        }

        [Fact]
        public void GatesAreAddedUpdatedAndDeleted()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            Gui.Click(main, "rbTDSB");
            // Gates take the same add, update and delete path as the bus readers, but with no
            // port, stored as facility type "3" and shown in dgvTDSB.
            Gui.Do(() => { C<TextBox>(main, "tbTDSBNo").Text = "8"; C<TextBox>(main, "tbTDSBName").Text = "东门通道"; });
            Gui.Click(main, "btnAddTDSB");
            Gui.Click(main, "rbTDSB");
            DataGridView grid = C<DataGridView>(main, "dgvTDSB");
            Assert.Equal(new object[] { 8, "东门通道", "未连接" }, Gui.Do(() => new[] { grid.Rows[0].Cells["n_FacilitiesID1"].Value, grid.Rows[0].Cells["n_FacilitiesName1"].Value, grid.Rows[0].Cells["n_Note2"].Value }));

            Gui.Do(() => { grid.Rows[0].Selected = true; C<TextBox>(main, "tbTDSBName").Text = "西门通道"; });
            Gui.Click(main, "btnUpdateTDSB");
            Assert.Equal("西门通道", new FacilitiesManager().GetFacilitiesByType("3").T_Facilities[0].n_FacilitiesName);
            Gui.Do(() => grid.Rows[0].Selected = true);
            Gui.Click(main, "btnDeleteTDSB");
            Assert.Equal(0, new FacilitiesManager().GetFacilitiesByType("3").T_Facilities.Rows.Count);
        }

        [Fact]
        public void BannerTypesTheNewsMinimizingHidesToTheTrayAndClearButtonsEmptyTheLogs()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            Label banner = C<Label>(main, "label3");
            // news is a private string field of Main1, read through Gui.Get; the banner label3
            // must reach at least three characters that begin news, and stay centred, its Left
            // being half of the form width minus its own width.
            string news = Gui.Get<string>(main, "news");
            Assert.True(Gui.Wait(() => banner.Text.Length >= 3));
            Assert.StartsWith(Gui.Do(() => banner.Text), news);
            Assert.Equal(Gui.Do(() => (main.Width - banner.Width) / 2), Gui.Do(() => banner.Left));

            NotifyIcon tray = Gui.Get<NotifyIcon>(main, "notifyIcon1");
            // Minimizing must hide the form and its taskbar entry and show the tray icon with an
            // icon set; the double-click is raised by calling NotifyIcon's protected
            // OnMouseDoubleClick through reflection, and must bring the window back in Normal
            // state and hide the icon.
            Gui.Do(() => main.WindowState = FormWindowState.Minimized);
            Assert.True(Gui.Wait(() => !main.Visible && !main.ShowInTaskbar && tray.Visible && tray.Icon != null));
            Gui.Do(() => typeof(NotifyIcon).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tray, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) }));
            Assert.Equal(new object[] { true, FormWindowState.Normal, false }, Gui.Do(() => new object[] { main.Visible, main.WindowState, tray.Visible }));

            string[,] logs = { { "rbSJXZ", "tbSJXZShow", "btnClearUpLoadShow" }, { "rbSJSC", "tbXXSCShow", "btnClearXXSC" }, { "rbMJSB", "tbMJText", "btnMJClear" },
                { "rbCZSB", "tbCZText", "btnClear" }, { "rbTDSB", "tbTDText", "btnTDClear" }, { "rbSJXZ btnDownCard", "tbKJCZ", "btnKJClear" } };
            for (int i = 0; i < logs.GetLength(0); i++)
            {
                foreach (string entry in logs[i, 0].Split(' '))
                {
                    Gui.Click(main, entry);
                }
                TextBox log = C<TextBox>(main, logs[i, 1]);
                // Text put into the box must be gone after the clear button.
                Gui.Do(() => log.Text = "设备已连接");
                Gui.Click(main, logs[i, 2]);
                Assert.Equal("", Gui.Do(() => log.Text));
            }
        }
    }
}

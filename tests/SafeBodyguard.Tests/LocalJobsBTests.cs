/*
 * Seeds classes, users, swipes, door rules, family members, facilities and photos through the BLL
 * managers, then opens Main1 and runs its handlers for swipe lists and export, rule editing and
 * assignment, relatives' photos and class speakers. Results are checked on the grids, through the
 * managers and in the files and config INI the handlers write. Click wraps a button press so that
 * any exception escaping a handler fails the test, and Slot, Upload and Jpg prepare the inputs the
 * later clicks read.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using SafeBodyguard.Models.INI;
using Xunit;

namespace SafeBodyguard.Tests
{
    // Swipe detail and its export, door rules and their assignment, relatives' photos and the
    // voice-broadcast classes, run through Main1's own handlers.
    public class LocalJobsBTests
    {
        /// <summary>
        /// Adds a row filled by a callback, so each seed sets columns by name and leaves the others
        /// unset.
        /// </summary>
        private static void Add(DataTable table, Action<DataRow> set)
        {
            DataRow row = table.NewRow();
            set(row);
            table.Rows.Add(row);
        }

        /// <summary>
        /// Saves class 3, then one user per triple of arguments (uid, name, usertype), each in
        /// class 3 and company "5"; with no arguments only the class is saved, so arguments must
        /// come in whole triples. The lambda runs inside Add before i moves on, so it reads the
        /// current triple.
        /// </summary>
        private static void SaveClassAndUsers(params object[] users)
        {
            T_ClassData c = new T_ClassData();
            Add(c.T_Class, r => { r["n_ID"] = 3; r["n_ClassName"] = "大班"; r["LastTime"] = DateTime.Now; });
            new ClassManager().SaveAllClass(c);
            for (int i = 0; i < users.Length; i += 3)
            {
                T_UserData u = new T_UserData();
                Add(u.T_User, r => { r["uid"] = users[i]; r["comid"] = "5"; r["classid"] = 3; r["username"] = users[i + 1]; r["usertype"] = users[i + 2]; r["LastTime"] = DateTime.Now; });
                new UserManager().SaveAllUser(u);
            }
        }

        /// <summary>
        /// Saves one swipe with the given card type; the first test shows type "4" listed as 手动签到
        /// and "3" as 通道考勤机.
        /// </summary>
        private static void SaveSwipe(long uid, DateTime time, string type)
        {
            T_CreditCardRecordsData d = new T_CreditCardRecordsData();
            Add(d.T_CreditCardRecords, r => { r["n_Time"] = time; r["n_UserID"] = uid; r["n_PhotoID"] = ""; r["n_CardType"] = type; r["s_Update"] = "0"; r["s_Speak"] = "0"; });
            new CreditCardManager().SaveCardRecords(d);
        }

        /// <summary>
        /// Saves a door rule by number and name with all five slot fields empty.
        /// </summary>
        private static void SaveRule(int bh, string name)
        {
            T_MjgzData d = new T_MjgzData();
            Add(d.T_Mjgz, r => { r["bh"] = bh; r["mc"] = name; r["gz1"] = ""; r["gz2"] = ""; r["gz3"] = ""; r["gz4"] = ""; r["gz5"] = ""; });
            new MjgzManager().SaveMjgz(d);
        }

        /// <summary>
        /// Looks up a named member of Main1 of any type through Gui.Get.
        /// </summary>
        private static T C<T>(Main1 main, string name)
        {
            return Gui.Get<T>(main, name);
        }

        /// <summary>
        /// Joins the named cell values of each grid row with single spaces, one string per row, so
        /// a whole grid is compared as a string array; a null cell throws on ToString and fails the
        /// test.
        /// </summary>
        private static string[] Rows(DataGridView grid, params string[] columns)
        {
            return Gui.Do(() => grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", columns.Select(c => r.Cells[c].Value.ToString()))).ToArray());
        }

        // The message the click shows, if any; an exception the handler lets out fails the test.
        private static string Click(Main1 main, string button)
        {
            Exception error = null;
            string text = Gui.Message(() => { try { C<Button>(main, button).PerformClick(); } catch (Exception e) { error = e; } }, 2000);
            // The error is checked after the message is read, so a handler exception fails the
            // test even though the lambda caught it to let Gui.Message return.
            Assert.Null(error);
            return text;
        }

        [Fact]
        public void TeachersSwipesAreListedWithTheirSourceAndExported()
        {
            Gui.Reset();
            // Two teachers and one pupil; only teacher uid 2 has swipes, one of type 4 and one of
            // type 3, and the pupil's type 2 swipe must not be listed.
            SaveClassAndUsers(2L, "李老师", 0, 4L, "王老师", 0, 5L, "张三", 10);
            SaveSwipe(2, DateTime.Today.AddMinutes(1), "4");
            SaveSwipe(2, DateTime.Today.AddMinutes(2), "3");
            SaveSwipe(5, DateTime.Today.AddMinutes(3), "2");
            Main1 main = Gui.Open();
            Gui.Click(main, "rbJSCQ");
            // Page 6 is opened by a double-click on page 19's totals, which come from the cloud.
            Gui.Do(() => C<TabControl>(main, "tabControl1").SelectedIndex = 6);
            // No message is expected; the grid is read once btnJSDC is enabled and must list the
            // newer swipe first and leave out the teacher without swipes.
            Assert.Null(Click(main, "btnJSfind"));
            DataGridView grid = C<DataGridView>(main, "dgvShowJS");
            Assert.True(Gui.Wait(() => C<Button>(main, "btnJSDC").Enabled));
            Assert.Equal(new[] { "李老师 大班 已刷卡 通道考勤机", "李老师 大班 已刷卡 手动签到" }, Rows(grid, "username", "userclass", "userstate", "usertype"));

            // Under MONO_IOMAP=all the code's "E:\\..." is the file in ./E:, the drive it needs.
            string file = Path.Combine(Environment.CurrentDirectory, "E:", "教师出勤报表.xls");
            // The folder is created and any older file removed, so the lines read back come from
            // this export: a tab-separated header of the column names, then one row per swipe with
            // the time in default DateTime text and an empty photourl.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.Delete(file);
            Assert.Null(Click(main, "btnJSDC"));
            Assert.Equal(new[] { "username\tuserclass\tusertime\tuserstate\tphotourl\tusertype",
                "李老师\t大班\t" + DateTime.Today.AddMinutes(2) + "\t已刷卡\t\t通道考勤机",
                "李老师\t大班\t" + DateTime.Today.AddMinutes(1) + "\t已刷卡\t\t手动签到" }, File.ReadAllLines(file));
        }

        [Fact]
        public void PupilsOfAClassWithoutASwipeAreListed()
        {
            Gui.Reset();
            // Pupil uid 5 swiped today, pupil uid 6 only yesterday, and teacher uid 4 never; with
            // class entry 1 and the 未刷卡 filter only uid 6 is listed, so a swipe on another day
            // does not count and teachers are left out.
            SaveClassAndUsers(5L, "张三", 10, 6L, "李四", 10, 4L, "王老师", 0);
            SaveSwipe(5, DateTime.Today.AddMinutes(1), "2");
            SaveSwipe(6, DateTime.Today.AddDays(-1), "2");
            Main1 main = Gui.Open();
            Gui.Click(main, "rbXSCQ");
            Gui.Do(() =>
            {
                C<TabControl>(main, "tabControl1").SelectedIndex = 7;
                C<ComboBox>(main, "cbXSBJ").SelectedIndex = 1;
                C<ComboBox>(main, "cbXSLB").Text = "未刷卡";
            });
            Assert.Null(Click(main, "btnXSFind"));
            Assert.True(Gui.Wait(() => C<Button>(main, "btnXSDC").Enabled));
            Assert.Equal(new[] { "李四 大班 未刷卡 无刷卡记录" }, Rows(C<DataGridView>(main, "dgvShowXS"), "username", "userclass", "userstate", "usertype"));
        }

        /// <summary>
        /// Marks a slot with btnSD1 or btnSD2 and sets its start and end pickers to whole hours of
        /// today; the marked button decides whether the times go to gz1 or gz2, as the rule test
        /// shows.
        /// </summary>
        private static void Slot(Main1 main, string button, int from, int to)
        {
            Gui.Click(main, button);
            Gui.Do(() => { C<DateTimePicker>(main, "dtTime1").Value = DateTime.Today.AddHours(from); C<DateTimePicker>(main, "dtTime2").Value = DateTime.Today.AddHours(to); });
        }

        [Fact]
        public void RulesAndTheirSlotsAreAddedUpdatedAndDeleted()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            Gui.Click(main, "rbMJSZ");
            Gui.Do(() => { C<TextBox>(main, "tbGzName").Text = "早班"; C<ComboBox>(main, "cbGzNo").Text = "20"; });
            Slot(main, "btnSD1", 7, 8);
            Assert.Equal("添加成功", Click(main, "btnAddGz"));
            string day = DateTime.Today.ToString("yyyy-MM-dd");
            // A new rule with one slot stores gz1 as comma-separated fields: today twice, then
            // 1,12,1,31,1,7, the start and end times and 1; gz2 stays empty, which is why the
            // joined row ends in a space.
            Assert.Equal(new[] { "20 早班 " + day + "," + day + ",1,12,1,31,1,7,07:00:00,08:00:00,1 " }, Rows(C<DataGridView>(main, "dgvMj"), "bh", "mc", "gz1", "gz2"));

            // Updating the selected rule renames it and fills gz2 from the slot marked by btnSD2
            // while gz1 keeps its times.
            Gui.Do(() => { C<DataGridView>(main, "dgvMj").Rows[0].Selected = true; C<TextBox>(main, "tbGzName").Text = "全天"; });
            Slot(main, "btnSD2", 16, 17);
            Assert.Equal("修改成功！", Click(main, "btnUpdateGz"));
            T_MjgzData.T_MjgzRow rule = new MjgzManager().GetMjgzByNo("20").T_Mjgz[0];
            Assert.Equal("全天", rule.mc);
            Assert.EndsWith(",07:00:00,08:00:00,1", rule.gz1);
            Assert.EndsWith(",16:00:00,17:00:00,1", rule.gz2);

            // Each deletion clears the marked slot only.
            Gui.Click(main, "btnSD2");
            Assert.Equal("时段删除成功!", Click(main, "btnDeleteSd"));
            rule = new MjgzManager().GetMjgzByNo("20").T_Mjgz[0];
            Assert.EndsWith(",07:00:00,08:00:00,1", rule.gz1);
            Assert.Equal("", rule.gz2);
            Gui.Click(main, "btnSD1");
            Assert.Equal("时段删除成功!", Click(main, "btnDeleteSd"));
            Assert.Equal("", new MjgzManager().GetMjgzByNo("20").T_Mjgz[0].gz1);

            // With both slots cleared the rule itself is deleted and the rule table is empty.
            Assert.Equal("删除成功", Click(main, "btnDeleteGz"));
            Assert.Equal(0, new MjgzManager().GetAllMjgz().T_Mjgz.Rows.Count);
        }

        [Fact]
        public void RuleChecks()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            Gui.Click(main, "rbMJSZ");
            // With nothing filled in or selected, add, delete and the assignment page's confirm
            // each stop with their own message.
            Assert.Equal("请填写规则名称", Click(main, "btnAddGz"));
            Assert.Equal("请选择要删除的数据", Click(main, "btnDeleteGz"));
            Gui.Click(main, "btnZDGZ");
            Assert.Equal("请选择要指定的门禁规则！", Click(main, "btnZDJZ"));
            Gui.Click(main, "btnBack");

            // Rule 10 is seeded before the page is entered: adding number 10 again is refused as a
            // duplicate, and deleting it is refused as the system default rule, so its name stays.
            SaveRule(10, "默认");
            Gui.Click(main, "rbMJSZ");
            Gui.Do(() => { C<TextBox>(main, "tbGzName").Text = "早班"; C<ComboBox>(main, "cbGzNo").Text = "10"; });
            Assert.Equal("对不起您添加的规则编号已存在！添加失败", Click(main, "btnAddGz"));
            Assert.Equal("此规则为系统默认规则无法删除！", Click(main, "btnDeleteGz"));
            Assert.Equal("默认", new MjgzManager().GetMjgzByNo("10").T_Mjgz[0].mc);
        }

        [Fact]
        public void ARuleIsAssignedToAllPupilsOnEveryDevice()
        {
            Gui.Reset();
            SaveClassAndUsers(1L, "张三", 10, 2L, "李老师", 0);
            // Cards 101 and 102 belong to pupil uid 1 and card 201 to teacher uid 2; devices 7, 8
            // and 9 get types 1, 3 and 2, and card 101 already holds rule 5 on device 7.
            foreach (object[] m in new[] { new object[] { 101, 1L }, new object[] { 102, 1L }, new object[] { 201, 2L } })
            {
                FamilyMembersData f = new FamilyMembersData();
                Add(f.FamilyMembers, r => { r["id"] = m[0]; r["uid"] = m[1]; r["ComId"] = 5; r["CardID"] = m[0]; r["Usertype"] = 10; r["lasttime"] = DateTime.Now; });
                new FamilyMembersManager().SaveAllFamilyMembers(f);
            }
            foreach (string[] d in new[] { new[] { "7", "1" }, new[] { "8", "3" }, new[] { "9", "2" } })
            {
                T_FacilitiesData f = new T_FacilitiesData();
                Add(f.T_Facilities, r => { r["n_FacilitiesID"] = d[0]; r["n_FacilitiesType"] = d[1]; r["n_FacilitiesName"] = "设备" + d[0]; r["lasttime"] = DateTime.Now; });
                new FacilitiesManager().SaveFacilities(f);
            }
            SaveRule(20, "早班");
            T_MjData old = new T_MjData();
            Add(old.T_Mj, r => { r["uid"] = 101; r["sbid"] = 7; r["mjid"] = 5; });
            new MjManager().SaveMj(old);
            Main1 main = Gui.Open();
            Gui.Click(main, "rbMJSZ");
            Gui.Click(main, "btnZDGZ");
            Assert.Equal(13, Gui.Do(() => C<TabControl>(main, "tabControl1").SelectedIndex));
            // Page 13 lists only the type 1 and type 3 devices.
            Assert.Equal(new[] { "设备7", "设备8" }, Rows(C<DataGridView>(main, "dgvZdgz"), "n_FacilitiesName"));
            // Confirming assigns rule 20, the only saved rule; the check after it joins the rule
            // ids found for each card and device pair, so "20" means exactly one assignment and an
            // empty string none.
            Assert.Equal("规则指定成功！", Click(main, "btnZDJZ"));
            // Member 101's rule 5 on device 7 is replaced; type-2 devices and teachers' cards get none.
            Assert.Equal(new[] { "20", "20", "", "" }, new[] { "101 7", "102 8", "101 9", "201 7" }.Select(k =>
                string.Join(",", new MjManager().GetMjByUid(k.Split(' ')[0], k.Split(' ')[1]).T_Mj.Rows.Cast<DataRow>().Select(r => r["mjid"]))));
            // btnBack returns to page 9, the page rbMJSZ opens.
            Gui.Click(main, "btnBack");
            Assert.Equal(9, Gui.Do(() => C<TabControl>(main, "tabControl1").SelectedIndex));
        }

        /// <summary>
        /// Writes a blank bitmap of the given size as a JPEG under Gui.Dir with a new unique name
        /// and returns its path; the bitmap is disposed once saved.
        /// </summary>
        private static string Jpg(int width, int height)
        {
            string file = Path.Combine(Gui.Dir, Guid.NewGuid().ToString("N") + ".jpg");
            using (Bitmap b = new Bitmap(width, height))
            {
                b.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return file;
        }

        private static void Upload(Main1 main, string name, string url)
        {
            // Page 17 is opened for the pupil selected on page 10.
            Gui.Click(main, "btnAddZP");
            // Only the name and file path are filled in; the relation stays at the page's preset,
            // which the photo test reads back as 爸爸.
            Gui.Do(() =>
            {
                C<TextBox>(main, "tbName").Text = name;
                C<TextBox>(main, "tbUrl").Text = url;
            });
        }

        [Fact]
        public void RelativesPhotosAreFoundAddedShownAndDeleted()
        {
            Gui.Reset();
            SaveClassAndUsers(1L, "张三", 10);
            Main1 main = Gui.Open();
            Gui.Click(main, "rbQSZP");
            // Adding before the search has listed any pupil is refused with a message; after the
            // search the single pupil is listed with uid and name.
            Assert.Equal("请先选择宝宝！", Click(main, "btnAddZP"));
            Gui.Click(main, "btnQSFind");
            Assert.Equal(new[] { "1 张三" }, Rows(C<DataGridView>(main, "dgvQSShow"), "Column9", "dataGridViewTextBoxColumn9"));

            // A 1600 by 1200 upload is saved under the startup folder as photos, then
            // name-relation.jpg, and scaled down to 800 by 600.
            Upload(main, "王芳", Jpg(1600, 1200));
            Assert.Null(Click(main, "btnZPSC"));
            string file = Path.Combine(Application.StartupPath, "photos", "王芳-爸爸.jpg");
            // The grid shows the path joined with backslashes, while the test opens the file
            // through Path.Combine.
            Assert.Equal(new[] { "王芳 爸爸 " + Application.StartupPath + "\\photos\\王芳-爸爸.jpg" }, Rows(C<DataGridView>(main, "dgvShowQS"), "n_PhotoName", "n_GuanXi", "Column15"));
            using (Image image = Image.FromFile(file))
            {
                Assert.Equal(new Size(800, 600), image.Size);
            }
            // Saving returns to page 10 and shows the one photo in pb1, leaving pb2 empty.
            Assert.Equal(10, Gui.Do(() => C<TabControl>(main, "tabControl1").SelectedIndex));
            Assert.True(Gui.Do(() => C<PictureBox>(main, "pb1").BackgroundImage != null && C<PictureBox>(main, "pb2").BackgroundImage == null));
            Image shown = Gui.Do(() => C<PictureBox>(main, "pb1").BackgroundImage);

            // Deleting removes the file, the stored row and the picture in pb1.
            Assert.Equal("删除成功！", Click(main, "btnSCZP"));
            Assert.False(File.Exists(file));
            Assert.Equal(0, new PhotoManager().GetPhotoByUid("1").T_Photo.Rows.Count);
            Assert.True(Gui.Do(() => C<PictureBox>(main, "pb1").BackgroundImage == null));
            // The picture taken away is released, not left to hold its memory and handle.
            Assert.Throws<ArgumentException>(() => shown.Width);
        }

        [Fact]
        public void OnlyJpgsAndAtMostFourPhotosAChild()
        {
            Gui.Reset();
            SaveClassAndUsers(1L, "张三", 10);
            // Four photos are stored for uid 1, filling pb1 to pb4; the lambda reads i inside Add
            // before the loop moves on, so the names run from 亲属0 to 亲属3.
            for (int i = 0; i < 4; i++)
            {
                PhotoData d = new PhotoData();
                Add(d.T_Photo, r => { r["n_uid"] = "1"; r["n_PhotoName"] = "亲属" + i; r["n_GuanXi"] = "爸爸"; r["n_PhotoUrl"] = Jpg(40, 30); });
                new PhotoManager().SavePhoto(d);
            }
            Main1 main = Gui.Open();
            Gui.Click(main, "rbQSZP");
            Gui.Click(main, "btnQSFind");
            Assert.True(Gui.Do(() => C<PictureBox>(main, "pb4").BackgroundImage != null));
            // The png path is refused by its extension; it names no file, since ChangeExtension
            // only changes the string.
            Upload(main, "王芳", Path.ChangeExtension(Jpg(40, 30), "png"));
            Assert.Equal("对不起上传照片格式不正确，格式必须为jpg格式！", Click(main, "btnZPSC"));
            // btnClose shows no message and leaves the upload page, so Upload can open it again.
            Assert.Null(Click(main, "btnClose"));
            Upload(main, "王芳", Jpg(40, 30));
            // The question is closed without a yes: nothing is replaced.
            Assert.Equal("您上传的信息已经超过四条，如果继续上传原信息将会被替换，您确定要上传吗？", Click(main, "btnZPSC"));
            // The first stored photo keeps its name, so the four stored photos were left in place.
            Assert.Equal("亲属0", new PhotoManager().GetPhotoByUid("1").T_Photo[0].n_PhotoName);
        }

        [Fact]
        public void SpeakerAddressesOfClassesAndTheSwitch()
        {
            Gui.Reset();
            // Only class 3 is saved, with no users.
            SaveClassAndUsers();
            Main1 main = Gui.Open();
            Gui.Click(main, "rbYYBB");
            // Without an IP address adding a speaker class is refused; with one it is saved for
            // class 3, and update and delete then act on the listed row without any message.
            Assert.Equal("IP地址不能为空", Click(main, "btnClassAdd"));
            Gui.Do(() => C<TextBox>(main, "tbMacName").Text = "127.0.0.1");
            Assert.Null(Click(main, "btnClassAdd"));
            DataGridView grid = C<DataGridView>(main, "dgvShowSpeakClass");
            Assert.Equal(new[] { "3 大班 127.0.0.1" }, Rows(grid, "n_ClassID", "n_ClassName", "n_ClassIP"));
            Gui.Do(() => C<TextBox>(main, "tbMacName").Text = "127.0.0.2");
            Assert.Null(Click(main, "btnClassUpdate"));
            Assert.Equal("127.0.0.2", new SpeakClassManager().GetSpeakClassByID("3").T_SpeakClass[0].n_ClassIP);
            Assert.Null(Click(main, "btnClassDelete"));
            Assert.Equal(0, new SpeakClassManager().GetAllSpeakClass().T_SpeakClass.Rows.Count);
            // A second delete with the grid empty asks for a class to be chosen.
            Assert.Equal("请选择要删除的班级！", Click(main, "btnClassDelete"));

            // A click on the box, as a user makes it: OnClick checks or clears it and raises Click.
            Action click = () => typeof(CheckBox).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(C<CheckBox>(main, "cbIsOpen"), new object[] { EventArgs.Empty });
            // Each simulated click flips the box and writes isspeak to the INI, "1" when checked
            // and "0" when cleared.
            Gui.Do(click);
            Assert.Equal("1", new INIClass(Gui.ConfigIni).IniReadValue("parameter", "isspeak"));
            Gui.Do(click);
            Assert.Equal("0", new INIClass(Gui.ConfigIni).IniReadValue("parameter", "isspeak"));
        }
    }
}

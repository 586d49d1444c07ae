/*
 * Drives Main1's cloud and gate jobs end to end through the Gui helper. Each test resets state
 * with Gui.Reset, starts the kaoqin002 service (Cloud) and simulated gates (Gate), and clicks
 * controls by name. It then waits on status text, private fields and rows read back through the
 * BLL managers. Mid-test, the service's XML data file is edited and a fresh process is started
 * with StartCloud, which Stop then ends instead of the first. Gate polling begins when Main1
 * opens, so the polling tests end it with StopPolling and set isstart back to 1 for the next test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using SafeBodyguard.Models.INI;
using Xunit;

namespace SafeBodyguard.Tests
{
    // Main1's jobs with the cloud service and the gates: download, download and push, upload,
    // background gate polling, upgrade check. A gate card is the card's four bytes reversed
    // (WG34): card 10203001 (张小明's father in school5.xml) is 2041551616 at a gate.
    public class CloudJobsCTests
    {
        /// <summary>
        /// Worked through: 10203001 is 0x009BAF79. Its bytes reversed give 0x79AF9B00 = 2041551616,
        /// the number the gate reports here. The hex 009BAF79 is what the downloads write back into
        /// the gate's privilege lines.
        /// </summary>
        private const string FatherAtGate = "2041551616 1 2024-05-06 07:45:10";

        /// <summary>
        /// The note starts as not connected and lasttime is set to an early fixed value, so that a
        /// download marking the gate connected, or moving its lasttime to today, shows up in the
        /// assertions.
        /// </summary>
        private static void AddGate(int no, string name)
        {
            T_FacilitiesData data = new T_FacilitiesData();
            T_FacilitiesData.T_FacilitiesRow row = data.T_Facilities.NewT_FacilitiesRow();
            row.n_FacilitiesID = no;
            row.n_FacilitiesName = name;
            row.n_FacilitiesIP = "";
            row.n_FacilitiesPort = "888";
            row.n_FacilitiesType = "3";
            row.n_Note = "未连接";
            row.lasttime = new DateTime(2024, 1, 1);
            data.T_Facilities.Rows.Add(row);
            new FacilitiesManager().SaveFacilities(data);
        }

        // 张小明 (uid 1001, class 1) and his father's card, as a download stores them.
        private static void AddFather()
        {
            // Class 1 is stored before the pupil so that his classid resolves to a class name; the
            // upload test expects that name in the data sent.
            T_ClassData classes = new T_ClassData();
            T_ClassData.T_ClassRow row = classes.T_Class.NewT_ClassRow();
            row.n_ID = 1; row.n_ClassName = "小一班"; row.LastTime = DateTime.Now;
            classes.T_Class.Rows.Add(row);
            new ClassManager().SaveAllClass(classes);
            T_UserData users = new T_UserData();
            T_UserData.T_UserRow user = users.T_User.NewT_UserRow();
            // In the assertions, usertype 10 is counted as a pupil and 0 as a teacher.
            user.uid = 1001; user.comid = "5"; user.classid = 1; user.username = "张小明"; user.usertype = 10; user.LastTime = DateTime.Now;
            users.T_User.Rows.Add(user);
            new UserManager().SaveAllUser(users);
            FamilyMembersData family = new FamilyMembersData();
            FamilyMembersData.FamilyMembersRow father = family.FamilyMembers.NewFamilyMembersRow();
            father.id = 1; father.uid = 1001; father.ComId = 5; father.Username = "张小明"; father.Pname = "张伟"; father.Relationship = "爸爸";
            father.CardID = 10203001; father.Mobile = "13900000001"; father.LastTime = DateTime.Now;
            family.FamilyMembers.Rows.Add(father);
            new FamilyMembersManager().SaveAllFamilyMembers(family);
        }

        private static T_CreditCardRecordsData FatherSwipes()
        {
            // Selects uid 1001 within a window that covers every fixture timestamp, so only the
            // father's swipes count and swipes of unknown cards never appear.
            return new CreditCardManager().GetCardRecordsByCount("1001", "2024-05-01", "2024-06-01");
        }

        private static int Count(string text, string part)
        {
            // Regex.Escape makes part match literally. Matches do not overlap, so the count is of
            // whole occurrences: for example, seven privilege lines for seven cards.
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        // The kaoqin002 stand-in again, on the port the program's settings name.
        private static Process StartCloud(string dataFile)
        {
            // Settings is internal to the quanevio assembly, so it is reached by reflection. Only
            // the port is taken from the URL, so the new process listens where the proxy points.
            object settings = Type.GetType("SafeBodyguard.Properties.Settings, quanevio").GetProperty("Default").GetValue(null);
            Uri url = new Uri((string)((System.Configuration.SettingsBase)settings)["SafeBodyguard_com_briviren_kaoqin002_OBTANIXService"]);
            Process process = Process.Start(new ProcessStartInfo("mono", Path.Combine(Gui.Root, "stubs", "kaoqin002", "bin", "Debug", "net48", "kaoqin002.exe") + " " + url.Port + " " + dataFile) { UseShellExecute = false, RedirectStandardOutput = true });
            // Polls the WSDL every 200 ms until it answers, for up to 30 s, so clicks made after
            // this call find the service ready.
            Assert.True(SpinWait.SpinUntil(() =>
            {
                try { using (new System.Net.WebClient().OpenRead(url + "?wsdl")) { return true; } }
                catch (System.Net.WebException) { Thread.Sleep(200); return false; }
            }, 30000), "the cloud stand-in did not start again");
            return process;
        }

        // Ends the cloud stand-in: the one started again if there is one, else the first.
        private static void Stop(Cloud cloud, Process again)
        {
            // A test that restarted the service has already disposed cloud, so only the restarted
            // process is killed; otherwise Dispose ends the first one.
            if (again != null)
            {
                again.Kill();
                again.WaitForExit();
            }
            else
            {
                cloud.Dispose();
            }
        }

        [Fact]
        public void DataDownloadFillsTheLocalTablesAndWritesTheCardsToTheGatesThatAnswer()
        {
            Gui.Reset();
            Cloud cloud = new Cloud();
            Process again = null;
            try
            {
                using (Gate gate = new Gate("7"))
                {
                    Main1 main = Gui.Open();
                    AddGate(7, "东门");
                    AddGate(9, "西门");
                    Gui.Click(main, "rbSJXZ");
                    Gui.Click(main, "btnUpLoad");
                    // The wait needs both the flag back at "0" and the report that the second gate
                    // could not connect, since both come at the end of the job.
                    Assert.True(Gui.Wait(() => Gui.Get<string>(main, "datadowmisstart") == "0" && Gui.Get<TextBox>(main, "tbSJXZShow").Text.Contains("西门无法连接"), 60000));

                    Assert.Contains("共下载宝宝信息4条！", Gui.Text(main, "tbSJXZShow"));
                    Assert.Contains("下载完毕!", Gui.Text(main, "tbSJXZShow"));
                    T_ClassData classes = new ClassManager().GetAllClass();
                    Assert.Equal(new[] { "未分配", "小一班", "中一班" }, new[] { classes.T_Class[0].n_ClassName, classes.T_Class[1].n_ClassName, classes.T_Class[2].n_ClassName });
                    Assert.True(Gui.Do(() => Gui.Get<ComboBox>(main, "cbQSClass").FindStringExact("中一班") >= 0));
                    Assert.Equal(4, new UserManager().GetUserBySQL("select * from T_User where usertype = 10").T_User.Rows.Count);
                    Assert.Equal("赵敏", new UserManager().GetUserBySQL("select * from T_User where usertype = 0 and uid = 2002").T_User[0].username);
                    Assert.Equal("阳光幼儿园", new CompanyManager().GetCompany().T_Company[0].ComName);
                    // Seven relatives, and so seven cards; this is why exactly seven privilege
                    // lines go to gate 7 below.
                    Assert.Equal(7, new FamilyMembersManager().GetAllFamilyMembers().FamilyMembers.Rows.Count);
                    Assert.Equal("孙丽", new FamilyMembersManager().GetFamilyMembersByCardID("10203002").FamilyMembers[0].Pname);
                    Assert.Equal("犇猋骉麤龘", Gui.Get<string>(main, "strs"));
                    // The download records today as lasttime in config.ini. The ten-digit card
                    // test waits on this same value as its sign that the download has finished.
                    Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), new INIClass(Gui.ConfigIni).IniReadValue("parameter", "lasttime"));

                    // Gate 7 answers: cleared, clock set, one privilege a card, the time segment.
                    // Gate 9 gives no reply ("") and is marked not connected.
                    string output = gate.Output();
                    Assert.Contains("7 9310", output);
                    Assert.Contains("7 8B10", output);
                    Assert.Equal(7, Count(output, "7 9B10"));
                    Assert.Contains("7 9B10 0100009BAF7901", output);
                    Assert.Contains("7 9710 0200", output);
                    Assert.Equal("已连接", new FacilitiesManager().GetFacilitiesByNO("7").T_Facilities[0].n_Note);
                    Assert.Equal("未连接", new FacilitiesManager().GetFacilitiesByNO("9").T_Facilities[0].n_Note);
                    // Gate 9 did not answer, so none of the cards reach it.
                    Assert.DoesNotContain("9 9B10", output);

                    // The service now has no teachers, and one pupil without a class: the empty table
                    // is reported without a wait, and the stored pupils and teachers stay.
                    cloud.Dispose();
                    // The lazy .*? removes each T_Teacher element on its own. Without
                    // RegexOptions.Singleline, an element spread over several lines would not
                    // match. Dropping the classid of uid 1004 leaves that pupil without a class.
                    File.WriteAllText(cloud.DataFile, Regex.Replace(File.ReadAllText(cloud.DataFile), "<T_Teacher>.*?</T_Teacher>", "")
                        .Replace("<classid>2</classid><uid>1004</uid>", "<uid>1004</uid>"));
                    again = StartCloud(cloud.DataFile);
                    Gui.Click(main, "btnUpLoad");
                    Assert.True(Gui.Wait(() => Gui.Get<string>(main, "datadowmisstart") == "0", 60000));
                    Assert.Contains("共下载教师信息0条！", Gui.Text(main, "tbSJXZShow"));
                    // Still four pupils and two teachers: an empty teacher table and a classless
                    // pupil change nothing that is stored.
                    Assert.Equal(4, new UserManager().GetUserBySQL("select * from T_User where usertype = 10").T_User.Rows.Count);
                    Assert.Equal(2, new UserManager().GetUserBySQL("select * from T_User where usertype = 0").T_User.Rows.Count);
                }
            }
            finally
            {
                Stop(cloud, again);
            }
        }

        [Fact]
        public void DownloadAndPushWritesBothDoorsOfTheGateThenANewDownloadBringsOnlyTheChange()
        {
            Gui.Reset();
            Cloud cloud = new Cloud();
            Process again = null;
            try
            {
                using (Gate gate = new Gate("7"))
                {
                    Main1 main = Gui.Open();
                    AddGate(7, "东门");
                    // The job is done only when the final message is shown and progressBar3 is
                    // back at 0; the same predicate serves all three runs below.
                    Func<bool> done = () => Gui.Get<TextBox>(main, "tbKJCZ").Text.Contains("所有操作执行完毕！") && Gui.Get<ProgressBar>(main, "progressBar3").Value == 0;
                    Gui.Do(() => Gui.Get<RadioButton>(main, "rbSM").Checked = true);
                    Gui.Click(main, "rbSJXZ");
                    Gui.Click(main, "btnDownCard");
                    Gui.Click(main, "btnDownAllData");
                    Assert.True(Gui.Wait(done, 60000));

                    Assert.Contains("宝宝信息下载成功，共下载4条数据。", Gui.Text(main, "tbKJCZ"));
                    Assert.Contains("东门信息导入成功，共导入7条信息！", Gui.Text(main, "tbKJCZ"));
                    Assert.True(Gui.Do(() => Gui.Get<ComboBox>(main, "cbSpeakClass").FindStringExact("中一班") >= 0));
                    string output = gate.Output();
                    Assert.Contains("7 8F10 0103", output);
                    Assert.Contains("7 8F10 0203", output);
                    Assert.Contains("7 9310", output);
                    // One privilege a card on each door: card 10203001 as 009BAF79, door 01 and 02.
                    Assert.Equal(14, Count(output, "7 9B10"));
                    Assert.Contains("009BAF7901", output);
                    Assert.Contains("009BAF7902", output);
                    // AddGate set an early lasttime, so this shows the push moved it to today.
                    Assert.Equal(DateTime.Today, new FacilitiesManager().GetFacilitiesByNO("7").T_Facilities[0].lasttime.Date);

                    // At the service: a new pupil, and a relative with a new card.
                    cloud.Dispose();
                    // The format matches the lasttime elements in the data file. A time of now is
                    // newer than the lasttime the last download stored, so the incremental
                    // download brings exactly these rows: one pupil, one teacher and one card.
                    string now = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                    // String.Replace changes nothing if its search text is missing, so a changed
                    // data file would show up only as wrong counts later.
                    File.WriteAllText(cloud.DataFile, File.ReadAllText(cloud.DataFile)
                        .Replace("<CardID>10203003</CardID><Mobile>13900000003</Mobile><lasttime>2024-03-02T09:00:00", "<CardID>10203009</CardID><Mobile>13900000003</Mobile><lasttime>" + now)
                        .Replace("<classid>2</classid><uid>2002</uid><truename>赵敏</truename><sex>女</sex><birth>1988-09-30</birth><lasttime>2024-04-10T10:30:00", "<uid>2002</uid><truename>赵敏</truename><sex>女</sex><birth>1988-09-30</birth><lasttime>" + now)
                        .Replace("</kaoqin002>", "<T_Baby><comid>5</comid><classid>2</classid><uid>1005</uid><babyname>林可</babyname><sex>女</sex><birth>2020-01-02</birth><lasttime>" + now + "</lasttime></T_Baby></kaoqin002>"));
                    again = StartCloud(cloud.DataFile);
                    Gui.Click(main, "btnKJClear");
                    Gui.Click(main, "btnDownNewData");
                    Assert.True(Gui.Wait(done, 60000));

                    Assert.Contains("宝宝信息下载成功，共下载1条数据。", Gui.Text(main, "tbKJCZ"));
                    // The changed teacher has lost her class: she is kept as she was.
                    Assert.Contains("教师信息下载成功，共下载1条数据。", Gui.Text(main, "tbKJCZ"));
                    Assert.Equal("赵敏", new UserManager().GetUserBySQL("select * from T_User where usertype = 0 and uid = 2002").T_User[0].username);
                    Assert.Contains("考勤卡下载成功，共下载1条数据。", Gui.Text(main, "tbKJCZ"));
                    // The one new pupil takes the count from 4 to 5. The relative kept his row and
                    // only changed card, so relatives stay at 7.
                    Assert.Equal(5, new UserManager().GetUserBySQL("select * from T_User where usertype = 10").T_User.Rows.Count);
                    Assert.Equal("周红", new FamilyMembersManager().GetFamilyMembersByCardID("10203009").FamilyMembers[0].Pname);
                    Assert.Equal(7, new FamilyMembersManager().GetAllFamilyMembers().FamilyMembers.Rows.Count);

                    // A full download with a pupil and a relative that cannot be read keeps all that
                    // is stored.
                    again.Kill();
                    again.WaitForExit();
                    // The first restarted process is killed before the file is edited again, so
                    // again always holds the single running service.
                    File.WriteAllText(cloud.DataFile, File.ReadAllText(cloud.DataFile)
                        .Replace("<classid>2</classid><uid>1003</uid>", "<uid>1003</uid>")
                        .Replace("<Username>王浩</Username><Usertype>10</Usertype>", "<Username>王浩</Username>"));
                    again = StartCloud(cloud.DataFile);
                    Gui.Click(main, "btnKJClear");
                    Gui.Click(main, "btnDownAllData");
                    Assert.True(Gui.Wait(done, 60000));
                    // Counts stay 5, 2 and 7: a pupil without classid and a relative without
                    // Usertype do not remove any stored row in a full download.
                    Assert.Equal(5, new UserManager().GetUserBySQL("select * from T_User where usertype = 10").T_User.Rows.Count);
                    Assert.Equal(2, new UserManager().GetUserBySQL("select * from T_User where usertype = 0").T_User.Rows.Count);
                    Assert.Equal(7, new FamilyMembersManager().GetAllFamilyMembers().FamilyMembers.Rows.Count);
                }
            }
            finally
            {
                Stop(cloud, again);
            }
        }

        [Fact]
        public void DataUploadReadsTheGateStoresTheMembersSwipeAndSendsIt()
        {
            Gui.Reset();
            // The second card (99999999 at the gate) belongs to nobody.
            Cloud cloud = new Cloud();
            Process again = null;
            try
            {
                // Worked through: 99999999 is 0x05F5E0FF, and its bytes reversed give 0xFFE0F505 =
                // 4292932869, a value above Int32.MaxValue.
                using (Gate gate = new Gate("7", FatherAtGate, "4292932869 1 2024-05-06 07:46:00"))
                {
                    Main1 main = Gui.Open();
                    AddFather();
                    AddGate(7, "东门");
                    Gui.Click(main, "rbSJSC");
                    // With the service away, the swipe is read and kept to be sent, and the program goes on.
                    cloud.Dispose();
                    Gui.Click(main, "btnDataUp");
                    // The wait also needs the swipe row itself, because the message and the
                    // progress bar alone could appear before it is stored.
                    Assert.True(Gui.Wait(() => Gui.Get<TextBox>(main, "tbXXSCShow").Text.Contains("上传完毕") && Gui.Get<ProgressBar>(main, "progressBar2").Value == 0
                        && FatherSwipes().T_CreditCardRecords.Rows.Count == 1, 40000));
                    // "0" marks the swipe as not yet sent. The second run below waits for it to
                    // turn "1".
                    Assert.Equal("0", FatherSwipes().T_CreditCardRecords[0].s_Update);
                    Assert.Contains("已读取通道信息2条信息!", Gui.Text(main, "tbXXSCShow"));
                    Assert.Contains("网络连接失败", Gui.Text(main, "tbXXSCShow"));

                    again = StartCloud(cloud.DataFile);
                    Gui.Click(main, "btnDataUp");
                    Assert.True(Gui.Wait(() => Gui.Get<TextBox>(main, "tbXXSCShow").Text.Contains("上传完毕") && Gui.Get<ProgressBar>(main, "progressBar2").Value == 0
                        && FatherSwipes().T_CreditCardRecords[0].s_Update == "1", 40000));

                    T_CreditCardRecordsData.T_CreditCardRecordsRow swipe = FatherSwipes().T_CreditCardRecords[0];
                    Assert.Equal("3", swipe.n_CardType);
                    Assert.Equal(new DateTime(2024, 5, 6, 7, 45, 10), swipe.n_Time);
                    // Only one record with card type 3 exists, so the unknown card's swipe was
                    // read from the gate but not stored.
                    Assert.Equal(1, new CreditCardManager().GetCardRecordsNoPhoto("3").T_CreditCardRecords.Rows.Count);
                    // Records 1 and 2 read, record 3 is empty, then both are cleared.
                    Assert.Contains("7 8D10 03000000", gate.Output());
                    Assert.Contains("7 8E10 02000000", gate.Output());
                    // The restarted process writes into the same data file, so the upload can be
                    // checked through the first Cloud after it is disposed.
                    Assert.Contains("<n_UserID>1001</n_UserID>", cloud.Data());
                    Assert.Contains("<n_ClassName>小一班</n_ClassName>", cloud.Data());
                }
            }
            finally
            {
                // cloud was disposed inside the test, so only the restarted process is left to end
                // here.
                if (again != null)
                {
                    again.Kill();
                    again.WaitForExit();
                }
            }
        }

        [Fact]
        public void TwoMinutesAfterTheStartTheUploadRunsAndTheFreeEditionIsRefused()
        {
            Gui.Reset();
            Main1 main = Gui.Open();
            // sbtype is static and shared with the other tests, hence the reset to "0" in finally.
            Main1.sbtype = "1";
            try
            {
                // timer11 compares whole seconds; a tick can miss one, so the time is set again.
                string text = null;
                for (int i = 0; i < 3 && text == null; i++)
                {
                    // startdatetime is set to two minutes before now, plus one second, so the
                    // two-minute mark falls a second later. Message gives null when no box appears
                    // within 3 s, which allows up to three tries.
                    text = Gui.Message(() => Gui.Set(main, "startdatetime", DateTime.Now.AddSeconds(1).AddMinutes(-2)), 3000);
                }
                Assert.Equal("此版本不支持数据上传操作！", text);
                // The refusal leaves dataupisstart at 0, so no upload was started.
                Assert.Equal(0, Gui.Get<int>(main, "dataupisstart"));
            }
            finally
            {
                Main1.sbtype = "0";
            }
        }

        [Fact]
        public void ASwipeAtAGateIsStoredByTheBackgroundPollingAndCleared()
        {
            Gui.Reset();
            AddFather();
            AddGate(7, "东门");
            Main1 main = null;
            // The father comes in the morning and again in the afternoon: two swipes.
            using (Gate gate = new Gate("7", FatherAtGate, "2041551616 1 2024-05-06 16:30:00"))
            {
                try
                {
                    main = Gui.Open();
                    // Waits for both swipes and for the gate's clear line, so the records were
                    // stored before the gate was cleared.
                    Assert.True(Gui.Wait(() => FatherSwipes().T_CreditCardRecords.Rows.Count == 2 && gate.Output().Contains("7 8E10 02000000"), 20000));
                    Assert.Equal("3", FatherSwipes().T_CreditCardRecords[0].n_CardType);
                    Assert.Equal("0", FatherSwipes().T_CreditCardRecords[0].s_Update);
                }
                finally
                {
                    StopPolling(main);
                }
            }
            // Set after the gate is disposed, so the next test's Main1 starts polling again.
            Gui.Set(main, "isstart", 1);
        }

        // The gate polling started by Main1_Load ends when isstart leaves 1; the next test's
        // Main1 starts it again once isstart is set back to 1.
        private static void StopPolling(Main1 main)
        {
            // isstart stays 0 here; the caller sets it back to 1 once the gate is gone.
            Gui.Set(main, "isstart", 0);
            Gui.Set(main, "isstart1", 0);
            Thread.Sleep(1500);
            Gui.Set(main, "isstart1", 1);
        }

        [Fact]
        public void ATenDigitCardFromTheServiceMatchesItsSwipeAtAGate()
        {
            Gui.Reset();
            // Card 3000000001 is above Int32.MaxValue; the gate reports it as 22991026 (WG34).
            Cloud cloud = new Cloud();
            // Disposed at once so the data file can be edited; the process from StartCloud is the
            // only service and is killed in finally.
            cloud.Dispose();
            // Worked through: 3000000001 is 0xB2D05E01, and its bytes reversed give 0x015ED0B2 =
            // 22991026, the number the gate reports below.
            File.WriteAllText(cloud.DataFile, File.ReadAllText(cloud.DataFile).Replace("<CardID>10203001</CardID>", "<CardID>3000000001</CardID>"));
            Process again = StartCloud(cloud.DataFile);
            Main1 main = Gui.Open();
            try
            {
                Gui.Click(main, "rbSJXZ");
                Gui.Click(main, "btnUpLoad");
                Assert.True(Gui.Wait(() => Gui.Get<string>(main, "datadowmisstart") == "0" && new INIClass(Gui.ConfigIni).IniReadValue("parameter", "lasttime") == DateTime.Now.ToString("yyyy-MM-dd"), 60000));
                AddGate(7, "东门");
                using (Gate gate = new Gate("7", "22991026 1 2024-05-06 07:45:10"))
                {
                    // main is reassigned, so StopPolling and the finally act on the form opened
                    // while the gate exists.
                    main = Gui.Open();
                    try
                    {
                        // One swipe for uid 1001 means the gate's 22991026 was matched to the
                        // father's stored card, 3000000001, whose value exceeds Int32.MaxValue.
                        Assert.True(Gui.Wait(() => FatherSwipes().T_CreditCardRecords.Rows.Count == 1, 20000));
                    }
                    finally
                    {
                        StopPolling(main);
                    }
                }
            }
            finally
            {
                Gui.Set(main, "isstart", 1);
                again.Kill();
                again.WaitForExit();
            }
        }

        [Fact]
        public void UpgradeCheckSendsTheStoredDateAndFindsNothingNewer()
        {
            Gui.Reset();
            // The service's release is of 2024-06-01: not newer than the date last checked.
            INIClass ini = new INIClass(Gui.ConfigIni);
            // Stores the same date as the service's release, so the check finds nothing newer. The
            // check then rewrites num to today and sets sj to 1.
            ini.IniWriteValue("parameter", "num", "2024-06-01");
            using (new Cloud())
            {
                Main1 main = Gui.Open();
                Assert.Equal("当前版本已经是最高版本无需升级！", Gui.Message(() => Gui.Get<RadioButton>(main, "rbRJSJ").PerformClick()));
                Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), ini.IniReadValue("parameter", "num"));
                Assert.Equal("1", ini.IniReadValue("parameter", "sj"));
            }
        }
    }
}

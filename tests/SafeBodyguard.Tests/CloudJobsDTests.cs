/*
 * Drives the main window Main1 through its own handlers: each test resets state with Gui.Reset,
 * seeds rows through the BLL managers, opens the window, switches pages with radio-button clicks
 * and presses buttons. It then checks grid cells, the page's log text, the commands the Gate
 * helper captured, exported files and stored rows. Facility and Pupil write rows, Cell reads a
 * grid cell and Raise fires a control's protected event, all on the UI thread through Gui.Do.
 * Order matters: a page only shows rows saved before its radio button is clicked, and private
 * controls, fields and ActiveX event sinks are reached by name or by reflection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using Xunit;

namespace SafeBodyguard.Tests
{
    // Issue 9 jobs 4, 6, 7, 8 and 10, and the door terminal's events, run through Main1's own handlers.
    public class CloudJobsDTests
    {
        /// <summary>
        /// Raw card number shared by both files' setups. Pupil stores it in Obtanix-encrypted form,
        /// and the gate reports it in WG34 form, so both paths must end at the same family row.
        /// </summary>
        private const long Card = 123456789;

        /// <summary>
        /// Each call builds a fresh dataset and saves one device row: its number, name, IP and
        /// type, port COM3 and the not-connected note. The gate tests use type "3" and the
        /// door-terminal tests use type "1".
        /// </summary>
        private static void Facility(int no, string name, string ip, string type)
        {
            T_FacilitiesData data = new T_FacilitiesData();
            Gui.Add<T_FacilitiesData.T_FacilitiesRow>(data.T_Facilities, r => { r.n_FacilitiesID = no; r.n_FacilitiesName = name; r.n_FacilitiesIP = ip; r.n_FacilitiesPort = "COM3"; r.n_FacilitiesType = type; r.n_Note = "未连接"; r.lasttime = DateTime.Now; });
            new FacilitiesManager().SaveFacilities(data);
        }

        // Class 1 小一班 with pupil 1001 张小明, whose mother holds Card.
        private static void Pupil()
        {
            T_ClassData classes = new T_ClassData();
            Gui.Add<T_ClassData.T_ClassRow>(classes.T_Class, r => { r.n_ID = 1; r.n_ClassName = "小一班"; r.LastTime = DateTime.Now; });
            new ClassManager().SaveAllClass(classes);
            T_UserData users = new T_UserData();
            // usertype 10 is the value the pupil queries filter on; DataTests lists pupils with
            // GetUserByClassID(..., "10").
            Gui.Add<T_UserData.T_UserRow>(users.T_User, r => { r.uid = 1001; r.comid = "5"; r.classid = 1; r.username = "张小明"; r.usertype = 10; r.LastTime = DateTime.Now; });
            new UserManager().SaveAllUser(users);
            FamilyMembersData family = new FamilyMembersData();
            // CardID holds the encrypted card rather than the raw number, which is how the
            // managers look members up.
            Gui.Add<FamilyMembersData.FamilyMembersRow>(family.FamilyMembers, r => { r.id = 1; r.uid = 1001; r.ComId = 5; r.Relationship = "妈妈"; r.Username = "张小明"; r.Usertype = 10; r.Pname = "李丽"; r.CardID = CardPassWord.GetObtanixEncryptionCard(Card); r.Mobile = ""; r.LastTime = DateTime.Now; });
            new FamilyMembersManager().SaveAllFamilyMembers(family);
        }

        /// <summary>
        /// Reads one cell on the UI thread. Convert.ToString turns a null Value into "", so a
        /// missing value fails an Equal rather than throwing.
        /// </summary>
        private static string Cell(Form main, string grid, int row, string column)
        {
            return Gui.Do(() => Convert.ToString(Gui.Get<DataGridView>(main, grid).Rows[row].Cells[column].Value));
        }

        // Raises a control's own event (Click, MouseDoubleClick) as a user's action does.
        private static void Raise(Form main, string name, string on, EventArgs e)
        {
            // Reflection calls the protected On* method on the Control base, so every handler
            // attached to that event runs. The method named by on must be a non-public instance
            // method of Control that takes the single EventArgs argument.
            Gui.Do(() => typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Gui.Get<Control>(main, name), new object[] { e }));
        }

        [Fact]
        public void GatePageChecksWritesCardsAndRulesReadsRecordsAndSetsTheClock()
        {
            // Reset comes first so that rows and settings from earlier tests are not seen by this
            // window.
            Gui.Reset();
            Pupil();
            // The gate is added after the window opens, so the background polling that Load
            // starts for stored gates does not read its record first.
            Main1 main = Gui.Open();
            // Device 7 has an empty IP and type "3", the kind the gate page lists.
            Facility(7, "东门通道", "", "3");
            T_MjgzData rules = new T_MjgzData();
            // Rule 3 fills only gz1; the other four slots are empty strings.
            Gui.Add<T_MjgzData.T_MjgzRow>(rules.T_Mjgz, r => { r.bh = 3; r.mc = "上学"; r.gz1 = "2024-01-01,2024-12-31,1,12,1,31,1,5,07:00:00,08:30:00,1"; r.gz2 = ""; r.gz3 = ""; r.gz4 = ""; r.gz5 = ""; });
            new MjgzManager().SaveMjgz(rules);
            // The Gate answers as device 7 and is given one record line: the WG34 form of Card,
            // two fields and a timestamp. The timestamp is used below to find the stored swipe.
            using (Gate gate = new Gate("7", CardPassWord.GetWG34CardID(Card) + " 1 2024-05-06 07:45:10"))
            {
                Gui.Click(main, "rbTDSB");
                // The page shows the gate as connected in n_Note2 because the Gate answers when
                // the page is shown.
                Assert.Equal("已连接", Cell(main, "dgvTDSB", 0, "n_Note2"));
                // One click on btnTDZY runs the whole chain. The log lines checked below show that
                // connecting, importing, writing cards, reading records and setting the clock all
                // happened.
                Gui.Click(main, "btnTDZY");
                string log = Gui.Text(main, "tbTDText");
                foreach (string said in new[] { "东门通道设备连接成功！", "东门通道信息导入成功，共导入1条信息！", "数据写入完毕，门禁信息写入成功！", "东门通道信息读取完毕共1条记录！", "东门通道设置成功！" })
                {
                    Assert.Contains(said, log);
                }
                // Output is read once after the click. Commands are matched as substrings, so
                // neither their order nor any extra commands are checked.
                string sent = gate.Output();
                foreach (string command in new[] { "7 9310", "7 9B10 0100", "7 9710 5800", "7 9710 0300", "7 8D10 01000000", "7 8E10 01000000", "7 8B10", "7 8F10 0103" })
                {
                    Assert.Contains(command, sent);
                }
                // The record the gate returned is stored under pupil 1001 at its timestamp, with
                // the card type "3" of the device.
                T_CreditCardRecordsData stored = new CreditCardManager().GetByTime("2024-05-06 07:45:10", "1001");
                Assert.Equal("3", Assert.Single(stored.T_CreditCardRecords.Rows.Cast<T_CreditCardRecordsData.T_CreditCardRecordsRow>()).n_CardType);
            }
        }

        [Fact]
        public void AnUnreachableGateIsShownAsNotConnectedAndGetsNoCardsOrRules()
        {
            Gui.Reset();
            Pupil();
            // The stored device is 9, while the Gate below is built with only the number 7 and no
            // record line.
            Facility(9, "西门通道", "", "3");
            T_MjgzData rules = new T_MjgzData();
            Gui.Add<T_MjgzData.T_MjgzRow>(rules.T_Mjgz, r => { r.bh = 3; r.mc = "上学"; r.gz1 = ""; r.gz2 = ""; r.gz3 = ""; r.gz4 = ""; r.gz5 = ""; });
            new MjgzManager().SaveMjgz(rules);
            using (Gate gate = new Gate("7"))
            {
                // The window opens inside the using block, so Load and the page both run while the
                // Gate exists.
                Main1 main = Gui.Open();
                Gui.Click(main, "rbTDSB");
                Assert.Equal("未连接", Cell(main, "dgvTDSB", 0, "n_Note2"));
                // Connect, write cards and send rules are pressed one after another, and each must
                // log its own failure line.
                Gui.Click(main, "btnTDSBLJ");
                Gui.Click(main, "btnTDSBXR");
                Gui.Click(main, "btnTDMJGZ");
                string log = Gui.Text(main, "tbTDText");
                Assert.Contains("西门通道设备连接失败！", log);
                Assert.Contains("西门通道设备连接失败，数据写入失败！", log);
                Assert.Contains("连接设备失败，门禁信息写入失败！", log);
                // The failed attempts leave the note at not connected.
                Assert.Equal("未连接", Cell(main, "dgvTDSB", 0, "n_Note2"));
                // The "" reply to segment 88 keeps the saved rule from being sent.
                Assert.Contains("9 9710 5800", gate.Output());
                // Neither the rule upload nor the card write command was sent.
                Assert.DoesNotContain("9710 0300", gate.Output());
                Assert.DoesNotContain("9B10", gate.Output());
            }
        }

        [Fact]
        public void PupilTotalsAreDownloadedFilteredByMonthNameAndClassAndExported()
        {
            Gui.Reset();
            T_ClassData classes = new T_ClassData();
            Gui.Add<T_ClassData.T_ClassRow>(classes.T_Class, r => { r.n_ID = 1; r.n_ClassName = "小一班"; r.LastTime = DateTime.Now; });
            Gui.Add<T_ClassData.T_ClassRow>(classes.T_Class, r => { r.n_ID = 2; r.n_ClassName = "中一班"; r.LastTime = DateTime.Now; });
            new ClassManager().SaveAllClass(classes);
            // isreadall is static, so it survives between tests. It is set to "0" here and again
            // before the second search.
            Main1.isreadall = "0";
            // Under MONO_IOMAP=all the code's "E:\\..." is the file in ./E:, the drive it needs.
            string export = Path.Combine(Environment.CurrentDirectory, "E:", "学生出勤总统计.xls");
            Directory.CreateDirectory(Path.GetDirectoryName(export));
            Main1 main;
            // The window opens and the first searches run while the Cloud helper is alive. After
            // it is disposed, only stored data remains.
            using (Cloud cloud = new Cloud())
            {
                main = Gui.Open();
                Gui.Click(main, "rbXSCQ");
                Gui.Do(() => Gui.Get<ComboBox>(main, "cbMonth1").Text = "2024-05");
                Gui.Click(main, "btnFindAllBaby");
                // May returns both pupils.
                Assert.Equal(2, Gui.Do(() => Gui.Get<DataGridView>(main, "dgvAllXSKaoqin").RowCount));
                // Downloaded totals are also saved: row id 1 holds the 95% rate.
                Assert.Equal("95%", new UserCardCountManager().GetUserCardCountByID("1").UserCardCount[0].chuqinlv);
                // Index 2 narrows the list to one class, leaving a single row.
                Gui.Do(() => Gui.Get<ComboBox>(main, "cbXSBJ1").SelectedIndex = 2);
                Gui.Click(main, "btnFindAllBaby");
                Assert.Equal("王浩", Cell(main, "dgvAllXSKaoqin", 0, "username"));
                Assert.Equal(1, Gui.Do(() => Gui.Get<DataGridView>(main, "dgvAllXSKaoqin").RowCount));
                // April has no totals, so the grid empties.
                Gui.Do(() => Gui.Get<ComboBox>(main, "cbMonth1").Text = "2024-04");
                Gui.Click(main, "btnFindAllBaby");
                Assert.Equal(0, Gui.Do(() => Gui.Get<DataGridView>(main, "dgvAllXSKaoqin").RowCount));
                Gui.Do(() => Gui.Get<ComboBox>(main, "cbMonth1").Text = "2024-05");
                // Index 0 lifts the class filter again. The name text then matches by substring,
                // since "小明" finds the full name.
                Gui.Do(() => Gui.Get<ComboBox>(main, "cbXSBJ1").SelectedIndex = 0);
                Gui.Do(() => Gui.Get<TextBox>(main, "tbAllXSName").Text = "小明");
                Gui.Click(main, "btnFindAllBaby");
                Assert.Equal("张小明", Assert.Single(Gui.Do(() => Gui.Get<DataGridView>(main, "dgvAllXSKaoqin").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["username"].Value).ToArray())));

                // The export goes to the path built above. lines[1] is the first data row after
                // the header.
                Gui.Click(main, "btnXSexcel");
                string[] lines = File.ReadAllLines(export);
                // The file is deleted straight after reading so a later run cannot pass on a stale
                // export.
                File.Delete(export);
                Assert.Contains("张小明", lines[1]);
                Assert.Contains("95%", lines[1]);

                // A left double-click on a row jumps to tab 7 and fills that pupil's name.
                Raise(main, "dgvAllXSKaoqin", "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.Equal(7, Gui.Do(() => Gui.Get<TabControl>(main, "tabControl1").SelectedIndex));
                Assert.Equal("张小明", Gui.Text(main, "tbXSname"));
            }
            // With the service away the totals come from what is stored, and the program goes on.
            Main1.isreadall = "0";
            // With the service gone, searching still fills the grid from the totals saved above.
            Gui.Click(main, "rbXSCQ");
            Gui.Click(main, "btnFindAllBaby");
            Assert.Equal("张小明", Cell(main, "dgvAllXSKaoqin", 0, "username"));
        }

        [Fact]
        public void VoiceBroadcastSendsANewSwipesNameToItsClassSpeakerAndMarksItAnnounced()
        {
            Gui.Reset();
            Pupil();
            T_SpeakClassData speakers = new T_SpeakClassData();
            // Class 1's speaker is on loopback, where the listener below waits.
            Gui.Add<T_SpeakClassData.T_SpeakClassRow>(speakers.T_SpeakClass, r => { r.n_ClassID = 1; r.n_ClassName = "小一班"; r.n_ClassIP = "127.0.0.1"; r.n_Note = ""; });
            new SpeakClassManager().SaveSpeakClass(speakers);
            T_CreditCardRecordsData records = new T_CreditCardRecordsData();
            // s_Speak "0" marks the record as not yet announced, so the broadcast picks it up.
            Gui.Add<T_CreditCardRecordsData.T_CreditCardRecordsRow>(records.T_CreditCardRecords, r => { r.n_Time = new DateTime(2024, 5, 6, 7, 45, 10); r.n_UserID = 1001; r.n_PhotoID = ""; r.n_CardType = "3"; r.s_Update = "0"; r.s_Speak = "0"; });
            new CreditCardManager().SaveCardRecords(records);
            // The speaker's port is fixed in the code.
            TcpListener speaker = new TcpListener(IPAddress.Loopback, 8888);
            speaker.Start();
            try
            {
                Main1 main = Gui.Open();
                Gui.Click(main, "rbYYBB");
                // The first click turns broadcasting on; the second click later turns it off so
                // polling stops when the test ends.
                Raise(main, "cbIsOpen", "OnClick", EventArgs.Empty);
                // Waits up to ten seconds for the window to connect.
                Assert.True(Gui.Wait(() => speaker.Pending(), 10000));
                using (TcpClient said = speaker.AcceptTcpClient())
                {
                    byte[] name = new byte[64];
                    said.ReceiveTimeout = 5000;
                    // The name arrives as UTF-8 in a single read of up to 64 bytes. The receive
                    // timeout keeps a silent speaker from hanging the test.
                    Assert.Equal("张小明", Encoding.UTF8.GetString(name, 0, said.GetStream().Read(name, 0, name.Length)));
                }
                // After sending, the record is flagged, so no unannounced swipes remain.
                Assert.True(Gui.Wait(() => new CreditCardManager().GetAllSpeakCreditCard().kaoqin.Rows.Count == 0, 5000));
                Raise(main, "cbIsOpen", "OnClick", EventArgs.Empty);
            }
            finally
            {
                // The finally block stops the listener even when an assert fails, freeing port
                // 8888.
                speaker.Stop();
            }
        }

        [Fact]
        public void MonitoringListsASwipeShowsItsStoredPhotosAndTakesCameraDatagrams()
        {
            Gui.Reset();
            Pupil();
            Facility(5, "大门", "127.0.0.1", "1");
            // The snapshot lives in today's folder under images and is named by the photo id "55"
            // passed to ShowPb.
            string photos = Path.Combine(Application.StartupPath, "images", DateTime.Now.ToString("yyyy-MM-dd"));
            Directory.CreateDirectory(photos);
            string snapshot = Path.Combine(photos, "55.jpg");
            // The family photo's URL points at this file, which the click must load into pbs1.
            string mother = Path.Combine(Gui.Dir, "mother.png");
            // A 4×4 bitmap is enough for both files to load as images.
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(4, 4))
            {
                b.Save(snapshot, System.Drawing.Imaging.ImageFormat.Jpeg);
                b.Save(mother, System.Drawing.Imaging.ImageFormat.Png);
            }
            PhotoData photo = new PhotoData();
            Gui.Add<PhotoData.T_PhotoRow>(photo.T_Photo, r => { r.n_uid = "1001"; r.n_BabyName = "张小明"; r.n_GuanXi = "妈妈"; r.n_PhotoName = "李丽"; r.n_PhotoUrl = mother; });
            new PhotoManager().SavePhoto(photo);

            Main1 main = Gui.Open();
            Gui.Click(main, "rbSSJK");
            // The door terminal's live record would call ShowPb; it comes only through the ActiveX control.
            Gui.Do(() => typeof(Main1).GetMethod("ShowPb").Invoke(main, new object[] { "127.0.0.1", "1001", "55" }));
            // ShowPb's arguments are the device IP, the user id and the photo id. The IP finds
            // device 5, so the row names that device, the pupil and the class.
            Assert.Equal(new[] { "大门", "张小明", "小一班" }, new[] { Cell(main, "dgvSSJK", 0, "sssb"), Cell(main, "dgvSSJK", 0, "ssname"), Cell(main, "dgvSSJK", 0, "ssclass") });
            // Clicking the grid loads the snapshot into pbShow and the stored family photo into
            // pbs1.
            Raise(main, "dgvSSJK", "OnClick", EventArgs.Empty);
            Assert.NotNull(Gui.Do(() => Gui.Get<PictureBox>(main, "pbShow").BackgroundImage));
            Assert.NotNull(Gui.Do(() => Gui.Get<PictureBox>(main, "pbs1").BackgroundImage));
            File.Delete(snapshot);

            // A camera datagram reaches the frame buffer; the JPEG viewer it goes to next is ActiveX.
            byte[] frame = new byte[1024];
            frame[0] = 0xFF;
            frame[1023] = 0xD9;
            using (UdpClient camera = new UdpClient())
            {
                // Port 3350 is where the window listens for camera datagrams.
                camera.Send(frame, frame.Length, "127.0.0.1", 3350);
            }
            // The datagram is copied one place on: byte 1023 lands at index 1024 and byte 0 at
            // index 1. The wait covers the receive running off the test thread.
            Assert.True(Gui.Wait(() => Gui.Get<int[]>(Gui.Get<object>(main, "tjpg"), "Sjpg")[1024] == 0xD9, 5000));
            Assert.Equal(0xFF, Gui.Do(() => Gui.Get<int[]>(Gui.Get<object>(main, "tjpg"), "Sjpg")[1]));
        }

        [Fact]
        public void ReaderAndDoorTerminalJobsEndInTheirNotConnectedBranchAndTheirEventsAreHandled()
        {
            Gui.Reset();
            Pupil();
            Facility(5, "大门", "127.0.0.1", "1");
            // The old log is removed so the assert below sees only this run's entry; File.Delete
            // does not throw when the file is absent.
            File.Delete(Path.Combine(Application.StartupPath, "error.txt"));
            Main1 main = Gui.Open();
            // A live reader swipe comes from the reader control's event sink.
            short respond = 0;
            string text = "";
            // The reader event gets the card as text padded with six zeros. respond and text are
            // passed by ref because the event signature requires it.
            Gui.Do(() => new Axgarlezo.AxSPKQJ2EventMulticaster(Gui.Get<Axgarlezo.AxSPKQJ2>(main, "axSPKQJ21")).InputEventRe("000000" + Card, ref respond, ref text));
            // A window from midnight to a minute ahead contains the swipe just made, which the
            // reader stores as card type "2".
            T_CreditCardRecordsData swiped = new CreditCardManager().GetCardRecordsByCount("1001", DateTime.Today.ToString(), DateTime.Now.AddMinutes(1).ToString());
            Assert.Equal("2", Assert.Single(swiped.T_CreditCardRecords.Rows.Cast<T_CreditCardRecordsData.T_CreditCardRecordsRow>()).n_CardType);

            // Page 2: connecting (LineZd, ActiveX) fails into the handler's catch and its log.
            // The page's poll (timer12) calls ConnectMJ outside any catch: under Mono that exception would
            // end the UI thread, so the poll is stopped before it ticks.
            Gui.Do(() => { Gui.Get<RadioButton>(main, "rbMJSB").PerformClick(); Gui.Get<Timer>(main, "timer12").Stop(); });
            Gui.Click(main, "btnMDLJ");
            // The connect handler's catch writes its own name into error.txt.
            Assert.Contains("btnMDLJ_Click:", File.ReadAllText(Path.Combine(Application.StartupPath, "error.txt")));
            // The terminal's connect event marks the device the connection was made for.
            Gui.Do(() =>
            {
                // The multicaster type is loaded by assembly-qualified name and wrapped around the
                // w4commsv control. Calling LineZdEvent with no arguments raises the terminal's
                // connect event.
                object sink = Activator.CreateInstance(Type.GetType("AxWEDS4_CommSV.AxW4commsvEventMulticaster, AxInterop.WEDS4_CommSV"), Gui.Get<object>(main, "w4commsv"));
                sink.GetType().GetMethod("LineZdEvent").Invoke(sink, null);
            });
            // The type-1 device (device 5) is now noted as connected.
            Assert.Equal("已连接", new FacilitiesManager().GetFacilitiesByType("1").T_Facilities[0].n_Note);
        }
    }
}

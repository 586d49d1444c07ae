/*
 * Runs the BLL managers directly against an Access database. The constructor points the static
 * CommonInformation.DBString at briviren.mdb in a new temporary folder, and Dispose deletes that
 * folder, so every test instance starts with an empty database. The helpers SaveUser, SaveClass
 * and SaveRecord save one row each. Each test writes through a manager, reads back through its
 * query methods and checks counts and fields. Updates are made by saving rows that were read back,
 * and the tests also cover deletes, the record backup, the speak and upload flags, quoted and
 * non-numeric input, and the card-number conversions.
 */
using System;
using System.Data;
using System.IO;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using SafeBodyguard.Models.Information;
using Xunit;

namespace SafeBodyguard.Tests
{
    // Each test runs the managers on a fresh database file in its own temporary folder.
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Guid format "N" gives 32 hex digits with no dashes, so each instance gets its own folder
        /// name.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sbdata" + Guid.NewGuid().ToString("N"));

        public DataTests()
        {
            Directory.CreateDirectory(dir);
            // Only the connection string is set here. UsersAreListedByTypeAndClassWithTheClassName
            // checks that the file exists after the first save.
            CommonInformation.DBString = "Provider=Microsoft.Jet.Oledb.4.0;data source=" + Path.Combine(dir, "briviren.mdb");
        }

        public void Dispose()
        {
            // The recursive delete removes the database file and anything else written into the
            // folder.
            Directory.Delete(dir, true);
        }

        private static void SaveUser(long uid, int classid, string name, int usertype)
        {
            T_UserData users = new T_UserData();
            Gui.Add<T_UserData.T_UserRow>(users.T_User, r => { r.uid = uid; r.comid = "1"; r.classid = classid; r.username = name; r.usertype = usertype; r.LastTime = DateTime.Now; });
            new UserManager().SaveAllUser(users);
        }

        private static void SaveClass(int id, string name)
        {
            T_ClassData classes = new T_ClassData();
            Gui.Add<T_ClassData.T_ClassRow>(classes.T_Class, r => { r.n_ID = id; r.n_ClassName = name; r.LastTime = DateTime.Now; });
            new ClassManager().SaveAllClass(classes);
        }

        private static void SaveRecord(long uid, DateTime time)
        {
            T_CreditCardRecordsData records = new T_CreditCardRecordsData();
            // Card type "2" with both flags "0" means every saved record counts as neither spoken
            // nor uploaded.
            Gui.Add<T_CreditCardRecordsData.T_CreditCardRecordsRow>(records.T_CreditCardRecords, r => { r.n_Time = time; r.n_UserID = uid; r.n_PhotoID = ""; r.n_CardType = "2"; r.s_Update = "0"; r.s_Speak = "0"; });
            new CreditCardManager().SaveCardRecords(records);
        }

        [Fact]
        public void UsersAreListedByTypeAndClassWithTheClassName()
        {
            new ClassManager().ClearAllClass();
            SaveClass(3, "大班");
            SaveUser(1, 3, "张三", 10);
            SaveUser(2, 3, "李老师", 0);
            Assert.True(File.Exists(Path.Combine(dir, "briviren.mdb")));

            // The arguments are class id then user type. Only the type-10 user comes back, with
            // the class name filled in from T_Class.
            T_UserData pupils = new UserManager().GetUserByClassID("3", "10");
            Assert.Equal(1L, pupils.T_User[0].uid);
            Assert.Equal("大班", pupils.T_User[0].classname);
            Assert.Equal(2, new ClassManager().GetAllClass().T_Class.Rows.Count);

            // ClearAllUser("10") removes only type-10 users, leaving teacher 2 as the first row.
            new UserManager().ClearAllUser("10");
            Assert.Equal(2L, new UserManager().GetUserBySQL("select * from T_User").T_User[0].uid);
        }

        [Fact]
        public void FacilitiesByTypeNoteAndIP()
        {
            T_FacilitiesData data = new T_FacilitiesData();
            Gui.Add<T_FacilitiesData.T_FacilitiesRow>(data.T_Facilities, r => { r.n_FacilitiesID = 11; r.n_FacilitiesIP = "192.168.1.10"; r.n_FacilitiesType = "1"; r.n_Note = "未连接"; r.lasttime = DateTime.Now; });
            Gui.Add<T_FacilitiesData.T_FacilitiesRow>(data.T_Facilities, r => { r.n_FacilitiesID = 12; r.n_FacilitiesType = "4"; r.lasttime = DateTime.Now; });
            Gui.Add<T_FacilitiesData.T_FacilitiesRow>(data.T_Facilities, r => { r.n_FacilitiesID = 13; r.n_FacilitiesType = "2"; r.lasttime = DateTime.Now; });
            FacilitiesManager manager = new FacilitiesManager();
            manager.SaveFacilities(data);

            Assert.Equal(2, manager.GetFacilitiesByType("1").T_Facilities.Rows.Count);
            // The note is set by device number 11. UpdateTimeByID stamps lasttime with the current
            // time, which is checked by date only.
            manager.UpdateFacilitiesNote(1, "11", "已连接");
            manager.UpdateTimeByID("11");
            T_FacilitiesData byIP = manager.GetFacilitiesByIP("192.168.1.10");
            Assert.Equal("已连接", byIP.T_Facilities[0].n_Note);
            Assert.Equal(DateTime.Today, byIP.T_Facilities[0].lasttime.Date);

            // n_ID is the database key, separate from the device number: GetFacilitiesByID takes
            // n_ID while GetFacilitiesByNO takes n_FacilitiesID.
            T_FacilitiesData byID = manager.GetFacilitiesByID(byIP.T_Facilities[0].n_ID.ToString());
            byID.T_Facilities[0].n_FacilitiesName = "大门";
            // Saving a row that was read back updates it. After one delete, two of the three
            // devices remain.
            manager.SaveFacilities(byID);
            Assert.Equal("大门", manager.GetFacilitiesByNO("11").T_Facilities[0].n_FacilitiesName);
            manager.DeleteFacilitiesByID(byID.T_Facilities[0].n_ID.ToString());
            Assert.Equal(2, manager.GetAllFacilities().T_Facilities.Rows.Count);
        }

        [Fact]
        public void FamilyMembersByCardUidAndTime()
        {
            FamilyMembersData data = new FamilyMembersData();
            // CardID is stored Obtanix-encrypted and cast to int.
            Gui.Add<FamilyMembersData.FamilyMembersRow>(data.FamilyMembers, r => { r.id = 5; r.uid = 1; r.ComId = 1; r.Username = "张三"; r.Pname = "张父"; r.CardID = Convert.ToInt32(CardPassWord.GetObtanixEncryptionCard(3000000001)); r.Mobile = "13800138000"; r.LastTime = new DateTime(2024, 1, 5); });
            FamilyMembersManager manager = new FamilyMembersManager();
            manager.SaveAllFamilyMembers(data);

            // A lookup with the Lbb encryption of the same card finds the row, because both
            // encryptions yield one stored value (see the last test).
            Assert.Equal(5L, manager.GetFamilyMembersByCardID(CardPassWord.GetLbbEncryptionCard(Convert.ToInt64("3000000001")).ToString()).FamilyMembers[0].id);
            Assert.Equal("张父", manager.GetFamilyMembersByUid("1").FamilyMembers[0].Pname);
            // Only rows with LastTime after the given date are returned: 5 January is after 31
            // December but not after 6 January.
            Assert.Equal(1, manager.GetAllFamilyMembersByTime("2023-12-31").FamilyMembers.Rows.Count);
            Assert.Equal(0, manager.GetAllFamilyMembersByTime("2024-01-06").FamilyMembers.Rows.Count);
            manager.DeleteFamilyMembersByID("5");
            Assert.Equal(0, manager.GetAllFamilyMembers().FamilyMembers.Rows.Count);
        }

        [Fact]
        public void CardRecordsInATimeWindowAndTheBackup()
        {
            SaveRecord(1, new DateTime(2023, 12, 31, 8, 0, 0));
            SaveRecord(1, new DateTime(2024, 1, 5, 8, 0, 0));
            CreditCardManager manager = new CreditCardManager();

            // The January window holds only the 5 January record.
            Assert.Equal(1, manager.GetCardRecordsByCount("1", "2024-01-01 00:00:00", "2024-01-31 23:59:59").T_CreditCardRecords.Rows.Count);
            // The month is taken from the given date, so 15 January counts the 5 January record.
            Assert.Equal(1, manager.GetMonthCountByUid("1", "2024-01-15").T_CreditCardRecords.Rows.Count);
            T_CreditCardRecordsData one = manager.GetByTime("2024-01-05 08:00:00", "1");
            // The record found by time and uid is changed and saved back, then read again to
            // confirm the update.
            one.T_CreditCardRecords[0].n_CardType = "1-11";
            manager.SaveCardRecords(one);
            Assert.Equal("1-11", manager.GetByTime("2024-01-05 08:00:00", "1").T_CreditCardRecords[0].n_CardType);

            // Records before 1 January are moved out: one record stays in the main table and one
            // row appears in BakCreditCardRecords. That table is counted through GetUserBySQL's
            // raw select.
            manager.BakCardRecordsByTime(new DateTime(2024, 1, 1));
            Assert.Equal(1, manager.GetCardRecordsByCount("1", "2000-01-01", "2100-01-01").T_CreditCardRecords.Rows.Count);
            Assert.Equal(1, new UserManager().GetUserBySQL("select * from BakCreditCardRecords").T_User.Rows.Count);
        }

        [Fact]
        public void CardRecordsAreSpokenAndUploadedOnce()
        {
            SaveClass(3, "大班");
            SaveUser(1, 3, "张三", 10);
            SaveRecord(1, DateTime.Now);
            CreditCardManager manager = new CreditCardManager();

            foreach (KaoQinData.kaoqinRow cc in manager.GetAllSpeakCreditCard().kaoqin)
            {
                // Each unannounced record is marked by its uid and time, after which none are
                // left.
                manager.UpdateSpeakCreditCard(cc.n_UserID.ToString(), cc.n_Time.ToString());
            }
            Assert.Equal(0, manager.GetAllSpeakCreditCard().kaoqin.Rows.Count);

            KaoQinData upload = manager.GetAllSynCreditCard();
            // The upload read joins in the user's name.
            Assert.Equal("张三", upload.kaoqin[0].username);
            // A swipe stored after the read was not sent, so it is not marked and waits its turn.
            SaveRecord(1, DateTime.Now.AddMinutes(1));
            manager.UpdateSynCreditCard(upload);
            Assert.Equal(1, manager.GetAllSynCreditCard().kaoqin.Rows.Count);
        }

        [Fact]
        public void CompanyReadsBackWithItsPowerTime()
        {
            T_CompanyData data = new T_CompanyData();
            // The apostrophe in the name checks quoting, and the power time carries a time-of-day
            // that must survive the round trip.
            Gui.Add<T_CompanyData.T_CompanyRow>(data.T_Company, r => { r.ComID = 1; r.ComName = "O'Neil幼儿园"; r.password = "p"; r.n_PowerTime = new DateTime(2030, 6, 1, 12, 0, 0); r.UrlType = "1"; });
            // The table is cleared first so GetCompany's first row is the one saved here.
            new CompanyManager().ClearAllCompany();
            new CompanyManager().SaveAllCompany(data);

            T_CompanyData read = new CompanyManager().GetCompany();
            Assert.Equal(new DateTime(2030, 6, 1, 12, 0, 0), read.T_Company[0].n_PowerTime);
            Assert.Equal("O'Neil幼儿园", read.T_Company[0].ComName);
        }

        [Fact]
        public void DoorRulesAssignmentsAndAttendanceWindows()
        {
            T_MjgzData rules = new T_MjgzData();
            Gui.Add<T_MjgzData.T_MjgzRow>(rules.T_Mjgz, r => { r.bh = 1; r.mc = "规则1"; r.gz1 = "a"; r.gz2 = ""; });
            MjgzManager mjgz = new MjgzManager();
            mjgz.SaveMjgz(rules);
            // A rule read back by number and saved with gz2 changed updates it rather than adding
            // a second rule.
            T_MjgzData rule = mjgz.GetMjgzByNo("1");
            rule.T_Mjgz[0].gz2 = "b";
            mjgz.SaveMjgz(rule);
            Assert.Equal("b", mjgz.GetAllMjgz().T_Mjgz[0].gz2);
            mjgz.DeleteByNo("1");
            Assert.Equal(0, mjgz.GetAllMjgz().T_Mjgz.Rows.Count);

            T_MjData mj = new T_MjData();
            Gui.Add<T_MjData.T_MjRow>(mj.T_Mj, r => { r.uid = 5; r.sbid = 11; r.mjid = 1; });
            new MjManager().SaveMj(mj);
            // The assignment is found by uid then device id, and deleted with the same pair.
            Assert.Equal(1, new MjManager().GetMjByUid("5", "11").T_Mj[0].mjid);
            new MjManager().DeleteMjBySbidAndUid("5", "11");
            Assert.Equal(0, new MjManager().GetMjByUid("5", "11").T_Mj.Rows.Count);

            T_CheckWorkData windows = new T_CheckWorkData();
            Gui.Add<T_CheckWorkData.T_CheckWorkRow>(windows.T_CheckWork, r => { r.amFrist = "07:00"; r.amLast = "09:00"; r.pmFrist = "16:00"; r.pmLast = "18:00"; r.type = "0"; });
            // The table is cleared before saving so index 0 is this row, and cleared again to show
            // it empties.
            new CheckWorkManager().ClearCheckWord();
            new CheckWorkManager().SaveCheckWord(windows);
            Assert.Equal("0", new CheckWorkManager().GetAllCheckWordData().T_CheckWork[0].type);
            new CheckWorkManager().ClearCheckWord();
            Assert.Equal(0, new CheckWorkManager().GetAllCheckWordData().T_CheckWork.Rows.Count);
        }

        [Fact]
        public void PhotosAndSpeakerClasses()
        {
            PhotoData photo = new PhotoData();
            Gui.Add<PhotoData.T_PhotoRow>(photo.T_Photo, r => { r.n_uid = "7"; r.n_BabyName = "张三"; r.n_GuanXi = "父亲"; r.n_PhotoName = "p.jpg"; r.n_PhotoUrl = "a"; });
            PhotoManager photos = new PhotoManager();
            photos.SavePhoto(photo);
            // The lookup uses uid, photo name and relation. The one-argument overload used below
            // matches on uid alone.
            PhotoData found = photos.GetPhotoByUid("7", "p.jpg", "父亲");
            found.T_Photo[0].n_PhotoUrl = "b";
            photos.SavePhoto(found);
            Assert.Equal("b", photos.GetPhotoByUid("7").T_Photo[0].n_PhotoUrl);
            photos.DeletePhotoByid(found.T_Photo[0]["n_ID"].ToString());
            Assert.Equal(0, photos.GetPhotoByUid("7").T_Photo.Rows.Count);

            T_SpeakClassData speak = new T_SpeakClassData();
            Gui.Add<T_SpeakClassData.T_SpeakClassRow>(speak.T_SpeakClass, r => { r.n_ClassID = 3; r.n_ClassName = "大班"; r.n_ClassIP = "192.168.1.20"; r.n_Note = "备注"; });
            SpeakClassManager speakers = new SpeakClassManager();
            speakers.SaveSpeakClass(speak);
            T_SpeakClassData one = speakers.GetSpeakClassByID("3");
            one.T_SpeakClass[0].n_ClassIP = "192.168.1.21";
            speakers.SaveSpeakClass(one);
            Assert.Equal("192.168.1.21", speakers.GetAllSpeakClass().T_SpeakClass[0].n_ClassIP);
            speakers.DeleteByClassID("3");
            Assert.Equal(0, speakers.GetAllSpeakClass().T_SpeakClass.Rows.Count);
        }

        [Fact]
        public void MonthlyCardCountsByClassNameAndID()
        {
            UserCardCountData data = new UserCardCountData();
            // The apostrophe in the name and the month "2024-01" are what the searches below match
            // on.
            Gui.Add<UserCardCountData.UserCardCountRow>(data.UserCardCount, r => { r.id = 1; r.comid = 1; r.userid = 1; r.username = "O'Brien"; r.monthday = "2024-01"; r.classid = 3; r.usertype = 10; r.chuqinlv = "90%"; });
            UserCardCountManager manager = new UserCardCountManager();
            manager.SaveUserCardCount(data);

            // The arguments are month, name part, user type and class. A partial name containing a
            // quote still matches, and "all" covers every class.
            Assert.Equal(1, manager.GetUserCardCountService("2024-01", "O'B", "10", "all").UserCardCount.Rows.Count);
            // Class 4 has no counts, while class 3 returns the updated row.
            Assert.Equal(0, manager.GetUserCardCountService("2024-01", "", "10", "4").UserCardCount.Rows.Count);
            UserCardCountData one = manager.GetUserCardCountByID("1");
            one.UserCardCount[0].chuqincount = 20;
            manager.SaveUserCardCount(one);
            Assert.Equal(20, manager.GetUserCardCountService("2024-01", "", "10", "3").UserCardCount[0].chuqincount);
        }

        [Fact]
        public void NonNumberIdsAndQuotesMatchNothing()
        {
            SaveUser(1, 3, "张三", 10);
            // Text that is not a number deletes nothing, so the user is still counted below.
            new UserManager().DeleteUserByID("1 or 1=1");
            Assert.Equal(0, new FacilitiesManager().GetFacilitiesByID("abc").T_Facilities.Rows.Count);
            // An IP containing quotes is matched as plain text and finds nothing.
            Assert.Equal(0, new FacilitiesManager().GetFacilitiesByIP("x' or '1'='1").T_Facilities.Rows.Count);
            Assert.Equal(1, new UserManager().GetUserBySQL("select * from T_User").T_User.Rows.Count);
        }

        [Fact]
        public void CardNumbersRoundTripAndMeetInOneStoredValue()
        {
            long card = 3000000001;
            // The encrypted card must fit an int, the form FamilyMembers stores.
            int stored = Convert.ToInt32(CardPassWord.GetObtanixEncryptionCard(card));
            Assert.Equal(card, CardPassWord.GetObtanixDecryptCard(stored));
            Assert.Equal(card, CardPassWord.GetLbbDecryptCard(CardPassWord.GetLbbEncryptionCard(card)));
            // Zero encrypts to zero.
            Assert.Equal(0, CardPassWord.GetObtanixEncryptionCard(0));

            // The WG34 form the gate sends differs from the raw card number. Converting it back
            // with GetStringByWG34 and encrypting it either way gives the stored value, which is
            // why a gate swipe finds the family row.
            long gate = Convert.ToInt64(CardPassWord.GetWG34CardID(CardPassWord.GetObtanixDecryptCard(stored)));
            Assert.NotEqual(card, gate);
            Assert.Equal(stored, CardPassWord.GetLbbEncryptionCard(Convert.ToInt64(CardPassWord.GetStringByWG34(gate))));
            Assert.Equal(stored, CardPassWord.GetObtanixEncryptionCard(Convert.ToInt64(CardPassWord.GetStringByWG34(gate))));
        }
    }
}

/*
 * Drives a channel device from the form's channel tab and stores attendance settings. Each device
 * handler takes the device ID from the selected dgvTDSB row and sends one probe command through
 * wpo.udp_comm. An empty reply counts as failure; otherwise the handler goes on to write member
 * cards, write access rules or read swipe records. Member cards are written by WriteTD on a worker
 * thread, while a modal ShowRate dialog blocks the caller until ShowRate.message1 becomes 1.
 * btnTDZY_Click runs the probe, write, rules and read steps in order, then sets the clock and
 * parameters. timer9 polls the message and message2 flags that ShowRate1 sets and binds the sorted
 * T_ShowUser data to one of two grids.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using SafeBodyguard.BLL;
using SafeBodyguard.Models;
using SafeBodyguard.Models.INI;
using SafeBodyguard.Models.Data;
using System.Threading;

namespace SafeBodyguard
{
    public partial class Main1 : Form
    {
        #region 定义变量和委托
        /// <summary>
        /// Status text goes through this delegate and this.Invoke so that ShowTDText always runs on
        /// the form's thread. From a UI handler the call runs synchronously; from WriteTD it is
        /// marshalled across from the worker thread.
        /// </summary>
        public delegate void ShowTDTextDelegate(string text);
        #endregion

        #region 通道信息
        /// <summary>
        /// 通道管理连接测试按钮
        /// </summary>
        private void btnTDSBLJ_Click(object sender, EventArgs e)
        {
            // Any exception in the outer body ends up in a message box prefixed with the handler
            // name, so a failed device call never escapes the click event.
            try
            {
                string facilitiesName = "";
                string facilitiesID = "";
                try
                {
                    // SelectedRows[0] throws when no row is selected, and a null cell throws on
                    // ToString. Either case turns into a prompt and returns before any device
                    // traffic.
                    facilitiesID = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesID1"].Value.ToString();
                    facilitiesName = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesName1"].Value.ToString();
                }
                catch (Exception ex) { MessageBox.Show("请选择要连接的设备！", "提示"); return; }

                ShowTDTextDelegate showDelegate = new ShowTDTextDelegate(ShowTDText);
                this.Invoke(showDelegate, "正在检测通道设备连接状态请稍等。。");
                string indata = "";
                long deviceNo = Convert.ToInt64(facilitiesID);
                // The fixed code plus a three-byte zero field is the same probe that every handler
                // in this file sends to test whether the device answers.
                string TestCommand = wpo.CreateBstrCommand(deviceNo, "8110" + wpo.NumToStrHex(0, 3));
                // udp_comm returns the reply as a hex string, and an empty string is the only
                // thing treated as failure here, for any cause.
                string out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                if (out_hex == "")
                {
                    // The status text stored through UpdateFacilitiesNote is what the grid shows
                    // after it is refilled below.
                    new FacilitiesManager().UpdateFacilitiesNote(1, facilitiesID, "未连接");
                    this.Invoke(showDelegate, facilitiesName + "设备连接失败！");
                }
                else
                {
                    new FacilitiesManager().UpdateFacilitiesNote(1, facilitiesID, "已连接");
                    this.Invoke(showDelegate, facilitiesName + "设备连接成功！");
                }
                this.Invoke(showDelegate, "检测完毕！");
                // The tab switch and the rebinding to type "3" facilities refresh the displayed
                // status. The row index tdxzid is then selected again, and an index that is out of
                // range is ignored.
                tabControl1.SelectedIndex = 4;
                dgvTDSB.DataSource = new FacilitiesManager().GetFacilitiesByType("3").T_Facilities;
                try
                { dgvTDSB.Rows[tdxzid].Selected = true; }
                catch (Exception ex)
                { }

            }
            catch (Exception ex)
            {
                MessageBox.Show("btnTDSBLJ_Click" + ex.Message);
            }
        }

        /// <summary>
        /// 通道管理写入按钮
        /// </summary>
        private void btnTDSBXR_Click(object sender, EventArgs e)
        {
            // Probes the device, runs WriteTD behind a modal progress dialog, probes again, and
            // reports success only if the second probe answers.
            try
            {
                string facilitiesName = "";
                string facilitiesID = "";
                try
                {
                    facilitiesID = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesID1"].Value.ToString();
                    facilitiesName = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesName1"].Value.ToString();
                }
                catch (Exception ex) { MessageBox.Show("请选择要写入的设备！", "提示"); return; }
                ShowTDTextDelegate showDelegate = new ShowTDTextDelegate(ShowTDText);
                this.Invoke(showDelegate, "正在查找考勤卡数据数据请稍等。。");
                // countConsum counts all member rows, but WriteTD sends only rows with a non-zero
                // CardID. The number in the final message is this total, not the number of records
                // sent.
                FamilyMembersData allConsum = new FamilyMembersManager().GetAllFamilyMembers();
                int countConsum = allConsum.FamilyMembers.Rows.Count;
                this.Invoke(showDelegate, "共有" + countConsum + "条数据需要写入，数据正在写入中。。");
                #region 写入数据
                string indata = "";

                long deviceNo = Convert.ToInt64(facilitiesID);
                string TestCommand = wpo.CreateBstrCommand(deviceNo, "8110" + wpo.NumToStrHex(0, 3));//发送IC卡考勤
                string out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                // A failed first probe returns before the worker thread starts, so no progress
                // dialog appears.
                if (out_hex == "")
                {
                    this.Invoke(showDelegate, facilitiesName + "设备连接失败，数据写入失败！");
                    return;
                }

                // WriteTD runs on its own thread while ShowDialog below blocks this handler;
                // WriteTD sets ShowRate.message1 to 1 when it finishes. The flag is reset to 0
                // before the thread starts: a value left at 1 from an earlier run would close the
                // dialog at once, and a reset after the start could overwrite WriteTD's 1.
                ShowRate.message1 = 0;
                Thread c = new Thread(new ThreadStart(WriteTD));
                c.Start();
                // ShowDialog blocks here until the dialog closes. WriteTD reads the selected grid
                // row on its own, so the selection at this moment decides which device it writes
                // to.
                ShowRate f = new ShowRate();
                f.ShowDialog();

                // addtdcard is the progress counter that WriteTD incremented; it is cleared once
                // the dialog has closed.
                addtdcard = 0;

                // The second probe checks that the device still answers after the bulk write. Only
                // then is the count reported and UpdateFamilyMembers called.
                TestCommand = wpo.CreateBstrCommand(deviceNo, "8110" + wpo.NumToStrHex(0, 3));//发送IC卡考勤
                out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                if (out_hex == "")
                {
                    this.Invoke(showDelegate, facilitiesName + "连接失败，信息导入失败!");
                    return;
                }
                else
                {
                    this.Invoke(showDelegate, facilitiesName + "信息导入成功，共导入" + countConsum + "条信息！");
                    new FamilyMembersManager().UpdateFamilyMembers();
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnTDSBXR_Click" + ex.Message);
            }


        }
        /// <summary>
        /// 通道考勤写入线程
        /// </summary>
        public void WriteTD()
        {
            // The worker body reads the device ID, sends a clear command and a clock adjustment,
            // and then sends one card record per member with a non-zero CardID. When rbSM is
            // checked it sends a second pass of records. The finally block always releases the
            // progress dialog.
            try
            {
                string facilitiesName = "";
                string facilitiesID = "";
                try
                {
                    facilitiesID = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesID1"].Value.ToString();
                    facilitiesName = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesName1"].Value.ToString();
                }
                catch (Exception ex) { return; }
                ShowTDTextDelegate showDelegate = new ShowTDTextDelegate(ShowTDText);

                #region 定义设置
                string indata = "";

                long deviceNo = Convert.ToInt64(facilitiesID);
                FamilyMembersData allConsum = new FamilyMembersManager().GetAllFamilyMembers();
                // addtdcard is a form field shared with the UI thread; it is reset here so that
                // the progress messages count from 1.
                addtdcard = 0;
                long plus = 0;
                long card = 0;
                string TestCommand1 = "";
                // time is the record slot sent as a two-byte field and is never reset. With three
                // carded members, the first pass uses slots 1, 2 and 3, and the second pass uses
                // 4, 5 and 6 instead of overwriting them.
                long time = 1;
                // The replies to the clear and clock commands are not checked; record writing goes
                // ahead either way.
                string TestCommand = wpo.CreateBstrCommand(deviceNo, "9310");//清除设备积存卡数据
                string out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                #region 设置设备时间
                TestCommand = wpo.CreateBstrCommandOfAdjustClockByPCTime(deviceNo);
                out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                #endregion

                #region 写入部分用户
                foreach (FamilyMembersData.FamilyMembersRow allInfo in allConsum.FamilyMembers.Rows)
                {
                    // Members whose CardID is 0 are skipped and do not use a slot number.
                    if (allInfo.CardID != 0 && allInfo.CardID != 0)
                    {

                        // The stored CardID goes through GetObtanixDecryptCard and then
                        // GetWG34CardID. btnTDDQ_Click reverses this with GetStringByWG34 and
                        // GetObtanixEncryptionCard to find the member again.
                        card = CardPassWord.GetObtanixDecryptCard(allInfo.CardID);
                        card = CardPassWord.GetWG34CardID(card);
                        TestCommand1 = "";

                        // The record payload is built in a fixed order: card hex, a one-byte value
                        // plus+1 (1 in this pass), two dates, a one-byte rule number, a three-byte
                        // fixed number and four zero bytes.
                        TestCommand1 = wpo.CardToStrHex(card);
                        TestCommand1 += wpo.NumToStrHex(plus + 1, 1);
                        TestCommand1 += wpo.MSDateYmdToWCDateYmd("2007-8-14");
                        TestCommand1 += wpo.MSDateYmdToWCDateYmd("2020-12-31");
                        // The one-byte rule number comes from the first T_Mj row for this member
                        // and device. When there is no row, the fixed value 88 is used, which is
                        // the same index that btnTDMJGZ_Click writes its default rule to.
                        T_MjData consumByID1 = new MjManager().GetMjByUid(allInfo.id.ToString(), facilitiesID);
                        if (consumByID1.T_Mj.Rows.Count != 0)
                        {
                            TestCommand1 += wpo.NumToStrHex(Convert.ToInt64(consumByID1.T_Mj[0].mjid), 1);
                        }
                        else
                        { TestCommand1 += wpo.NumToStrHex(88, 1); }
                        TestCommand1 += wpo.NumToStrHex(123456, 3);
                        TestCommand1 += wpo.NumToStrHex(0, 4);

                        TestCommand = wpo.CreateBstrCommand(deviceNo, "9B10" + wpo.NumToStrHex(time, 2) + TestCommand1);//写入一条卡数据
                        // Each record's reply is ignored, so one failed send does not stop the
                        // loop or the counter.
                        out_hex = wpo.udp_comm(TestCommand, indata, 60000);

                        #region 写入部分用户
                        time++;
                        addtdcard++;
                        // Only the first pass posts a progress line per record; the second pass
                        // just counts.
                        this.Invoke(showDelegate, "正在写入第" + addtdcard + "条数据。");
                        #endregion
                    }


                }
                #endregion

                // rbSM is read from this worker thread. When it is checked, every carded member is
                // sent again with plus+2, that is 2, in the same position, using the following
                // slots.
                if (rbSM.Checked == true)
                {
                    #region 写入扫描
                    plus = 0;
                    card = 0;
                    TestCommand1 = "";
                    // addtdcard restarts for the second pass, but time keeps counting from where
                    // the first pass stopped.
                    addtdcard = 0;
                    foreach (FamilyMembersData.FamilyMembersRow allInfo in allConsum.FamilyMembers.Rows)
                    {
                        if (allInfo.CardID != 0 && allInfo.CardID != 0)
                        {
                            card = CardPassWord.GetObtanixDecryptCard(allInfo.CardID);
                            card = CardPassWord.GetWG34CardID(card);
                            TestCommand1 = "";

                            TestCommand1 = wpo.CardToStrHex(card);
                            TestCommand1 += wpo.NumToStrHex(plus + 2, 1);
                            TestCommand1 += wpo.MSDateYmdToWCDateYmd("2007-8-14");
                            TestCommand1 += wpo.MSDateYmdToWCDateYmd("2020-12-31");
                            T_MjData consumByID1 = new MjManager().GetMjByUid(allInfo.id.ToString(), facilitiesID);
                            if (consumByID1.T_Mj.Rows.Count != 0)
                            {
                                TestCommand1 += wpo.NumToStrHex(Convert.ToInt64(consumByID1.T_Mj[0].mjid), 1);
                            }
                            else
                            { TestCommand1 += wpo.NumToStrHex(88, 1); }
                            TestCommand1 += wpo.NumToStrHex(123456, 3);
                            TestCommand1 += wpo.NumToStrHex(0, 4);
                            TestCommand = wpo.CreateBstrCommand(deviceNo, "9B10" + wpo.NumToStrHex(time, 2) + TestCommand1);//写入一条卡数据
                            out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                            #region 写入部分用户

                            time++;
                            addtdcard++;
                            #endregion
                        }

                    }
                    #endregion

                }
                #endregion
            }
            catch (Exception ex)
            {
                // Failures are written to the log at errorpath instead of being shown, because
                // this code runs off the UI thread behind the modal dialog.
                ReadAndWrite.WriteError(errorpath, "WriteTD:" + ex.Message);
            }
            finally
            {
                // Setting message1 to 1 tells the ShowRate dialog that writing is done; it also
                // runs when the write failed or found no row.
                ShowRate.message1 = 1;
            }
        }
        /// <summary>
        /// 通道门禁规则
        /// </summary>
        private void btnTDMJGZ_Click(object sender, EventArgs e)
        {
            // This handler has no outer try, so an exception from Convert.ToInt64 or a device call
            // leaves the method, including when btnTDZY_Click calls it.
            string facilitiesName = "";
            // facilitiesName is never assigned here, so an empty string is passed as udp_comm's
            // second argument, just as the other handlers pass indata.
            string facilitiesID = "";
            try
            {
                facilitiesID = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesID1"].Value.ToString();
            }
            catch (Exception ex) { MessageBox.Show("请选择要写入的设备！", "提示"); return; }
            ShowTDTextDelegate showDelegate = new ShowTDTextDelegate(ShowTDText);
            this.Invoke(showDelegate, "正在查找考勤卡数据数据请稍等。。");
            #region 写入数据
            long deviceNo = Convert.ToInt64(facilitiesID);
            string TestCommand1 = "";
            TestCommand1 = "";
            // A default rule is first written to index 88, the same fallback that WriteTD uses.
            // Whether this send gets a reply decides if the stored rules are written at all.
            TestCommand1 +="7F";
            TestCommand1 += wpo.NumToStrHex(0, 1);
            TestCommand1 += wpo.NumToStrHex(0, 2);
            TestCommand1 += wpo.MSDateHmsToWCDateHms("00:00:00");
            TestCommand1 += wpo.MSDateHmsToWCDateHms("00:00:01");
            TestCommand1 += wpo.MSDateHmsToWCDateHms("00:00:01");
            TestCommand1 += wpo.MSDateHmsToWCDateHms("00:00:02");
            TestCommand1 += wpo.MSDateHmsToWCDateHms("00:00:02");
            TestCommand1 += wpo.MSDateHmsToWCDateHms("00:00:03");
            TestCommand1 += wpo.MSDateYmdToWCDateYmd("2012-3-1");
            TestCommand1 += wpo.MSDateYmdToWCDateYmd("2020-10-10");
            TestCommand1 += wpo.NumToStrHex(0, 4);
            string TestCommand = wpo.CreateBstrCommand(deviceNo, "9710" + wpo.NumToStrHex(Convert.ToInt64(88), 2) + TestCommand1);
            string out_hex = wpo.udp_comm(TestCommand, facilitiesName, 60000);
            if (out_hex != "")
            {
                // Each T_Mjgz row starts from default times and dates. Each of gz1 to gz3 is used
                // only when it splits into exactly 11 comma fields; any other string keeps the
                // defaults.
                T_MjgzData allConsum = new MjgzManager().GetAllMjgz();
                foreach (T_MjgzData.T_MjgzRow allInfo in allConsum.T_Mjgz.Rows)
                {

                    string TestCommand11 = "00:00:00";
                    string TestCommand12 = "00:00:01";
                    string TestCommand21 = "23:59:00";
                    string TestCommand22 = "23:59:01";
                    string TestCommand31 = "23:59:58";
                    string TestCommand32 = "23:59:59";
                    string Testdate1 = "2011-08-01";
                    string Testdate2 = "2020-12-31";
                    string week = "7F";
                    if (allInfo.gz1 != "")
                    {
                        string[] str1 = allInfo.gz1.Split(',');
                        if (str1.Length == 11)
                        {
                            Testdate1 = str1[0];
                            Testdate2 = str1[1];
                            // Only gz1 sets the dates (fields 0 and 1) and the week value: field 7
                            // equal to "7" gives "7F", and anything else gives "1F". For example,
                            // gz1 "d1,d2,x,x,x,x,x,5,08:00:00,09:00:00,x" gives dates d1 and d2,
                            // week "1F" and times 08:00:00 and 09:00:00.
                            if (str1[7] == "7")
                            { week = "7F"; }
                            else { week = "1F"; }
                            TestCommand11 = str1[8];
                            TestCommand12 = str1[9];
                        }
                    }
                    if (allInfo.gz2 != "")
                    {
                        string[] str2 = allInfo.gz2.Split(',');
                        if (str2.Length == 11)
                        {
                            // gz2 and gz3 supply only their own pair of times from fields 8 and 9.
                            TestCommand21 = str2[8];
                            TestCommand22 = str2[9];
                        }
                    }
                    if (allInfo.gz3 != "")
                    {
                        string[] str3 = allInfo.gz3.Split(',');
                        if (str3.Length == 11)
                        {
                            TestCommand31 = str3[8];
                            TestCommand32 = str3[9];
                        }
                    }
                    TestCommand1 = "";
                    TestCommand1 += week;
                    TestCommand1 += wpo.NumToStrHex(0, 1);
                    TestCommand1 += wpo.NumToStrHex(0, 2);
                    TestCommand1 += wpo.MSDateHmsToWCDateHms(TestCommand11);
                    TestCommand1 += wpo.MSDateHmsToWCDateHms(TestCommand12);
                    TestCommand1 += wpo.MSDateHmsToWCDateHms(TestCommand21);
                    TestCommand1 += wpo.MSDateHmsToWCDateHms(TestCommand22);
                    TestCommand1 += wpo.MSDateHmsToWCDateHms(TestCommand31);
                    TestCommand1 += wpo.MSDateHmsToWCDateHms(TestCommand32);
                    TestCommand1 += wpo.MSDateYmdToWCDateYmd(Testdate1);
                    TestCommand1 += wpo.MSDateYmdToWCDateYmd(Testdate2);
                    TestCommand1 += wpo.NumToStrHex(0, 4);
                    // Each rule is written to the index taken from allInfo.bh as a two-byte field.
                    // The per-rule replies are not checked, so the success message depends only on
                    // the default-rule send.
                    TestCommand = wpo.CreateBstrCommand(deviceNo, "9710" + wpo.NumToStrHex(Convert.ToInt64(allInfo.bh), 2) + TestCommand1);
                    out_hex = wpo.udp_comm(TestCommand, facilitiesName, 60000);
                }
                this.Invoke(showDelegate, "数据写入完毕，门禁信息写入成功！");
            }
            else
            {
                this.Invoke(showDelegate, "连接设备失败，门禁信息写入失败！");
                return;
            }

            #endregion
        }
        /// <summary>
        /// Appends a line, then moves the caret to the end and scrolls so that the newest line
        /// stays visible. It touches the control, so callers go through ShowTDTextDelegate.
        /// </summary>
        private void ShowTDText(string text)
        {
            tbTDText.Text += text + System.Environment.NewLine;
            tbTDText.Focus();
            tbTDText.Select(tbTDText.TextLength, 0);
            tbTDText.ScrollToCaret();
        }
        /// <summary>
        /// 读取通道数据
        /// </summary>
        private void btnTDDQ_Click(object sender, EventArgs e)
        {

            // Reads swipe records from the device one index at a time, matches each card to a
            // family member and saves the matched records as T_CreditCardRecords rows.
            try
            {
                string facilitiesName = "";
                string facilitiesID = "";
                try
                {
                    facilitiesID = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesID1"].Value.ToString();
                    facilitiesName = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesName1"].Value.ToString();
                }
                catch (Exception ex) { MessageBox.Show("请选择要读取的设备！", "提示"); return; }
                ShowTDTextDelegate showDelegate = new ShowTDTextDelegate(ShowTDText);
                this.Invoke(showDelegate, "正在读取通道信息数据请稍等。。");
                #region 读取通道数据
                string indata = "";

                long deviceNo = Convert.ToInt64(facilitiesID);
                string TestCommand = wpo.CreateBstrCommand(deviceNo, "8110" + wpo.NumToStrHex(0, 3));//发送IC卡考勤
                string out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                if (out_hex == "")
                {
                    this.Invoke(showDelegate, facilitiesName + "设备连接失败，数据读取失败！");
                    return;
                }
                T_CreditCardRecordsData allConsum = new T_CreditCardRecordsData();
                string indata1 = "";
                string TestCommand1 = "";
                // Records are requested from index 1 upward until a reply is empty or has no card
                // or time. With three stored records, indexes 1 to 3 return data, index 4 breaks
                // the loop, and surplus ends at 4.
                int surplus = 1;

                int timecount = 0;
                for (surplus = 1; ; surplus++)
                {
                    TestCommand1 = wpo.CreateBstrCommand(deviceNo, "8D10" + wpo.NumToStrHex(surplus, 4));//发送IC卡考勤
                    indata1 = wpo.udp_comm(TestCommand1, indata, 60000);
                    if (indata1 == "")
                    { break; }
                    long cardID = 0;
                    long ti = 0;
                    string oldcard = "";
                    // GetSwipeDateFromRunInfo fills cardID and ti through ref and returns the
                    // swipe time text. A zero card or an empty time also ends the loop.
                    string swipeTime = wpo.GetSwipeDateFromRunInfo(indata1, ref cardID, ref ti);
                    if (cardID != 0 && swipeTime != "")
                    {
                        try
                        {
                            // Logging is wrapped so that a failure there is swallowed.
                            // GetStringByWG34 is called again outside this try, and a throw there
                            // goes to the outer catch.
                            ReadAndWrite.Write("返回:" + cardID);
                            ReadAndWrite.Write("维根解密:" + CardPassWord.GetStringByWG34(cardID));
                        }
                        catch (Exception ex)
                        {
                        }
                        // oldcard is declared again inside the loop, so it is always empty at
                        // this point; any record whose WG34 text is not empty is counted and
                        // looked up.
                        if (CardPassWord.GetStringByWG34(cardID) != oldcard)
                        {
                            // timecount counts every record that reaches this point, including
                            // cards with no matching member, so the reported total can be higher
                            // than the number of saved rows.
                            timecount++;

                            oldcard = CardPassWord.GetStringByWG34(cardID);
                            // The WG34 text is parsed as a number and encrypted again to match how
                            // CardID is stored. A non-numeric value throws and aborts the whole
                            // read before anything is saved.
                            FamilyMembersData consumByCardID = new FamilyMembersManager().GetFamilyMembersByCardID(CardPassWord.GetObtanixEncryptionCard(Convert.ToInt64(oldcard)).ToString());
                            if (consumByCardID.FamilyMembers.Rows.Count != 0)
                            {
                                // A matched record takes the swipe time and the uid of the first
                                // matching member, with card type "3" and both flags set to "0".
                                T_CreditCardRecordsData.T_CreditCardRecordsRow newRow = allConsum.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                                newRow.n_Time = Convert.ToDateTime(swipeTime);
                                newRow.n_UserID = consumByCardID.FamilyMembers[0].uid;
                                newRow.n_PhotoID = "";
                                newRow.n_CardType = "3";
                                newRow.s_Update = "0";
                                newRow.s_Speak = "0";
                                allConsum.T_CreditCardRecords.Rows.Add(newRow);
                            }

                        }


                    }
                    else
                    { break; }
                }
                // After the loop, surplus-1 is the last index that returned data (3 in the example
                // above), and it is sent to the device. This also happens when nothing was read,
                // with the value 0, and the reply is not checked.
                TestCommand1 = wpo.CreateBstrCommand(deviceNo, "8E10" + wpo.NumToStrHex(surplus - 1, 4));//发送IC卡考勤
                indata1 = wpo.udp_comm(TestCommand1, indata, 60000);
                // Rows are written only after the loop finishes, so an exception during reading
                // discards every record read so far.
                if (allConsum.T_CreditCardRecords.Rows.Count != 0)
                {
                    new CreditCardManager().SaveCardRecords(allConsum);
                }
                this.Invoke(showDelegate, facilitiesName + "信息读取完毕共" + timecount + "条记录！");
                new CreditCardManager().SaveCardRecords(allConsum);
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnTDDQ_Click" + ex.Message);
            }
        }
        /// <summary>
        /// 清除内容
        /// </summary>
        private void btnTDClear_Click(object sender, EventArgs e)
        {
            tbTDText.Text = "";
        }
        /// <summary>
        /// 通道一键自用
        /// </summary>
        private void btnTDZY_Click(object sender, EventArgs e)
        {
            // One-click setup: probes the device and stores its status, then writes members, rules
            // and records, and finally sets the clock and parameters. A failed probe here does not
            // stop the later steps, because each of them probes on its own.
            string facilitiesName = "";
            string facilitiesID = "";
            try
            {
                facilitiesID = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesID1"].Value.ToString();
                facilitiesName = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesName1"].Value.ToString();
            }
            catch (Exception ex) { MessageBox.Show("请选择要连接的设备！", "提示"); return; }

            try
            {

                ShowTDTextDelegate showDelegate = new ShowTDTextDelegate(ShowTDText);
                this.Invoke(showDelegate, "正在检测通道设备连接状态请稍等。。");
                string indata = "";
                long deviceNo = Convert.ToInt64(facilitiesID);
                string TestCommand = wpo.CreateBstrCommand(deviceNo, "8110" + wpo.NumToStrHex(0, 3));
                string out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                if (out_hex == "")
                {
                    new FacilitiesManager().UpdateFacilitiesNote(1, facilitiesID, "未连接");
                    this.Invoke(showDelegate, facilitiesName + "设备连接失败！");
                }
                else
                {
                    new FacilitiesManager().UpdateFacilitiesNote(1, facilitiesID, "已连接");
                    this.Invoke(showDelegate, facilitiesName + "设备连接成功！");
                }
                this.Invoke(showDelegate, "检测完毕！");


            }
            catch (Exception ex)
            {
                MessageBox.Show("btnTDSBLJ_Click" + ex.Message);
            }

            // These calls sit outside any try. btnTDSBXR_Click waits on its modal dialog, so rules
            // and reading start only after the card write has finished, and an exception from
            // btnTDMJGZ_Click leaves this handler.
            btnTDSBXR_Click(sender, e);
            btnTDMJGZ_Click(sender, e);
            btnTDDQ_Click(sender, e);

            #region 设置通道参数
            try
            {
                string facilitiesName1 = "";
                string facilitiesID1 = "";
                try
                {
                    facilitiesID1 = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesID1"].Value.ToString();
                    facilitiesName1 = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesName1"].Value.ToString();
                }
                catch (Exception ex) { MessageBox.Show("请选择要逐一操作的设备！", "提示"); return; }
                ShowTDTextDelegate showDelegate = new ShowTDTextDelegate(ShowTDText);
                this.Invoke(showDelegate, "正在校正通道设备时间请稍等。。");
                string indata = "";

                long deviceNo = Convert.ToInt64(facilitiesID1);
                string TestCommand = wpo.CreateBstrCommand(deviceNo, "8110" + wpo.NumToStrHex(0, 3));//发送IC卡考勤
                string out_hex = wpo.udp_comm(TestCommand, indata, 60000);
                // A failed probe returns here and skips the clock and parameter commands.
                if (out_hex == "")
                {
                    this.Invoke(showDelegate, facilitiesName1 + "设备连接失败，逐一操作失败！");
                    return;
                }

                // The reply to the clock command, kept in indata1, alone decides whether success
                // is reported. The replies to the parameter commands are ignored.
                string TestCommand1 = wpo.CreateBstrCommandOfAdjustClockByPCTime(Convert.ToInt64(facilitiesID1));
                string indata1 = wpo.udp_comm(TestCommand1, indata, 60000);

                string indata2 = "";
                string indata3 = "";
                string TestCommand2 = wpo.CreateBstrCommand(Convert.ToInt64(facilitiesID1), "8F100103");
                wpo.udp_comm(TestCommand2, indata2, 60000);
                // The second parameter command is sent only when rbSM is checked, the same option
                // that controls WriteTD's second pass.
                if (rbSM.Checked == true)
                {

                    string TestCommand3 = wpo.CreateBstrCommand(Convert.ToInt64(facilitiesID1), "8F100203");
                    wpo.udp_comm(TestCommand3, indata3, 60000);
                }
                if (indata1 != "")
                {
                    // The time shown is the PC's clock when the message is written, not a value
                    // read back from the device.
                    this.Invoke(showDelegate, facilitiesName1 + "设置成功！当前时间：" + DateTime.Now);
                }
                else
                {
                    this.Invoke(showDelegate, facilitiesName1 + "设置失败，请检查网络连接是否正常！");
                }
                this.Invoke(showDelegate, "设置完毕！");
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnTDZY_Click" + ex.Message);
            }
            #endregion
        }
        #endregion
        #region 常用设置
        /// <summary>
        /// 保存上下班设置
        /// </summary>
        private void btnBCCQSZ_Click(object sender, EventArgs e)
        {

            // The eight time pickers are saved as text in two T_CheckWork rows, type "0" for the
            // first set and "10" for the second.
            string amFrist = dtxsAmFrist.Text;
            string amLast = dtxsAmLast.Text;
            string pmFrist = dtxsPmFrist.Text;
            string pmLast = dtxsPmLast.Text;
            string jsamFrist = dtjsAmFrist.Text;
            string jsamLast = dtjsAmLast.Text;
            string jspmFrist = dtjsPmFrist.Text;
            string jspmLast = dtjsPmLast.Text;
            T_CheckWorkData Consum = new T_CheckWorkData();
            T_CheckWorkData.T_CheckWorkRow newRow = Consum.T_CheckWork.NewT_CheckWorkRow();
            newRow.amFrist = amFrist;
            newRow.amLast = amLast;
            newRow.pmFrist = pmFrist;
            newRow.pmLast = pmLast;
            newRow.type = "0";
            Consum.T_CheckWork.Rows.Add(newRow);
            T_CheckWorkData.T_CheckWorkRow newRow1 = Consum.T_CheckWork.NewT_CheckWorkRow();
            newRow1.amFrist = jsamFrist;
            newRow1.amLast = jsamLast;
            newRow1.pmFrist = jspmFrist;
            newRow1.pmLast = jspmLast;
            newRow1.type = "10";
            Consum.T_CheckWork.Rows.Add(newRow1);


            // Existing rows are cleared before the new pair is saved so that only one pair
            // remains. There is no try, so if saving throws after the clear, the table is left
            // empty.
            new CheckWorkManager().ClearCheckWord();
            new CheckWorkManager().SaveCheckWord(Consum);
            MessageBox.Show("保存成功！", "提示");
        }
        /// <summary>
        /// 保存读取时间设置
        /// </summary>
        private void btnBCDQSZ_Click(object sender, EventArgs e)
        {
            // The fields keep a leading space while the INI file under section "用户登录" stores the
            // trimmed text, so the two differ by that space.
            amsj = " " + dtAMSJ.Text;
            pmsj = " " + dtPMSJ.Text;
            ini.IniWriteValue("用户登录", "amsj", amsj.Trim());
            ini.IniWriteValue("用户登录", "pmsj", pmsj.Trim());
            MessageBox.Show("设置成功", "提示");
        }
        #endregion
        #region 进度条
        /// <summary>
        /// Resets message1 before the modal dialog opens so that a 1 left from an earlier run does
        /// not end it early. After it closes, messages 1 sets message, 2 sets message2, and any
        /// other value leaves both unchanged.
        /// </summary>
        public void ShowRate1()
        {
            ShowRate f = new ShowRate();
            ShowRate.message1 = 0;
            f.ShowDialog();

            if (messages == 1)
            {
                message2 = 0;
                message = 1;
            }
            if (messages == 2)
            {
                message = 0;
                message2 = 1;
            }
        }
        /// <summary>
        /// Polls the flags that ShowRate1 sets. The matching branch stops the timer, sorts
        /// T_ShowUser by usertime descending, copies the sorted view into a new table for the grid,
        /// and enables that grid's buttons.
        /// </summary>
        private void timer9_Tick(object sender, EventArgs e)
        {
            if (message == 1)
            {
                timer9.Stop();
                DataView dv = su.T_ShowUser.DefaultView;
                // Setting Sort on DefaultView changes the shared view of su.T_ShowUser, so the
                // sort stays in place after this handler.
                dv.Sort = "usertime desc";
                DataTable dt = dv.ToTable();
                dgvShowJS.DataSource = dt;
                btnJSfind.Enabled = true;
                btnJSDC.Enabled = true;
            }
            if (message2 == 1)
            {
                timer9.Stop();
                DataView dv = su.T_ShowUser.DefaultView;
                dv.Sort = "usertime desc";
                DataTable dt = dv.ToTable();
                dgvShowXS.DataSource = dt;
                btnXSFind.Enabled = true;
                btnXSDC.Enabled = true;
            }

        }
        #endregion

    }
}

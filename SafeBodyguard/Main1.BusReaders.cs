/*
 * Drives a serial-port card terminal through the axSPKQJ21 control and keeps the device lists in
 * two grids up to date. Each terminal handler reads the device number and port from the selected
 * dgvCZKQJ row, points the control's CommPort at that port and checks the terminal with MCU_SN.
 * Progress goes to tbCZText through ShowCZText, and errors go to errorpath through
 * ReadAndWrite.WriteError. Writing enrols each member card on the terminal. Reading and the live
 * swipe event turn cards into T_CreditCardRecords rows, matched to members by encrypted card. The
 * one-key handler runs check, write, read and a fixed settings list in that order, and the
 * remaining handlers add, change and delete the type 3 devices shown in dgvTDSB.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SafeBodyguard.BLL;
using SafeBodyguard.Models;
using SafeBodyguard.Models.Data;
using System.Net.NetworkInformation;
using garlezo;

namespace SafeBodyguard
{
    public partial class Main1 : Form
    {        
        /// <summary>
        /// Checks whether the selected terminal answers and stores the result in the device table:
        /// a null serial from MCU_SN stores 未连接 and any other value stores 已连接. The type 2 device
        /// list is then reloaded so the grid shows the new status.
        /// </summary>
        private void btnJCSB_Click(object sender, EventArgs e)
        {
            try
            {
                string port = "";
                try
                {
                    // Assigns the form-level id field rather than a local, so the chosen number
                    // stays set after the handler returns. An empty selection throws here and ends
                    // the handler with a prompt.
                    id = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesID"].Value.ToString(); 
                    port = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesPort"].Value.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("请选择要连接的设备！", "提示");
                    return;
                }
                // Control.Invoke runs ShowCZText on the form's thread and waits for it, so each
                // message is in the box before the next step starts.
                ShowCZTextDelegate show = new ShowCZTextDelegate(ShowCZText);
                this.Invoke(show, new object[] { "正在检测车载考勤机连接状态请稍等。。"});
                // Substring(3) drops the first three characters of the stored port, so a value
                // such as COM3 gives CommPort 3. A shorter or non-numeric value throws and is
                // logged by the outer catch.
                axSPKQJ21.CommPort = Convert.ToInt16(port.Substring(3));
                try
                {
                    // Only a null serial counts as a failed connection. If MCU_SN throws, the
                    // error is logged, the stored status is left as it was, and the grid is still
                    // reloaded below.
                    string sn = axSPKQJ21.MCU_SN(Convert.ToInt16(id));
                    if (sn == null)
                    {
                        new FacilitiesManager().UpdateFacilitiesNote(1, id, "未连接");
                        this.Invoke(show, new object[] { id + "号设备连接失败！" });
                    }
                    else
                    {
                        new FacilitiesManager().UpdateFacilitiesNote(1, id, "已连接");
                        this.Invoke(show, new object[] { id + "号设备连接成功！" });
                    }
                }
                catch (Exception ex)
                {
                    ReadAndWrite.WriteError(errorpath, "btnJCSB_Click:" + ex.Message);
                }
                // Pauses one second on the calling thread before the completion message and the
                // grid reload.
                System.Threading.Thread.Sleep(1000);

                this.Invoke(show, new object[] { "车载考勤机检测完毕！" });
                // Rebinding to freshly loaded type 2 devices shows the updated status. Row czxzid
                // is then selected again, and an index past the new rows is silently ignored.
                T_FacilitiesData data = new FacilitiesManager().GetFacilitiesByType("2");
                dgvCZKQJ.DataSource = data.T_Facilities;
                try
                {
                    dgvCZKQJ.Rows[czxzid].Selected = true;
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {ReadAndWrite.WriteError(errorpath, "btnJCSB_Click:"+ex.Message);
            }
        }
        
        /// <summary>
        /// Enrols member cards on the selected terminal. The local id here shadows the form's id
        /// field, so this handler leaves that field untouched.
        /// </summary>
        private void btnCZXR_Click(object sender, EventArgs e)
        {
            string port = "";
            string id = "";
            try
            {
                id = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesID"].Value.ToString();
                port = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesPort"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("请选择要写入的设备！", "提示");
                return;
            }
            ShowCZTextDelegate show = new ShowCZTextDelegate(ShowCZText);
            this.Invoke(show, new object[] { "正在检测车载考勤机连接状态请稍等。。" });
            try
            {
                axSPKQJ21.CommPort = Convert.ToInt16(port.Substring(3));
                // InitMachine runs before the connection check, so it is attempted even on a
                // terminal that then fails MCU_SN.
                axSPKQJ21.InitMachine(Convert.ToInt16(id), InitializeSort.InitAll, 1);
                try
                {
                    string sn = axSPKQJ21.MCU_SN(Convert.ToInt16(id));
                    if (sn == null)
                    {
                        this.Invoke(show, new object[] { id + "号设备连接失败，数据写入失败。。" });
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // A check that fails is a device that did not answer: nothing is written to it.
                    ReadAndWrite.WriteError(errorpath, "btnCZXR_Click:" + ex.Message);
                    this.Invoke(show, new object[] { id + "号设备连接失败，数据写入失败。。" });
                    return;
                }
                // j counts attempted enrolments and drives the progress messages. written counts
                // only the cards EnrolCard accepted and feeds the final message.
                int j = 0;
                int written = 0;
                this.Invoke(show, new object[] { "正在查找考勤卡数据数据请稍等。。" });
                FamilyMembersData MembersData = new FamilyMembersManager().GetAllFamilyMembers();
                #region 写入先关数据
                int dateNum = MembersData.FamilyMembers.Rows.Count;
                this.Invoke(show, new object[] { "共有" + dateNum + "条数据需要写入，数据正在写入中。。" });
                // An exception while handling any row leaves the loop for the outer catch. The
                // remaining members are then not written and the final count is not shown.
                foreach (FamilyMembersData.FamilyMembersRow row in MembersData.FamilyMembers.Rows)
                {
                    string username = row.Username;
                    string filterusername = "";
                    // Keeps each character of the name that does not occur in strs. For example,
                    // if strs held '#', the name A#B would be sent as AB.
                    for (int i = 0; i < username.Length; i++)
                    {
                        string c = username.Substring(i, 1);
                        if (strs.IndexOf(c) == -1)
                        {
                            filterusername += c;
                        } 
                    }
                    // Cards are stored encrypted and are decrypted before they are written to the
                    // terminal. The final message reports the number of successful writes.
                    if (axSPKQJ21.EnrolCard(Convert.ToInt16(id), CardPassWord.GetObtanixDecryptCard(row.CardID).ToString(), filterusername, 1, 1, 0))
                    { written++; }
                    else
                    {
                    }
                    j++;
                    // Progress appears only for more than ten rows, at each multiple of dateNum /
                    // 10, for at most ten steps. With 25 rows the step is 2, so messages appear at
                    // 2, 4 … 20 and none at 25. With ten rows or fewer only the start and final
                    // messages appear.
                    if (dateNum > 10)
                    {
                        if (j == dateNum / 10)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });

                        }
                        if (j == (dateNum / 10) * 2)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });
                        }
                        if (j == (dateNum / 10) * 3)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });
                        }
                        if (j == (dateNum / 10) * 4)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });
                        }
                        if (j == (dateNum / 10) * 5)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });

                        }
                        if (j == (dateNum / 10) * 6)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });
                        }
                        if (j == (dateNum / 10) * 7)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });
                        }
                        if (j == (dateNum / 10) * 8)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });
                        }
                        if (j == (dateNum / 10) * 9)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });
                        }
                        if (j == (dateNum / 10) * 10)
                        {
                            this.Invoke(show, new object[] { "数据正在写入中，已写入" + j + "条数据！" });
                        }
                    }
                }
                // Reports written rather than dateNum, so cards refused by the terminal show up as
                // a smaller total.
                this.Invoke(show, new object[] { "数据写入完毕，共写入" + written + "条数据！" });
                #endregion
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnCZXR_Click:" + ex.Message);
            }
        }

        /// <summary>
        /// Pulls the stored swipes from the selected terminal and turns each into a record for the
        /// member whose encrypted card matches. It then clears the terminal and saves the collected
        /// rows. A failed connection check returns before anything is read or saved.
        /// </summary>
        private void btnCZDQ_Click(object sender, EventArgs e)
        {
            try
            {
                string port = "";
                string id = "";
                try
                {
                    id = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesID"].Value.ToString();
                    port = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesPort"].Value.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("请选择要读取的设备！", "提示");
                    return;
                }
                ShowCZTextDelegate show = new ShowCZTextDelegate(ShowCZText);
                axSPKQJ21.CommPort = Convert.ToInt16(port.Substring(3));
                try
                {
                    string sn = axSPKQJ21.MCU_SN(Convert.ToInt16(id));
                    if (sn == null)
                    {
                        this.Invoke(show, new object[] { id + "号设备连接失败，数据读取失败。。" });
                        return;
                    }
                }
                catch (Exception ex)
                {
                    ReadAndWrite.WriteError(errorpath, "btnCZDQ_Click:" + ex.Message);
                    this.Invoke(show, new object[] { id + "号设备连接失败，数据读取失败。。" });
                    return;
                }
                this.Invoke(show, new object[] { "正在读取考勤信息请稍等。。" });
                T_CreditCardRecordsData records = new T_CreditCardRecordsData();
                try
                {
                    string DateRecord = "";
                    string[] records1=null;
                    // The returned string is parsed, not the ref argument. A result of 26
                    // characters or fewer is treated as holding no records.
                    string returns = axSPKQJ21.InceptData(Convert.ToInt16(id), 0, ref DateRecord);
                    if (returns.Length > 26)
                    {
                        // Drops the 26-character prefix, turns each CRLF into '*' and splits on
                        // it. The last piece, after the final separator, is left out of both the
                        // count and the loop.
                        DateRecord=returns.Substring(26);
                        DateRecord = DateRecord.Replace("\r\n", "*");
                        records1 = DateRecord.Split(new char[] { '*' });
                        this.Invoke(show, new object[] { "共有" + (records1.Length-1).ToString() + "条数据需要读取，请稍等。。" });
                        for(int c=0;c<records1.Length-1;c++)
                        {
                            // A record that cannot be read is logged and skipped, so the terminal is
                            // still cleared and no record is stored twice.
                            try
                            {
                                // Each line is a 10-character card number followed by a
                                // 14-character timestamp. A line shorter than 24 characters throws
                                // and is skipped by the catch below.
                                string card=records1[c].Substring(0,10);
                                string date = records1[c].Substring(10,14);
                                //2014 12 04 18:33:22
                                date = date.Substring(0, 4) + "-" + date.Substring(4, 2) + "-" + date.Substring(6, 2) + " " + date.Substring(8, 2) + ":" + date.Substring(10, 2) + ":" + date.Substring(12, 2);
                                // Convert.ToDateTime parses the rebuilt text with the current
                                // culture's rules.
                                DateTime d = Convert.ToDateTime(date);
                                // The card from the terminal is parsed as a number, so a line
                                // starting 0000001234 gives 1234. It is then encrypted so it can
                                // be matched against the encrypted CardID stored for members, the
                                // reverse of the decryption used when writing.
                                FamilyMembersData familymembers = new FamilyMembersManager().GetFamilyMembersByCardID(CardPassWord.GetObtanixEncryptionCard(Convert.ToInt64(card)).ToString());
                                #region 保存刷卡记录
                                // A card with no matching member produces no row and no log entry.
                                // With several matches, the first member's uid is used.
                                if (familymembers.FamilyMembers.Rows.Count != 0)
                                {
                                    T_CreditCardRecordsData.T_CreditCardRecordsRow record = records.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                                    record.n_Time = d;
                                    record.n_UserID = familymembers.FamilyMembers[0].uid;
                                    record.n_PhotoID = "";
                                    record.n_CardType = "2";
                                    record.s_Update = "0";
                                    record.s_Speak = "0";
                                    records.T_CreditCardRecords.Rows.Add(record);
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                ReadAndWrite.WriteError(errorpath, "btnCZDQ_Click:" + ex.Message);
                            }
                        }
                        // The terminal's records are cleared only after every record has been
                        // read. If the clear fails, the swipes stay on the device.
                        axSPKQJ21.ClearData(Convert.ToInt16(id));
                        // This count is lines read, which can be more than the rows stored,
                        // because unmatched cards and unreadable lines are dropped.
                        this.Invoke(show, new object[] { "数据读取完毕，共有" + (records1.Length-1).ToString() + "条数据！" });
                    }
                    else
                    {
                        this.Invoke(show, new object[] { "数据读取完毕，共有0条数据！" });
                    }
                }
                catch (Exception ex)
                {
                    // A failed read or clear reports the records collected before it, which are
                    // still saved below.
                    ReadAndWrite.WriteError(errorpath, "btnCZDQ_Click:" + ex.Message);
                    this.Invoke(show, new object[] { "数据读取完毕，共有" + records.T_CreditCardRecords.Rows.Count + "条数据！" });
                }
                // Runs after both a complete and a failed read, so every row collected is saved.
                // An empty set is passed on as well.
                new CreditCardManager().SaveCardRecords(records);
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnCZDQ_Click:" + ex.Message);
            }
        }
        
        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="text"></param>
        private void ShowCZText(string text)
        {
            // Appends the line, then focuses the box and moves the caret to the end so
            // ScrollToCaret keeps the newest message in view.
            tbCZText.Text = tbCZText.Text + text + Environment.NewLine;
            tbCZText.Focus();
            tbCZText.Select(tbCZText.TextLength, 0);
            tbCZText.ScrollToCaret();
        }

        /// <summary>
        /// 清空日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            tbCZText.Text = "";
        }

        /// <summary>
        /// Handles a swipe the control reports as it happens. The card number is the part of
        /// strNote after its first six characters; it is encrypted and matched to a member, and the
        /// record is stamped with this PC's time of receipt. An unknown card saves an empty set,
        /// and a non-numeric card text throws without being caught here.
        /// </summary>
        private void axSPKQJ21_InputEventRe(object sender, Axgarlezo.__SPKQJ2_InputEventReEvent e)
        {
            string cardid = e.strNote.Substring(6);
            FamilyMembersData data = new FamilyMembersManager().GetFamilyMembersByCardID(CardPassWord.GetObtanixEncryptionCard(Convert.ToInt64(cardid)).ToString());
            T_CreditCardRecordsData records = new T_CreditCardRecordsData();
            #region 保存刷卡记录
            if (data.FamilyMembers.Rows.Count != 0)
            {
                T_CreditCardRecordsData.T_CreditCardRecordsRow record = records.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                record.n_Time = DateTime.Now;
                record.n_UserID = data.FamilyMembers[0].uid;
                record.n_PhotoID = "";
                record.n_CardType = "2";
                record.s_Update = "0";
                record.s_Speak = "0";
                records.T_CreditCardRecords.Rows.Add(record);
            }
            #endregion

            new CreditCardManager().SaveCardRecords(records);
        }

        /// <summary>
        /// 一键操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCZZY_Click(object sender, EventArgs e)
        {
            #region 连接设备
            // The one-key sequence runs four stages in order. First comes the btnJCSB_Click check
            // without the grid reload, then btnCZXR_Click and btnCZDQ_Click with the same sender,
            // then the settings below. Each stage reads the selection and checks the terminal
            // again, so a failed stage does not stop the next. The exception is an empty selection
            // in the first stage, which ends the whole handler.
            try
            {
                string port = "";
                try
                {
                    id = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesID"].Value.ToString();
                    port = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesPort"].Value.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("请选择要连接的设备！", "提示");
                    return;
                }
                ShowCZTextDelegate show = new ShowCZTextDelegate(ShowCZText);
                this.Invoke(show, new object[] { "正在检测车载考勤机连接状态请稍等。。" });
                axSPKQJ21.CommPort = Convert.ToInt16(port.Substring(3));
                try
                {
                    string sn = axSPKQJ21.MCU_SN(Convert.ToInt16(id));
                    if (sn == null)
                    {
                        new FacilitiesManager().UpdateFacilitiesNote(1, id, "未连接");
                        this.Invoke(show, new object[] { id + "号设备连接失败！" });
                    }
                    else
                    {
                        new FacilitiesManager().UpdateFacilitiesNote(1, id, "已连接");
                        this.Invoke(show, new object[] { id + "号设备连接成功！" });
                    }
                }
                catch (Exception ex)
                {
                    // Errors in this stage are logged under the btnJCSB_Click prefix, and those of
                    // the settings check under btnCZDQ_Click, so the log text alone does not show
                    // they came from this handler.
                    ReadAndWrite.WriteError(errorpath, "btnJCSB_Click:" + ex.Message);
                }
                System.Threading.Thread.Sleep(1000);

                this.Invoke(show, new object[] { "车载考勤机检测完毕！" });
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnJCSB_Click:" + ex.Message);
            }
            #endregion
            #region 写
            btnCZXR_Click(sender, e);
            #endregion
            #region 读
            btnCZDQ_Click(sender, e);
            #endregion
            #region 一键操作
            try
            {
                ShowCZTextDelegate show = new ShowCZTextDelegate(ShowCZText);
                string port = "";
                string id = "";
                string name = "";
                try
                {
                    // The selection is read again, this time including FacilitiesName, which
                    // labels every settings message.
                    id = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesID"].Value.ToString();
                    port = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesPort"].Value.ToString();
                    name = dgvCZKQJ.SelectedRows[0].Cells["FacilitiesName"].Value.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("请选择要操作的设备！", "提示");
                    return;
                }
                axSPKQJ21.CommPort = Convert.ToInt16(port.Substring(3));
                try
                {
                    // Only a null serial stops the settings. If MCU_SN throws, the error is logged
                    // and the settings are still sent.
                    string sn = axSPKQJ21.MCU_SN(Convert.ToInt16(id));
                    if (sn == null)
                    {
                        this.Invoke(show, new object[] { id + "号设备连接失败，逐一操作失败。。" });
                        return;
                    }
                }
                catch (Exception ex)
                {
                    ReadAndWrite.WriteError(errorpath, "btnCZDQ_Click:" + ex.Message);
                }

                this.Invoke(show, new object[] { "正在设置" + name + "信息，请稍等。。" });
                // bb and ble are passed by ref, so the control may change them. Only BackLight,
                // TimeUp and VolumeAdjust report success; the return values of the later calls are
                // ignored.
                bool bb = true;
                short ble = 4;
                #region 逐一操作
                if (axSPKQJ21.BackLight(Convert.ToInt16(id), ref bb, false))
                {
                    this.Invoke(show, new object[] {name+ "背景灯设置成功！" });
                }
                else
                {
                    this.Invoke(show, new object[] { name + "背景灯设置失败！" });
                }
                // Sets the terminal clock from this PC's current local time.
                if (axSPKQJ21.TimeUp(Convert.ToInt16(id), DateTime.Now))
                {
                    this.Invoke(show, new object[] { name + "时间校对设置成功！" });
                }
                else
                {
                    this.Invoke(show, new object[] { name + "时间校对设置失败！" });
                }

                if (axSPKQJ21.VolumeAdjust(Convert.ToInt16(id), ref ble, false))
                {
                    this.Invoke(show, new object[] { name + "声音设置成功！" });
                }
                else
                {
                    this.Invoke(show, new object[] { name + "声音设置失败！" });
                }
                // The group, zone and time strings are passed to the control exactly as written,
                // each with the false flag.
                axSPKQJ21.DoorGGroup(Convert.ToInt16(id), "01 01 01 01 01 01 01 01 02 02 02 02 02 02 02 02", false);
                axSPKQJ21.DoorGGroup(Convert.ToInt16(id), "02 02 02 02 02 02 02 02 02 02 02 02 02 02 02 02", false);
                
                axSPKQJ21.DoorZoneGroup(Convert.ToInt16(id), "01 00 01 02 03", false);
                axSPKQJ21.DoorZoneGroup(Convert.ToInt16(id), "02 00 01 02 03", false);
                axSPKQJ21.DoorTimeGroup(Convert.ToInt16(id), "00-00:00-11:60,01-12:00-17:60,02-18:00-22:60,03-23:00-23:60,04-00:00-00:00,05-00:00-00:00,06-00:00-00:00,07-00:00-00:00,08-00:00-00:00,09-00:00-00:00,10-00:00-00:00,11-00:00-00:00,12-00:00-00:00,13-00:00-00:00,14-00:00-00:00,15-00:00-00:00,16-00:00-00:00,17-00:00-00:00,18-00:00-00:00,19-00:00-00:00,20-00:00-00:00,21-00:00-00:00,22-00:00-00:00,23-00:00-00:00,24-00:00-00:00,25-00:00-00:00,26-00:00-00:00,27-00:00-00:00,28-00:00-00:00,29-00:00-00:00,30-00:00-00:00,31-00:00-00:00", false);

                short intEnrolModeSel = 1;
                // intEnrolModeSel starts at 1 and goes by ref to both EnrolModeSel calls, first
                // with false and then with true. WriteOpenDoor receives whatever value it holds
                // after them.
                axSPKQJ21.EnrolModeSel(Convert.ToInt16(id), ref intEnrolModeSel, false);
                axSPKQJ21.EnrolModeSel(Convert.ToInt16(id), ref intEnrolModeSel, true);
                axSPKQJ21.WriteOpenDoor(Convert.ToInt16(id), intEnrolModeSel);
                short inputport = 2;
                // inputport is used for both IoSet arguments. IOReSet takes it by ref, so after
                // that call it may no longer be 2.
                axSPKQJ21.IoSet(Convert.ToInt16(id), inputport, inputport);
                axSPKQJ21.IOReSet(Convert.ToInt16(id), inputport, ref inputport);
                // S_RESET is the last command, sent after every setting above.
                axSPKQJ21.S_RESET(Convert.ToInt16(id));
                // Reloads the type 2 list so the status stored by the first stage shows, then
                // selects row czxzid again, as btnJCSB_Click does.
                T_FacilitiesData data = new FacilitiesManager().GetFacilitiesByType("2");
                dgvCZKQJ.DataSource = data.T_Facilities;
                try
                {
                    dgvCZKQJ.Rows[czxzid].Selected = true;
                }
                catch (Exception ex)
                {
                }

                #endregion
                this.Invoke(show, new object[] { "设备设置完毕！" });
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnCZZY_Click:" + ex.Message);
            }
            #endregion
        }

        /// <summary>
        /// 新增设备
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddTDSB_Click(object sender, EventArgs e)
        {
            // Adds a type 3 device from the two text boxes. The number is looked up first, and a
            // match stops the add. Otherwise a new row is saved and dgvTDSB is reloaded.
            string id=tbTDSBNo.Text;
            string name=tbTDSBName.Text;
            try
            {
                if (id != "" && name != "")
                {
                    T_FacilitiesData data = new FacilitiesManager().GetFacilitiesByNO(id);
                    if (data.T_Facilities.Rows.Count > 0)
                    {
                        MessageBox.Show("设备编号已存在,添加失败！", "提示");
                        return;
                    }
                    T_FacilitiesData newData = new T_FacilitiesData();
                    T_FacilitiesData.T_FacilitiesRow newRow = newData.T_Facilities.NewT_FacilitiesRow();
                    // A non-numeric number throws here, after the duplicate lookup, and the outer
                    // catch shows it; nothing is saved.
                    newRow.n_FacilitiesID = Convert.ToInt32(id);
                    newRow.n_FacilitiesName = name;
                    // Every device added here gets the same IP and port, the status 未连接 and the
                    // current time as lasttime.
                    newRow.n_FacilitiesIP = "192.168.1.1";
                    newRow.n_FacilitiesPort = "888";
                    newRow.n_FacilitiesType = "3";
                    newRow.n_Note = "未连接";
                    newRow.lasttime = DateTime.Now;
                    newData.T_Facilities.Rows.Add(newRow);
                    // The type 3 list is reloaded after saving so the new device appears. Row
                    // tdxzid is then reselected, and a missing index is ignored.
                    new FacilitiesManager().SaveFacilities(newData);
                    T_FacilitiesData newSBData = new FacilitiesManager().GetFacilitiesByType("3");
                    dgvTDSB.DataSource = newSBData.T_Facilities;
                    try
                    {
                        dgvTDSB.Rows[tdxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    MessageBox.Show("信息填写不完整，添加失败！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnAddTDSB_Click"+ex.Message);
            }
        }

        /// <summary>
        /// 通道修改选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdateTDSB_Click(object sender, EventArgs e)
        {
            // The 888 default is either replaced by the selected row's n_ID2 or the handler
            // returns, so it never reaches the update.
            String uid = "888";
            try
            {
                uid = dgvTDSB.SelectedRows[0].Cells["n_ID2"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("请选择要更新的通道设备信息！", "提示");
                return;
            }
            try
            {
                string id = tbTDSBNo.Text;
                string name = tbTDSBName.Text;
                if (id != "" && name != "")
                {
                    // The device number may be changed, but not to one another device uses.
                    if (DeviceNoTaken(id, uid))
                    {
                        MessageBox.Show("设备编号已存在,修改失败！", "提示");
                        return;
                    }
                    // Looks the device up by the n_ID2 value, not by the device number. If no row
                    // comes back, indexing [0] throws and the outer catch shows the error.
                    T_FacilitiesData data = new FacilitiesManager().GetFacilitiesByID(uid);
                    // Only number and name change; IP, port, type and status keep their stored
                    // values.
                    data.T_Facilities[0].n_FacilitiesID = Convert.ToInt32(id);
                    data.T_Facilities[0].n_FacilitiesName = name;
                    new FacilitiesManager().SaveFacilities(data);
                    T_FacilitiesData newData = new FacilitiesManager().GetFacilitiesByType("3");
                    dgvTDSB.DataSource = newData.T_Facilities;
                    try
                    {
                        dgvTDSB.Rows[tdxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    MessageBox.Show("信息填写不完整，修改失败！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnUpdateTDSB_Click" + ex.Message);
            }
        }

        /// <summary>
        /// 通道删除选中行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteTDSB_Click(object sender, EventArgs e)
        {
            // Deletes by the selected row's n_ID2 value without asking for confirmation. It then
            // reloads the type 3 list and reselects row tdxzid, ignoring an index that no longer
            // exists.
            String uid = "888";
            try
            {
                uid = dgvTDSB.SelectedRows[0].Cells["n_ID2"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("请选择要更新的通道设备信息！", "提示");
                return;
            }
            try
            {
                new FacilitiesManager().DeleteFacilitiesByID(uid);
                T_FacilitiesData data = new FacilitiesManager().GetFacilitiesByType("3");
                dgvTDSB.DataSource = data.T_Facilities;
                try
                {
                    dgvTDSB.Rows[tdxzid].Selected = true;
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnDeleteTDSB_Click" + ex.Message);
            }
        }
        /// <summary>
        /// 选中通道行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvTDSB_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Copies the selected device's number and name into the boxes that the add and
                // update handlers read. With no row selected, the exception is swallowed and the
                // boxes keep their text.
                tbTDSBNo.Text = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesID1"].Value.ToString();
                tbTDSBName.Text = dgvTDSB.SelectedRows[0].Cells["n_FacilitiesName1"].Value.ToString();
            }
            catch (Exception ex)
            {
            }
        }
    }
}

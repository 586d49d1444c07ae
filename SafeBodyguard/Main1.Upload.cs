/*
 * Pulls card-swipe records from three kinds of reader devices, stores the swipes whose card
 * matches a family member, and sends unsynced records to a remote service, alongside the
 * door-device setup handlers of the form. Devices come from FacilitiesManager and are split by
 * n_FacilitiesType "1", "2" and "3", each driven through its own component: w4commsv, axSPKQJ21
 * and wpo. The upload button starts ReadCardRecords and a timed progress thread in parallel, and
 * the progress thread starts UpData at a fixed step rather than waiting for the read to end. Flags
 * such as dataupisstart, isstart and isstart1 and the counters readCZ, readTD and upCount are form
 * fields shared between these threads and the UI.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Media;
using SafeBodyguard.Models.Data;
using SafeBodyguard.BLL;
using SafeBodyguard.Models;
using Microsoft.Office;
using Excel = Microsoft.Office.Interop.Excel;



namespace SafeBodyguard
{
    public partial class Main1 : Form
    {
          
        /// <summary>
        /// Polls every type "3" device for new swipes in a loop that runs while isstart is 1, and
        /// saves each matching swipe at once. The device list is read once, so devices added later
        /// are not polled until the method is called again. The first device row uses number1 as
        /// its next record index, and every other device shares number2. After more than 100 misses
        /// in a row on a device, the indexes read from it are cleared and polling moves to the next
        /// device.
        /// </summary>
        public void GetTDMessage()
        {
            string CardIDtemp = "";
            string TimeTemp = "";
            T_CreditCardRecordsData card = new T_CreditCardRecordsData();
 
            // With no type "3" devices the method returns at once and never enters the polling
            // loop.
            T_FacilitiesData readcz = new FacilitiesManager().GetFacilitiesByType("3");

            if (readcz.T_Facilities.Rows.Count == 0)
            {
                return;
            }
            int number1 = 1, number2 = 1;
            string CheckID = "";
            while (isstart == 1)//系统线程读取信息
            {
                try
                {
                    foreach (T_FacilitiesData.T_FacilitiesRow rowcz in readcz.T_Facilities.Rows)
                    {
                        // CheckID is always the ID of the first device row, so the comparisons
                        // below tell the first device apart from all the others.
                        CheckID = readcz.T_Facilities[0].n_FacilitiesID.ToString();
                        isstart1 = 1;
                        while (isstart1 == 1)
                        {
                            long dz1 = Convert.ToInt64(rowcz.n_FacilitiesID);
                            string bstrCommand = "";
                            string strCommand = "";
                            if (CheckID == rowcz.n_FacilitiesID.ToString())
                            {
                                //读取通道记录
                                strCommand = wpo.CreateBstrCommand(dz1, "8110" + wpo.NumToStrHex(number1, 4)); //读取读卡器记录 指令
                            }
                            else
                            {
                                strCommand = wpo.CreateBstrCommand(dz1, "8110" + wpo.NumToStrHex(number2, 4)); //读取读卡器记录 指令
                            }
                            // Each read waits on udp_comm with 60000 as its last argument; the
                            // reply is parsed below into a card number and a swipe time string.
                            string aaa = wpo.udp_comm(strCommand, bstrCommand, 60000); //执行指令，返回指令数据
                            long revCardNumber = 0;
                            long OpenDoorType = 0;
                            long isvalue = 0;
                            string resultstring = wpo.GetSwipeDateFromRunInfo(aaa, ref revCardNumber, ref OpenDoorType);
                            // A reply counts as a hit only when both a nonzero card number and a
                            // nonempty time came back; anything else counts as a miss.
                            if ((revCardNumber != 0) && (resultstring != ""))
                            {
                                if (isvalue != revCardNumber)
                                {
                                    isvalue = revCardNumber;
                                    if (CheckID == rowcz.n_FacilitiesID.ToString())
                                    {
                                        // The index advances only on a hit, so after a miss the
                                        // same record index is asked for again on the next pass.
                                        number1++;
                                    }
                                    else
                                    {
                                        number2++;
                                    }
                                    try
                                    {
                                        ReadAndWrite.Write("设备编号1:" + dz1.ToString() + "返回:" + revCardNumber);
                                        ReadAndWrite.Write("维根解密1:" + CardPassWord.GetStringByWG34(revCardNumber));
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                    // CardIDtemp and TimeTemp keep their values across reads and
                                    // devices. The same swipe read twice in a row is stored once,
                                    // even if the two reads come from different devices; the same
                                    // card at another time is a new swipe.
                                    if (CardIDtemp != CardPassWord.GetStringByWG34(revCardNumber) || TimeTemp != resultstring)
                                    {
                                        CardIDtemp = CardPassWord.GetStringByWG34(revCardNumber);
                                        TimeTemp = resultstring;
                                        // The card text is turned back into a number and passed
                                        // through GetLbbEncryptionCard to form the key
                                        // GetFamilyMembersByCardID is queried with; a swipe by an
                                        // unknown card is logged above but not stored.
                                        FamilyMembersData f = new FamilyMembersManager().GetFamilyMembersByCardID(CardPassWord.GetLbbEncryptionCard(Convert.ToInt64(CardIDtemp)).ToString());
                                        if (f.FamilyMembers.Rows.Count != 0)
                                        {
                                            T_CreditCardRecordsData.T_CreditCardRecordsRow cardRow = card.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                                            cardRow.n_Time = Convert.ToDateTime(resultstring);
                                            cardRow.n_UserID = f.FamilyMembers[0].uid;
                                            cardRow.n_PhotoID = "";
                                            cardRow.n_CardType = "3";
                                            cardRow.s_Update = "0";
                                            cardRow.s_Speak = "0";
                                            card.T_CreditCardRecords.Rows.Add(cardRow);
                                            // card keeps every row added since the method started,
                                            // and the whole table is passed to SaveCardRecords
                                            // after each new swipe.
                                            new CreditCardManager().SaveCardRecords(card);
                                        }
                                    }

                                    // readcount is reset on every hit, so the clear below needs
                                    // more than 100 misses in a row; it is a form field, not a
                                    // local.
                                    readcount = 0;
                                }
                            }
                            else
                            {
                                // Example: 100 misses leave readcount at 100 and polling goes on;
                                // the 101st miss takes it to 101 and triggers the clear.
                                readcount++; if (readcount > 100)
                                {
                                    if (CheckID == rowcz.n_FacilitiesID.ToString())
                                    {
                                        // Indexes 1 through number1 - 1 are the ones read as hits
                                        // since the counter was last reset; with number1 at 4,
                                        // indexes 1, 2 and 3 are cleared with one command each.
                                        for (int i = 1; i <= number1 - 1; i++)
                                        {
                                            strCommand = wpo.CreateBstrCommand(dz1, "8E10" + wpo.NumToStrHex(i, 4)); //清除读卡器记录 指令
                                            aaa = wpo.udp_comm(strCommand, bstrCommand, 60000); //执行指令，返回指令数据
                                        }

                                        number1 = 1;
                                    }
                                    else
                                    {
                                        // number2 is shared by every device but the first, so the
                                        // indexes cleared here cover hits counted on all of them
                                        // since it was last reset.
                                        for (int i = 1; i <= number2 - 1; i++)
                                        {
                                            strCommand = wpo.CreateBstrCommand(dz1, "8E10" + wpo.NumToStrHex(i, 4)); //清除读卡器记录 指令
                                            aaa = wpo.udp_comm(strCommand, bstrCommand, 60000); //执行指令，返回指令数据
                                        }
                                        number2 = 1;
                                    }
                                    // Ending the inner loop hands control to the next device in
                                    // the foreach; after the last one, the outer loop starts again
                                    // from the first device.
                                    isstart1 = 0;
                                    readcount = 0;
                                }
                            }


                        }


                    }


                }
                catch (Exception ex)
                {
                    // An exception ends the current pass over the devices and is logged; the outer
                    // loop then starts over from the first device while isstart stays 1.
                    ReadAndWrite.WriteError(errorpath, "GetTDMessage:" + ex.Message);
                }

            }

        }
        /// <summary>
        /// Brings each type "2" device online through axSPKQJ21, one device after another, choosing
        /// the serial port from the stored port text.
        /// </summary>
        public void GetCZMessage()
        {
            try
            {
                T_FacilitiesData readcz = new FacilitiesManager().GetFacilitiesByType("2");
                foreach (T_FacilitiesData.T_FacilitiesRow rowcz in readcz.T_Facilities.Rows)
                {
                    // Substring(3) drops the first three characters of the stored port text, so a
                    // value such as "COM3" selects port 3. Text without a number after those
                    // characters throws, and the outer catch then ends the whole loop.
                    axSPKQJ21.CommPort = Convert.ToInt16(rowcz.n_FacilitiesPort.Substring(3));
                    // A failure while bringing one device online is ignored, so the remaining
                    // devices are still tried.
                    try
                    {
                        axSPKQJ21.OnlineKQ = true;
                        axSPKQJ21.InLineKQ(Convert.ToInt16(rowcz.n_FacilitiesID));
                    }
                    catch (Exception ex)
                    {
                    }
                    // Each device is followed by a one-second pause before the port is switched
                    // for the next one.
                    Thread.Sleep(1000);


                }

            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "GetCZMessage:" + ex.Message);
            }
        }
        /// <summary>
        /// Prepares w4commsv for the type "1" devices. It returns when none are stored; otherwise
        /// it sets the line mode and the network port and reads InfoZd, whose value is discarded.
        /// </summary>
        public void GetMJMessage()
        {
            T_FacilitiesData readmj = new FacilitiesManager().GetFacilitiesByType("1");
            if (readmj.T_Facilities.Rows.Count == 0)
            {
                return;
            }
            try
            {
                w4commsv.LineMd = 0;
                w4commsv.NetPort = 3350;
                // Only the act of reading the property matters here; a failure in any of these
                // three steps is logged rather than thrown.
                _ = w4commsv.InfoZd;

            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "GetMJMessage:" + ex.Message);
            }
        }

        /// <summary>
        /// Runs on its own thread, started by btnDataUp_Click, and reads the stored records of
        /// every device by type into one table of swipes by known cards. It updates readCZ and
        /// readTD for the progress messages and saves the table only if it has rows.
        /// </summary>
        private void ReadCardRecords()
        {
            // One table collects the records from every device in the loop. It is saved once after
            // the loop, so rows from every type are written.
            T_CreditCardRecordsData card = new T_CreditCardRecordsData();
            T_FacilitiesData readFac = new FacilitiesManager().GetAllFacilities();
            foreach (T_FacilitiesData.T_FacilitiesRow rowFac in readFac.T_Facilities.Rows)
            {
                // Type "1" devices get a LineZd call with a fixed key=value text block, then m is
                // set to 1 and the thread waits five seconds; no rows are added for them here.
                if (rowFac.n_FacilitiesType == "1")
                {
                    w4commsv.LineMd = 0;
                    w4commsv.NetPort = 3350;
                    string tempstr = "id=" + "\r\n" + "card=" + "\r\n" + "password=" + "\r\n" + "line=" + "12345" + "\r\n";
                    w4commsv.LineZd(rowFac.n_FacilitiesIP, tempstr);
                    m = 1;
                    Thread.Sleep(5000);
                }
                if (rowFac.n_FacilitiesType == "2")
                {
                    axSPKQJ21.CommPort = Convert.ToInt16(rowFac.n_FacilitiesPort.Substring(3));
                    try
                    {
                        int i = 0;
                        string tempDataCZ = "";
                        string[] tempFCZ = null;
                        // The driver call fills tempDataCZ by ref and also returns it; the
                        // returned text is what gets parsed.
                        tempDataCZ = axSPKQJ21.InceptData(Convert.ToInt16(rowFac.n_FacilitiesID), 0, ref tempDataCZ);

                        // The first 26 characters are skipped. Text of 26 characters or fewer
                        // means no records, and the device is not cleared.
                        if (tempDataCZ.Length > 26)
                        {
                            tempDataCZ = tempDataCZ.Substring(26);
                            tempDataCZ = tempDataCZ.Replace("\r\n", "*");
                            // Line breaks become '*' so that one Split gives one piece per record.
                            // The last piece, after the final break, is left out by the loop bound
                            // and by readCZ: three records ending in line breaks split into four
                            // pieces, and readCZ becomes 3. readCZ is overwritten for each device,
                            // so it shows the count of the last type "2" device read.
                            tempFCZ = tempDataCZ.Split('*');

                            readCZ = tempFCZ.Length - 1;
                            for (i = 0; i < tempFCZ.Length - 1; i++)
                            {
                                // A record that cannot be read is logged and skipped, so the
                                // device is still cleared and no record is stored twice.
                                try
                                {
                                    string card1 = "";
                                    string time = "";
                                    // Each record starts with 10 characters of card number
                                    // followed by 14 digits of time.
                                    card1 = tempFCZ[i].Substring(0, 10);
                                    time = tempFCZ[i].Substring(10, 14);
                                    // The 14 digits are split 4, 2, 2, 2, 2, 2 into a "yyyy-MM-dd
                                    // HH:mm:ss" layout before Convert.ToDateTime.
                                    time = time.Substring(0, 4) + "-" + time.Substring(4, 2) + "-" + time.Substring(6, 2) + " " + time.Substring(8, 2) + ":" + time.Substring(10, 2) + ":" + time.Substring(12, 2);
                                    DateTime checktime = Convert.ToDateTime(time);
                                    // Convert.ToInt64 needs the card part to be all digits; a
                                    // record that fails here lands in the inner catch.
                                    FamilyMembersData FamilyMembers = new FamilyMembersManager().GetFamilyMembersByCardID(CardPassWord.GetLbbEncryptionCard(Convert.ToInt64(card1)).ToString());
                                    if (FamilyMembers.FamilyMembers.Rows.Count != 0)
                                    {
                                        T_CreditCardRecordsData.T_CreditCardRecordsRow cardRow = card.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                                        cardRow.n_Time = checktime;
                                        cardRow.n_UserID = FamilyMembers.FamilyMembers[0].uid;
                                        cardRow.n_PhotoID = "";
                                        cardRow.n_CardType = "2";
                                        cardRow.s_Update = "0";
                                        cardRow.s_Speak = "0";
                                        card.T_CreditCardRecords.Rows.Add(cardRow);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ReadAndWrite.WriteError(errorpath, "ReadCardRecords:" + ex.Message);
                                }
                            }
                            // Clearing happens after every record has been read; a device call
                            // that fails goes to the catch below, and the device keeps its data.
                            axSPKQJ21.ClearData(Convert.ToInt16(rowFac.n_FacilitiesID));
                        }
                    }
                    catch (Exception ex)
                    {
                        ReadAndWrite.WriteError(errorpath, "ReadCardRecords:" + ex.Message);
                    }
                }
                // Type "3" records are read by index from 1 until an empty reply or a reply
                // without card and time, and are then cleared with a single command.
                if (rowFac.n_FacilitiesType == "3")
                {
                    string bstrCommands = "";
                    string strCommands = "";
                    string recordCommands = "";
                    int i1 = 1;
                    long dz1 = Convert.ToInt64(rowFac.n_FacilitiesID);
                    int number = 0;
                    //读记录
                    while (true)
                    {
                        strCommands = wpo.CreateBstrCommand(dz1, "8D10" + wpo.NumToStrHex(i1, 4)); //读取读卡器记录 指令
                        recordCommands = wpo.udp_comm(strCommands, bstrCommands, 60000); //执行指令，返回指令数据          
                        // An empty reply ends reading; i1 then holds the index that returned
                        // nothing.
                        if (recordCommands == "")
                        {
                            break;
                        }
                        // A record that cannot be read is logged and skipped; the records after
                        // it are still read, and all of them are cleared below.
                        try
                        {
                            long revCardNumber = 0;
                            long OpenDoorType = 0;
                            // oldcard is declared inside the loop, so it is empty for every record
                            // and the comparison below is made against "" each time.
                            string oldcard = "";
                            string resultstrings = wpo.GetSwipeDateFromRunInfo(recordCommands, ref revCardNumber, ref OpenDoorType);
                            if ((revCardNumber != 0) && (resultstrings != ""))
                            {
                                if (CardPassWord.GetStringByWG34(revCardNumber) != oldcard)
                                {
                                    // number counts the records accepted so far, and readTD is
                                    // updated with each one for the progress thread.
                                    number++; readTD = number;
                                    oldcard = CardPassWord.GetStringByWG34(revCardNumber);

                                    FamilyMembersData FamilyMembers = new FamilyMembersManager().GetFamilyMembersByCardID(CardPassWord.GetLbbEncryptionCard(Convert.ToInt64(oldcard)).ToString());
                                    if (FamilyMembers.FamilyMembers.Rows.Count != 0)
                                    {
                                        T_CreditCardRecordsData.T_CreditCardRecordsRow cardRow = card.T_CreditCardRecords.NewT_CreditCardRecordsRow();
                                        cardRow.n_Time = Convert.ToDateTime(resultstrings);
                                        cardRow.n_UserID = FamilyMembers.FamilyMembers[0].uid;
                                        cardRow.n_PhotoID = "";
                                        cardRow.n_CardType = "3";
                                        cardRow.s_Update = "0";
                                        cardRow.s_Speak = "0";
                                        card.T_CreditCardRecords.Rows.Add(cardRow);
                                    }
                                }
                            }
                            else
                            {
                                // A reply without a card number or a time ends reading without
                                // moving i1 past it.
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            ReadAndWrite.WriteError(errorpath, "ReadCardRecords:" + ex.Message);
                        }
                        // i1 advances after a handled record and after a logged failure alike, so
                        // a failing record does not stop the loop.
                        i1++;
                    }       
                    // i1 - 1 is the last index that gave a usable reply: with records 1 to 3
                    // answering and index 4 empty, the clear command carries 3.
                    strCommands = wpo.CreateBstrCommand(dz1, "8E10" + wpo.NumToStrHex(i1 - 1, 4)); //清除读卡器记录 指令
                    recordCommands = wpo.udp_comm(strCommands, bstrCommands, 60000);   
                }
            }
            // All devices share one table, so one save writes the rows of every type; when nothing
            // was found, no save call is made.
            if(card.T_CreditCardRecords.Rows.Count!=0)
            {
                new CreditCardManager().SaveCardRecords(card);
            }
        }//上传数据的方法
       

        /// <summary>
        /// Clears the upload message box.
        /// </summary>
        private void btnClearXXSC_Click(object sender, EventArgs e)
        {
            tbXXSCShow.Text = "";
        }
       

        /// <summary>
        /// Starts an upload unless sbtype is "1", which only shows a message. dataupisstart blocks
        /// a second start until RunTask1 sets it back to 0.
        /// </summary>
        private void btnDataUp_Click(object sender, EventArgs e)
        {
            
            if (sbtype == "1") { MessageBox.Show("此版本不支持数据上传操作！", "提示"); return; }
            if (dataupisstart == 0)
            {
                dataupisstart = 1;
                // The read counters are reset so the progress messages show this run's counts;
                // upCount is not reset here.
                readCZ = 0;
                readMJ = 0;
                readTD = 0;
                tbXXSCShow.Text = "";
                // Reading and the timed progress run on two threads at the same time, and neither
                // waits for the other.
                Thread t1 = new Thread(ReadCardRecords);
                t1.Start();
                Thread thrtt = new Thread(ShowProgress1);
                thrtt.Start();
            }
        }
        //进度条的方法
        public void ShowProgress1()
        {
            // The delegate is called directly, so RunTask1 runs on this worker thread and reaches
            // the form only through Invoke.
            RunTaskDelegate taskDelegate = new RunTaskDelegate(RunTask1);
            taskDelegate(20);
        }
        //添加进度条值
        private void ShowProgress1(int totalStep, int currentStep)
        {
            // Value must lie within the bar's range, so Maximum is set first.
            progressBar2.Maximum = totalStep;
            progressBar2.Value = currentStep;
        }
        //提示信息
        private void RunTask1(int seconds)
        {
            // Counts from 0 to 100 at 300 ms a step, about 30 seconds in all, and posts progress
            // and messages to the UI thread at fixed steps.
            ShowProgressDelegate1 showProgress = new ShowProgressDelegate1(ShowProgress1);
            ShowCountDelegate1 showCount = new ShowCountDelegate1(ShowCount1);
            for (int i = 0; i <= 100; i++)
            {

                Thread.Sleep(300); // 每次等待0.3秒 
                // Invoke runs the delegate on the UI thread and waits for it, because this loop
                // runs on a worker thread.
                this.Invoke(showProgress, 100, i);
                if (i == 1)
                {
                    this.Invoke(showCount, "正在读取设备信息，请稍等。。。");
                }
                // The branch is chosen again at every step from upCount, so steps before UpData
                // sets it use whatever value upCount already held. More than 10 records runs all
                // 100 steps with partial counts; otherwise the run ends at step 60.
                if (upCount > 10)
                {
                    if (i == 15)
                    {
                        if (new FacilitiesManager().GetFacilitiesByType("1").T_Facilities.Rows.Count > 0)
                        {
                            this.Invoke(showCount, "已读取门禁信息" + readMJ + "条信息!");
                        }


                    }

                    if (i == 30)
                    {
                        if (new FacilitiesManager().GetFacilitiesByType("2").T_Facilities.Rows.Count > 0)
                        {
                            this.Invoke(showCount, "已读取车载信息" + readCZ + "条信息!");
                        }
                    }
                    if (i == 45)
                    {
                        if (new FacilitiesManager().GetFacilitiesByType("3").T_Facilities.Rows.Count > 0)
                        {
                            this.Invoke(showCount, "已读取通道信息" + readTD + "条信息!");
                        }
                        this.Invoke(showCount, "信息读取完毕!");
                        this.Invoke(showCount, "正在上传信息，请稍等。。。");
                        // UpData starts at step 45, about 13.5 seconds in, whether or not
                        // ReadCardRecords has finished saving.
                        Thread thrtt = new Thread(UpData);
                        thrtt.Start();
                    }
                    if (i == 60)
                    {
                        // Integer division applies: with upCount at 30, the three partial messages
                        // show 7, 14 and 21, and step 100 shows 30.
                        this.Invoke(showCount, "数据正在上传中，请稍等。已上传" + upCount / 4 + "条信息!");
                    }
                    if (i == 75)
                    {
                        this.Invoke(showCount, "数据正在上传中，请稍等。已上传" + upCount / 4 * 2 + "条信息!");
                    }
                    if (i == 90)
                    {
                        this.Invoke(showCount, "数据正在上传中，请稍等。已上传" + (upCount / 4 * 3) + "条信息!");
                    }
                    if (i == 100)
                    {
                        this.Invoke(showCount, "上传完毕，共" + upCount + "条信息!");
                    }

                }
                else
                {
                    if (i == 15)
                    {
                        if (new FacilitiesManager().GetFacilitiesByType("1").T_Facilities.Rows.Count > 0)
                        {
                            this.Invoke(showCount, "已读取门禁信息" + readMJ + "条信息!");
                        }


                    }

                    if (i == 30)
                    {
                        if (new FacilitiesManager().GetFacilitiesByType("2").T_Facilities.Rows.Count > 0)
                        {
                            this.Invoke(showCount, "已读取车载信息" + readCZ + "条信息!");
                        }
                    }
                    if (i == 45)
                    {
                        if (new FacilitiesManager().GetFacilitiesByType("3").T_Facilities.Rows.Count > 0)
                        {
                            this.Invoke(showCount, "已读取通道信息" + readTD + "条信息!");
                        }
                        this.Invoke(showCount, "正在上传信息，请稍等。。。");
                        Thread thrtt = new Thread(UpData);
                        thrtt.Start();
                    }
                    if (i == 60)
                    {
                        // The short run fills the bar and stops at step 60, about 18 seconds in.
                        this.Invoke(showProgress, 100, 100);
                        this.Invoke(showCount, "上传完毕，共" + upCount + "条信息!");
                        break;
                    }
                }

            }
            // Only after the loop can the upload button start a new run; the bar then returns to
            // 0.
            dataupisstart = 0;
            this.Invoke(showProgress, 100, 0);
        }
        //添加提示信息
        private void ShowCount1(string text)
        {
            // Each message is appended on its own line.
            tbXXSCShow.Text = tbXXSCShow.Text + text + Environment.NewLine;//显示
        }
       
             
        //数据上传方法
        private void UpData()
        {
          

            try
            {
                // With sbtype "1", nothing is sent and upCount keeps its earlier value.
                if (sbtype != "1")
                {
                    KaoQinData kq = new CreditCardManager().GetAllSynCreditCard();
                    // upCount becomes the number of rows fetched here, and the progress thread
                    // reads it while it changes.
                    upCount = kq.kaoqin.Rows.Count;
                    if (upCount != 0)
                    {
                        // Nothing is sent when there are no records, but UpdateSynCreditCard is
                        // still called with the empty table.
                        lbbservice.SaveCreditCardRecords(kq, comid, synnum);
                    }
                    // Only the records sent are marked, not those stored since they were read. A
                    // failed call marks none, so they are sent again next time.
                    new CreditCardManager().UpdateSynCreditCard(kq);
                }
            }
            catch (Exception ex)
            {
                // Nothing was sent: the count shown at the end is 0, and the failure is told.
                upCount = 0;
                ReadAndWrite.WriteError(errorpath, "UpData:" + ex.Message);
                this.Invoke(new ShowCountDelegate1(ShowCount1), "网络连接失败，请检查网络是否正常！");
            }
            // news and its length are reset after each attempt, whether or not it succeeded.
            news = "欢迎使用quanevio！如有问题请及时联系我们电话：010-55550123 ，QQ：10000001";
            length = news.Length;


        }
      


       
        /*
         * 门禁配置
         */
        #region 门禁

        private void btnAddMJSB_Click(object sender, EventArgs e)
        {
            try
            {
                // All four text boxes must be filled. The number must also convert with
                // Convert.ToInt32; if it does not, the exception is logged and no message is
                // shown.
                string No = tbMJSBNo.Text;
                string Name = tbMJSBName.Text;
                string IP = tbMJSBIP.Text;
                string port = tbMJSBPort.Text;
                if (No != "" && Name != "" && IP != "" && port != "")
                {
                    // An existing device with this number blocks the add.
                    T_FacilitiesData JLID = new FacilitiesManager().GetFacilitiesByNO(No);
                    if (JLID.T_Facilities.Rows.Count > 0)
                    {
                        MessageBox.Show("设备编号已存在,添加失败！", "提示"); return;
                    }
                    //将数据添加到T_Facilities表
                    T_FacilitiesData T_FacilitiesData = new T_FacilitiesData();
                    T_FacilitiesData.T_FacilitiesRow T_FacilitiesRow = T_FacilitiesData.T_Facilities.NewT_FacilitiesRow();

                    T_FacilitiesRow.n_FacilitiesID = Convert.ToInt32(No);
                    T_FacilitiesRow.n_FacilitiesName = Name;
                    T_FacilitiesRow.n_FacilitiesIP = IP;
                    T_FacilitiesRow.n_FacilitiesPort = port;
                    // The new row is stored as type "1", with the not-connected note and the
                    // current time.
                    T_FacilitiesRow.n_FacilitiesType = "1";
                    T_FacilitiesRow.n_Note = "未连接";
                    T_FacilitiesRow.lasttime = DateTime.Now;

                    T_FacilitiesData.T_Facilities.Rows.Add(T_FacilitiesRow);


                    //向T_Facilities保存这些数据
                    new FacilitiesManager().SaveFacilities(T_FacilitiesData);
                    //把门禁列表信息更新
                    T_FacilitiesData result = new FacilitiesManager().GetFacilitiesByType("1");
                    // The grid is rebound to a fresh type "1" list and the earlier selection is
                    // restored by index; an index that no longer exists is ignored.
                    dgvFacilities.DataSource = result.T_Facilities;
                    try
                    {
                        dgvFacilities.Rows[mjxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {

                    }

                }
                else
                {
                    MessageBox.Show("信息填写不完整，添加失败！");
                    return;
                }

            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnAddMJSB_Click:" + ex.Message);
            }
        }

        //获取当前点击行id
        private void dgvFacilities_Click(object sender, EventArgs e)
        {
            if (dgvFacilities.CurrentRow != null)
            {
                // The stored index is used to reselect this row after the grid is rebound.
                mjxzid = dgvFacilities.CurrentRow.Index;
            }
        }
        //获取当前点击行id
        private void dgvCZKQJ_Click(object sender, EventArgs e)
        {
            if (dgvCZKQJ.CurrentRow != null)
            {
                // Stored for the same reselect-by-index use as mjxzid.
                czxzid = dgvCZKQJ.CurrentRow.Index;
            }
        }
        //获取当前点击行id
        private void dgvTDSB_Click(object sender, EventArgs e)
        {
            if (dgvTDSB.CurrentRow != null)
            {
                // Stored for the same reselect-by-index use as mjxzid.
                tdxzid = dgvTDSB.CurrentRow.Index;
            }
        }

        private void dgvFacilities_SelectionChanged(object sender, EventArgs e)
        {
            try
            {


                // Copies the selected row into the edit boxes; with no selected row, the exception
                // is swallowed and the boxes keep their old text.
                tbMJSBNo.Text = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesID"].Value.ToString();
                tbMJSBName.Text = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesName"].Value.ToString();
                tbMJSBIP.Text = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesIP"].Value.ToString();
                tbMJSBPort.Text = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesPort"].Value.ToString();
            }
            catch (Exception ex)
            {

            }
        }
        //更改门禁信息
        private void btnUpdateMJSB_Click(object sender, EventArgs e)
        {
            //tbMJSBNo，tbMJSBName，tbMJSBIP，tbMJSBPort
            string xxid = "888";
            try
            {
                // n_ID, not the device number, identifies the row to change; with nothing selected
                // the user is told and nothing changes.
                xxid = dgvFacilities.SelectedRows[0].Cells["n_ID"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("请选择要更改的门禁信息！", "提示"); return;
            }
            try
            {

                string No = tbMJSBNo.Text;
                string Name = tbMJSBName.Text;
                string IP = tbMJSBIP.Text;
                string port = tbMJSBPort.Text;
                if (No != "" && Name != "" && IP != "" && port != "")
                {

                    //更新T_Facilities表中的数据

                    // The device number may be changed, but not to one another device uses.
                    if (DeviceNoTaken(No, xxid))
                    {
                        MessageBox.Show("设备编号已存在,修改失败！", "提示"); return;
                    }
                    // The row is reloaded by n_ID and its first row is edited, so the device
                    // number itself can change while the type stays "1".
                    T_FacilitiesData T_FacilitiesData = new FacilitiesManager().GetFacilitiesByID(xxid);

                    T_FacilitiesData.T_Facilities[0].n_FacilitiesID = Convert.ToInt32(No);
                    T_FacilitiesData.T_Facilities[0].n_FacilitiesName = Name;
                    T_FacilitiesData.T_Facilities[0].n_FacilitiesIP = IP;
                    T_FacilitiesData.T_Facilities[0].n_FacilitiesPort = port;
                    T_FacilitiesData.T_Facilities[0].n_FacilitiesType = "1";


                    //向T_Facilities保存这些数据
                    new FacilitiesManager().SaveFacilities(T_FacilitiesData);
                    //把门禁列表信息更新
                    T_FacilitiesData result = new FacilitiesManager().GetFacilitiesByType("1");
                    dgvFacilities.DataSource = result.T_Facilities;
                    try
                    {
                        dgvFacilities.Rows[mjxzid].Selected = true;
                    }
                    catch (Exception ex)
                    {

                    }


                }
                else
                {
                    MessageBox.Show("信息填写不完整，修改失败！");
                    return;
                }

            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnUpdateMJSB_Click:" + ex.Message);
            }
        }

        /// <summary>
        /// 设备编号是否已被另一台设备使用（key 为正在修改的设备的 n_ID）
        /// </summary>
        private static bool DeviceNoTaken(string no, string key)
        {
            T_FacilitiesData same = new FacilitiesManager().GetFacilitiesByNO(no);
            // Only the first row with that number is checked, and the number counts as taken when
            // that row has a different n_ID. Example: editing the device with n_ID 5 and keeping
            // its own number finds row 5 and returns false.
            return same.T_Facilities.Rows.Count > 0 && same.T_Facilities[0].n_ID.ToString() != key;
        }
        //删除门禁信息
        private void btnDeleteMJSB_Click(object sender, EventArgs e)
        {
            //tbMJSBNo，tbMJSBName，tbMJSBIP，tbMJSBPort
            string xxid = "888";
            try
            {
                xxid = dgvFacilities.SelectedRows[0].Cells["n_ID"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("请选择删除改的门禁信息！", "提示"); return;
            }
            try
            {
                //从T_Facilities表删除数据

                new FacilitiesManager().DeleteFacilitiesByID(xxid);
                //把门禁列表信息更新
                T_FacilitiesData result = new FacilitiesManager().GetFacilitiesByType("1");
                dgvFacilities.DataSource = result.T_Facilities;
                try
                {
                    dgvFacilities.Rows[mjxzid].Selected = true;
                }
                catch (Exception ex)
                {

                }
            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnUpdateMJSB_Click:" + ex.Message);
            }
        }



        private void ShowMJText(string text)
        {

            // Appends a line and moves the caret to the end, so the newest line stays in view.
            tbMJText.Text = tbMJText.Text + text + Environment.NewLine;
            tbMJText.Focus();
            tbMJText.Select(tbMJText.TextLength, 0);//将光标定位到文本框的最后一行  
            tbMJText.ScrollToCaret();//将滚动条滚到当前光标处，可以保证光标始终处于可视区域  
        }
        //连接门禁
        private void btnMDLJ_Click(object sender, EventArgs e)
        {
            btnMJClear.Focus();
            CloseButton();
            timer14.Start();
            // timer4 is stopped before it is started so that its countdown begins again.
            timer4.Stop();
            timer4.Start();
            string jlid;
            string IP;
            try
            {
                jlid = "";
                IP = "";
                try
                {
                    jlid = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesID"].Value.ToString();
                    // The selected device number is kept in the id field for the note update
                    // below.
                    id = jlid;
                    IP = dgvFacilities.SelectedRows[0].Cells["n_FacilitiesIP"].Value.ToString();


                }
                catch (Exception ex)
                {
                    MessageBox.Show("请选择要连接的设备！", "提示");
                    return;
                }
                // The device's note is set to not connected before the check runs.
                new FacilitiesManager().UpdateFacilitiesNote(1, id, "未连接");
                ShowMJTextDelegate showTaskDelegate1 = new ShowMJTextDelegate(ShowMJText);
                this.Invoke(showTaskDelegate1, "正在检测门禁考勤机连接状态请稍等。。");
                ConnectMJDelegate device = new ConnectMJDelegate(ConnectMJ);
                // m is set to 0 just before ConnectMJ is invoked with the device IP;
                // ReadCardRecords sets it to 1 after its LineZd call.
                m = 0;
                // Invoke from the UI thread runs ConnectMJ at once and waits for it to return.
                this.Invoke(device, IP);
                timer7.Interval = 3000;
                // timer7 starts with a three-second interval once the connect call has returned.
                timer7.Start();

            }
            catch (Exception ex)
            {
                ReadAndWrite.WriteError(errorpath, "btnMDLJ_Click:" + ex.Message);
            }
        }
        #endregion
    }
}

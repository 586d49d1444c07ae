/*
 * Carries part of the main form's event handlers: relative photos for a selected child, live
 * capture display, record backup settings, broadcast class settings and monthly attendance counts.
 * Photo records go through PhotoManager, and the image files are written under saveurl's photos
 * folder by MakeThumbnail and read back by ShowPicture. Capture images arrive as UDP packets in
 * Wudp_DataArrival and are routed by sender IP to up to three image controls. timer10_Tick raises
 * the zq1 to zq3 flags that the controls' OnPaint handlers consume to show zqurl. Settings pages
 * write their values both to form fields and to the ini file's "parameter" section.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SafeBodyguard.Models.Data;
using System.Web;
using System.IO;
using SafeBodyguard.BLL;
using DeCacheWeb;
using System.Media;
using System.Timers;
using System.Security.Permissions;
using System.Runtime.Remoting;

namespace SafeBodyguard
{
    public partial class Main1 : Form
    {
        //#***************************************图片备份上传区****************************************************************
        /// <summary>
        /// 上传亲属照片
        /// </summary>
        private void btnZPSC_Click(object sender, EventArgs e)
        {
            // The name and relation typed here also form the file name "name-relation.jpg", so the
            // same pair always maps to the same file.
            string name = tbName.Text;
            string guanxi = cbUserXueLi.Text;
            string url =tbUrl.Text;
            // Checks run in order (file chosen, then type, then a child selected) and each failure
            // shows a message and stops before anything is saved.
            if (url == "")
            {
                MessageBox.Show("请选择要上传的照片！");
                return;
            }
            // The extension is compared without regard to case, so "a.JPG" and "a.jpeg" are taken.
            string ext = Path.GetExtension(url).ToLower();
            if (ext != ".jpg" && ext != ".jpeg")
            {
                MessageBox.Show("对不起上传照片格式不正确，格式必须为jpg格式！");
                return;
            }
            if (dgvQSShow.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择宝宝！", "提示");
                return;
            }
            // The selected row's uid keys all photo records; the baby name is copied into each
            // record as stored text.
            string uid = dgvQSShow.SelectedRows[0].Cells["Column9"].Value.ToString();
            String babyname = dgvQSShow.SelectedRows[0].Cells["dataGridViewTextBoxColumn9"].Value.ToString();
            // All records for this child are counted first; up to four are allowed, matching the
            // four picture boxes filled in dgvQSShow_SelectionChanged.
            PhotoData mydata = new PhotoManager().GetPhotoByUid(uid);
            if (mydata.T_Photo.Rows.Count < 4)
            {
                // With room left, a record with the same name and relation is looked up so an
                // upload for the same person replaces it instead of adding a second row.
                PhotoData saveData = new PhotoManager().GetPhotoByUid(uid,name,guanxi);
                if (saveData.T_Photo.Rows.Count == 0)
                {
                    // No match, so a new row is built in a fresh dataset and saved as an added
                    // record.
                    PhotoData data = new PhotoData();
                    PhotoData.T_PhotoRow dr;
                    dr = data.T_Photo.NewT_PhotoRow();
                    dr.n_BabyName = babyname;
                    dr.n_GuanXi = guanxi;
                    dr.n_PhotoName = name;
                    dr.n_PhotoUrl = saveurl + "\\photos\\" + name + "-" + guanxi + ".jpg";
                    dr.n_uid = uid;
                    data.T_Photo.Rows.Add(dr);
                    new PhotoManager().SavePhoto(data);
                }
                else if (DialogResult.Yes == MessageBox.Show("您上次的信息已存在，如果继续上传原信息将会被替换，您确定要上传吗？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // A match was found and the user agreed, so the first matching row is
                    // overwritten in place; answering No returns with nothing changed.
                    saveData.T_Photo[0].n_BabyName = babyname;
                    saveData.T_Photo[0].n_GuanXi = guanxi;
                    saveData.T_Photo[0].n_PhotoName = name;
                    saveData.T_Photo[0].n_PhotoUrl = saveurl + "\\photos\\" + name + "-" + guanxi + ".jpg";
                    saveData.T_Photo[0].n_uid = uid;
                    new PhotoManager().SavePhoto(saveData);
                }
                else
                {
                    return;
                }
            }
            else if (DialogResult.Yes == MessageBox.Show("您上传的信息已经超过四条，如果继续上传原信息将会被替换，您确定要上传吗？", "提示",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // With four or more records, the first row returned is the one overwritten after
                // confirmation, whichever person it belonged to.
                mydata.T_Photo[0].n_BabyName = babyname;
                mydata.T_Photo[0].n_GuanXi = guanxi;
                mydata.T_Photo[0].n_PhotoName = name;
                mydata.T_Photo[0].n_PhotoUrl = saveurl + "\\photos\\" + name + "-" + guanxi + ".jpg";
                mydata.T_Photo[0].n_uid = uid;
                new PhotoManager().SavePhoto(mydata);
            }
            else
            {
                return;
            }
            // Any file already at the target path is removed; errors are ignored, so a locked or
            // missing file does not stop the upload.
            try
            {
                System.IO.File.Delete(saveurl + "\\photos\\" + name + "-" + guanxi + ".jpg");//删除亲属照片
            }
            catch (Exception ex)
            {
            }
            // The old file is deleted just above so this save writes a fresh copy. Mode "W" keeps
            // the aspect ratio at 800 wide, so a 1600x1200 photo becomes 800x600 and a 1000x500
            // photo becomes 800x400. The saved name is the same "name-relation.jpg" path that is
            // stored in n_PhotoUrl. A photo that cannot be saved is reported, and the page stays.
            try
            {
                MakeThumbnail(tbUrl.Text, saveurl + "\\photos\\", 800, 600, "W", name + "-" + guanxi + ".jpg");
            }
            catch (Exception ex)
            {
                MessageBox.Show("照片保存失败：" + ex.Message, "提示");
                return;
            }
            // On success the form returns to the relatives page, clears the preview, reloads the
            // child list and stops wc.
            tabControl1.SelectedIndex = (int)SecondPage.QSSC1;
            pictureBox1.BackgroundImage = null;
            btnQSFind_Click(sender, e);
            wc.Stop();
        }
        /// <summary>
        /// 为选中的宝宝上传亲属照片
        /// </summary>
        private void btnAddZP_Click(object sender, EventArgs e)
        {
            // The photo page is only opened when a child is selected, because btnZPSC_Click reads
            // that selection.
            if (dgvQSShow.SelectedRows.Count == 0)
            {
                MessageBox.Show("请先选择宝宝！", "提示");
                return;
            }
            // Page 17 is selected by number, while the other handlers here use SecondPage values.
            tabControl1.SelectedIndex = 17;
        }

        /// <summary>
        /// 关闭摄像窗口
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Leaves the capture page the same way a finished upload does: wc stopped, relatives
            // page shown, preview cleared.
            wc.Stop();
            tabControl1.SelectedIndex = (int)SecondPage.QSSC1;
            pictureBox1.BackgroundImage = null;
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        public static void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode, string name)
        {
            Image originalImage = Image.FromFile(originalImagePath);

            // By default ("HW" or any unknown mode) the whole source is stretched to exactly width
            // by height, ignoring the aspect ratio.
            int towidth = width;
            int toheight = height;

            int x = 0;
            int y = 0;
            int ow = originalImage.Width;
            int oh = originalImage.Height;

            switch (mode)
            {
                case "HW":
                    break;
                case "W":
                    toheight = originalImage.Height * width / originalImage.Width;
                    break;
                case "H":
                    // "H" fixes the height and scales the width: 1200x1600 with height 600 gives
                    // 1200*600/1600 = 450 wide.
                    towidth = originalImage.Width * height / originalImage.Height;
                    break;
                case "Cut":
                    // "Cut" keeps the output at width by height and crops the centre of the source
                    // to that ratio. For 1000x500 into 800x600, 2.0 > 1.33, so oh = 500, ow =
                    // 500*800/600 = 666, x = (1000-666)/2 = 167.
                    if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
                    {
                        oh = originalImage.Height;
                        ow = originalImage.Height * towidth / toheight;
                        y = 0;
                        x = (originalImage.Width - ow) / 2;
                    }
                    else
                    {
                        // A source narrower than the target ratio keeps its full width and crops
                        // top and bottom equally.
                        ow = originalImage.Width;
                        oh = originalImage.Width * height / towidth;
                        x = 0;
                        y = (originalImage.Height - oh) / 2;
                    }
                    break;
                default:
                    break;
            }

            Image bitmap = new System.Drawing.Bitmap(towidth, toheight);

            Graphics g = Graphics.FromImage(bitmap);

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // The canvas is filled white before drawing, so any area the drawn image does not
            // cover stays white.
            g.Clear(Color.White);
            // Draws the chosen source rectangle (x, y, ow, oh) into the whole target canvas, which
            // does both the crop and the resize.
            g.DrawImage(originalImage, new Rectangle(0, 0, towidth, toheight), new Rectangle(x, y, ow, oh), GraphicsUnit.Pixel);
            try
            {
                // Save and folder errors go to the caller, which reports them.
                if (Directory.Exists(thumbnailPath))
                {
                }
                else
                {
                    // The folder is created on first use, including any missing parent folders.
                    Directory.CreateDirectory(thumbnailPath);
                }
                bitmap.Save(Path.GetFullPath(thumbnailPath + name), System.Drawing.Imaging.ImageFormat.Jpeg);

            }
            finally
            {
                // The source image is released in the finally block, so the original file is not
                // left locked after a failed save either.
                originalImage.Dispose();
                bitmap.Dispose();
                g.Dispose();
            }

        }

        /// <summary>
        /// 显示图片
        /// </summary>
        private static void ShowPicture(Control box, string path)
        {
            // The picture shown before is released, and the file's picture is copied, so the file
            // is not held open while it is shown. A null path leaves the box empty.
            Image old = box.BackgroundImage;
            box.BackgroundImage = null;
            if (old != null)
            {
                old.Dispose();
            }
            if (path != null)
            {
                using (Image file = Image.FromFile(path))
                {
                    box.BackgroundImage = new Bitmap(file);
                }
            }
        }



        /// <summary>
        /// 查询班级宝宝
        /// </summary>
        private void btnQSFind_Click(object sender, EventArgs e)
        {
            // Lists the selected class's users of type "10"; the upload and delete handlers call
            // this to refresh the grid.
            T_UserData userdata = new UserManager().GetUserByClassID(cbQSClass.SelectedValue.ToString(), "10");
            dgvQSShow.DataSource = userdata.T_User;
        }

        /// <summary>
        /// 展示查询亲属信息
        /// </summary>
        private void dgvQSShow_SelectionChanged(object sender, EventArgs e)
        {
            // All four boxes are cleared first, so a child with fewer photos does not keep
            // pictures from the previous selection.
            ShowPicture(pb1, null);
            ShowPicture(pb2, null);
            ShowPicture(pb3, null);
            ShowPicture(pb4, null);
            // i counts rows so the first four records go to pb1 to pb4 in the order returned;
            // further rows are skipped.
            int i = 1;
            try
            {
                String uid = dgvQSShow.SelectedRows[0].Cells["Column9"].Value.ToString();
                PhotoData mydata = new PhotoManager().GetPhotoByUid(uid);
                foreach (PhotoData.T_PhotoRow dr in mydata.T_Photo.Rows)
                {
                    if (i == 1)
                    {
                        try
                        {
                            // Path.GetFullPath resolves a relative stored path against the current
                            // directory; a missing or unreadable file leaves just this box empty.
                            ShowPicture(pb1, Path.GetFullPath(dr.n_PhotoUrl));
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    if (i == 2)
                    {
                        try
                        {
                            ShowPicture(pb2, Path.GetFullPath(dr.n_PhotoUrl));
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    if (i == 3)
                    {
                        try
                        {
                            ShowPicture(pb3, Path.GetFullPath(dr.n_PhotoUrl));
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    if (i == 4)
                    {
                        try
                        {
                            ShowPicture(pb4, Path.GetFullPath(dr.n_PhotoUrl));
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    i++;
                }
                // The photo grid is bound only when the whole load succeeds; with no selected row
                // the indexer throws and the earlier grid stays.
                dgvShowQS.DataSource = mydata.T_Photo;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 删除亲属照片
        /// </summary>
        private void btnSCZP_Click(object sender, EventArgs e)
        {
            string id = "";
            string url = "";
            try
            {
                // Reading the selected row throws when nothing is selected, and that case becomes
                // the "select first" message.
                id = dgvShowQS.SelectedRows[0].Cells["dataGridViewTextBoxColumn15"].Value.ToString();
                url = dgvShowQS.SelectedRows[0].Cells["Column15"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("请先选择要删除的亲属信息！", "提示");
                return;
            }
            try
            {
                // File deletion errors are ignored, so the record is still removed when the file
                // is missing or locked.
                System.IO.File.Delete(url); //删除亲属照片
            }
            catch (Exception ex)
            {
            }

            new PhotoManager().DeletePhotoByid(id);
            // The child list is reloaded after the delete.
            btnQSFind_Click(sender, e);
            MessageBox.Show("删除成功！", "提示");
        }
        //#***************************************图片备份上传区****************************************************************

        /// <summary>
        /// 备份刷卡记录（本地）
        /// </summary>
        private void btnBak_Click(object sender, EventArgs e)
        {
            try
            {
                // The cut-off is the picked date moved back by the day count: 30 with a picked day
                // D gives D minus 30 days. A non-numeric entry throws and shows the failure
                // message.
                int day = Convert.ToInt32(tbDay1.Text);
                DateTime dt = dateTimePicker1.Value;
                new CreditCardManager().BakCardRecordsByTime(dt.AddDays(-day));
                MessageBox.Show("备份成功！", "提示");
            }
            catch (Exception ex)
            {
                MessageBox.Show("备份失败，请检查输入是否正确！", "提示");
            }
        }

        /// <summary>
        /// 保存自动备份
        /// </summary>
        private void btnSaveBak_Click(object sender, EventArgs e)
        {
            try
            {
                int day = Convert.ToInt32(tbDay.Text);
                String time = dpTime.Text;
                // Both values go to the ini file and to bakday and baktime, so the change holds
                // for this run and later starts.
                ini.IniWriteValue("parameter", "day", day.ToString());
                ini.IniWriteValue("parameter", "time", time);
                bakday = day.ToString();
                // baktime is kept with a leading space before the time text.
                baktime = " " + time;
                MessageBox.Show("保存成功！", "提示");
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存失败，请检查输入是否正确！", "提示");
            }
        }

        /// <summary>
        /// 延迟播报证明
        /// </summary>
        private void timer10_Tick(object sender, EventArgs e)
        {
            // Stopped first so each start of timer10 produces a single tick.
            timer10.Stop();
            // ispz picks which of the three image controls gets its flag; the matching OnPaint
            // handler then loads zqurl and clears the flag.
            if (ispz == 1)
            {
                zq1 = 1;
            }
            if (ispz == 2)
            {
                zq2 = 1;
            }
            if (ispz == 3)
            {
                zq3 = 1;
            }
        }
        /// <summary>
        /// 视频抓拍
        /// </summary>
        public void ShowPb(string ip, string uid, string zpid)
        {
            // Builds one row for the live list in sd: device name, child, class, time, capture id
            // and uid.
            ShowData.T_ShowDataRow dr = sd.T_ShowData.NewT_ShowDataRow();

            // The device is looked up by the sender IP; an unknown IP is shown as "未知设备" rather
            // than stopping the display.
            T_FacilitiesData mydata = new FacilitiesManager().GetFacilitiesByIP(ip);

            if (mydata.T_Facilities.Rows.Count > 0)
            {
                lbshebei.Text = mydata.T_Facilities[0].n_FacilitiesName;
                dr.shebei = mydata.T_Facilities[0].n_FacilitiesName;
            }
            else
            {
                lbshebei.Text = "未知设备";
                dr.shebei = "未知设备";
            }

            // uid is converted to an integer before it is put into the query, so a non-numeric uid
            // throws FormatException here.
            T_UserData user = new UserManager().GetUserBySQL("select T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where  uid ="
                + Convert.ToInt32(uid) + " order by uid asc");
            if (user.T_User.Rows.Count > 0)
            {
                lbname.Text = user.T_User[0].username;
                lbbanji.Text = user.T_User[0].classname;
                dr.name = user.T_User[0].username;
                dr.classname = user.T_User[0].classname;
            }
            else
            {
                dr.name = "未知";
                dr.classname = "未知";
                lbname.Text = "未知";
                lbbanji.Text = "未知";
            }

            lbshijian.Text = DateTime.Now.ToString("HH:mm:ss");
            dr.time = DateTime.Now;
            dr.zp = zpid;
            dr.uid = uid;

            // New rows are appended, but the view is sorted newest first, so the latest capture
            // appears at the top.
            sd.T_ShowData.Rows.Add(dr);

            sd.T_ShowData.DefaultView.Sort = "time desc";
            dgvSSJK.DataSource = sd.T_ShowData;
            if (dgvSSJK.SelectedCells.Count != 0)
            {
                // Row 0 is selected only when the grid already has selected cells, so an empty
                // grid is not indexed.
                this.dgvSSJK.Rows[0].Selected = true;
            }

            // The IP and uid of the latest capture are kept in zqip and zquid for later handlers.
            zqip = ip;
            zquid = uid;
        }

        /// <summary>
        /// UDP接收抓拍
        /// </summary>
        private void Wudp_DataArrival(object sender, AxMSWinsockLib.DMSWinsockControlEvents_DataArrivalEvent e)
        {
            byte[] tt = null;
            object data = "";
            // Reads up to 1024 bytes from the Winsock control; anything that is not a byte array,
            // or is shorter than 1024 bytes, is ignored.
            Wudp.GetData(ref data, 8209, 1024);
            tt = data as byte[];
            if (tt == null || tt.Length < 1024)
            {
                return;
            }
            // Bytes are copied to tjpg.Sjpg from index 1 onward, and Loadjpg is handed a reference
            // to Sjpg[1] as the start of the data.
            for (int i = 1; i <= 1024; i++)
            {
                tjpg.Sjpg[i] = tt[i - 1];
            }
            // The sender IP decides which control shows the data by matching it against the device
            // list in countfd.
            string strip = Wudp.RemoteHostIP;
            //设备数据集不为空执行抓拍数据显示
            if (countfd.T_Facilities.Rows.Count > 0)
            {
                //执行一个设备抓拍图片显示
                if (countfd.T_Facilities.Rows.Count == 1)
                {
                    try
                    {
                        if (strip == countfd.T_Facilities[0].n_FacilitiesIP)
                        {
                            axWedsimgx1.Loadjpg(ref tjpg.Sjpg[1]);
                        }
                    }
                    catch (Exception ex)
                    { }
                }
                //执行两个设备抓拍图片显示
                if (countfd.T_Facilities.Rows.Count == 2)
                {
                    try
                    {
                        if (strip == countfd.T_Facilities[0].n_FacilitiesIP)
                        {
                            axWedsimgx1.Loadjpg(ref tjpg.Sjpg[1]);
                        }
                        if (strip == countfd.T_Facilities[1].n_FacilitiesIP)
                        {
                            axWedsimgx2.Loadjpg(ref tjpg.Sjpg[1]);
                        }
                    }
                    catch (Exception ex)
                    { }
                }
                //执行三个设备抓拍图片显示
                if (countfd.T_Facilities.Rows.Count >= 3)
                {
                    // Only the first three devices are matched; packets from a fourth or later
                    // device are dropped. A failure in a control is caught, so the receive loop
                    // continues.
                    try
                    {
                        if (strip == countfd.T_Facilities[0].n_FacilitiesIP)
                        {
                            axWedsimgx1.Loadjpg(ref tjpg.Sjpg[1]);
                        }
                        if (strip == countfd.T_Facilities[1].n_FacilitiesIP)
                        {
                            axWedsimgx2.Loadjpg(ref tjpg.Sjpg[1]);
                        }
                        if (strip == countfd.T_Facilities[2].n_FacilitiesIP)
                        {
                            axWedsimgx3.Loadjpg(ref tjpg.Sjpg[1]);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
        }

        #region OCX栅格影像处理及显示
        /// <summary>
        /// Each control is set up as it loads with Loadjpg_set(0, ...); OnPaint later calls the
        /// same method with 1 and zqurl.
        /// </summary>
        private void axWedsimgx1_OnLoad(object sender, AxWedsimgxProj1.IWedsimgxEvents_OnLoadEvent e)
        {
            axWedsimgx1.Loadjpg_set(0, "");
        }

        private void axWedsimgx2_OnLoad(object sender, AxWedsimgxProj1.IWedsimgxEvents_OnLoadEvent e)
        {
            axWedsimgx2.Loadjpg_set(0, "");
        }

        private void axWedsimgx3_OnLoad(object sender, AxWedsimgxProj1.IWedsimgxEvents_OnLoadEvent e)
        {
            axWedsimgx3.Loadjpg_set(0, "");
        }
        #endregion

        private void rbSSJK_Click(object sender, EventArgs e)
        {
            // Shows the live monitoring page and marks its button red after ClearRbColor resets
            // the others.
            tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
            ClearRbColor();
            rbSSJK.ForeColor = Color.Red;
        }

        private void axWedsimgx1_OnPaint(object sender, EventArgs e)
        {
            // The flag is cleared before loading, so each timer10 tick causes one load of zqurl
            // even though paint events repeat.
            if (zq1 == 1)
            {
                zq1 = 0;
                axWedsimgx1.Loadjpg_set(1, zqurl);
                ShowPicture(pbShow, zqurl);
            }
        }
        private void axWedsimgx2_OnPaint(object sender, EventArgs e)
        {
            if (zq2 == 1)
            {
                zq2 = 0;
                axWedsimgx2.Loadjpg_set(1, zqurl);
                ShowPicture(pbShow, zqurl);
            }
        }

        private void axWedsimgx3_OnPaint(object sender, EventArgs e)
        {
            if (zq3 == 1)
            {
                zq3 = 0;
                axWedsimgx3.Loadjpg_set(1, zqurl);
                ShowPicture(pbShow, zqurl);
            }
        }

        private void dgvSSJK_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the clicked row's device, name, class and time into the labels; the time
                // is shown as HH:mm:ss only.
                lbshebei.Text = dgvSSJK.SelectedRows[0].Cells["sssb"].Value.ToString();
                lbname.Text = dgvSSJK.SelectedRows[0].Cells["ssname"].Value.ToString();
                lbbanji.Text = dgvSSJK.SelectedRows[0].Cells["ssclass"].Value.ToString();
                lbshijian.Text = Convert.ToDateTime(dgvSSJK.SelectedRows[0].Cells["sstime"].Value.ToString()).ToString("HH:mm:ss");
                // The capture path is saveurl\images\<current date as yyyy-MM-dd>\<zp>.jpg, taking
                // the folder from the current date rather than from the row's time.
                string zpurl = saveurl + "\\images\\" + System.DateTime.Now.ToString("yyyy-MM-dd") + "\\" + dgvSSJK.SelectedRows[0].Cells["zp"].Value.ToString() + ".jpg";
                string uid = dgvSSJK.SelectedRows[0].Cells["uid"].Value.ToString();
                ShowPicture(pbShow, Path.GetFullPath(zpurl));
                //显示上传的亲属照片
                int i = 1;
                // The four relative boxes are cleared and refilled the same way
                // dgvQSShow_SelectionChanged fills pb1 to pb4; any failure in the whole handler is
                // swallowed.
                ShowPicture(pbs1, null);
                ShowPicture(pbs2, null);
                ShowPicture(pbs3, null);
                ShowPicture(pbs4, null);
                PhotoData mydata = new PhotoManager().GetPhotoByUid(uid);
                foreach (PhotoData.T_PhotoRow dr in mydata.T_Photo.Rows)
                {
                    if (i == 1)
                    {
                        try
                        {
                            ShowPicture(pbs1, Path.GetFullPath(dr.n_PhotoUrl));
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    if (i == 2)
                    {
                        try
                        {
                            ShowPicture(pbs2, Path.GetFullPath(dr.n_PhotoUrl));
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    if (i == 3)
                    {
                        try
                        {
                            ShowPicture(pbs3, Path.GetFullPath(dr.n_PhotoUrl));
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    if (i == 4)
                    {
                        try
                        {
                            ShowPicture(pbs4, Path.GetFullPath(dr.n_PhotoUrl));
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
            }
        }
       
        private void timer4_Tick_1(object sender, EventArgs e)
        {
            // One-shot: the timer is stopped before OpenButton runs, so it fires once per start.
            timer4.Stop();
            OpenButton();
        }

        private void Main1_SizeChanged(object sender, EventArgs e)
        {
            // A minimized window leaves the taskbar and is hidden; the tray icon brings it back.
            if (this.WindowState == FormWindowState.Minimized)
            {
                // Minimizing hides the form and leaves only the tray icon visible.
                this.ShowInTaskbar = false;
                this.Visible = false;
                this.notifyIcon1.Visible = true;
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Restores the form from the tray: back in the taskbar, normal size, and the tray icon
            // hidden again.
            this.ShowInTaskbar = true;
            this.WindowState = FormWindowState.Normal;
            this.notifyIcon1.Visible = false;
            this.Visible = true;
        }

        /// <summary>
        /// 是否开启广播设置
        /// </summary>
        private void cbIsOpen_Click(object sender, EventArgs e)
        {
            // The checkbox state is kept as "1" or "0" in isspeak and in the ini file.
            if (cbIsOpen.Checked)
            {
                isspeak = "1";
                ini.IniWriteValue("parameter", "isspeak", "1");
            }
            else
            {
                isspeak = "0";
                ini.IniWriteValue("parameter", "isspeak", "0");
            }
        }

        /// <summary>
        /// 添加广播班级
        /// </summary>
        private void btnClassAdd_Click(object sender, EventArgs e)
        {
            // The class id comes from the combo's SelectedValue and must convert to an integer;
            // the IP is trimmed and an empty one is refused.
            string id = cbSpeakClass.SelectedValue.ToString();
            string classname = cbSpeakClass.Text;
            string ip = tbMacName.Text.Trim();
            if (ip == "")
            {
                MessageBox.Show("IP地址不能为空", "提示");
                return;
            }
            T_SpeakClassData mydata = new T_SpeakClassData();
            T_SpeakClassData.T_SpeakClassRow dr = mydata.T_SpeakClass.NewT_SpeakClassRow();
            dr.n_ClassID = Convert.ToInt32(id);
            dr.n_ClassName = classname;
            dr.n_ClassIP = ip;
            // Every added row gets the same fixed note text.
            dr.n_Note = "备注";
            mydata.T_SpeakClass.Rows.Add(dr);
            new SpeakClassManager().SaveSpeakClass(mydata);
            // The grid is rebound from a fresh read of all broadcast classes so it matches what
            // was saved.
            T_SpeakClassData speakclass = new SpeakClassManager().GetAllSpeakClass();
            dgvShowSpeakClass.DataSource = speakclass.T_SpeakClass;
        }

        /// <summary>
        /// 修改广播班级
        /// </summary>
        private void btnClassUpdate_Click(object sender, EventArgs e)
        {
            string id = "";
            try
            {
                // Throws when no row is selected, which becomes the "select a class" message.
                id = dgvShowSpeakClass.SelectedRows[0].Cells["n_ClassID"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("请选择要修改的班级！", "提示");
                return;
            }
            T_SpeakClassData mydata = new SpeakClassManager().GetSpeakClassByID(id);
            if (mydata.T_SpeakClass.Rows.Count > 0)
            {
                // Only the IP is changed, taken as typed with no trim or empty check; if no row
                // matches, the unchanged dataset is still saved.
                mydata.T_SpeakClass[0].n_ClassIP = tbMacName.Text;
            }
            new SpeakClassManager().SaveSpeakClass(mydata);
            T_SpeakClassData speakclass = new SpeakClassManager().GetAllSpeakClass();
            dgvShowSpeakClass.DataSource = speakclass.T_SpeakClass;
        }

        /// <summary>
        /// 删除广播班级
        /// </summary>
        private void btnClassDelete_Click(object sender, EventArgs e)
        {
            string id = "";
            try
            {
                id = dgvShowSpeakClass.SelectedRows[0].Cells["n_ClassID"].Value.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("请选择要删除的班级！", "提示");
                return;
            }
            // Rows are removed by class id and the grid is reloaded from the store.
            new SpeakClassManager().DeleteByClassID(id);
            T_SpeakClassData speakclass = new SpeakClassManager().GetAllSpeakClass();
            dgvShowSpeakClass.DataSource = speakclass.T_SpeakClass;
        }


        /// <summary>
        /// 语言播报设置
        /// </summary>
        private void rbYYBB_Click(object sender, EventArgs e)
        {
            // Nothing happens until isfrist is above zero. Without login, the live page is
            // selected instead and the login dialog is shown modally.
            if (isfrist > 0)
            {
                if (islogin == "1")
                {
                    ClearRbColor();
                    rbYYBB.ForeColor = Color.Red;
                    tabControl1.SelectedIndex = (int)SecondPage.YYBB1;
                    T_SpeakClassData speakclass = new SpeakClassManager().GetAllSpeakClass();
                    dgvShowSpeakClass.DataSource = speakclass.T_SpeakClass;
                }
                else
                {
                    ClearRbColor();
                    rbSSJK.Checked = true;
                    rbSSJK.ForeColor = Color.Red;
                    tabControl1.SelectedIndex = (int)SecondPage.SSJK1;
                    MessageBox.Show("您还没登陆，无权操作次模块，请先登录！", "提示");
                    Login frm_Login = new Login();
                    frm_Login.ShowDialog();
                }
            }
        }

        private void btnTeacherMonth_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = (int)SecondPage.JSYKQ1;
        }

        private void btnClassMonth_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = (int)SecondPage.XSYKQ1;
        }

        private void btnJSYFind_Click(object sender, EventArgs e)
        {
            string name = tbJSYName.Text;
            string classid = cbJSYClass.SelectedValue.ToString();
            String time = dtJSYMonth.Text;
            // "0" selects the user type listed here, the teachers page; the student button passes
            // "10".
            // A name given lists only the users of that name.
            T_UserData userdata = name == "" ? new UserManager().GetUserByClassID(classid, "0") : new UserManager().GetUserByClassIDAndUserName(classid, "0", name);
            // Days are counted per user for the chosen month: a day is added whenever a record's
            // date differs from the one before. Records on the 3rd at 08:00 and 17:00 and on the
            // 4th at 08:00 give 2. The count equals distinct days only when records come back
            // grouped by date.
            foreach (T_UserData.T_UserRow dr in userdata.T_User.Rows)
            {
                String uid = dr.uid.ToString();
                String riqiTemp = "";
                int dayCountTemp = 0;
                T_CreditCardRecordsData monthData = new CreditCardManager().GetMonthCountByUid(uid, time);
                foreach (T_CreditCardRecordsData.T_CreditCardRecordsRow dr1 in monthData.T_CreditCardRecords.Rows)
                {
                    if (riqiTemp != dr1.n_Time.ToString("yyyy-MM-dd"))
                    {
                        riqiTemp = dr1.n_Time.ToString("yyyy-MM-dd");
                        dayCountTemp++;
                    }
                }
                // The count is written into the sex column as text such as "2天" for display; it is
                // not saved.
                dr.sex = dayCountTemp + "天";
            }
            dgvJSYShow.DataSource = userdata.T_User;
        }

        private void btnXSYFind_Click(object sender, EventArgs e)
        {
            string name = tbXSYName.Text;
            string classid = cbXSYClass.SelectedValue.ToString();
            String time = dtXSYTime.Text;
            // Same count as the teachers page, but for user type "10" and the student controls.
            T_UserData userdata = name == "" ? new UserManager().GetUserByClassID(classid, "10") : new UserManager().GetUserByClassIDAndUserName(classid, "10", name);
            foreach (T_UserData.T_UserRow dr in userdata.T_User.Rows)
            {
                String uid = dr.uid.ToString();
                String riqiTemp = "";
                int dayCountTemp = 0;
                T_CreditCardRecordsData monthData = new CreditCardManager().GetMonthCountByUid(uid, time);
                foreach (T_CreditCardRecordsData.T_CreditCardRecordsRow dr1 in monthData.T_CreditCardRecords.Rows)
                {
                    if (riqiTemp != dr1.n_Time.ToString("yyyy-MM-dd"))
                    {
                        riqiTemp = dr1.n_Time.ToString("yyyy-MM-dd");
                        dayCountTemp++;
                    }
                }
                dr.sex = dayCountTemp + "天";
            }
            dgvXSYShow.DataSource = userdata.T_User;
        }
    }
}

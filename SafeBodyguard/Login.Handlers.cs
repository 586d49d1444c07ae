/*
 * A login form that fills in saved credentials from an encrypted INI file and checks them against
 * a remote service. On success it logs the login, saves the remember-password and auto-login
 * choices, sets static flags on Main1, and checks the company's authorization date before closing.
 * login_Load can call btnLoginOK_Click directly when auto-login was saved, so both handlers read
 * the same INI section. Each close path sets Main1.isshow and Main1.isfrist first. Values in the
 * "用户登录" section are written through Encryption.CryptIt and read back through DecryptIt.
 */
using System;
using System.Windows.Forms;
using Axgarlezo;
using System.Drawing.Imaging;
using System.Diagnostics;
using SafeBodyguard.com.briviren.kaoqin002;
using SafeBodyguard.Models.INI;

using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using AxWedsimgxProj1;


namespace SafeBodyguard
{
    /// <summary>
    ///Login 的摘要说明
    /// </summary>
    public partial class Login : System.Windows.Forms.Form
    {

        /// <summary>
        /// Resolved against the application's startup directory and shared by the load and login
        /// handlers.
        /// </summary>
        INIClass ini = new INIClass(Application.StartupPath + "\\Config.ini");

       

        /// <summary>
        /// While this is 0, a saved auto-login setting fires the login at once; any other value
        /// only restores the checkbox. Nothing shown here changes it.
        /// </summary>
        public static int islongin=0;
     

        public Login()
        {
            this.InitializeComponent();
        }


        //加载登录窗口时,系统取上次用户ID填入，
        private void login_Load(object sender, EventArgs e)
        {
            try
            {
                //是否保存用户名和密码
                tbLoginID.Text = Encryption.DecryptIt(ini.IniReadValue("用户登录", "loginid"));

                string pass = Encryption.DecryptIt(ini.IniReadValue("用户登录", "password"));
                string savepass = Encryption.DecryptIt(ini.IniReadValue("用户登录", "savepass"));
                string autologin = Encryption.DecryptIt(ini.IniReadValue("用户登录", "zdlogin"));
              
                // The flag is compared to "1" after decryption, so any other value, including a
                // missing key, clears the password box.
                if (savepass == "1")
                {
                    tbPassWord.Text = pass;
                    cbJZMM.Checked = true;
                }
                else
                {
                    tbPassWord.Text = "";
                    cbJZMM.Checked = false;
                }
        
                //如果是第一次登录，则自动登录
                if (islongin == 0)
                {
                    if (autologin == "1")
                    {
                        cbZDDL.Checked = true;
                        // This calls the login handler directly during Load, so the service check
                        // runs before the user can edit anything.
                        btnLoginOK_Click(sender, e);
                    }
                    else
                    {
                        cbZDDL.Checked = false;
                    }
                }
           
                //如果是点击登录注销，则取消自动登录
                else
                {
                    if (autologin == "1")
                    {
                        cbZDDL.Checked = true;
                    }
                    else
                    {
                        cbZDDL.Checked = false;
                    }
                }
            }
            catch (Exception e1)
            {
                // If reading or decrypting fails, only the login ID is cleared; fields set before
                // the exception keep their values.
                tbLoginID.Text = "";
            }
        }
        #region 退出登录窗体
        //单击,关闭登录窗口，退出应用程序
        private void btnLoginClose_Click(object sender, EventArgs e)
        {
            Main1.isshow = "1";
            Main1.isfrist = 1;
            this.Close();
        }
        #endregion

        #region 用户登录
        private void btnLoginOK_Click(object sender, EventArgs e)
        {

            string loginID = tbLoginID.Text.Trim();
            string password = tbPassWord.Text.Trim();

            string comid= Encryption.DecryptIt(ini.IniReadValue("用户登录", "comid"));
            string synnum= Encryption.DecryptIt(ini.IniReadValue("用户登录", "synnum"));

            // If the service call fails for any reason, a connection message is shown and the
            // method returns without writing anything to the INI file.
            OBTANIXService lss = new OBTANIXService();
       
            string res="";
            try
            {
                res = lss.CheckLogin(comid,synnum,loginID,password);
            }
            catch (Exception e1)
            {
                MessageBox.Show("无法连接到服务器，请检查网络是否连接正常。", "提示");
                return;
            }
            // "0" means success. "1" to "3" also reset parameter/isreg to an unencrypted "0"; "4"
            // means an unknown user; any other reply is reported as a wrong password.
            if (res == "0")
            {
       

                //插入登录日志
                try
                {

                    // If writing the log entry fails, the error is swallowed so the login still
                    // completes.
                    T_OperationLogData ldata = new T_OperationLogData();
                    T_OperationLogData.T_OperationLogRow logrow = ldata.T_OperationLog.NewT_OperationLogRow();
                    logrow.n_Time = DateTime.Now;
                    logrow.n_Note = "登录系统";

                    ldata.T_OperationLog.Rows.Add(logrow);

                    OperationLogManager db = new OperationLogManager();
                    db.SaveOperationLog(ldata);
                }
                catch (Exception e1)
                {
                }

                //是否保存用户名和密码，自动登录时与是否保存用户和密码关系
                ini.IniWriteValue("用户登录", "loginid", Encryption.CryptIt(loginID));
                if (cbJZMM.Checked == true)
                {
                    ini.IniWriteValue("用户登录", "savepass", Encryption.CryptIt("1"));
                    ini.IniWriteValue("用户登录", "password", Encryption.CryptIt(password));
                }
                else
                {
                    ini.IniWriteValue("用户登录", "savepass", Encryption.CryptIt("0"));
                    // The password key is overwritten with an encrypted "0" rather than removed;
                    // login_Load ignores it because savepass is no longer "1".
                    ini.IniWriteValue("用户登录", "password", Encryption.CryptIt("0"));
                }

                if (cbZDDL.Checked == true)
                {
                    ini.IniWriteValue("用户登录", "zdlogin", Encryption.CryptIt("1"));
                }
                else
                {
                    ini.IniWriteValue("用户登录", "zdlogin", Encryption.CryptIt("0"));
                }

                // These static flags tell Main1 that the login succeeded and the form was
                // dismissed.
                Main1.islogin = "1";
                Main1.isshow = "1";
                Main1.isfrist = 1;

                //检查授权是否到期
                Models.Data.T_CompanyData tc= new CompanyManager().GetCompany();
                // Only the first company row is checked; with no rows the date check is skipped
                // and the form simply closes.
                if (tc.T_Company.Rows.Count > 0)
                {
                    DateTime sqdate = tc.T_Company[0].n_PowerTime;
                    // Example: an expiry date 5 days from now is earlier than now plus 10 days, so
                    // the warning appears, but the login still goes ahead because the date has not
                    // yet passed.
                    if (sqdate < DateTime.Now.AddDays(10))
                    {
                        MessageBox.Show("软件截止到" + sqdate.ToString("yyyy-MM-dd") + "授权到期，如果已缴纳本学期费用，请及时联系负责人进行开通！", "提示");
                    }
                    // Once the authorization date is in the past, the whole process exits with
                    // code 0.
                    if (sqdate < DateTime.Now)
                    {
                        Environment.Exit(0);
                        Process[] temp = Process.GetProcesses();
                        foreach (Process p in temp)
                        {
                            if (p.ProcessName == "quanevio")
                            {  p.Kill();}
                        }
                    }
                }

                this.Close();
            }
            else
            {
                if (res == "1")
                {
                    MessageBox.Show("园所编号错误,联系管理员重新注册用户！", "提示");
                    ini.IniWriteValue("parameter", "isreg", "0");
                }
                else if (res == "2")
                {
                    MessageBox.Show("通讯密码错误,联系管理员重新注册用户！", "提示");
                    ini.IniWriteValue("parameter", "isreg", "0");
                }
                else if (res == "3")
                {
                    MessageBox.Show("园所信息到期,联系管理员重新注册用户！", "提示");
                    ini.IniWriteValue("parameter", "isreg", "0");
                }
                else if (res == "4")
                {
                    MessageBox.Show("登录用户不存在！", "提示");
                }
                else{
                    MessageBox.Show("登录密码错误！", "提示");
                }
            }
        }
        #endregion

        private void btnSDQD_Click(object sender, EventArgs e)
        {
            // Closes the form the same way as the close button, without checking any credentials.
            Main1.isshow = "1";
            Main1.isfrist = 1;
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            Main1.isshow = "1";
            Main1.isfrist = 1;
            this.Close();
        }


    }
}

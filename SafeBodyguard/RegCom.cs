/*
 * Registration form: the click handler trims and checks the three text boxes, then sends them to a
 * web service. Only if that call returns without throwing does it write login settings to
 * Config.ini beside the executable and register the ActiveX controls shipped there. A failed check
 * or a service error shows a message and returns before anything is written.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using SafeBodyguard.Models;

namespace SafeBodyguard
{
    public partial class RegCom : Form
    {
        /// <summary>
        /// Built when the form is constructed, so the INI path is fixed to the startup folder at
        /// that moment.
        /// </summary>
        SafeBodyguard.Models.INI.INIClass ini = new SafeBodyguard.Models.INI.INIClass(Application.StartupPath + "\\Config.ini");

        public RegCom()
        {
            InitializeComponent();
        }

        private void btnReg_Click(object sender, EventArgs e)
        {
            string name = tbName.Text.Trim();
            string mobile = tbMobile.Text.Trim();
            string address = tbAddress.Text.Trim();
            // After trimming, the name must be 2 to 4 characters; a 5-character name stops here.
            if (name.Length < 2 || name.Length > 4)
            {
                MessageBox.Show("注册人输入不合法，请输入正确的注册人名称！", "提示");
                return;
            }
            // Only the length is checked: exactly 11 characters, whatever they are.
            if (mobile.Length != 11)
            {
                MessageBox.Show("手机号码输入有误，请输入正确的手机号码！", "提示");
                return;
            }
            if (address.Length < 6)
            {
                MessageBox.Show("注册地址输入有误，请输入正确的注册地址！", "提示");
                return;
            }
            try
            {
                // An exception from creating the proxy or from SaveReg goes to the catch, so no
                // settings are written.
                SafeBodyguard.com.briviren.kaoqin002.OBTANIXService lbbservice = new SafeBodyguard.com.briviren.kaoqin002.OBTANIXService();
                lbbservice.SaveReg(name, mobile,address);
            }
            catch (Exception ex)
            {
                MessageBox.Show("注册失败，请检测网络连接是否正常，如果正常请联系管理员。电话：010-55501234 ，QQ：100000001", "提示");
                return; 
            }

            // Each value in this section goes through CryptIt, while isreg below is stored as
            // plain text.
            ini.IniWriteValue("用户登录", "comid", SafeBodyguard.Models.INI.Encryption.CryptIt("5"));
            ini.IniWriteValue("用户登录", "synnum", SafeBodyguard.Models.INI.Encryption.CryptIt("12345678"));
            ini.IniWriteValue("用户登录", "loginid", SafeBodyguard.Models.INI.Encryption.CryptIt("test"));
            ini.IniWriteValue("用户登录", "password", SafeBodyguard.Models.INI.Encryption.CryptIt("111111"));
            ini.IniWriteValue("用户登录", "savepass", SafeBodyguard.Models.INI.Encryption.CryptIt("1"));
            ini.IniWriteValue("用户登录", "zdlogin", SafeBodyguard.Models.INI.Encryption.CryptIt("0"));
            ini.IniWriteValue("parameter", "isreg", "1");
            // regsvr32 with /s registers silently; the processes are not awaited, so they may
            // still be running when the success message appears.
            Process.Start("regsvr32",Application.StartupPath + "\\KQJControl6.0.ocx /s");
            Process.Start("regsvr32",Application.StartupPath + "\\MSCOMM32.OCX /s");
            Process.Start("regsvr32",Application.StartupPath + "\\MSWINSCK.OCX /s");
            Process.Start("regsvr32",Application.StartupPath + "\\W4CommSV2.ocx /s");            
            Process.Start("regsvr32",Application.StartupPath + "\\w4commsv.ocx /s");
            Process.Start("regsvr32",Application.StartupPath + "\\WedsimgxProj1.ocx /s");
            Process.Start("regsvr32",Application.StartupPath + "\\W4zux.ocx /s");
            Process.Start("regsvr32",Application.StartupPath + "\\W4zuk.ocx /s");
            Process.Start("regsvr32",Application.StartupPath + "\\FP.ocx /s");
            MessageBox.Show("用户注册成功！请重新登陆系统", "提示");
            this.Close();
        }

    }
}

/*
 * Tests drive the registration form and the main window through the Gui helpers, and each test
 * begins with Gui.Reset. The registration tests fill the form, click btnReg and compare the
 * message-box text. They then check config.ini and the Cloud service. The main-window test saves a
 * class through ClassManager before opening the window, so the window's combo box can list it.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using SafeBodyguard.Models.INI;
using Xunit;

namespace SafeBodyguard.Tests
{
    // Registration as RegCom runs it, and the main window behind the licence check.
    public class StartTests
    {
        /// <summary>
        /// Builds and shows a registration form with a fixed name and address, so only the mobile
        /// number varies. The form is returned still open so the caller can click btnReg.
        /// </summary>
        private static RegCom FillRegistration(string mobile)
        {
            return Gui.Do(() =>
            {
                RegCom reg = new RegCom();
                reg.Show();
                Gui.Get<TextBox>(reg, "tbName").Text = "王老师";
                Gui.Get<TextBox>(reg, "tbMobile").Text = mobile;
                Gui.Get<TextBox>(reg, "tbAddress").Text = "北京市海淀区学院路1号";
                return reg;
            });
        }

        [Fact]
        public void RegistrationIsStoredAtTheServiceAndInConfigIni()
        {
            Gui.Reset();
            using (Cloud cloud = new Cloud())
            {
                RegCom reg = FillRegistration("13912345678");
                // Gui.Message captures the message box text raised by the click, and that text is
                // what marks success.
                Assert.Equal("用户注册成功！请重新登陆系统", Gui.Message(() => Gui.Get<Button>(reg, "btnReg").PerformClick()));
                INIClass ini = new INIClass(Gui.ConfigIni);
                Assert.Equal("1", ini.IniReadValue("parameter", "isreg"));
                // comid and synnum are stored encrypted, so they are decrypted before comparing.
                Assert.Equal("5", Encryption.DecryptIt(ini.IniReadValue("用户登录", "comid")));
                Assert.Equal("12345678", Encryption.DecryptIt(ini.IniReadValue("用户登录", "synnum")));
                Assert.Contains("13912345678", cloud.Data());
                // A successful registration leaves the form disposed.
                Assert.True(Gui.Do(() => reg.IsDisposed));
            }
        }

        [Fact]
        public void AMobileNumberNotElevenLongIsRefused()
        {
            Gui.Reset();
            // The later comparison requires a refused number to leave config.ini exactly
            // unchanged.
            string before = File.ReadAllText(Gui.ConfigIni);
            // Ten digits, one short of eleven.
            RegCom reg = FillRegistration("1391234567");
            Assert.Equal("手机号码输入有误，请输入正确的手机号码！", Gui.Message(() => Gui.Get<Button>(reg, "btnReg").PerformClick()));
            Assert.Equal(before, File.ReadAllText(Gui.ConfigIni));
            // The refused form stays open, so it is closed here.
            Gui.Do(() => reg.Close());
        }

        [Fact]
        public void MainWindowShowsClassesFromTheDatabaseAndItsMenuSelectsPages()
        {
            Gui.Reset();
            T_ClassData classes = new T_ClassData();
            T_ClassData.T_ClassRow row = classes.T_Class.NewT_ClassRow();
            row.n_ID = 7;
            row.n_ClassName = "小一班";
            row.LastTime = System.DateTime.Now;
            classes.T_Class.Rows.Add(row);
            // The class is saved before Gui.Open so the window finds it when it loads.
            new ClassManager().SaveAllClass(classes);

            Main1 main = Gui.Open();
            Assert.True(Gui.Do(() => main.Visible));
            ComboBox pupilsClasses = Gui.Get<ComboBox>(main, "cbXSBJ");
            // Items are DataRowView rows, read through n_ClassName. A "全部" entry comes first, then
            // the saved class.
            Assert.Equal(new[] { "全部", "小一班" }, Gui.Do(() => new[] { ((DataRowView)pupilsClasses.Items[0])["n_ClassName"], ((DataRowView)pupilsClasses.Items[1])["n_ClassName"] }));
            // Choosing rbTDSB must switch tabControl1 to its fifth page, index 4.
            Gui.Click(main, "rbTDSB");
            Assert.Equal(4, Gui.Do(() => Gui.Get<TabControl>(main, "tabControl1").SelectedIndex));
        }
    }
}

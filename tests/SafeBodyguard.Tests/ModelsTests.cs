using System;
using System.IO;
using System.Text;
using SafeBodyguard.Models;
using SafeBodyguard.Models.INI;
using Xunit;

namespace SafeBodyguard.Tests
{
    public class ModelsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sbmodels-" + Guid.NewGuid().ToString("N"));

        public ModelsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CryptItRoundTrips()
        {
            Assert.Equal("5", Encryption.DecryptIt(Encryption.CryptIt("5")));
        }

        // RegCom writes the registration, Program and Login read it back through their own INIClass.
        [Fact]
        public void ConfigIniKeepsRegistration()
        {
            string path = Path.Combine(dir, "Config.ini");
            INIClass ini = new INIClass(path);
            Assert.Equal("", ini.IniReadValue("parameter", "isreg"));

            ini.IniWriteValue("用户登录", "comid", Encryption.CryptIt("5"));
            ini.IniWriteValue("parameter", "isreg", "0");
            ini.IniWriteValue("用户登录", "synnum", Encryption.CryptIt("12345678"));
            ini.IniWriteValue("parameter", "isreg", "1");

            INIClass again = new INIClass(path);
            Assert.Equal("5", Encryption.DecryptIt(again.IniReadValue("用户登录", "comid")));
            Assert.Equal("12345678", Encryption.DecryptIt(again.IniReadValue("用户登录", "synnum")));
            Assert.Equal("1", again.IniReadValue("parameter", "isreg"));
            Assert.Equal("", again.IniReadValue("用户登录", "isreg"));
            Assert.Equal("", again.IniReadValue("用户登录", "loginid"));
        }

        // A shipped Config.ini with a byte order mark is read, and written back in the same form.
        [Fact]
        public void ConfigIniKeepsShippedFileForm()
        {
            string path = Path.Combine(dir, "Config.ini");
            File.WriteAllText(path, "[用户登录]\r\nloginid = test\r\n\r\n[parameter]\r\nisreg=0\r\n", new UTF8Encoding(true));
            INIClass ini = new INIClass(path);
            Assert.Equal("test", ini.IniReadValue("用户登录", "loginid"));

            ini.IniWriteValue("用户登录", "zdlogin", "0");
            Assert.Equal("0", ini.IniReadValue("用户登录", "zdlogin"));
            Assert.Equal("0", ini.IniReadValue("parameter", "isreg"));
            byte[] bytes = File.ReadAllBytes(path);
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, (byte)'[' }, new[] { bytes[0], bytes[1], bytes[2], bytes[3] });
        }

        // The door card file is cleared and rebuilt, header first, for each download to a terminal.
        [Fact]
        public void DoorCardFileIsRebuilt()
        {
            string path = Path.Combine(dir, "door", "card.txt");
            ReadAndWrite.WriteByPath(path, "old member");
            ReadAndWrite.ClearByPath(path);
            ReadAndWrite.WriteByPath(path, "#WDDA$,xh-编号,xm-姓名");
            ReadAndWrite.WriteByPath(path, "5,张三");
            Assert.Equal(new[] { "#WDDA$,xh-编号,xm-姓名", "5,张三" }, File.ReadAllLines(path, Encoding.Default));
        }

        // The record file uploaded by a terminal is read line by line, then cleared so that the
        // next read finds nothing to import; before any upload there is nothing either.
        [Fact]
        public void SwipeRecordFileIsReadThenCleared()
        {
            string path = Path.Combine(dir, "wdjl.wds");
            Assert.Single(WriteText.ReadByPath(path));

            File.WriteAllText(path, "record1\r\nrecord2\r\n");
            Assert.Equal(new[] { "record1", "record2", "" }, WriteText.ReadByPath(path));

            WriteText.ClearByPath(path);
            Assert.Single(WriteText.ReadByPath(path));
        }
    }
}

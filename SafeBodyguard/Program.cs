/*
 * Starts the application. It reads and decrypts comid and synnum from Config.ini, logs a start
 * entry, sets Main1.sbtype, sets the clock from the server and checks the login with the remote
 * service. Login states 1, 2 and 3 write isreg "0", and while isreg is "0" the RegCom dialog must
 * set it or startup ends. The main form runs only if no more than one process with the checked
 * name exists, and any other exception ends in a message box.
 */
using System;
using System.Windows.Forms;
using SafeBodyguard.Models.INI;
using System.Diagnostics;
using SafeBodyguard.BLL;
using SafeBodyguard.Models.Data;
using SafeBodyguard.com.briviren.kaoqin002;

namespace SafeBodyguard
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
               
                 Application.EnableVisualStyles();
                  INIClass ini = new INIClass(Application.StartupPath + "\\Config.ini");

                  // Both values are stored encrypted under the login section.
                  string comid = Encryption.DecryptIt(ini.IniReadValue("用户登录", "comid"));
                  string synnum = Encryption.DecryptIt(ini.IniReadValue("用户登录", "synnum"));

                  //lbbservice服务
                  OBTANIXService lss = new OBTANIXService();

                  try
                  {

                      // Records the start time with a fixed note. A failure to save is ignored and
                      // does not stop startup.
                      T_OperationLogData ldata = new T_OperationLogData();
                      T_OperationLogData.T_OperationLogRow logrow = ldata.T_OperationLog.NewT_OperationLogRow();
                      logrow.n_Time = DateTime.Now;
                      logrow.n_Note = "打开系统";

                      ldata.T_OperationLog.Rows.Add(logrow);

                      OperationLogManager db = new OperationLogManager();
                      db.SaveOperationLog(ldata);
                  }
                  catch (Exception e)
                  {
                  }

                  //是否为免费版
                  if (synnum.Substring(0, 1) == "A")
                  {
                      // An empty synnum makes Substring throw, which reaches the outer catch and
                      // ends startup with the message box.
                      Main1.sbtype = "1";
                  }
                  else
                  {
                      Main1.sbtype = "0";
                  }

           
                  //服务器时间校准
                  try
                  {
                      // The server's time string is applied to the local clock. On any failure the
                      // clock is left as it is.
                      string sdate = lss.GetTime();
                      SetTime.SetLocalTimeByStr(sdate);
                  
                  }
                  catch (Exception e)
                  {
                  }


                  //用户登录
                  string state="";
                  try
                  {
                      state = lss.CheckLogin(comid, synnum, "test", "PASSWORD_PLACEHOLDER");
                  }
                  catch (Exception e)
                  {
                      // State "4" matches none of the checks below, so a start without the service
                      // continues with the stored isreg.
                      state = "4";
                  }

                  if (state == "1")
                  {
                      ini.IniWriteValue("parameter", "isreg", "0");
                      MessageBox.Show("园所账号信息有误,请您输入正确的园所ID号和通讯密码！", "提示");
                  }
                  if (state == "2")
                  {
                      ini.IniWriteValue("parameter", "isreg", "0");
                      MessageBox.Show("园所密码信息有误,请您输入正确的园所ID号和通讯密码！", "提示");
                  }

                  if (state == "3")
                  {
                      ini.IniWriteValue("parameter", "isreg", "0");
                      MessageBox.Show("园所信息到期,请您重新注册院所信息！", "提示");
                  }
                  //如果信息错误，或者为第一次登录，则显示注册系统
                  string isreg = ini.IniReadValue("parameter", "isreg");
                  if (isreg == "0")
                  {
                 
                      RegCom rcf = new RegCom();
                      rcf.ShowDialog();

                      // Read again after the dialog closes. A value still "0" means registration
                      // did not complete, so Main returns without starting the form.
                      isreg = ini.IniReadValue("parameter", "isreg");
                      if (isreg == "0")
                      {
                          return;
                      }
                  }

                  int m = 0;
                  // The running process is in this list too, so a count above 1 means another
                  // instance with that name is already running.
                  Process[] temp = Process.GetProcesses();
                  foreach (Process p in temp)
                  {
                      if (p.ProcessName == "quanevio")
                      { m++; }
                  }
                  if (m > 1)
                  {
                      MessageBox.Show("quanevio已经启动！", "提示");
                      return;
                  }
                        
                  Application.Run(new Main1());
         

            }
            catch (Exception e)
            {
                   MessageBox.Show("系统错误请联系管理员，错误：" + e.Message, "提示");
            }
        }
    }
}

using System;
using System.Runtime.InteropServices;

namespace SafeBodyguard.Models.INI
{
    //按服务器时间设置本机时间(kernel32 SetLocalTime，需要管理员权限)
    public static class SetTime
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME time);

        public static bool SetLocalTimeByStr(string timestr)
        {
            DateTime t = Convert.ToDateTime(timestr);
            SYSTEMTIME st = new SYSTEMTIME();
            st.wYear = (ushort)t.Year;
            st.wMonth = (ushort)t.Month;
            st.wDayOfWeek = (ushort)t.DayOfWeek;
            st.wDay = (ushort)t.Day;
            st.wHour = (ushort)t.Hour;
            st.wMinute = (ushort)t.Minute;
            st.wSecond = (ushort)t.Second;
            st.wMilliseconds = (ushort)t.Millisecond;
            return SetLocalTime(ref st);
        }
    }
}

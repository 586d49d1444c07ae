namespace SafeBodyguard.Models.INI
{
    //考勤机上传的记录文件：与其他文本文件一样读出和清空
    public static class WriteText
    {
        public static string[] ReadByPath(string path)
        {
            return ReadAndWrite.ReadByPath(path);
        }

        public static void ClearByPath(string path)
        {
            ReadAndWrite.ClearByPath(path);
        }
    }
}

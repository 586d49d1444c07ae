/*
 * Holds shared constants and an OLE DB connection string built from the executable's path.
 */
namespace SafeBodyguard.Models.Information
{
    public class CommonInformation
    {
        public const string CONFIG_DEFAULT_DATAACCESS = "server=(localhost);User ID=;Password=sa;database=Northwind;Connection Reset=FALSE";

        public const string CONFIG_EXE_NAME = "SafeBodyguard";

        public const string LoginImage = "\\image\\login.jpg";
        public CommonInformation()
        { }

        //Acces数据库连接
        private static string s = System.Windows.Forms.Application.ExecutablePath;
        /// <summary>
        /// Static initializers run in textual order, so s must stay above this line. The last 12
        /// characters of the path are cut, so a 40-character path keeps its first 28.
        /// </summary>
        private static string filePath = s.Substring(0, (s.Length - 12)) + "briviren.mdb";
        public static string DBString = "Provider=Microsoft.Jet.Oledb.4.0;data source=" + filePath;
    }
}

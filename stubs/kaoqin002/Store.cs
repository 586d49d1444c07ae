// Stand-in for the school's cloud service (kaoqin002): its data, one DataSet kept in an XML file
// that is loaded at start and saved whenever a call changes it.
using System;
using System.Data;

namespace SafeBodyguard.com.briviren.kaoqin002
{
    public static class Store
    {
        public static DataSet Data;
        static string path;

        public static void Load(string file)
        {
            path = file;
            Data = new DataSet("kaoqin002");
            Add("T_Class", "comid:i classid:i classname lasttime:d");
            Add("T_Baby", "comid:i classid:i uid:l babyname sex birth lasttime:d");
            Add("T_Teacher", "comid:i classid:i uid:l truename sex birth lasttime:d");
            Add("T_Company", "ComID:i ComName Comfaren FrMobile n_PowerTime:d password UrlType");
            Add("FamilyMembers", "id:l uid:l ComId:i Relationship Username Usertype:i Pname CardID:l Mobile lasttime:d");
            Add("UserCardCount", "id:i comid:i userid:i username monthday classid:i classname allteachercount:i chuqincount:i chidaocount:i zaotuicount:i queqincount:i chuqinlv usertype:i");
            Add("T_Reg", "name mobile address regtime:d");
            Add("kaoqin", "comid synnum n_Time:d n_UserID:l username classid:i n_ClassName usertype:i");
            Add("T_Setting", "password releasedate:d");
            Data.ReadXml(file, XmlReadMode.IgnoreSchema);
        }

        public static void Save()
        {
            Data.WriteXml(path);
        }

        // Columns as "name:type", type i = Int32, l = Int64, d = DateTime, none = String.
        static void Add(string name, string columns)
        {
            DataTable t = Data.Tables.Add(name);
            foreach (string c in columns.Split(' '))
            {
                string[] p = c.Split(':');
                Type type = p.Length == 1 ? typeof(string) : p[1] == "i" ? typeof(int) : p[1] == "l" ? typeof(long) : typeof(DateTime);
                DataColumn col = t.Columns.Add(p[0], type);
                if (type == typeof(DateTime))
                {
                    col.DateTimeMode = DataSetDateTime.Unspecified;
                }
            }
        }
    }
}

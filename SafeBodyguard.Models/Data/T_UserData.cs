using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //用户(学生/教师)；classname 是连接查询的 T_Class.n_ClassName
    public class T_UserData : DataSet
    {
        public T_UserData()
        {
            DataSetName = "T_UserData";
            Tables.Add(T_User);
        }

        public T_UserDataTable T_User { get; } = new T_UserDataTable();

        public class T_UserDataTable : TypedTable<T_UserRow>
        {
            public T_UserDataTable()
                : base("T_User", b => new T_UserRow(b),
                    "uid", typeof(long), "comid", typeof(string), "classid", typeof(int), "username", typeof(string),
                    "birth", typeof(string), "sex", typeof(string), "usertype", typeof(int), "LastTime", typeof(DateTime),
                    "classname", typeof(string))
            {
            }

            public T_UserRow NewT_UserRow()
            {
                return (T_UserRow)NewRow();
            }
        }

        public class T_UserRow : TypedRow
        {
            internal T_UserRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public long uid { get { return Get<long>(); } set { Set(value); } }
            public string comid { get { return Get<string>(); } set { Set(value); } }
            public int classid { get { return Get<int>(); } set { Set(value); } }
            public string username { get { return Get<string>(); } set { Set(value); } }
            public string birth { get { return Get<string>(); } set { Set(value); } }
            public string sex { get { return Get<string>(); } set { Set(value); } }
            public int usertype { get { return Get<int>(); } set { Set(value); } }
            public DateTime LastTime { get { return Get<DateTime>(); } set { Set(value); } }
            public string classname { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

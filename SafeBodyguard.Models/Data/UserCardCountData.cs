using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //月考勤统计
    public class UserCardCountData : DataSet
    {
        public UserCardCountData()
        {
            DataSetName = "UserCardCountData";
            Tables.Add(UserCardCount);
        }

        public UserCardCountDataTable UserCardCount { get; } = new UserCardCountDataTable();

        public class UserCardCountDataTable : TypedTable<UserCardCountRow>
        {
            public UserCardCountDataTable()
                : base("UserCardCount", b => new UserCardCountRow(b),
                    "id", typeof(int), "comid", typeof(int), "userid", typeof(int), "username", typeof(string),
                    "monthday", typeof(string), "classid", typeof(int), "classname", typeof(string), "allteachercount", typeof(int),
                    "chuqincount", typeof(int), "chidaocount", typeof(int), "zaotuicount", typeof(int), "queqincount", typeof(int),
                    "chuqinlv", typeof(string), "usertype", typeof(int))
            {
            }

            public UserCardCountRow NewUserCardCountRow()
            {
                return (UserCardCountRow)NewRow();
            }
        }

        public class UserCardCountRow : TypedRow
        {
            internal UserCardCountRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int id { get { return Get<int>(); } set { Set(value); } }
            public int comid { get { return Get<int>(); } set { Set(value); } }
            public int userid { get { return Get<int>(); } set { Set(value); } }
            public string username { get { return Get<string>(); } set { Set(value); } }
            public string monthday { get { return Get<string>(); } set { Set(value); } }
            public int classid { get { return Get<int>(); } set { Set(value); } }
            public string classname { get { return Get<string>(); } set { Set(value); } }
            public int allteachercount { get { return Get<int>(); } set { Set(value); } }
            public int chuqincount { get { return Get<int>(); } set { Set(value); } }
            public int chidaocount { get { return Get<int>(); } set { Set(value); } }
            public int zaotuicount { get { return Get<int>(); } set { Set(value); } }
            public int queqincount { get { return Get<int>(); } set { Set(value); } }
            public string chuqinlv { get { return Get<string>(); } set { Set(value); } }
            public int usertype { get { return Get<int>(); } set { Set(value); } }
        }
    }
}

/*
 * A DataSet with one T_ShowUser table of query results: user name, class, time, state, photo URL
 * and type. usertype is text here, while kaoqin keeps the user type as int, so the two are not the
 * same column type.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //考勤查询结果(只在内存中)
    public class ShowUser : DataSet
    {
        public ShowUser()
        {
            DataSetName = "ShowUser";
            // Registers the table in the set so it can be found in Tables by its name T_ShowUser.
            Tables.Add(T_ShowUser);
        }

        public T_ShowUserDataTable T_ShowUser { get; } = new T_ShowUserDataTable();

        public class T_ShowUserDataTable : TypedTable<T_ShowUserRow>
        {
            public T_ShowUserDataTable()
                : base("T_ShowUser", b => new T_ShowUserRow(b),
                    "username", typeof(string), "userclass", typeof(string), "usertime", typeof(DateTime), "userstate", typeof(string),
                    "photourl", typeof(string), "usertype", typeof(string))
            {
            }

            public T_ShowUserRow NewT_ShowUserRow()
            {
                // Detached until added to T_ShowUser.Rows.
                return (T_ShowUserRow)NewRow();
            }
        }

        public class T_ShowUserRow : TypedRow
        {
            internal T_ShowUserRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string username { get { return Get<string>(); } set { Set(value); } }
            public string userclass { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// usertime is the only DateTime column; all the others are strings.
            /// </summary>
            public DateTime usertime { get { return Get<DateTime>(); } set { Set(value); } }
            public string userstate { get { return Get<string>(); } set { Set(value); } }
            public string photourl { get { return Get<string>(); } set { Set(value); } }
            public string usertype { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

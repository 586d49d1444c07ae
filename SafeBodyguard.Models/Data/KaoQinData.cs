/*
 * A DataSet with one kaoqin table whose columns join a swipe time and user with the user's name,
 * class and type; kaoqinRow exposes each column as a typed property, and rows are built by the
 * factory given to TypedTable.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //待上传/待播报的考勤(刷卡记录连接用户和班级)
    public class KaoQinData : DataSet
    {
        public KaoQinData()
        {
            DataSetName = "KaoQinData";
            // Adding the table puts it in the set's Tables under the name kaoqin.
            Tables.Add(kaoqin);
        }

        public kaoqinDataTable kaoqin { get; } = new kaoqinDataTable();

        public class kaoqinDataTable : TypedTable<kaoqinRow>
        {
            public kaoqinDataTable()
                : base("kaoqin", b => new kaoqinRow(b),
                    "n_Time", typeof(DateTime), "n_UserID", typeof(long), "username", typeof(string), "classid", typeof(int),
                    "n_ClassName", typeof(string), "usertype", typeof(int))
            {
            }

            public kaoqinRow NewkaoqinRow()
            {
                // The cast holds because the table creates every row through the kaoqinRow
                // factory.
                return (kaoqinRow)NewRow();
            }
        }

        public class kaoqinRow : TypedRow
        {
            internal kaoqinRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public DateTime n_Time { get { return Get<DateTime>(); } set { Set(value); } }
            /// <summary>
            /// n_UserID is a long, the same type as in T_CreditCardRecords.
            /// </summary>
            public long n_UserID { get { return Get<long>(); } set { Set(value); } }
            public string username { get { return Get<string>(); } set { Set(value); } }
            public int classid { get { return Get<int>(); } set { Set(value); } }
            public string n_ClassName { get { return Get<string>(); } set { Set(value); } }
            public int usertype { get { return Get<int>(); } set { Set(value); } }
        }
    }
}

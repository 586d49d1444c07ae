/*
 * A DataSet with one T_CreditCardRecords table; each row holds a time, a long user id, a photo id,
 * a card type and two text columns, s_Update and s_Speak, all exposed by T_CreditCardRecordsRow as
 * typed properties.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //刷卡记录
    public class T_CreditCardRecordsData : DataSet
    {
        public T_CreditCardRecordsData()
        {
            DataSetName = "T_CreditCardRecordsData";
            // The table exists before this body, since its property initializer runs first.
            Tables.Add(T_CreditCardRecords);
        }

        public T_CreditCardRecordsDataTable T_CreditCardRecords { get; } = new T_CreditCardRecordsDataTable();

        public class T_CreditCardRecordsDataTable : TypedTable<T_CreditCardRecordsRow>
        {
            public T_CreditCardRecordsDataTable()
                : base("T_CreditCardRecords", b => new T_CreditCardRecordsRow(b),
                    "n_ID", typeof(int), "n_Time", typeof(DateTime), "n_UserID", typeof(long), "n_PhotoID", typeof(string),
                    "n_CardType", typeof(string), "s_Update", typeof(string), "s_Speak", typeof(string))
            {
            }

            public T_CreditCardRecordsRow NewT_CreditCardRecordsRow()
            {
                // Detached until added to T_CreditCardRecords.Rows; the cast holds because the
                // table builds T_CreditCardRecordsRow instances.
                return (T_CreditCardRecordsRow)NewRow();
            }
        }

        public class T_CreditCardRecordsRow : TypedRow
        {
            internal T_CreditCardRecordsRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// n_ID has no property here; it is read through the row by column name.
            /// </summary>
            public DateTime n_Time { get { return Get<DateTime>(); } set { Set(value); } }
            public long n_UserID { get { return Get<long>(); } set { Set(value); } }
            public string n_PhotoID { get { return Get<string>(); } set { Set(value); } }
            public string n_CardType { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// s_Update and s_Speak are strings, not bool, so any test on them compares text.
            /// </summary>
            public string s_Update { get { return Get<string>(); } set { Set(value); } }
            public string s_Speak { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

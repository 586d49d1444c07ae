/*
 * A DataSet with one T_CheckWork table of time spans plus a type. amFrist, amLast, pmFrist and
 * pmLast are all held as strings rather than DateTime, so any comparison of them uses their text
 * as stored.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //考勤时间段
    public class T_CheckWorkData : DataSet
    {
        public T_CheckWorkData()
        {
            DataSetName = "T_CheckWorkData";
            Tables.Add(T_CheckWork);
        }

        public T_CheckWorkDataTable T_CheckWork { get; } = new T_CheckWorkDataTable();

        public class T_CheckWorkDataTable : TypedTable<T_CheckWorkRow>
        {
            public T_CheckWorkDataTable()
                : base("T_CheckWork", b => new T_CheckWorkRow(b),
                    "id", typeof(int), "amFrist", typeof(string), "amLast", typeof(string), "pmFrist", typeof(string),
                    "pmLast", typeof(string), "type", typeof(string))
            {
            }

            public T_CheckWorkRow NewT_CheckWorkRow()
            {
                // Detached until added to T_CheckWork.Rows.
                return (T_CheckWorkRow)NewRow();
            }
        }

        public class T_CheckWorkRow : TypedRow
        {
            internal T_CheckWorkRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The id column has no property here and is reached through the row by column name.
            /// </summary>
            public string amFrist { get { return Get<string>(); } set { Set(value); } }
            public string amLast { get { return Get<string>(); } set { Set(value); } }
            public string pmFrist { get { return Get<string>(); } set { Set(value); } }
            public string pmLast { get { return Get<string>(); } set { Set(value); } }
            public string type { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

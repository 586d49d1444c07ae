/*
 * A DataSet with one T_OperationLog table of an int n_ID, a DateTime n_Time and a string n_Note;
 * T_OperationLogRow exposes the time and note, and n_ID is reached through the row by column name.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //操作日志
    public class T_OperationLogData : DataSet
    {
        public T_OperationLogData()
        {
            DataSetName = "T_OperationLogData";
            // Registered in the constructor so the table is part of the set from the start.
            Tables.Add(T_OperationLog);
        }

        public T_OperationLogDataTable T_OperationLog { get; } = new T_OperationLogDataTable();

        public class T_OperationLogDataTable : TypedTable<T_OperationLogRow>
        {
            public T_OperationLogDataTable()
                : base("T_OperationLog", b => new T_OperationLogRow(b),
                    "n_ID", typeof(int), "n_Time", typeof(DateTime), "n_Note", typeof(string))
            {
            }

            public T_OperationLogRow NewT_OperationLogRow()
            {
                // Returns a detached row; fill n_Time and n_Note, then add it to
                // T_OperationLog.Rows.
                return (T_OperationLogRow)NewRow();
            }
        }

        public class T_OperationLogRow : TypedRow
        {
            internal T_OperationLogRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public DateTime n_Time { get { return Get<DateTime>(); } set { Set(value); } }
            public string n_Note { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

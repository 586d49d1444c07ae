/*
 * A DataSet with one T_FingerPrint table: a uid followed by ten string columns, zw1 to zw10.
 * T_FingerPrintRow exposes the ten zw columns as properties, and rows are built through the
 * factory given to TypedTable.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //指纹
    public class T_FingerPrintData : DataSet
    {
        public T_FingerPrintData()
        {
            DataSetName = "T_FingerPrintData";
            Tables.Add(T_FingerPrint);
        }

        public T_FingerPrintDataTable T_FingerPrint { get; } = new T_FingerPrintDataTable();

        public class T_FingerPrintDataTable : TypedTable<T_FingerPrintRow>
        {
            /// <summary>
            /// uid is a string here, while FamilyMembers holds uid as long.
            /// </summary>
            public T_FingerPrintDataTable()
                : base("T_FingerPrint", b => new T_FingerPrintRow(b),
                    "uid", typeof(string), "zw1", typeof(string), "zw2", typeof(string), "zw3", typeof(string),
                    "zw4", typeof(string), "zw5", typeof(string), "zw6", typeof(string), "zw7", typeof(string),
                    "zw8", typeof(string), "zw9", typeof(string), "zw10", typeof(string))
            {
            }

            public T_FingerPrintRow NewT_FingerPrintRow()
            {
                // The cast holds because the table creates rows through the T_FingerPrintRow
                // factory; the row is detached until added to Rows.
                return (T_FingerPrintRow)NewRow();
            }
        }

        public class T_FingerPrintRow : TypedRow
        {
            internal T_FingerPrintRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// uid has no property of its own and is read through the row by column name. Each zw
            /// column is independent, so a slot never set holds DBNull in the row.
            /// </summary>
            public string zw1 { get { return Get<string>(); } set { Set(value); } }
            public string zw2 { get { return Get<string>(); } set { Set(value); } }
            public string zw3 { get { return Get<string>(); } set { Set(value); } }
            public string zw4 { get { return Get<string>(); } set { Set(value); } }
            public string zw5 { get { return Get<string>(); } set { Set(value); } }
            public string zw6 { get { return Get<string>(); } set { Set(value); } }
            public string zw7 { get { return Get<string>(); } set { Set(value); } }
            public string zw8 { get { return Get<string>(); } set { Set(value); } }
            public string zw9 { get { return Get<string>(); } set { Set(value); } }
            public string zw10 { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

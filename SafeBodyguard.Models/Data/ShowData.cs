/*
 * A DataSet with one T_ShowData table of display rows: shebei, name, classname, time, zp and uid.
 * Every column but time is text, and T_ShowDataRow exposes each column as a typed property built
 * on the factory given to TypedTable.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //实时监控列表(只在内存中)
    public class ShowData : DataSet
    {
        public ShowData()
        {
            DataSetName = "ShowData";
            // The table is created by its property initializer before this body runs, so it is
            // never null here.
            Tables.Add(T_ShowData);
        }

        public T_ShowDataDataTable T_ShowData { get; } = new T_ShowDataDataTable();

        public class T_ShowDataDataTable : TypedTable<T_ShowDataRow>
        {
            public T_ShowDataDataTable()
                : base("T_ShowData", b => new T_ShowDataRow(b),
                    "shebei", typeof(string), "name", typeof(string), "classname", typeof(string), "time", typeof(DateTime),
                    "zp", typeof(string), "uid", typeof(string))
            {
            }

            public T_ShowDataRow NewT_ShowDataRow()
            {
                // The row comes back detached; it appears in the table only after being added to
                // Rows.
                return (T_ShowDataRow)NewRow();
            }
        }

        public class T_ShowDataRow : TypedRow
        {
            internal T_ShowDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string shebei { get { return Get<string>(); } set { Set(value); } }
            public string name { get { return Get<string>(); } set { Set(value); } }
            public string classname { get { return Get<string>(); } set { Set(value); } }
            public DateTime time { get { return Get<DateTime>(); } set { Set(value); } }
            public string zp { get { return Get<string>(); } set { Set(value); } }
            public string uid { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

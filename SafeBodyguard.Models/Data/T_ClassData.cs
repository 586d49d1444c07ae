/*
 * A DataSet with one T_Class table of n_ID, n_ClassName and LastTime columns; T_ClassRow exposes
 * all three as typed properties, and the table builds rows through the factory given to
 * TypedTable.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //班级
    public class T_ClassData : DataSet
    {
        public T_ClassData()
        {
            DataSetName = "T_ClassData";
            Tables.Add(T_Class);
        }

        public T_ClassDataTable T_Class { get; } = new T_ClassDataTable();

        public class T_ClassDataTable : TypedTable<T_ClassRow>
        {
            public T_ClassDataTable()
                : base("T_Class", b => new T_ClassRow(b),
                    "n_ID", typeof(int), "n_ClassName", typeof(string), "LastTime", typeof(DateTime))
            {
            }

            public T_ClassRow NewT_ClassRow()
            {
                // NewRow returns a detached row; adding it to T_Class.Rows makes it part of the
                // table.
                return (T_ClassRow)NewRow();
            }
        }

        public class T_ClassRow : TypedRow
        {
            internal T_ClassRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// n_ID is int here, the same type as classid in kaoqin.
            /// </summary>
            public int n_ID { get { return Get<int>(); } set { Set(value); } }
            public string n_ClassName { get { return Get<string>(); } set { Set(value); } }
            public DateTime LastTime { get { return Get<DateTime>(); } set { Set(value); } }
        }
    }
}

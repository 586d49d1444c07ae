/*
 * A DataSet with one T_SpeakClass table mapping an int class id to a class name, an IP held as
 * text and a note; T_SpeakClassRow exposes all four columns as typed properties.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //班级播报终端
    public class T_SpeakClassData : DataSet
    {
        public T_SpeakClassData()
        {
            DataSetName = "T_SpeakClassData";
            Tables.Add(T_SpeakClass);
        }

        public T_SpeakClassDataTable T_SpeakClass { get; } = new T_SpeakClassDataTable();

        public class T_SpeakClassDataTable : TypedTable<T_SpeakClassRow>
        {
            public T_SpeakClassDataTable()
                : base("T_SpeakClass", b => new T_SpeakClassRow(b),
                    "n_ClassID", typeof(int), "n_ClassName", typeof(string), "n_ClassIP", typeof(string), "n_Note", typeof(string))
            {
            }

            public T_SpeakClassRow NewT_SpeakClassRow()
            {
                // The row is detached until added to T_SpeakClass.Rows; the cast holds because the
                // table's factory builds T_SpeakClassRow.
                return (T_SpeakClassRow)NewRow();
            }
        }

        public class T_SpeakClassRow : TypedRow
        {
            internal T_SpeakClassRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// n_ClassID is int, the same type as classid in kaoqin.
            /// </summary>
            public int n_ClassID { get { return Get<int>(); } set { Set(value); } }
            public string n_ClassName { get { return Get<string>(); } set { Set(value); } }
            public string n_ClassIP { get { return Get<string>(); } set { Set(value); } }
            public string n_Note { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

/*
 * A DataSet with one T_Mjgz table keyed by an int bh, with text columns mc and gz1 to gz5;
 * T_MjgzRow exposes every column, bh included, as a typed property.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //门禁规则
    public class T_MjgzData : DataSet
    {
        public T_MjgzData()
        {
            DataSetName = "T_MjgzData";
            // Adds the table so the set exposes it in Tables.
            Tables.Add(T_Mjgz);
        }

        public T_MjgzDataTable T_Mjgz { get; } = new T_MjgzDataTable();

        public class T_MjgzDataTable : TypedTable<T_MjgzRow>
        {
            public T_MjgzDataTable()
                : base("T_Mjgz", b => new T_MjgzRow(b),
                    "bh", typeof(int), "mc", typeof(string), "gz1", typeof(string), "gz2", typeof(string),
                    "gz3", typeof(string), "gz4", typeof(string), "gz5", typeof(string))
            {
            }

            public T_MjgzRow NewT_MjgzRow()
            {
                // The cast holds because the table builds rows with the T_MjgzRow factory; the row
                // stays detached until added to Rows.
                return (T_MjgzRow)NewRow();
            }
        }

        public class T_MjgzRow : TypedRow
        {
            internal T_MjgzRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int bh { get { return Get<int>(); } set { Set(value); } }
            public string mc { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// gz1 to gz5 are separate string columns; nothing here parses or checks their content.
            /// </summary>
            public string gz1 { get { return Get<string>(); } set { Set(value); } }
            public string gz2 { get { return Get<string>(); } set { Set(value); } }
            public string gz3 { get { return Get<string>(); } set { Set(value); } }
            public string gz4 { get { return Get<string>(); } set { Set(value); } }
            public string gz5 { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

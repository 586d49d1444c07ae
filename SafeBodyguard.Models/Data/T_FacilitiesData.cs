/*
 * A DataSet with one T_Facilities table of devices: two int ids, a name, IP, port, type, note and
 * lasttime. n_FacilitiesPort is stored as a string, not a number, and T_FacilitiesRow exposes
 * every column as a typed property.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //设备
    public class T_FacilitiesData : DataSet
    {
        public T_FacilitiesData()
        {
            DataSetName = "T_FacilitiesData";
            // Registers the table so the set's Tables contains it under T_Facilities.
            Tables.Add(T_Facilities);
        }

        public T_FacilitiesDataTable T_Facilities { get; } = new T_FacilitiesDataTable();

        public class T_FacilitiesDataTable : TypedTable<T_FacilitiesRow>
        {
            public T_FacilitiesDataTable()
                : base("T_Facilities", b => new T_FacilitiesRow(b),
                    "n_ID", typeof(int), "n_FacilitiesID", typeof(int), "n_FacilitiesName", typeof(string), "n_FacilitiesIP", typeof(string),
                    "n_FacilitiesPort", typeof(string), "n_FacilitiesType", typeof(string), "n_Note", typeof(string), "lasttime", typeof(DateTime))
            {
            }

            public T_FacilitiesRow NewT_FacilitiesRow()
            {
                // NewRow yields a detached T_FacilitiesRow; it becomes part of the table only once
                // added to Rows.
                return (T_FacilitiesRow)NewRow();
            }
        }

        public class T_FacilitiesRow : TypedRow
        {
            internal T_FacilitiesRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// Every column here has a typed property, n_ID included.
            /// </summary>
            public int n_ID { get { return Get<int>(); } set { Set(value); } }
            public int n_FacilitiesID { get { return Get<int>(); } set { Set(value); } }
            public string n_FacilitiesName { get { return Get<string>(); } set { Set(value); } }
            public string n_FacilitiesIP { get { return Get<string>(); } set { Set(value); } }
            public string n_FacilitiesPort { get { return Get<string>(); } set { Set(value); } }
            public string n_FacilitiesType { get { return Get<string>(); } set { Set(value); } }
            public string n_Note { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// The property name equals its column name lasttime, so unlike FamilyMembers no column
            /// name is passed.
            /// </summary>
            public DateTime lasttime { get { return Get<DateTime>(); } set { Set(value); } }
        }
    }
}

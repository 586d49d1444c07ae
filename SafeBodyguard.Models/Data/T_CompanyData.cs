/*
 * A DataSet with one T_Company table whose seven columns are declared as name/type pairs;
 * T_CompanyRow exposes every column as a typed property, n_PowerTime being the only DateTime among
 * them.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //园所
    public class T_CompanyData : DataSet
    {
        public T_CompanyData()
        {
            DataSetName = "T_CompanyData";
            // Added in the constructor so the set is never without its table.
            Tables.Add(T_Company);
        }

        public T_CompanyDataTable T_Company { get; } = new T_CompanyDataTable();

        public class T_CompanyDataTable : TypedTable<T_CompanyRow>
        {
            /// <summary>
            /// ComID is int, the same type as the ComId column of FamilyMembers.
            /// </summary>
            public T_CompanyDataTable()
                : base("T_Company", b => new T_CompanyRow(b),
                    "ComID", typeof(int), "ComName", typeof(string), "Comfaren", typeof(string), "FrMobile", typeof(string),
                    "password", typeof(string), "n_PowerTime", typeof(DateTime), "UrlType", typeof(string))
            {
            }

            public T_CompanyRow NewT_CompanyRow()
            {
                // The cast holds because rows are created by the T_CompanyRow factory; the row is
                // detached until added to T_Company.Rows.
                return (T_CompanyRow)NewRow();
            }
        }

        public class T_CompanyRow : TypedRow
        {
            internal T_CompanyRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public int ComID { get { return Get<int>(); } set { Set(value); } }
            public string ComName { get { return Get<string>(); } set { Set(value); } }
            public string Comfaren { get { return Get<string>(); } set { Set(value); } }
            public string FrMobile { get { return Get<string>(); } set { Set(value); } }
            public string password { get { return Get<string>(); } set { Set(value); } }
            public DateTime n_PowerTime { get { return Get<DateTime>(); } set { Set(value); } }
            public string UrlType { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

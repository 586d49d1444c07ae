/*
 * A DataSet with one T_Photo table of photo records tied to a user by n_uid, each row carrying a
 * photo name and a photo URL; T_PhotoRow gives typed access to the columns.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //接送人照片
    public class PhotoData : DataSet
    {
        public PhotoData()
        {
            DataSetName = "PhotoData";
            Tables.Add(T_Photo);
        }

        public T_PhotoDataTable T_Photo { get; } = new T_PhotoDataTable();

        public class T_PhotoDataTable : TypedTable<T_PhotoRow>
        {
            /// <summary>
            /// n_uid is a string here, unlike the long uid of FamilyMembers.
            /// </summary>
            public T_PhotoDataTable()
                : base("T_Photo", b => new T_PhotoRow(b),
                    "n_ID", typeof(int), "n_uid", typeof(string), "n_BabyName", typeof(string), "n_GuanXi", typeof(string),
                    "n_PhotoName", typeof(string), "n_PhotoUrl", typeof(string))
            {
            }

            public T_PhotoRow NewT_PhotoRow()
            {
                // The returned row is detached until it is added to T_Photo.Rows.
                return (T_PhotoRow)NewRow();
            }
        }

        public class T_PhotoRow : TypedRow
        {
            internal T_PhotoRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// The n_ID column has no typed property; it is reached through the row by column name.
            /// </summary>
            public string n_uid { get { return Get<string>(); } set { Set(value); } }
            public string n_BabyName { get { return Get<string>(); } set { Set(value); } }
            public string n_GuanXi { get { return Get<string>(); } set { Set(value); } }
            public string n_PhotoName { get { return Get<string>(); } set { Set(value); } }
            public string n_PhotoUrl { get { return Get<string>(); } set { Set(value); } }
        }
    }
}

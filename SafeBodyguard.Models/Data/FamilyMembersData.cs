/*
 * A DataSet with a single FamilyMembers table; the columns are given to TypedTable as name/type
 * pairs, and FamilyMembersRow maps each to a typed property. Rows come from the factory lambda,
 * which is why NewRow can be cast to the row type.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //家庭成员(持卡人)
    public class FamilyMembersData : DataSet
    {
        public FamilyMembersData()
        {
            DataSetName = "FamilyMembersData";
            // The property initializer runs before this body, so the table already exists when it
            // is added to the set.
            Tables.Add(FamilyMembers);
        }

        public FamilyMembersDataTable FamilyMembers { get; } = new FamilyMembersDataTable();

        public class FamilyMembersDataTable : TypedTable<FamilyMembersRow>
        {
            public FamilyMembersDataTable()
                : base("FamilyMembers", b => new FamilyMembersRow(b),
                    "id", typeof(long), "uid", typeof(long), "ComId", typeof(int), "Relationship", typeof(string),
                    "Username", typeof(string), "Usertype", typeof(int), "Pname", typeof(string), "CardID", typeof(int),
                    "Mobile", typeof(string), "lasttime", typeof(DateTime))
            {
            }

            public FamilyMembersRow NewFamilyMembersRow()
            {
                // NewRow returns a detached row with the table's schema; it joins the table only
                // when added to Rows.
                return (FamilyMembersRow)NewRow();
            }
        }

        public class FamilyMembersRow : TypedRow
        {
            internal FamilyMembersRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public long id { get { return Get<long>(); } set { Set(value); } }
            public long uid { get { return Get<long>(); } set { Set(value); } }
            public int ComId { get { return Get<int>(); } set { Set(value); } }
            public string Relationship { get { return Get<string>(); } set { Set(value); } }
            public string Username { get { return Get<string>(); } set { Set(value); } }
            public int Usertype { get { return Get<int>(); } set { Set(value); } }
            public string Pname { get { return Get<string>(); } set { Set(value); } }
            public int CardID { get { return Get<int>(); } set { Set(value); } }
            public string Mobile { get { return Get<string>(); } set { Set(value); } }
            /// <summary>
            /// Names its column explicitly: the property is LastTime, the column lasttime.
            /// </summary>
            public DateTime LastTime { get { return Get<DateTime>("lasttime"); } set { Set(value, "lasttime"); } }
        }
    }
}

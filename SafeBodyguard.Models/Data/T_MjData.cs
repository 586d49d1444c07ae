/*
 * A DataSet with one T_Mj table linking a long uid to an int sbid and an int mjid; T_MjRow exposes
 * those three, while the id column is reached through the row by column name.
 */
using System;
using System.Data;

namespace SafeBodyguard.Models.Data
{
    //成员在设备上的门禁规则
    public class T_MjData : DataSet
    {
        public T_MjData()
        {
            DataSetName = "T_MjData";
            Tables.Add(T_Mj);
        }

        public T_MjDataTable T_Mj { get; } = new T_MjDataTable();

        public class T_MjDataTable : TypedTable<T_MjRow>
        {
            public T_MjDataTable()
                : base("T_Mj", b => new T_MjRow(b),
                    "id", typeof(int), "uid", typeof(long), "sbid", typeof(int), "mjid", typeof(int))
            {
            }

            public T_MjRow NewT_MjRow()
            {
                // Detached until added to T_Mj.Rows.
                return (T_MjRow)NewRow();
            }
        }

        public class T_MjRow : TypedRow
        {
            internal T_MjRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            /// <summary>
            /// uid is long, the same type as uid in FamilyMembers.
            /// </summary>
            public long uid { get { return Get<long>(); } set { Set(value); } }
            public int sbid { get { return Get<int>(); } set { Set(value); } }
            public int mjid { get { return Get<int>(); } set { Set(value); } }
        }
    }
}

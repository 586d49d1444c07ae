/*
 * Queries, deletes and batch-saves rows of the T_Mj table, keyed by its uid, sbid and mjid
 * columns. Each lookup fills a DataTable passed in by the caller, and SaveMj sends that table's
 * changes back through AutoUpdate.
 */
using System.Linq;
using SafeBodyguard.DAL.BaseClass;
using System.Data.SqlClient;
using System.Data;

namespace SafeBodyguard.DAL
{
    public class MjService : DataAccessBase
    {
        public void SaveMj(DataTable dt)
        {
            AutoUpdate(dt, "T_Mj");
        }
        public void GetMjByAll(DataTable dt, string uid, string sbid, string mjid)
        {
            // uid is matched as a text prefix, so a uid of 12 also matches 123 and 1205, while
            // sbid and mjid must match exactly.
            string strSql = "select * from T_Mj where uid like '" + SqlText.Text(uid) + "%' and sbid =" + SqlText.Number(sbid) + " and mjid = "+SqlText.Number(mjid);
            AutoFill(dt, strSql);
        }
        public void GetMjBySbid(DataTable dt, string sbid)
        {
            string strSql = "select * from T_Mj where sbid =" + SqlText.Number(sbid);
            AutoFill(dt, strSql);
        }
        public void GetMjByUid(DataTable dt, string uid, string sbid)
        {
            // Unlike GetMjByAll, uid is compared here as an exact number rather than as a text
            // prefix.
            string strSql = "select * from T_Mj where uid =" + SqlText.Number(uid)+" and sbid ="+SqlText.Number(sbid);
            AutoFill(dt, strSql);
        }
        public void DeleteMjBySbidAndUid(string uid, string sbid)
        {
            string strSql = "delete from T_Mj where uid =" + SqlText.Number(uid) + " and sbid =" + SqlText.Number(sbid);
            ExecuteNonQuerySql(strSql);
        }
    }
}

/*
 * Reads, saves and deletes rows of the T_Mjgz table, with the bh column as the lookup and delete
 * key. Reads fill a DataTable passed in by the caller, and SaveMjgz writes that table's pending
 * changes back through AutoUpdate.
 */
using System.Linq;
using SafeBodyguard.DAL.BaseClass;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace SafeBodyguard.DAL
{
    public class MjgzService : DataAccessBase
    {
        /// <summary>
        /// 保存门禁规则
        /// </summary>
        /// <param name="dt"></param>
        public void SaveMjgz(DataTable dt)
        {
            // Rows are written back according to their DataTable row state.
            AutoUpdate(dt, "T_Mjgz");
        }
        /// <summary>
        /// 获取所有门禁规则
        /// </summary>
        /// <param name="dt"></param>
        public void GetAllMjgz(DataTable dt)
        {
            string strSql = "select * from T_Mjgz";
            AutoFill(dt, strSql);
        }

        public void DeleteByNo(string no)
        {
            // Every row whose bh equals no is removed, so several rows go at once if bh repeats.
            string strSql = "delete from T_Mjgz where bh = " + SqlText.Number(no);
            ExecuteNonQuerySql(strSql);
        }

        public void GetMjgzByNo(DataTable dt, string no)
        {
            string strSql = "select * from T_Mjgz where bh = " + SqlText.Number(no);
            AutoFill(dt, strSql);
        }
    }
}

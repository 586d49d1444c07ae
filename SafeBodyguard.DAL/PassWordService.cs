/*
 * Keeps one stored password: every row of T_PassWord is deleted, then a one-row table is written,
 * and AutoUpdate inserts that row because it is still in the Added state.
 */
using System.Data;
using SafeBodyguard.DAL.BaseClass;
/// <summary>
///PassWordService 难检字信息服务类
/// </summary>

namespace SafeBodyguard.DAL
{
    public class PassWordService : DataAccessBase
    {
        /// <summary>
        /// 保存难检字信息，替换原有的
        /// </summary>
        /// <param name="password"></param>
        public void AddPassWord(string password)
        {
            ExecuteNonQuerySql("delete from T_PassWord");
            DataTable dt = new DataTable();
            dt.Columns.Add("n_PassWord");
            dt.Rows.Add(password);
            AutoUpdate(dt, "T_PassWord");
        }
    }
}

/*
 * Queries and saves the UserCardCount table, filling DataTables passed in by the caller through
 * the inherited AutoFill and writing their changes back with AutoUpdate. The main query filters by
 * month, by a substring of the user name and by user type, with an optional class filter on top.
 */
using System.Linq;
using SafeBodyguard.DAL.BaseClass;
using System.Data.SqlClient;
using System.Data;

namespace SafeBodyguard.DAL
{
    /// <summary>
    /// 用户卡片统计数据服务
    /// 继承数据支持类
    /// </summary>
    public class UserCardCountService : DataAccessBase
    {
        /// <summary>
        /// 查询用户卡片统计数据信息
        /// </summary>
        /// <param name="dt">卡片统计数据表</param>
        /// <param name="month">yyyy-MM</param>
        public void GetUserCardCountService(DataTable dt, string month,string name,string type,string classid)
        {
            string strSql;
            // Only the literal string "all" drops the classid condition; any other value goes into
            // the query unquoted through SqlText.Number as an extra filter.
            if (classid == "all")
            {
                // monthday must equal month exactly, in the yyyy-MM form noted above, while
                // username matches anywhere inside the name, so a name of "li" finds both "li" and
                // "ali".
                strSql = "select * from UserCardCount where monthday = '" + SqlText.Text(month) + "' and username like '%" + SqlText.Text(name) + "%' and usertype =" + SqlText.Number(type);
                AutoFill(dt, strSql);
            }
            else
            {
                strSql = "select * from UserCardCount where classid ="+SqlText.Number(classid)+" and monthday = '" + SqlText.Text(month) + "' and username like '%" + SqlText.Text(name) + "%' and usertype =" + SqlText.Number(type);
                AutoFill(dt, strSql);
            }
        }
        /// <summary>
        /// 根据编号查询统计信息
        /// </summary>
        /// <param name="dt">统计数据表</param>
        /// <param name="id">查询编号</param>
        public void GetUserCardCountByID(DataTable dt, string id)
        {
            string strSql = "select * from UserCardCount where id ="+SqlText.Number(id);
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 保存卡片统计信息
        /// </summary>
        /// <param name="dt"></param>
        public void SaveUserCardCount(DataTable dt)
        {
            AutoUpdate(dt, "UserCardCount");
        }
    }
}

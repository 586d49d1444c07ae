/*
 * Reads, saves and clears T_CheckWork rows. Reads fill a caller's DataTable through AutoFill,
 * saving hands that table to AutoUpdate, and clearing runs a delete through ExecuteNonQuerySql.
 */
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using SafeBodyguard.DAL.BaseClass;
/// <summary>
/// 校园数据管理
/// </summary>
namespace SafeBodyguard.DAL
{
    public class CheckWorkServices : DataAccessBase
    {
        /// <summary>
        /// 获取所有校园数据
        /// </summary>
        /// <param name="dt"></param>
        public void GetAllCheckWordData(DataTable dt) 
        {
            // There is no filter and no order, so every row comes back in whatever order the
            // database returns.
            string strSql = "select * from T_CheckWork";
            AutoFill(dt, strSql); 
        }
        /// <summary>
        /// 获取所有某一类型校园数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="type"></param>
        public void GetAllCheckWordByType(DataTable dt, string type)
        {
            // type passes through SqlText.Quote and sits between single quotes, so it is compared
            // as text and only exact matches return.
            string strSql = "select * from T_CheckWork where type ='"+SqlText.Quote(type)+"'";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 保存校园数据
        /// </summary>
        public void SaveCheckWord(DataTable dt) 
        {
            AutoUpdate(dt, "T_CheckWork");
        }
        /// <summary>
        /// 清空校园数据
        /// </summary>
        public void ClearCheckWord() 
        {
            // Every row is deleted with no filter, and no copy is made first.
            string strSql = "delete from T_CheckWork";
            ExecuteNonQuerySql(strSql);
        }
    }
}

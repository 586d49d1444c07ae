/*
 * Manages T_Class rows: reading them all into a caller's DataTable, saving a table through
 * AutoUpdate, deleting one class by n_ID, and wiping the table. A wipe leaves exactly one class
 * behind, n_ID 0 named 未分配, so after ClearAllClass that single row is the table's whole content.
 */
using System;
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
///ClassService 班级信息管理类
/// </summary>

namespace SafeBodyguard.DAL
{
    public class ClassService : DataAccessBase
    {
        /// <summary>
        /// 修改班级信息
        /// </summary>
        /// <param name="dt"></param>
        public void SaveAllClass(DataTable dt)
        {
            AutoUpdate(dt, "T_Class");
        }
        /// <summary>
        /// 删除整个班级信息
        /// </summary>
        public void ClearAllClass()
        {
            // The delete must run before the insert, or the new n_ID 0 row would be removed too.
            // Keeping row 0 lets a T_User row whose classid is 0 still match the inner joins on
            // T_Class in the card-record queries.
            string strsql = "delete from T_Class";
            string strzc = "insert into T_Class(n_ID,n_ClassName,LastTime) values(0,'未分配','"+System.DateTime.Now+"')";
            ExecuteNonQuerySql(strsql);
            ExecuteNonQuerySql(strzc);
        }
        /// <summary>
        /// 获取所有班级信息
        /// </summary>
        /// <param name="dt"></param>
        public void GetAllClass(DataTable dt)
        {
            string strSql = "select * from T_Class";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 根据班级id，删除班级信息
        /// </summary>
        /// <param name="classid">班级id</param>
        public  void DeleteClassByID(string classid)
        {
            // The id goes through SqlText.Number and is placed without quotes, so n_ID is compared
            // as a number.
            string strSql = "delete from T_Class where n_ID =" + SqlText.Number(classid);
            ExecuteNonQuerySql(strSql);
        }
        

    }
}

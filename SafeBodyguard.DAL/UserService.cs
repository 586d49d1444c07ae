/*
 * Reads, saves and deletes rows of the T_User table, which holds every kind of user, with the
 * usertype column telling the kinds apart. Apart from GetUserBySQL, each read selects the same
 * eight columns, joining T_Class to add a classname column, and sorts by uid ascending. Reads fill
 * a DataTable passed in by the caller, and SaveAllUser writes that table's changes back through
 * AutoUpdate.
 */
using System.Linq;
using SafeBodyguard.DAL.BaseClass;
using System.Data.SqlClient;
using System.Data;
using SafeBodyguard.Models.Data;
using SafeBodyguard.Models;

namespace SafeBodyguard.DAL
{
    /// <summary>
    /// 用户数据服务类
    /// 自动继承数据支持类
    /// 提供用户数据的增删查改
    /// </summary>
    public class UserService:DataAccessBase
    {
        /// <summary>
        /// 保存全部用户信息
        /// </summary>
        /// <param name="dt">指定的用户表</param>
        public void SaveAllUser(DataTable dt)
        {
            AutoUpdate(dt,"T_User");
        }
        /// <summary>
        /// 清除用户信息，根据用户类型 区分 [不同用户类型共用一个表]
        /// </summary>
        /// <param name="usertype">用户类型 </param>
        public void ClearAllUser(string usertype)
        {
            // Deletes every user of the given type in one statement and leaves users of other
            // types in the shared table.
            string strSql = "delete from T_User where usertype =" + SqlText.Number(usertype);
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 获取所有用户信息， 根据用户类型 区分
        /// 根据用户的班级编号关联了班级表，获取了班级名字
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="type"></param>
        public void GetAllUser(DataTable dt,string type)
        {
            string strSql;
            // Only the string "all" skips the usertype filter; any other value goes into the query
            // unquoted through SqlText.Number.
            if (type == "all")//获取全部
            {
                // The left join keeps users whose classid has no matching T_Class row, and for
                // them classname comes back NULL.
                strSql = "SELECT T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID order by uid asc";
                AutoFill(dt, strSql);
            }
            else
            {
                strSql = "SELECT T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where usertype=" + SqlText.Number(type) + " order by uid asc";
                AutoFill(dt, strSql);
            }
        }
        /// <summary>
        /// 获得用户信息根据班级编号类型
        /// </summary>
        /// <param name="dt">用户表</param>
        /// <param name="classid">班级编号</param>
        /// <param name="type">用户类型</param>
        public void GetUserByClassID(DataTable dt, string classid, string type)
        {
            // Both classid and usertype must match here, unlike the two-argument overload below,
            // which ignores usertype.
            string strSql = "SELECT T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID "
                + " where classid =" + SqlText.Number(classid) + " and usertype=" + SqlText.Number(type)+" order by uid asc";
            AutoFill(dt, strSql);
        }

        public void GetUserBySQL(DataTable dt, string sql)
        {
            // The given SQL text runs unchanged, so the columns and row order that dt receives
            // depend entirely on the caller's statement.
            AutoFill(dt, sql);
        }
        /// <summary>
        /// 根据班级编号
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="classid"></param>
        public void GetUserByClassID(DataTable dt, string classid)
        {
            // This overload takes no type and so returns users of every usertype in the class.
            string strSql = "SELECT T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where classid =" + SqlText.Number(classid)+" order by uid asc";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 根据班级编号用户名与用户类型
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="type"></param>
        public void GetUserByClassIDAndUserName(DataTable dt, string classid,string type,string name)
        {
            // username must equal name exactly, unlike the substring match in
            // UserCardCountService.
            string strSql = "SELECT T_User.uid, T_User.comid, T_User.classid, T_User.username, T_User.birth, T_User.sex, T_User.usertype,T_Class.n_ClassName as classname FROM T_User left join T_Class on T_User.classid = T_Class.n_ID where classid =" + SqlText.Number(classid) + " and usertype=" + SqlText.Number(type)+" and username ='"+SqlText.Text(name)+"' order by uid asc";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 根据用户ID删除用户
        /// </summary>
        /// <param name="userid"></param>
        public void DeleteUserByID(string userid)
        {
            // Removes the rows with this uid from the shared table whatever their usertype.
            string strSql = "delete from T_User where uid =" + SqlText.Number(userid);
            ExecuteNonQuerySql(strSql);
        }
    }
}

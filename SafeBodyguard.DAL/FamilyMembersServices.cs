/*
 * Manages FamilyMembers rows: lookup by card, user, id, class and name, or change time, plus
 * saving a whole DataTable and clearing the table. Two methods work as a pair. GetNewFamilyMembers
 * reads rows holding one fixed Mobile value, and UpdateFamilyMembers rewrites that value, so the
 * read must come first. GetAllFamilyMembersByTime offers a second way to pick changed rows, by
 * lasttime.
 */
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SafeBodyguard.DAL.BaseClass;
using System.Data.OleDb;
/// <summary>
///FamilyMembersServices 家属访问服务类
/// </summary>

namespace SafeBodyguard.DAL
{
    public class FamilyMembersServices : DataAccessBase
    {
        /// <summary>
        /// 清除家属表中的所有数据
        /// </summary>
        public  void ClearFamilyMembers()
        {
            string cmdText = "delete from FamilyMembers";
            ExecuteNonQuerySql(cmdText);
        }
        /// <summary>
        /// 存储所有所有家属
        /// </summary>
        /// <param name="dt"></param>
        public void SaveAllFamilyMembers(DataTable dt)
        {
            AutoUpdate(dt, "FamilyMembers");
        }
        /// <summary>
        /// 根据等级卡卡号获取家属信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="cardid"></param>
        public void GetFamilyMembersByCardID(DataTable dt, string cardid)
        {
            // CardID goes through SqlText.Number and is placed unquoted, so it is compared as a
            // number.
            string strSql = "select * from FamilyMembers where CardID = " + SqlText.Number(cardid);
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 获取所有家属信息
        /// </summary>
        /// <param name="dt"></param>
        public void GetAllFamilyMembers(DataTable dt)
        {
            string strSql = "select * from FamilyMembers order by CardID asc";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// u盘同步问题修改
        /// </summary>
        /// <param name="dt"></param>
        public void GetNewFamilyMembers(DataTable dt)
        {
            // Only rows whose Mobile equals this fixed value are picked. UpdateFamilyMembers
            // changes exactly that value, so calling it first would leave this query empty.
            string strSql = "select * from FamilyMembers where Mobile ='13800138000' order by CardID asc";
            AutoFill(dt, strSql);
        }
        public void UpdateFamilyMembers()
        {
            // This rewrites every row holding the value GetNewFamilyMembers selects, including
            // rows added after that read. Those rows are then never returned by
            // GetNewFamilyMembers.
            string strSql = "update FamilyMembers set Mobile ='13800138001' where Mobile ='13800138000'";
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 根据用户获取家属信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="uid"></param>
        public void GetFamilyMembersByUid(DataTable dt ,string uid)
        {
            string strSql = "select * from FamilyMembers where uid = " + SqlText.Number(uid) ;
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 根据班级和用户姓名查找家属信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="classid"></param>
        /// <param name="username"></param>
        public void GetFamilyMembersByClassAndName(DataTable dt, string classid, string username)
        {
            // The WHERE tests T_User columns, so family rows with no matching user drop out even
            // though the join is LEFT. username is matched anywhere inside the name through LIKE
            // with % on both sides. The user's name comes back under the alias Username.
            string strSql = "SELECT FamilyMembers.id, FamilyMembers.uid, FamilyMembers.Comid, FamilyMembers.Relationship, T_User.username AS Username, FamilyMembers.Usertype, FamilyMembers.Pname, FamilyMembers.CardID, FamilyMembers.Mobile "
                             + "FROM FamilyMembers LEFT JOIN T_User ON FamilyMembers.uid=T_User.uid where T_User.username like '%" + SqlText.Quote(username) + "%' and T_User.classid = " + SqlText.Number(classid);
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 根据id删除家属信息
        /// </summary>
        /// <param name="id">家属id</param>
        public void DeleteFamilyMembersByID(string id)
        {
            string strSql = "delete from FamilyMembers where id =" + SqlText.Number(id);
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 按时间更新，u盘同步问题修改
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="time"></param>
        public void GetAllFamilyMembersByTime(DataTable dt, string time)
        {
            // The test is a strict greater-than, so a row whose lasttime equals time is not
            // returned.
            string strSql = "select * from FamilyMembers where lasttime >#" + SqlText.Date(time) + "# order by CardID asc";
            AutoFill(dt, strSql);
        }
    }
}

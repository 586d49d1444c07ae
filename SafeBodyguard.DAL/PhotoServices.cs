/*
 * Reads, saves and deletes T_Photo rows. Lookups fill a caller's DataTable through AutoFill,
 * either by n_Uid alone or by n_Uid together with photo name and relation. Saving hands the table
 * to AutoUpdate, and deletion goes by numeric n_ID.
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
///PhotoServices 家属照片管理类
/// </summary>
namespace SafeBodyguard.DAL
{
    public class PhotoServices : DataAccessBase
    {
        /// <summary>
        /// 根据卡号获取家属照片信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="uid"></param>
        public void GetPhotoByUid(DataTable dt, string uid)
        {
            // n_Uid is compared as quoted text, unlike the numeric ids here, so the value must
            // match the stored text exactly.
            string strSql = "select * from T_Photo where n_Uid = '" + SqlText.Quote(uid) + "'";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 存储家属照片
        /// </summary>
        /// <param name="dt"></param>
        public void SavePhoto(DataTable dt)
        {
            AutoUpdate(dt, "T_Photo");
        }

        /// <summary>
        /// 获取家属照片的卡号、照片名称、关系
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="uid"></param>
        /// <param name="photoname"></param>
        /// <param name="guanxi"></param>
        public void GetPhotoByUid(DataTable dt, string uid, string photoname, string guanxi)
        {
            // All three values must match exactly, so this overload returns a subset of what the
            // single-argument GetPhotoByUid returns.
            string strSql = "select * from T_Photo where n_Uid = '" + SqlText.Quote(uid) + "' and n_PhotoName ='" + SqlText.Quote(photoname) + "' and n_GuanXi = '" + SqlText.Quote(guanxi) + "'";
            AutoFill(dt, strSql); 
            
        }
        /// <summary>
        /// 根据id删除家属照片
        /// </summary>
        /// <param name="id"></param>
        public void DeletePhotoByid(string id) 
        {
            // n_ID is placed unquoted after SqlText.Number, so it is compared as a number.
            string strSql = "delete from T_Photo where n_ID =" + SqlText.Number(id);
            ExecuteNonQuerySql(strSql); 
            
        }
    
    }
}

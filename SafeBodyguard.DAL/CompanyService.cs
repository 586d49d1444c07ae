/*
 * Inserts, clears and reads T_Company rows through SQL strings passed to the inherited
 * DataAccessBase helpers. SaveAllCompany inserts without deleting anything, so a caller that wants
 * only one stored company must run ClearAllCompany before it.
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
    /// 公司类的数据服务类， 继承数据支持类
    /// </summary>
    public class CompanyService:DataAccessBase
    {
        /// <summary>
        /// 存储全部公司信息
        /// </summary>
        /// <param name="cd">公司信息数据层</param>
        public void SaveAllCompany(T_CompanyData cd)
        {
            // Values go in by position with no column list, so their order must match T_Company's
            // columns; only row 0 of cd.T_Company is read, and an empty table fails on that index.
            string strSql = "insert into T_Company values(" + SqlText.Number(cd.T_Company[0].ComID) + ",'" + SqlText.Text(cd.T_Company[0].ComName) + "','" + SqlText.Text(cd.T_Company[0].Comfaren) + "','" + SqlText.Text(cd.T_Company[0].FrMobile) + "','" + SqlText.Text(cd.T_Company[0].password) + "','" + SqlText.Text(cd.T_Company[0].n_PowerTime) + "','" + SqlText.Text(cd.T_Company[0].UrlType)+ "')";
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 清楚所有公司信息
        /// </summary>
        public void ClearAllCompany()
        {
            string strSql = "delete from T_Company";
            ExecuteNonQuerySql(strSql);
        }
        /// <summary>
        /// 获取公司信息
        /// </summary>
        /// <param name="dt">公司信息数据层</param>
        public void GetCompany(DataTable dt)
        {
            string strSql = "select * from T_Company";
            AutoFill(dt, strSql);
        }
    }
}

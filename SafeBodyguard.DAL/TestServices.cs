/*
 * Reads every T_Facilities row into a caller's DataTable through AutoFill, the same query
 * FacilitiesService.GetAllFacilities runs.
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
///TestServices 测试服务类
/// </summary>

namespace SafeBodyguard.DAL
{
    public class TestServices : DataAccessBase
    {
        /// <summary>
        /// 测试
        /// </summary>
        /// <param name="dt"></param>
        public void GetAllDatatable(DataTable dt)
        {
            // There is no filter and no order, so rows come back in whatever order the database
            // returns.
            string strSql = "select * from T_Facilities";
            AutoFill(dt, strSql);
        }
        
    }
}

using System.Linq;
using SafeBodyguard.DAL.BaseClass;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace SafeBodyguard.DAL
{
    public class FingerPrintService : DataAccessBase
    {
        /// <summary>
        /// 获取全部的指纹
        /// </summary>
        public void GetAllFingerPrintService(DataTable dt)
        {
            // Loads every fingerprint row without a filter.
            string strsql = "select * from T_FingerPrint";
            AutoFill(dt, strsql);
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void SaveFingerPrint (DataTable dt)
        {
            // Inserts, updates and deletes follow each row's state in the DataTable.
            AutoUpdate(dt, "T_FingerPrint");
        }

        public void GetFingerPrintByUid(DataTable dt,string id)
        {
            // uid is quoted here as text, so a non-numeric id is still sent
            // and just finds no rows.
            string strSql = "select * from T_FingerPrint where uid = '"+SqlText.Text(id)+"'";
            AutoFill(dt, strSql);
        }
    }
}

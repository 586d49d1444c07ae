using System.Linq;
using SafeBodyguard.DAL.BaseClass;
using System.Data.SqlClient;
using System.Data;

namespace SafeBodyguard.DAL
{
    /// <summary>
    /// 对话管理服务
    /// 继承数据支持类
    /// </summary>
    public class SpeakClassService : DataAccessBase
    {
        /// <summary>
        /// 获取全部的对话记录
        /// </summary>
        /// <param name="dt">指定的表</param>
        public void GetAllSpeakClass(DataTable dt)
        {
            // Returns every row, with no filter or order.
            string strSql = "select * from T_SpeakClass";
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 根据对话ID查找指定对话记录
        /// </summary>
        /// <param name="dt">指定表</param>
        /// <param name="id">指定id</param>
        public void GetSpeakClassByID(DataTable dt, string id)
        {
            // The lookup is on n_ClassID, so the id must be numeric or no row is returned.
            string strSql = "select * from T_SpeakClass where n_ClassID = " + SqlText.Number(id);
            AutoFill(dt, strSql);
        }
        /// <summary>
        /// 保存对话记录
        /// </summary>
        /// <param name="dt">指定表</param>
        public void SaveSpeakClass(DataTable dt)
        {
            // Inserts, updates and deletes follow each row's state in the DataTable.
            AutoUpdate(dt, "T_SpeakClass");
        }
        /// <summary>
        /// 删除指定对话记录
        /// </summary>
        /// <param name="id"></param>
        public void DeleteByClassID(string id)
        {
            // A non-numeric id becomes NULL and deletes nothing.
            string strSql = "delete from T_SpeakClass where n_ClassID = " + SqlText.Number(id);
            ExecuteNonQuerySql(strSql);
        }
    }
}

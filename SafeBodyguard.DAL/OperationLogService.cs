using System.Data;
using SafeBodyguard.DAL.BaseClass;
/// <summary>
///OperationLogService 操作日志服务类
/// </summary>

namespace SafeBodyguard.DAL
{
    public class OperationLogService : DataAccessBase
    {
        /// <summary>
        /// 保存操作日志
        /// </summary>
        /// <param name="dt"></param>
        public void SaveOperationLog(DataTable dt)
        {
            AutoUpdate(dt, "T_OperationLog");
        }
    }
}

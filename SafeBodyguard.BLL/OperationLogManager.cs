namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class OperationLogManager
    {
        public void SaveOperationLog(T_OperationLogData data)
        {
            using (OperationLogService service = new OperationLogService())
            {
                service.SaveOperationLog(data.T_OperationLog);
            }
        }
    }
}

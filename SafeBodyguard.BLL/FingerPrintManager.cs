namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class FingerPrintManager
    {
        public T_FingerPrintData GetFingerPrintByUid(string id)
        {
            T_FingerPrintData data = new T_FingerPrintData();
            using (FingerPrintService service = new FingerPrintService())
            {
                service.GetFingerPrintByUid(data.T_FingerPrint, id);
            }
            return data;
        }
    }
}

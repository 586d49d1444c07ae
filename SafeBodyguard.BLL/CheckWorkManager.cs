namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class CheckWorkManager
    {
        public T_CheckWorkData GetAllCheckWordData()
        {
            T_CheckWorkData data = new T_CheckWorkData();
            using (CheckWorkServices service = new CheckWorkServices())
            {
                service.GetAllCheckWordData(data.T_CheckWork);
            }
            return data;
        }

        public void ClearCheckWord()
        {
            using (CheckWorkServices service = new CheckWorkServices())
            {
                service.ClearCheckWord();
            }
        }

        public void SaveCheckWord(T_CheckWorkData data)
        {
            using (CheckWorkServices service = new CheckWorkServices())
            {
                service.SaveCheckWord(data.T_CheckWork);
            }
        }
    }
}

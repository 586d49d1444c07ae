namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class MjgzManager
    {
        public T_MjgzData GetAllMjgz()
        {
            T_MjgzData data = new T_MjgzData();
            using (MjgzService service = new MjgzService())
            {
                service.GetAllMjgz(data.T_Mjgz);
            }
            return data;
        }

        public T_MjgzData GetMjgzByNo(string no)
        {
            T_MjgzData data = new T_MjgzData();
            using (MjgzService service = new MjgzService())
            {
                service.GetMjgzByNo(data.T_Mjgz, no);
            }
            return data;
        }

        public void SaveMjgz(T_MjgzData data)
        {
            using (MjgzService service = new MjgzService())
            {
                service.SaveMjgz(data.T_Mjgz);
            }
        }

        public void DeleteByNo(string no)
        {
            using (MjgzService service = new MjgzService())
            {
                service.DeleteByNo(no);
            }
        }
    }
}

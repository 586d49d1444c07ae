namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class MjManager
    {
        public T_MjData GetMjByUid(string uid, string sbid)
        {
            T_MjData data = new T_MjData();
            using (MjService service = new MjService())
            {
                service.GetMjByUid(data.T_Mj, uid, sbid);
            }
            return data;
        }

        /// <summary>
        /// The uid comes first, as in the service.
        /// </summary>
        public void DeleteMjBySbidAndUid(string uid, string sbid)
        {
            using (MjService service = new MjService())
            {
                service.DeleteMjBySbidAndUid(uid, sbid);
            }
        }

        public void SaveMj(T_MjData data)
        {
            using (MjService service = new MjService())
            {
                service.SaveMj(data.T_Mj);
            }
        }
    }
}

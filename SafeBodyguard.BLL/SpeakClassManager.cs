namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class SpeakClassManager
    {
        public T_SpeakClassData GetAllSpeakClass()
        {
            T_SpeakClassData data = new T_SpeakClassData();
            using (SpeakClassService service = new SpeakClassService())
            {
                service.GetAllSpeakClass(data.T_SpeakClass);
            }
            return data;
        }

        public T_SpeakClassData GetSpeakClassByID(string id)
        {
            T_SpeakClassData data = new T_SpeakClassData();
            using (SpeakClassService service = new SpeakClassService())
            {
                service.GetSpeakClassByID(data.T_SpeakClass, id);
            }
            return data;
        }

        public void SaveSpeakClass(T_SpeakClassData data)
        {
            using (SpeakClassService service = new SpeakClassService())
            {
                service.SaveSpeakClass(data.T_SpeakClass);
            }
        }

        public void DeleteByClassID(string id)
        {
            using (SpeakClassService service = new SpeakClassService())
            {
                service.DeleteByClassID(id);
            }
        }
    }
}

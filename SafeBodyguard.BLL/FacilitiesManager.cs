namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class FacilitiesManager
    {
        public T_FacilitiesData GetFacilitiesByType(string type)
        {
            T_FacilitiesData data = new T_FacilitiesData();
            using (FacilitiesService service = new FacilitiesService())
            {
                service.GetFacilitiesByType(data.T_Facilities, type);
            }
            return data;
        }

        public void UpdateFacilitiesNote(int type, string id, string state)
        {
            using (FacilitiesService service = new FacilitiesService())
            {
                service.UpdateFacilitiesNote(type, id, state);
            }
        }

        public void SaveFacilities(T_FacilitiesData data)
        {
            using (FacilitiesService service = new FacilitiesService())
            {
                service.SaveFacilities(data.T_Facilities);
            }
        }

        public T_FacilitiesData GetAllFacilities()
        {
            T_FacilitiesData data = new T_FacilitiesData();
            using (FacilitiesService service = new FacilitiesService())
            {
                service.GetAllFacilities(data.T_Facilities);
            }
            return data;
        }

        public void UpdateTimeByID(string id)
        {
            using (FacilitiesService service = new FacilitiesService())
            {
                service.UpdateTimeByID(id);
            }
        }

        public void DeleteFacilitiesByID(string id)
        {
            using (FacilitiesService service = new FacilitiesService())
            {
                service.DeleteFacilitiesByID(id);
            }
        }

        public T_FacilitiesData GetFacilitiesByID(string id)
        {
            T_FacilitiesData data = new T_FacilitiesData();
            using (FacilitiesService service = new FacilitiesService())
            {
                service.GetFacilitiesByID(data.T_Facilities, id);
            }
            return data;
        }

        public T_FacilitiesData GetFacilitiesByNO(string id)
        {
            T_FacilitiesData data = new T_FacilitiesData();
            using (FacilitiesService service = new FacilitiesService())
            {
                service.GetFacilitiesByNO(data.T_Facilities, id);
            }
            return data;
        }

        public T_FacilitiesData GetFacilitiesBySQL(string sql)
        {
            T_FacilitiesData data = new T_FacilitiesData();
            using (FacilitiesService service = new FacilitiesService())
            {
                service.GetFacilitiesBySQL(data.T_Facilities, sql);
            }
            return data;
        }

        public T_FacilitiesData GetFacilitiesByIP(string ip)
        {
            T_FacilitiesData data = new T_FacilitiesData();
            using (FacilitiesService service = new FacilitiesService())
            {
                service.GetFacilitiesByIP(data.T_Facilities, ip);
            }
            return data;
        }
    }
}

namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class CompanyManager
    {
        public T_CompanyData GetCompany()
        {
            T_CompanyData data = new T_CompanyData();
            using (CompanyService service = new CompanyService())
            {
                service.GetCompany(data.T_Company);
            }
            return data;
        }

        public void ClearAllCompany()
        {
            using (CompanyService service = new CompanyService())
            {
                service.ClearAllCompany();
            }
        }

        public void SaveAllCompany(T_CompanyData data)
        {
            using (CompanyService service = new CompanyService())
            {
                service.SaveAllCompany(data);
            }
        }
    }
}

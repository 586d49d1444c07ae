namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class ClassManager
    {
        public T_ClassData GetAllClass()
        {
            T_ClassData data = new T_ClassData();
            using (ClassService service = new ClassService())
            {
                service.GetAllClass(data.T_Class);
            }
            return data;
        }

        public void ClearAllClass()
        {
            using (ClassService service = new ClassService())
            {
                service.ClearAllClass();
            }
        }

        public void SaveAllClass(T_ClassData data)
        {
            using (ClassService service = new ClassService())
            {
                service.SaveAllClass(data.T_Class);
            }
        }

        public void DeleteClassByID(string classid)
        {
            using (ClassService service = new ClassService())
            {
                service.DeleteClassByID(classid);
            }
        }
    }
}

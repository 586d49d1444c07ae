/*
 * Business-layer calls for users, each wrapping one UserService call in a using block so the
 * service is disposed even when the call throws. Reads return a new T_UserData whose T_User table
 * the service fills; writes pass the table or keys straight through.
 */
namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class UserManager
    {
        public void ClearAllUser(string usertype)
        {
            using (UserService service = new UserService())
            {
                service.ClearAllUser(usertype);
            }
        }

        public void SaveAllUser(T_UserData data)
        {
            using (UserService service = new UserService())
            {
                service.SaveAllUser(data.T_User);
            }
        }

        public void DeleteUserByID(string userid)
        {
            using (UserService service = new UserService())
            {
                service.DeleteUserByID(userid);
            }
        }

        public T_UserData GetUserByClassID(string classid, string type)
        {
            T_UserData data = new T_UserData();
            using (UserService service = new UserService())
            {
                // The data set is created before the call and always returned, so the caller gets
                // an empty T_User table, never null, when no rows are added.
                service.GetUserByClassID(data.T_User, classid, type);
            }
            return data;
        }

        public T_UserData GetUserByClassIDAndUserName(string classid, string type, string name)
        {
            T_UserData data = new T_UserData();
            using (UserService service = new UserService())
            {
                service.GetUserByClassIDAndUserName(data.T_User, classid, type, name);
            }
            return data;
        }

        /// <summary>
        /// The SQL text reaches the service unchanged, so the caller decides the whole query.
        /// </summary>
        public T_UserData GetUserBySQL(string sql)
        {
            T_UserData data = new T_UserData();
            using (UserService service = new UserService())
            {
                service.GetUserBySQL(data.T_User, sql);
            }
            return data;
        }
    }
}

/*
 * Wraps UserCardCountService for the business layer: each call opens a new service, and with it
 * its own database connection, lets it fill or save the UserCardCount table of a UserCardCountData
 * set, and disposes it before returning.
 */
namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class UserCardCountManager
    {
        public UserCardCountData GetUserCardCountService(string month, string name, string type, string classid)
        {
            UserCardCountData data = new UserCardCountData();
            using (UserCardCountService service = new UserCardCountService())
            {
                // The service fills the set's own table, so the returned set carries the rows; the
                // month, name, type and classid filters pass through unchanged.
                service.GetUserCardCountService(data.UserCardCount, month, name, type, classid);
            }
            return data;
        }

        public UserCardCountData GetUserCardCountByID(string id)
        {
            UserCardCountData data = new UserCardCountData();
            using (UserCardCountService service = new UserCardCountService())
            {
                service.GetUserCardCountByID(data.UserCardCount, id);
            }
            return data;
        }

        public void SaveUserCardCount(UserCardCountData data)
        {
            using (UserCardCountService service = new UserCardCountService())
            {
                service.SaveUserCardCount(data.UserCardCount);
            }
        }
    }
}

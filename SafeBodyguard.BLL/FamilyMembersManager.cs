namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class FamilyMembersManager
    {
        public FamilyMembersData GetAllFamilyMembers()
        {
            FamilyMembersData data = new FamilyMembersData();
            using (FamilyMembersServices service = new FamilyMembersServices())
            {
                service.GetAllFamilyMembers(data.FamilyMembers);
            }
            return data;
        }

        public FamilyMembersData GetFamilyMembersByCardID(string cardid)
        {
            FamilyMembersData data = new FamilyMembersData();
            using (FamilyMembersServices service = new FamilyMembersServices())
            {
                service.GetFamilyMembersByCardID(data.FamilyMembers, cardid);
            }
            return data;
        }

        public void ClearFamilyMembers()
        {
            using (FamilyMembersServices service = new FamilyMembersServices())
            {
                service.ClearFamilyMembers();
            }
        }

        public FamilyMembersData GetFamilyMembersByUid(string uid)
        {
            FamilyMembersData data = new FamilyMembersData();
            using (FamilyMembersServices service = new FamilyMembersServices())
            {
                service.GetFamilyMembersByUid(data.FamilyMembers, uid);
            }
            return data;
        }

        public void SaveAllFamilyMembers(FamilyMembersData data)
        {
            using (FamilyMembersServices service = new FamilyMembersServices())
            {
                service.SaveAllFamilyMembers(data.FamilyMembers);
            }
        }

        public void UpdateFamilyMembers()
        {
            using (FamilyMembersServices service = new FamilyMembersServices())
            {
                service.UpdateFamilyMembers();
            }
        }

        public void DeleteFamilyMembersByID(string id)
        {
            using (FamilyMembersServices service = new FamilyMembersServices())
            {
                service.DeleteFamilyMembersByID(id);
            }
        }

        public FamilyMembersData GetAllFamilyMembersByTime(string time)
        {
            FamilyMembersData data = new FamilyMembersData();
            using (FamilyMembersServices service = new FamilyMembersServices())
            {
                service.GetAllFamilyMembersByTime(data.FamilyMembers, time);
            }
            return data;
        }
    }
}

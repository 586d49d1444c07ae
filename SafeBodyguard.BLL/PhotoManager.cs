namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;
    using SafeBodyguard.Models.Data;

    public class PhotoManager
    {
        public PhotoData GetPhotoByUid(string uid)
        {
            PhotoData data = new PhotoData();
            using (PhotoServices service = new PhotoServices())
            {
                service.GetPhotoByUid(data.T_Photo, uid);
            }
            return data;
        }

        public PhotoData GetPhotoByUid(string uid, string photoname, string guanxi)
        {
            PhotoData data = new PhotoData();
            using (PhotoServices service = new PhotoServices())
            {
                service.GetPhotoByUid(data.T_Photo, uid, photoname, guanxi);
            }
            return data;
        }

        public void SavePhoto(PhotoData data)
        {
            using (PhotoServices service = new PhotoServices())
            {
                service.SavePhoto(data.T_Photo);
            }
        }

        public void DeletePhotoByid(string id)
        {
            using (PhotoServices service = new PhotoServices())
            {
                service.DeletePhotoByid(id);
            }
        }
    }
}

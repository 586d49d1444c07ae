namespace SafeBodyguard.BLL
{
    using SafeBodyguard.DAL;

    public class PassWordManager
    {
        /// <summary>
        /// Replaces the stored hard-character string with the downloaded one.
        /// </summary>
        public void AddPassWord(string password)
        {
            using (PassWordService service = new PassWordService())
            {
                service.AddPassWord(password);
            }
        }
    }
}

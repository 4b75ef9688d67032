namespace LS.Models.ChromeOs
{
    /// <summary>A user who used a Chrome OS device (tblChromeOsRecentUsers), with the directory user of that e-mail address.</summary>
    public class ChromeOsRecentUser
    {
        public string Email;
        public string Username;
        public string Userdomain;
        public string Displayname;
    }
}

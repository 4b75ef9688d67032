using LS.Utility;

namespace LS.Models.Cloud
{
    /// <summary>Where the cloud platform answers: its web site and the login page where a user code is entered. One platform here, so
    /// the linked installation's settings are the main ones.</summary>
    public class LecSettings
    {
        public string Region { get; set; }
        public string WebSiteUrl { get; set; }
        public string LoginEndPoint { get; set; }

        private static readonly LecSettings Main = new LecSettings { Region = "", WebSiteUrl = Constants.CloudUrl.TrimEnd('/'), LoginEndPoint = Constants.CloudUrl + "login" };

        public static LecSettings GetCurrentConfigOrMain()
        {
            return Main;
        }
    }
}

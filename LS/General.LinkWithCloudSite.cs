using System.Web;
using LS.Models.Cloud;

namespace LS
{
    public static partial class General
    {
        /// <summary>The address of a page of the cloud platform (a site's pages are under its name) in the region's platform.</summary>
        public static string GetCloudLink(string page, string region)
        {
            return LecSettings.GetCurrentConfigOrMain().WebSiteUrl + "/" + HttpUtility.UrlPathEncode(page ?? "");
        }
    }
}

/*
 * Builds a link to Thumbnail.aspx for a user's picture. User name, domain and scan date are
 * URL-encoded, and size, state and the published value go in as numbers. The scan date is left out
 * when it is empty.
 */
using System.Web;

namespace LS
{
    public static partial class General
    {
        /// <summary>The link of a user's picture, sized to <paramref name="controldimension"/> pixels.</summary>
        public static string GetThumbnail(int published, int controldimension, int stateid, string domain, string username, string scandate)
        {
            return PathPrefix() + "Thumbnail.aspx?user=" + HttpUtility.UrlEncode(username ?? "") + "&domain=" + HttpUtility.UrlEncode(domain ?? "")
                + "&size=" + controldimension + "&state=" + stateid + "&published=" + published + (string.IsNullOrEmpty(scandate) ? "" : "&scandate=" + HttpUtility.UrlEncode(scandate));
        }
    }
}

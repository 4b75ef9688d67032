using System.Collections.Specialized;
using System.Linq;
using System.Web;

namespace LS
{
    public static partial class Utils
    {
        /// <summary>The current request's query string, each name and value URL-encoded, to hand on in another page's link.</summary>
        public static string GetEncodedQueryString()
        {
            NameValueCollection query = HttpContext.Current.Request.QueryString;
            return string.Join("&", query.AllKeys.Where(key => key != null).Select(key => HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(query[key])));
        }
    }
}

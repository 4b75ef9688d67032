using System;
using System.Web;

namespace LS.WS
{
    /// <summary>
    /// goto.aspx, where the search box sends: the match picked from its suggestions (<c>t</c> the type, <c>s</c> the
    /// search value: an asset's id, type 1, or a user's domain\name, type 4) opens its page; anything else is searched
    /// on quicksearch.aspx.
    /// </summary>
    public static class Goto
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = HttpContext.Current.Request;
            HttpResponse response = HttpContext.Current.Response;
            string search = request["s"] ?? "";
            if (request["t"] == "1" && search != "")
            {
                response.Redirect(General.PathPrefix() + "asset.aspx?AssetID=" + HttpUtility.UrlEncode(search));
            }
            else if (request["t"] == "4" && search.Contains("\\"))
            {
                string[] user = search.Split(new[] { '\\' }, 2);
                response.Redirect(General.PathPrefix() + "user.aspx?username=" + HttpUtility.UrlEncode(user[1]) + "&userdomain=" + HttpUtility.UrlEncode(user[0]));
            }
            else
            {
                response.Redirect(General.PathPrefix() + "quicksearch.aspx?q=" + HttpUtility.UrlEncode(request["q"] ?? request["l"] ?? search));
            }
        }
    }
}

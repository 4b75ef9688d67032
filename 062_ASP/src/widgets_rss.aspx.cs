/*
 * Fetches an external RSS feed on each request and writes up to ten items as portlet boxes into
 * RssLiteral. Each item's title is split at a separator made of a space, a non-word character and
 * a space. The text before the separator becomes the link text, and the text after it is parsed as
 * the item date and shown as year/month/day.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using System.Xml.Linq;
using LS;
using System.Text.RegularExpressions;



public partial class WidgetsRSS : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
     
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        
         LS.User.Current().CheckRoleRedirect();
        
        // XDocument.Load downloads the feed synchronously while the request is served, and a
        // network or XML error throws out of Page_Load.
        XDocument xdoc = XDocument.Load("http://feeds.feedburner.com/example-news");

        int i = 0;
        String html = "";

        // The literal is emptied first, so an exception in the loop leaves it blank rather than
        // showing earlier content.
        RssLiteral.Text = "";
        foreach (var p in xdoc.Descendants("item"))
        {
            // Items after the tenth are still enumerated but skipped.
            if (i < 10)
            {
                XName title = XName.Get("title", "");
                XName link = XName.Get("link", "");
                XName description = XName.Get("description", "");

                XName date = XName.Get("pubDate", "");

                // A lazy match up to the separator. Example: a title "Update | more text" gives
                // "Update", and the date parse below reads "more text".
                string titleValue = Regex.Match(p.Element(title).Value, @".+?(?=\s\W\s)").Value;
                // DateTime.Parse throws when the text after the separator is not a date in the
                // server culture, and that fails the whole widget.
                DateTime datum = DateTime.Parse(Regex.Match(p.Element(title).Value, @"(?<=\s\W\s).*").Value);

                string urlToRead = p.Element(link).Value;
                string urlDescription = p.Element(description).Value;
                // In .NET custom formats "/" is the culture's date separator, so the output
                // follows the server culture.
                string urlDate = datum.ToString("yyyy/MM/dd");
                string headertitle = p.Element(title).Value;

                html += "\n            <div class=\"box item\">";
                html += "\n               <div class=\"portlet\">";
                html += "\n            	<div class=\"portlet-header\"><a href=\"" + urlToRead + "\" target=\"_blank\">" + titleValue + "</a></div>";
                html += "\n            		<div class=\"portlet-content\">" + urlDescription + "</div>";
                html += "\n            			<div class=\"time\"> " + urlDate + "</div>";
                html += "\n               </div>";
                html += "\n            </div>";

                i++;
            }
        }
        RssLiteral.Text = html;


    }



}

/*
 * Serves two JSON actions, chosen by the request's action value without regard to case; any other
 * action writes nothing. getcolumns answers a table's columns, but only for a name that
 * Number.GetTables lists. readrssfeed downloads the feed through ReadRssFeedCore, which reads it
 * as Atom or RSS and returns JSON. Each answer carries Error and Emsg, so the page can tell a
 * failure from a result of the same shape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace LS.Widgets
{
    /// <summary>
    /// The widgets' actions (Widgets/widgetactions.aspx): <c>getcolumns</c> answers the columns of a table for the number
    /// widget, <c>readRSSFeed</c> the feed at <c>url</c> for the RSS widget, both as JSON.
    /// </summary>
    public static class WidgetActions
    {
        public static void Load()
        {
            HttpContext context = HttpContext.Current;
            string action = (context.Request["action"] ?? "").ToLowerInvariant();
            if (action == "getcolumns")
            {
                string table = context.Request["table"];
                // Case is ignored when matching the name. A missing or unlisted table gets an
                // error with an empty column list, and GetColumns is called only for a listed one.
                if (!Number.GetTables().Contains(table, StringComparer.OrdinalIgnoreCase))
                    context.Response.Write(JsonConvert.SerializeObject(new { Error = true, Emsg = "Table not found.", Columns = new string[0] }));
                else
                    context.Response.Write(JsonConvert.SerializeObject(new { Error = false, Emsg = "", Columns = Number.GetColumns(table) }));
            }
            else if (action == "readrssfeed")
            {
                try
                {
                    // Runs before the download so that its connection settings apply to it.
                    Utility.ConnectionSettings.CheckAndEnableTlsSslForOutgoingConnections();
                    context.Response.Write(ReadRssFeedCore(context.Request["url"]));
                }
                catch (Exception e)
                {
                    // Any failure in downloading or parsing, such as a network error or malformed
                    // XML, is answered in the success shape with Error true and the exception's
                    // message.
                    context.Response.Write(JsonConvert.SerializeObject(new { Error = true, Emsg = e.Message, Title = "", Items = new object[0] }));
                }
            }
        }

        /// <summary>
        /// Reads the RSS or Atom feed at <paramref name="url"/> and answers it as JSON: its Title and Items (Title, Url,
        /// Description, PublishDate).
        /// </summary>
        public static string ReadRssFeedCore(string url)
        {
            string text;
            using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                text = client.DownloadString(url);
            // A body that is not XML throws here and is answered as an error by Load.
            XElement root = XDocument.Parse(text).Root;
            XNamespace atom = "http://www.w3.org/2005/Atom";
            var items = new List<object>();
            string title;
            // A feed whose root is feed in the Atom namespace is read as Atom; any other root is
            // read as RSS.
            if (root.Name == atom + "feed")
            {
                // The explicit string casts give null for missing elements, so a missing value
                // becomes "". An entry's Url is the href of its first link, and its Description is
                // the summary, else the content.
                title = (string)root.Element(atom + "title") ?? "";
                foreach (XElement entry in root.Elements(atom + "entry"))
                    items.Add(new
                    {
                        Title = (string)entry.Element(atom + "title") ?? "",
                        Url = (string)entry.Elements(atom + "link").Select(l => l.Attribute("href")).FirstOrDefault() ?? "",
                        Description = (string)entry.Element(atom + "summary") ?? (string)entry.Element(atom + "content") ?? "",
                        PublishDate = (string)entry.Element(atom + "updated") ?? ""
                    });
            }
            else
            {
                // Items are looked for below channel, or below the root when it has no channel
                // child; Descendants finds them at any depth.
                XElement channel = root.Element("channel") ?? root;
                title = (string)channel.Element("title") ?? "";
                foreach (XElement item in channel.Descendants("item"))
                    items.Add(new
                    {
                        Title = (string)item.Element("title") ?? "",
                        Url = (string)item.Element("link") ?? "",
                        Description = (string)item.Element("description") ?? "",
                        PublishDate = (string)item.Element("pubDate") ?? ""
                    });
            }
            return JsonConvert.SerializeObject(new { Error = false, Emsg = "", Title = title, Items = items });
        }
    }
}

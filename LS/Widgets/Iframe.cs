/*
 * Saves or loads the frame widget's settings and picks the URL to show. On save, the posted values
 * go into page.State with one element per weekday. On read, stored values overwrite the defaults
 * passed in by ref. The daily URL for today is used when daily mode is on and that day has one;
 * otherwise the single URL is used.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The web page widget: a site shown in a frame of a height and title, or a site for each day of the week
    /// (URLs[0] Sunday ... URLs[6] Saturday) where the daily URLs are chosen. Its settings are its state.
    /// </summary>
    public static class Iframe
    {
        private static readonly string[] Days = { "sunURL", "monURL", "tueURL", "wedURL", "thuURL", "friURL", "satURL" };

        /// <summary>
        /// URLs needs at least seven slots, or the loops and the day index go out of range.
        /// </summary>
        public static void Load(ref HtmlForm WidgetForm, ref string url, ref int height, ref string Title, ref string[] URLs, ref bool dailyURL, ref string UrlUsed)
        {
            var page = (BaseControl)HttpContext.Current.CurrentHandler;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            if (page.IsSaveState())
            {
                int posted;
                // An invalid or non-positive height keeps the incoming height, and a blank title
                // keeps the incoming Title. The daily flag is true only for the checkbox value
                // "on".
                page.State = new XElement("state",
                    new XElement("url", (request["siteURL"] ?? "").Trim()),
                    new XElement("height", int.TryParse(request["siteHeight"], out posted) && posted > 0 ? posted : height),
                    new XElement("title", string.IsNullOrWhiteSpace(request["siteTitle"]) ? Title : request["siteTitle"].Trim()),
                    new XElement("daily", request["dailyURL" + page.TabControlID] == "on"));
                foreach (string day in Days) page.State.Add(new XElement(day, (request[day] ?? "").Trim()));
                page.SaveState();
            }
            else
                page.LoadState();
            XElement state = page.State;
            if (state != null)
            {
                url = (string)state.Element("url") ?? "";
                // A missing element leaves the incoming value.
                height = (int?)state.Element("height") ?? height;
                Title = (string)state.Element("title") ?? Title;
                dailyURL = (bool?)state.Element("daily") ?? false;
                for (int i = 0; i < Days.Length; i++) URLs[i] = (string)state.Element(Days[i]) ?? "";
            }
            for (int i = 0; i < URLs.Length; i++) URLs[i] = URLs[i] ?? "";
            // Wednesday, for example, gives index 3.
            string today = URLs[(int)DateTime.Today.DayOfWeek];
            UrlUsed = dailyURL && today != "" ? today : url;
        }
    }
}

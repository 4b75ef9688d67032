using System;
using System.Collections;
using System.Web;

namespace LS
{
    public static partial class General
    {
        /// <summary>True where the scanning service of <paramref name="servername"/> has sent no heartbeat (tsysASServers.LastStatus,
        /// written every minute) for five minutes.</summary>
        public static bool ServiceDown(string servername)
        {
            object last = DB.ExecuteScalar("SELECT LastStatus FROM tsysASServers WHERE Servername = @server", DB.NewDBParameter("@server", servername));
            return !(last is DateTime) || (DateTime)last < DateTime.Now.AddMinutes(-5);
        }

        /// <summary>An event source's name as the event widgets show it.</summary>
        public static string FixSourcename(string sourcename)
        {
            return (sourcename ?? "").Trim();
        }

        /// <summary>The OU tree of a domain's computers (the OU widget): each OU under its parent, linked to its computers.</summary>
        public static void GenerateComputerOU(OU ou, ref string html)
        {
            GenerateOU(ou, ref html, "web50FindbyDomainandOU", "computer");
        }

        /// <summary>The OU tree of a domain's users (the user OU widget): each OU under its parent, linked to its users.</summary>
        public static void GenerateUserOU(OU ou, ref string html)
        {
            GenerateOU(ou, ref html, "web50findusersbyOU", "user");
        }

        /// <summary>
        /// Writes the children of <paramref name="ou"/>, each a hidden block (the widget's expanders show them) with its
        /// connector image (images/ar1.gif; the widget turns the last one into the end connector), its name linked to
        /// the report of its members where the OU holds any, and its count.
        /// </summary>
        private static void GenerateOU(OU ou, ref string html, string report, string members)
        {
            foreach (DictionaryEntry entry in ou.Children)
            {
                var child = (OU)entry.Value;
                html += "<div style=\"display:none;margin-left:" + (child.Level > 1 ? 16 : 0) + "px;\">";
                html += child.Children.Count > 0
                    ? "<img class=\"ouexpander\" data-collapsed=\"1\" height=\"9\" width=\"9\" src=\"" + PathPrefix() + "images/expand.gif\" /> "
                    : "<span style=\"margin-left: 9px;\">&nbsp;</span>";
                html += "<img src=\"" + PathPrefix() + "images/ar1.gif\" width=\"9\" height=\"9\" /> ";
                if (child.Fullpath != "")
                    html += "<a href=\"" + PathPrefix() + "Report/report.aspx?det=" + report + "&amp;title=" + HttpUtility.UrlEncode(child.Displayname)
                        + "&amp;@ou=" + HttpUtility.UrlEncode(child.Fullpath) + "&amp;@domain=" + HttpUtility.UrlEncode(child.Domain) + "\" title=\""
                        + members + "s\">" + HttpUtility.HtmlEncode(child.Displayname) + "</a> <span class=\"lg\">(" + HttpUtility.HtmlEncode(child.Total) + ")</span>";
                else
                    html += HttpUtility.HtmlEncode(child.Displayname);
                GenerateOU(child, ref html, report, members);
                html += "</div>";
            }
        }
    }
}

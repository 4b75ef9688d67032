using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;

namespace LS
{
    public static partial class General
    {
        /// <summary>
        /// autosuggest.aspx: the first matches of the quick search (web50fullsearch) as the search box's script reads them,
        /// an <c>r</c> each with its type <c>t</c>, image <c>i</c>, search value <c>s</c>, line <c>l</c> and second line <c>e</c>.
        /// </summary>
        public static string GetXML(string q)
        {
            DataTable found = DB.ExecuteObject("web50fullsearch", true, DB.NewDBParameter("@q", q + "%"), DB.NewDBParameter("@qf", "%" + q + "%"));
            return new XElement("results", found.Rows.Cast<DataRow>().Take(10).Select(row => new XElement("r",
                new XElement("t", row["type"]), new XElement("i", MakeSearchImageOk(row["thumbnail"].ToString(), Convert.ToInt32(row["type"]))),
                new XElement("s", row["searchfield"]), new XElement("l", row["line1"]), new XElement("e", row["line2"])))).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>The image of a search match: a user (type 4), or the icon of the asset's type that <paramref name="thumbnail"/> names.</summary>
        public static string MakeSearchImageOk(string thumbnail, int type)
        {
            return GetImagePath(type == 4 ? "user.png" : string.IsNullOrEmpty(thumbnail) ? "unknown16.png" : thumbnail);
        }

        /// <summary>A search match's line as HTML, the searched text in bold.</summary>
        public static string MakeLineok(string line, string q)
        {
            if (string.IsNullOrEmpty(q)) return HttpUtility.HtmlEncode(line);
            return string.Concat(Regex.Split(line, "(" + Regex.Escape(q) + ")", RegexOptions.IgnoreCase)
                .Select((part, i) => i % 2 == 1 ? "<b>" + HttpUtility.HtmlEncode(part) + "</b>" : HttpUtility.HtmlEncode(part)));
        }
    }
}

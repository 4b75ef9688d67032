/*
 * Renders an HTML table fragment listing operating systems with their asset counts, writing the
 * markup by hand in Render rather than through page controls. Render marks the response
 * uncacheable and checks read permission. It then runs the web50OSOverview procedure and writes
 * one row per description, merging a row with the next one when their descriptions match.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using LS;

public partial class Widgets_OSOverview : System.Web.UI.Page
{
    /// <summary>
    /// The response is a markup fragment with no postback form, so view state and event validation
    /// are switched off.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    /// <summary>
    /// Base Render is never called, so only what is written here reaches the client.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // The permission check comes before the query and before any output is written.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Read);

        DataTable overview = DB.ExecuteObject("web50OSOverview", true, new IDbDataParameter[0]);

        writer.Write("\n<div class=\"dragbox-content\">\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n");

        for (int i = 0; i < overview.Rows.Count; i++)
        {
            DataRow row = overview.Rows[i];

            // Rows with the same description as the previous one were already counted.
            if (i > 0 && Equals(row["Description"], overview.Rows[i - 1]["Description"]))
                continue;

            int total = Utils.FixDbNull<int>(row["Total"]);
            // Only the immediately following row is added, so rows A(3), A(5), B(2) give A with 8
            // and B with 2, and the second A is then skipped by the check above.
            if (overview.Rows.Count > i + 1 && Equals(row["Description"], overview.Rows[i + 1]["Description"]))
            {
                total += Utils.FixDbNull<int>(overview.Rows[i + 1]["Total"]);
            }

            string image = row["Image"].ToString();
            string description = row["Description"].ToString();
            string cleanDescription = General.RemoveJunk(description);

            // An empty Image column falls back to os.png.
            writer.Write("            <tr>\n               <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" +
                         (string.IsNullOrEmpty(image) ? "os.png" : image) +
                         "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>\n");
            // The link title uses the cleaned text, while the @OS parameter keeps the raw
            // description; each is URL-encoded.
            writer.Write("              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() +
                         "Report/report.aspx?det=web50getOSbyDescription&amp;title=Operating system : " + HttpUtility.UrlEncode(cleanDescription) +
                         "&amp;@OS=" + HttpUtility.UrlEncode(description) + "\">\n");
            writer.Write("                  " + HttpUtility.HtmlEncode(cleanDescription) + "\n                </a></td>\n");
            writer.Write("              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(total) + "</td>\n            </tr>\n");
        }

        writer.Write("    </table>\n</div>\n");
    }
}

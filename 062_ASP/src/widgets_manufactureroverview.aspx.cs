/*
 * Lists manufacturers with their counts in OverviewsLiteral, one table row per description. Rows
 * come from web50ManufacturerOverview, and a row whose Description equals the next row's has that
 * next row's Total added to it. Each row links to a report filtered by the full description, while
 * the visible text is cut to 20 characters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;



public partial class widgets_manufactureroverview : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        LS.User.Current().CheckRoleRedirect();

        DataTable myData = DB.ExecuteObject("web50ManufacturerOverview", true);

        String html = "";

        int totalCount = 0;
        bool CreateDiv = true;

        for (int i = 0; i < myData.Rows.Count; i++)
        {
            // Only the first row of a run of equal descriptions is rendered; later rows with the
            // same Description are skipped. Equals on the boxed cells compares their values.
            if (i <= 0 || !myData.Rows[i]["Description"].Equals(myData.Rows[i - 1]["Description"]))
            {
                totalCount = Utils.FixDbNull<int>(myData.Rows[i]["Total"]);
                // Only the immediately following row is added. Example: totals 3, 4 and 5 for one
                // description give 7, and the third row is skipped.
                if (myData.Rows.Count > i + 1 && myData.Rows[i]["Description"].Equals(myData.Rows[i + 1]["Description"]))
                {
                    totalCount += Utils.FixDbNull<int>(myData.Rows[i + 1]["Total"]);
                }
                html += "\n            <tr>";
                // A merged total of exactly 1 selects the single icon and any other total the
                // multi icon, unless the row supplies its own Image.
                if (totalCount == 1)
                {
                    html += "\n               <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + ((String.IsNullOrEmpty(myData.Rows[i]["Image"].ToString())) ? "manufacturer.png" : myData.Rows[i]["Image"].ToString()) + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                }
                else
                {
                    html += "\n               <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + ((String.IsNullOrEmpty(myData.Rows[i]["Image"].ToString())) ? "manufacturer_multi.png" : myData.Rows[i]["Image"].ToString()) + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                }
                // The title uses the cleaned description, while @Manufacturer carries the raw
                // description, both URL-encoded.
                html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetManufacturerByDescription&amp;title=Manufacturer : " + HttpUtility.UrlEncode(General.RemoveJunk(myData.Rows[i]["Description"].ToString())) + "&amp;@Manufacturer=" + HttpUtility.UrlEncode(myData.Rows[i]["Description"].ToString()) + "\">";
               
                // Names of 20 or more characters are cut to their first 20 before cleaning and
                // encoding, but the link still filters by the full name.
                if (myData.Rows[i]["Description"].ToString().Length >= 20)
                {
                    html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[i]["Description"].ToString().Substring(0, 20)));
                    CreateDiv = true;
                }
                else
                {
                    html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[i]["Description"].ToString()));
                }
                html += "                    </a></td>";
                html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(totalCount) + "</td>";
                html += "\n            </tr>";
            }
        }

        if (CreateDiv == false)
        {
            OverviewsDiv.Visible = false;
        }

        OverviewsLiteral.Text = html;
    }
}

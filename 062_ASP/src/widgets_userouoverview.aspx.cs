/*
 * Lists user OUs with their counts in OverviewsLiteral, one row per run of equal OU values. The
 * next row's Total is merged into the first row of the run, and the text is cut to 20 characters
 * while the report link keeps the full OU.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;



public partial class widgets_userouoverview : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        
        LS.User.Current().CheckRoleRedirect();
        
        DataTable myData = DB.ExecuteObject("web50GetUserOUsOverview", true);
        
        String html = "";
        
        int totalCount = 0;
        bool OCreateDiv = true;

        for (int i = 0; i < myData.Rows.Count; i++)
        {
            // Only the first row of a run is written, by comparing each row's OU with the previous
            // row's.
            if (i <= 0 || !myData.Rows[i]["OU"].Equals(myData.Rows[i - 1]["OU"]))
            {
                // Only the immediately following row is merged. Example: OU totals 2 and 5 for one
                // OU give 7, and a third row with the same OU would be skipped.
                totalCount = Utils.FixDbNull<int>(myData.Rows[i]["Total"]);
                if (myData.Rows.Count > i + 1 && myData.Rows[i]["OU"].Equals(myData.Rows[i + 1]["OU"]))
                {
                    totalCount += Utils.FixDbNull<int>(myData.Rows[i + 1]["Total"]);
                }
                html += "\n            <tr>";
                // The icon depends only on the merged total: exactly 1 shows ou.png and anything
                // else ou_multi.png. There is no Image column fallback here.
                if (totalCount == 1)
                {
                    html += "\n               <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/ou.png\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                }
                else
                {
                    html += "\n               <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/ou_multi.png\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                }
               // The title uses the cleaned OU and @OU the raw OU, both URL-encoded.
               html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetUsersbyUserOU&amp;title=Users with in user OU : " + HttpUtility.UrlEncode(General.RemoveJunk(myData.Rows[i]["OU"].ToString())) + "&amp;@OU=" + HttpUtility.UrlEncode(myData.Rows[i]["OU"].ToString()) + "\">";

               // OUs of 20 or more characters display only their first 20, cut before cleaning and
               // encoding.
               if (myData.Rows[i]["OU"].ToString().Length >= 20)
               {
                   html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[i]["OU"].ToString().Substring(0, 20)));
                   OCreateDiv = true;
               }
               else
               {
                   html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[i]["OU"].ToString()));
               }
                html += "                    </a></td>";
                html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(totalCount) + "</td>";
                html += "\n            </tr>";
            }
        }

        if (OCreateDiv == false)
        {
           OverviewsDiv.Visible = false;
        }

        // Replaces the literal's text with the rows built above.
        OverviewsLiteral.Text = html;
    }
}

/*
 * Fills OverviewsLiteral with table rows for directory user divisions, and appends rows for user
 * groups when the current user is a global or local administrator. Both lists show only the first
 * row of each run of equal keys (Division or Name), with that row's own Total. If the group query
 * or rendering throws, the catch clears the whole literal, including the division rows already
 * added. The session entry WUD is removed at the end.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

using LS;
using LS.Enums;
using LS.Models.AzureAd.Widgets;

public partial class WidgetsUserDepartments : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        LS.User.Current().CheckRoleRedirect();

        DataTable myData = DB.ExecuteObject("web50GetADUserDepartments", true);

        String html = "";

        for (int i = 0; i < myData.Rows.Count; i++)
        {
            // Unlike the overview widgets that merge counts, later rows with the same Division are
            // skipped without adding their totals.
            if (i <= 0 || !myData.Rows[i]["Division"].Equals(myData.Rows[i - 1]["Division"]))
            {
                html += "\n    <tr>";
                // An empty Image cell falls back to userou.png.
                html += "\n      <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + ((String.IsNullOrEmpty(myData.Rows[i]["Image"].ToString())) ? "userou.png" : myData.Rows[i]["Image"].ToString()) + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                // @OU goes through General.EncryptQ and HtmlEncode instead of URL encoding, and
                // @IDDomain is taken from the IDADomain column as is.
                html += "\n      <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetUsersByOU&amp;title=Users in OU : " + HttpUtility.UrlEncode(General.RemoveJunk(myData.Rows[i]["Division"].ToString())) + "&amp;@OU=" + HttpUtility.HtmlEncode(General.EncryptQ(myData.Rows[i]["Division"].ToString())) + "&amp;@IDDomain=" + myData.Rows[i]["IDADomain"].ToString() + "\"> ";
                html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[i]["Division"].ToString()));
                html += "                    </a></td>\n";
                html += "      <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(Utils.FixDbNull<int>(myData.Rows[i]["Total"])) + "</td>\n";
                html += "    </tr>";
            }
        }

        // Appends to whatever text the literal already holds instead of replacing it.
        OverviewsLiteral.Text += html;

        // Group rows are only queried for the two administrator rights values; every other user
        // sees just the divisions.
        if (LS.User.Current().Rights == UserRights.GlobalAdministrator || LS.User.Current().Rights == UserRights.LocalAdministrator)
        {
            try
            {
                DataTable usergroupsData = DB.ExecuteObject("web50GetADUserGroups", true);

                // html is reset so the division rows are not appended a second time.
                html = "";
                for (int i = 0; i < usergroupsData.Rows.Count; i++)
                {
                    if (i <= 0 || !usergroupsData.Rows[i]["Name"].Equals(usergroupsData.Rows[i - 1]["Name"]))
                    {
                        html += "\n    <tr>";
                        // Without an Image, a Total whose text is exactly "1" selects
                        // UserInGroup.png and any other value UsersInGroup.png. Example: a Total
                        // of 3 gives UsersInGroup.png.
                        html += "\n      <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + ((String.IsNullOrEmpty(usergroupsData.Rows[i]["Image"].ToString())) ? (usergroupsData.Rows[i]["Total"].ToString() == "1" ? "UserInGroup.png" : "UsersInGroup.png") : usergroupsData.Rows[i]["Image"].ToString()) + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        // The group name and domain id are both URL-encoded into the members
                        // report link.
                        html += "\n      <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetADUserGroupsMembers&amp;title=Members of user-group: " + HttpUtility.UrlEncode(General.RemoveJunk(usergroupsData.Rows[i]["Name"].ToString())) + "&amp;@Name=" + HttpUtility.UrlEncode(usergroupsData.Rows[i]["Name"].ToString()) + "&amp;@IDDomain=" + HttpUtility.UrlEncode(usergroupsData.Rows[i]["iddomain"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(usergroupsData.Rows[i]["Name"].ToString()));
                        html += "                    </a></td>\n";
                        html += "      <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(Utils.FixDbNull<int>(usergroupsData.Rows[i]["Total"])) + "</td>\n";
                        html += "    </tr>";
                    }
                }

                OverviewsLiteral.Text += html;
            }
            catch (Exception)
            {

                // Any exception from the group part empties the literal, so the widget shows no
                // division rows either.
                OverviewsLiteral.Text = "";
            }

        }

        // Runs for every user, including when the group section failed.
        Session.Remove("WUD");
    }
}

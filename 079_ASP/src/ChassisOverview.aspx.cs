/*
 * Renders an HTML fragment that lists chassis types with their computer counts, each linking to a
 * report of the matching computers. Page_Load sends no-cache headers, checks the ViewComputer
 * permission and runs the "web50chassis" query. It then writes one floated block per returned row
 * straight to the response through Write.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

public class widgets_chassisoverview : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The three headers together ask browsers and proxies not to cache the fragment, so each
        // load shows current counts.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewComputer);
        DataTable dtbl = LS.DB.ExecuteObject("web50chassis", true);

        Write("\n<div class=\"dragbox-content\">\n    ");
        // With no rows, only the empty wrapper div is written.
        if (dtbl.Rows.Count != 0)
        {
            foreach (DataRow mrow in dtbl.Rows)
            {
                Write("\n            <div style=\"float: left;padding-left:2px;padding-right:4px;\">\n                <img src=\"");
                Write(LS.General.PathPrefix());
                Write("images/");
                Write(HttpUtility.HtmlEncode(mrow["image"]));
                Write("\" width=\"10\" height=\"10\" />\n                ");
                // The comparison is case-insensitive, so "Not Scanned" also takes this branch.
                // That branch links with the fixed chassis value 0 instead of the row's
                // chassistype.
                if (mrow["chassis"].ToString().ToLowerInvariant() == "not scanned")
                {
                    Write("<a href=\"");
                    Write(LS.General.PathPrefix());
                    Write("Report/report.aspx?det=Web50GetChassis&amp;@chassis=0&amp;title=Computers with chassis not scanned\">Not scanned</a>");
                }
                else
                {
                    Write("<a href=\"");
                    Write(LS.General.PathPrefix());
                    Write("Report/report.aspx?det=Web50GetChassis&amp;@chassis=");
                    Write(HttpUtility.HtmlEncode(mrow["chassistype"]));
                    Write("&amp;title=Computers with chassis ");
                    // The chassis name is URL-encoded for the title parameter but HTML-encoded for
                    // the visible link text.
                    Write(Server.UrlEncode(mrow["chassis"].ToString()));
                    Write("\">");
                    Write(HttpUtility.HtmlEncode(mrow["chassis"]));
                    Write("</a>\n                ");
                }
                Write(": <b>");
                Write(HttpUtility.HtmlEncode(mrow["Total"]));
                Write("</b>\n            </div>\n        ");
            }
        }
        Write("\n</div>");
    }

    private void Write(object value)
    {
        Response.Write(value);
    }
} 

/*
 * Writes the operating system overview widget directly from Render, with one row per OS
 * description showing a count and a report link. A row whose Description equals the next row's has
 * that next row's Total added, and later rows of the same description are skipped. Each image
 * comes from the row, with os.png as the fallback.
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



public class WidgetsOSOverview : System.Web.UI.Page
{
    /// <summary>
    /// These settings run before the page builds, so the raw HTML goes out as UTF-8 text/html with
    /// no view state or event validation.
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
    /// Overriding Render without calling the base class means only the string built here is sent to
    /// the client.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
		Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;     
		
		LS.User.Current().CheckRoleRedirect();

        DataTable myData = DB.ExecuteObject("web50OSOverview", true);

        String html = "";
 
        html += "\n<div class=\"dragbox-content\">";
        html += "\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">";

        for (int i = 0; i < myData.Rows.Count; i++)
        {
            // Example: rows Win A 10, Win A 2 and Win B 5 produce two lines, Win A with 12 and Win
            // B with 5.
            if (i <= 0 || !myData.Rows[i]["Description"].Equals(myData.Rows[i - 1]["Description"]))
            {
                int totalCount = Utils.FixDbNull<int>(myData.Rows[i]["Total"]);
                if (myData.Rows.Count > i + 1 && myData.Rows[i]["Description"].Equals(myData.Rows[i + 1]["Description"]))
                {
                    totalCount += Utils.FixDbNull<int>(myData.Rows[i + 1]["Total"]);
                }
                
                html += "\n            <tr>";
                // An empty Image cell falls back to os.png.
                html += "\n               <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + ((String.IsNullOrEmpty(myData.Rows[i]["Image"].ToString())) ? "os.png" : myData.Rows[i]["Image"].ToString()) + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                // The report receives the raw description as @OS, while the title shows the
                // cleaned one; both are URL-encoded.
                html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50getOSbyDescription&amp;title=Operating system : " + HttpUtility.UrlEncode(General.RemoveJunk(myData.Rows[i]["Description"].ToString())) + "&amp;@OS=" + HttpUtility.UrlEncode(myData.Rows[i]["Description"].ToString()) + "\">";
                html += "\n                  " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[i]["Description"].ToString()));
                html += "\n                </a></td>";
                html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(totalCount) + "</td>";
                html += "\n            </tr>";
            }
        }

        html += "\n    </table>";
        html += "\n</div>\n";
        
        writer.Write(html);
    }
}

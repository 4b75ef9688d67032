/*
 * Shows the assets returned by the Web50LastSeenAssets call as rows with an icon, a popup link and
 * a formatted last time. Page_Load fills dt, and Render later writes it out, so dt must be loaded
 * before rendering. The output ends with the base control's AutoRefresh markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using LS;

public partial class LastAssets : BaseControl
{
    /// <summary>
    /// Starts as an empty table, so Render still produces an empty table if Page_Load never
    /// replaced it.
    /// </summary>
    public DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewReportCenter);
        dt = DB.ExecuteObject("Web50LastSeenAssets");
    }

    protected override void Render(HtmlTextWriter writer)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        writer.Write(@"
    <div style=""margin: 2px;"">
        <table border=""0"" cellspacing=""1"" cellpadding=""0"">
            ");
        foreach (DataRow dr in dt.Rows)
        {
            writer.Write(@"  <tr>
                    <td align=""left"" valign=""top"" class=""stippel""><img src=""images/");
            // A row with assettype -1 takes its icon file from compimage; every other type uses
            // AssetTypeIcon10. Either value is appended after "images/" in the src attribute.
            if ((int)dr["assettype"] == -1)
            {
                writer.Write(HttpUtility.HtmlEncode(dr["compimage"]));
            }
            else
            {
                writer.Write(HttpUtility.HtmlEncode(dr["AssetTypeIcon10"]));
            }
            writer.Write(@""" width=""10"" height=""10"" hspace=""3"" vspace=""2"" /></td>

                    <td align=""left"" valign=""top"" class=""stippel""><a class=""popup"" rel=""" + HttpUtility.HtmlEncode(dr["AssetID"]) + @""" href=""" + LS.General.PathPrefix() + "Asset.aspx?AssetID=" + HttpUtility.HtmlEncode(dr["AssetID"]) + @""">" + HttpUtility.HtmlEncode(dr["AssetName"]) + @"</a><br />
                    </td>
   
                    <td align=""left"" valign=""top"" class=""stippel"">");
            // Any exception from casting lasttime, such as a DBNull value, or from formatting it
            // is swallowed. The row's closing cell and row tags are still written afterward.
            try
            {
                writer.Write(@"&nbsp;<span class=""sml"">");
                writer.Write(((DateTime)dr["lasttime"]).ToString(LS.User.Current().DateTimeFormat));
                writer.Write("</span>");
            }
            catch
            {
            }
            writer.Write(@"</td>
                </tr>
    
            ");
        }
        writer.Write(@" 
        </table>
    </div>
    ");
        writer.Write(AutoRefresh(30));
    }
}

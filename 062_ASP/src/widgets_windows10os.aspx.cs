/*
 * Shows the detail row for one Windows 10 version, together with links to related reports.
 * Page_Load takes the text before the first "##" in the param query value and fills ViewModel
 * through loadOperatingSystemDetail in the other part of this partial class. It then writes one
 * InfoLiteral row per distinct Description and, after the last row, the total and the report links
 * into totalCountLiteral. totalCount is a field that is reset at the start of each load and
 * accumulated across rows.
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
using System.Linq;
using LS;



public partial class WidgetsWindows10Os : System.Web.UI.Page
{
    int totalCount = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Reset so the sum starts at zero for this request.
        totalCount = 0;
        // param is required: without it QueryString returns null and Split throws. With "x##y"
        // only "x" is kept.
        var winFullVersion = this.Request.QueryString["param"].Split(new[] {"##"}, StringSplitOptions.None) [0];
        string totalCountReportLink = "./Widgets/Windows10OSOverview.aspx";
        // The trailing semicolon is part of the text passed to the report link.
        string reportParamGetAssetByOS = $"winFullVersions={winFullVersion};";
        string windows10OverviewReportTitle = $"Windows 10 {winFullVersion} detail";

        // Get windows 10 version detail information by OperatingSystem Description
        loadOperatingSystemDetail(winFullVersion);
        
        // An empty table only prints the message, and totalCountLiteral stays unset.
        if (ViewModel.Rows.Count == 0)
        {
            InfoLiteral.Text += "\n\n<div>No Assets, No Windows 10 Operating System assets found.</div>";
            InfoLiteral.Text += "\n<br/>\n";
            return;
        }

        for (int i = 0; i < ViewModel.Rows.Count; i++)
        {
            // Only the first row of each run of equal Description values adds to the total and
            // writes a table row.
            if (i <= 0 || Utils.IfConvertTo(ViewModel.GetValue(i, "Description")) != Utils.IfConvertTo(ViewModel.GetValue(i - 1, "Description")))
            {
                // Adds this row's Total and, when the next row shares the Description, that row's
                // Total too. Example: totals 4 and 6 for one description and 2 for another give
                // 12.
                totalCount += Utils.ParseInt(ViewModel.GetValue(i, "Total"));
                InfoLiteral.Text += "\n    <tr>\n";
                if (ViewModel.Rows.Count > i + 1 && Utils.IfConvertTo(ViewModel.GetValue(i, "Description")) == Utils.IfConvertTo(ViewModel.GetValue(i + 1, "Description")))
                {
                    totalCount += Utils.ParseInt(ViewModel.GetValue(i + 1, "Total"));
                }

                InfoLiteral.Text += "      <td width=\"16\" align=\"left\" valign=\"top\"><img src=\"images/" + ((String.IsNullOrEmpty(ViewModel.Rows[i]["Image"].ToString())) ? "os.png" : ViewModel.Rows[i]["Image"].ToString()) + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\"/></td> \n";
                InfoLiteral.Text += $"      <td align=\"left\" valign=\"top\" class=\"stippel\"><span >\n";
                // Each row shows the requested version text, not the row's own Description.
                InfoLiteral.Text += $"                      {HttpUtility.HtmlEncode($"Windows 10 {winFullVersion}")}\n";
                InfoLiteral.Text += "                    </span></td>\n";
                // The count cell shows only this row's Total, not the merged value added to
                // totalCount.
                InfoLiteral.Text += "      <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(Utils.ParseInt(ViewModel.GetValue(i, "Total"))) + "</td>\n";
                InfoLiteral.Text += "    </tr>\n";
            }

            // True only on the final iteration, so the summary links are written once, after all
            // rows have added to totalCount.
            if (i + 1 >= ViewModel.Rows.Count )
            {
                string reportLink = $"{General.PathPrefix()}Report/report.aspx?det=web50GetAssetByOperatingSystemVersion&amp;title={HttpUtility.UrlEncode("Assets with Windows 10 : " + winFullVersion)}&amp;{reportParamGetAssetByOS}";
                string reportLinkOverview = $"{General.PathPrefix()}Report/report.aspx?det=web50getWindows10OSOverview&amp;title={HttpUtility.UrlEncode(windows10OverviewReportTitle)}";
                // The link text shows the accumulated total across all distinct descriptions.
                totalCountLiteral.Text += $"<a href=\"{totalCountReportLink}\">{totalCount} assets </a>";
                totalCountLiteral.Text += $"<a href=\"{reportLink}\">detail</a>&nbsp;";
                totalCountLiteral.Text += $"<a href=\"{reportLinkOverview}\">OSOverview</a>";
                totalCountLiteral.Text += "<div style=\"margin-left:50px; height: 15px; margin:15; color:red;\">[Data Refresh is not functioning properly in this page, please go to above report link to get accurate info.]</div>";
            }
        }
    }
}

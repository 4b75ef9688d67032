/*
 * Renders the directory summary panel for one asset as raw HTML table rows. Page_Load checks the
 * ReportsView permission, parses the AssetID query value and loads the matching rows into
 * DsActiveDirectory. Render then reads only the first row and writes a header row followed by one
 * summary row per field. Several of those rows link to report pages that are filtered by the same
 * encoded domain. When the lookup returns no rows, Render writes nothing, so the page output is
 * empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using LS.DAL.Asset;

public class Asset_Summary_ActiveDirectory : NoViewStatePage
{
    /// <summary>
    /// A static repository, created once per application domain and used by every request.
    /// </summary>
    public static readonly DALAsset _repo = new DALAsset();
    /// <summary>
    /// Starts as an empty table so Render can test Rows.Count even if Page_Load never assigns it.
    /// </summary>
    public DataTable DsActiveDirectory = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before the query value is parsed or any data is read.
        LS.User.Current().CheckRoleRedirect(Enums.Permission.ReportsView);
        // int.Parse throws on a missing or non-numeric AssetID, so the request fails before the
        // lookup.
        var assetId = int.Parse(Request["AssetID"]);
        DsActiveDirectory = _repo.GetAssetInADByAssetId(assetId);
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // With no matching record, the whole table is skipped instead of rendering a header over
        // empty rows.
        if (DsActiveDirectory.Rows.Count == 0)
        {
            return;
        }

        // Only the first row is used; any further rows are ignored.
        var row = DsActiveDirectory.Rows[0];
        var prefix = LS.General.PathPrefix();
        // The domain is URL-encoded once and reused as the @domain filter in the OU, company and
        // location links.
        var domain = HttpUtility.UrlEncode(row["Domain"].ToString());

        writer.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"3\" cellspacing=\"1\" style=\"border-collapse: collapse\">\n        ");
        writer.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("Active Directory", false, 2, "", "", "", ""));
        writer.Write("\n    ");

        // The OU row is written only when the OU value is non-empty.
        var ou = row["OU"].ToString();
        if (!string.IsNullOrEmpty(ou))
        {
            // For display, each comma gets a trailing space, so "OU=A,DC=b" shows as "OU=A, DC=b".
            // The link passes the unchanged OU, encoded, as both the title and the @ou filter.
            writer.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
            {
                Title = "OU",
                Data = LS.Strings.Replace(ou, ",", ", "),
                Url = prefix + "Report/report.aspx?det=web50FindbyDomainandOU&amp;title=" + HttpUtility.UrlEncode(ou) + "&amp;@ou=" + HttpUtility.UrlEncode(ou) + "&amp;@domain=" + domain,
                Icon = "ou.gif"
            }));
            writer.Write("\n    ");
        }

        // The comment row is always written, even when its value is empty, and it has no link.
        writer.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
        {
            Title = "AD comments",
            Data = row["Comment"].ToString(),
            Icon = "activedirectory.png"
        }));
        writer.Write("\n    ");

        // The company is encoded once and used both in the report title and as the @company
        // filter.
        var company = HttpUtility.UrlEncode(row["Company"].ToString());
        writer.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
        {
            Title = "AD company",
            Data = row["Company"].ToString(),
            Url = prefix + "Report/report.aspx?det=web50FindByDomainAndCompany&amp;title=Assets%20in%20company:%20" + company + "&amp;@company=" + company + "&amp;@domain=" + domain,
            Icon = "activedirectory.png"
        }));
        writer.Write("\n    ");

        writer.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
        {
            Title = "AD description",
            Data = row["Description"].ToString(),
            Icon = "activedirectory.png"
        }));
        writer.Write("\n    ");

        // The location is encoded once and used both in the report title and as the @location
        // filter.
        var location = HttpUtility.UrlEncode(row["Location"].ToString());
        writer.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
        {
            Title = "AD location",
            Data = row["Location"].ToString(),
            Url = prefix + "Report/report.aspx?det=web50FindByDomainAndLocation&amp;title=Assets%20in%20location:%20" + location + "&amp;@location=" + location + "&amp;@domain=" + domain,
            Icon = "activedirectory.png"
        }));
        writer.Write("\n    ");

        // The manager row is written only when both the domain and the user name are present. It
        // is built by hand, with an avatar image and a popup link, instead of through
        // MakeSummaryRow.
        var managerDomain = row["ManagerUserdomain"].ToString();
        var managerName = row["ManagerUsername"].ToString();
        if (!string.IsNullOrEmpty(managerDomain) && !string.IsNullOrEmpty(managerName))
        {
            var encodedDomain = HttpUtility.UrlEncode(managerDomain);
            var encodedName = HttpUtility.UrlEncode(managerName);

            writer.Write("\n      <tr >\n          <td align=\"right\" valign=\"top\"><b>AD manager:</b></td>\n          <td align=\"left\" class=\"stippel\" style=\"white-space: wrap;max-width:300px; word-break: break-all;\">\n              <img src=\"");
            writer.Write(prefix);
            writer.Write("Thumbnail.aspx?user=" + encodedName + "&amp;domain=" + encodedDomain + "&amp;size=16");
            // This is appended straight after size=16 inside the src attribute, so whatever it
            // returns becomes part of the thumbnail URL.
            writer.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", managerDomain, managerName));
            writer.Write("\" alt=\"\" border=\"0\" class=\"avatar\" style=\"border: 0px;\" align=\"absbottom\" width=\"16\" height=\"16\"/>\n                <a href=\"");
            writer.Write(prefix);
            writer.Write("user.aspx?username=" + encodedName + "&amp;userdomain=" + encodedDomain);
            // The rel attribute joins "u", the encoded domain and the encoded name with double
            // pipes.
            writer.Write("\" class=\"popup\" rel=\"u||" + encodedDomain + "||" + encodedName);
            writer.Write("\" style=\"color: #0084B4;\">\n                    ");
            if (row["ManagerDisplayname"].ToString() != "")
            {
                writer.Write(HttpUtility.HtmlEncode(row["ManagerDisplayname"]));
            }
            else
            {
                writer.Write(HttpUtility.HtmlEncode(row["ManagerUserdomain"]));
                writer.Write("\\");
                writer.Write(HttpUtility.HtmlEncode(managerName));
            }
            writer.Write("\n                    ");
            writer.Write("\n                </a>\n          </td>\n      </tr>\n    ");
        }

        // The enabled row is skipped when the column is empty; otherwise the cast below expects
        // the column to hold a boolean.
        if (!string.IsNullOrEmpty(row["IsEnabled"].ToString()))
        {
            var isEnabled = (bool)row["IsEnabled"];
            var state = isEnabled ? "Enabled" : "Disabled";
            // The report link filters by @enabled as 1 or 0, and the icon switches between
            // tick.png and tick_red.png to match.
            writer.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
            {
                Title = "Enabled in AD",
                Data = state,
                Url = prefix + "Report/report.aspx?det=web50AssetsDisabledEnabledInAd&title=" + state + "%20in%20AD&@enabled=" + (isEnabled ? "1" : "0"),
                Icon = isEnabled ? "tick.png" : "tick_red.png"
            }));
            writer.Write("\n    ");
        }

        writer.Write("\n    </table>\n");
    }
}

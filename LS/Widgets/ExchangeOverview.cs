/*
 * Builds the Exchange overview in one load. It reads the domain filter through Setting, then loads
 * the mailbox rows and the ActiveSync device rows for that domain. It queries every Exchange
 * server and counts each server's mailboxes, groups, licensed users and devices from those two
 * in-memory tables. It also groups the licensed non-group mailboxes into a map from license name
 * to count. Setting sets the form action and either saves the posted settings or loads the stored
 * ones, so it must run before anything reads page.State.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using LS.Models.Exchange;

namespace LS.Widgets
{
    /// <summary>
    /// The Exchange overview widget: the scanned Exchange servers with their mailboxes, groups (IsGroup), licensed users (by license)
    /// and ActiveSync devices, of the mailbox domain of its settings (empty: all).
    /// </summary>
    public static class ExchangeOverview
    {
        /// <summary>
        /// The ref parameters are only outputs; their incoming values are overwritten.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref string DomainFilter, ref List<ExchangeServer> Servers, ref Dictionary<string, int> UserLicenses)
        {
            var page = (BaseControl)sender;
            // Passing null as the second name stores only the domain filter.
            DomainFilter = Setting(page, ref WidgetForm, "domainfilter", null);
            string filter = DomainFilter;
            // With an empty filter "@domain = ''" is true for every row, so all mailboxes are
            // read; otherwise only rows whose Domain equals the filter.
            DataTable mailboxes = DB.ExecuteDataset("SELECT ServerAssetID, License, IsGroup FROM tblExchangeMailbox WHERE @domain = '' OR Domain = @domain", DB.NewDBParameter("@domain", filter));
            // Devices are matched by mailbox address instead of a domain column: a filter D
            // becomes the pattern "%@D", so only mailboxes ending in "@D" match.
            DataTable devices = DB.ExecuteDataset("SELECT ServerAssetID FROM tblExchangeActiveSyncDevice WHERE @domain = '' OR Mailbox LIKE @like",
                DB.NewDBParameter("@domain", filter), DB.NewDBParameter("@like", "%@" + filter));
            // The server query itself is not filtered, so a server with no matching rows still
            // appears, with zero counts. Each count runs a DataTable.Select expression on the
            // already loaded rows, keyed by that server's AssetID.
            Servers = DB.ExecuteDataset(@"SELECT tblExchangeServer.AssetID, tblAssets.AssetName, tblExchangeServer.Edition, tblExchangeServer.ServerRole, tblExchangeServer.ExchangeVersion,
                tblExchangeServer.WhenCreatedUTC, tblExchangeServer.WhenChangedUTC FROM tblExchangeServer
                INNER JOIN tblAssets ON tblAssets.AssetID = tblExchangeServer.AssetID ORDER BY tblAssets.AssetName").Rows.Cast<DataRow>()
                .Select(row => new ExchangeServer
                {
                    AssetId = Convert.ToInt32(row["AssetID"]),
                    Name = row["AssetName"].ToString(),
                    Edition = row["Edition"].ToString(),
                    ServerRole = row["ServerRole"].ToString(),
                    ExchangeVersion = row["ExchangeVersion"].ToString(),
                    WhenCreatedUTC = row["WhenCreatedUTC"] as DateTime? ?? DateTime.MinValue,
                    WhenChangedUTC = row["WhenChangedUTC"] as DateTime? ?? DateTime.MinValue,
                    MailboxCount = mailboxes.Select("ServerAssetID = " + row["AssetID"] + " AND IsGroup = false").Length,
                    GroupCount = mailboxes.Select("ServerAssetID = " + row["AssetID"] + " AND IsGroup = true").Length,
                    UserCount = mailboxes.Select("ServerAssetID = " + row["AssetID"] + " AND IsGroup = false AND License IS NOT NULL AND License <> ''").Length,
                    DeviceCount = devices.Select("ServerAssetID = " + row["AssetID"]).Length
                }).ToList();
            // Rows whose License is null or empty are skipped, as are groups, because
            // DBNull.ToString() gives an empty string. The cast expects IsGroup to hold a boolean
            // in every row.
            UserLicenses = mailboxes.Rows.Cast<DataRow>().Where(row => row["License"].ToString() != "" && !(bool)row["IsGroup"])
                .GroupBy(row => row["License"].ToString()).OrderBy(g => g.Key).ToDictionary(g => g.Key, g => g.Count());
        }

        /// <summary>The widget's one text setting <paramref name="name"/> (posted as name + widget id), saved or read from its state.</summary>
        internal static string Setting(BaseControl page, ref HtmlForm WidgetForm, string name, string other)
        {
            // Shared with the ActiveSync widget, which passes a second setting name in other.
            HttpRequest request = HttpContext.Current.Request;
            // Setting the action makes the settings form post back to the widget's page.
            WidgetForm.Action = page.FormAction;
            if (page.IsSaveState())
            {
                // The field named with the widget's TabControlID suffix wins, then the plain name,
                // then an empty string. The new state replaces any earlier one.
                page.State = new XElement("state", new XElement(name, (request[name + page.TabControlID] ?? request[name] ?? "").Trim()));
                if (other != null) page.State.Add(new XElement(other, (request[other + page.TabControlID] ?? request[other] ?? "").Trim()));
                page.SaveState();
            }
            else
                page.LoadState();
            // Returns an empty string when there is no state or the element is missing, so callers
            // never get null.
            return page.State == null ? "" : (string)page.State.Element(name) ?? "";
        }
    }
}

/*
 * Seeds two assets in domain G11EV, two event sources, one message and four event rows. It then
 * configures an event list widget and an event summary widget and checks which events each one
 * shows. Id runs each insert and reads back the new key, which later inserts and the widget filter
 * use. The server has two G11Disk events from now, and the workstation has one G11Dns event from
 * now and one forty days old. This lets each setting be seen to keep or drop specific rows.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets of the scanned computers' Windows events (tblNtlog).</summary>
    [Collection("Web")]
    public class G11EventWidgetsTests
    {
        private readonly WebConsole site;

        public G11EventWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>Runs the insert and answers the new row's id, the highest <paramref name="key"/> of its table.</summary>
        private int Id(string key, string sql)
        {
            Sql.Execute(site.Database, sql);
            // The table name is read from the SQL's INTO clause, so the statement must contain
            // INTO followed by the table. The new id is taken as that key's maximum.
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + Regex.Match(sql, "INTO (\\w+)").Groups[1].Value));
        }

        private static string Text(string page)
        {
            // Removes script and style blocks across lines, turns tags into spaces and collapses
            // whitespace. &nbsp; is left as it is.
            return Regex.Replace(Regex.Replace(Regex.Replace(page, "<script.*?</script>|<style.*?</style>", "", RegexOptions.Singleline), "<[^>]*>", " "), "\\s+", " ");
        }

        [Fact]
        public void The_event_widgets_list_and_count_the_events_that_pass_their_settings()
        {
            int server = Id("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('G11SRV', 'G11SRV', -1, 'G11EV')");
            int desktop = Id("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain) VALUES ('G11WS', 'G11WS', -1, 'G11EV')");
            Sql.Execute(site.Database, "INSERT INTO tblComputersystem (AssetID, Domainrole) VALUES (@p0, 3)", server);
            Sql.Execute(site.Database, "INSERT INTO tblComputersystem (AssetID, Domainrole) VALUES (@p0, 1)", desktop);
            int disk = Id("SourcenameID", "INSERT INTO tblNtlogSource (Sourcename) VALUES ('G11Disk')");
            int dns = Id("SourcenameID", "INSERT INTO tblNtlogSource (Sourcename) VALUES ('G11Dns')");
            int message = Id("MessageID", "INSERT INTO tblNtlogMessage (Hash, Message) VALUES ('g11', 'G11 bad block')");
            // Two identical G11Disk events on the server supply the summary's count of 2.
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventcode, Eventtype, SourcenameID, MessageID, TimeGenerated) VALUES (@p0, 7, 1, @p1, @p2, GETDATE())", server, disk, message);
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventcode, Eventtype, SourcenameID, MessageID, TimeGenerated) VALUES (@p0, 7, 1, @p1, @p2, GETDATE())", server, disk, message);
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventcode, Eventtype, SourcenameID, MessageID, TimeGenerated) VALUES (@p0, 4013, 2, @p1, @p2, GETDATE())", desktop, dns, message);
            // Forty days old, so the 30-day setting below drops it.
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventcode, Eventtype, SourcenameID, MessageID, TimeGenerated) VALUES (@p0, 11, 2, @p1, @p2, DATEADD(day, -40, GETDATE()))", desktop, dns, message);
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string events = G11WidgetSettingsTests.Widget(site, client, "Controls/EventFilter.aspx");
                string url = "Controls/EventFilter.aspx?TabControlID=" + events;
                // Before any settings are saved, the widget lists the server's disk events.
                Assert.Contains("G11SRV - G11Disk", Text(client.GetStringAsync(url).Result));
                // the events of G11's DNS source (a filter on the source) of the last 30 days
                G11DashboardTests.Post(client, url, "__VIEWSTATE", "", "nrFilters", "1", "selec1", "5", "oper1", "1", "filter1", dns.ToString(),
                    "txttitle", "DNS events", "txtdays", "30", "txtheight", "200", "txttop", "10");
                // Only the workstation's recent DNS event, code 4013, must remain. Code 11 is too
                // old and the disk events fail the source filter. The spaces around the checked
                // phrases keep them to whole words.
                string shown = Text(client.GetStringAsync(url).Result);
                Assert.Contains(" G11WS - G11Dns ", shown);
                Assert.Contains(" 4013 G11 bad block ", shown);
                Assert.DoesNotContain(" 11 G11 bad block", shown);
                Assert.DoesNotContain("G11SRV - G11Disk", shown);
                // The saved title is read back into its input on the next load.
                Assert.Contains("value=\"DNS events\"", client.GetStringAsync(url).Result);

                string summary = G11WidgetSettingsTests.Widget(site, client, "Controls/eventsummary.aspx");
                url = "Controls/eventsummary.aspx?TabControlID=" + summary;
                // Limits the summary to domain G11EV, with days 0 and domainrole 2.
                G11DashboardTests.Post(client, url, "__VIEWSTATE", "", "txtdomain", "G11EV", "days", "0", "domainrole", "2");
                string page = client.GetStringAsync(url).Result;
                Assert.Contains("Event Summary Servers G11EV (0 days)", page);
                Assert.Contains("@sourcenameid=" + disk, page);
                Assert.DoesNotContain("@sourcenameid=" + dns, page);
                // The server's two G11Disk events are the only ones counted, so together they make
                // 100%. The raw page is checked here, hence the &nbsp;.
                Assert.Contains("(2)&nbsp;(100%)", page);
            }
        }
    }
}

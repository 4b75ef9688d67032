/*
 * Drives the privacy options page through its actions endpoint. It seeds a scan server and one
 * sent metric, turns advanced metrics on, picks that server to send them, then reads the page and
 * the last-sent metrics back. The finally block removes the seeded server, empties tsysMetrics and
 * resets AllowMetrics and MetricsScanServer in tsysConfig, because every test in the Web
 * collection uses the same database.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12PrivacyTests
    {
        private const string Actions = "configuration/PrivacyOptions/PrivacyConfigurationActions.aspx?action=";
        private readonly WebConsole site;

        public G12PrivacyTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void Metrics_are_allowed_their_sending_server_chosen_and_the_last_sent_metrics_shown()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysASServers (Servername, Version, Lastupdate) VALUES ('METRICS2', '1', GETDATE())");
            // The metric's LastSent is GETDATE(), so the page must show a date instead of the
            // never text.
            Sql.Execute(site.Database, "INSERT INTO tsysMetrics (Title, Description, Data, LastSent) VALUES ('Assets', 'per type', '[{\"Type\":\"Windows\"}]', GETDATE())");
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // Metrics must start off; a leftover AllowMetrics from an earlier run makes this
                // first assertion fail.
                Assert.DoesNotContain("id=\"enableAdvancedMetrics\" checked", client.GetStringAsync("configuration/PrivacyOptions/Default.aspx").Result);
                G12Client.Post(client, Actions + "changeallowAMFlag", "allowsAdvancedMetrics", "true");
                // METRICS2 is the server seeded above, so it is the option the page must show as
                // selected.
                G12Client.Post(client, Actions + "changescanserver", "serverName", "METRICS2");
                string page = client.GetStringAsync("configuration/PrivacyOptions/Default.aspx").Result;
                Assert.Contains("id=\"enableAdvancedMetrics\" checked=\"checked\"", page);
                Assert.Contains("<option value=\"METRICS2\" selected=\"selected\"", page);
                Assert.DoesNotContain("Last sent on: never", page);
                // The metrics come back as a JSON string inside the JSON answer, which is why the
                // quotes around Title and Description are escaped.
                Assert.Contains("{\\\"Title\\\":\\\"Assets\\\",\\\"Description\\\":\\\"per type\\\"", G12Client.Post(client, Actions + "getlastsentmetrics"));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysASServers WHERE Servername = 'METRICS2'");
                Sql.Execute(site.Database, "DELETE FROM tsysMetrics");
                Sql.Execute(site.Database, "UPDATE tsysConfig SET AllowMetrics = 0, MetricsScanServer = NULL");
            }
        }
    }
}

/*
 * Seeds a pending hub link, approves and then removes it through the actions handler, and checks
 * the pending and approved lists after each step. Approving the same id after removal must give
 * the not-found message. The removal inside the test also serves as its cleanup.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12HubLinkTests
    {
        private const string Actions = "Configuration/HubLinkOverview/HubLinkOverviewActions.aspx?action=";
        private readonly WebConsole site;

        public G12HubLinkTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_pending_hub_link_is_approved_then_removed_and_an_unknown_one_is_refused()
        {
            // Status 0 is what the pending list shows, as the next assertion requires.
            Sql.Execute(site.Database, "INSERT INTO tsysHubLinks (HubName, HubAddress, Status) VALUES ('OT hub', '10.1.1.1', 0)");
            string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(HubLinkId) FROM tsysHubLinks"));
            using (HttpClient client = G12Client.Admin(site))
            {
                // The approve button carries the new row's id, which is the one posted below.
                Assert.Contains("data-action=\"approvehublink\" data-id=\"" + id + "\"", client.GetStringAsync("configuration/HubLinkOverview/PendingHubLinks.aspx").Result);
                // StartsWith requires Error false to be the reply's first member.
                Assert.StartsWith("{\"Error\":false", G12Client.Post(client, Actions + "approvehublink", "id", id));
                Assert.DoesNotContain("OT hub", client.GetStringAsync("configuration/HubLinkOverview/PendingHubLinks.aspx").Result);
                Assert.Contains("<td>OT hub</td>", client.GetStringAsync("configuration/HubLinkOverview/ApprovedHubLinks.aspx").Result);

                G12Client.Post(client, Actions + "removehublink", "id", id);
                Assert.DoesNotContain("OT hub", client.GetStringAsync("configuration/HubLinkOverview/ApprovedHubLinks.aspx").Result);
                // The removed id is posted again, so the handler must report the row as gone.
                Assert.Contains("\"Emsg\":\"The hub link doesn't exist (anymore).\"", G12Client.Post(client, Actions + "approvehublink", "id", id));
            }
        }
    }
}

/*
 * Runs the user pages actions endpoint through a user action and an allowed administrator. Each is
 * added by a form post, read back by its highest id, edited, listed and deleted. The final count
 * over tsysadmins and tsysuseractions together must be 0. So both tables may hold only what this
 * test added, and both deletes must have taken effect.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12UserPagesTests
    {
        private const string Actions = "configuration/UserPages/UserpagesActions.aspx";
        private readonly WebConsole site;

        public G12UserPagesTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_user_action_and_an_allowed_administrator_are_added_edited_listed_and_deleted()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // Enabled is posted as on, the way a checked box is sent.
                G12Client.Post(client, Actions + "?action=adduseraction", "__VIEWSTATE", "", "Description", "Mail", "aAction", "mailto:{email}", "Icon", "action.gif", "Sortorder", "1", "Enabled", "on");
                string action = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(ActionID) FROM tsysuseractions"));
                // The in-place edit posts the row's other cells, with the new description as
                // value.
                G12Client.Post(client, Actions, "action", "editTsysuseractions", "actionid", action, "aAction", "mailto:{email}", "Sortorder", "1", "value", "Send mail");
                Assert.Contains("axis=\"Description\">Send mail</td>", client.GetStringAsync("Configuration/UserPages/Default.aspx").Result);

                // id=0 adds a new administrator; a real id opens and saves that administrator
                // instead, as the next posts do.
                G12Client.Post(client, Actions + "?action=actallowedadminadd&id=0", "__VIEWSTATE", "", "Domain", "CORP", "AdminName", "admin1");
                // An empty AdminName is refused, so the MAX(ID) read below still finds admin1's
                // row.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "?action=actallowedadminadd&id=0", "__VIEWSTATE", "", "Domain", "CORP", "AdminName", ""));
                string admin = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(ID) FROM tsysadmins"));
                Assert.Contains("value=\"admin1\"", client.GetStringAsync(Actions + "?action=actallowedadminadd&id=" + admin).Result);
                G12Client.Post(client, Actions + "?action=actallowedadminadd&id=" + admin, "__VIEWSTATE", "", "Domain", "CORP", "AdminName", "admin2");
                // The dom filter takes part of a domain: CO finds the CORP administrator, XY finds
                // none.
                Assert.Contains(">admin2<", client.GetStringAsync(Actions + "?action=getallowedadmins&dom=CO").Result);
                Assert.DoesNotContain(">admin2<", client.GetStringAsync(Actions + "?action=getallowedadmins&dom=XY").Result);

                G12Client.Post(client, Actions + "?action=deladmin&id=" + admin);
                G12Client.Post(client, Actions, "action", "deltsysuseractions", "actionid", action);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT (SELECT COUNT(*) FROM tsysadmins) + (SELECT COUNT(*) FROM tsysuseractions)")));
            }
        }
    }
}

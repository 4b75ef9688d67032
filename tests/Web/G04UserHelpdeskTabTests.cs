/*
 * Checks the helpdesk tab on the user page, found by user domain and name or by e-mail. It runs
 * against a user and two tickets inserted straight into the database under the domain g04tab. The
 * tickets and the user are deleted in finally, so they are removed even when an assertion fails.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>User/Tabs/Helpdesk/General.aspx (G04, inside Dialog.Master): a user's helpdesk data and tickets on the user page.</summary>
    [Collection("Web")]
    public class G04UserHelpdeskTabTests
    {
        private const string Tab = "User/Tabs/Helpdesk/General.aspx?userdomain=g04tab&username=";
        private readonly WebConsole site;

        public G04UserHelpdeskTabTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_tab_shows_a_helpdesk_users_data_and_tickets_to_an_agent_and_offers_to_make_one_when_editing()
        {
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name, company, email) VALUES ('jane', 'g04tab', 'Jane Tab', 'Tab Ltd', 'jane@tab.example')");
            // The user is found by the test's own domain, so the id is that of the row just
            // inserted.
            int user = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE userdomain = 'g04tab'"));
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], fromuserid) VALUES (1, 'Tab printer jam', GETDATE(), @p0)", user);
            // The second ticket is flagged as spam; the tab must list the first ticket, leave this
            // one out, and contain "(1)".
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, [date], fromuserid, spam) VALUES (1, 'Tab spam offer', GETDATE(), @p0, 1)", user);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    string tab = client.GetStringAsync(Tab + "jane").Result;
                    Assert.Contains("Jane Tab", tab);
                    Assert.Contains("Tab Ltd", tab);
                    Assert.Contains(">Tab printer jam</a>", tab);
                    Assert.DoesNotContain("Tab spam offer", tab);
                    Assert.Contains("(1)", tab);
                    // With edit=1, the company is shown in an input holding Tab Ltd.
                    Assert.Contains("value=\"Tab Ltd\"", client.GetStringAsync(Tab + "jane&edit=1").Result);
                    // by e-mail, in lower case, as the user page asks for a user that has no name and domain
                    Assert.Contains("Jane Tab", client.GetStringAsync("User/Tabs/Helpdesk/General.aspx?email=jane@tab.example").Result);

                    // A name with no helpdesk user gives a not-found message, and in edit mode it
                    // offers the makehduser control instead.
                    Assert.Contains("No helpdesk user information found.", client.GetStringAsync(Tab + "nobody").Result);
                    Assert.Contains("id=\"makehduser\"", client.GetStringAsync(Tab + "nobody&edit=1").Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE fromuserid = @p0", user);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE userid = @p0", user);
            }
        }
    }
}

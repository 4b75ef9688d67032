/*
 * Exercises hoverasset.aspx. For assets its comp argument is a bare asset id; for other cards it
 * is a kind prefix and a key joined by "||", sent URL-encoded as %7C%7C. Each test seeds rows,
 * signs in as admin and matches fragments of the returned card, and a key with no row yields a
 * reply without the hvr element. Seeded rows other than assets are deleted in finally blocks, so a
 * failed assertion does not leave them behind. CredentialCheck.aspx answers a bare code, or a JSON
 * reply when type=firstrun.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The hover card of the pages' popups (hoverasset.aspx: assets, users, tickets, events) and the credential check (CredentialCheck.aspx).</summary>
    [Collection("Web")]
    public class G01ReportsHoverTests
    {
        private readonly WebConsole site;

        public G01ReportsHoverTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_assets_and_a_helpdesk_users_hover_card_show_their_rows()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, Description) VALUES ('HOVER-PC', 'HOVER-PC', -1, '10.9.8.7', 'hover <desc>')");
            // Both ids are read back by name with MAX, which takes the rows just inserted; they
            // are used in the requests, and uid also in the cleanup.
            object id = Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets WHERE AssetName = 'HOVER-PC'");
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name, email) VALUES ('hoverer', 'hovdom', 'Hover User', 'hover@example.com')");
            object uid = Sql.Scalar(site.Database, "SELECT MAX(userid) FROM htblusers WHERE username = 'hoverer'");
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string card = client.GetStringAsync("hoverasset.aspx?comp=" + id).Result;
                    Assert.Contains("asset.aspx?AssetID=" + id + "\">HOVER-PC</a>", card);
                    // Carriage returns are stripped so that the expected newline and indentation
                    // between the label cell and the value cell match whichever line endings the
                    // page emits.
                    Assert.Contains("<strong>IP address:</strong>&nbsp;</td>\n            <td>10.9.8.7</td>", card.Replace("\r", ""));
                    // The description's angle brackets come back HTML-encoded.
                    Assert.Contains("hover &lt;desc&gt;", card);
                    Assert.DoesNotContain("Serial number", card); // a row without a value is left out
                    // %7C%7C decodes to "||", so comp reads hdu||<userid> and asks for a helpdesk
                    // user's card.
                    string user = client.GetStringAsync("hoverasset.aspx?comp=hdu%7C%7C" + uid).Result;
                    Assert.Contains("hduser.aspx?uid=" + uid + "\">Hover User</a>", user);
                    Assert.Contains("hover@example.com", user);
                    // A key that is not a user id yields a reply without the card's hvr element
                    // rather than an error.
                    Assert.DoesNotContain("id=\"hvr\"", client.GetStringAsync("hoverasset.aspx?comp=hdu%7C%7Cnone").Result);
                }
            }
            finally
            {
                // Only the user is removed; the HOVER-PC asset stays.
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE userid = @p0", uid);
            }
        }

        [Fact]
        public void A_tickets_an_entra_users_and_a_calendar_events_hover_card_show_their_rows()
        {
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name) VALUES ('hovsender', 'hovdom', 'Hover Sender')");
            object uid = Sql.Scalar(site.Database, "SELECT MAX(userid) FROM htblusers WHERE username = 'hovsender'");
            // The state id is the lowest one named Open, so the card is expected to show "Open";
            // fromuserid links the ticket to the sender inserted above.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, fromuserid, [date]) SELECT MIN(ticketstateid), 'Printer <jam>', @p0, '2026-03-04 05:06:00' FROM htblticketstates WHERE statename = 'Open'", uid);
            object tid = Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket WHERE fromuserid = @p0", uid);
            Sql.Execute(site.Database, "INSERT INTO tblAzureAdUser (UserPrincipalName, DisplayName, JobTitle, Mail) VALUES ('hov@corp.example', 'Hover Entra', 'Tester', 'hov.mail@corp.example')");
            Sql.Execute(site.Database, "INSERT INTO htblschedule (title, [date], enddate, typeid) VALUES ('Hover meeting', '2026-03-05 09:00:00', '2026-03-05 10:00:00', 1)");
            object eid = Sql.Scalar(site.Database, "SELECT MAX(scheduleid) FROM htblschedule WHERE title = 'Hover meeting'");
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string ticket = client.GetStringAsync("hoverasset.aspx?comp=hdi%7C%7C" + tid).Result;
                    // The link text is "#<ticketid>: <subject>", with the subject's brackets
                    // HTML-encoded.
                    Assert.Contains("helpdesk/ticket.aspx?tid=" + tid + "\">#" + tid + ": Printer &lt;jam&gt;</a>", ticket);
                    Assert.Contains("<td>Hover Sender</td>", ticket);
                    Assert.Contains("<td>Open</td>", ticket);
                    // No agent is set on the ticket, so the card leaves out the Agent row.
                    Assert.DoesNotContain("Agent", ticket);
                    string user = client.GetStringAsync("hoverasset.aspx?comp=upn%7C%7Chov%2540corp.example").Result; // a rel of upn||hov%40corp.example, as the script sends it
                    // The decoded key keeps its %40, and the card puts it into the user.aspx link
                    // unchanged.
                    Assert.Contains("user.aspx?upn=hov%40corp.example\">Hover Entra</a>", user);
                    Assert.Contains("hov.mail@corp.example", user);
                    string ev = client.GetStringAsync("hoverasset.aspx?comp=cal%7C%7C" + eid).Result;
                    Assert.Contains("Calendar/Default.aspx?eid=" + eid + "\">Hover meeting</a>", ev);
                    Assert.Contains("<strong>End:</strong>", ev);
                    // Flagging the event as deleted, without removing the row, is enough for the
                    // card to stop showing it.
                    Sql.Execute(site.Database, "UPDATE htblschedule SET deleted = 1 WHERE scheduleid = @p0", eid);
                    Assert.DoesNotContain("id=\"hvr\"", client.GetStringAsync("hoverasset.aspx?comp=cal%7C%7C" + eid).Result);
                }
            }
            finally
            {
                // Tickets are deleted before their sender, because they point at that user through
                // fromuserid.
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE fromuserid = @p0", uid);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE userid = @p0", uid);
                Sql.Execute(site.Database, "DELETE FROM tblAzureAdUser WHERE UserPrincipalName = 'hov@corp.example'");
                Sql.Execute(site.Database, "DELETE FROM htblschedule WHERE scheduleid = @p0", eid);
            }
        }

        [Fact]
        public void A_credential_is_checked_against_its_domain_and_an_empty_user_is_refused()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The plain form answers with a bare code, and an empty username gets 0.
                Assert.Equal("0", client.GetStringAsync("CredentialCheck.aspx?Username=&Password=x").Result.Trim());
                // no directory answers on this machine: the domain is not reached
                Assert.Equal("3", client.GetStringAsync("CredentialCheck.aspx?Username=127.0.0.1%5Cadmin&Password=x").Result.Trim());
                // type=firstrun switches the reply to JSON; %40 decodes to "@", and the user name
                // comes back inside a nested array next to an Emsg of 2.
                string firstrun = client.GetStringAsync("CredentialCheck.aspx?type=firstrun&Username=admin%40corp.example&Password=x").Result;
                Assert.Contains("\"Emsg\":\"2\"", firstrun);
                Assert.Contains("[\"admin@corp.example\"]]", firstrun);
                // With no username, the firstrun reply starts with a message asking for one
                // instead of a code.
                Assert.Contains("[[\"Please enter a username.\"],", client.GetStringAsync("CredentialCheck.aspx?type=firstrun&Username=&Password=x").Result);
            }
        }
    }
}

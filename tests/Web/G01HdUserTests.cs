/*
 * Seeds one helpdesk user and one ticket sent by that user, reads the user's page as admin, and
 * expects every seeded detail and the ticket subject on it. The finally block deletes the ticket
 * before the user it points to, and it runs even when an assert fails.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>A helpdesk user's page (hduser.aspx): his details and the tickets he sent.</summary>
    [Collection("Web")]
    public class G01HdUserTests
    {
        private readonly WebConsole site;

        public G01HdUserTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_helpdesk_user_shows_his_details_and_his_tickets()
        {
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name, email, info, fax, description) VALUES ('', '', 'Hilda G01', 'hilda@corp.example', 'Prefers phone', '555-0101', 'Office manager')");
            int user = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(userid) FROM htblusers"));
            // The apostrophe in the subject is doubled for SQL, and the page must show it
            // HTML-encoded as &#39;.
            Sql.Execute(site.Database, "INSERT INTO htblticket (ticketstateid, subject, description, [date], fromuserid) VALUES (2, 'Hilda''s printer', 'x', @p1, @p0)", user, DateTime.Now);
            int ticket = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string page = client.GetStringAsync("hduser.aspx?uid=" + user).Result;
                    // Each seeded detail, and the ticket subject, must appear in the page's
                    // markup.
                    foreach (string value in new[] { "Hilda G01", "Prefers phone", "555-0101", "Office manager", "hilda@corp.example", "Hilda&#39;s printer" })
                        Assert.Contains(value, page);
                    Assert.Contains("id=\"master_Head\"", page);   // inside main.master
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE ticketid = @p0", ticket);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE userid = @p0", user);
            }
        }
    }
}

/*
 * Checks the Exchange and Office365 user tabs and the Office365 group and licence reports that
 * those tabs link to. Each test writes its rows straight into the database through Sql, reads back
 * the generated id, and fetches pages through an admin HttpClient. Its finally block deletes those
 * rows even when an assertion fails. xUnit passes in the WebConsole fixture shared by the "Web"
 * collection and runs that collection's tests one at a time, so a MAX(id) read right after an
 * insert finds the row just added.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>User/Tabs/Exchange/ and User/Tabs/Office365/ (G09): a user's Exchange and Microsoft 365 tabs, behind the licence.</summary>
    [Collection("Web")]
    public class G09UserMailTabsTests
    {
        private readonly WebConsole site;

        public G09UserMailTabsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_users_exchange_tab_shows_the_licence_notice()
        {
            // The -9 server asset id and the licence text only fill the mailbox row. The test
            // needs just its generated MailboxID.
            Sql.Execute(site.Database, "INSERT INTO tblExchangeMailbox (ServerAssetID, Mailbox, Domain, License, IsGroup) VALUES (-9, 'ann.g09', 'contoso.example', 'Standard CAL', 0)");
            int mailbox = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(MailboxID) FROM tblExchangeMailbox"));
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    // GetStringAsync throws on a non-success status, so a server error on the tab
                    // fails the test here. The id goes in as userId, and the page must carry it
                    // back in a data-parent-id of the form "4-<id>".
                    string tab = client.GetStringAsync("User/Tabs/Exchange/General.aspx?userId=" + mailbox).Result;
                    Assert.Contains("data-parent-id=\"4-" + mailbox + "\"", tab);
                    Assert.Contains("because of your license type", tab);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblExchangeMailbox WHERE MailboxID = @p0", mailbox);
            }
        }

        [Fact]
        public void A_users_microsoft_365_tab_shows_the_licence_notice_and_its_group_and_licence_reports_list_their_users()
        {
            Sql.Execute(site.Database, "INSERT INTO tblO365User (TenantId, DisplayName, UserPrincipalName) VALUES ('6f1d2c3b-0000-4000-8000-000000000365', 'Ann G09', 'ann.g09@contoso.example')");
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    // %40 is the escaped '@' of the user principal name by which the tab finds the
                    // user.
                    string tab = client.GetStringAsync("User/Tabs/Office365/General.aspx?upn=ann.g09%40contoso.example").Result;
                    Assert.Contains("Microsoft 365 Information", tab);
                    Assert.Contains("because of your license type", tab);
                    // the reports that its group and licence links open: the members, the licensed users
                    object user = Sql.Scalar(site.Database, "SELECT O365UserId FROM tblO365User WHERE UserPrincipalName = 'ann.g09@contoso.example'");
                    // The O365UserId read above is passed as @p0 so that both link rows point at
                    // the same user. Group 9365 and licence 9366 are ids used only by this test.
                    Sql.Execute(site.Database, "INSERT INTO tblO365GroupMember (O365GroupId, O365UserId) VALUES (9365, @p0)", user);
                    Sql.Execute(site.Database, "INSERT INTO tblO365UserLicense (O365LicenseId, O365UserId) VALUES (9366, @p0)", user);
                    // Report parameters go in the query as "@name=value". Each JSON row starts
                    // with the display name and then the UPN.
                    Assert.Contains("[\"Ann G09\",\"ann.g09@contoso.example\"", client.GetStringAsync("ReportJson.aspx?det=web50Office365Group&@groupid=9365").Result);
                    Assert.Contains("[\"Ann G09\",\"ann.g09@contoso.example\"", client.GetStringAsync("ReportJson.aspx?det=web50Office365LicenseUsers&@id=9366").Result);
                    // The user's only licence row is 9366, so asking for licence 9365 must leave
                    // the user out. This shows that the licence report filters by its @id.
                    Assert.DoesNotContain("Ann G09", client.GetStringAsync("ReportJson.aspx?det=web50Office365LicenseUsers&@id=9365").Result);
                }
            }
            finally
            {
                // Link rows go before the user row. The first two deletes use the fixed ids, so
                // they also do no harm when the inserts never ran.
                Sql.Execute(site.Database, "DELETE FROM tblO365GroupMember WHERE O365GroupId = 9365");
                Sql.Execute(site.Database, "DELETE FROM tblO365UserLicense WHERE O365LicenseId = 9366");
                Sql.Execute(site.Database, "DELETE FROM tblO365User WHERE UserPrincipalName = 'ann.g09@contoso.example'");
            }
        }
    }
}

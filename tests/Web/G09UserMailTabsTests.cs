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
            Sql.Execute(site.Database, "INSERT INTO tblExchangeMailbox (ServerAssetID, Mailbox, Domain, License, IsGroup) VALUES (-9, 'ann.g09', 'contoso.example', 'Standard CAL', 0)");
            int mailbox = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(MailboxID) FROM tblExchangeMailbox"));
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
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
        public void A_users_microsoft_365_tab_shows_the_licence_notice()
        {
            Sql.Execute(site.Database, "INSERT INTO tblO365User (TenantId, DisplayName, UserPrincipalName) VALUES ('6f1d2c3b-0000-4000-8000-000000000365', 'Ann G09', 'ann.g09@contoso.example')");
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    string tab = client.GetStringAsync("User/Tabs/Office365/General.aspx?upn=ann.g09%40contoso.example").Result;
                    Assert.Contains("Microsoft 365 Information", tab);
                    Assert.Contains("because of your license type", tab);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblO365User WHERE UserPrincipalName = 'ann.g09@contoso.example'");
            }
        }
    }
}

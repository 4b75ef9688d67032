/*
 * Checks the Entra ID user tabs against rows written straight into tblAzureAdUser. One fact shows
 * a disabled user's audit tab linking the report of users by enabled state, and that report
 * listing the user. Another writes a manager and a user whose ManagerId holds the manager's key,
 * then checks the organization, address, audit, phones and general tabs and the manager's
 * subordinates list. The last stores one timestamp, switches the date format through
 * usersettings.aspx and finds it in three tabs. Rows, and the date setting, are reset after each
 * test.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>User/Tabs/AzureAd/ (G09): an Entra ID (Azure AD) user's tabs, its manager and its direct reports.</summary>
    [Collection("Web")]
    public class G09UserAzureAdTests
    {
        /// <summary>
        /// Shared site from the "Web" collection; its Database is written and cleaned directly.
        /// </summary>
        private readonly WebConsole site;

        public G09UserAzureAdTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_users_state_links_the_report_of_the_users_in_that_state()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAzureAdUser (UserPrincipalName, DisplayName, AccountEnabled) VALUES ('off.g09@contoso.example', 'Off G09', 0)");
            using (HttpClient client = G12Client.Admin(site))
            {
                // The audit tab of a user with AccountEnabled 0 links the enabled-state report
                // titled Disabled.
                Assert.Contains("web50GetAzureAdUsersByIsEnabled&title=Disabled", client.GetStringAsync("User/Tabs/AzureAd/Audit.aspx?upn=off.g09%40contoso.example").Result);
                // The report's @enabled=0 filter must list the disabled user and leave out the
                // other test address.
                string report = client.GetStringAsync("ReportJson.aspx?det=web50GetAzureAdUsersByIsEnabled&top=250&page=1&@enabled=0").Result;
                Assert.Contains("off.g09@contoso.example", report);
                Assert.DoesNotContain("ann.g09@contoso.example", report);
            }
            Sql.Execute(site.Database, "DELETE FROM tblAzureAdUser WHERE UserPrincipalName = 'off.g09@contoso.example'");
        }

        [Fact]
        public void An_azure_ad_user_shows_its_tabs_manager_and_reports()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAzureAdUser (UserPrincipalName, DisplayName, CompanyName) VALUES ('chief.g09@contoso.example', 'Chief G09', 'Contoso G09')");
            // The manager is written first and its new Id read back as the table's largest Id, to
            // be bound as ManagerId below.
            int chief = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(Id) FROM tblAzureAdUser"));
            Sql.Execute(site.Database, @"INSERT INTO tblAzureAdUser (UserPrincipalName, DisplayName, CompanyName, City, BusinessPhones, ManagerId)
                VALUES ('ann.g09@contoso.example', 'Ann G09', 'Contoso G09', 'Gotham G09', '+1 555 0101,+1 555 0102', @p0)", chief);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    const string q = "?upn=ann.g09%40contoso.example";
                    string organization = client.GetStringAsync("User/Tabs/AzureAd/Organization.aspx" + q).Result;
                    Assert.Contains("Contoso G09", organization);
                    // The organization tab resolves ManagerId to the manager's display name.
                    Assert.Contains("Chief G09", organization);
                    Assert.Contains("Gotham G09", client.GetStringAsync("User/Tabs/AzureAd/Address.aspx" + q).Result);
                    // This user's row sets no AccountEnabled value, and its audit tab must still
                    // read as enabled.
                    Assert.Contains("Enabled in Microsoft Entra ID", client.GetStringAsync("User/Tabs/AzureAd/Audit.aspx" + q).Result);
                    // BusinessPhones holds two numbers separated by a comma; the second must
                    // appear, so the tab shows more than the first.
                    Assert.Contains("+1 555 0102", client.GetStringAsync("User/Tabs/AzureAd/Phones.aspx" + q).Result);
                    // the general tab is behind the licence
                    Assert.Contains("because of your license type", client.GetStringAsync("User/Tabs/AzureAd/General.aspx" + q).Result);
                    // The manager's subordinates list finds the user whose ManagerId points at the
                    // manager.
                    Assert.Contains("Ann G09", client.GetStringAsync("User/Tabs/SubPages/Subordinates.aspx?upn=chief.g09%40contoso.example").Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblAzureAdUser WHERE UserPrincipalName IN ('ann.g09@contoso.example', 'chief.g09@contoso.example')");
            }
        }

        [Fact]
        public void The_address_audit_and_organization_tabs_show_dates_in_the_users_format()
        {
            // Binding the single value @p0 twice gives LastSeen and LastLogon the same timestamp.
            Sql.Execute(site.Database, "INSERT INTO tblAzureAdUser (UserPrincipalName, LastSeen, LastLogon) VALUES ('dora.g09@contoso.example', @p0, @p0)", new DateTime(2026, 3, 4, 5, 6, 7));
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    // The setting is changed through the site's own action, so each tab must read
                    // the user's chosen format.
                    Assert.Contains("\"Error\":false", G12Client.Post(client, "usersettings.aspx?action=datelang", "dateformat", "3"));   // yyyy-MM-dd
                    foreach (string tab in new[] { "Address", "Audit", "Organization" })
                        Assert.Contains("2026-03-04 05:06:07", client.GetStringAsync("User/Tabs/AzureAd/" + tab + ".aspx?upn=dora.g09%40contoso.example").Result);
                }
            }
            finally
            {
                // Resets the date format on every row of htblusers, since the UPDATE has no WHERE
                // clause, so later tests see the dd/MM/yyyy format.
                Sql.Execute(site.Database, "UPDATE htblusers SET dateformat = 'dd/MM/yyyy'");
                Sql.Execute(site.Database, "DELETE FROM tblAzureAdUser WHERE UserPrincipalName = 'dora.g09@contoso.example'");
            }
        }
    }
}

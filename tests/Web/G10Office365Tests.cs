/*
 * Checks the Microsoft 365 organization page and its delete action against rows the test writes
 * straight into site.Database. One organization, one user and one domain are seeded under the same
 * tenant id. The page is then read without and with that id, and the DeleteOrganization action
 * must remove all three rows; a finally block clears whatever is left for the tenant.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The Microsoft 365 organization page inside Software.master (G10) and its actions page.</summary>
    [Collection("Web")]
    public class G10Office365Tests
    {
        /// <summary>
        /// Fixed tenant id shared by the seeded rows, the query strings and the cleanup, so every
        /// statement touches only this test's rows.
        /// </summary>
        private const string Tenant = "0a10a10a-0000-4000-8000-000000000365";
        private readonly WebConsole site;

        public G10Office365Tests(WebConsole site)
        {
            this.site = site;
        }

        private static string Get(HttpClient client, string url)
        {
            HttpResponseMessage response = client.GetAsync(url).Result;
            // Blocks on the request and fails the test on any status other than 200, naming the
            // URL and the status in the message.
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void An_organization_opens_behind_the_license_check_and_is_removed_with_its_users_and_domains()
        {
            Sql.Execute(site.Database, "INSERT INTO tblO365Organization (TenantId, Displayname, City, LastScan) VALUES (@p0, 'G10 Tenant', 'Ghent', GETDATE())", Tenant);
            Sql.Execute(site.Database, "INSERT INTO tblO365User (TenantId, DisplayName, UserPrincipalName, IsLicensed, IsAdministrator) VALUES (@p0, 'G10 Admin', 'admin@g10.test', 1, 1)", Tenant);
            Sql.Execute(site.Database, "INSERT INTO tblO365Domain (TenantId, DomainName, IsDefault) VALUES (@p0, 'g10.test', 1)", Tenant);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // Without the tenantid parameter the page must still answer 200, because Get
                    // requires it, and show a message instead.
                    Assert.Contains("Missing Tenant ID.", Get(client, "Software/OrganizationOffice365.aspx"));
                    string page = Get(client, "Software/OrganizationOffice365.aspx?tenantid=" + Tenant);
                    Assert.Contains("Microsoft 365 - G10 Tenant", page);
                    // With the id the tenant's name is in the heading, yet the page reports its
                    // features as disabled.
                    Assert.Contains("Features disabled", page);

                    page = Get(client, "Software/OrganizationOffice365Actions.aspx?action=DeleteOrganization&tenantId=" + Tenant);
                    Assert.Contains("\"Error\":false", page);
                    Assert.Null(Sql.Scalar(site.Database, "SELECT Displayname FROM tblO365Organization WHERE TenantId = @p0", Tenant));
                    Assert.Null(Sql.Scalar(site.Database, "SELECT DisplayName FROM tblO365User WHERE TenantId = @p0", Tenant));
                    Assert.Null(Sql.Scalar(site.Database, "SELECT DomainName FROM tblO365Domain WHERE TenantId = @p0", Tenant));
                }
            }
            finally
            {
                // Runs even when an assertion fails; where the action already removed the rows,
                // these deletes match nothing.
                Sql.Execute(site.Database, "DELETE FROM tblO365User WHERE TenantId = @p0", Tenant);
                Sql.Execute(site.Database, "DELETE FROM tblO365Domain WHERE TenantId = @p0", Tenant);
                Sql.Execute(site.Database, "DELETE FROM tblO365Organization WHERE TenantId = @p0", Tenant);
            }
        }
    }
}

/*
 * Seeds one Azure AD scanning target with a tenant, a group, two users and one device straight
 * into the database. It then reads the users, devices and user-departments widgets as an admin and
 * checks their counts in the visible text. Insert gives back each new row's id, and those ids link
 * the group, users and device to the target and to the group memberships. The finally block
 * removes all the seeded rows whether or not the assertions pass.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets that count a tenant's Azure AD users and devices by group, company and department.</summary>
    [Collection("Web")]
    public class G11AzureAdWidgetsTests
    {
        private readonly WebConsole site;

        public G11AzureAdWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Runs the insert, then returns the table's highest Id, read as the new row's id.
        /// </summary>
        private int Insert(string sql, string table, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(Id) FROM " + table));
        }

        private static string Text(string page)
        {
            // Drops script blocks even across lines (Singleline), turns each tag and each &nbsp;
            // into a space, then collapses whitespace. This lets the asserted phrases match text
            // that spans several elements.
            return Regex.Replace(Regex.Replace(Regex.Replace(page, "<script.*?</script>", "", RegexOptions.Singleline), "<[^>]*>|&nbsp;", " "), "\\s+", " ");
        }

        [Fact]
        public void The_azure_ad_widgets_count_each_tenants_users_and_devices_by_group_company_and_department()
        {
            int target = Insert("INSERT INTO tsysAzureAdScanningTargets (Name) VALUES ('G11 tenant target')", "tsysAzureAdScanningTargets");
            Guid tenant = Guid.NewGuid();
            Sql.Execute(site.Database, "INSERT INTO tblAzureAdTenant (TenantId, Name, DefaultUpnSuffix, AzureAdScanningTargetId) VALUES (@p0, 'G11 Tenant', 'g11.example', @p1)", tenant, target);
            int group = Insert("INSERT INTO tblAzureAdGroup (AzureAdScanningTargetId, Name) VALUES (@p0, 'G11 Sales')", "tblAzureAdGroup", target);
            // An enabled user in company G11 Corp and department Sales, added to G11 Sales below.
            int ann = Insert("INSERT INTO tblAzureAdUser (UserPrincipalName, AzureAdScanningTargetId, AccountEnabled, CompanyName, Department) VALUES ('ann@g11.example', @p0, 1, 'G11 Corp', 'Sales')", "tblAzureAdUser", target);
            // A disabled user with no group and no department. This user alone yields the (No
            // group) 0/1 and (Blank department) 0/1 counts.
            Insert("INSERT INTO tblAzureAdUser (UserPrincipalName, AzureAdScanningTargetId, AccountEnabled, CompanyName) VALUES ('bob@g11.example', @p0, 0, 'G11 Corp')", "tblAzureAdUser", target);
            // An enabled device, also added to G11 Sales, which gives the devices widget its 1/1.
            int device = Insert("INSERT INTO tblAzureAdDevice (AssetId, AzureAdScanningTargetId, AccountEnabled) VALUES (-31, @p0, 1)", "tblAzureAdDevice", target);
            Sql.Execute(site.Database, "INSERT INTO tblAzureAdGroupMember (AzureAdGroupId, AzureAdUserId) VALUES (@p0, @p1)", group, ann);
            Sql.Execute(site.Database, "INSERT INTO tblAzureAdGroupMember (AzureAdGroupId, AzureAdDeviceId) VALUES (@p0, @p1)", group, device);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string users = Text(client.GetStringAsync("Widgets/AzureAdUsers.aspx?TabControlID=1").Result);
                    Assert.Contains("G11 Tenant - " + tenant, users);
                    // Counts read enabled/total. The disabled user alone without a group gives
                    // 0/1, and the enabled user alone in G11 Sales gives 1/1.
                    Assert.Contains("(No group) (0/1 enabled) G11 Sales (1/1 enabled)", users);
                    Assert.Contains("G11 Sales (1/1 enabled)", Text(client.GetStringAsync("Widgets/AzureAdDevices.aspx?TabControlID=1").Result));
                    string departments = Text(client.GetStringAsync("Widgets/AzureAdUserDepartments.aspx?TabControlID=1").Result);
                    // Both users belong to the tenant's target and one is enabled, hence 1/2.
                    // Their shared company on the next line gets 1/2 the same way, split into
                    // blank department 0/1 and Sales 1/1.
                    Assert.Contains("G11 Tenant - " + tenant + " (1/2 enabled)", departments);
                    Assert.Contains("G11 Corp (1/2 enabled) (Blank department) (0/1 enabled) Sales (1/1 enabled)", departments);
                }
            }
            finally
            {
                // Rows that refer to others go first: memberships, then devices and users, then
                // the group, the tenant and last the target they all point to.
                Sql.Execute(site.Database, "DELETE FROM tblAzureAdGroupMember WHERE AzureAdGroupId = @p0", group);
                Sql.Execute(site.Database, "DELETE FROM tblAzureAdDevice WHERE AzureAdScanningTargetId = @p0", target);
                Sql.Execute(site.Database, "DELETE FROM tblAzureAdUser WHERE AzureAdScanningTargetId = @p0", target);
                Sql.Execute(site.Database, "DELETE FROM tblAzureAdGroup WHERE AzureAdScanningTargetId = @p0", target);
                Sql.Execute(site.Database, "DELETE FROM tblAzureAdTenant WHERE AzureAdScanningTargetId = @p0", target);
                Sql.Execute(site.Database, "DELETE FROM tsysAzureAdScanningTargets WHERE Id = @p0", target);
            }
        }
    }
}

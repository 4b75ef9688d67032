/*
 * Inserts assets, an operating system, a chassis row and directory objects, then reads the
 * inventory widgets as the admin. It checks their counts, the report behind each entry and the OU
 * trees in the returned pages. Asset and Directory write the rows a test needs, and Text fetches a
 * widget with a fixed TabControlID of 1 and reduces it to text. Only the OU test removes its rows,
 * in a finally block, by their domain; the asset rows stay.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The widgets that count the scanned assets, directory computers and users of the database.</summary>
    [Collection("Web")]
    public class G11InventoryWidgetsTests
    {
        private readonly WebConsole site;

        public G11InventoryWidgetsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Writes one asset that uses the given name as both unique key and name, with a fixed
        /// domain, scan server, OS version, user and a last-seen time of now. It reads the id back
        /// as the largest AssetID, then attaches vendor and model in tblAssetCustom. The id is
        /// returned so further rows, such as the enclosure, can be tied to it.
        /// </summary>
        private int Asset(string name, int type, string vendor, string model, string os)
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, Scanserver, OScode, Version, Lastseen, Username, Userdomain) VALUES (@p0, @p0, @p1, 'G11DOM', 'G11SCAN', @p2, '22H2', GETDATE(), 'g11user', 'G11DOM')", name, type, os);
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, Manufacturer, Model, State) VALUES (@p0, @p1, @p2, 1)", id, vendor, model);
            return id;
        }

        /// <summary>
        /// Writes a directory object of domain g11.local, then its user row when table is
        /// "tblADusers" and a computer row for any other value. Ou is the distinguished name the OU
        /// widgets split into a tree, and enabled feeds their enabled counts. The UNION with 0
        /// makes the id 1 when all three tables are empty, where MAX alone would give NULL.
        /// </summary>
        private void Directory(string table, string name, string ou, bool enabled)
        {
            // an id that no user or computer row of another test holds, as these may outlive their object rows
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ID) + 1 FROM (SELECT MAX(ADObjectID) AS ID FROM tblADObjects UNION ALL SELECT MAX(ADObjectID) FROM tblADusers UNION ALL SELECT MAX(ADObjectID) FROM tblADComputers UNION ALL SELECT 0) AS ids"));
            Sql.Execute(site.Database, "INSERT INTO tblADObjects (ADObjectID, sAMAccountName, Domain) VALUES (@p0, @p1, 'g11.local')", id, name);
            if (table == "tblADusers")
                Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname, Company, Department, OU, IsEnabled) VALUES (@p0, @p1, 'G11DOM', 'G11 User', 'G11 Company', 'G11 Sales', @p2, @p3)", id, name, ou, enabled);
            else
                Sql.Execute(site.Database, "INSERT INTO tblADComputers (ADObjectID, OU, IsEnabled) VALUES (@p0, @p1, @p2)", id, ou, enabled);
        }

        /// <summary>
        /// Appends ?TabControlID=1 itself and, unlike the other helpers, keeps style blocks. Tags
        /// and &amp;nbsp; still become spaces, and whitespace runs become one space.
        /// </summary>
        private static string Text(HttpClient client, string url)
        {
            string page = client.GetStringAsync(url + "?TabControlID=1").Result;
            return Regex.Replace(Regex.Replace(Regex.Replace(page, "<script.*?</script>", "", RegexOptions.Singleline), "<[^>]*>|&nbsp;", " "), "\\s+", " ");
        }

        [Fact]
        public void The_overview_widgets_count_the_stored_assets_by_type_vendor_model_os_chassis_and_server()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysOS (OScode, OSname, Image) VALUES ('g11os', 'G11 OS', 'g11.png')");
            // Two assets of the same vendor and OS with different models. Only the first gets an
            // enclosure row, so the chassis widget is expected to count one Desktop.
            int desktop = Asset("G11PC1", -1, "G11Vendor", "G11Model A", "g11os");
            Asset("G11PC2", -1, "G11Vendor", "G11Model B", "g11os");
            Sql.Execute(site.Database, "INSERT INTO tblSystemEnclosure (AssetID, ChassisTypes) VALUES (@p0, 3)", desktop);
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                // Only checks that a number follows the "Windows" entry, since that count covers
                // every matching asset in the database, not just these two.
                Assert.Matches("Windows (\\d+) ", Text(client, "Widgets/AssetOverview.aspx"));
                Assert.Contains(" G11Vendor 2 ", Text(client, "Widgets/ManufacturerOverview.aspx"));
                Assert.Contains(" G11Vendor (2) G11Model A (1) G11Model B (1) ", Text(client, "widgets/compmodel.aspx"));
                Assert.Contains(" G11 OS 2 ", Text(client, "Widgets/OSOverview.aspx"));
                Assert.Contains("G11 OS : 2", Text(client, "widgets/windowsos.aspx"));
                Assert.Contains("G11 OS (22H2) : 2", Text(client, "Widgets/Windows10OS.aspx"));
                Assert.Contains(" Desktop : 1 ", Text(client, "Widgets/ChassisOverview.aspx"));
                Assert.Contains(" G11SCAN 2 ", Text(client, "Widgets/ScanserverAssetsOverview.aspx"));
                Assert.Contains(" G11DOM 0 2 ", Text(client, "widgets/domainoverview.aspx"));
                Assert.Contains(" G11PC1 ", Text(client, "LastAssets.aspx"));
                Assert.Contains("G11PC", Text(client, "widgets/lastusers.aspx"));
            }
        }

        [Fact]
        public void Each_entry_of_the_overview_widgets_opens_the_report_of_its_assets()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysOS (OScode, OSname, Image) VALUES ('g11ddos', 'G11DD OS', 'g11.png')");
            Asset("G11DD1", -1, "G11DDVendor", "G11DD Model", "g11ddos");
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string answers = "";
                // Each report link in the nine widgets is replayed against ReportJson.aspx. The
                // regex takes the name after det= and the rest up to the closing quote; that rest
                // is HTML-decoded and only parameters starting with @ are kept. For example
                // "det=abc&amp;title=T&amp;@v=1" becomes "ReportJson.aspx?det=abc&@v=1".
                foreach (string url in new[] { "Widgets/AssetOverview.aspx", "Widgets/ChassisOverview.aspx", "Widgets/ManufacturerOverview.aspx", "Widgets/OSOverview.aspx",
                    "widgets/windowsos.aspx", "Widgets/Windows10OS.aspx", "widgets/compmodel.aspx", "widgets/domainoverview.aspx", "Widgets/ScanserverAssetsOverview.aspx" })
                    foreach (Match link in Regex.Matches(client.GetStringAsync(url + "?TabControlID=1").Result, "Report/report.aspx\\?det=(\\w+)([^\"]*)\""))
                        answers += client.GetStringAsync("ReportJson.aspx?det=" + link.Groups[1].Value + string.Concat(System.Net.WebUtility.HtmlDecode(link.Groups[2].Value)
                            .Split('&').Where(p => p.StartsWith("@")).Select(p => "&" + p))).Result;
                // All answers are joined, so one failing report from any widget fails the test.
                Assert.DoesNotContain("\"Error\":true", answers);
                Assert.True(Regex.Matches(answers, ">G11DD1<").Count >= 9);   // in the report of each widget's entry that counts it
            }
        }

        [Fact]
        public void The_OU_widgets_build_each_domains_tree_from_the_distinguished_names()
        {
            // Two computers in sibling OUs under Computers, one enabled and one not, and an
            // enabled user under Staff and Sales.
            Directory("tblADComputers", "G11PC$", "CN=G11PC,OU=Desktops,OU=Computers,DC=g11,DC=local", true);
            Directory("tblADComputers", "G11LT$", "CN=G11LT,OU=Laptops,OU=Computers,DC=g11,DC=local", false);
            Directory("tblADusers", "g11jdoe", "CN=g11jdoe,OU=Sales,OU=Staff,DC=g11,DC=local", true);
            try
            {
                CheckTrees();
            }
            finally
            {
                // Computer and user rows go first, since their subquery finds them through the
                // object rows deleted last.
                Sql.Execute(site.Database, "DELETE FROM tblADComputers WHERE ADObjectID IN (SELECT ADObjectID FROM tblADObjects WHERE Domain = 'g11.local')");
                Sql.Execute(site.Database, "DELETE FROM tblADusers WHERE ADObjectID IN (SELECT ADObjectID FROM tblADObjects WHERE Domain = 'g11.local')");
                Sql.Execute(site.Database, "DELETE FROM tblADObjects WHERE Domain = 'g11.local'");
            }
        }

        private void CheckTrees()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string computers = client.GetStringAsync("Widgets/CompOUOverview.aspx?TabControlID=1").Result;
                Assert.Contains("g11.local", computers);
                // One of the two computers is enabled.
                Assert.Contains("(1/2 Enabled)", computers);
                // Computers holds Laptops and Desktops (in the order of their names); the last OU drawn ends the tree (ar3)
                Assert.Matches("Computers<div.*?Laptops<div.*?>G11LT</a> <span class=\"lg\">\\(0/1\\).*?Desktops<div.*?ar3\\.gif\" [^>]*/> <a [^>]*>G11PC</a>", computers);
                // The whole page holds exactly one ar3 arrow.
                Assert.Single(Regex.Matches(computers, "ar3\\.gif"));

                string users = Text(client, "Widgets/UserOUOverview.aspx");
                Assert.Contains("g11.local (1/1 Enabled)", users);
                // As text, the user tree reads parent OU, child OU, then the account with its
                // enabled count.
                Assert.Contains("Staff Sales g11jdoe (1/1)", users);
                // Departments are listed under their company, each with its own enabled count.
                Assert.Contains("G11 Company (1/1 Enabled) G11 Sales (1/1)", Text(client, "Widgets/UserDepartments.aspx"));
            }
        }
    }
}

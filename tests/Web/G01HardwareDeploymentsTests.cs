/*
 * Seeds one asset, a package and two deployment log rows for that asset, one successful and one
 * failed, then signs in and reads the asset's deployments page. The asserts check the count on the
 * tab, the link to the package, and that only the failed run's row is red. The finally block
 * removes the logs before the package, since they reference it; the asset row is left in place.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>AssetDeployments.aspx: an asset's deployment log (tsysPackageLogs) inside asset.master, counted on its tab.</summary>
    [Collection("Web")]
    public class G01HardwareDeploymentsTests
    {
        private readonly WebConsole site;

        public G01HardwareDeploymentsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_assets_deployments_list_its_runs_with_a_failed_one_in_red()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G01B-DEP', 'G01B-DEP', -1)");
            int pc = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tsysPackages (PackageName) VALUES ('G01B package')");
            int package = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(PackageID) FROM tsysPackages"));
            // One statement serves both runs. Its parameters set the asset, package, error code,
            // message and the Success flag.
            const string log = @"INSERT INTO tsysPackageLogs (AssetID, PackageID, TypeID, Servername, Version, Errorcode, Errormessage, Success, IsVisible, PackageScheduleID, Executor, RunMode, Added)
                VALUES (@p0, @p1, 1, 'SCAN1', '1.0', @p2, @p3, @p4, 1, 0, 'admin', 0, GETDATE())";
            Sql.Execute(site.Database, log, pc, package, 0, "G01B went fine", true);
            Sql.Execute(site.Database, log, pc, package, 1603, "G01B installer failed", false);
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string page = client.GetStringAsync("AssetDeployments.aspx?AssetID=" + pc).Result;
                    Assert.Contains("G01B-DEP", page);
                    // Spaces are stripped so the tab label matches however the page spaces the
                    // count.
                    Assert.Contains("Deployments(2)", page.Replace(" ", ""));
                    Assert.Contains("deployment/default.aspx?packageID=" + package + "\" class=\"darkBlueText\"><span>G01B package", page);
                    // Newlines become spaces because . does not match them. The (?:(?!</tr>).)*
                    // part keeps the match inside one row, so the red style and the message must
                    // share a row.
                    Assert.Matches("<tr style='color:red'>(?:(?!</tr>).)*G01B installer failed", page.Replace("\n", " "));
                    Assert.DoesNotMatch("<tr style='color:red'>(?:(?!</tr>).)*G01B went fine", page.Replace("\n", " "));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysPackageLogs WHERE PackageID = @p0", package);
                Sql.Execute(site.Database, "DELETE FROM tsysPackages WHERE PackageID = @p0", package);
            }
        }
    }
}

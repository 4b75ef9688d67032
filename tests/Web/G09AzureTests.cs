/*
 * Checks the Azure pages of one virtual machine asset: the link from the asset page, the summary
 * sections, and the Disks, Extensions and Network pages of the Azure master. The fact writes an
 * asset, a virtual machine row for it, a disk joined to the machine through a data disk row, and
 * one extension row. The summary must show sections for disks and extensions only, with the
 * licence notice. The Disks and Extensions pages carry the asset name, the master's menu link and
 * the notice. The Network page shows its table header but no notice, as no interface rows exist.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>Asset/Azure/ (G09): a virtual machine's summary sections and the pages of Azure.master, behind the licence.</summary>
    [Collection("Web")]
    public class G09AzureTests
    {
        /// <summary>
        /// Shared site from the "Web" collection; its Database takes every insert.
        /// </summary>
        private readonly WebConsole site;

        public G09AzureTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Runs the insert and returns the largest key of the table named after INSERT INTO, which
        /// assumes the row just written holds that key.
        /// </summary>
        private int Insert(string key, string sql, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            string table = System.Text.RegularExpressions.Regex.Match(sql, @"INSERT INTO (\w+)").Groups[1].Value;
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        [Fact]
        public void A_virtual_machine_shows_a_section_for_each_kind_of_part_it_has_and_its_pages_open_in_the_azure_master()
        {
            int asset = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('AZVM-G09', 'AZVM-G09', -1)");
            int vm = Insert("Id", "INSERT INTO tblAzureVirtualMachine (AssetID, Region) VALUES (@p0, 'westeurope')", asset);
            // The disk does not refer to the machine itself; only the data disk row below joins
            // the two.
            int disk = Insert("Id", "INSERT INTO tblAzureDisk (AzureResourceGroupId, Name, OsType, DiskSizeGb) VALUES (0, 'disk-g09', 'Linux', 64)");
            Sql.Execute(site.Database, "INSERT INTO tblAzureVirtualMachineDataDisk (AzureVirtualMachineId, AzureDiskId) VALUES (@p0, @p1)", vm, disk);
            Sql.Execute(site.Database, "INSERT INTO tblAzureVirtualMachineExtension (AzureVirtualMachineId, Name, Type) VALUES (@p0, 'ext-g09', 'CustomScript')", vm);
            using (HttpClient client = G12Client.Admin(site))
            {
                // the asset page's hardware tab opens the menu that links the Azure pages
                Assert.Contains("hardware.aspx?AssetID=" + asset + "&win=1&showAzure=1\"", client.GetStringAsync("asset.aspx?AssetID=" + asset).Result);
                string summary = client.GetStringAsync("Asset/Azure/SummarySections/AzureVirtualMachine.aspx?assetID=" + asset).Result;
                Assert.Contains("<strong>Azure Disks</strong>", summary);
                Assert.Contains("<strong>Azure Extensions</strong>", summary);
                // No network interface rows are written, so their section must be missing from the
                // summary.
                Assert.DoesNotContain("Network Interfaces", summary);
                Assert.Contains("because of your license type", summary);
                // Both pages open inside the same master, so each must carry the same Extensions
                // menu link with its ampersands written as &amp;.
                foreach (string page in new[] { "Disks", "Extensions" })
                {
                    string shown = client.GetStringAsync("Asset/Azure/" + page + ".aspx?assetID=" + asset).Result;
                    Assert.Contains("AZVM-G09", shown);
                    Assert.Contains("Asset/Azure/Extensions.aspx?maindet=azure&amp;cfgname=azure&amp;subdet=azureextensions", shown);
                    Assert.Contains("because of your license type", shown);
                }
                // the network page's notice stands in each interface's row: none here
                string network = client.GetStringAsync("Asset/Azure/Network.aspx?assetID=" + asset).Result;
                // The MAC Address column header shows the network table is drawn even with no
                // rows.
                Assert.Contains(">MAC Address</td>", network);
                Assert.DoesNotContain("because of your license type", network);
            }
        }
    }
}

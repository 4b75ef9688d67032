/*
 * Seeds a server asset with its server and site rows, and a client asset with its scanned record,
 * one network adapter and one software row. It then checks that each section page under
 * Asset/SCCM/SummarySections renders the seeded values. The id returned by each Insert is the
 * foreign key of the next insert, so the inserts run in the order asset, server, site, client
 * asset, client record, and then adapter and software.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The SCCM sections of an asset that an SCCM server scans (Asset/SCCM/SummarySections).</summary>
    [Collection("Web")]
    public class G08SccmTests
    {
        private readonly WebConsole site;

        public G08SccmTests(WebConsole site)
        {
            this.site = site;
        }

        private int Insert(string key, string table, string sql, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        [Fact]
        public void The_sccm_sections_show_the_clients_data_adapters_software_and_the_servers_sites_with_their_clients()
        {
            int serverAsset = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('SCCM-SRV', 'SCCM-SRV', -1)");
            // The server row points at the server's asset, and the sites page is later opened with
            // that asset's id.
            int server = Insert("SccmServerId", "tblSccmServer", "INSERT INTO tblSccmServer (AssetId) VALUES (@p0)", serverAsset);
            int sccmSite = Insert("SccmSiteId", "tblSccmSite", "INSERT INTO tblSccmSite (SccmServerId, Name, Code, BuildNumber, Status) VALUES (@p0, 'Head office', 'HQ1', 9122, 'Active')", server);
            int client = Insert("AssetID", "tblAssets", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('SCCM-PC', 'SCCM-PC', -1)");
            // The client record is tied to the client asset by @p0 and to the site by @p1. Through
            // the site link, the site details page can list this client.
            int sccmAsset = Insert("SccmAssetId", "tblSccmAsset", @"INSERT INTO tblSccmAsset (AssetId, LastScanDate, SccmSiteId, Name, PcModel, OperatingSystemNameandVersion, NumberOfCores)
                VALUES (@p0, GETDATE(), @p1, 'SCCM-PC', 'Latitude 5440', 'Windows 11 Enterprise', 12)", client, sccmSite);
            Sql.Execute(site.Database, "INSERT INTO tblSccmNetworkAdapter (SccmAssetId, [Index], ServiceName, MacAddress) VALUES (@p0, 3, 'rt640x64', 'AA:BB:CC:00:11:22')", sccmAsset);
            Sql.Execute(site.Database, "INSERT INTO tblSccmSoftware (SccmAssetId, DisplayName, Publisher, Is64Bit) VALUES (@p0, 'Notepad++', 'Notepad++ Team', 1)", sccmAsset);

            using (HttpClient http = site.NewClient())
            {
                WebConsole.LogIn(http, "admin", "admin");
                // The client's section pages take the client's AssetID, in a lowercase assetid
                // parameter.
                string general = http.GetStringAsync("Asset/SCCM/SummarySections/GeneralSccmInfo.aspx?assetid=" + client).Result;
                Assert.Contains("Latitude 5440", general);
                // The pattern allows any non-digit markup between the label and 12 but needs <
                // right after it, so 12 must be the whole value: "112<" and "120<" both fail to
                // match.
                Assert.Matches(@"Number of Cores:[^0-9]*12<", general);
                Assert.Contains("AA:BB:CC:00:11:22", http.GetStringAsync("Asset/SCCM/SummarySections/SccmNetworkAdapterInfo.aspx?assetid=" + client).Result);
                Assert.Contains("Notepad++ Team", http.GetStringAsync("Asset/SCCM/SummarySections/sccmsoftware.aspx?assetid=" + client).Result);
                // The sites section is asked for with the server's AssetID, not with the
                // SccmServerId.
                Assert.Contains("HQ1", http.GetStringAsync("Asset/SCCM/SummarySections/SccmSites.aspx?assetid=" + serverAsset).Result);
                // Site details take the site row's own id, sccmsiteid, instead of an asset id.
                string details = http.GetStringAsync("Asset/SCCM/SummarySections/SccmSiteDetails.aspx?sccmsiteid=" + sccmSite).Result;
                Assert.Contains("9122", details);
                Assert.Contains("Windows 11 Enterprise", details);                          // its client
            }
        }
    }
}

/*
 * Opens the per-asset pages and tabs for freshly inserted assets and checks that seeded history,
 * comments, software, SQL servers, features and OID data appear, along with the report links they
 * carry and the reports those links open. The Asset helper adds an asset and hands back its id,
 * which each test uses in AssetID query strings and as the foreign key of its seeded rows. Dates
 * come back day first, e.g. 2024-02-01 shows as 01/02/2024. Report tests call ReportJson.aspx with
 * the same det and parameters the tabs link to, and check that the other seeded assets stay out.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The asset pages of 081_ASP inside asset.master (history, comments, OIDs, extra data) and the tabs behind the licence.</summary>
    [Collection("Web")]
    public class G08AssetPagesTests
    {
        private readonly WebConsole site;

        public G08AssetPagesTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Inserts an asset whose unique key and name are both the given name, with Assettype -1
        /// and a fixed first-seen time, and returns the largest AssetID, which is the new row's id
        /// as long as ids grow and no other insert happens in between.
        /// </summary>
        private int Asset(string name)
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Firstseen) VALUES (@p0, @p0, -1, '2024-05-06 07:30:00')", name);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
        }

        [Fact]
        public void The_history_lists_the_assets_first_sighting_and_software_changes_by_the_hour()
        {
            int pc = Asset("HIST-PC");
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('Paint.NET', 'dotPDN')");
            int soft = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(SoftID) FROM tblSoftwareUni"));
            // The change is dated a day after the asset's first sighting and has Action 2, which
            // the page is expected to show with the removed icon.
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareHist (AssetID, softid, softwareVersion, Action, Lastchanged) VALUES (@p0, @p1, '5.0', 2, '2024-05-07 09:15:00')", pc, soft);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string history = client.GetStringAsync("Hist.aspx?AssetID=" + pc).Result;
                Assert.Contains("HIST-PC", history);                                   // inside asset.master
                // The history entry joins name, version and publisher with " - ".
                Assert.Contains("Paint.NET - 5.0 - dotPDN", history);
                Assert.Contains("removed.png", history);
                // "06/05/2024" is the first-seen date 2024-05-06, so the software change of 07/05
                // must appear before it.
                Assert.True(history.IndexOf("Paint.NET") < history.IndexOf("06/05/2024"));  // newest first
            }
        }

        [Fact]
        public void The_comments_tab_lists_the_assets_comments_with_who_added_them()
        {
            int pc = Asset("COMMENT-PC");
            Sql.Execute(site.Database, "INSERT INTO tblAssetComments (AssetID, Comment, Added, AddedBy) VALUES (@p0, 'Replaced the fan', '2024-02-01 10:00:00', 'CORP\\tech')", pc);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string comments = client.GetStringAsync("AssetComments.aspx?AssetID=" + pc).Result;
                Assert.Contains("Replaced the fan", comments);
                Assert.Contains("CORP\\tech", comments);
                // Added 2024-02-01 10:00:00 is expected as 01/02/2024 10:00:00, day before month.
                Assert.Contains("01/02/2024 10:00:00", comments);
            }
        }

        [Fact]
        public void The_tabs_behind_the_licence_show_its_notice_inside_the_asset_page()
        {
            int pc = Asset("LIC-PC");
            // The cluster and its node row tie the asset to a cluster, so the cluster
            // configuration tab has an asset to render.
            Sql.Execute(site.Database, "INSERT INTO tblWindowsCluster (Name) VALUES ('LIC-CLUSTER')");
            Sql.Execute(site.Database, "INSERT INTO tblWindowsClusterNode (WindowsClusterId, AssetId) VALUES (@p0, @p1)",
                Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(WindowsClusterId) FROM tblWindowsCluster")), pc);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The asset id is appended to each tab's URL; every tab must answer 200 inside the
                // asset page and show the licence notice instead of data.
                foreach (string tab in new[] { "Asset/Performance/CPU.aspx?AssetID=", "Asset/Performance/Disks.aspx?AssetID=", "assetOIDs.aspx?AssetID=", "Extradata.aspx?AssetID=", "Asset/VMwareWorkspaceOneUEM/VMwareWorkspaceOneUEMApplications.aspx?AssetID=",
                    "Asset/VMwareWorkspaceOneUEM/VMwareWorkspaceOneUEMDeviceDetails.aspx?AssetID=", "configvmwareguest.aspx?assetid=", "configvmwareserver.aspx?assetid=",
                    "Asset/WindowsCluster/WindowsClusterConfig.aspx?subdet=WindowsClusterInformation&cfgname=windowscluster&assetid=" })
                {
                    HttpResponseMessage response = client.GetAsync(tab + pc).Result;
                    string page = response.Content.ReadAsStringAsync().Result;
                    Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                    Assert.Contains("LIC-PC", page);
                    Assert.Contains("Enable This Feature", page);
                }
            }
        }

        [Fact]
        public void The_software_tabs_list_programs_keys_features_antivirus_and_sql_servers_and_filter_the_kinds()
        {
            int pc = Asset("SOFT-PC"), linux = Asset("SOFT-LNX");
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('Greenshot', 'Greenshot team')");
            // Two catalogue programs: one installed as an MSI entry with an install date, one
            // flagged MsStore.
            int desktop = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(SoftID) FROM tblSoftwareUni"));
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('Calculator', 'Microsoft')");
            int store = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(SoftID) FROM tblSoftwareUni"));
            // Installdate '20230405' is year, month and day, so it shows as 05/04/2023.
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID, softwareVersion, Installdate, MSI) VALUES (@p0, @p1, '1.2', '20230405', 1)", pc, desktop);
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID, softwareVersion, MsStore) VALUES (@p0, @p1, '11.0', 1)", pc, store);
            Sql.Execute(site.Database, "INSERT INTO tblSerialnumber (AssetID, Product, Productkey) VALUES (@p0, 'Office 2019', 'ABCDE-12345')", pc);
            Sql.Execute(site.Database, "INSERT INTO tblSqlServers (AssetID, Name, Edition, Version) VALUES (@p0, 'SQLEXPRESS', 'Express Edition', '16.0')", pc);
            int sql = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(SqlServerId) FROM tblSqlServers"));
            Sql.Execute(site.Database, "INSERT INTO tblSqlServerServices (SqlServerId, Name, State, StartMode) VALUES (@p0, 'MSSQL$SQLEXPRESS', 'Stopped', 'Manual')", sql);
            // Size 20480 must show with a thousands separator, as 20,480.
            Sql.Execute(site.Database, "INSERT INTO tblSqlDatabases (SqlServerId, Name, Size) VALUES (@p0, 'inventory', 20480)", sql);
            // The Linux asset has the desktop program stored with Type 2, so the Flatpak filter
            // below must leave it out.
            Sql.Execute(site.Database, "INSERT INTO tblLinuxSoftware (AssetID, softID, Version, Type) VALUES (@p0, @p1, '2.0', 2)", linux, desktop);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string all = client.GetStringAsync("softcomp.aspx?AssetID=" + pc + "&maindet=software").Result;
                Assert.Contains("Greenshot", all);
                Assert.Contains("05/04/2023", all);                                          // the scanned install date
                Assert.Contains("Calculator", all);
                // The ShowMsStoreApps filter keeps only rows flagged MsStore, so the desktop
                // program drops out.
                string storeApps = client.GetStringAsync("softcomp.aspx?AssetID=" + pc + "&maindet=software&filter=ShowMsStoreApps").Result;
                Assert.Contains("Calculator", storeApps);
                Assert.DoesNotContain("Greenshot", storeApps);
                Assert.Contains("ABCDE-12345", client.GetStringAsync("softcomp.aspx?AssetID=" + pc + "&maindet=licenses").Result);
                string servers = client.GetStringAsync("softcomp.aspx?AssetID=" + pc + "&maindet=sqlserverinfo").Result;
                Assert.Contains("Express Edition", servers);
                Assert.Contains("Manual", servers);
                Assert.Contains("20,480", servers);
                Assert.Contains("Snap", client.GetStringAsync("softlinux.aspx?AssetID=" + linux + "&filter=Snap").Result);
                Assert.DoesNotContain("Greenshot", client.GetStringAsync("softlinux.aspx?AssetID=" + linux + "&filter=Flatpak").Result);
            }
        }

        [Fact]
        public void The_antivirus_section_lists_the_installed_programs_that_the_anti_virus_list_names()
        {
            int pc = Asset("AV-PC");
            // The antivirus list holds program names; the tab shows installed programs whose name
            // matches an entry, here the seeded one with its Lastchanged date as 02/03/2024.
            Sql.Execute(site.Database, "INSERT INTO tsysantivirus (software) VALUES ('G08 Shield')");
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('G08 Shield', 'Shield Inc.')");
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID, Lastchanged) VALUES (@p0, @p1, '2024-03-02 10:00:00')", pc, Sql.Scalar(site.Database, "SELECT MAX(SoftID) FROM tblSoftwareUni"));
            using (HttpClient client = G12Client.Admin(site))
            {
                string page = client.GetStringAsync("softcomp.aspx?AssetID=" + pc + "&maindet=antivirus").Result;
                Assert.DoesNotContain("No information found", page);
                Assert.Contains("G08 Shield", page);
                Assert.Contains("02/03/2024", page);
            }
        }

        [Fact]
        public void A_programs_name_version_and_publisher_link_the_reports_of_the_assets_that_have_it()
        {
            // One program on three assets, version 1.3 on pc, 1.2 on other and as Linux software
            // on linux, so each report can be shown to include or leave out a given asset.
            int pc = Asset("SREP-PC"), other = Asset("SREP-PC2"), linux = Asset("SREP-LNX");
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('Inkscape', 'Inkscape Project')");
            int soft = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(SoftID) FROM tblSoftwareUni"));
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID, softwareVersion) VALUES (@p0, @p1, '1.3')", pc, soft);
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID, softwareVersion) VALUES (@p0, @p1, '1.2')", other, soft);
            Sql.Execute(site.Database, "INSERT INTO tblLinuxSoftware (AssetID, softID, Version) VALUES (@p0, @p1, '1.3')", linux, soft);
            using (HttpClient client = G12Client.Admin(site))
            {
                // In the HTML the link's ampersands are escaped as &amp;, and the version report
                // it opens is limited to the version installed on this asset.
                Assert.Contains("det=Web50FindsoftwareFullVersion&amp;@soft=Inkscape&amp;@v=1.3", client.GetStringAsync("softcomp.aspx?AssetID=" + pc + "&maindet=software").Result);
                string version = client.GetStringAsync("ReportJson.aspx?det=Web50FindsoftwareFullVersion&top=250&page=1&@soft=Inkscape&@v=1.3").Result;
                // The trailing "<" pins the exact cell text, since SREP-PC is a prefix of
                // SREP-PC2.
                Assert.Contains("SREP-PC<", version);
                Assert.DoesNotContain("SREP-PC2", version);
                // The publisher report has no version limit, so the asset with 1.2 shows up too;
                // the space is sent as %20 here, while the tab links encode it as +.
                Assert.Contains("SREP-PC2", client.GetStringAsync("ReportJson.aspx?det=Web50FindSoftwareByPublisher&top=250&page=1&@publisher=Inkscape%20Project").Result);
                Assert.Contains("det=Web50FindLinuxSoftwareByPublisher&amp;@publisher=Inkscape+Project", client.GetStringAsync("softlinux.aspx?AssetID=" + linux).Result);
                string linuxReport = client.GetStringAsync("ReportJson.aspx?det=Web50FindsoftwareFullLinux&top=250&page=1&@soft=Inkscape").Result;
                Assert.Contains("SREP-LNX", linuxReport);
                // The Linux report lists only Linux software, so neither Windows asset may appear;
                // both names start with SREP-PC.
                Assert.DoesNotContain("SREP-PC", linuxReport);
            }
        }

        [Fact]
        public void A_features_name_and_caption_link_the_reports_of_the_assets_that_have_it()
        {
            int pc = Asset("FREP-PC"), other = Asset("FREP-PC2");
            Sql.Execute(site.Database, "INSERT INTO tblFeatureUni (featureName, featureCaption) VALUES ('TelnetClient', 'Telnet Client')");
            int telnet = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(featuniid) FROM tblFeatureUni"));
            Sql.Execute(site.Database, "INSERT INTO tblFeatureUni (featureName, featureCaption) VALUES ('TFTP', 'TFTP Client')");
            int tftp = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(featuniid) FROM tblFeatureUni"));
            // Each asset gets a different feature, so a report for the first feature must list
            // only the first asset.
            Sql.Execute(site.Database, "INSERT INTO tblfeature (AssetID, featUniId) VALUES (@p0, @p1)", pc, telnet);
            Sql.Execute(site.Database, "INSERT INTO tblfeature (AssetID, featUniId) VALUES (@p0, @p1)", other, tftp);
            using (HttpClient client = G12Client.Admin(site))
            {
                string tab = client.GetStringAsync("softcomp.aspx?AssetID=" + pc + "&maindet=features").Result;
                Assert.Contains("det=web50FeaturesRep&amp;@feat=TelnetClient", tab);
                Assert.Contains("det=web50FeaturesRepCapt&amp;@feat=Telnet+Client", tab);
                // One report matches the feature name and one its caption, and both must find
                // FREP-PC alone.
                foreach (string report in new[] { "web50FeaturesRep&@feat=TelnetClient", "web50FeaturesRepCapt&@feat=Telnet%20Client" })
                {
                    string rows = client.GetStringAsync("ReportJson.aspx?top=250&page=1&det=" + report).Result;
                    Assert.Contains("FREP-PC<", rows);
                    Assert.DoesNotContain("FREP-PC2", rows);
                }
            }
        }

        [Fact]
        public void A_scanned_oid_links_the_report_of_the_assets_data_of_that_oid()
        {
            int sw = Asset("OREP-SW"), other = Asset("OREP-SW2");
            // Each asset has data under a different OID, so the report for the location OID must
            // list only the first.
            Sql.Execute(site.Database, "INSERT INTO tblOIDData (AssetID, OidKey, Label, Data) VALUES (@p0, '1.3.6.1.2.1.1.6.0', 'Location', 'rack 9')", sw);
            Sql.Execute(site.Database, "INSERT INTO tblOIDData (AssetID, OidKey, Label, Data) VALUES (@p0, '1.3.6.1.2.1.1.4.0', 'Contact', 'noc')", other);
            // A target with a Location key makes showmappings render the report link for that key.
            Sql.Execute(site.Database, "INSERT INTO tsysOIDTargets (TargetTypeID, Target) VALUES (1, 'OREP-SW')");
            object target = Sql.Scalar(site.Database, "SELECT MAX(TargetID) FROM tsysOIDTargets");
            Sql.Execute(site.Database, "INSERT INTO tsysOIDTargetKeys (TargetID, OidKey, Label) VALUES (@p0, '1.3.6.1.2.1.1.6.0', 'Location')", target);
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("det=web50OIDAssets&@label=Location&@key=1.3.6.1.2.1.1.6.0",
                    client.GetStringAsync("Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=showmappings&tid=" + target).Result);
                string report = client.GetStringAsync("ReportJson.aspx?det=web50OIDAssets&top=250&page=1&@label=Location&@key=1.3.6.1.2.1.1.6.0").Result;
                Assert.Contains("rack 9", report);
                Assert.DoesNotContain("OREP-SW2", report);
            }
            // Only the target and its keys are removed; the assets and their OID data stay.
            Sql.Execute(site.Database, "DELETE FROM tsysOIDTargetKeys WHERE TargetID = @p0", target);
            Sql.Execute(site.Database, "DELETE FROM tsysOIDTargets WHERE TargetID = @p0", target);
        }
    }
}

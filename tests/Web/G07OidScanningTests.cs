using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The custom OID scanning page (Scanning/CustomOidScanning): its targets list and the actions that add, switch and delete a target.</summary>
    [Collection("Web")]
    public class G07OidScanningTests
    {
        private const string Actions = "Scanning/CustomOidScanning/CustomOidScanningActions.aspx";
        private readonly WebConsole site;

        public G07OidScanningTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_target_with_its_oids_is_added_listed_switched_off_and_deleted()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Contains("Select a target.", G06ScanningTargetsTests.PostForm(client, Actions + "?action=AddTarget", "oidtargettype", "1", "selectedsnmpoidasset", " "));
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=AddTarget", "oidtargettype", "1", "selectedsnmpoidasset", "lab7-switch", "oidenabled", "on",
                    "oiddescription", "core switch", "snmpoidmappingsteller", "3", "snmpoidlabel1", "Uptime", "snmpoidmapping1", "1.3.6.1.2.1.1.3.0",
                    "snmpoidlabel3", "Contact", "snmpoidmapping3", "1.3.6.1.2.1.1.4.0");
                object id = Sql.Scalar(site.Database, "SELECT TargetID FROM tsysOIDTargets WHERE Target = 'lab7-switch'");
                Assert.Equal(2, Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysOIDTargetKeys WHERE TargetID = @p0", id));

                string page = client.GetStringAsync("Scanning/CustomOidScanning/Default.aspx").Result;
                Assert.Contains("<title>Custom OID scanning | Scanning</title>", page);
                Assert.Contains("<tr data-tid=\"" + id + "\">", page);
                Assert.Contains("<div>Contact: 1.3.6.1.2.1.1.4.0</div>", page);

                string form = client.GetStringAsync(Actions + "?action=EditTarget&tid=" + id).Result;
                Assert.Contains("<option value=\"1\" selected=\"selected\"", form);
                Assert.Contains("value=\"1.3.6.1.2.1.1.4.0\"", form);
                Assert.Contains("id=\"snmpoidmappingsteller\" name=\"snmpoidmappingsteller\" value=\"2\"", form);
                Assert.Contains("Uptime", client.GetStringAsync(Actions + "?action=showmappings&tid=" + id).Result);

                G06ScanningTargetsTests.Post(client, Actions + "?action=TargetEnabled&tid=" + id + "&enabled=0");
                Assert.False((bool)Sql.Scalar(site.Database, "SELECT Enabled FROM tsysOIDTargets WHERE TargetID = @p0", id));
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=DeleteTargets", "targets[]", id.ToString());
                Assert.Null(Sql.Scalar(site.Database, "SELECT TargetID FROM tsysOIDTargets WHERE TargetID = @p0", id));
                Assert.Null(Sql.Scalar(site.Database, "SELECT TargetID FROM tsysOIDTargetKeys WHERE TargetID = @p0", id));
            }
        }

        [Fact]
        public void The_mib_importer_and_library_open_in_the_scanning_master_behind_the_licence_and_their_forms_are_served()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("Scanning/CustomOidScanning/MibBrowser.aspx").Result;
                Assert.Contains("<title>MIB Importer | Scanning</title>", page);
                Assert.Contains("id=\"fakeFileSelect\"", page);
                Assert.DoesNotContain("id=\"LoadImportMib\"", page);
                Assert.Contains("accept=\".mib,", client.GetStringAsync(Actions + "?action=LoadImportMib").Result);
                string library = client.GetStringAsync("Scanning/CustomOidScanning/OidExplorer.aspx").Result;
                Assert.Contains("<title>MIB library | Scanning</title>", library);
                Assert.DoesNotContain("<div id=\"OidExplorer\">", library);
                Assert.Contains("id=\"oidtree\"", client.GetStringAsync(Actions + "?action=OidExplorer").Result);
            }
        }
    }
}

/*
 * Exercises the custom OID scanning pages: adding targets with their OID mappings, listing,
 * editing, switching off and deleting them, and exporting and importing them as a file. Each test
 * logs in, drives CustomOidScanningActions.aspx through query-string actions and form posts, and
 * checks both the returned markup and the rows in tsysOIDTargets and tsysOIDTargetKeys. Keys hang
 * off a target by TargetID, so the tests read the generated id back before using it in later
 * requests. The last test seeds groups, a range and a report, then removes everything matching its
 * g07 names in a finally block.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The custom OID scanning page (Scanning/CustomOidScanning): its targets list and the actions that add, switch and delete a target.</summary>
    [Collection("Web")]
    public class G07OidScanningTests
    {
        /// <summary>
        /// Every target operation is a query-string action on this one page, e.g. ?action=AddTarget
        /// or ?action=DeleteTargets.
        /// </summary>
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
                // A selected asset of a single space counts as no target, so the add is refused
                // with this message.
                Assert.Contains("Select a target.", G06ScanningTargetsTests.PostForm(client, Actions + "?action=AddTarget", "oidtargettype", "1", "selectedsnmpoidasset", " "));
                // The counter says 3 mapping slots but only slots 1 and 3 are filled; the empty
                // slot 2 is skipped, which is why two key rows are expected below.
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=AddTarget", "oidtargettype", "1", "selectedsnmpoidasset", "lab7-switch", "oidenabled", "on",
                    "oiddescription", "core switch", "snmpoidmappingsteller", "3", "snmpoidlabel1", "Uptime", "snmpoidmapping1", "1.3.6.1.2.1.1.3.0",
                    "snmpoidlabel3", "Contact", "snmpoidmapping3", "1.3.6.1.2.1.1.4.0");
                object id = Sql.Scalar(site.Database, "SELECT TargetID FROM tsysOIDTargets WHERE Target = 'lab7-switch'");
                Assert.Equal(2, Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysOIDTargetKeys WHERE TargetID = @p0", id));

                string page = client.GetStringAsync("Scanning/CustomOidScanning/Default.aspx").Result;
                Assert.Contains("<title>Custom OID scanning | Scanning</title>", page);
                Assert.Contains("<tr data-tid=\"" + id + "\">", page);
                Assert.Contains("<div>Contact: 1.3.6.1.2.1.1.4.0</div>", page);

                // Reopening the target renumbers its mappings: the two stored keys give a counter
                // of 2, not the 3 that was posted, and target type 1 comes back selected.
                string form = client.GetStringAsync(Actions + "?action=EditTarget&tid=" + id).Result;
                Assert.Contains("<option value=\"1\" selected=\"selected\"", form);
                Assert.Contains("value=\"1.3.6.1.2.1.1.4.0\"", form);
                Assert.Contains("id=\"snmpoidmappingsteller\" name=\"snmpoidmappingsteller\" value=\"2\"", form);
                Assert.Contains("Uptime", client.GetStringAsync(Actions + "?action=showmappings&tid=" + id).Result);

                // enabled=0 in the query string switches the target off without deleting it.
                G06ScanningTargetsTests.Post(client, Actions + "?action=TargetEnabled&tid=" + id + "&enabled=0");
                Assert.False((bool)Sql.Scalar(site.Database, "SELECT Enabled FROM tsysOIDTargets WHERE TargetID = @p0", id));
                // Targets to delete are posted as an array field, so one request can remove
                // several; the target's keys go with it, as the next two asserts show.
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
                // The importer page does not hold the LoadImportMib markup itself; the form with
                // its .mib file filter comes from the LoadImportMib action, and the library's tree
                // likewise comes from the OidExplorer action rather than from its page.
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

        [Fact]
        public void Targets_of_each_type_are_listed_by_name_and_two_exported_are_imported_again()
        {
            // Seeds one group of each kind, an IP range, and a report with its query object, so
            // every target type from 3 to 6 has something to point at.
            Sql.Execute(site.Database, "INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES ('G07 static', 0, 0), ('G07 dynamic', 1, 0)");
            Sql.Execute(site.Database, "INSERT INTO tsysIPScanRanges (Servername, Ipstart, Ipend) VALUES ('G07', '10.7.7.1', '10.7.7.9')");
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50g07rep', 'G07 report', 0)");
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50g07rep', 'SELECT AssetID FROM tblAssets')");
            // The dynamic group's and the range's ids are read back because targets of those types
            // are posted and stored by id, not by name.
            string dynamic = Convert.ToString(Sql.Scalar(site.Database, "SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'G07 dynamic'"));
            string range = Convert.ToString(Sql.Scalar(site.Database, "SELECT IprangeID FROM tsysIPScanRanges WHERE Ipstart = '10.7.7.1'"));
            // The using statement's body is the try statement, so the finally cleanup runs before
            // the client is disposed, and also when an assert fails.
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // the form's lists of each type: 2 asset type, 3 static group, 4 dynamic group, 5 IP range, 6 report
                Assert.DoesNotContain("G07 static", client.GetStringAsync(Actions + "?action=getassetgroups&dyn=1").Result);
                Assert.Contains("value=\"web50g07rep\"", client.GetStringAsync(Actions + "?action=getreports").Result);
                // Each pair is a target type and the value posted as typeselection; the groups and
                // the range go by id, the report by its query name.
                string[][] targets = { new[] { "2", "16" }, new[] { "3", Convert.ToString(Sql.Scalar(site.Database, "SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'G07 static'")) },
                    new[] { "4", dynamic }, new[] { "5", range }, new[] { "6", "web50g07rep" } };
                // Every target gets one mapping and the description g07-<type>, e.g. g07-5 for the
                // range, which the later queries and the cleanup use to find it.
                foreach (string[] target in targets)
                    G12Client.Post(client, Actions + "?action=AddTarget", "__VIEWSTATE", "", "oidtargettype", target[0], "typeselection", target[1], "oiddescription", "g07-" + target[0],
                        "snmpoidmappingsteller", "1", "snmpoidlabel1", "Uptime", "snmpoidmapping1", "1.3.6.1.2.1.1.3.0");
                string list = client.GetStringAsync("Scanning/CustomOidScanning/OidTargets.aspx").Result;
                // The list shows names rather than stored ids: the range appears as its start and
                // end joined by a hyphen, and the report by its title.
                foreach (string name in new[] { "Printer", "G07 static", "G07 dynamic", "10.7.7.1-10.7.7.9", "G07 report" })
                    Assert.Contains("<td class=\"targettarget\">" + name + "</td>", list);

                // the range's and the report's OIDs chosen in the export form, then the file
                string[] exported = { "5", "6" };
                // Each exported target's single key gives a "TargetID|KeyID" string, and the two
                // are joined by a comma, e.g. "41|7,42|8"; the same string goes in the query and
                // in the selectedTargets field.
                string selected = string.Join(",", Array.ConvertAll(exported, t => Sql.Scalar(site.Database,
                    "SELECT t.TargetID || '|' || k.KeyID FROM tsysOIDTargets t INNER JOIN tsysOIDTargetKeys k ON k.TargetID = t.TargetID WHERE t.Description = @p0", "g07-" + t)));
                G12Client.Post(client, Actions + "?action=ExportOIDs&targets=" + selected, "__VIEWSTATE", "", "selectedTargets", selected);
                string file = client.GetStringAsync(Actions + "?action=ExportOIDXml").Result;
                // The range target is written with its stored range id, and the dynamic group
                // target, which was not selected, is left out of the file.
                Assert.Contains("TargetType=\"5\" Target=\"" + range + "\"", file);
                Assert.DoesNotContain("TargetType=\"4\"", file);

                // The exported text is uploaded back as a multipart file under the field
                // importFile0.
                var upload = new MultipartFormDataContent { { new StringContent(file), "importFile0", "g07.ls.oid" } };
                string review = client.PostAsync(Actions + "?action=ImportOIDs", upload).Result.Content.ReadAsStringAsync().Result;
                // The review form keeps each target's type and id from the file and names each key
                // field by target and key number, e.g. oidkey2|1 for the second target's first
                // key.
                Assert.Contains("data-prevtype=\"5\" data-previd=\"" + range + "\"", review);
                Assert.Contains("name=\"oidkey2|1\" value=\"1.3.6.1.2.1.1.3.0\"", review);
                // the import form posted with the range checked and the report left out
                G12Client.Post(client, Actions + "?action=LoadImportOIDs", "__VIEWSTATE", "", "oidtargetcount", "2", "cb1", "on", "targettype1", "5", "typeselection1", range,
                    "description1", "g07-imported", "oidkeycount1", "1", "cb1|1", "on", "oidkeylabel1|1", "Uptime", "oidkey1|1", "1.3.6.1.2.1.1.3.0", "targettype2", "6");
                object imported = Sql.Scalar(site.Database, "SELECT TargetID FROM tsysOIDTargets WHERE Description = 'g07-imported' AND TargetTypeID = 5 AND Target = @p0", range);
                Assert.Equal("1.3.6.1.2.1.1.3.0", Sql.Scalar(site.Database, "SELECT OidKey FROM tsysOIDTargetKeys WHERE TargetID = @p0", imported));
                // Five targets were added and one was imported, giving 6 rows whose description
                // starts with g07-.
                Assert.Equal(6, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysOIDTargets WHERE Description LIKE 'g07-%'")));   // the report's row wasn't checked
            }
            finally
            {
                // Keys are deleted before their targets because they are found through the
                // targets' descriptions.
                Sql.Execute(site.Database, "DELETE FROM tsysOIDTargetKeys WHERE TargetID IN (SELECT TargetID FROM tsysOIDTargets WHERE Description LIKE 'g07-%')");
                Sql.Execute(site.Database, "DELETE FROM tsysOIDTargets WHERE Description LIKE 'g07-%'");
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroups WHERE AssetGroup LIKE 'G07 %'");
                Sql.Execute(site.Database, "DELETE FROM tsysIPScanRanges WHERE Servername = 'G07'");
                Sql.Execute(site.Database, "DELETE FROM tsysreports WHERE Reportquery = 'web50g07rep'");
                Sql.Execute(site.Database, "DELETE FROM tsysDBObjects WHERE DBObjName = 'web50g07rep'");
            }
        }
    }
}

/*
 * Exercises the asset groups configuration pages over HTTP with an admin client from G12Client. It
 * covers static groups and their members; IP locations entered by hand, imported from CSV or from
 * the directory, sorted and paged; and dynamic groups whose members follow their filters. Tests
 * seed rows straight into the database where needed, call action URLs built from Actions and Json,
 * and check both the responses and the tables. Each test removes its rows by their G12 or Server
 * names in a finally block, and new ids are read back with MAX over the id column.
 */
using System;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12AssetGroupsTests
    {
        /// <summary>
        /// Both end in action=, so a test appends the action name and any further query pairs with
        /// &amp;.
        /// </summary>
        private const string Actions = "configuration/Assetgroups/AssetgroupsActions.aspx?action=";
        private const string Json = "configuration/Assetgroups/AssetgroupsJson.aspx?action=";
        private readonly WebConsole site;

        public G12AssetGroupsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_navigations_link_opens_the_page_in_the_folders_own_case()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // Asking for the folder without its trailing slash answers a redirect whose
                // Location keeps the folder's mixed case.
                Assert.Equal("/Configuration/AssetGroups/", client.GetAsync("Configuration/AssetGroups").Result.Headers.Location.OriginalString);
                Assert.Contains("<title>AssetGroups", client.GetStringAsync("Configuration/AssetGroups/").Result);
            }
        }

        [Fact]
        public void A_static_group_is_added_gets_and_loses_members_is_renamed_and_deleted_and_an_empty_name_is_refused()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G12GROUPPC', 'G12GROUPPC', -1)");
            // Kept as a string because it goes straight into URLs, form values and expected JSON.
            string asset = Convert.ToString(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'G12GROUPPC'"));
            // The using statement's body is the try statement itself, so the client is disposed
            // only after the finally block has run.
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                string added = G12Client.Post(client, Actions + "frmAddGroup", "__VIEWSTATE", "", "groupname", "Servers");
                // The new group's id is taken as the highest AssetGroupID.
                string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(AssetGroupID) FROM tblAssetGroups"));
                Assert.Contains("\"AddedRows\":[[\"Servers\",0," + id + "]]", added);   // ConfigTable.js adds the icon and delete link
                // A name of a single space counts as empty.
                Assert.Contains("\"Emsg\":\"The group name can't be empty.\"", G12Client.Post(client, Actions + "frmAddGroup", "__VIEWSTATE", "", "groupname", " "));

                // getassets with s0=G12GROUP searches the candidate assets, and the seeded one is
                // listed with its id first.
                Assert.Contains("[\"" + asset + "\",", client.GetStringAsync(Json + "getassets&to=" + id + "&s0=G12GROUP").Result);
                // addingassets is a comma-terminated list of ids, here just one.
                G12Client.Post(client, Json + "addassets&to=" + id, "__VIEWSTATE", "", "addingassets", asset + ",");
                // Members are keyed groupid_assetid, for example 5_42 for asset 42 in group 5, and
                // deletefromgroup below takes the same keys.
                Assert.Contains("[\"" + id + "_" + asset + "\",", client.GetStringAsync(Json + "getassetsingroup&id=" + id).Result);
                // Once the asset is a member it no longer appears among the candidates, so
                // AddedRows is empty.
                Assert.Contains("\"AddedRows\":[]", client.GetStringAsync(Json + "getassets&to=" + id + "&s0=G12GROUP").Result);
                // The groups page shows the member count, 1, in the cell after the name.
                Assert.Matches("<td class=\"assetgr\">Servers</td>\\s*<td class=\"dummy\">1</td>", client.GetStringAsync("configuration/Assetgroups/Default.aspx").Result);

                G12Client.Post(client, Json + "deletefromgroup", "id", id + "_" + asset + ",");
                // With the member gone, Emsg reports a count of 0.
                Assert.Contains("\"Emsg\":\"0\"", client.GetStringAsync(Json + "getassetsingroup&id=" + id).Result);
                // A rename posts the new value with the groupID to the assetgrouptable action.
                G12Client.Post(client, "configuration/Assetgroups/AssetgroupsActions.aspx", "action", "assetgrouptable", "groupID", id, "value", "Server room");
                Assert.Equal("Server room", Sql.Scalar(site.Database, "SELECT AssetGroup FROM tblAssetGroups WHERE AssetGroupID = @p0", id));
                G12Client.Post(client, Actions + "delassetgroup", "groupID", id);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetGroups WHERE AssetGroupID = @p0", id)));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroupLink WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
                // LIKE 'Server%' removes the group under either name, Servers or Server room,
                // wherever the test stopped.
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroups WHERE AssetGroup LIKE 'Server%'");
            }
        }

        [Fact]
        public void An_ip_location_is_added_listed_edited_by_its_range_and_deleted_and_a_bad_range_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                G12Client.Post(client, Actions + "frmaddiprangelocation", "__VIEWSTATE", "", "IPLocation", "G12 office", "Realstart", "10.9.0.1", "Realend", "10.9.0.254", "SharePassword", "*****");
                Assert.Equal("", Sql.Scalar(site.Database, "SELECT SharePassword FROM tsysIPLocations WHERE IPLocation = 'G12 office'"));   // the untouched box holds none
                Assert.Contains("\"Emsg\":\"Invalid IP range.\"", G12Client.Post(client, Actions + "frmaddiprangelocation", "__VIEWSTATE", "", "IPLocation", "Bad", "Realstart", "10.9.0.9", "Realend", "10.9.0.1"));
                Assert.Contains("G12 office", client.GetStringAsync(Actions + "loadiplocations&name=G12").Result);

                G12Client.Post(client, Actions + "editIPLocation&startIP=10.9.0.1&endIP=10.9.0.254", "__VIEWSTATE", "", "OldStartIP", "10.9.0.1", "OldEndIP", "10.9.0.254",
                    "IPLocation", "G12 branch", "Realstart", "10.9.1.1", "Realend", "10.9.1.254", "SharePassword", "*****");
                // Opening the edit form by the new range shows the new name, which proves the
                // range itself changed.
                Assert.Contains("value='G12 branch'", client.GetStringAsync(Actions + "editIPLocation&startIP=10.9.1.1&endIP=10.9.1.254").Result);

                // A location is deleted by its start and end address, not by an id.
                G12Client.Post(client, Actions + "deliplocation", "Realstart", "10.9.1.1", "Realend", "10.9.1.254");
                Assert.DoesNotContain("G12 branch", client.GetStringAsync(Actions + "loadiplocations").Result);
            }
            finally
            {
                // 'G12 %' covers both the office and the branch name.
                Sql.Execute(site.Database, "DELETE FROM tsysIPLocations WHERE IPLocation LIKE 'G12 %'");
            }
        }

        [Fact]
        public void Ip_locations_are_imported_from_a_csv_file_but_an_overlapping_range_and_from_the_directory_that_no_server_answers_here()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                var form = new MultipartFormDataContent();
                form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("G12 csv,10.12.1.1,10.12.1.254\r\nG12 share;10.12.2.1;10.12.2.254;\\\\g12\\pkg;g12;pw\r\nG12 overlap,10.12.1.9,10.12.1.20\r\n")), "FileText", "ip.csv");
                string imported = client.PostAsync(Actions + "importiplocation", form).Result.Content.ReadAsStringAsync().Result;
                // Added rows come back in AddedRows, the first with three empty share fields. The
                // overlapping line is not added but reported with its name and range.
                Assert.Contains("\"AddedRows\":[[\"G12 csv\",\"10.12.1.1\",\"10.12.1.254\",\"\",\"\",\"\"],[\"G12 share\",", imported);
                Assert.Contains("G12 overlap 10.12.1.9 10.12.1.20: The range overlaps another location's.", imported);
                // The share user from the semicolon line is stored.
                Assert.Equal("g12", Sql.Scalar(site.Database, "SELECT ShareUsername FROM tsysIPLocations WHERE IPLocation = 'G12 share'"));

                // No directory server answers here, so listing its ranges gives sError and
                // importing a selected subnet answers Error true.
                Assert.Contains("\"sError\":\"", client.GetStringAsync(Actions + "loadimportrangesAD&sEcho=1").Result);
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "importiplocationAD", "tempSelectedOptions", "{\"subnet0\":\"x\"}"));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysIPLocations WHERE IPLocation LIKE 'G12 %'");
            }
        }

        [Fact]
        public void The_ip_locations_list_is_sorted_by_the_header_clicked_and_paged_by_100()
        {
            // Seeds 101 rows, one more than a page. The "000" format pads names so that text order
            // equals number order (G12 page 000 to G12 page 100), and both StartIP and EndIP are
            // 168558592 plus i.
            for (int i = 0; i < 101; i++)
                Sql.Execute(site.Database, "INSERT INTO tsysIPLocations (LocationID, IPLocation, StartIP, EndIP) VALUES (@p0, @p1, @p2, @p2)", 1200 + i, "G12 page " + i.ToString("000"), 168558592L + i);
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // Names and start addresses rise together, so in descending order the 101st row,
                // alone on page 1 at 100 rows a page, is G12 page 000 and 001 stays on page 0.
                string last = client.GetStringAsync(Actions + "loadiplocations&name=G12+page&order=s1&sort=DESC&page=1").Result;
                // The 101 here matches the number of seeded rows.
                Assert.Contains("value=\"101\"", last);
                Assert.Contains("G12 page 000", last);
                Assert.DoesNotContain("G12 page 001", last);
                // G12 page 100 is highest by both name and address, so in descending order it sits
                // on page 0.
                Assert.Contains("G12 page 100", client.GetStringAsync(Actions + "loadiplocations&name=G12+page&order=s2&sort=DESC&page=0").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysIPLocations WHERE IPLocation LIKE 'G12 %'");
            }
        }

        [Fact]
        public void A_dynamic_groups_filters_are_added_listed_and_deleted_and_its_members_are_the_assets_matching_them_all()
        {
            // Seeds assets the filters can tell apart. G12DYN1 has OS 10 and state 1, G12DYN2 has
            // OS 10 and state 2, and G12DYN3 has OS 7 and state 1, all on scan server G12DYNSRV.
            Sql.Execute(site.Database, "INSERT INTO tsysOS (OScode, OSname) VALUES ('g12os10', 'G12 OS 10'), ('g12os7', 'G12 OS 7')");
            foreach (string[] asset in new[] { new[] { "G12DYN1", "g12os10", "1" }, new[] { "G12DYN2", "g12os10", "2" }, new[] { "G12DYN3", "g12os7", "1" } })
            {
                Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, OScode, Scanserver) VALUES (@p0, @p0, -1, @p1, 'G12DYNSRV')", asset[0], asset[1]);
                Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) SELECT AssetID, @p1 FROM tblAssets WHERE AssetUnique = @p0", asset[0], asset[2]);
            }
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName) VALUES ('G12 Tool')");
            // Only G12DYN3 gets the G12 Tool software row.
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID, softwareVersion) SELECT a.AssetID, u.SoftID, '2.1' FROM tblAssets a, tblSoftwareUni u WHERE a.AssetUnique = 'G12DYN3' AND u.softwareName = 'G12 Tool'");
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                string added = G12Client.Post(client, Actions + "addDynamicGroup", "__VIEWSTATE", "", "groupname", "G12 dynamic");
                string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(AssetGroupID) FROM tblAssetGroups"));
                // AddedRows carries the new id twice after the name.
                Assert.Contains("\"AddedRows\":[[\"G12 dynamic\"," + id + "," + id + "]]", added);
                string filters = Actions + "addFilter&assetGroupID=" + id, count = "Widgets/GroupOverview.aspx?action=getdynamicgroupcount&dynamicGroupId=" + id;
                Assert.Equal("0", client.GetStringAsync(count).Result.Trim());   // no filter, no member
                // The add-filter form offers the seeded OS names as choices.
                Assert.Contains("value:\"G12 OS 10\"", client.GetStringAsync(filters).Result);

                G12Client.Post(client, filters, "__VIEWSTATE", "", "filterType", "10", "operator", "1", "filter", "G12DYNSRV");
                // Posting a filter answers its row as the list shows it.
                Assert.Contains("\"OS\",\"Equal To\",\"G12 OS 10\"", G12Client.Post(client, filters, "__VIEWSTATE", "", "filterType", "8", "operator", "1", "filter", "G12 OS 10"));
                G12Client.Post(client, filters, "__VIEWSTATE", "", "filterType", "12", "operator", "1", "filter", "1");
                // Of the seeded assets, only G12DYN1 holds all three posted values, G12DYNSRV, G12
                // OS 10 and 1, so it is the single member.
                Assert.Equal("1", client.GetStringAsync(count).Result.Trim());
                Assert.Contains("Active", client.GetStringAsync(Actions + "loadFilters&assetGroupID=" + id).Result);

                // The filter posted with filterType 8 is stored with Compare 8, which is how its
                // FilterID is found.
                string os = Convert.ToString(Sql.Scalar(site.Database, "SELECT FilterID FROM tsysAssetGroupFilter WHERE AssetGroupID = @p0 AND Compare = 8", id));
                Assert.Contains("swapFilterType(\"8\")", client.GetStringAsync(Actions + "editFilter&assetGroupID=" + id + "&filterID=" + os).Result);
                G12Client.Post(client, Actions + "delFilter", "filterID", os);
                // Without the OS filter, G12DYN1 and G12DYN3 both hold the remaining values, so
                // the count is 2.
                Assert.Equal("2", client.GetStringAsync(count).Result.Trim());
                // without the software: those that have no such row
                G12Client.Post(client, filters, "__VIEWSTATE", "", "filterType", "3", "operator", "2", "filter", "G12 Tool", "version", "");
                // G12DYN3 has the software row and drops out, leaving only G12DYN1.
                Assert.Equal("1", client.GetStringAsync(count).Result.Trim());

                // Deleting the dynamic group also removes its filters, as the count below shows.
                G12Client.Post(client, Actions + "deldynassetgroup", "groupID", id);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysAssetGroupFilter WHERE AssetGroupID = @p0", id)));
            }
            finally
            {
                // Software rows go before the software entry they name, and custom rows before
                // their assets.
                Sql.Execute(site.Database, "DELETE FROM tblSoftware WHERE softID IN (SELECT SoftID FROM tblSoftwareUni WHERE softwareName = 'G12 Tool')");
                Sql.Execute(site.Database, "DELETE FROM tblSoftwareUni WHERE softwareName = 'G12 Tool'");
                Sql.Execute(site.Database, "DELETE FROM tblAssetCustom WHERE AssetID IN (SELECT AssetID FROM tblAssets WHERE Scanserver = 'G12DYNSRV')");
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE Scanserver = 'G12DYNSRV'");
                Sql.Execute(site.Database, "DELETE FROM tsysOS WHERE OScode LIKE 'g12os%'");
                Sql.Execute(site.Database, "DELETE FROM tblAssetGroups WHERE AssetGroup = 'G12 dynamic'");
            }
        }
    }
}

/*
 * Exercises the software pages and their action endpoints over HTTP, checking the answers against
 * rows written to or read from site.Database. The first test seeds programs, installs, an
 * operating system and a SQL server, then reads the report JSON and the approval list, which takes
 * the DataTables server-side parameters sEcho, iDisplayStart, iDisplayLength and sSearch_n. Other
 * tests post dialog and in-place edit forms the way the pages' tables do and check both the JSON
 * answers and the stored rows. One follows export links scraped from a report page.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The software pages inside Software.master (G10): authorization, allowed Active-X controls, anti-virus, product keys and the software report.</summary>
    [Collection("Web")]
    public class G10SoftwareTests
    {
        private readonly WebConsole site;

        public G10SoftwareTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Being internal lets other test classes in the assembly reuse it; it blocks on the
        /// request, fails on any status but 200 and returns the body.
        /// </summary>
        internal static string Get(HttpClient client, string url)
        {
            HttpResponseMessage response = client.GetAsync(url).Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void Programs_are_listed_filtered_and_approved_one_by_one_or_all_filtered_at_once()
        {
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('G10 Editor', 'G10 Soft')");
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('G10 Player', 'G10 Soft')");
            int editor = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT SoftID FROM tblSoftwareUni WHERE softwareName = 'G10 Editor'"));
            int player = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT SoftID FROM tblSoftwareUni WHERE softwareName = 'G10 Player'"));
            // Two installs of the editor, on assets 1 and 2, give it a count of 2 in the Windows
            // software report; the player's single Mac install gives it 1.
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID) VALUES (1, @p0)", editor);
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID) VALUES (2, @p0)", editor);
            Sql.Execute(site.Database, "INSERT INTO tblMacApplications (AssetID, softID) VALUES (1, @p0)", player);
            Sql.Execute(site.Database, "INSERT INTO tblOperatingsystem (AssetID, Caption, Version) VALUES (1, 'G10 OS', '10.1')");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G10-SQL', 'G10-SQL', -1)");
            int server = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'G10-SQL'"));
            Sql.Execute(site.Database, "INSERT INTO tblSqlServers (AssetID, Name, Edition) VALUES (@p0, 'G10SQL', 'G10 Edition')", server);
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                Assert.Contains("tblsoftware", Get(client, "Software/Authorization/Default.aspx"));
                Assert.Contains("[\"G10 Editor\",\"G10 Soft\",2]", Get(client, "ReportJson.aspx?det=web50windowssoftware"));
                Assert.Contains("[\"G10 Player\",\"G10 Soft\",1]", Get(client, "ReportJson.aspx?det=web50macsoftwaretotal"));
                Assert.Contains("[\"G10 OS\",\"10.1\",1]", Get(client, "ReportJson.aspx?det=web50scannedos"));
                // The SQL server row starts with the asset id, then the name cell as an HTML link
                // whose quotes are JSON-escaped, then the server name and the edition.
                Assert.Contains("[" + server + ",\"<a href=\\\"/asset.aspx?AssetID=" + server + "\\\" class=\\\"popup\\\" rel=\\\"" + server + "\\\">G10-SQL</a>\",\"G10SQL\",\"G10 Edition\"", Get(client, "ReportJson.aspx?det=web50scannedqlservers"));
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", server);
                // sSearch_1 filters column 1 by its text: "G10 Ed" matches the editor and not the
                // player, so one record is displayed.
                string page = Get(client, "Software/Authorization/AuthorActions.aspx?action=getsoftware&sEcho=3&iDisplayStart=0&iDisplayLength=100&sSearch_1=G10%20Ed");
                // sEcho comes back as a number, so the table can match each answer to its request.
                Assert.Contains("\"sEcho\":3", page);
                Assert.Contains("\"iTotalDisplayRecords\":1", page);
                Assert.Contains("\"DT_RowId\":" + editor + ",", page);
                // Column 3 of the editor's row carries its install count, 2.
                Assert.Contains("\"3\":2", page);

                // Approval of a single row is posted as val and rowid; the answer is the icon's
                // markup, and val 1 is stored as Approved = 1.
                Assert.Contains("ok.png", G11DashboardTests.Post(client, "Software/Authorization/AuthorActions.aspx?action=setapproval", "val", "1", "rowid", player.ToString()));
                Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT Approved FROM tblSoftwareUni WHERE SoftID = @p0", player)));

                // save=deny applies to every row the filter matches. The editor becomes Approved =
                // 2, while the player, outside the filter, keeps the 1 set above.
                Get(client, "Software/Authorization/AuthorActions.aspx?action=getsoftware&sEcho=4&sSearch_1=G10%20Ed&save=deny");
                Assert.Equal(2L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT Approved FROM tblSoftwareUni WHERE SoftID = @p0", editor)));
                Assert.Equal(1L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT Approved FROM tblSoftwareUni WHERE SoftID = @p0", player)));
                // With column 2 filtered by G10 and column 4 by "denied", only the editor is left.
                Assert.Contains("\"iTotalDisplayRecords\":1", Get(client, "Software/Authorization/AuthorActions.aspx?action=getsoftware&sEcho=5&sSearch_2=G10&sSearch_4=denied"));
            }
        }

        [Fact]
        public void Active_X_controls_anti_virus_programs_and_product_keys_are_added_changed_and_removed_with_their_checks()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string actions = "Software/Authorization/ActivexActions.aspx?action=";
                // A GUID of a single space is refused like an empty one, so white space alone
                // counts as missing.
                Assert.Contains("\"Emsg\":\"Fill in the Active-X GUID.\"", G11DashboardTests.Post(client, actions + "frmaddactivex", "__VIEWSTATE", "", "guid", " ", "remark", ""));
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "frmaddactivex", "__VIEWSTATE", "", "guid", "{G10-AX}", "remark", "viewer"));
                // A second add of the same GUID is refused.
                Assert.Contains("already allowed", G11DashboardTests.Post(client, actions + "frmaddactivex", "__VIEWSTATE", "", "guid", "{G10-AX}", "remark", ""));
                // as Configtable posts a cell edited in place: the row's id is already the new text (bUsesStringAsId), the key is its cell or the original value
                G11DashboardTests.Post(client, actions + "edittblSafeguid", "value", "player", "guid", "{G10-AX}", "originalvalue", "viewer", "row_id", "player");
                Assert.Equal("player", Sql.Scalar(site.Database, "SELECT Remark FROM tblSafeguids WHERE guid = '{G10-AX}'"));
                Assert.Contains("{G10-AX}", Get(client, "Software/Authorization/Default.aspx"));
                G11DashboardTests.Post(client, actions + "deltblSafeguid", "guid", "{G10-AX}", "Remark", "player", "row_id", "player");
                Assert.Null(Sql.Scalar(site.Database, "SELECT guid FROM tblSafeguids WHERE guid = '{G10-AX}'"));

                actions = "Configuration/Antivirus/AntivirusActions.aspx?action=";
                Assert.Contains("\"Emsg\":\"Fill in a name.\"", G11DashboardTests.Post(client, actions + "frmaddantivirus", "__VIEWSTATE", "", "name", ""));
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "frmaddantivirus", "__VIEWSTATE", "", "name", "G10 Shield"));
                Assert.Contains("G10 Shield", Get(client, "Software/Antivirus/Default.aspx"));
                // A rename posts the new name as value and row_id and the old one as
                // originalvalue; the stored row ends up under the new name.
                G11DashboardTests.Post(client, actions + "edittblantivirus", "value", "G10 Guard", "originalvalue", "G10 Shield", "row_id", "G10 Guard");
                Assert.NotNull(Sql.Scalar(site.Database, "SELECT software FROM tsysantivirus WHERE software = 'G10 Guard'"));
                G11DashboardTests.Post(client, actions + "deltblantivirus", "software", "G10 Guard", "row_id", "G10 Guard");
                Assert.DoesNotContain("G10 Guard", Get(client, "Software/Antivirus/Default.aspx"));

                actions = "Configuration/ProductKeys/ProductKeysActions.aspx?action=";
                // The dialog needs the product, the registry key and the value, so an add with
                // only the product given is refused.
                Assert.Contains("Fill in the product, the registry key and the value.", G11DashboardTests.Post(client, actions + "frmaddproductkey", "__VIEWSTATE", "", "Product", "G10 Suite", "Regkey", "", "value", ""));
                // Enabled is sent as "on", the value a checked HTML checkbox posts.
                Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions + "frmaddproductkey", "__VIEWSTATE", "", "Product", "G10 Suite", "Regkey", @"SOFTWARE\G10", "value", "DigitalProductId", "Type", "DigitalProductId", "Enabled", "on"));
                // The CHK-prefixed action takes the checkbox cell: posting Enabled 0 stores 0.
                G11DashboardTests.Post(client, actions + "CHKedittblserials", "Product", "G10 Suite", "Regkey", @"SOFTWARE\G10", "Value", "DigitalProductId", "originalvalue", "", "row_id", "G10 Suite", "Enabled", "0");
                Assert.Equal(0L, Convert.ToInt64(Sql.Scalar(site.Database, "SELECT Enabled FROM TsysSerials WHERE Product = 'G10 Suite'")));
                // the Value column's cell is posted under the name of the edited cell's value too
                Assert.Contains("\"AddedRows\":[[\"SOFTWARE\\\\G10\\\\Keys\"]]", G11DashboardTests.Post(client, actions + "edittblserials", "value", @"SOFTWARE\G10\Keys", "Product", "G10 Suite", "Value", "DigitalProductId", "originalvalue", @"SOFTWARE\G10", "row_id", @"SOFTWARE\G10\Keys"));
                Assert.Equal(@"SOFTWARE\G10\Keys", Sql.Scalar(site.Database, "SELECT Regkey FROM TsysSerials WHERE Product = 'G10 Suite'"));
                Assert.Contains("G10 Suite", Get(client, "Software/ProductKeys/Default.aspx"));
                G11DashboardTests.Post(client, actions + "deltblserials", "Product", "G10 Suite", "Regkey", @"SOFTWARE\G10\Keys", "row_id", @"SOFTWARE\G10\Keys");
                Assert.Null(Sql.Scalar(site.Database, "SELECT Product FROM TsysSerials WHERE Product = 'G10 Suite'"));
            }
        }

        [Fact]
        public void The_software_reports_export_links_give_the_file_type_they_name()
        {
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('G10 Export Tool', 'G10 Soft')");
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID) SELECT 1, SoftID FROM tblSoftwareUni WHERE softwareName = 'G10 Export Tool'");
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                string page = Get(client, "Software/report.aspx?det=web50windowssoftware&title=Windows%20Software");
                // link finds the anchor with the given id and drops the leading slash from its
                // href, so the path is relative. It then decodes entities such as &amp; in the
                // query string.
                Func<string, string> link = id => WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(page, "<a href=\"/([^\"]+)\" id=\"" + id + "\"").Groups[1].Value);
                HttpResponseMessage xml = client.GetAsync(link("exportxml")).Result;
                // The XML export is checked by its media type and by a Software element holding
                // the seeded name.
                Assert.Equal("text/xml", xml.Content.Headers.ContentType.MediaType);
                Assert.Contains("<Software>G10 Export Tool</Software>", xml.Content.ReadAsStringAsync().Result);
                HttpResponseMessage excel = client.GetAsync(link("exportxls")).Result;
                // The Excel export is an HTML table served as application/vnd.ms-excel, so the
                // name appears in a td cell.
                Assert.Equal("application/vnd.ms-excel", excel.Content.Headers.ContentType.MediaType);
                Assert.Contains("<td>G10 Export Tool</td>", excel.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void A_row_added_by_a_dialog_answers_the_cells_between_the_icon_and_the_delete_link_that_its_table_adds()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
            {
                // Each add answers the new row's cells in AddedRows: the GUID and remark for
                // Active-X, the name alone for anti-virus, and for product keys a row beginning
                // with the product.
                Assert.Contains("\"AddedRows\":[[\"{G10-ROW}\",\"new\"]]", G11DashboardTests.Post(client, "Software/Authorization/ActivexActions.aspx?action=frmaddactivex", "__VIEWSTATE", "", "guid", "{G10-ROW}", "remark", "new"));
                Assert.Contains("\"AddedRows\":[[\"G10 Row Shield\"]]", G11DashboardTests.Post(client, "Configuration/Antivirus/AntivirusActions.aspx?action=frmaddantivirus", "__VIEWSTATE", "", "name", "G10 Row Shield"));
                Assert.Contains("\"AddedRows\":[[\"G10 Row Suite\",", G11DashboardTests.Post(client, "Configuration/ProductKeys/ProductKeysActions.aspx?action=frmaddproductkey", "__VIEWSTATE", "", "Product", "G10 Row Suite", "Regkey", "SOFTWARE", "value", "Key"));
                // ConfigTable.js puts the dummy row's first cell before the answer: the product keys' table has its icon there
                Assert.Matches("<tr class=\"dummy\">\\s*<td><img ", Get(client, "Software/ProductKeys/Default.aspx"));
            }
        }

        [Fact]
        public void The_software_report_opens_inside_the_software_master()
        {
            using (HttpClient client = G11DashboardTests.Admin(site))
                Assert.Contains("reptable", Get(client, "Software/report.aspx?det=web50scannedantivirus&title=Scanned%20anti-virus"));
        }
    }
}

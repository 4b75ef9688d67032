/*
 * Checks the license tracking pages under Software/licenses by seeding assets, operating systems,
 * SQL server instances, software and license rows, then reading the list pages, the compliance
 * pages and the tab answers of LicenseActions.aspx as an administrator. Pages are fetched with the
 * private Get, which fails the test on any status other than OK, and changes are posted with
 * G11DashboardTests.Post. Sql.Scalar reads the tables back to confirm what a post stored or
 * removed. Each test ends with a finally block that deletes rows it seeded or created.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>License tracking inside Software.master (G10): the license lists, their tabs (LicenseActions.aspx) and the compliance pages.</summary>
    [Collection("Web")]
    public class G10LicenceTests
    {
        /// <summary>
        /// The console shared by the "Web" collection; its Database receives every Sql call in
        /// these tests.
        /// </summary>
        private readonly WebConsole site;

        public G10LicenceTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Blocks on each async call and puts the URL and the status into the failure message, so a
        /// failed assertion names the page that answered badly.
        /// </summary>
        private static string Get(HttpClient client, string url)
        {
            HttpResponseMessage response = client.GetAsync(url).Result;
            Assert.True(response.StatusCode == HttpStatusCode.OK, url + ": " + response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void Os_licenses_are_listed_and_counted_against_the_installs_in_use()
        {
            // AssetUnique is unique to this test, so the new AssetID can be read back by it.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G10-LIC', 'G10-LIC', -1)");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'G10-LIC'"));
            try
            {
                // The asset gets a custom row and an operating system caption; "G10 OS Pro" is the
                // caption that the license's sub row names below.
                Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 1)", asset);
                Sql.Execute(site.Database, "INSERT INTO tblOperatingsystem (AssetID, Caption) VALUES (@p0, 'G10 OS Pro')", asset);
                // The license "G10 OS volume" covers the caption "G10 OS Pro" through its row in
                // tblOsLicensesSub, and no licenses have been ordered yet.
                Sql.Execute(site.Database, "INSERT INTO tblOsLicenses (OS, Priceperlicense, LicenseOwner) VALUES ('G10 OS volume', 75, 'G10 owner')");
                int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT OSLicenseID FROM tblOsLicenses WHERE OS = 'G10 OS volume'"));
                Sql.Execute(site.Database, "INSERT INTO tblOsLicensesSub (OSLicenseID, OS) VALUES (@p0, 'G10 OS Pro')", license);
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string page = Get(client, "Software/licenses/WindowsLicenses.aspx");
                    Assert.Contains("G10 OS volume", page);
                    Assert.Contains("navigationLeft", page);
                    // one install and no license bought: one missing, costing one license
                    page = Get(client, "Software/licenses/licensecalcOS.aspx");
                    Assert.Contains("G10 OS Pro</a> (1)", page);
                    // The window is the 400 characters just before the license name, where the
                    // row's status icon sits; the name must be at least 400 characters into the
                    // page, or Substring throws.
                    Assert.Contains("nok.png", page.Substring(page.IndexOf("G10 OS volume") - 400, 400));

                    // An order of one license covers the single install counted above, so the
                    // status icon turns from nok.png to ok.png.
                    Sql.Execute(site.Database, "INSERT INTO tblOsLicenseSubOrders (OSLicenseID, Orderdate, Nrlicenses, Priceperlicense, Ordernumber) VALUES (@p0, '2026-01-05', 1, 75, 'G10-PO')", license);
                    page = Get(client, "Software/licenses/licensecalcOS.aspx");
                    Assert.Contains("ok.png", page.Substring(page.IndexOf("G10 OS volume") - 400, 400));
                    // Needed beside the ok.png check because "ok.png" is part of "nok.png", so the
                    // Contains check alone would also pass on the old page.
                    Assert.DoesNotContain("nok.png", page.Substring(page.IndexOf("G10 OS volume") - 400, 400));
                    Assert.Contains("G10-PO", Get(client, "Software/licenses/LicenseActions.aspx?action=getosorders&id=" + license));
                    Assert.Contains("G10 OS Pro", Get(client, "Software/licenses/LicenseActions.aspx?action=getossoftware&id=" + license));
                    Assert.Contains("G10 owner", Get(client, "Software/licenses/LicenseActions.aspx?action=getosinfo&id=" + license));
                }
            }
            finally
            {
                // Rows tied to the asset go first and the asset last.
                Sql.Execute(site.Database, "DELETE FROM tblOperatingsystem WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssetCustom WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }

        [Fact]
        public void Sql_and_software_licenses_show_their_tabs_and_compliance_and_unlicensed_servers()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G10-SQL', 'G10-SQL', -1)");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'G10-SQL'"));
            try
            {
                // Two instances on one asset; only LICENSED gets a license server row below, so
                // SPARE shows as an unlicensed server and is the only one offered in the picker.
                Sql.Execute(site.Database, "INSERT INTO tblSqlServers (AssetID, Name) VALUES (@p0, 'G10-SQL\\LICENSED'), (@p0, 'G10-SQL\\SPARE')", asset);
                Sql.Execute(site.Database, "INSERT INTO tblSqlLicenses (Name, LicenseType, PricePerServer, LicenseTypeComments, LicenseContact) VALUES ('G10 database licence', 1, 900, 'G10 terms', 'G10 contact')");
                int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT LicenseID FROM tblSqlLicenses WHERE Name = 'G10 database licence'"));
                Sql.Execute(site.Database, "INSERT INTO tblSqlLicensesServer (sqllicenseID, Name, AssetName) VALUES (@p0, 'G10-SQL\\LICENSED', 'G10-SQL')", license);
                // serverOrder 1 makes this a server order of one license, which the getsqlorders
                // tab lists by its order number.
                Sql.Execute(site.Database, "INSERT INTO tblSqlLicenseOrders (sqllicenseID, Orderdate, Nrlicenses, Ordernumber, serverOrder) VALUES (@p0, '2026-02-01', 1, 'G10-SRV', 1)", license);
                Sql.Execute(site.Database, "INSERT INTO tblSqlLicensesSub (sqlLicenseID, softwareName, softwareVersion) VALUES (@p0, 'G10 Database Tools', '')", license);
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // The same tblSqlLicenses row shows on both the SQL license list and the
                    // software license list.
                    Assert.Contains("G10 database licence", Get(client, "Software/licenses/SQLLicenses.aspx"));
                    Assert.Contains("G10 database licence", Get(client, "Software/licenses/SoftwareLicenses.aspx"));
                    string page = Get(client, "Software/licenses/licensecalcSQL.aspx");
                    Assert.Contains("G10 database licence", page);
                    // The C# literal's doubled backslash is one backslash on the page, between the
                    // tags of a cell.
                    Assert.Contains(">G10-SQL\\SPARE<", page);
                    Assert.Contains("G10 Database Tools", Get(client, "Software/licenses/licensecalc.aspx"));

                    Assert.Contains("G10 terms", Get(client, "Software/licenses/LicenseActions.aspx?action=getsqlinfo&id=" + license));
                    Assert.Contains("G10-SRV", Get(client, "Software/licenses/LicenseActions.aspx?action=getsqlorders&id=" + license));
                    Assert.Contains("G10-SQL\\LICENSED", Get(client, "Software/licenses/LicenseActions.aspx?action=getsqlservers&id=" + license));
                    Assert.Contains("G10 Database Tools", Get(client, "Software/licenses/LicenseActions.aspx?action=getsoftware&id=" + license));
                    Assert.Contains("G10 contact", Get(client, "Software/licenses/LicenseActions.aspx?action=getinfo&id=" + license));
                    // sEcho and sSearch_3 are the picker's request parameters; the search narrows
                    // the rows to this asset's name.
                    string picker = Get(client, "Software/licenses/LicenseActions.aspx?action=getsqllicenseslist&id=" + license + "&sEcho=1&sSearch_3=G10-SQL");
                    // JSON escapes the backslash, so the answer holds two of them and the C#
                    // literal needs four.
                    Assert.Contains("\"G10-SQL\\\\SPARE\"", picker);
                    // The instance that already has a license server row is not offered again.
                    Assert.DoesNotContain("LICENSED", picker);
                    // selected is a JSON array of picker rows (instance, empty cell, asset, "1");
                    // the answer starts with the rows that were added.
                    Assert.Contains("[[\"G10-SQL\\\\SPARE\",", G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx?action=addsqlserver&id=" + license, "__VIEWSTATE", "",
                        "selected", "[[\"G10-SQL\\\\SPARE\",\"\",\"G10-SQL\",\"1\"]]"));
                    Assert.Contains("G10-SQL\\SPARE", Get(client, "Software/licenses/LicenseActions.aspx?action=getsqlservers&id=" + license));
                }
            }
            finally
            {
                // Only the SPARE license row is deleted by name here, then the asset's instances
                // and the asset.
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicensesServer WHERE Name = 'G10-SQL\\SPARE'");
                Sql.Execute(site.Database, "DELETE FROM tblSqlServers WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }

        [Fact]
        public void A_license_tab_saved_keeps_its_fields_and_a_bad_price_answers_its_message()
        {
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenses (Name, LicenseType, Priceperlicense) VALUES ('G10 saved licence', 1, 5)");
            int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(LicenseID) FROM tblSqlLicenses WHERE Name = 'G10 saved licence'"));
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // The same URL answers a GET with the tab and a POST by saving the tab's
                    // fields.
                    string url = "Software/licenses/LicenseActions.aspx?action=getinfo&id=" + license;
                    // A price that does not parse is refused with its exact message before
                    // anything is saved.
                    Assert.Contains("{\"Error\":true,\"Emsg\":\"'many' is not a valid number.\"", G11DashboardTests.Post(client, url, "__VIEWSTATE", "", "Priceperlicense", "many"));
                    // "on" is what a checked box posts; the expiration date is written day first.
                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, url, "__VIEWSTATE", "", "Priceperlicense", "12.50", "LicenseType", "3",
                        "LicenseContract", "on", "LicenseExpiration", "31/12/2099", "LicenseOwner", "G10 owner", "Comments", "G10 saved"));
                    string tab = Get(client, url);
                    // The price shows with two decimals, as it was posted.
                    Assert.Contains("value=\"12.50\"", tab);
                    Assert.Contains("31/12/2099", tab);
                    Assert.Contains("G10 owner", tab);
                    // ToString compares the stored type without fixing the column's .NET type.
                    Assert.Equal("3", Sql.Scalar(site.Database, "SELECT LicenseType FROM tblSqlLicenses WHERE LicenseID = @p0", license).ToString());
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE LicenseID = @p0", license);
            }
        }

        [Fact]
        public void Os_licenses_added_with_their_systems_show_in_the_list_and_tab_and_go_by_their_delete_links()
        {
            // Nothing is seeded; the licenses come from the posts, and the finally block deletes
            // them by OS name.
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string actions = "Software/licenses/LicenseActions.aspx";
                    // id=-1 asks for a new license; an empty selection gets the message instead.
                    Assert.Contains("\"Error\":true,\"Emsg\":\"Select an operating system.\"", G11DashboardTests.Post(client, actions + "?action=addos&id=-1", "__VIEWSTATE", "", "selected", "[]"));
                    string added = G11DashboardTests.Post(client, actions + "?action=addos&id=-1", "__VIEWSTATE", "", "selected", "[\"G10 OS Added\"]");
                    int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(OSLicenseID) FROM tblOsLicenses WHERE OS = 'G10 OS Added'"));
                    // The answer's row pairs the OS name with the new license's ID, which must
                    // match the MAX(OSLicenseID) read just before.
                    Assert.Contains("[[\"G10 OS Added\"," + license + "]]", added);
                    Assert.Contains("G10 OS Added", Get(client, "Software/licenses/WindowsLicenses.aspx"));

                    // The same action with a real id adds the OS to that license as another sub
                    // row instead of creating a license.
                    G11DashboardTests.Post(client, actions + "?action=addos&id=" + license, "__VIEWSTATE", "", "selected", "[\"G10 OS Extra\"]");
                    string tab = actions + "?action=getossoftware&id=" + license;
                    Assert.Contains("G10 OS Extra", Get(client, tab));
                    string sub = Sql.Scalar(site.Database, "SELECT OSLicensesubid FROM tblOsLicensesSub WHERE OS = 'G10 OS Extra'").ToString();
                    // The delete posts the action and the sub row's ID as form fields, to the URL
                    // without a query string.
                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, actions, "action", "delossoftware", "OSLicensesubid", sub));
                    Assert.DoesNotContain("G10 OS Extra", Get(client, tab));

                    string order = actions + "?action=addorder&to=os&id=" + license;
                    // A count that does not parse gets its message, even though the empty order
                    // date is not the field reported.
                    Assert.Contains("\"Emsg\":\"'some' is not a valid number.\"", G11DashboardTests.Post(client, order, "__VIEWSTATE", "", "Orderdate", "", "Nrlicenses", "some", "Priceperlicense", "1"));
                    // The answer's row holds the count as a number and the price as text with two
                    // decimals: "40" comes back as "40.00".
                    Assert.Contains("[[\"01/02/2099\",3,\"40.00\",\"G10-PO-7\",\"\",\"G10-KEY\",", G11DashboardTests.Post(client, order, "__VIEWSTATE", "", "Orderdate", "01/02/2099",
                        "Nrlicenses", "3", "Priceperlicense", "40", "Ordernumber", "G10-PO-7", "Comments", "", "Licensekey", "G10-KEY"));
                    Assert.Contains("G10-PO-7", Get(client, actions + "?action=getosorders&id=" + license));

                    // The field name LicenseidID is the one that the list's cells carry.
                    G11DashboardTests.Post(client, actions, "action", "delosLicense", "LicenseidID", license.ToString());
                    // Deleting the license also removes its orders and sub rows, so both lookups
                    // find no row and Scalar answers null.
                    Assert.Null(Sql.Scalar(site.Database, "SELECT OSLicenseID FROM tblOsLicenseSubOrders WHERE OSLicenseID = @p0", license));
                    Assert.DoesNotContain("G10 OS Added", Get(client, "Software/licenses/WindowsLicenses.aspx"));
                    Assert.Null(Sql.Scalar(site.Database, "SELECT OSLicenseID FROM tblOsLicensesSub WHERE OSLicenseID = @p0", license));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblOsLicensesSub WHERE OS IN ('G10 OS Added', 'G10 OS Extra')");
                Sql.Execute(site.Database, "DELETE FROM tblOsLicenses WHERE OS = 'G10 OS Added'");
            }
        }

        [Fact]
        public void A_sql_server_license_group_added_shows_in_its_list_and_an_empty_name_answers_its_message()
        {
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // Unlike addos, selected holds the name as plain text rather than a JSON
                    // array.
                    string url = "Software/licenses/LicenseActions.aspx?action=addsqllicense&id=-1";
                    // A name of one space counts as empty.
                    Assert.Contains("\"Error\":true,\"Emsg\":\"Fill in a name.\"", G11DashboardTests.Post(client, url, "__VIEWSTATE", "", "selected", " "));
                    Assert.Contains("[[\"G10 SQL group\",", G11DashboardTests.Post(client, url, "__VIEWSTATE", "", "selected", "G10 SQL group"));
                    Assert.Contains("G10 SQL group", Get(client, "Software/licenses/SQLLicenses.aspx"));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE Name = 'G10 SQL group'");
            }
        }

        [Fact]
        public void A_software_license_added_from_its_list_shows_there_with_its_id_for_the_tabs()
        {
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // The getsoftware link ends at the closing quote, so the page writes it with
                    // no id.
                    string page = Get(client, "Software/licenses/SoftwareLicenses.aspx");
                    Assert.Contains("LicenseActions.aspx?action=addsqllicense&id=-1", page);
                    Assert.Contains("LicenseActions.aspx?action=getsoftware\"", page);
                    // A software license is created by the same addsqllicense action as a SQL
                    // group and lands in tblSqlLicenses.
                    G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx?action=addsqllicense&id=-1", "__VIEWSTATE", "", "selected", "G10 software licence");
                    object id = Sql.Scalar(site.Database, "SELECT MAX(LicenseID) FROM tblSqlLicenses WHERE Name = 'G10 software licence'");
                    // Removing "\r" lets the match work with either line ending; the name cell is
                    // followed by a hidden cell whose axis is LicenseidID and whose text is the
                    // new ID.
                    Assert.Contains("G10 software licence</td>\n                <td class=\"dummy\" axis=\"LicenseidID\">" + id + "</td>", Get(client, "Software/licenses/SoftwareLicenses.aspx").Replace("\r", ""));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE Name = 'G10 software licence'");
            }
        }

        [Fact]
        public void Software_picked_for_a_license_shows_in_its_tab_and_leaves_the_picker_until_it_is_deleted()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G10-PICK', 'G10-PICK', -1)");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'G10-PICK'"));
            Sql.Execute(site.Database, "INSERT INTO tblSoftwareUni (softwareName, SoftwarePublisher) VALUES ('G10 Pick Tool', 'G10 Soft')");
            int soft = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(SoftID) FROM tblSoftwareUni WHERE softwareName = 'G10 Pick Tool'"));
            // One install of version 2.0 on the seeded asset, so the picker has one row for this
            // software.
            Sql.Execute(site.Database, "INSERT INTO tblSoftware (AssetID, softID, softwareVersion) VALUES (@p0, @p1, '2.0')", asset, soft);
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenses (Name, LicenseType) VALUES ('G10 pick licence', 0)");
            int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(LicenseID) FROM tblSqlLicenses WHERE Name = 'G10 pick licence'"));
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // id comes before action, so the string can end in "action=" and each call
                    // appends its action name.
                    string actions = "Software/licenses/LicenseActions.aspx?id=" + license + "&action=";
                    // The search is lower case, yet it matches "G10 Pick Tool", so the picker's
                    // search ignores case here.
                    string picker = actions + "getsoftwarelist&sEcho=1&sSearch_1=g10 pick";
                    Assert.Contains("\"G10 Pick Tool\",\"G10 Soft\",\"2.0\",1,", Get(client, picker));
                    Assert.Contains("\"Emsg\":\"Select the software.\"", G11DashboardTests.Post(client, actions + "addsoftware", "__VIEWSTATE", "", "selected", "[]"));
                    // Each selected row is a [name, version] pair.
                    Assert.Contains("[[\"G10 Pick Tool\",", G11DashboardTests.Post(client, actions + "addsoftware", "__VIEWSTATE", "", "selected", "[[\"G10 Pick Tool\",\"2.0\"]]"));
                    Assert.Contains("G10 Pick Tool", Get(client, actions + "getsoftware"));
                    // Once picked, the software leaves the picker, and the same search then
                    // answers no rows.
                    Assert.Contains("\"iTotalRecords\":0,", Get(client, picker));

                    string sub = Sql.Scalar(site.Database, "SELECT LicenseSubID FROM tblSqlLicensesSub WHERE sqlLicenseID = @p0", license).ToString();
                    // The delete is keyed by LicenseSubID, posted as a form field with the action.
                    G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx", "action", "delsoftware", "LicenseSubID", sub);
                    Assert.DoesNotContain("G10 Pick Tool", Get(client, actions + "getsoftware"));
                }
            }
            finally
            {
                // Sub rows and the license go first, then the install, the software entry and the
                // asset.
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicensesSub WHERE sqlLicenseID = @p0", license);
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE LicenseID = @p0", license);
                Sql.Execute(site.Database, "DELETE FROM tblSoftware WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblSoftwareUni WHERE SoftID = @p0", soft);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
            }
        }

        [Fact]
        public void Software_typed_into_the_picker_is_answered_as_its_row_and_added_to_the_license()
        {
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenses (Name, LicenseType) VALUES ('G10 typed licence', 0)");
            int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(LicenseID) FROM tblSqlLicenses WHERE Name = 'G10 typed licence'"));
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string typed = "Software/licenses/LicenseActions.aspx?action=addnewsoftlicense";
                    // A post with an empty data field answers the entry form rather than saving.
                    Assert.Contains("name=\"version\"", G11DashboardTests.Post(client, typed, "data", ""));
                    // StartsWith checks that the answer opens with the error, so nothing was
                    // added.
                    Assert.StartsWith("{\"Error\":true,\"Emsg\":\"Fill in a name.\"", G11DashboardTests.Post(client, typed, "name", " ", "version", "1", "chksm", "0"));
                    string answer = G11DashboardTests.Post(client, typed, "name", "G10 Typed & One", "version", "1.0", "chksm", "0");
                    Assert.StartsWith("{\"Error\":false,", answer);
                    // The answer HTML-encodes the name's "&" and holds the version twice: [name,
                    // version, version].
                    Assert.Contains("\"AddedRows\":[[\"G10 Typed &amp; One\",\"1.0\",\"1.0\"]]", answer);
                    Assert.Contains("\"AddedRows\":[[\"G10 Typed OS\",", G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx?action=addnewos", "addOS", "G10 Typed OS"));
                    // The raw "&" goes into the JSON selection; the tab shows it encoded.
                    G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx?action=addsoftware&id=" + license, "__VIEWSTATE", "",
                        "selected", "[[\"G10 Typed & One\",\"1.0\"],[\"G10 Typed Two\",\"2.5\"]]");
                    string tab = Get(client, "Software/licenses/LicenseActions.aspx?action=getsoftware&id=" + license);
                    Assert.Contains("G10 Typed &amp; One", tab);
                    Assert.Contains("G10 Typed Two", tab);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicensesSub WHERE sqlLicenseID = @p0", license);
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE LicenseID = @p0", license);
            }
        }

        [Fact]
        public void Sql_licenses_show_under_the_columns_of_their_type_and_count_their_terms_a_server()
        {
            // Types 2, 3 and 4 with 4, 8 and 25 terms; only the last shares its CALs across
            // servers.
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenses (Name, LicenseType, NrOfTerms, SharedCAL) VALUES ('G10 processors', 2, 4, 0), ('G10 cores', 3, 8, 0), ('G10 shared CALs', 4, 25, 1)");
            // Servers A and B are tied to the processor and shared CAL licenses; the core license
            // gets none.
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicensesServer (sqllicenseID, Name, AssetName) SELECT LicenseID, 'G10-TYPE\\A', 'G10-TYPE' FROM tblSqlLicenses WHERE Name IN ('G10 processors', 'G10 shared CALs')");
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicensesServer (sqllicenseID, Name, AssetName) SELECT LicenseID, 'G10-TYPE\\B', 'G10-TYPE' FROM tblSqlLicenses WHERE Name IN ('G10 processors', 'G10 shared CALs')");
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string page = Get(client, "Software/licenses/licensecalcSQL.aspx").Replace("\r", "");
                    // Takes the page from a type's table to its end, so the first match after that
                    // point is searched, and later tables are in range too.
                    Func<int, string> table = type => page.Substring(page.IndexOf("id=\"typetable" + type + "\""));
                    // \s* allows the line break and indent between the tab and its label.
                    Assert.Matches("id=\"tabnr2\">\\s*<span>Per processor</span>", page);
                    Assert.Matches("id=\"tabnr4\">\\s*<span>Server \\+ CAL</span>", page);
                    // two servers of four processors each; 25 CALs that the servers share
                    Assert.Contains("# Price/Processor", table(2).Substring(0, table(2).IndexOf("G10 processors")));
                    // Two servers with four processors each: 2 × 4 = 8 in the 1500 characters
                    // after the license name.
                    Assert.Contains("nowrap\">8</td>", table(2).Substring(table(2).IndexOf("G10 processors"), 1500));
                    Assert.Contains("# Price/Core", table(3).Substring(0, table(3).IndexOf("G10 cores")));
                    Assert.Contains("# CALs In use", table(4).Substring(0, table(4).IndexOf("G10 shared CALs")));
                    // The shared CALs count 25 once, not 25 for each of the two servers.
                    Assert.Contains("nowrap\">25</td>", table(4).Substring(table(4).IndexOf("G10 shared CALs")));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicensesServer WHERE AssetName = 'G10-TYPE'");
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE Name IN ('G10 processors', 'G10 cores', 'G10 shared CALs')");
            }
        }

        [Fact]
        public void A_document_uploaded_to_a_license_is_listed_sent_back_and_deleted_with_its_file()
        {
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenses (Name, LicenseType) VALUES ('G10 doc licence', 0)");
            int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(LicenseID) FROM tblSqlLicenses WHERE Name = 'G10 doc licence'"));
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    string actions = "Software/licenses/LicenseActions.aspx?action=";
                    // A multipart form is built by hand, since the file goes up as a part named
                    // fileupload with its file name.
                    var upload = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new StringContent("G10 Contract"), "docname" },
                        { new StringContent("signed"), "doccomment" }, { new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("G10 terms")), "fileupload", "g10-contract.txt" } };
                    // Posted through the client directly, because the helper sends name/value
                    // pairs and not this multipart content.
                    string answer = client.PostAsync(actions + "adddoc&id=" + license, upload).Result.Content.ReadAsStringAsync().Result;
                    // The server makes the Doclink; it then serves as the id for getdocfile and as
                    // the key for deldoc.
                    string link = Sql.Scalar(site.Database, "SELECT Doclink FROM tblSqlLicenseDocs WHERE SqlLicenseId = @p0", license).ToString();
                    // The answer is JSON, so the anchor's quote is escaped; the row holds the
                    // link, the link text and the comment.
                    Assert.Contains("action=getdocfile&id=" + link + "\\\">G10 Contract</a>\",\"" + link + "\",\"signed\"]]", answer);
                    Assert.Contains("action=getdocfile&id=" + link + "\">G10 Contract</a>", Get(client, actions + "getdocs&id=" + license));
                    // getdocfile answers the uploaded bytes exactly.
                    Assert.Equal("G10 terms", Get(client, actions + "getdocfile&id=" + link));

                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx", "action", "deldoc", "LicensesubdocID", link));
                    Assert.DoesNotContain("G10 Contract", Get(client, actions + "getdocs&id=" + license));
                    // No directory named by the link may remain under web/assetdocs/licenses after
                    // the delete.
                    Assert.False(System.IO.Directory.Exists(System.IO.Path.Combine(WebConsole.Root, "web", "assetdocs", "licenses", link)));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenseDocs WHERE SqlLicenseId = @p0", license);
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE LicenseID = @p0", license);
            }
        }

        [Fact]
        public void An_order_edited_in_place_is_saved_to_the_column_of_its_cell_and_a_bad_number_answers_its_message()
        {
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenses (Name, LicenseType) VALUES ('G10 edited orders', 4)");
            int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(LicenseID) FROM tblSqlLicenses WHERE Name = 'G10 edited orders'"));
            // One order of 4 licenses at 50 each, not a server order.
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenseOrders (sqllicenseID, Orderdate, Nrlicenses, Priceperlicense, Ordernumber, serverOrder) VALUES (@p0, '2026-03-01', 4, 50, 'G10-CAL', 0)", license);
            string order = Sql.Scalar(site.Database, "SELECT Licenseorderid FROM tblSqlLicenseOrders WHERE sqllicenseID = @p0", license).ToString();
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // the row as the table's script posts it, but the edited cell, whose new value comes as value
                    string[] row = { "serverorder", "0", "Orderdate", "01/03/2026", "Nrlicenses", "4", "Priceperlicense", "50", "Ordernumber", "G10-CAL", "Comments", "",
                        "Licenseorderid", order, "originalvalue", "", "chksm", "0", "action", "sqlorderstable", "id", "" };
                    // Removes the edited cell's name/value pair and appends "value" with the new
                    // text; for "Nrlicenses" (index 4) it keeps items 0 to 3, skips 4 and 5, and
                    // resumes at "Priceperlicense". Array.IndexOf takes the first match, so no
                    // earlier value may equal a cell name.
                    Func<string, string, string> edit = (cell, value) => G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx",
                        row.Take(Array.IndexOf(row, cell)).Concat(row.Skip(Array.IndexOf(row, cell) + 2)).Concat(new[] { "value", value }).ToArray());
                    // The bad count is refused, and the check at the end still reads 4.
                    Assert.Contains("\"Emsg\":\"'many' is not a valid number.\"", edit("Nrlicenses", "many"));
                    // An accepted edit answers the new cell text as its only added row.
                    Assert.Contains("\"AddedRows\":[[\"02/04/2027\"]]", edit("Orderdate", "02/04/2027"));
                    Assert.Contains("02/04/2027", Get(client, "Software/licenses/LicenseActions.aspx?action=getsqlorders&id=" + license));
                    Assert.Equal("4", Sql.Scalar(site.Database, "SELECT Nrlicenses FROM tblSqlLicenseOrders WHERE Licenseorderid = @p0", order).ToString());
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenseOrders WHERE sqllicenseID = @p0", license);
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE LicenseID = @p0", license);
            }
        }

        [Fact]
        public void A_document_comment_edited_in_place_is_saved_and_shows_in_its_tab()
        {
            Sql.Execute(site.Database, "INSERT INTO tblOsLicenses (OS) VALUES ('G10 OS documented')");
            int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(OSLicenseID) FROM tblOsLicenses WHERE OS = 'G10 OS documented'"));
            Sql.Execute(site.Database, "INSERT INTO tblOsLicenseDocs (OSLicenseId, Docname, Doclink, comments) VALUES (@p0, 'G10 OS terms', 'g10-os-terms', 'old')", license);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    // The doc row is keyed by its Doclink; the "&" in the new comment comes back
                    // encoded in the answer and in the tab.
                    Assert.Contains("\"AddedRows\":[[\"G10 signed &amp; filed\"]]", G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx", "LicensesubdocID", "g10-os-terms",
                        "originalvalue", "old", "chksm", "0", "action", "docstableos", "id", "", "value", "G10 signed & filed"));
                    Assert.Contains("G10 signed &amp; filed", Get(client, "Software/licenses/LicenseActions.aspx?action=getosdocs&id=" + license));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblOsLicenseDocs WHERE OSLicenseId = @p0", license);
                Sql.Execute(site.Database, "DELETE FROM tblOsLicenses WHERE OSLicenseID = @p0", license);
            }
        }

        [Fact]
        public void A_sql_server_license_deleted_leaves_its_list_with_its_servers_orders_and_documents()
        {
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenses (Name, LicenseType) VALUES ('G10 deleted SQL licence', 1)");
            int license = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(LicenseID) FROM tblSqlLicenses WHERE Name = 'G10 deleted SQL licence'"));
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicensesServer (sqllicenseID, Name, AssetName) VALUES (@p0, 'G10-DEL\\SQL', 'G10-DEL')", license);
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenseOrders (sqllicenseID, Nrlicenses, serverOrder) VALUES (@p0, 1, 1)", license);
            Sql.Execute(site.Database, "INSERT INTO tblSqlLicenseDocs (SqlLicenseId, Docname, Doclink) VALUES (@p0, 'G10 deleted doc', 'g10-deleted')", license);
            try
            {
                using (HttpClient client = G11DashboardTests.Admin(site))
                {
                    Assert.Contains("rel=\"delsqllicense\"", Get(client, "Software/licenses/SQLLicenses.aspx"));
                    // The row's cells and the delsqllicense action are posted as form fields.
                    Assert.Contains("\"Error\":false", G11DashboardTests.Post(client, "Software/licenses/LicenseActions.aspx", "Name", "G10 deleted SQL licence", "LicenseID", license.ToString(),
                        "originalvalue", "", "chksm", "0", "action", "delsqllicense"));
                    Assert.DoesNotContain("G10 deleted SQL licence", Get(client, "Software/licenses/SQLLicenses.aspx"));
                    // All three child tables are queried with the same column name; Scalar answers
                    // null when no row is left.
                    foreach (string table in new[] { "tblSqlLicensesServer", "tblSqlLicenseOrders", "tblSqlLicenseDocs" })
                        Assert.Null(Sql.Scalar(site.Database, "SELECT sqllicenseID FROM " + table + " WHERE sqllicenseID = @p0", license));
                }
            }
            finally
            {
                // Child rows are cleared before the license row.
                foreach (string table in new[] { "tblSqlLicensesServer", "tblSqlLicenseOrders", "tblSqlLicenseDocs" })
                    Sql.Execute(site.Database, "DELETE FROM " + table + " WHERE sqllicenseID = @p0", license);
                Sql.Execute(site.Database, "DELETE FROM tblSqlLicenses WHERE LicenseID = @p0", license);
            }
        }
    }
}

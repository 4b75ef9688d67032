/*
 * Integration tests for the scanning credentials pages, run over HTTP as an administrator and
 * checked against tsysCredentials and tsysCredentialMappings. They add, edit, import and delete
 * credentials through credentialsactions.aspx and through the SelectCredential.aspx mapping
 * dialog. Several tests scrape option values from the returned HTML with regular expressions, to
 * check that each credential kind and each mapping kind is listed once and that the numbers the
 * forms post are the numbers stored. Test data is named 'G07 …' so that cleanup can match it by
 * name. The Import helper builds the multipart upload that the CSV import action reads.
 */
using System;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The scanning credentials pages (Scanning/Credentials/): credentials and what they are mapped to.</summary>
    [Collection("Web")]
    public class G07CredentialsTests
    {
        /// <summary>
        /// The actions page is used both for form posts and for GET requests that return forms or
        /// dialogs.
        /// </summary>
        private const string Actions = "Scanning/Credentials/credentialsactions.aspx";
        /// <summary>
        /// Posting to this URL creates a mapping from the mtype, newID (or iprangeselect) and
        /// selected fields.
        /// </summary>
        private const string Select = "Scanning/Credentials/SelectCredential.aspx?action=select&type=mapping&new=1";
        private readonly WebConsole site;

        public G07CredentialsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_credential_is_added_listed_edited_and_deleted()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Contains("<title>Credentials | Scanning</title>", client.GetStringAsync("Scanning/Credentials/").Result);
                // An empty name is refused, and the answer flags the name field in ReturnValues
                // rather than raising an error page.
                Assert.Contains("\"ReturnValues\":{\"name\":true}", G06ScanningTargetsTests.PostForm(client, Actions + "?action=addcred", "type", "1", "name", "", "login", "LAB\\scan", "password", "x"));
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=addcred", "type", "1", "name", "G07 lab", "login", "LAB\\scan", "password", "Secret1");
                // Names must be unique even across kinds: the same name with type 4 is refused.
                Assert.Contains("A credential with this name already exists.", G06ScanningTargetsTests.PostForm(client, Actions + "?action=addcred", "type", "4", "name", "G07 lab", "login", "root", "password", "x"));
                object id = Sql.Scalar(site.Database, "SELECT CredID FROM tsysCredentials WHERE Credname = 'G07 lab'");
                // The list is filtered on the 'G07' name prefix and starts at page 0.
                string list = client.GetStringAsync("Scanning/Credentials/CurrentCredentials.aspx?page=0&credentialsnamefilter=G07").Result;
                Assert.Contains("data-testid=\"row-item-credential-username\">LAB\\scan</td>", list);
                // The new credential has no mappings yet.
                Assert.Contains("Not mapped", list);
                Assert.Contains("Global SSH", list);

                Assert.Contains("value=\"G07 lab\"", client.GetStringAsync(Actions + "?action=editcred&id=" + id).Result);
                // The edit form posts its kind as "credtype" rather than "type", and a password of
                // five asterisks means the stored password is kept.
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=editcred&id=" + id, "credtype", "1", "name", "G07 lab", "login", "LAB\\scan2", "password", "*****");
                Assert.Equal("LAB\\scan2", Sql.Scalar(site.Database, "SELECT Username FROM tsysCredentials WHERE CredID = @p0", id));
                // The check shows that the mask did not overwrite the stored password.
                Assert.Equal("Secret1", Sql.Scalar(site.Database, "SELECT Password FROM tsysCredentials WHERE CredID = @p0", id));
                G06ScanningTargetsTests.Post(client, Actions + "?action=delcred&id=" + id);
                // Once deleted, the lookup by id is expected to find no row.
                Assert.Null(Sql.Scalar(site.Database, "SELECT CredID FROM tsysCredentials WHERE CredID = @p0", id));
            }
        }

        [Fact]
        public void Each_kind_is_listed_once_and_stored_with_the_number_the_service_reads()
        {
            // A type 18 row is seeded directly, because the selection dialog check below needs a
            // credential of that kind.
            Sql.Execute(site.Database, "INSERT INTO tsysCredentials (Credname, Credtype, Username, Password) VALUES ('G07 msc', 18, 'app', 'd')");
            object msc = Sql.Scalar(site.Database, "SELECT CredID FROM tsysCredentials WHERE Credname = 'G07 msc'");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Each match captures an option's numeric value in group 1 and its label text, up
                // to the end of the line, in group 2.
                var kinds = System.Text.RegularExpressions.Regex.Matches(client.GetStringAsync(Actions + "?action=addcred").Result, "value=\"(\\d+)\"[^>]*class=\"credTypeOption\"[^>]*>([^\r\n]+)").Cast<System.Text.RegularExpressions.Match>().ToList();
                // No two options in the add form may share a label.
                Assert.Equal(kinds.Count, kinds.Select(m => m.Groups[2].Value).Distinct().Count());
                // The list page's kind filter is checked the same way, by the numbers in its
                // data-cy attributes.
                var filter = System.Text.RegularExpressions.Regex.Matches(client.GetStringAsync("Scanning/Credentials/CurrentCredentials.aspx?page=0").Result, "data-cy=\"option-(\\d+)\"").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToList();
                Assert.Equal(filter.Count, filter.Distinct().Count());
                // The SSH value is taken from the form itself, so whatever number the form posts
                // for SSH, it must end up stored as Credtype 4.
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=addcred", "type", kinds.Single(m => m.Groups[2].Value == "SSH").Groups[1].Value, "name", "G07 ssh", "login", "root", "password", "x", "sshSubType", "1");
                Assert.Equal(4, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT Credtype FROM tsysCredentials WHERE Credname = 'G07 ssh'")));
                // The pattern allows leading whitespace in the class attribute, and the dialog is
                // expected to mark the seeded type 18 credential with the mscCredential class.
                Assert.Matches("<li id=\"" + msc + "\"[^>]*class=\"\\s*mscCredential", client.GetStringAsync(Select).Result);
            }
            Sql.Execute(site.Database, "DELETE FROM tsysCredentials WHERE Credname IN ('G07 msc', 'G07 ssh')");
        }

        [Fact]
        public void A_credential_added_from_the_mapping_dialog_answers_the_kind_and_icon_that_the_dialog_draws()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // SelectCredential.aspx gives the new row the class of its kind ('AWS', 'Microsoft Cloud Service') and the icon in AddedRows[0][4]
                Assert.Contains("\"AWS\",\"G07 aws\",\"AKIA\",\"cloud_aws16.png\"]", G06ScanningTargetsTests.PostForm(client, Actions + "?action=addcred&to=mapping&mtype=Aws", "type", "11", "name", "G07 aws", "login", "AKIA", "password", "s"));
                // Type 18 posts an extra appId field next to its login and password.
                Assert.Contains("\"Microsoft Cloud Service\",\"G07 msc365\"", G06ScanningTargetsTests.PostForm(client, Actions + "?action=addcred&to=mapping&mtype=Office365V2", "type", "18", "name", "G07 msc365", "appId", "app", "login", "tenant", "password", "s"));
            }
            Sql.Execute(site.Database, "DELETE FROM tsysCredentials WHERE Credname IN ('G07 aws', 'G07 msc365')");
        }

        [Fact]
        public void A_global_credential_is_edited_from_its_form_that_posts_no_name()
        {
            // The global SSH credential is looked up by its fixed name.
            object id = Sql.Scalar(site.Database, "SELECT CredID FROM tsysCredentials WHERE Credname = 'Global SSH'");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // With global=1 no name field is posted, yet the edit is expected to succeed.
                Assert.Contains("\"Error\":false", G06ScanningTargetsTests.PostForm(client, Actions + "?action=editcred&global=1&id=" + id, "credtype", "4", "login", "root", "password", "x", "sshSubType", "1"));
                Assert.Equal("root", Sql.Scalar(site.Database, "SELECT Username FROM tsysCredentials WHERE Credname = 'Global SSH'"));
            }
            // After the test, the global credential is left with an empty username and a null
            // password.
            Sql.Execute(site.Database, "UPDATE tsysCredentials SET Username = '', Password = NULL WHERE CredID = @p0", id);
        }

        [Fact]
        public void Each_mapping_kind_is_listed_once_in_the_mappings_filter()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                var kinds = System.Text.RegularExpressions.Regex.Matches(client.GetStringAsync("Scanning/Credentials/CredentialsMappings.aspx?page=0").Result, "data-cy=\"option-(\\d+)\"").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value).ToList();
                // Mapping kind 17 must be offered in the mappings filter.
                Assert.Contains("17", kinds);
                Assert.Equal(kinds.Count, kinds.Distinct().Count());
            }
        }

        [Fact]
        public void Credentials_are_imported_from_a_csv_file_a_line_each()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // A line whose type is not a known kind fails the import and is reported by its
                // line number.
                Assert.Contains("Line 2 is no name, type, login and password.", Import(client, "G07 import ssh,SSH,root,pw\nG07 import bad,Nothing,x,y\n"));
                // The valid first line of that file is not stored either, so one bad line rejects
                // the whole file.
                Assert.Null(Sql.Scalar(site.Database, "SELECT CredID FROM tsysCredentials WHERE Credname = 'G07 import ssh'"));
                // A kind given by its number is accepted, an empty login is allowed, and the
                // answer's Emsg is "1" for this one-line file.
                Assert.Contains("\"Emsg\":\"1\"", Import(client, "G07 import snmp,2,,public\n"));
                Assert.Equal(2, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT Credtype FROM tsysCredentials WHERE Credname = 'G07 import snmp'")));
            }
            Sql.Execute(site.Database, "DELETE FROM tsysCredentials WHERE Credname LIKE 'G07 import %'");
        }

        /// <summary>
        /// Posts the CSV text as an uploaded file named credentials.csv in the FileText field, next
        /// to an empty __VIEWSTATE field, and returns the response body; it blocks on .Result.
        /// </summary>
        private static string Import(HttpClient client, string csv)
        {
            var form = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(csv)), "FileText", "credentials.csv" } };
            return client.PostAsync(Actions + "?action=importcredentials", form).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void Credentials_are_mapped_to_an_address_in_order_and_taken_off_it()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysCredentials (Credname, Credtype, Username, Password) VALUES ('G07 first', 1, 'LAB\\one', 'a')");
            Sql.Execute(site.Database, "INSERT INTO tsysCredentials (Credname, Credtype, Username, Password) VALUES ('G07 second', 4, 'root', 'b')");
            object first = Sql.Scalar(site.Database, "SELECT CredID FROM tsysCredentials WHERE Credname = 'G07 first'");
            object second = Sql.Scalar(site.Database, "SELECT CredID FROM tsysCredentials WHERE Credname = 'G07 second'");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // An address with three octets is refused.
                Assert.Contains("Fill in an IPv4 address.", G06ScanningTargetsTests.PostForm(client, Select, "mtype", "IpAddress", "newID", "10.63.0", "selected", "[\"" + first + "\"]"));
                // Both credentials are mapped in the order they appear in the selected array.
                G06ScanningTargetsTests.PostForm(client, Select, "mtype", "IpAddress", "newID", "10.63.0.7", "selected", "[\"" + first + "\",\"" + second + "\"]");
                string mappings = client.GetStringAsync("Scanning/Credentials/CredentialsMappings.aspx?page=0&mappingtargetfilter=10.63.0.7").Result;
                Assert.Contains("data-cy=\"mapped-to-10.63.0.7\"", mappings);
                // The mappings list is expected to show the credentials in that same order.
                Assert.True(mappings.IndexOf("mapping-credential-G07 first") < mappings.IndexOf("mapping-credential-G07 second"));

                // Each order[] value is "position_CredID", so here second is moved to position 1
                // and first to position 2.
                G06ScanningTargetsTests.Post(client, Actions + "?action=CredDomainPrior&domain=10.63.0.7&type=IpAddress", "order[]", "1_" + second, "order[]", "2_" + first);
                // Position 1 is expected to be stored as Priority 0.
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT Priority FROM tsysCredentialMappings WHERE Target = '10.63.0.7' AND CredID = @p0", second)));
                // Removing one credential from the target leaves the other mapping in place: 2 − 1
                // = 1 row.
                G06ScanningTargetsTests.Post(client, Actions + "?action=DeleteAssignedCred&type=IpAddress&id=10.63.0.7&CredID=" + first);
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysCredentialMappings WHERE Target = '10.63.0.7'")));
                // delMapping removes every mapping for the target.
                G06ScanningTargetsTests.Post(client, Actions + "?action=delMapping&type=IpAddress&id=10.63.0.7");
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysCredentialMappings WHERE Target = '10.63.0.7'")));
            }
            // The mappings are already gone, so only the two credentials are left to delete.
            Sql.Execute(site.Database, "DELETE FROM tsysCredentials WHERE Credname LIKE 'G07 %'");
        }

        [Fact]
        public void A_credential_is_mapped_to_the_ip_range_chosen_in_the_forms_range_list()
        {
            // The range belongs to the local machine's server, and its generated IprangeID becomes
            // the mapping target.
            Sql.Execute(site.Database, "INSERT INTO tsysIPScanRanges (Servername, Ipstart, Ipend) VALUES (@p0, '10.64.0.1', '10.64.0.9')", Environment.MachineName);
            Sql.Execute(site.Database, "INSERT INTO tsysCredentials (Credname, Credtype, Username, Password) VALUES ('G07 range', 4, 'root', 'c')");
            object range = Sql.Scalar(site.Database, "SELECT IprangeID FROM tsysIPScanRanges WHERE Ipstart = '10.64.0.1'");
            object credential = Sql.Scalar(site.Database, "SELECT CredID FROM tsysCredentials WHERE Credname = 'G07 range'");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // as the form posts it: the mapping type's change cleared newID
                G06ScanningTargetsTests.PostForm(client, Select, "mtype", "IPRange", "newID", "", "iprangeselect", range.ToString(), "selected", "[\"" + credential + "\"]");
                // An IP range mapping is expected to be stored with MappingType 5 and the range's
                // ID, as text, in Target.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysCredentialMappings WHERE MappingType = 5 AND Target = @p0 AND CredID = @p1", range.ToString(), credential)));
            }
            // The mapping is deleted before the credential and the range it refers to.
            Sql.Execute(site.Database, "DELETE FROM tsysCredentialMappings WHERE CredID = @p0", credential);
            Sql.Execute(site.Database, "DELETE FROM tsysCredentials WHERE Credname = 'G07 range'");
            Sql.Execute(site.Database, "DELETE FROM tsysIPScanRanges WHERE Ipstart = '10.64.0.1'");
        }
    }
}

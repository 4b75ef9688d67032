/*
 * Integration tests for the custom scanning page, which holds Windows files, registry values and
 * Linux file paths to scan. They post form and action requests to CustomScanningActions.aspx as an
 * administrator, then check tsysFiles, tsysRegistry and tsysLinuxFileScanning and the rendered
 * tables on Default.aspx. The first test also uses the TSV export to show that a file that has
 * been switched off is no longer exported. Rows are found by their path, and their generated IDs
 * are then used in later actions.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The custom scanning page (Scanning/CustomScanning) and its actions: files, registry values and Linux files.</summary>
    [Collection("Web")]
    public class G07CustomScanningTests
    {
        private const string Actions = "Scanning/CustomScanning/CustomScanningActions.aspx";
        private readonly WebConsole site;

        public G07CustomScanningTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_file_and_a_registry_value_are_added_listed_switched_off_exported_and_deleted()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // A file name of only whitespace is refused; the checkbox posts "on" when ticked.
                Assert.Contains("Fill in a file name.", G06ScanningTargetsTests.PostForm(client, Actions + "?action=frmaddTsysfiles", "txtfilename", " ", "fEnabled", "on"));
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=frmaddTsysfiles", "txtfilename", "%windir%\\lab7.exe", "fEnabled", "on");
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=frmaddTsysregistry", "Rrootkey", "HKEY_LOCAL_MACHINE", "txtRegpath", "SOFTWARE\\Lab7", "txtRegvalue", "Version", "REnabled", "on");
                // The generated IDs are read back by path, because every later action refers to
                // the row by its ID.
                object file = Sql.Scalar(site.Database, "SELECT VersionID FROM tsysFiles WHERE Searchfile = '%windir%\\lab7.exe'");
                object key = Sql.Scalar(site.Database, "SELECT RegID FROM tsysRegistry WHERE RegPath = 'SOFTWARE\\Lab7'");
                string page = client.GetStringAsync("Scanning/CustomScanning/Default.aspx").Result;
                Assert.Contains("<title>Custom Scanning | Scanning</title>", page);
                Assert.Contains("<td class=\"required\"  axis=\"Searchfile\">%windir%\\lab7.exe</td>", page);
                // The registry row is found by its RegID cell.
                Assert.Contains("<td class=\"dummy\" axis=\"RegID\">" + key + "</td>", page);
                // While enabled, the file appears in the TSV export.
                Assert.Contains("lab7.exe", client.GetStringAsync(Actions + "?action=exportfilesTSV").Result);

                // CHKeditTsysfiles switches one file by its VersionID, with 0 turning it off.
                G06ScanningTargetsTests.Post(client, Actions, "action", "CHKeditTsysfiles", "VersionID", file.ToString(), "Enabled", "0");
                Assert.False((bool)Sql.Scalar(site.Database, "SELECT Enabled FROM tsysFiles WHERE VersionID = @p0", file));
                // Once switched off, the file is left out of the export.
                Assert.DoesNotContain("lab7.exe", client.GetStringAsync(Actions + "?action=exportfilesTSV").Result);
                G06ScanningTargetsTests.Post(client, Actions, "action", "delTsysfiles", "VersionID", file.ToString());
                G06ScanningTargetsTests.Post(client, Actions, "action", "delTsysregistry", "RegID", key.ToString());
                // Both rows are expected to be gone after their delete actions.
                Assert.Null(Sql.Scalar(site.Database, "SELECT VersionID FROM tsysFiles WHERE VersionID = @p0", file));
                Assert.Null(Sql.Scalar(site.Database, "SELECT RegID FROM tsysRegistry WHERE RegID = @p0", key));
            }
        }

        [Fact]
        public void A_linux_file_is_added_and_renamed_in_its_table()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The add form creates the Linux path as enabled.
                G06ScanningTargetsTests.PostForm(client, Actions + "?action=formaddlinuxfilescanning", "linuxFilePath", "/etc/lab7.conf", "isEnabled", "on");
                object id = Sql.Scalar(site.Database, "SELECT Id FROM tsysLinuxFileScanning WHERE FilePath = '/etc/lab7.conf'");
                // The same action, given a FileId and a value, renames an existing path instead of
                // adding one.
                string answer = G06ScanningTargetsTests.Post(client, Actions, "action", "formaddlinuxfilescanning", "FileId", id.ToString(), "value", "/etc/lab8.conf");
                // Only the outer braces of the answer are checked, to confirm it returned a
                // JSON-shaped object.
                Assert.StartsWith("{", answer);
                Assert.EndsWith("}", answer);
                // The Linux table is shown with type=Linux and should list the new path.
                Assert.Contains("axis=\"FilePath\">/etc/lab8.conf</td>", client.GetStringAsync("Scanning/CustomScanning/Default.aspx?type=Linux").Result);
                Sql.Execute(site.Database, "DELETE FROM tsysLinuxFileScanning WHERE Id = @p0", id);
            }
        }
    }
}

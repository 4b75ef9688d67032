/*
 * Covers the search box end to end. autosuggest.aspx returns XML results, each with a kind in t,
 * an icon, a key in s, a label and an email. goto.aspx redirects by that kind and key, and
 * quicksearch.aspx lists the matches or redirects on a single one. The scan status test seeds
 * tsysCurrentScans rows for this machine and reads the queue position from scanstatus.aspx. Users
 * and scan rows are removed in finally blocks, while the assets stay.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The search box: its suggestions (autosuggest.aspx), where it sends (goto.aspx) and the search page (quicksearch.aspx); and the asset page's scan status (scanstatus.aspx).</summary>
    [Collection("Web")]
    public class G01SearchTests
    {
        private readonly WebConsole site;

        public G01SearchTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Requests url and returns the redirect target; it passes only if the client hands back
        /// the 302 itself instead of following it.
        /// </summary>
        private static string Location(HttpClient client, string url)
        {
            HttpResponseMessage response = client.GetAsync(url).Result;
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            return response.Headers.Location.ToString();
        }

        [Fact]
        public void The_search_suggests_assets_and_users_and_goes_to_the_one_picked_or_lists_the_matches()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('QSX-PRN1', 'QSX-PRN1', 16)");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('QSX-PRN2', 'QSX-PRN2', 16)");
            // MAX over all assets is QSX-PRN2, the later of the two inserts.
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            // This is the next free ADObjectID: one past the highest, or 1 when the table is
            // empty.
            int user = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COALESCE(MAX(ADObjectID), 0) + 1 FROM tblADusers"));
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname, email) VALUES (@p0, 'qsxuser', 'CORP', 'Quinn Sax', 'q@corp.example')", user);
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    // Assets come back with kind 1, the asset id as key and an empty email;
                    // QSX-PRN2, with Assettype 16, shows the printer icon.
                    Assert.Contains("<r><t>1</t><i>/images/printer16.png</i><s>" + asset + "</s><l>QSX-PRN2</l><e></e></r>", client.GetStringAsync("autosuggest.aspx?q=qsx-").Result);
                    Assert.Equal("<results><r><t>4</t><i>/images/user.png</i><s>CORP\\qsxuser</s><l>Quinn Sax</l><e>q@corp.example</e></r></results>",
                        client.GetStringAsync("autosuggest.aspx?q=sax").Result);

                    Assert.EndsWith("/asset.aspx?AssetID=" + asset, Location(client, "goto.aspx?q=QSX-PRN2&item=quicksearch&t=1&s=" + asset));
                    // For kind 4, the key CORP%5Cqsxuser decodes to CORP\qsxuser and is split at
                    // the backslash into username and userdomain.
                    Assert.EndsWith("/user.aspx?username=qsxuser&userdomain=CORP", Location(client, "goto.aspx?q=Quinn&t=4&s=CORP%5Cqsxuser"));
                    // An empty kind and key pass the search text on to the search page.
                    Assert.EndsWith("/quicksearch.aspx?q=QSX", Location(client, "goto.aspx?q=QSX&item=quicksearch&t=&s="));

                    string found = client.GetStringAsync("quicksearch.aspx?q=QSX").Result;
                    // The listed link goes back through goto.aspx with key, kind and label, and
                    // the matched part of the name is in bold.
                    Assert.Contains("goto.aspx?s=" + asset + "&amp;t=1&amp;l=QSX-PRN2\" class=\"clicklink\"> <b>QSX</b>-PRN2", found);
                    Assert.Contains("id=\"master_Head\"", found);                                                                 // inside main.master
                    // The single-match redirect encodes the backslash in lowercase hex, as %5c.
                    Assert.Contains("goto.aspx?s=CORP%5cqsxuser&t=4", Location(client, "quicksearch.aspx?q=qsxuser")); // one match: opened
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblADusers WHERE ADObjectID = @p0", user);
            }
        }

        [Fact]
        public void The_scan_status_tells_a_running_scan_the_place_in_the_queue_and_an_unknown_server()
        {
            string server = Environment.MachineName;
            // These are two queued rows of scantype 1 that differ only in priority, and a third of
            // scantype 3, all under this machine's name so that the status page knows the server.
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, priority, scantype) VALUES ('QSX-LOW', @p0, 0, 1)", server);
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, priority, scantype) VALUES ('QSX-HIGH', @p0, 1, 1)", server);
            Sql.Execute(site.Database, "INSERT INTO tsysCurrentScans (target, scanserver, priority, scantype) VALUES ('QSX-NOW', @p0, 0, 3)", server);
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string status = "scanstatus.aspx?assettype=-1&scanserver=" + WebUtility.UrlEncode(server) + "&assetunique=";
                    // The target is matched regardless of case, so "qsx-low" finds QSX-LOW.
                    Assert.Contains("Queued: 2", client.GetStringAsync(status + "qsx-low").Result);   // behind the one of higher priority
                    Assert.Contains("Queued: 1", client.GetStringAsync(status + "QSX-HIGH").Result);
                    // The scantype 3 row is reported as running, not as queued.
                    Assert.Contains("Scan in progress", client.GetStringAsync(status + "QSX-NOW").Result);
                    string idle = client.GetStringAsync(status + "QSX-NONE").Result;
                    // A target with no row still gets a reply, with rel 0 and no queue position.
                    Assert.Contains("rel=\"0\"", idle);
                    Assert.DoesNotContain("Queued", idle);
                    // An unknown scanserver is reported in place of a queue state.
                    Assert.Contains("Scanserver unavailable", client.GetStringAsync("scanstatus.aspx?assettype=-1&scanserver=NOSUCHSERVER&assetunique=QSX-NOW").Result);
                }
            }
            finally
            {
                // LIKE 'QSX-%' removes all three rows.
                Sql.Execute(site.Database, "DELETE FROM tsysCurrentScans WHERE target LIKE 'QSX-%'");
            }
        }
    }
}

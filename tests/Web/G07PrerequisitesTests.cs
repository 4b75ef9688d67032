/*
 * Walks the prerequisites check for credential-free device recognition on this machine's scanning
 * server: list the checks, start them, poll their results, and only then enable recognition. An
 * update of tsysPrerequisiteChecks between the polls sets the check's State to 0, after which the
 * enable and disable actions are checked against EnableAssetRecognition in tsysASServers.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The prerequisites dialog of credential-free device recognition (Prerequisites/PrerequisitesCheck.aspx).</summary>
    [Collection("Web")]
    public class G07PrerequisitesTests
    {
        private const string Page = "Prerequisites/PrerequisitesCheck.aspx";
        private readonly WebConsole site;
        private readonly string server = Environment.MachineName;

        public G07PrerequisitesTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void Recognition_is_given_to_a_server_only_once_its_checks_passed()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // type=1 selects the recognition checks, and the page lists them for the server in
                // the query string.
                Assert.Contains("Connection to the Ralvorix API", client.GetStringAsync(Page + "?action=checkprerequisites&type=1&servername=" + server).Result);
                G06ScanningTargetsTests.Post(client, Page + "?action=start", "type", "1", "servername", server);
                // Right after start the results hold one row whose value is still -1, and posting
                // the check at that point refuses to enable recognition.
                Assert.Contains("\"AddedRows\":[[\"1\",\"-1\"]]", G06ScanningTargetsTests.Post(client, Page + "?action=checkresults", "type", "1", "servername", server));
                Assert.Contains("The scanning server has not passed the checks.", G06ScanningTargetsTests.PostForm(client, Page + "?action=checkprerequisites&type=1&servername=" + server));

                // The scanning service answers the check.
                Sql.Execute(site.Database, "UPDATE tsysPrerequisiteChecks SET State = 0 WHERE Servername = @p0", server);
                Assert.Contains("\"ReturnValue\":\"0\"", G06ScanningTargetsTests.Post(client, Page + "?action=checkresults", "type", "1", "servername", server));
                // With the check's State at 0, the same post now switches EnableAssetRecognition
                // on.
                G06ScanningTargetsTests.PostForm(client, Page + "?action=checkprerequisites&type=1&servername=" + server);
                Assert.True((bool)Sql.Scalar(site.Database, "SELECT EnableAssetRecognition FROM tsysASServers WHERE Servername = @p0", server));
                // Here the action travels as a form field instead of in the query string, and
                // disable clears the flag again.
                G06ScanningTargetsTests.Post(client, Page, "action", "disable", "type", "1", "servername", server);
                Assert.False((bool)Sql.Scalar(site.Database, "SELECT EnableAssetRecognition FROM tsysASServers WHERE Servername = @p0", server));
            }
            // Clears every check row, not only this server's.
            Sql.Execute(site.Database, "DELETE FROM tsysPrerequisiteChecks");
        }
    }
}

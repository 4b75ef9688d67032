/*
 * Seeds three server log errors, two for the first server by name and one for a server named
 * OTHER. It checks that the server log page lists only the rows of the server it is asked for,
 * newest first, with their count in the title and the icon of the error type. The finally block
 * empties tsyserrors completely.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12ServerLogTests
    {
        private readonly WebConsole site;

        public G12ServerLogTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_server_log_lists_the_errors_of_the_server_asked_for_newest_first()
        {
            // the page opens on the first server by name; other tests may have added servers
            string first = (string)Sql.Scalar(site.Database, "SELECT MIN(Servername) FROM tsysASServers");
            // Added a day back, so it must come after the row added now.
            Sql.Execute(site.Database, "INSERT INTO tsyserrors (ErrorType, ErrorText, Scanserver, Added) VALUES (2, 'Cannot reach 10.0.0.9', @p0, DATEADD(d, -1, GETDATE()))", first);
            Sql.Execute(site.Database, "INSERT INTO tsyserrors (ErrorType, ErrorText, Scanserver, Added) VALUES (0, 'Service started', @p0, GETDATE())", first);
            // This row has no Added date; only its server matters, and it must appear once OTHER
            // is asked for.
            Sql.Execute(site.Database, "INSERT INTO tsyserrors (ErrorType, ErrorText, Scanserver) VALUES (2, 'Elsewhere', 'OTHER')");
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                string page = client.GetStringAsync("configuration/ServerLog/Default.aspx").Result;
                // Only the two rows of the first server are counted, so the row for OTHER is left
                // out.
                Assert.Contains("<title>System log (2)</title>", page);
                // Service started is newer by a day, so newest first puts it earlier in the page,
                // i.e. at a lower index.
                Assert.True(page.IndexOf(">Service started<") < page.IndexOf(">Cannot reach 10.0.0.9<"));
                Assert.Contains("images/error2.gif", page);
                Assert.Contains(">Elsewhere<", client.GetStringAsync("configuration/ServerLog/Default.aspx?server=OTHER").Result);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsyserrors");
            }
        }
    }
}

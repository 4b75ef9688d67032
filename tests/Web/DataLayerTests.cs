/*
 * Checks that a failing query reaches the page. The test renames a table that the start page
 * reads, signs in and expects a server error that names the database exception and the table. The
 * rename is undone in finally because the site is shared by the other tests in the collection.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class DataLayerTests
    {
        private readonly WebConsole site;

        public DataLayerTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_query_that_fails_raises_the_database_error_to_the_page()
        {
            Sql.Execute(site.Database, "ALTER TABLE tsysWebTabs RENAME TO tsysWebTabsAway");   // back after the test: the site is shared
            // The braceless using wraps the whole try/finally. The client is disposed only after
            // the table has its name back.
            using (HttpClient client = site.NewClient())
            try
            {
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage start = client.GetAsync("Default.aspx").Result;
                string page = start.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.InternalServerError, start.StatusCode);
                Assert.Contains("SqlCeException", page);
                Assert.Contains("tsysWebTabs", page);
            }
            finally
            {
                Sql.Execute(site.Database, "ALTER TABLE tsysWebTabsAway RENAME TO tsysWebTabs");
            }
        }
    }
}

using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    public class DataLayerTests : IClassFixture<WebConsole>
    {
        private readonly WebConsole site;

        public DataLayerTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_query_that_fails_raises_the_database_error_to_the_page()
        {
            Sql.Execute(site.Database, "DROP TABLE tsysWebTabs");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                HttpResponseMessage start = client.GetAsync("Default.aspx").Result;
                string page = start.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.InternalServerError, start.StatusCode);
                Assert.Contains("SqlCeException", page);
                Assert.Contains("tsysWebTabs", page);
            }
        }
    }
}

using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The asset import page (AssetsImport.aspx), which the main menu's "Import assets" opens.</summary>
    [Collection("Web")]
    public class G01AssetsImportTests
    {
        private readonly WebConsole site;

        public G01AssetsImportTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_import_page_opens_in_the_main_master_with_its_file_field()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string page = client.GetStringAsync("AssetsImport.aspx").Result;
                Assert.Contains("<title>Import Assets | Ralvorix</title>", page);
                Assert.Contains("name=\"ctl00$MainContent$FileImportAssets\"", page);
                Assert.Contains("enctype=\"multipart/form-data\"", page);
            }
        }
    }
}

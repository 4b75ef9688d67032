/*
 * Checks the asset import page as admin: a plain GET shows the page with its multipart file field,
 * and Upload posts a small CSV under a chosen file name. Upload fetches the page first so it can
 * copy the anti-forgery token into its form, then posts an empty view state, the token and the
 * file. The two uploads carry the same bytes and differ only in the file name.
 */
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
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

        [Fact]
        public void A_posted_csv_reaches_the_file_input_and_another_file_is_refused()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                // The .csv name comes back as the value of the form's text field, and the .txt
                // name with the same contents is refused, so the check goes by the file's name.
                Assert.Contains("value=\"g01assets.csv\"", Upload(client, "g01assets.csv"));    // TextbrowseOverlap
                Assert.Contains("Only .csv files!", Upload(client, "g01assets.txt"));
            }
        }

        private static string Upload(HttpClient client, string name)
        {
            string page = client.GetStringAsync("AssetsImport.aspx").Result;
            var form = new MultipartFormDataContent();
            form.Add(new StringContent(""), "__VIEWSTATE");
            // The token is cut from the hidden input by regex; with no such input the group's
            // empty value is posted.
            form.Add(new StringContent(Regex.Match(page, "name=\"__RequestVerificationToken\" value=\"([^\"]*)\"").Groups[1].Value), "__RequestVerificationToken");
            // The part name must be the file control's full name, and the third argument sets the
            // file name the server sees.
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes("AssetName,AssetType\r\nimp1,Windows\r\n")), "ctl00$MainContent$FileImportAssets", name);
            return client.PostAsync("AssetsImport.aspx", form).Result.Content.ReadAsStringAsync().Result;
        }
    }
}

using System;
using System.Data.SqlServerCe;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The main master's partial pages, asked for by a logged-in built-in admin as main.master's script and top bar ask.</summary>
    public class MainMasterPartialsTests : IClassFixture<WebConsole>
    {
        private readonly WebConsole site;

        public MainMasterPartialsTests(WebConsole site)
        {
            this.site = site;
        }

        private HttpClient LoggedIn()
        {
            HttpClient client = site.NewClient();
            Assert.Equal(HttpStatusCode.Found, WebConsole.LogIn(client, "admin", "admin").StatusCode);
            return client;
        }

        private int Count(string sql)
        {
            using (var connection = new SqlCeConnection("Data Source=" + site.Database))
            using (var command = new SqlCeCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void Without_a_license_key_the_alert_menu_shows_the_asset_limit_reached_and_exceeded_past_the_margin()
        {
            using (HttpClient client = LoggedIn())
            {
                string menu = client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result;
                Assert.Contains("Asset limit reached", menu);
                Assert.Contains("upgradelicense/limitreached?data=status=", menu);

                Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Domain, Assettype) VALUES (@p0, @p0, @p1, -1)", "PC1", "CORP");
                menu = client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result;
                Assert.Contains("upgradelicense/limitexceeded?data=status=", menu);
            }
        }

        [Fact]
        public void An_alert_the_scanning_service_left_is_listed_under_its_category_with_each_knowledge_base_link()
        {
            Sql.Execute(site.Database, @"INSERT INTO tsysLocalInstallationNotifications (Title, Icon, Description, KbUrl, CustomKbUrlTitle, Criticality, Category, PermissionId, IsDismissable)
                VALUES (@p0, 'PLC_32x32.png', @p1, @p2, @p3, 1, 2, 5, 1)", "OT assets", "OT assets can be linked.", "https://kb.example/cloud|||https://kb.example/local", "Cloud info|||On-premises info");
            using (HttpClient client = LoggedIn())
            {
                string menu = client.GetStringAsync("MainMaster/MenuNotifications.aspx").Result;
                Assert.Contains(">Prerequisites</p>", menu);
                Assert.Contains("<b>OT assets</b>", menu);
                Assert.Contains("href=\"https://kb.example/cloud\">Cloud info</a>", menu);
                Assert.Contains("href=\"https://kb.example/local\">On-premises info</a>", menu);
            }
        }

        [Fact]
        public void The_information_on_a_cloud_feature_records_the_click_and_an_unknown_feature_shows_nothing()
        {
            using (HttpClient client = LoggedIn())
            {
                string info = client.GetStringAsync("MainMaster/CloudInfo.aspx?type=6").Result;
                Assert.Contains("$('.ui-dialog-title').text('OT assets');", info);
                Assert.Contains("Download OT Installer", info);
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tsysWebsiteClicks WHERE Section = 'OT assets'"));

                Assert.Equal("", client.GetStringAsync("MainMaster/CloudInfo.aspx?type=99").Result.Trim());
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tsysWebsiteClicks"));
            }
        }
    }
}

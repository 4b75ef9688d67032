using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The hover card of the pages' popups (hoverasset.aspx) and the credential check (CredentialCheck.aspx).</summary>
    [Collection("Web")]
    public class G01ReportsHoverTests
    {
        private readonly WebConsole site;

        public G01ReportsHoverTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_assets_and_a_helpdesk_users_hover_card_show_their_rows()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, Description) VALUES ('HOVER-PC', 'HOVER-PC', -1, '10.9.8.7', 'hover <desc>')");
            object id = Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets WHERE AssetName = 'HOVER-PC'");
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name, email) VALUES ('hoverer', 'hovdom', 'Hover User', 'hover@example.com')");
            object uid = Sql.Scalar(site.Database, "SELECT MAX(userid) FROM htblusers WHERE username = 'hoverer'");
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    string card = client.GetStringAsync("hoverasset.aspx?comp=" + id).Result;
                    Assert.Contains("asset.aspx?AssetID=" + id + "\">HOVER-PC</a>", card);
                    Assert.Contains("<strong>IP address:</strong>&nbsp;</td>\n            <td>10.9.8.7</td>", card.Replace("\r", ""));
                    Assert.Contains("hover &lt;desc&gt;", card);
                    Assert.DoesNotContain("Serial number", card); // a row without a value is left out
                    string user = client.GetStringAsync("hoverasset.aspx?comp=hdu%7C%7C" + uid).Result;
                    Assert.Contains("hduser.aspx?uid=" + uid + "\">Hover User</a>", user);
                    Assert.Contains("hover@example.com", user);
                    Assert.DoesNotContain("id=\"hvr\"", client.GetStringAsync("hoverasset.aspx?comp=hdu%7C%7Cnone").Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE userid = @p0", uid);
            }
        }

        [Fact]
        public void A_credential_is_checked_against_its_domain_and_an_empty_user_is_refused()
        {
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                Assert.Equal("0", client.GetStringAsync("CredentialCheck.aspx?Username=&Password=x").Result.Trim());
                // no directory answers on this machine: the domain is not reached
                Assert.Equal("3", client.GetStringAsync("CredentialCheck.aspx?Username=127.0.0.1%5Cadmin&Password=x").Result.Trim());
                string firstrun = client.GetStringAsync("CredentialCheck.aspx?type=firstrun&Username=admin%40corp.example&Password=x").Result;
                Assert.Contains("\"Emsg\":\"2\"", firstrun);
                Assert.Contains("[\"admin@corp.example\"]]", firstrun);
                Assert.Contains("[[\"Please enter a username.\"],", client.GetStringAsync("CredentialCheck.aspx?type=firstrun&Username=&Password=x").Result);
            }
        }
    }
}

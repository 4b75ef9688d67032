using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The user page (user.aspx): a directory user that the scan stored, inside main.master with its navigation.</summary>
    [Collection("Web")]
    public class G01UserTests
    {
        private readonly WebConsole site;

        public G01UserTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_directory_user_shows_with_his_navigation_and_a_page_without_a_user_says_so()
        {
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COALESCE(MAX(ADObjectID), 0) + 1 FROM tblADusers"));
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname, Title, UPN, IsEnabled) VALUES (@p0, 'ursula', 'G01DOM', 'Ursula Dir', 'Night auditor', 'ursula@g01.example', 0)", id);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    string page = client.GetStringAsync("user.aspx?username=ursula&userdomain=G01DOM").Result;
                    Assert.Contains("Ursula Dir", page);
                    Assert.Contains("Night auditor", page);
                    Assert.Contains("Disabled in AD", page);
                    Assert.DoesNotContain("AddressInformation", page);   // a sub-tab named by the first of its value's names
                    Assert.Contains("id=\"useroptions\"", page);          // User/Navigation.aspx
                    Assert.Contains("id=\"deleteuser\"", page);
                    Assert.Contains("ctl00_", page);                       // inside main.master
                    Assert.Contains("id=\"saveUserChanges\"", client.GetStringAsync("user.aspx?upn=ursula@g01.example&edit=1").Result);
                    Assert.Contains("Missing username.", client.GetStringAsync("user.aspx").Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblADusers WHERE ADObjectID = @p0", id);
            }
        }
    }
}

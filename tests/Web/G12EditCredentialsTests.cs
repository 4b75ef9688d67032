/*
 * Inserts a credential row, opens its edit dialog, and checks that the name and username are shown
 * while the password is masked. A request for an unknown id must not succeed. The row is deleted
 * in finally by its id.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12EditCredentialsTests
    {
        private readonly WebConsole site;

        public G12EditCredentialsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void The_credential_dialog_shows_a_credential_with_its_password_hidden_and_refuses_an_unknown_one()
        {
            // The doubled backslash in the C# literal stores a single backslash, and Credtype 1
            // must be shown as "Windows" by the dialog.
            Sql.Execute(site.Database, "INSERT INTO tsysCredentials (Credname, Credtype, Username, Password) VALUES ('G12 admin', 1, 'CORP\\admin', 'secret')");
            // The highest CredID is taken as the inserted row's id.
            string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT MAX(CredID) FROM tsysCredentials"));
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                string dialog = client.GetStringAsync("configuration/EditCredentials.aspx?CredID=" + id).Result;
                Assert.Contains("value=\"G12 admin\"", dialog);
                Assert.Contains("value=\"CORP\\admin\"", dialog);
                Assert.Contains(">Type: Windows</label>", dialog);
                Assert.Contains("id=\"password1\" type=\"text\" value=\"*****\"", dialog);
                // The stored password text must not appear anywhere in the dialog, only the mask.
                Assert.DoesNotContain("secret", dialog);
                // Id 0 matches no credential, so the request must end with a non-success status.
                Assert.False(client.GetAsync("configuration/EditCredentials.aspx?CredID=0").Result.IsSuccessStatusCode);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysCredentials WHERE CredID = @p0", id);
            }
        }
    }
}

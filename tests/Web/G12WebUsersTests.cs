/*
 * Covers the web users page in three tests. The first gives website access to a scanned AD group
 * and to a custom entry, then takes it away. The second lists a logged-on user with the
 * permissions of a role, and the third saves the banner and login layout. Tests seed rows
 * directly, act through the web user actions endpoint and undo their changes in finally, because
 * the Web collection shares one site and database. The second test logs in with its own
 * HttpWebRequest calls so that it can bind the client side to 127.0.0.2.
 */
using System;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12WebUsersTests
    {
        private const string Actions = "configuration/WebUsers/WebUserActions.aspx?action=";
        private readonly WebConsole site;

        public G12WebUsersTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void Website_access_is_given_to_a_scanned_AD_group_and_a_custom_one_then_taken_away()
        {
            Sql.Execute(site.Database, "INSERT INTO tblADObjects (sAMAccountName, Domain) VALUES ('Helpdesk', 'CORP')");
            // The group row points at the AD object just inserted, found as the highest
            // ADObjectID.
            Sql.Execute(site.Database, "INSERT INTO tblADGroups (ADObjectID, Name) VALUES (@p0, 'Helpdesk')", Sql.Scalar(site.Database, "SELECT MAX(ADObjectID) FROM tblADObjects"));
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // No group has access yet, and the page says that everyone then has access.
                Assert.Contains("No groups: everyone has access.", client.GetStringAsync("configuration/WebUsers/Default.aspx").Result);
                G12Client.Post(client, Actions + "refreshadgroups");
                // Refreshing copies the scanned group into tsysWebsiteAccessGroups under
                // domain\name, e.g. CORP plus Helpdesk gives CORP\Helpdesk.
                string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT GroupId FROM tsysWebsiteAccessGroups WHERE Name = 'CORP\\Helpdesk'"));
                // With includewebsiteaccess=0, the list holds groups without access, and the new
                // group must be among them.
                Assert.Contains("data-groupid=\"" + id + "\"", client.GetStringAsync(Actions + "changewebsiteaccess&includewebsiteaccess=0").Result);
                G12Client.Post(client, Actions + "changewebsiteaccess", "__VIEWSTATE", "", "groups", id);
                // its form has no view state
                Assert.StartsWith("{\"Error\":false", G12Client.Post(client, Actions + "addcustomgroup", "customgroup", "CORP\\jdoe"));
                Assert.Contains("\"Emsg\":\"Fill in a user or group.\"", G12Client.Post(client, Actions + "addcustomgroup", "customgroup", ""));

                string page = client.GetStringAsync("configuration/WebUsers/Default.aspx").Result;
                Assert.Contains("<td>CORP\\Helpdesk</td>", page);
                Assert.Contains("<td>CORP\\jdoe (custom)</td>", page);

                // Clearing with a group id removes that group only; the call without one below
                // removes every access and custom entry.
                G12Client.Post(client, Actions + "clearwebsiteaccess", "groups", id);
                Assert.DoesNotContain("CORP\\Helpdesk", client.GetStringAsync("configuration/WebsiteAccessGroups.aspx?includewebsiteaccess=1").Result);
                G12Client.Post(client, Actions + "clearwebsiteaccess");
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysWebsiteAccessGroups WHERE WebsiteAccess = 1 OR Custom = 1")));
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysWebsiteAccessGroups");
                Sql.Execute(site.Database, "DELETE FROM tblADGroups");
                Sql.Execute(site.Database, "DELETE FROM tblADObjects");
            }
        }

        [Fact]
        public void A_logged_on_user_is_listed_with_the_permissions_of_his_role()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysroles (name) VALUES ('G12 readers')");
            // The role's permissions are the ones the title attribute in the assertion below
            // names.
            object role = Sql.Scalar(site.Database, "SELECT MAX(roleid) FROM tsysroles");
            Sql.Execute(site.Database, "INSERT INTO tsysrolepermissions (roleid, permissionid) VALUES (@p0, 7), (@p0, 11)", role);
            // The Unauthenticated user takes the role, so the session listed below shows its
            // permissions.
            Sql.Execute(site.Database, "UPDATE htblusers SET roleid = @p0 WHERE username = 'Unauthenticated'", role);
            // from an address of its own: the page lists the first session of a user and address (other tests' admin sessions come first)
            var cookies = new CookieContainer();
            string Request(string path, string form = null)
            {
                var request = (HttpWebRequest)WebRequest.Create("http://localhost:" + site.Port + "/" + path);
                request.CookieContainer = cookies;
                request.AllowAutoRedirect = false;
                request.ServicePoint.BindIPEndPointDelegate = (point, remote, retries) => new IPEndPoint(IPAddress.Parse("127.0.0.2"), 0);
                if (form != null)
                {
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    // Disposing the writer closes the request stream before GetResponse is called.
                    using (var body = new System.IO.StreamWriter(request.GetRequestStream())) body.Write(form);
                }
                using (WebResponse response = request.GetResponse())
                using (var reader = new System.IO.StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
            }
            try
            {
                string login = Request("login.aspx");
                // Field pulls a hidden field's value from the login page, HTML-decodes it and
                // URL-encodes it for the form body, e.g. a+b becomes a%2Bb.
                string Field(string name) => name + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(login, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value));
                // The login posts back the page's own view state and event validation, together
                // with the text of the button.
                Request("login.aspx", Field("__VIEWSTATE") + "&" + Field("__EVENTVALIDATION") + "&NameTextBox=admin&PasswordTextBox=admin&LoginButton=WINDOWS+LOGIN");
                // The address cell of the session must be followed by a cell whose title lists the
                // role's permissions.
                Assert.Matches("<td class=\"lock\">127.0.0.2</td>\\s*<td class=\"lock\"[^>]*title=\"AccessDashboards, AccessWebsite\">", Request("configuration/WebUsers/Default.aspx"));
            }
            finally
            {
                Sql.Execute(site.Database, "UPDATE htblusers SET roleid = NULL WHERE username = 'Unauthenticated'");
            }
        }

        [Fact]
        public void The_banner_and_login_layout_are_saved_and_the_built_in_admin_cant_switch_himself_off()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                // The banner and its show flag are read back from tsysConfig below.
                G12Client.Post(client, Actions + "setbanner", "showbanner", "1", "banner", "welcome.htm");
                // the answer is the layout that the page's preview shows
                Assert.Contains("\"AddedRows\":[[\"logo.png\",\"35\",\"\",\"#FF0000\",", G12Client.Post(client, Actions + "loginlayout", "name", "loginheadercolor", "value", "#FF0000"));
                // A name that isn't a plain layout field is refused, and nothing is saved.
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "loginlayout", "name", "loginheadercolor = 1; --", "value", "x"));
                // || joins the banner and the header colour into one value, e.g.
                // welcome.htm|#FF0000, and only if showbanner is 1.
                Assert.Equal("welcome.htm|#FF0000", Convert.ToString(Sql.Scalar(site.Database,
                    "SELECT banner || '|' || (SELECT loginheadercolor FROM TsysCustomLayout) FROM tsysConfig WHERE showbanner = 1")));
                // adm=0 would switch the built-in admin off, and the endpoint refuses it with the
                // message ex1.
                Assert.Contains("\"Emsg\":\"ex1\"", G12Client.Post(client, Actions + "customlogin", "adm", "0"));
            }
            finally
            {
                G12Client.Post(client, Actions + "setbanner", "showbanner", "0", "banner", "");   // the site keeps the banner it shows
                Sql.Execute(site.Database, "UPDATE TsysCustomLayout SET loginheadercolor = '#2E2E2E'");
            }
        }
    }
}

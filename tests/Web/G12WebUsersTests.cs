using System;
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
            Sql.Execute(site.Database, "INSERT INTO tblADGroups (ADObjectID, Name) VALUES (@p0, 'Helpdesk')", Sql.Scalar(site.Database, "SELECT MAX(ADObjectID) FROM tblADObjects"));
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("No groups: everyone has access.", client.GetStringAsync("configuration/WebUsers/Default.aspx").Result);
                G12Client.Post(client, Actions + "refreshadgroups");
                string id = Convert.ToString(Sql.Scalar(site.Database, "SELECT GroupId FROM tsysWebsiteAccessGroups WHERE Name = 'CORP\\Helpdesk'"));
                Assert.Contains("data-groupid=\"" + id + "\"", client.GetStringAsync(Actions + "changewebsiteaccess&includewebsiteaccess=0").Result);
                G12Client.Post(client, Actions + "changewebsiteaccess", "__VIEWSTATE", "", "groups", id);
                // its form has no view state
                Assert.StartsWith("{\"Error\":false", G12Client.Post(client, Actions + "addcustomgroup", "customgroup", "CORP\\jdoe"));
                Assert.Contains("\"Emsg\":\"Fill in a user or group.\"", G12Client.Post(client, Actions + "addcustomgroup", "customgroup", ""));

                string page = client.GetStringAsync("configuration/WebUsers/Default.aspx").Result;
                Assert.Contains("<td>CORP\\Helpdesk</td>", page);
                Assert.Contains("<td>CORP\\jdoe (custom)</td>", page);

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
        public void The_banner_and_login_layout_are_saved_and_the_built_in_admin_cant_switch_himself_off()
        {
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                G12Client.Post(client, Actions + "setbanner", "showbanner", "1", "banner", "welcome.htm");
                // the answer is the layout that the page's preview shows
                Assert.Contains("\"AddedRows\":[[\"logo.png\",\"35\",\"\",\"#FF0000\",", G12Client.Post(client, Actions + "loginlayout", "name", "loginheadercolor", "value", "#FF0000"));
                Assert.Contains("\"Error\":true", G12Client.Post(client, Actions + "loginlayout", "name", "loginheadercolor = 1; --", "value", "x"));
                Assert.Equal("welcome.htm|#FF0000", Convert.ToString(Sql.Scalar(site.Database,
                    "SELECT banner || '|' || (SELECT loginheadercolor FROM TsysCustomLayout) FROM tsysConfig WHERE showbanner = 1")));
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

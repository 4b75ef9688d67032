/*
 * Drives the user pages and their actions over HTTP as an administrator and checks both the
 * returned markup and the database rows behind them. Each test seeds its own rows through Sql,
 * then reads pages or posts forms, then queries the tables to confirm what a save or delete
 * stored. The WebConsole comes in through the constructor, which xUnit fills for the "Web"
 * collection, so all these tests use one site and its database. Where a test wraps its requests in
 * try/finally, its seeded rows are removed even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The user page (user.aspx): a directory user that the scan stored, inside main.master with its navigation.</summary>
    [Collection("Web")]
    public class G01UserTests
    {
        /// <summary>
        /// The running console whose Database the tests seed and query and from which the clients
        /// are built.
        /// </summary>
        private readonly WebConsole site;

        public G01UserTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_directory_user_shows_with_his_navigation_and_a_page_without_a_user_says_so()
        {
            // One above the highest existing ADObjectID, so the seeded user gets an id of its own:
            // with 41 as the maximum the user gets 42, and on an empty table COALESCE turns the
            // NULL into 0, giving 1.
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COALESCE(MAX(ADObjectID), 0) + 1 FROM tblADusers"));
            // IsEnabled is 0, which is what the "Disabled in AD" check below expects the page to
            // show.
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname, Title, UPN, IsEnabled) VALUES (@p0, 'ursula', 'G01DOM', 'Ursula Dir', 'Night auditor', 'ursula@g01.example', 0)", id);
            // The finally block deletes the seeded user whether or not any assertion in between
            // fails.
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    // The user is looked up by the same username and domain pair that was
                    // inserted.
                    string page = client.GetStringAsync("user.aspx?username=ursula&userdomain=G01DOM").Result;
                    // Display name and title come straight from the seeded row.
                    Assert.Contains("Ursula Dir", page);
                    Assert.Contains("Night auditor", page);
                    Assert.Contains("Disabled in AD", page);
                    Assert.DoesNotContain("AddressInformation", page);   // a sub-tab named by the first of its value's names
                    // The navigation markup must be part of the user page itself.
                    Assert.Contains("id=\"useroptions\"", page);          // User/Navigation.aspx
                    Assert.Contains("id=\"deleteuser\"", page);
                    Assert.Contains("id=\"master_Head\"", page);                       // inside main.master
                    // The same user is also reachable by UPN, and edit=1 must render the save
                    // control.
                    Assert.Contains("id=\"saveUserChanges\"", client.GetStringAsync("user.aspx?upn=ursula@g01.example&edit=1").Result);
                    // With no user parameters at all, the page answers with its message instead of
                    // an error.
                    Assert.Contains("Missing username.", client.GetStringAsync("user.aspx").Result);
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tblADusers WHERE ADObjectID = @p0", id);
            }
        }

        [Fact]
        public void A_users_audit_state_opens_the_report_of_the_directory_users_in_that_state()
        {
            // The same free-id step as above; this id is used for both the tblADObjects and the
            // tblADusers row so the two describe one object.
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COALESCE(MAX(ADObjectID), 0) + 1 FROM tblADusers"));
            Sql.Execute(site.Database, "INSERT INTO tblADObjects (ADObjectID, sAMAccountName, Domain) VALUES (@p0, 'olaf', 'G01AUD')", id);
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname, IsEnabled) VALUES (@p0, 'olaf', 'G01AUD', 'Olaf Off', 0)", id);
            using (HttpClient client = G12Client.Admin(site))
            {
                // The audit tab's link must carry the report name, the URL-encoded title and the
                // @enabled=0 parameter that selects disabled users.
                Assert.Contains("det=web50UsersDisabledEnabledInAd&title=Disabled%20in%20AD&@enabled=0",
                    client.GetStringAsync("User/Tabs/OnPremisesAd/Audit.aspx?userdomain=G01AUD&username=olaf").Result);
                // The same report fetched as JSON, with the parameter the audit link passes.
                string report = client.GetStringAsync("ReportJson.aspx?det=web50UsersDisabledEnabledInAd&@enabled=0").Result;
                // A report row is a JSON array starting with username, domain and display name in
                // that order.
                Assert.Contains("[\"olaf\",\"G01AUD\",\"Olaf Off\"", report);
                // With @enabled=1 the disabled user is left out, so the parameter really filters
                // the report.
                Assert.DoesNotContain("\"olaf\"", client.GetStringAsync("ReportJson.aspx?det=web50UsersDisabledEnabledInAd&@enabled=1").Result);
            }
        }

        [Fact]
        public void Saving_a_user_makes_him_a_helpdesk_user_with_his_fields_hduser_saves_them_and_deleting_removes_the_directory_user()
        {
            // Same free-id scheme; IsEnabled is not set in the insert.
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COALESCE(MAX(ADObjectID), 0) + 1 FROM tblADusers"));
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname) VALUES (@p0, 'uwe', 'G01DOM', 'Uwe Dir')", id);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    // makehd=1 asks for a helpdesk user to be made; the checkbox emaillock is sent
                    // as "on", and no namelock field is posted at all.
                    var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "makehd", "1" }, { "delimg", "0" }, { "name", "Uwe Helped" }, { "email", "uwe@g01.example" }, { "emaillock", "on" } });
                    // Ou is sent empty; username and userdomain pick the seeded directory user.
                    HttpResponseMessage saved = client.PostAsync("UserActions.aspx?action=saveuser&username=uwe&userdomain=G01DOM&Ou=", form).Result;
                    Assert.Equal("text/html", saved.Content.Headers.ContentType.MediaType);   // as text: user.aspx's script parses it (JSON.parse)
                    Assert.Contains("\"Error\":false", saved.Content.ReadAsStringAsync().Result);
                    // Exactly one helpdesk row must hold the posted fields: emailLock 1 for the
                    // checked box and nameLock 0 for the box that was not posted.
                    Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblusers WHERE username = 'uwe' AND userdomain = 'G01DOM' " +
                        "AND name = 'Uwe Helped' AND email = 'uwe@g01.example' AND emailLock = 1 AND nameLock = 0")));
                    // The helpdesk user id created by the save, needed by the savehduser action.
                    int uid = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT userid FROM htblusers WHERE username = 'uwe' AND userdomain = 'G01DOM'"));
                    // A second save through the helpdesk-user action, keyed by uid, changes only
                    // the name.
                    client.PostAsync("UserActions.aspx?action=savehduser&uid=" + uid + "&picture=", new FormUrlEncodedContent(new Dictionary<string, string> { { "name", "Uwe Again" } })).Wait();
                    Assert.Equal("Uwe Again", Sql.Scalar(site.Database, "SELECT name FROM htblusers WHERE userid = @p0", uid));
                    // An empty body and no username get the same message the user page shows.
                    Assert.Contains("Missing username.", client.PostAsync("UserActions.aspx?action=saveuser", new StringContent("")).Result.Content.ReadAsStringAsync().Result);

                    // A GET of the delete action returns the confirmation form; only the POST that
                    // follows deletes.
                    Assert.Contains("id=\"deleteuserfrm\"", client.GetStringAsync("UserActions.aspx?action=deleteuser&username=uwe&userdomain=G01DOM").Result);
                    client.PostAsync("UserActions.aspx?action=deleteuser&username=uwe&userdomain=G01DOM", new StringContent("")).Wait();
                    // The directory user row is gone after the POST.
                    Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblADusers WHERE ADObjectID = @p0", id)));
                }
            }
            finally
            {
                // May find nothing when the delete above succeeded, but still clears the row after
                // an earlier failure.
                Sql.Execute(site.Database, "DELETE FROM tblADusers WHERE ADObjectID = @p0", id);
                // The helpdesk user made by the save has no id of its own in the test, so it is
                // removed by name and domain.
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE username = 'uwe' AND userdomain = 'G01DOM'");
            }
        }

        [Fact]
        public void The_relations_to_assets_edited_on_a_users_page_are_kept_with_his_save()
        {
            // Assettype -1 and a fixed name make an asset the test can find again.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('G01REL-PC', 'G01REL-PC', -1)");
            // MAX picks the newest row should earlier runs have left assets with the same name.
            object asset = Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets WHERE AssetName = 'G01REL-PC'");
            using (HttpClient client = G12Client.Admin(site))
            {
                // Two new relations keyed n1 and n2 are posted as key;asset;type, n2 is removed in
                // the same post through removeUserRelations, and n1 gets an HTML-encoded comment;
                // the field names and values alternate.
                G12Client.Post(client, "UserActions.aspx?action=saveuser&username=rita&userdomain=G01DOM&Ou=", "delimg", "0", "newUserRelations", "n1;" + asset + ";1,n2;" + asset + ";2",
                    "removeUserRelations", ",n2", "usercommentsn1", "Desk &amp; chair");
                // Only n1 survives: its type 1 and its comment decoded from "&amp;" to "&"; a
                // second relation would add another comma-separated entry to the concatenation.
                Assert.Equal("1|Desk & chair", Sql.Scalar(site.Database, "SELECT GROUP_CONCAT(Type || '|' || Comments) FROM tblAssetUserRelations WHERE AssetID = @p0 AND Username = 'rita'", asset));
                // Once stored, the relation is addressed by its RelationID rather than by the n1
                // key.
                object relation = Sql.Scalar(site.Database, "SELECT RelationID FROM tblAssetUserRelations WHERE AssetID = @p0", asset);
                // Fields of an existing relation carry its RelationID as a suffix: startdate is
                // sent empty and the comment is replaced.
                G12Client.Post(client, "UserActions.aspx?action=saveuser&username=rita&userdomain=G01DOM&Ou=", "delimg", "0", "startdate" + relation, "", "usercomments" + relation, "Moved");
                Assert.Equal("Moved", Sql.Scalar(site.Database, "SELECT Comments FROM tblAssetUserRelations WHERE RelationID = @p0", relation));
                // The leading comma matches the list format used for the n2 removal above.
                G12Client.Post(client, "UserActions.aspx?action=saveuser&username=rita&userdomain=G01DOM&Ou=", "delimg", "0", "removeUserRelations", "," + relation);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetUserRelations WHERE AssetID = @p0", asset)));
            }
        }
}
}

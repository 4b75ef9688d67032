/*
 * Checks a directory user's tabs (general, address, audit, phones, extension attributes,
 * organisation), its subordinates page, and its group report by seeding the directory tables and
 * fetching each page through an admin HttpClient. AdObject creates the base object row that every
 * user and group row hangs from and returns its id, which the later inserts pass as positional @p
 * parameters. The tests in the "Web" collection run one at a time, which the MAX(id) reads rely
 * on. The cleanup in finally deletes dependent rows first and the base objects last.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>User/Tabs/OnPremisesAd/ and User/Tabs/SubPages/ (G09): a directory user's tabs, its direct reports and its asset relations.</summary>
    [Collection("Web")]
    public class G09UserOnPremisesAdTests
    {
        private readonly WebConsole site;

        public G09UserOnPremisesAdTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// The new object row goes into the CORPG09 domain and is stamped as scanned now. Its id is
        /// read back as the highest ADObjectID, which is the row just added only while no other
        /// test inserts at the same moment.
        /// </summary>
        private int AdObject(string name)
        {
            Sql.Execute(site.Database, "INSERT INTO tblADObjects (sAMAccountName, Domain, LastScanned) VALUES (@p0, 'CORPG09', GETDATE())", name);
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ADObjectID) FROM tblADObjects"));
        }

        [Fact]
        public void A_users_group_links_the_report_of_the_groups_users()
        {
            // One object is for the user and one for the group. The group object becomes the
            // parent in the membership row below.
            int user = AdObject("ann.g09"), group = AdObject("Staff G09");
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname) VALUES (@p0, 'ann.g09', 'CORPG09', 'Ann G09')", user);
            Sql.Execute(site.Database, "INSERT INTO tblADGroups (ADObjectID, Name, GroupType) VALUES (@p0, 'Staff G09', 2)", group);
            Sql.Execute(site.Database, "INSERT INTO tblADMembership (ParentAdObjectID, ChildAdObjectID) VALUES (@p0, @p1)", group, user);
            using (HttpClient client = G12Client.Admin(site))
            {
                // [^"]* keeps the match inside one attribute value, so the href that names
                // web50usersbyadgroup must end in "@id=<group id>".
                Assert.Matches("web50usersbyadgroup[^\"]*@id=" + group + "\"", client.GetStringAsync("User/Tabs/OnPremisesAd/General.aspx?userdomain=CORPG09&username=ann.g09").Result);
                // Each row of the report lists username, domain and display name in that order.
                // top and page ask for the first page of at most 250 rows.
                Assert.Contains("[\"ann.g09\",\"CORPG09\",\"Ann G09\"", client.GetStringAsync("ReportJson.aspx?det=web50usersbyadgroup&top=250&page=1&@id=" + group).Result);
            }
        }

        [Fact]
        public void A_directory_user_shows_its_tabs_reports_and_relations()
        {
            // boss is made first so that jdoe's ManagerADObjectId can point at it. The
            // Subordinates page for boss must then list jdoe.
            int boss = AdObject("boss.g09"), user = AdObject("jdoe.g09"), group = AdObject("Sales G09");
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname) VALUES (@p0, 'boss.g09', 'CORPG09', 'Big Boss G09')", boss);
            // The postal address is passed as a parameter holding a newline, so it is stored with
            // two lines. The Address tab must show the second line as well as the first.
            Sql.Execute(site.Database, @"INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname, email, Company, Street, PostalAddress, IsEnabled,
                PasswordNeverExpires, ManagerADObjectId, OU) VALUES (@p0, 'jdoe.g09', 'CORPG09', 'John Doe G09', 'jdoe.g09@corp.example', 'Acme G09', '2 Side St',
                @p1, 1, 1, @p2, 'OU=Sales,DC=corp')", user, "PO line 1\nPO line 2", boss);
            // Two extension property rows for the user with different TypeIds. The Phones tab must
            // turn the first into a callto: link, and the ExtensionAttributes tab must show the
            // second.
            Sql.Execute(site.Database, "INSERT INTO tblADObjectProperties (ADObjectID, TypeId, Value, LastChanged) VALUES (@p0, 1, '+1 555 0100', GETDATE())", user);
            Sql.Execute(site.Database, "INSERT INTO tblADObjectProperties (ADObjectID, TypeId, Value, LastChanged) VALUES (@p0, 103, 'Cost centre G09', GETDATE())", user);
            Sql.Execute(site.Database, "INSERT INTO tblADGroups (ADObjectID, Name, GroupType) VALUES (@p0, 'Sales G09', 2)", group);
            Sql.Execute(site.Database, "INSERT INTO tblADMembership (ParentAdObjectID, ChildAdObjectID) VALUES (@p0, @p1)", group, user);
            // The asset is linked to the group, not the user, through the relation row below. The
            // General tab still has to show that relation's comment.
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('LAPTOP-G09', 'LAPTOP-G09', -1)");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetUserRelations (AssetID, AdObjectID, Type, Comments) VALUES (@p0, @p1, 1, 'Team laptop G09')", asset, group);
            try
            {
                using (HttpClient client = G12Client.Admin(site))
                {
                    // Every tab takes the same userdomain and username pair. Organization.aspx is
                    // the one fetched by e-mail address instead.
                    const string q = "?userdomain=CORPG09&username=jdoe.g09";
                    string general = client.GetStringAsync("User/Tabs/OnPremisesAd/General.aspx" + q).Result;
                    Assert.Contains("John Doe G09", general);
                    Assert.Contains("Sales G09", general);
                    // the relations of the user's groups are its relations too
                    Assert.Contains("Team laptop G09", general);
                    Assert.Contains("PO line 2", client.GetStringAsync("User/Tabs/OnPremisesAd/Address.aspx" + q).Result);
                    // The audit tab's "Enabled in AD" comes from the user row's IsEnabled = 1.
                    Assert.Contains("Enabled in AD", client.GetStringAsync("User/Tabs/OnPremisesAd/Audit.aspx" + q).Result);
                    Assert.Contains("callto:+1 555 0100", client.GetStringAsync("User/Tabs/OnPremisesAd/Phones.aspx" + q).Result);
                    Assert.Contains("Cost centre G09", client.GetStringAsync("User/Tabs/OnPremisesAd/ExtensionAttributes.aspx" + q).Result);
                    // without domain and name the e-mail address finds the user
                    string organization = client.GetStringAsync("User/Tabs/OnPremisesAd/Organization.aspx?email=jdoe.g09%40corp.example").Result;
                    Assert.Contains("Acme G09", organization);
                    Assert.Contains("Big Boss G09", organization);
                    Assert.Contains("John Doe G09", client.GetStringAsync("User/Tabs/SubPages/Subordinates.aspx?userdomain=CORPG09&username=boss.g09").Result);
                }
            }
            finally
            {
                // Relations come before their asset, membership and properties before the objects,
                // and the tblADObjects rows last, since every other row points at them.
                Sql.Execute(site.Database, "DELETE FROM tblAssetUserRelations WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID = @p0", asset);
                Sql.Execute(site.Database, "DELETE FROM tblADMembership WHERE ChildAdObjectID = @p0", user);
                Sql.Execute(site.Database, "DELETE FROM tblADObjectProperties WHERE ADObjectID = @p0", user);
                Sql.Execute(site.Database, "DELETE FROM tblADGroups WHERE ADObjectID = @p0", group);
                Sql.Execute(site.Database, "DELETE FROM tblADusers WHERE ADObjectID IN (@p0, @p1)", boss, user);
                Sql.Execute(site.Database, "DELETE FROM tblADObjects WHERE ADObjectID IN (@p0, @p1, @p2)", boss, user, group);
            }
        }
    }
}

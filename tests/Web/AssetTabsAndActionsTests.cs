/*
 * Tests the asset page's actions, tabs and relation editor by calling the pages the way their
 * scripts do. Asset inserts an asset with a state row and returns its id. Post sends a form built
 * from alternating names and values. Parsed first checks that an answer is sent as text/html and
 * then reads it as JSON. The tests add and remove comments, documents, relations and assets. They
 * also read the software, SCCM, event log, ping and directory-user pages, and check both the
 * answers and the rows left in the database.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Web
{
    /// <summary>The asset page's actions, tabs and relation editor as the pages' scripts run them (issue 30).</summary>
    [Collection("Web")]
    public class AssetTabsAndActionsTests
    {
        private readonly WebConsole site;

        public AssetTabsAndActionsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// The name is used as both the unique key and the display name. A missing address is
        /// stored as DBNull, and the asset gets a custom row with State 1.
        /// </summary>
        private int Asset(string name, int type, string address = null)
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES (@p0, @p0, @p1, @p2)", name, type, (object)address ?? DBNull.Value);
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 1)", id);
            return id;
        }

        /// <summary>
        /// Fields are pairs: Post(c, u, "a", "1", "b", "2") sends a=1&amp;b=2. An odd count makes
        /// fields[i + 1] run past the end of the array and throw.
        /// </summary>
        private static HttpResponseMessage Post(HttpClient client, string url, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        /// <summary>The answer as jQuery hands it to a callback that runs $.parseJSON/JSON.parse on it: text, not a parsed object.</summary>
        private static JObject Parsed(HttpResponseMessage response)
        {
            Assert.Equal("text/html", response.Content.Headers.ContentType.MediaType);
            return JObject.Parse(response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void The_asset_actions_answer_text_that_the_scripts_parse_and_a_deleted_asset_is_gone()
        {
            int pc = Asset("I30-ANSWER", -1);
            using (HttpClient client = G12Client.Admin(site))
            {
                // The form sends an empty __VIEWSTATE along with the comment. The answer echoes
                // the comment under ReturnValues.
                JObject added = Parsed(Post(client, "AssetActions.aspx?action=addcomment&assetId=" + pc, "__VIEWSTATE", "", "txtcomment", "checked"));
                Assert.Equal("checked", (string)added["ReturnValues"]["comment"]);
                Assert.NotNull(Parsed(Post(client, "AssetActions.aspx?action=checkAssetValidity", "assettype", "-1", "assetunique", "I30-NEW", "mac", ""))["ReturnValues"]["Checksum"]);
                Assert.False((bool)Parsed(Post(client, "GlobalActions.aspx?action=getthumbnail", "username", "jdoe", "userdomain", "CORP"))["Error"]);
                Assert.False((bool)Parsed(Post(client, "Export.aspx?action=checkIsAllowed"))["Error"]);
                // The delete must answer without an error, and the row must then be gone from
                // tblAssets.
                Assert.False((bool)Parsed(Post(client, "AssetActions.aspx?action=delete&assetid=" + pc))["Error"]);
                Assert.Null(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetID = @p0", pc));
            }
        }

        [Fact]
        public void The_relation_editor_saves_the_relations_added_and_removed_with_the_asset()
        {
            // The old asset starts as the parent of the PC through the new relation type. The save
            // below has to remove that relation.
            int pc = Asset("I30-PC", -1), monitor = Asset("I30-MON", 208), old = Asset("I30-OLD", 16);
            Sql.Execute(site.Database, "INSERT INTO tsysAssetRelationTypes (Name, ReverseName) VALUES ('I30 used by', 'I30 uses')");
            int type = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(RelationTypeID) FROM tsysAssetRelationTypes"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p0, @p1, @p2)", old, pc, type);
            int removed = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(RelationID) FROM tblAssetRelations"));
            using (HttpClient client = G12Client.Admin(site))
            {
                // the editor's "Select asset..." opens the selection dialog by a POST without the dialog's form
                Assert.Contains("id=\"addingassets\"", Post(client, "AssetActions.aspx?action=selectasset&type=relation", "data", "").Content.ReadAsStringAsync().Result);
                // A validity check for the PC's own values returns the checksum that the edit form
                // must send back as chksm.
                string check = Post(client, "AssetActions.aspx?action=checkAssetValidity", "assetid", pc.ToString(), "assettype", "-1", "assetunique", "I30-PC", "mac", "").Content.ReadAsStringAsync().Result;
                string today = DateTime.Today.ToString("dd/MM/yyyy");
                // The date in the relation strings is today's date written as dd/MM/yyyy.
                HttpResponseMessage saved = Post(client, "editasset.aspx?AssetID=" + pc, "assettype", "-1", "assetname", "I30-PC", "au", "I30-PC",
                    "chksm", Regex.Match(check, "\"Checksum\":\"(\\d+)\"").Groups[1].Value,
                    "newAssetRelations", "n0;" + monitor + ";0;" + type + ";" + today + ";,n1;" + old + ";0;" + type + ";" + today + ";", "commentsn0", "on the &lt;desk&gt;",
                    "newUserRelations", "n2;jdoe.i30;CORP;" + type + ";" + today + ";;1", "usercommentsn2", "",
                    "removeAssetRelations", "," + removed + ",n1", "removeUserRelations", "");
                Assert.EndsWith("asset.aspx?AssetID=" + pc, saved.Headers.Location.ToString());
                Assert.Equal("on the <desk>", Sql.Scalar(site.Database, "SELECT Comments FROM tblAssetRelations WHERE ParentAssetID = @p0 AND ChildAssetID = @p1 AND Type = @p2", monitor, pc, type));
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetRelations WHERE ParentAssetID = @p0", old)));
                Assert.Equal("CORP", Sql.Scalar(site.Database, "SELECT Userdomain FROM tblAssetUserRelations WHERE AssetID = @p0 AND Username = 'jdoe.i30'", pc));
                // The monitor's relation editor lists the PC as well, so the saved relation is
                // seen from both of its assets.
                Assert.Contains("I30-PC", client.GetStringAsync("Asset/Relations/EditRelations.aspx?AssetID=" + monitor).Result);   // on the other asset too
            }
        }

        [Fact]
        public void An_assets_tabs_open_its_software_pages_and_an_SCCM_client_shows_its_server()
        {
            int pc = Asset("I30-WIN", -1), linux = Asset("I30-LNX", 2), server = Asset("I30-SCCMSRV", -1);
            Sql.Execute(site.Database, "INSERT INTO tblSccmServer (AssetId) VALUES (@p0)", server);
            // Each insert takes the id just made by the one before it: server, then site, then the
            // PC's SCCM membership.
            Sql.Execute(site.Database, "INSERT INTO tblSccmSite (SccmServerId, Name) VALUES (@p0, 'I30 site')", Sql.Scalar(site.Database, "SELECT MAX(SccmServerId) FROM tblSccmServer"));
            Sql.Execute(site.Database, "INSERT INTO tblSccmAsset (AssetId, SccmSiteId) VALUES (@p0, @p1)", pc, Sql.Scalar(site.Database, "SELECT MAX(SccmSiteId) FROM tblSccmSite"));
            using (HttpClient client = G12Client.Admin(site))
            {
                string page = client.GetStringAsync("asset.aspx?AssetID=" + pc).Result;
                Assert.Contains("softcomp.aspx?AssetID=" + pc + "&maindet=software", page);
                Assert.Contains("SCCM Server:", page);
                Assert.Contains("asset.aspx?AssetID=" + server + "\" class=\"popup\" rel=\"" + server + "\">I30-SCCMSRV</a>", page);
                // The Linux asset's tab links to softlinux.aspx, and its page has no SCCM line,
                // because only the PC has an SCCM row.
                Assert.Contains("softlinux.aspx?AssetID=" + linux + "\"", client.GetStringAsync("asset.aspx?AssetID=" + linux).Result);
                Assert.DoesNotContain("SCCM Server:", client.GetStringAsync("asset.aspx?AssetID=" + linux).Result);
            }
        }

        [Fact]
        public void The_event_log_tab_lists_the_assets_entries_by_source()
        {
            int pc = Asset("I30-EVENTS", -1);
            Sql.Execute(site.Database, "INSERT INTO tblNtlogSource (Sourcename) VALUES ('I30 Disk')");
            Sql.Execute(site.Database, "INSERT INTO tblNtlogMessage (Hash, Message) VALUES ('i30', 'I30 bad block')");
            // The first entry has a source and a message. The second, added below, has neither and
            // a different event type.
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventcode, Eventtype, SourcenameID, MessageID, TimeGenerated) VALUES (@p0, 7, 1, @p1, @p2, GETDATE())",
                pc, Sql.Scalar(site.Database, "SELECT MAX(SourcenameID) FROM tblNtlogSource"), Sql.Scalar(site.Database, "SELECT MAX(MessageID) FROM tblNtlogMessage"));
            Sql.Execute(site.Database, "INSERT INTO tblNtlog (AssetID, Eventcode, Eventtype, TimeGenerated) VALUES (@p0, 41, 2, GETDATE())", pc);
            using (HttpClient client = G12Client.Admin(site))
            {
                string all = client.GetStringAsync("events.aspx?AssetID=" + pc).Result;
                Assert.Contains("I30 bad block", all);
                Assert.Contains("evwarningsm.png", all);
                // The "+" encodes the space in 'I30 Disk'. The warning icon shows on the
                // unfiltered page but not on the filtered one, so the filter leaves out the entry
                // without a source.
                string disk = client.GetStringAsync("events.aspx?AssetID=" + pc + "&source=I30+Disk").Result;
                Assert.Contains("I30 bad block", disk);
                Assert.DoesNotContain("evwarningsm.png", disk);
            }
        }

        [Fact]
        public void A_document_is_uploaded_listed_and_deleted_on_the_docs_tab()
        {
            int pc = Asset("I30-DOCS", -1);
            using (HttpClient client = G12Client.Admin(site))
            {
                // Multipart form with an empty __VIEWSTATE, the document's name and a text file
                // posted as fileup.
                var upload = new MultipartFormDataContent
                {
                    { new StringContent(""), "__VIEWSTATE" }, { new StringContent("Warranty I30"), "txtdocname" },
                    { new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes("three years")), "fileup", "warranty-i30.txt" }
                };
                Assert.False((bool)Parsed(client.PostAsync("AssetActions.aspx?action=addDoc&assetid=" + pc, upload).Result)["Error"]);
                string docs = client.GetStringAsync("AssetDocs.aspx?AssetID=" + pc).Result;
                Assert.Contains(">Warranty I30</a>", docs);
                Assert.Contains("Docs(1)", docs);
                Assert.Equal("three years", client.GetStringAsync("assetdocs/" + pc + "/warranty-i30.txt").Result);
                // The delete link is taken from the HTML, where its & is encoded as &amp;. It is
                // decoded before the link is posted.
                string delete = Regex.Match(docs, "AssetActions.aspx\\?action=deldoc&amp;docId=\\d+").Value.Replace("&amp;", "&");
                Assert.False((bool)Parsed(Post(client, delete))["Error"]);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetDocs WHERE AssetID = @p0", pc)));
                // The delete has to remove the file on disk under the site root as well as the
                // database row.
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(WebConsole.Root, "web", "assetdocs", pc.ToString(), "warranty-i30.txt")));
            }
        }

        [Fact]
        public void Ping_answers_online_offline_or_neutral_by_the_assets_address()
        {
            // The .invalid top-level domain is reserved and never resolves, and the third asset
            // has no address at all. Together they give the offline and neutral answers next to
            // the loopback address.
            int online = Asset("I30-UP", -1, "127.0.0.1"), unknown = Asset("I30-GONE", -1, "no-such-host.invalid"), none = Asset("I30-NOADDRESS", 16);
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Equal(1, (int)JObject.Parse(client.GetStringAsync("ping.aspx?assetid=" + online).Result)["Status"]);
                Assert.Equal(2, (int)JObject.Parse(client.GetStringAsync("ping.aspx?assetid=" + unknown).Result)["Status"]);
                Assert.Equal(0, (int)JObject.Parse(client.GetStringAsync("ping.aspx?assetid=" + none).Result)["Status"]);
            }
        }

        [Fact]
        public void The_general_tab_opens_for_a_directory_user_who_used_a_chromebook()
        {
            // The directory user's e-mail matches the e-mail of a recent user on the Chromebook
            // inserted below. That match is what puts the Chromebook section on the user's General
            // tab.
            Sql.Execute(site.Database, "INSERT INTO tblADObjects (sAMAccountName, Domain, LastScanned) VALUES ('pupil.i30', 'CORPI30', GETDATE())");
            Sql.Execute(site.Database, "INSERT INTO tblADusers (ADObjectID, Username, Userdomain, Displayname, email) VALUES (@p0, 'pupil.i30', 'CORPI30', 'Pupil I30', 'pupil.i30@school.example')",
                Sql.Scalar(site.Database, "SELECT MAX(ADObjectID) FROM tblADObjects"));
            Sql.Execute(site.Database, "INSERT INTO tblChromeOs (AssetID, DeviceId, SerialNumber, Status) VALUES (@p0, 'i30-device', 'SN-I30', 'ACTIVE')", Asset("I30-CB", 84));
            Sql.Execute(site.Database, "INSERT INTO tblChromeOsRecentUsers (ChromeOsId, Email) VALUES (@p0, 'pupil.i30@school.example')", Sql.Scalar(site.Database, "SELECT MAX(ChromeOsId) FROM tblChromeOs"));
            using (HttpClient client = G12Client.Admin(site))
            {
                HttpResponseMessage general = client.GetAsync("User/Tabs/OnPremisesAd/General.aspx?userdomain=CORPI30&username=pupil.i30").Result;
                Assert.Equal(System.Net.HttpStatusCode.OK, general.StatusCode);
                Assert.Contains("Chrome OS computers logged onto", general.Content.ReadAsStringAsync().Result);
            }
        }
    }
}

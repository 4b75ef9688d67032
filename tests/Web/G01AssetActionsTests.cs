/*
 * Exercises the actions of AssetActions.aspx through an admin HTTP client, grouped as comments,
 * location links and saved maps, the asset picker, and the validity check with warranty queueing
 * and asset deletion. Each test seeds its rows with Asset and posts forms shaped as the dialogs
 * and scripts send them. It then checks the JSON text in the answer and the rows left in the
 * database. All classes here share the site fixture through the Web collection, which xunit runs
 * one class at a time, so each test reads back ids by highest value right after inserting.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>AssetActions.aspx: the asset pages' actions, as their forms and scripts send them.</summary>
    [Collection("Web")]
    public class G01AssetActionsTests
    {
        /// <summary>
        /// Each request appends the action name and its query parameters to this prefix, e.g.
        /// Actions + "delcomment&amp;commentId=" + id.
        /// </summary>
        private const string Actions = "AssetActions.aspx?action=";
        /// <summary>
        /// The shared site fixture injected by xunit; its Database is where every row is seeded and
        /// checked.
        /// </summary>
        private readonly WebConsole site;

        public G01AssetActionsTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Inserts an asset whose key and name are both name, then takes its id as the highest
        /// AssetID, so nothing else may insert between the two statements. A null mac goes in as
        /// DBNull so the column gets NULL, and a tblAssetCustom row with State 1 is added for the
        /// asset.
        /// </summary>
        private int Asset(string name, int type, string mac = null)
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Mac) VALUES (@p0, @p0, @p1, @p2)", name, type, (object)mac ?? DBNull.Value);
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 1)", id);
            return id;
        }

        [Fact]
        public void A_comment_is_added_edited_and_deleted_and_an_empty_one_is_refused()
        {
            int pc = Asset("ACT-COMMENT", -1);
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("txtcomment", client.GetStringAsync(Actions + "addcomment&assetId=" + pc).Result);   // the dialog's form
                // A comment made of only a space counts as empty and is answered with an Emsg
                // instead of being stored.
                Assert.Contains("\"Emsg\":\"Please enter a comment.\"", G12Client.Post(client, Actions + "addcomment&assetId=" + pc, "__VIEWSTATE", "", "txtcomment", " "));
                // The posted text holds markup and a newline so both the encoding and the line
                // break of the answer can be checked.
                string added = G12Client.Post(client, Actions + "addcomment&assetId=" + pc, "__VIEWSTATE", "", "txtcomment", "new <disk>\nfitted");
                Assert.Contains("\"comment\":\"new &lt;disk&gt;<br />fitted\"", added);
                // The new comment's id is read as the asset's highest CommentID and must equal the
                // id the add answer reported.
                string id = Sql.Scalar(site.Database, "SELECT MAX(CommentID) FROM tblAssetComments WHERE AssetID = @p0", pc).ToString();
                Assert.Contains("\"id\":" + id, added);

                // The edit form gives back the stored text with its newline kept but its markup
                // still encoded, unlike the <br /> of the add answer.
                Assert.Contains(">new &lt;disk&gt;\nfitted</textarea>", client.GetStringAsync(Actions + "editcomment&commentId=" + id).Result);   // the form holds it
                G12Client.Post(client, Actions + "editcomment&commentId=" + id, "__VIEWSTATE", "", "txtcomment", "replaced");
                Assert.Equal("replaced", Sql.Scalar(site.Database, "SELECT Comment FROM tblAssetComments WHERE CommentID = @p0", id));
                // Deleting needs only the comment id; the count of zero shows the asset has no
                // comment left.
                G12Client.Post(client, Actions + "delcomment&commentId=" + id);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetComments WHERE AssetID = @p0", pc)));
            }
        }

        [Fact]
        public void An_asset_is_put_in_a_location_once_a_new_location_is_saved_with_its_pins_and_the_location_is_removed_and_deleted()
        {
            // The first asset has type 66, the type the location tests treat as a location, so it
            // is what the add-to-location form offers as an option.
            int office = Asset("ACT-OFFICE", 66), pc = Asset("ACT-PC", -1), printer = Asset("ACT-PRN", 16);
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains(">ACT-OFFICE</option>", client.GetStringAsync(Actions + "addtolocation&assetid=" + pc).Result);
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "addtolocation&assetid=" + pc, "__VIEWSTATE", "", "locationSelect", office.ToString()));
                // A second add for the same asset is refused with a message, and the link made by
                // the first add keeps the coordinates -1;-1.
                Assert.Contains("already been added to a location", G12Client.Post(client, Actions + "addtolocation&assetid=" + pc, "__VIEWSTATE", "", "locationSelect", office.ToString()));
                Assert.Equal("-1;-1", Sql.Scalar(site.Database, "SELECT Coordinates FROM tblAssetRelations WHERE ParentAssetID = @p0 AND ChildAssetID = @p1", office, pc));
                G12Client.Post(client, Actions + "removelocation&assetid=" + pc);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetRelations WHERE ChildAssetID = @p0", pc)));

                // Map.aspx: a new location (a negative id) with two pins, one of them removed again before saving
                Assert.Contains("No location name entered.", G12Client.Post(client, Actions + "savemap&assetid=-7", "location", "", "Relations", "{}"));
                // Relations maps pin keys to x;y coordinates, delete lists pins taken off before
                // saving, and relationsadd pairs each pin key with an asset as key|asset joined by
                // semicolons. Here pin -1 is the printer at 40;60 and pin -2, the computer, is in
                // the delete list.
                string saved = G12Client.Post(client, Actions + "savemap&assetid=-7", "location", "ACT-FLOOR", "description", "third floor",
                    "Relations", "{\"-1\":\"40;60\",\"-2\":\"5;5\"}", "delete", "[\"-2\"]", "relationsadd", "-1|" + printer + ";-2|" + pc);
                // The new location is found by its name and type 66, and the save answer must
                // report that id in AddedRows.
                int floor = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetName = 'ACT-FLOOR' AND Assettype = 66"));
                Assert.Contains("\"AddedRows\":[[" + floor + "]]", saved);
                Assert.Equal("40;60", Sql.Scalar(site.Database, "SELECT Coordinates FROM tblAssetRelations WHERE ParentAssetID = @p0 AND ChildAssetID = @p1", floor, printer));
                // Only one relation is left under the new location because pin -2 was deleted
                // before the save.
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetRelations WHERE ParentAssetID = @p0", floor)));

                // Deleting the map removes both the location asset and every relation that has it
                // as parent.
                G12Client.Post(client, Actions + "deletemap&assetid=" + floor);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssets WHERE AssetID = @p0", floor)));
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssetRelations WHERE ParentAssetID = @p0", floor)));
            }
        }

        [Fact]
        public void The_asset_selection_lists_filtered_pages_of_assets_and_answers_the_chosen_ones()
        {
            int a = Asset("SEL-ALPHA", -1), b = Asset("SEL-BETA", 16);
            // The location is seeded only so that type=location has something to leave out.
            Asset("SEL-ROOM", 66);
            using (HttpClient client = G12Client.Admin(site))
            {
                // s0 filters names by the SEL- prefix, top=1 makes pages of one row and page=2
                // asks for the second. With ALPHA and BETA left, page 2 holds BETA alone, so the
                // order puts ALPHA first.
                string page = client.GetStringAsync(Actions + "getassets&type=location&top=1&page=2&s0=SEL-&orderby=2").Result;
                Assert.Contains("\"Emsg\":\"2\"", page);                                     // the location left out
                Assert.Contains("[\"" + b + "\",\"printer16.png\",\"SEL-BETA\"", page);       // the second page of one
                Assert.DoesNotContain("SEL-ALPHA", page);
                // A single pick answers a flat array of id, name and icon, an order unlike
                // getassets' id, icon, name. With multiple=1 the ids come comma separated and the
                // answer lists them in AddedRows.
                Assert.Equal("[\"" + b + "\",\"SEL-BETA\",\"printer16.png\"]", G12Client.Post(client, Actions + "selectasset", "__VIEWSTATE", "", "addingassets", b.ToString()));
                Assert.Contains("\"AddedRows\":[[\"" + a + "\",\"SEL-ALPHA\"", G12Client.Post(client, Actions + "selectasset&multiple=1", "__VIEWSTATE", "", "addingassets", a + "," + b));
            }
        }

        [Fact]
        public void An_asset_key_or_MAC_address_in_use_is_refused_before_saving_and_an_asset_is_queued_for_warranty_and_deleted()
        {
            // The asset is seeded with a MAC address so the next checks can collide with both its
            // key and its MAC.
            int pc = Asset("VAL-PC", -1, "00:11:22:33:44:55");
            using (HttpClient client = G12Client.Admin(site))
            {
                // An existing key is reported with the id of the asset that holds it in
                // ReturnValue.
                Assert.Contains("\"ErrorType\":\"AssetUniqueExisting\",\"Emsg\":\"This asset already exists.\",\"ReturnValue\":\"" + pc + "\"",
                    G12Client.Post(client, Actions + "checkAssetValidity", "assettype", "-1", "assetunique", "VAL-PC", "mac", ""));
                // A new key is still refused when its MAC is stored on another asset, even under a
                // different asset type.
                Assert.Contains("\"ErrorType\":\"MacExisting\"", G12Client.Post(client, Actions + "checkAssetValidity", "assettype", "16", "assetunique", "VAL-NEW", "mac", "00:11:22:33:44:55"));
                // A free key and MAC pass and get a Checksum, the value editasset.aspx takes in
                // its chksm field.
                Assert.Contains("\"Checksum\":\"5246583266\"", G12Client.Post(client, Actions + "checkAssetValidity", "assettype", "-1", "assetunique", "NEW1", "mac", ""));   // as editasset's script reckons it
                // Passing assetid makes the check leave out the asset's own key and MAC, so an
                // edit with unchanged values passes.
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "checkAssetValidity", "assetid", pc.ToString(), "assettype", "-1", "assetunique", "VAL-PC", "mac", "00:11:22:33:44:55"));

                // Queueing a warranty rescan answers error false and adds one tsysWarrantyQueue
                // row, while an id with no asset answers error true.
                Assert.Equal("{\"error\":false}", G12Client.Post(client, Actions + "rescanwarranty&id=" + pc));
                Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tsysWarrantyQueue WHERE AssetID = @p0", pc)));
                Assert.Equal("{\"error\":true}", G12Client.Post(client, Actions + "rescanwarranty&id=99999"));

                G12Client.Post(client, Actions + "delete&assetid=" + pc);
                Assert.Equal(0, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM tblAssets WHERE AssetID = @p0", pc)));
                // The queue row is cleared by the test itself so it does not stay behind for later
                // tests.
                Sql.Execute(site.Database, "DELETE FROM tsysWarrantyQueue WHERE AssetID = @p0", pc);
            }
        }
    }
}

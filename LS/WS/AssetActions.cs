/*
 * Serves the asset pages' AssetActions.aspx requests and answers them, mostly as JSON. Load checks
 * website access, reads the action, loads what a dialog's form shows when the request isn't a
 * post-back, then hands the action to a handler: script actions directly, a dialog's post-back
 * through Posted. It writes the handler's answer as the response body and ends the response.
 * Handlers share a pattern: Denied answers a failure object or null for the current user's
 * permission, ToInt turns any missing or bad number into 0, and Fail builds the error answer.
 * Locations are assets of type 66 tied to their contents by tblAssetRelations rows, and a
 * location's picture waits as a temporary file between UploadImage and SaveMap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Enums;
using LS.WS.Exclude;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LS.WS
{
    /// <summary>
    /// AssetActions.aspx: the actions of the asset pages. The page itself writes the dialogs' forms (a GET of the
    /// action); this handles what the forms post and the actions that the pages' scripts send, answering them in JSON.
    /// </summary>
    public static partial class AssetActions
    {
        /// <summary>
        /// The ref parameters hand the page what its dialog forms display. comment receives the
        /// HTML-encoded text of the comment being edited, and CustomFieldValues receives the field
        /// list of the mass edit. Neither is set on a post-back.
        /// </summary>
        public static void Load(object sender, EventArgs e, FileUpload fileup, TextBox txtdocname, ref string comment, ref DataTable CustomFieldValues)
        {
            var page = (Page)sender;
            HttpRequest request = page.Request;
            // The access check runs before the action is read, so it covers every action,
            // including those that answer without a permission check of their own.
            User.Current().CheckUserWebsiteAccess();
            // A missing action becomes an empty string, which matches no case below; on a GET it
            // returns without writing, so the page renders.
            string action = request["action"] ?? "";
            bool posted = page.IsPostBack;   // as the page writes its forms: a dialog's form posts its __VIEWSTATE, StandardAppendDialog loads one by POST without

            // what the dialogs' forms show
            if (!posted)
            {
                // A missing or non-numeric commentId becomes 0, which matches no row, so the
                // scalar is null and the form shows an empty comment.
                if (action == "editcomment")
                    comment = HttpUtility.HtmlEncode(DB.ExecuteScalar("SELECT Comment FROM tblAssetComments WHERE CommentID = @id", DB.NewDBParameter("@id", ToInt(request["commentId"]))) as string ?? "");
                else if (action == "assetfieldschange")
                    CustomFieldValues = CustomFields();
            }

            object answer;
            // Script actions are answered whether or not the request is a post-back; each handler
            // returns the object to write, or null for no answer.
            switch (action)
            {
                case "getassets": answer = GetAssets(request); break;
                case "showusers": answer = ShowUsers(request); break;
                case "getous": answer = GetOus(request); break;
                case "getadgroups": answer = GetAdGroups(request); break;
                case "getlocalusers": answer = GetLocalUsers(request); break;
                case "getazureadusers": answer = GetAzureAdUsers(request); break;
                case "checkAssetValidity": answer = CheckAssetValidity(request); break;
                case "testfieldschange": answer = TestFieldsChange(request); break;
                case "savemap": answer = SaveMap(request, true); break;
                case "savemap2": answer = SaveMap(request, false); break;
                case "deletemap": answer = DeleteMap(request); break;
                case "removelocation": answer = RemoveLocation(request); break;
                case "removeDisconnected": answer = RemoveDisconnected(request); break;
                case "rescanwarranty": answer = RescanWarranty(request); break;
                case "delete": answer = DeleteAsset(request); break;
                case "delcomment": answer = DeleteComment(request); break;
                case "deldoc": answer = DeleteDoc(page); break;
                case "editportname": answer = EditPortName(request); break;
                case "showNotScannedTargets":
                    // Only the value 1 stores true; any other or missing value stores false.
                    page.Session["showNotScannedTargets"] = request["value"] == "1";
                    answer = new JsReturnObject();
                    break;
                case "bannershown":
                    // The flag is only ever set to true here, and it stays set for the rest of the
                    // session.
                    page.Session["bannershown"] = true;
                    answer = new JsReturnObject();
                    break;
                default:
                    // An action not listed above ends here on a GET, so the page renders that
                    // dialog's form; only a post-back reaches Posted.
                    if (!posted) return;
                    answer = Posted(page, action, fileup, txtdocname);
                    break;
            }
            // A null answer, as Posted gives for actions it doesn't know, lets the page render
            // normally. A string answer, such as UploadImage's script, is written unchanged, and
            // any other object is serialized with Json.NET.
            if (answer == null) return;
            // as text (the page's text/html): the pages' scripts parse the answer themselves ($.parseJSON, JSON.parse)
            page.Response.Write(answer as string ?? JsonConvert.SerializeObject(answer));
            // Ending the response keeps the page's own markup out of the answer; in ASP.NET,
            // Response.End stops the rest of the request's processing by throwing
            // ThreadAbortException.
            page.Response.End();
        }

        /// <summary>What a dialog's form posts.</summary>
        private static object Posted(Page page, string action, FileUpload fileup, TextBox txtdocname)
        {
            HttpRequest request = page.Request;
            switch (action)
            {
                // SaveComment tells an add from an edit by which id is zero: an add passes the
                // asset and comment id 0, an edit passes asset 0 and the comment's id.
                case "addcomment": return SaveComment(request, ToInt(request["assetId"] ?? request["assetid"]), 0);
                case "editcomment": return SaveComment(request, 0, ToInt(request["commentId"]));
                case "addDoc": return AddDoc(page, fileup, txtdocname);
                case "addtogroup": return AddToGroup(request);
                case "assetfieldschange": return ChangeFields(request);
                case "selectasset": return SelectAsset(request);
                case "selectuser": return SelectUser(request);
                case "addrelation": return AddRelation(request);
                case "imgupload": return UploadImage(page);
                case "addtolocation": return AddToLocation(request);
                // Both QR code dialogs share one handler, which tells them apart by the action.
                case "qrcodes":
                case "qrcodesingle": return QrCodeOptions(page, action);
                case "masseditinfo":
                    // The flag is true whenever the form posts seenit, whatever its value; an
                    // unchecked box posts nothing and gives false.
                    page.Session["masseditinfo"] = request["seenit"] != null;
                    return new JsReturnObject();
                // Unknown posted actions answer null, so Load writes nothing and the page renders.
                default: return null;
            }
        }

        /// <summary>
        /// int.TryParse leaves 0 in number when it fails, so null, empty, non-numeric or
        /// out-of-range input all give 0. For example, "42" gives 42 and "12a" gives 0. Callers
        /// rely on 0 matching no row.
        /// </summary>
        private static int ToInt(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }

        /// <summary>
        /// The error answer the scripts read has Error true and the message in Emsg; the other
        /// JsReturnObject members keep their defaults.
        /// </summary>
        private static JsReturnObject Fail(string message)
        {
            return new JsReturnObject { Error = true, Emsg = message };
        }

        /// <summary>
        /// Null means permitted, so each caller returns any non-null result straight away as its
        /// answer.
        /// </summary>
        private static JsReturnObject Denied(Permission permission)
        {
            return User.Current().IsInRole(permission) ? null : Fail("You have no permission to do this.");
        }

        /// <summary>The assets that a page posts as a JSON array of ids (<c>assets</c>).</summary>
        private static List<int> PostedAssets(HttpRequest request)
        {
            try
            {
                // The indexer looks the name up in the query string, form, cookies and server
                // variables. A missing value parses as an empty array, so no assets are selected.
                return JArray.Parse(request["assets"] ?? "[]").Select(x => (int)x).ToList();
            }
            catch (JsonException)
            {
                // Malformed JSON also gives an empty list, which each caller handles as no assets.
                return new List<int>();
            }
        }

        #region comments and documents

        private static object SaveComment(HttpRequest request, int assetId, int commentId)
        {
            JsReturnObject denied = Denied(Permission.assetcomments);
            if (denied != null) return denied;
            // Text made only of whitespace counts as empty, for adds and edits alike.
            string text = (request["txtcomment"] ?? "").Trim();
            if (text == "") return Fail("Please enter a comment.");
            User user = User.Current();
            // The author is stored as the current user's domain, a backslash and the user name.
            string addedBy = user.UserDomain + "\\" + user.UserName;
            // One timestamp serves both the stored Added column and the date in the answer, so the
            // page shows what was saved. An edit overwrites Added and AddedBy with the editor and
            // the time of the edit.
            DateTime now = DateTime.Now;
            if (commentId == 0)
            {
                // An add first checks that the asset exists, so a missing or bad assetId, which
                // becomes 0, fails instead of inserting a comment for no asset.
                if (DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId)) == null)
                    return Fail("This asset does not exist.");
                DB.ExecuteNonQuery("INSERT INTO tblAssetComments (AssetID, Comment, Added, AddedBy) VALUES (@assetId, @comment, @added, @addedBy)",
                    DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@comment", text), DB.NewDBParameter("@added", now), DB.NewDBParameter("@addedBy", addedBy));
                // The answer's id is read back as the highest CommentID of this asset after the
                // insert.
                commentId = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(CommentID) FROM tblAssetComments WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId)));
            }
            else if (DB.ExecuteNonQuery("UPDATE tblAssetComments SET Comment = @comment, Added = @added, AddedBy = @addedBy WHERE CommentID = @id",
                DB.NewDBParameter("@comment", text), DB.NewDBParameter("@added", now), DB.NewDBParameter("@addedBy", addedBy), DB.NewDBParameter("@id", commentId)) == 0)
                return Fail("This comment does not exist.");
            return new
            {
                Error = false, Emsg = "",
                ReturnValues = new { id = commentId, comment = General.FixMessage(HttpUtility.HtmlEncode(text)), date = now.ToString(user.DateTimeFormat), addedby = HttpUtility.HtmlEncode(addedBy) }
            };
        }

        private static object DeleteComment(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.assetcomments);
            if (denied != null) return denied;
            // The delete doesn't check that the row exists: a missing id becomes 0, deletes
            // nothing and still answers success.
            DB.ExecuteNonQuery("DELETE FROM tblAssetComments WHERE CommentID = @id", DB.NewDBParameter("@id", ToInt(request["commentId"])));
            return new JsReturnObject();
        }

        /// <summary>A document of the asset: the file under assetdocs/ of the site, listed in tblAssetDocs by its display name.</summary>
        private static object AddDoc(Page page, FileUpload fileup, TextBox txtdocname)
        {
            JsReturnObject denied = Denied(Permission.assetdocs);
            if (denied != null) return denied;
            int assetId = ToInt(page.Request["assetid"]);
            // The permission check comes before the file check, so a user without assetdocs gets
            // the permission error even when no file was sent.
            if (fileup == null || !fileup.HasFile) return Fail("Please select a file.");
            // Files go to assetdocs/ followed by the asset id under the site root; a missing
            // assetid gives the folder 0.
            string file = SaveDoc(fileup.PostedFile, page.Server.MapPath("~/assetdocs/" + assetId));
            // The display name falls back to the saved file name when the text box is absent or
            // blank.
            string name = txtdocname != null && txtdocname.Text.Trim() != "" ? txtdocname.Text.Trim() : file;
            // Filename is the name SaveDoc actually saved under; DeleteDoc later joins it with
            // AssetID to find the file.
            DB.ExecuteNonQuery("INSERT INTO tblAssetDocs (AssetID, Filename, Displayname) VALUES (@assetId, @file, @name)",
                DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@file", file), DB.NewDBParameter("@name", name));
            return new JsReturnObject();
        }

        /// <summary>Keeps a posted document in the given folder of the site under its own file name, which it answers.</summary>
        internal static string SaveDoc(HttpPostedFile posted, string folder)
        {
            // CreateDirectory does nothing when the folder already exists, so only an asset's
            // first document creates its folder.
            Directory.CreateDirectory(folder);
            // Path.GetFileName keeps only the last part of the posted name, which some browsers
            // send as the client's full path. A later file with the same name replaces the earlier
            // one on disk.
            string file = Path.GetFileName(posted.FileName);
            posted.SaveAs(Path.Combine(folder, file));
            return file;
        }

        /// <summary>A document of the asset (AssetDocs.aspx's delete, <c>docId</c>): its row and its file.</summary>
        private static object DeleteDoc(Page page)
        {
            JsReturnObject denied = Denied(Permission.assetdocs);
            if (denied != null) return denied;
            // This parameter serves only the SELECT; the DELETE below builds its own from the same
            // docId.
            IDbDataParameter id = DB.NewDBParameter("@id", ToInt(page.Request["docId"]));
            DataTable doc = DB.ExecuteDataset("SELECT AssetID, Filename FROM tblAssetDocs WHERE DocID = @id", id);
            if (doc.Rows.Count == 0) return Fail("This document does not exist.");
            // The path is rebuilt from the row's AssetID and Filename, the same layout AddDoc
            // saved under.
            string file = page.Server.MapPath("~/assetdocs/" + doc.Rows[0]["AssetID"] + "/" + doc.Rows[0]["Filename"]);
            // The file is deleted only if it is present, so a document whose file is already gone
            // still loses its row.
            if (File.Exists(file)) File.Delete(file);
            DB.ExecuteNonQuery("DELETE FROM tblAssetDocs WHERE DocID = @id", DB.NewDBParameter("@id", ToInt(page.Request["docId"])));
            return new JsReturnObject();
        }

        #endregion

        #region groups, fields, ports

        private static object AddToGroup(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.AddAssetsToGroup);
            if (denied != null) return denied;
            // AddToGroupSelect holds group ids separated by commas, and empty pieces are dropped;
            // for example, "3,,7" gives groups 3 and 7.
            string[] groups = (request.Form["AddToGroupSelect"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<int> assets = PostedAssets(request);
            // A single id posted by the asset's own page is added to any ids posted as the JSON
            // assets array.
            if (request["assetid"] != null) assets.Add(ToInt(request["assetid"]));
            // Groups are checked after the assets are gathered. With groups but no assets the
            // loops below do nothing and the answer is still success.
            if (groups.Length == 0) return Fail("Please select a group.");
            // Each pair of group and asset is inserted only when that link isn't there yet, so
            // adding an asset to a group twice leaves one link.
            foreach (int group in groups.Select(ToInt))
                foreach (int asset in assets)
                    if (DB.ExecuteScalar("SELECT AssetID FROM tblAssetGroupLink WHERE AssetGroupID = @group AND AssetID = @asset", DB.NewDBParameter("@group", group), DB.NewDBParameter("@asset", asset)) == null)
                        DB.ExecuteNonQuery("INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) VALUES (@group, @asset)", DB.NewDBParameter("@group", group), DB.NewDBParameter("@asset", asset));
            return new JsReturnObject();
        }

        /// <summary>The fields that the mass edit changes: the asset's state and its custom fields (tsysCustomNames).</summary>
        private static DataTable CustomFields()
        {
            // Custom, read as Customname, is the tblAssetCustom column that PostedFields and
            // ChangeFields write.
            DataTable fields = DB.ExecuteDataset("SELECT Custom AS Customname, Displayname, Type, Info, [Values] FROM tsysCustomNames ORDER BY CustomID");
            // A row for the asset's state is put first, with type -1 and empty info and values, so
            // the mass edit lists State before the custom fields, which follow in CustomID order.
            DataRow state = fields.NewRow();
            state["Customname"] = "state";
            state["Displayname"] = "State";
            state["Type"] = -1;
            state["Info"] = "";
            state["Values"] = "";
            fields.Rows.InsertAt(state, 0);
            return fields;
        }

        /// <summary>The fields of the posted form (xx + field name) with the column each one sets.</summary>
        private static Dictionary<string, string> PostedFields(HttpRequest request)
        {
            var fields = new Dictionary<string, string>();
            // A field takes part only when the form posts xx followed by its name, so a mass edit
            // changes only the fields the form sends.
            foreach (DataRow field in CustomFields().Rows)
            {
                string name = field["Customname"].ToString();
                string value = request.Form["xx" + name];
                if (value == null) continue;
                // A type 3 field is posted as a checkbox: "on" becomes Yes, and any other posted
                // value becomes No. An unchecked box posts nothing and was skipped above.
                if (field["Type"].ToString() == "3") value = value == "on" ? "Yes" : "No";
                // The state row's key becomes State, its column name; other fields keep their
                // tsysCustomNames name. For example, a posted xxstate of 2 gives State = 2.
                fields[name == "state" ? "State" : name] = value;
            }
            return fields;
        }

        /// <summary>Before a mass edit: warns where the edit would overwrite values that the assets hold.</summary>
        private static object TestFieldsChange(HttpRequest request)
        {
            Dictionary<string, string> fields = PostedFields(request);
            List<int> assets = PostedAssets(request);
            // Both checks fail before any query is run.
            if (fields.Count == 0) return Fail("No field selected.");
            if (assets.Count == 0) return Fail("No assets selected.");
            var filled = new List<string>();
            // State is never checked for overwriting; only the custom fields are.
            foreach (string column in fields.Keys.Where(x => x != "State"))
            {
                // For each field, this counts the assets whose stored value isn't empty. A null
                // column value and a missing tblAssetCustom row both convert to an empty string
                // and count as unfilled.
                int count = assets.Count(asset => Convert.ToString(DB.ExecuteScalar("SELECT " + column + " FROM tblAssetCustom WHERE AssetID = @asset", DB.NewDBParameter("@asset", asset))) != "");
                if (count > 0) filled.Add(column);
            }
            // The warning travels as an error answer whose message ends with a question, and it
            // lists each filled field once, joined by commas.
            return filled.Count == 0 ? new JsReturnObject()
                : Fail("Some of the selected assets already have a value in " + string.Join(", ", filled) + ", which will be overwritten. Continue anyway?");
        }

        private static object ChangeFields(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.EditAssets);
            if (denied != null) return denied;
            Dictionary<string, string> fields = PostedFields(request);
            // Unlike TestFieldsChange, an empty asset list isn't an error here; the loops simply
            // update nothing.
            List<int> assets = PostedAssets(request);
            if (fields.Count == 0) return Fail("No field selected.");
            // One UPDATE runs per asset and field. An asset without a tblAssetCustom row is left
            // unchanged, since UPDATE only changes existing rows.
            foreach (int asset in assets)
                foreach (KeyValuePair<string, string> field in fields)
                    DB.ExecuteNonQuery("UPDATE tblAssetCustom SET " + field.Key + " = @value WHERE AssetID = @asset",
                        DB.NewDBParameter("@value", field.Key == "State" ? (object)ToInt(field.Value) : field.Value), DB.NewDBParameter("@asset", asset));
            return new JsReturnObject();
        }

        /// <summary>Names ports of a switch: <c>ports</c> is a JSON object of interface index to name.</summary>
        private static object EditPortName(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.EditAssets);
            if (denied != null) return denied;
            int assetId = ToInt(request["assetid"]);
            var result = new JsReturnObject();
            // A missing ports value parses as an empty object, which gives no updates and an
            // answer with no rows.
            foreach (KeyValuePair<string, JToken> port in JObject.Parse(request.Form["ports"] ?? "{}"))
            {
                // For a JSON string, JToken.ToString gives its text without quotes. The name is
                // trimmed before it is saved.
                string name = port.Value.ToString().Trim();
                // The key is the interface index; a non-numeric key becomes IfIndex 0. Only ports
                // of this asset are renamed.
                DB.ExecuteNonQuery("UPDATE tblSNMPInfo SET PortName = @name WHERE AssetID = @assetId AND IfIndex = @ifIndex",
                    DB.NewDBParameter("@name", name), DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@ifIndex", ToInt(port.Key)));
                // One added row per posted port, in the posted order, holds the HTML-encoded name
                // for the page to show.
                result.AddedRows.Add(new object[] { HttpUtility.HtmlEncode(name) });
            }
            return result;
        }

        #endregion

        #region asset checks, removal, warranty

        /// <summary>The digits of the key's character codes divided by 15, as editasset.aspx's script computes it, first 10 digits.</summary>
        internal static string Checksum(string assetUnique)
        {
            // Each character's code is written in decimal and the codes are joined; for example,
            // "AB" gives "6566".
            string codes = string.Concat((assetUnique ?? "").Select(c => ((int)c).ToString(CultureInfo.InvariantCulture)));
            // A null or empty key answers an empty string instead of reaching double.Parse with no
            // digits.
            if (codes == "") return "";
            // The joined digits are parsed as one double and divided by 15; "6566" gives about
            // 437.7333.
            double value = double.Parse(codes, CultureInfo.InvariantCulture) / 15;
            // The round-trip text drops its decimal point, so 437.7333… becomes the digits
            // 43773333… .
            string text = value.ToString("R", CultureInfo.InvariantCulture).Replace(".", "").Replace(",", "");
            // Only the first 10 characters are kept, which gives "4377333333" for "AB"; a shorter
            // text is kept whole.
            return text.Length > 10 ? text.Substring(0, 10) : text;
        }

        /// <summary>Before an asset is saved: its unique key and its MAC address must not be another asset's.</summary>
        private static object CheckAssetValidity(HttpRequest request)
        {
            // A new asset posts no id and gets 0, so both checks compare it with every asset.
            int assetId = ToInt(request["assetid"]);
            string unique = request["assetunique"] ?? "";
            string mac = (request["mac"] ?? "").Trim();
            // The asset itself is excluded, so saving an asset with its unchanged key doesn't find
            // its own row.
            object other = DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = @unique AND AssetID <> @assetId",
                DB.NewDBParameter("@unique", unique), DB.NewDBParameter("@assetId", assetId));
            // The clashing asset's id goes back in ReturnValue. The key is checked before the MAC,
            // so at most one clash is reported.
            if (other != null) return new { Error = true, ErrorType = "AssetUniqueExisting", Emsg = "This asset already exists.", ReturnValue = other.ToString() };
            // An empty MAC is never checked, so assets without a MAC never clash with each other.
            if (mac != "")
            {
                other = DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE Mac = @mac AND AssetID <> @assetId", DB.NewDBParameter("@mac", mac), DB.NewDBParameter("@assetId", assetId));
                if (other != null) return new { Error = true, ErrorType = "MacExisting", Emsg = "This MAC address already exists.", ReturnValue = other.ToString() };
            }
            // The success answer carries the same fields as the error answers, left empty, plus
            // the key's Checksum.
            return new { Error = false, ErrorType = "", Emsg = "", ReturnValue = "", ReturnValues = new { Checksum = Checksum(unique) } };
        }

        private static object DeleteAsset(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.DeleteAssets);
            if (denied != null) return denied;
            // A missing assetid becomes 0. No existence check is made, so the deletes then match
            // nothing and the answer is still success.
            IDbDataParameter asset = DB.NewDBParameter("@assetId", ToInt(request["assetid"]));
            // Rows that refer to the asset go first: its relations as parent or as child, group
            // links, comments, document rows and custom values. The asset row itself comes last.
            foreach (string sql in new[]
            {
                "DELETE FROM tblAssetRelations WHERE ParentAssetID = @assetId OR ChildAssetID = @assetId", "DELETE FROM tblAssetGroupLink WHERE AssetID = @assetId",
                "DELETE FROM tblAssetComments WHERE AssetID = @assetId", "DELETE FROM tblAssetDocs WHERE AssetID = @assetId",
                "DELETE FROM tblAssetCustom WHERE AssetID = @assetId", "DELETE FROM tblAssets WHERE AssetID = @assetId"
            })
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@assetId", asset.Value));
            return new JsReturnObject();
        }

        /// <summary>A switch forgets the devices that its last scan didn't find on its ports.</summary>
        private static object RemoveDisconnected(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.EditAssets);
            if (denied != null) return denied;
            // This clears the switch and port columns of every tblNetwork row that names this
            // switch and was never seen or was last seen before the switch's own last scan. Rows
            // seen at or after that scan keep their port. When the switch has no Lastseen, only
            // rows with no LastSeen are cleared.
            DB.ExecuteNonQuery(@"UPDATE tblNetwork SET SwitchAssetID = NULL, Portname = NULL, IfIndex = NULL, IfDescription = NULL, IfName = NULL, IfAlias = NULL
WHERE SwitchAssetID = @assetId AND (LastSeen IS NULL OR LastSeen < (SELECT Lastseen FROM tblAssets WHERE AssetID = @assetId))", DB.NewDBParameter("@assetId", ToInt(request["assetid"])));
            return new JsReturnObject();
        }

        /// <summary>Queues the asset for the scanning service's warranty lookup (tsysWarrantyQueue); the page reads "error".</summary>
        private static object RescanWarranty(HttpRequest request)
        {
            // The asset is read from id, not assetid as the other handlers read it.
            int assetId = ToInt(request["id"]);
            // A missing asset answers error true; success answers error false.
            if (DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId)) == null) return new { error = true };
            // The asset is queued only once: one already waiting isn't added again, and the answer
            // is still success.
            if (DB.ExecuteScalar("SELECT AssetID FROM tsysWarrantyQueue WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId)) == null)
                DB.ExecuteNonQuery("INSERT INTO tsysWarrantyQueue (AssetID) VALUES (@assetId)", DB.NewDBParameter("@assetId", assetId));
            return new { error = false };
        }

        #endregion

        #region locations

        private static DataTable LocationRelations(int assetId)
        {
            // RemoveLocation and SaveMap delete each returned row by its RelationID.
            return new DAL.AssetRelationRepository().GetLocationRelations(assetId);
        }

        private static object AddToLocation(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.assetedit);
            if (denied != null) return denied;
            int assetId = ToInt(request["assetid"]);
            int location = ToInt(request.Form["locationSelect"]);
            // The chosen id must be an asset of type 66, the type SaveMap gives new locations. A
            // missing choice becomes 0 and fails here.
            if (DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE AssetID = @id AND Assettype = 66", DB.NewDBParameter("@id", location)) == null)
                return Fail("Please select a location.");
            // This is checked after the type, so it catches a location that is chosen as its own
            // location.
            if (location == assetId) return Fail("Assets cannot be placed on itself.");
            // An asset already in a location must be removed from it first; unlike SaveMap, this
            // handler doesn't move it.
            if (new Controllers.AssetRelationController(new DAL.AssetRelationRepository()).HasLocation(assetId)) return Fail("This asset has already been added to a location.");
            // The coordinates -1;-1 mark the asset as not yet placed on the map, the same value
            // SaveMap uses for unplaced pins.
            AddRelation(location, assetId, "-1;-1");
            return new JsReturnObject();
        }

        private static void AddRelation(int location, int assetId, string coordinates)
        {
            // The location is the parent and the asset the child, with relation type 0; the
            // request-based AddRelation below writes the posted type instead.
            DB.ExecuteNonQuery("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Coordinates) VALUES (@location, @assetId, 0, @coordinates)",
                DB.NewDBParameter("@location", location), DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@coordinates", coordinates));
        }

        private static object RemoveLocation(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.assetedit);
            if (denied != null) return denied;
            // Every relation that LocationRelations returns for the asset is removed, so an asset
            // tied to more than one location loses all of them.
            foreach (DataRow relation in LocationRelations(ToInt(request["assetid"])).Rows)
                DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE RelationID = @id", DB.NewDBParameter("@id", relation["RelationID"]));
            return new JsReturnObject();
        }

        /// <summary>
        /// Saves a location's map: the pins' places (<c>Relations</c>, relation id to "left;top", -1;-1 for one not placed),
        /// the pins removed (<c>delete</c>) and added (<c>relationsadd</c>, "pin|asset id" separated by ';', the pin a
        /// negative number that stands in Relations), and an uploaded picture (assetpictures/id(temp).jpg). Map.aspx
        /// (<paramref name="withLocation"/>) also saves the location's name and description, making the location where
        /// its id is negative (a new one); the answer's first row holds its id.
        /// </summary>
        private static object SaveMap(HttpRequest request, bool withLocation)
        {
            JsReturnObject denied = Denied(Permission.assetedit);
            if (denied != null) return denied;
            // assetid is the location; Map.aspx posts a negative id for a location that doesn't
            // exist yet.
            int location = ToInt(request["assetid"]);
            // pictureId keeps the posted id because UploadImage saved the waiting picture under
            // it. For example, a new location posted as -1 with -1(temp).jpg waiting, saved with
            // id 120, gets its picture renamed to 120.jpg.
            int pictureId = location;
            if (withLocation)
            {
                string name = (request.Form["location"] ?? "").Trim();
                // A name is required only when the location itself is saved; savemap2 skips this.
                if (name == "") return Fail("No location name entered.");
                if (location < 0)
                {
                    // A new location uses its name as both AssetUnique and AssetName, type 66, the
                    // posted description and the database server's current time as Firstseen.
                    DB.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Description, Firstseen) VALUES (@name, @name, 66, @description, GETDATE())",
                        DB.NewDBParameter("@name", name), DB.NewDBParameter("@description", request.Form["description"] ?? ""));
                    // The new location's id is read back as the highest AssetID of type 66.
                    location = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(AssetID) FROM tblAssets WHERE Assettype = 66"));
                    // The new location also gets a tblAssetCustom row with State 1, so it has a
                    // row for the custom-field join in AssetsFrom and for ChangeFields to update.
                    DB.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID, State) VALUES (@id, 1)", DB.NewDBParameter("@id", location));
                }
                else
                    DB.ExecuteNonQuery("UPDATE tblAssets SET AssetName = @name, Description = @description WHERE AssetID = @id AND Assettype = 66",
                        DB.NewDBParameter("@name", name), DB.NewDBParameter("@description", request.Form["description"] ?? ""), DB.NewDBParameter("@id", location));
            }
            else if (DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE AssetID = @id AND Assettype = 66", DB.NewDBParameter("@id", location)) == null)
                return Fail("This location does not exist.");

            // A missing or empty Relations is read as an empty object, and a missing or empty
            // delete below as an empty array.
            JObject places = JObject.Parse(string.IsNullOrEmpty(request.Form["Relations"]) ? "{}" : request.Form["Relations"]);
            // The deleted ids are held in a set, so a repeated id counts once. Negative ids are
            // new pins that were removed before the map was saved.
            var deleted = new HashSet<int>(JArray.Parse(string.IsNullOrEmpty(request.Form["delete"]) ? "[]" : request.Form["delete"]).Select(x => ToInt(x.ToString())));
            // Only stored relations, the positive ids, are deleted, and only those of this
            // location, so an id from another map isn't touched.
            foreach (int relation in deleted.Where(x => x > 0))
                DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE RelationID = @id AND ParentAssetID = @location", DB.NewDBParameter("@id", relation), DB.NewDBParameter("@location", location));
            foreach (KeyValuePair<string, JToken> place in places)
                if (ToInt(place.Key) > 0 && !deleted.Contains(ToInt(place.Key)))
                    DB.ExecuteNonQuery("UPDATE tblAssetRelations SET Coordinates = @coordinates WHERE RelationID = @id AND ParentAssetID = @location",
                        DB.NewDBParameter("@coordinates", place.Value.ToString()), DB.NewDBParameter("@id", ToInt(place.Key)), DB.NewDBParameter("@location", location));
            // Each entry is a pin and an asset id joined by '|'. For example, "-3|57;-4|60" adds
            // assets 57 and 60 at Relations' places for -3 and -4.
            foreach (string added in (request.Form["relationsadd"] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] pin = added.Split('|');
                int assetId = ToInt(pin.Length > 1 ? pin[1] : "");
                // Skipped are entries without '|', pins deleted in the same save, and the location
                // itself.
                if (pin.Length < 2 || deleted.Contains(ToInt(pin[0])) || assetId == location) continue;
                foreach (DataRow relation in LocationRelations(assetId).Rows)   // an asset stands in one location
                    DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE RelationID = @id", DB.NewDBParameter("@id", relation["RelationID"]));
                // The place comes from Relations by the pin's key, or is -1;-1 when the pin has no
                // place.
                AddRelation(location, assetId, places[pin[0]]?.ToString() ?? "-1;-1");
            }

            // The path comes from HttpContext.Current because SaveMap receives only the request,
            // not the page.
            string pictures = HttpContext.Current.Server.MapPath("~/assetpictures");
            string temp = Path.Combine(pictures, pictureId + "(temp).jpg");
            // This only runs when an upload is waiting. The old picture is deleted first because
            // File.Move fails when the target file already exists.
            if (File.Exists(temp))
            {
                string picture = Path.Combine(pictures, location + ".jpg");
                if (File.Exists(picture)) File.Delete(picture);
                File.Move(temp, picture);
            }
            var result = new JsReturnObject();
            // The first row holds the location's id, which is the new id after an insert.
            result.AddedRows.Add(new object[] { location });
            return result;
        }

        private static object DeleteMap(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.assetedit);
            if (denied != null) return denied;
            int location = ToInt(request["assetid"]);
            // Only a type 66 asset passes, while DeleteAsset, called next with the same request,
            // would delete any kind of asset.
            if (DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE AssetID = @id AND Assettype = 66", DB.NewDBParameter("@id", location)) == null)
                return Fail("This location does not exist.");
            // DeleteAsset reads the same assetid and removes the location's relations, including
            // its pins, together with its other asset rows.
            DeleteAsset(request);
            string picture = HttpContext.Current.Server.MapPath("~/assetpictures/" + location + ".jpg");
            if (File.Exists(picture)) File.Delete(picture);
            return new JsReturnObject();
        }

        /// <summary>
        /// A location's picture, kept as assetpictures/id(temp).jpg until the map is saved. The answer, in the upload's
        /// frame, hands the outcome to the page's closeIframe.
        /// </summary>
        private static object UploadImage(Page page)
        {
            // The picture is read from the FileText field of the upload's form.
            HttpPostedFile file = page.Request.Files["FileText"];
            string outcome;
            if (file == null || file.ContentLength == 0) outcome = "error: no file selected";
            else if (file.ContentLength > 4 * 1024 * 1024) outcome = "Error: filesize exeeded";
            else if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" }.Contains(Path.GetExtension(file.FileName).ToLowerInvariant())) outcome = "Error: during uploading script";
            else
            {
                string pictures = page.Server.MapPath("~/assetpictures");
                Directory.CreateDirectory(pictures);
                // The picture is saved under the posted assetid, negative for a new location, and
                // replaces an earlier upload still waiting under that id.
                file.SaveAs(Path.Combine(pictures, ToInt(page.Request["assetid"]) + "(temp).jpg"));
                outcome = "ok";
            }
            // The outcome is JavaScript-string-encoded so that a quote in it can't end the
            // argument. Load writes this string unchanged.
            return "<script type=\"text/javascript\">parent.closeIframe('" + HttpUtility.JavaScriptStringEncode(outcome) + "');</script>";
        }

        #endregion

        #region asset and user selection

        /// <summary>
        /// The array is both the SELECT list and the map from an index to a column. The filters s0
        /// to s8 use indexes 2 to 10, and orderby may use any index from 2 up. The id and icon at 0
        /// and 1 are returned but can't be filtered or sorted on.
        /// </summary>
        private static readonly string[] AssetColumns =
        {
            "tblAssets.AssetID", "tsysAssetTypes.AssetTypeIcon16", "tblAssets.AssetName", "tblAssets.Domain", "tsysAssetTypes.AssetTypename", "tblState.Statename",
            "tblADComputers.OU", "tblAssets.IPAddress", "tblAssetCustom.Model", "tblAssetCustom.Manufacturer", "tsysOS.OSname"
        };

        /// <summary>
        /// Left joins keep assets that lack custom, state, type, OS or directory rows. The shared
        /// FROM makes the count and the page cover the same rows.
        /// </summary>
        private const string AssetsFrom = @" FROM tblAssets
    LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tblState ON tblState.State = tblAssetCustom.State
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
    LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode
    LEFT OUTER JOIN tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID";

        /// <summary>
        /// The asset selection dialog's page of assets: the columns' filters s0-s8 (asset, domain, type, state, OU, IP
        /// address, model, manufacturer, OS; the state by its number), sorted by column <c>orderby</c>, page <c>page</c> of
        /// <c>top</c> rows. <c>type=location</c> leaves out locations, <c>typeexclusion</c> one asset type. Emsg holds the count.
        /// </summary>
        private static object GetAssets(HttpRequest request)
        {
            var where = new List<string>();
            var parameters = new List<IDbDataParameter>();
            // Filter i maps to AssetColumns[i + 2]; for example, s4 filters tblADComputers.OU.
            for (int i = 0; i < 9; i++)
            {
                string filter = request["s" + i];
                if (string.IsNullOrEmpty(filter)) continue;
                // The state (s3) matches by its number exactly; every other filter matches as a
                // substring.
                if (i == 3) where.Add("tblAssetCustom.State = @s3");
                else where.Add(AssetColumns[i + 2] + " LIKE @s" + i);
                // For example, s2=server becomes AssetTypename LIKE '%server%', and a non-numeric
                // s3 filters on state 0.
                parameters.Add(DB.NewDBParameter("@s" + i, i == 3 ? (object)ToInt(filter) : "%" + filter + "%"));
            }
            // type=location leaves out assets of type 66, the locations themselves.
            if (request["type"] == "location") where.Add("tblAssets.Assettype <> 66");
            if (!string.IsNullOrEmpty(request["typeexclusion"]))
            {
                where.Add("tblAssets.Assettype <> @typeExclusion");
                parameters.Add(DB.NewDBParameter("@typeExclusion", ToInt(request["typeexclusion"])));
            }
            string condition = where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", where);
            // The count uses the same conditions and goes back in Emsg.
            int count = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*)" + AssetsFrom + condition, parameters.ToArray()));
            int orderBy = ToInt(request["orderby"]);
            // An orderby below 2 or past the last column falls back to 2, the asset name, so
            // orderby 0 sorts by name. Only dir=desc reverses the order.
            string order = AssetColumns[orderBy >= 2 && orderBy < AssetColumns.Length ? orderBy : 2] + (request["dir"] == "desc" ? " DESC" : "");
            int top = Math.Max(1, ToInt(request["top"]));
            // top and page are each at least 1; page 3 with top 25 skips 50 rows.
            int skip = (Math.Max(1, ToInt(request["page"])) - 1) * top;
            // The database sorts all matching rows and the paging happens in memory. The
            // parameters are made again from the count's list, so the second command gets its own
            // objects.
            DataTable rows = DB.ExecuteDataset("SELECT " + string.Join(", ", AssetColumns) + AssetsFrom + condition + " ORDER BY " + order,
                parameters.Select(x => DB.NewDBParameter(x.ParameterName, x.Value)).ToArray());
            var result = new JsReturnObject { Emsg = count.ToString() };
            foreach (DataRow row in rows.Rows.Cast<DataRow>().Skip(skip).Take(top))
                result.AddedRows.Add(row.ItemArray.Select(x => (object)HttpUtility.HtmlEncode(Convert.ToString(x))).ToArray());
            return result;
        }

        /// <summary>
        /// The assets chosen in the selection dialog (<c>addingassets</c>, ids separated by commas). With
        /// <c>multiple=1</c> each as [id, name, icon, last user's name, domain, display name, "", ""], else the first as
        /// [id, name, icon].
        /// </summary>
        private static object SelectAsset(HttpRequest request)
        {
            var rows = new List<object[]>();
            // Bad ids become 0, and any id with no asset is skipped below.
            foreach (int assetId in (request.Form["addingassets"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(ToInt))
            {
                DataTable asset = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16, tblAssets.Username, tblAssets.Userdomain, tblADusers.Displayname
FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
    LEFT OUTER JOIN tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
WHERE tblAssets.AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
                if (asset.Rows.Count == 0) continue;
                DataRow row = asset.Rows[0];
                string display = row["Displayname"].ToString() != "" ? row["Displayname"].ToString() : row["Username"].ToString() == "" ? "" : row["Userdomain"] + "\\" + row["Username"];
                rows.Add(new object[] { row["AssetID"].ToString(), row["AssetName"].ToString(), row["AssetTypeIcon16"].ToString(), row["Username"].ToString(), row["Userdomain"].ToString(), display, "", "" });
            }
            if (request["multiple"] == "1") return new JsReturnObject { AddedRows = rows };
            // Without multiple=1, the answer is only the id, name and icon of the first asset
            // found; if none was found it is a failure.
            return rows.Count == 0 ? (object)Fail("No asset selected.") : rows[0].Take(3).ToArray();
        }

        private static int PageSize(HttpRequest request)
        {
            // The page size comes from display and is at least 1.
            return Math.Max(1, ToInt(request["display"]));
        }

        private static IEnumerable<DataRow> Page(DataTable rows, HttpRequest request)
        {
            int size = PageSize(request);
            // Pages are numbered from 1; display 10 with page 2 gives rows 11 to 20, and a missing
            // page gives the first page.
            return rows.Rows.Cast<DataRow>().Skip((Math.Max(1, ToInt(request["page"])) - 1) * size).Take(size);
        }

        /// <summary>The users of the directory scans (tblADusers): [count, [name, display name, domain, OU, enabled], ...].</summary>
        private static object ShowUsers(HttpRequest request)
        {
            // An empty dom matches every domain, because the parameter is compared with '' in the
            // SQL; a missing username matches every user.
            DataTable users = DB.ExecuteDataset(@"SELECT Username, Displayname, Userdomain, OU, IsEnabled FROM tblADusers
WHERE (Username LIKE @name OR Displayname LIKE @name) AND (@domain = '' OR Userdomain = @domain) ORDER BY Displayname, Username",
                DB.NewDBParameter("@name", "%" + (request["username"] ?? "") + "%"), DB.NewDBParameter("@domain", request["dom"] ?? ""));
            // The count covers all matches, and only the requested page's rows follow it.
            var answer = new List<object> { users.Rows.Count };
            // A user without a display name shows the user name. A null IsEnabled counts as
            // enabled, and both states are sent as the strings "true" and "false".
            answer.AddRange(Page(users, request).Select(x => new object[]
            {
                x["Username"].ToString(), x["Displayname"].ToString() != "" ? x["Displayname"].ToString() : x["Username"].ToString(), x["Userdomain"].ToString(),
                x["OU"].ToString(), x["IsEnabled"] == DBNull.Value || Convert.ToBoolean(x["IsEnabled"]) ? "true" : "false"
            }));
            return answer;
        }

        /// <summary>The OUs of the directory's users and computers: [count, ou, ...].</summary>
        private static object GetOus(HttpRequest request)
        {
            // The domain filter applies only to the users' OUs. UNION removes an OU found among
            // both users and computers.
            DataTable ous = DB.ExecuteDataset(@"SELECT DISTINCT OU FROM tblADusers WHERE OU LIKE @ou AND (@domain = '' OR Userdomain = @domain)
UNION SELECT DISTINCT OU FROM tblADComputers WHERE OU LIKE @ou ORDER BY OU",
                DB.NewDBParameter("@ou", "%" + (request["ou"] ?? "") + "%"), DB.NewDBParameter("@domain", request["userdomain"] ?? ""));
            var answer = new List<object> { ous.Rows.Count };
            answer.AddRange(Page(ous, request).Select(x => x["OU"].ToString()));
            return answer;
        }

        /// <summary>The directory's groups: [count, [id, name], ...].</summary>
        private static object GetAdGroups(HttpRequest request)
        {
            // The name filter is read from the ou field and the domain from userdomain, the same
            // fields GetOus reads. The inner join leaves out groups without a tblADObjects row.
            DataTable groups = DB.ExecuteDataset(@"SELECT tblADGroups.ADObjectID, tblADGroups.Name FROM tblADGroups INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADGroups.ADObjectID
WHERE tblADGroups.Name LIKE @name AND (@domain = '' OR tblADObjects.Domain = @domain) ORDER BY tblADGroups.Name",
                DB.NewDBParameter("@name", "%" + (request["ou"] ?? "") + "%"), DB.NewDBParameter("@domain", request["userdomain"] ?? ""));
            var answer = new List<object> { groups.Rows.Count };
            answer.AddRange(Page(groups, request).Select(x => new object[] { x["ADObjectID"].ToString(), x["Name"].ToString() }));
            return answer;
        }

        /// <summary>The local users that the computer scans found (tblUSERS): [count, [computer, name], ...].</summary>
        private static object GetLocalUsers(HttpRequest request)
        {
            // The computer name is read as Domain, so each pair reads as computer and user.
            // DISTINCT drops a name found twice on one computer.
            DataTable users = DB.ExecuteDataset(@"SELECT DISTINCT tblAssets.AssetName AS Domain, tblUSERS.Name FROM tblUSERS INNER JOIN tblAssets ON tblAssets.AssetID = tblUSERS.AssetID
WHERE tblUSERS.Name LIKE @name ORDER BY tblAssets.AssetName, tblUSERS.Name",
                DB.NewDBParameter("@name", "%" + (request["username"] ?? "") + "%"));
            var answer = new List<object> { users.Rows.Count };
            answer.AddRange(Page(users, request).Select(x => new object[] { x["Domain"].ToString(), x["Name"].ToString() }));
            return answer;
        }

        /// <summary>The users that the Entra ID (Azure AD) scans found (tblAzureAdUser).</summary>
        private static object GetAzureAdUsers(HttpRequest request)
        {
            DataTable users = DB.ExecuteDataset("SELECT DisplayName, UserPrincipalName FROM tblAzureAdUser WHERE UserPrincipalName LIKE @upn OR DisplayName LIKE @upn ORDER BY DisplayName",
                DB.NewDBParameter("@upn", "%" + (request["upn"] ?? "") + "%"));
            // The answer has named properties, Count and AzureAdUsers, instead of the array form
            // the other lists use.
            return new
            {
                Count = users.Rows.Count,
                AzureAdUsers = Page(users, request).Select(x => new { DisplayName = x["DisplayName"].ToString(), UserPrincipalName = x["UserPrincipalName"].ToString() }).ToList()
            };
        }

        /// <summary>
        /// The user, OU, group, local user or Entra ID user chosen in the selection dialog, by its tab
        /// (<c>selectedType</c>): [type, value, display, domain] as the relations page reads it.
        /// </summary>
        private static object SelectUser(HttpRequest request)
        {
            // A missing or bad selectedType becomes 0, and a type matching no case below answers
            // the default failure.
            var type = (AssetSelectionType)ToInt(request.Form["selectedType"]);
            // The first element of every answer is the type's number as a string, which
            // AddRelation reads back.
            string id = ((int)type).ToString();
            switch (type)
            {
                case AssetSelectionType.User:
                    // userSelect is the name and domain separated by "|||"; without the separator
                    // there is no domain.
                    string[] user = (request.Form["userSelect"] ?? "").Split(new[] { "|||" }, StringSplitOptions.None);
                    if (user[0] == "") return Fail("Please select a user.");
                    string domain = user.Length > 1 ? user[1] : "";
                    string display = DB.ExecuteScalar("SELECT Displayname FROM tblADusers WHERE Username = @name AND Userdomain = @domain",
                        DB.NewDBParameter("@name", user[0]), DB.NewDBParameter("@domain", domain)) as string;
                    // Without a directory display name, the display is domain\name.
                    return new[] { id, user[0], string.IsNullOrEmpty(display) ? domain + "\\" + user[0] : display, domain };
                case AssetSelectionType.Ou:
                    string ou = request.Form["ouSelect"] ?? "";
                    return ou == "" ? (object)Fail("Please select an OU.") : new[] { id, ou };
                case AssetSelectionType.AdGroup:
                    // adgroupSelect is the group id and name split at the first '#', so the name
                    // may itself contain '#'.
                    string[] group = (request.Form["adgroupSelect"] ?? "").Split(new[] { '#' }, 2);
                    return group.Length < 2 ? (object)Fail("Please select an AD group.") : new[] { id, group[0], group[1] };
                case AssetSelectionType.WorkgroupUser:
                    // The value is split at the first backslash into the computer and the user
                    // name.
                    string[] local = (request.Form["localusersSelect"] ?? "").Split(new[] { '\\' }, 2);
                    return local.Length < 2 ? (object)Fail("Please select a local user.") : new[] { id, local[0], local[1] };
                case AssetSelectionType.AzureAdUser:
                    string upn = request.Form["azureadusersSelect"] ?? "";
                    if (upn == "") return Fail("Please select a user.");
                    string name = DB.ExecuteScalar("SELECT DisplayName FROM tblAzureAdUser WHERE UserPrincipalName = @upn", DB.NewDBParameter("@upn", upn)) as string;
                    // Without a display name, the display is the user principal name itself.
                    return new[] { id, upn, string.IsNullOrEmpty(name) ? upn : name };
                default:
                    return Fail("Please select a user.");
            }
        }

        /// <summary>
        /// A relation of the asset (<c>assetid</c>) of the type <c>typeSelect</c> from <c>startdate</c> to <c>enddate</c>:
        /// with an asset (<c>assetOrUser</c> "asset", <c>assetOrUserData</c> its id, the asset the child) or a user, OU or
        /// group (<c>assetUserRelationType</c> the selection's type, <c>assetOrUserData</c> the selection as the user
        /// selection answers it, a JSON array).
        /// </summary>
        private static object AddRelation(HttpRequest request)
        {
            JsReturnObject denied = Denied(Permission.ManageRelations);
            if (denied != null) return denied;
            int assetId = ToInt(request["assetid"]);
            int type = ToInt(request.Form["typeSelect"]);
            DateTime start, end;
            // Both dates must match the user's DateFormat exactly. The start is required, while a
            // missing or bad end date stores null.
            if (!DateTime.TryParseExact(request.Form["startdate"] ?? "", User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                return Fail("Please enter a valid start date.");
            bool hasEnd = DateTime.TryParseExact(request.Form["enddate"] ?? "", User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out end);
            string data = request.Form["assetOrUserData"] ?? "";
            if (data == "") return Fail("Please select an asset or a user.");
            if (request.Form["assetOrUser"] == "asset")
            {
                int other = ToInt(data);
                // An asset can't be related to itself. The current asset is stored as parent and
                // the chosen asset as child.
                if (other == assetId) return Fail("An asset can't be in a relation with itself");
                DB.ExecuteNonQuery("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Comments, StartDate, EndDate) VALUES (@parent, @child, @type, @comments, @start, @end)",
                    DB.NewDBParameter("@parent", assetId), DB.NewDBParameter("@child", other), DB.NewDBParameter("@type", type), DB.NewDBParameter("@comments", request.Form["comments"] ?? ""),
                    DB.NewDBParameter("@start", start), DB.NewDBParameter("@end", hasEnd ? (object)end : null));
                return new JsReturnObject();
            }
            // The selection is read back as SelectUser answered it, with the type at index 0 and
            // the values after it.
            string[] selected = JArray.Parse(data).Select(x => x.ToString()).ToArray();
            var kind = (AssetSelectionType)ToInt(request.Form["assetUserRelationType"]);
            string username = null, userdomain = null, upn = null, ou = null;
            int? group = null;
            switch (kind)
            {
                // A user selection is [type, name, display, domain], so the domain sits at index 3
                // and is empty when absent.
                case AssetSelectionType.User: username = selected[1]; userdomain = selected.Length > 3 ? selected[3] : ""; break;
                // A local user selection is [type, computer, name], and the computer is stored as
                // Userdomain.
                case AssetSelectionType.WorkgroupUser: userdomain = selected[1]; username = selected[2]; break;
                case AssetSelectionType.Ou: ou = selected[1]; break;
                // A group selection is [type, id, name], and only the id is stored, as AdObjectID;
                // an Entra ID selection stores its user principal name.
                case AssetSelectionType.AdGroup: group = ToInt(selected[1]); break;
                case AssetSelectionType.AzureAdUser: upn = selected[1]; break;
                default: return Fail("Please select an asset or a user.");
            }
            // Columns that don't belong to the selection's kind stay null. IsLocalUser is true
            // only for local users.
            DB.ExecuteNonQuery(@"INSERT INTO tblAssetUserRelations (AssetID, Username, Userdomain, Upn, AdObjectID, OU, IsLocalUser, Type, Comments, StartDate, EndDate)
VALUES (@assetId, @username, @userdomain, @upn, @group, @ou, @local, @type, @comments, @start, @end)",
                DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@username", username), DB.NewDBParameter("@userdomain", userdomain), DB.NewDBParameter("@upn", upn),
                DB.NewDBParameter("@group", group), DB.NewDBParameter("@ou", ou), DB.NewDBParameter("@local", kind == AssetSelectionType.WorkgroupUser),
                DB.NewDBParameter("@type", type), DB.NewDBParameter("@comments", request.Form["comments"] ?? ""), DB.NewDBParameter("@start", start),
                DB.NewDBParameter("@end", hasEnd ? (object)end : null));
            return new JsReturnObject();
        }

        #endregion
    }
}

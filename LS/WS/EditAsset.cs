/*
 * Load runs in two modes: on a POST it passes the form to Save and redirects, and otherwise it
 * fills the form's lists through its ref arguments. Save rebuilds or takes the asset's key,
 * rejects the post unless the checksum matches, creates the rows of a new asset, then writes one
 * UPDATE for tblAssets and one for tblAssetCustom from the form-name to column-name tables below.
 * The set and values lists are shared by both updates and by the field lambda. Groups and then
 * SaveRelations are handled last, so they use the asset id Save settled on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace LS.WS
{
    /// <summary>
    /// editasset.aspx, inside asset.master: the lists of its form (the asset's groups and the others, states, asset types,
    /// scanning servers, the makers and models in use) and what it posts. The form comes back checked by
    /// AssetActions.aspx's checkAssetValidity: its key (the stored one, au, or for a new asset the one the script makes of
    /// domain and name, MAC, IP address or monitor maker and serial) with the checksum (chksm) of that key. The asset's
    /// fields, locks, dates (in the user's date format), custom fields and groups are kept, and the page goes to the asset.
    /// </summary>
    public static class EditAsset
    {
        /// <summary>
        /// Each row pairs a form field name (index 0) with its tblAssets column (index 1); Save
        /// writes each value trimmed, with a missing field as an empty string.
        /// </summary>
        private static readonly string[,] AssetFields =
        {
            { "assetname", "AssetName" }, { "domain", "Domain" }, { "ipaddress", "IPAddress" }, { "macaddress", "Mac" }, { "scanserver", "Scanserver" },
            { "description", "Description" }, { "FQDN", "FQDN" }
        };
        /// <summary>
        /// Lock flags of tblAssets: a flag is true only when the form posts that field at all,
        /// whatever its value, and false when it is absent.
        /// </summary>
        private static readonly string[,] AssetLocks = { { "assetnamelock", "Assetnamelock" }, { "descriptionlock", "Descriptionlock" }, { "assettypelock", "AssetTypeLock" }, { "manualmac", "ManualMAC" } };
        /// <summary>
        /// Text columns of tblAssetCustom, written the same way as AssetFields.
        /// </summary>
        private static readonly string[,] CustomFields =
        {
            { "manufacturer", "Manufacturer" }, { "model", "Model" }, { "serial", "Serialnumber" }, { "systemSKU", "SystemSKU" }, { "location", "Location" },
            { "contact", "Contact" }, { "department", "Department" }, { "branchoffice", "Branchoffice" }, { "building", "Building" }, { "barcode", "BarCode" },
            { "order", "OrderNumber" }, { "comments", "Comments" }, { "DNSName", "DNSName" }
        };
        /// <summary>
        /// Date columns of tblAssetCustom; each value goes through Date, so text that does not
        /// match the user's date format is stored as DBNull.
        /// </summary>
        private static readonly string[,] CustomDates = { { "purchased", "PurchaseDate" }, { "warranty", "Warrantydate" }, { "lastpatched", "LastPatched" }, { "lastbackup", "LastFullbackup" }, { "lastimage", "LastFullimage" } };
        /// <summary>
        /// Flags of tblAssetCustom, true only when the field is posted, as with AssetLocks.
        /// </summary>
        private static readonly string[,] CustomLocks =
        {
            { "locationlock", "Locationlock" }, { "manufacturerlock", "Manufacturerlock" }, { "contactlock", "Contactlock" }, { "modellock", "Modellock" },
            { "SerialnumberLock", "Serialnumberlock" }, { "lockSystemSKU", "LockSystemSKU" }, { "PurchaseDateLock", "PurchaseDateLock" }, { "WarrantyDateLock", "WarrantydateLock" },
            { "PreventCleanup", "PreventCleanup" }
        };

        /// <summary>
        /// The ref arguments are filled only on a GET; on a POST the method redirects before any
        /// list is loaded.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref DataTable DsGroups, ref DataTable DsStatelist, ref DataTable DsAllGroups, ref DataTable DsAssetTypes,
            ref DataTable DsScanservers, ref int asid, ref List<string> DsManufacturers, ref List<string> DsModels)
        {
            var page = (Page)sender;
            HttpRequest request = page.Request;
            // A missing or non-numeric AssetID leaves asid at 0, the same as a new asset; new=1
            // forces 0 even when an AssetID is given.
            int.TryParse(request["AssetID"], out asid);
            if (request["new"] == "1") asid = 0;
            if (request.HttpMethod == "POST")
            {
                // Save returns the asset id, or 0 when the check fails. For example, a rejected
                // post for asset 42 goes back to editasset.aspx?AssetID=42, and a rejected new
                // asset goes back to editasset.aspx?new=1.
                int saved = Save(request.Form, asid);
                if (saved > 0) page.Response.Redirect(General.PathPrefix() + "asset.aspx?AssetID=" + saved);
                else page.Response.Redirect(General.PathPrefix() + (asid > 0 ? "editasset.aspx?AssetID=" + asid : "editasset.aspx?new=1"));
                return;
            }
            // One parameter array serves both group queries.
            IDbDataParameter[] asset = { DB.NewDBParameter("@assetId", asid) };
            DsGroups = DB.ExecuteDataset(@"SELECT tblAssetGroups.AssetGroupID AS assetgroupid, tblAssetGroups.AssetGroup AS assetgroup FROM tblAssetGroups
                INNER JOIN tblAssetGroupLink ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID WHERE tblAssetGroupLink.AssetID = @assetId ORDER BY tblAssetGroups.AssetGroup", asset);
            // Only groups with Dynamic = 0 that the asset is not linked to; for asid 0 there are
            // no links, so every such group is listed.
            DsAllGroups = DB.ExecuteDataset(@"SELECT AssetGroupID AS assetgroupid, AssetGroup AS assetgroup FROM tblAssetGroups WHERE Dynamic = 0
                AND AssetGroupID NOT IN (SELECT AssetGroupID FROM tblAssetGroupLink WHERE AssetID = @assetId) ORDER BY AssetGroup", asset);
            DsStatelist = DB.ExecuteDataset("SELECT State AS state, Statename AS statename FROM tblState ORDER BY State");
            DsAssetTypes = DB.ExecuteDataset("SELECT AssetType AS assettype, AssetTypename AS assettypename FROM tsysAssetTypes ORDER BY AssetTypename");
            DsScanservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            // The makers and models that other assets already use, offered as choices on the form.
            DsManufacturers = InUse("Manufacturer");
            DsModels = InUse("Model");
        }

        private static List<string> InUse(string column)
        {
            // The column name is pasted into the SQL text, so it must be a column of
            // tblAssetCustom; DISTINCT and the filter drop duplicates and empty values.
            return DB.ExecuteDataset("SELECT DISTINCT " + column + " FROM tblAssetCustom WHERE " + column + " <> '' ORDER BY " + column).Rows.Cast<DataRow>().Select(x => x[0].ToString()).ToList();
        }

        /// <summary>A date of the asset row (as its text) in the user's date format; empty where there is none.</summary>
        public static string FormatDateTime(string value)
        {
            // The text is parsed with the invariant culture, then rendered with the user's
            // DateFormat, so with dd/MM/yyyy the day comes first; text that does not parse gives
            // an empty string.
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date.ToString(User.Current().DateFormat, CultureInfo.InvariantCulture) : "";
        }

        /// <summary>The asset's key as editasset.aspx's script makes it for a new asset.</summary>
        private static string NewKey(System.Collections.Specialized.NameValueCollection form)
        {
            // The checks run in order and the first that holds wins. Type -1 gives domain\name\1.
            // Any type but 208 with a MAC gives the MAC in upper case, so "aa:bb" becomes "AA:BB";
            // failing that, the IP plus \1. Type 208 with a three-character maker and a serial
            // gives Mon:maker:serial. Anything else gives "$$$$".
            string type = form["assettype"], mac = form["macaddress"] ?? "", ip = form["ipaddress"] ?? "", maker = form["manufacturer"] ?? "", serial = form["serial"] ?? "";
            if (type == "-1") return form["domain"] + "\\" + form["assetname"] + "\\1";
            if (type != "208" && mac != "") return mac.ToUpperInvariant();
            if (type != "208" && ip != "") return ip + "\\1";
            if (type == "208" && maker.Length == 3 && serial != "") return "Mon:" + maker + ":" + serial;
            return "$$$$";
        }

        internal static object Date(string value)
        {
            // The value must match the user's DateFormat exactly; null is treated as empty, which
            // fails and yields DBNull. Save and SaveRelations both use this.
            return DateTime.TryParseExact(value ?? "", User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? (object)date : DBNull.Value;
        }

        /// <summary>Keeps what the form posts; the asset's id, 0 where the form wasn't checked (its checksum isn't its key's).</summary>
        private static int Save(System.Collections.Specialized.NameValueCollection form, int assetId)
        {
            // An existing asset's key comes from the posted au. A new asset's key is rebuilt on
            // the server, so the checksum compared is that of the key the server would store.
            string key = assetId > 0 ? form["au"] : NewKey(form);
            // A blank asset name or a checksum that does not match returns 0 before anything is
            // written.
            if (string.IsNullOrWhiteSpace(form["assetname"]) || form["chksm"] != AssetActions.Checksum(key)) return 0;
            if (assetId == 0)
            {
                // The new row starts with Firstseen and Lastseen both set to now; int.Parse throws
                // if assettype is not numeric.
                DB.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Firstseen, Lastseen) VALUES (@key, @name, @type, @now, @now)",
                    DB.NewDBParameter("@key", key), DB.NewDBParameter("@name", form["assetname"].Trim()), DB.NewDBParameter("@type", int.Parse(form["assettype"])), DB.NewDBParameter("@now", DateTime.Now));
                // The new row is found again by the key just inserted, to get its AssetID.
                assetId = Convert.ToInt32(DB.ExecuteScalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = @key", DB.NewDBParameter("@key", key)));
                // The tblAssetCustom row is created with state 1 so that the second UPDATE below
                // has a row to change.
                DB.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID, State) VALUES (@assetId, 1)", DB.NewDBParameter("@assetId", assetId));
            }
            // set collects "Column = @Column" clauses and values their parameters, with @assetId
            // always kept at index 0.
            var set = new List<string>();
            var values = new List<IDbDataParameter> { DB.NewDBParameter("@assetId", assetId) };
            // Each call adds one clause and one parameter, both named after the column.
            Action<string, object> field = (column, value) => { set.Add(column + " = @" + column); values.Add(DB.NewDBParameter("@" + column, value)); };
            for (int i = 0; i < AssetFields.GetLength(0); i++) field(AssetFields[i, 1], (form[AssetFields[i, 0]] ?? "").Trim());
            for (int i = 0; i < AssetLocks.GetLength(0); i++) field(AssetLocks[i, 1], form[AssetLocks[i, 0]] != null);
            // The asset type is changed only when the posted value is numeric.
            if (int.TryParse(form["assettype"], out int type)) field("Assettype", type);
            DB.ExecuteNonQuery("UPDATE tblAssets SET " + string.Join(", ", set) + " WHERE AssetID = @assetId", values.ToArray());

            // Both lists are emptied for the second update; RemoveRange keeps only @assetId.
            set.Clear();
            values.RemoveRange(1, values.Count - 1);
            for (int i = 0; i < CustomFields.GetLength(0); i++) field(CustomFields[i, 1], (form[CustomFields[i, 0]] ?? "").Trim());
            for (int i = 0; i < CustomDates.GetLength(0); i++) field(CustomDates[i, 1], Date(form[CustomDates[i, 0]]));
            for (int i = 0; i < CustomLocks.GetLength(0); i++) field(CustomLocks[i, 1], form[CustomLocks[i, 0]] != null);
            // Custom1 to Custom20 are written only when posted, so absent ones keep their stored
            // values; unlike the other fields, these are not trimmed.
            for (int i = 1; i <= 20; i++) if (form["customfield" + i] != null) field("Custom" + i, form["customfield" + i]);
            // The state is changed only when the posted value is numeric.
            if (int.TryParse(form["state"], out int state)) field("State", state);
            DB.ExecuteNonQuery("UPDATE tblAssetCustom SET " + string.Join(", ", set) + " WHERE AssetID = @assetId", values.ToArray());

            // the groups added (assetgroups) and, of an existing asset, those taken away (assetgroupsavailable)
            foreach (string group in (form["assetgroups"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Delete-then-insert leaves exactly one link even if the group was already linked;
                // a non-numeric id throws.
                IDbDataParameter[] link = { DB.NewDBParameter("@group", int.Parse(group)), DB.NewDBParameter("@assetId", assetId) };
                DB.ExecuteNonQuery("DELETE FROM tblAssetGroupLink WHERE AssetGroupID = @group AND AssetID = @assetId", link);
                DB.ExecuteNonQuery("INSERT INTO tblAssetGroupLink (AssetGroupID, AssetID) VALUES (@group, @assetId)", link);
            }
            // Groups moved back to the available list are unlinked.
            foreach (string group in (form["assetgroupsavailable"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                DB.ExecuteNonQuery("DELETE FROM tblAssetGroupLink WHERE AssetGroupID = @group AND AssetID = @assetId", DB.NewDBParameter("@group", int.Parse(group)), DB.NewDBParameter("@assetId", assetId));
            // Relations come last, so a new asset's id is already known when "0" stands for this
            // asset.
            SaveRelations(form, assetId);
            return assetId;
        }

        /// <summary>
        /// What the relation editor (Asset/Relations/EditRelations.aspx) posts with the form: the relations added
        /// (<c>newAssetRelations</c> "nN;parent;child;type;start;end", 0 for this asset, split by ','; <c>newUserRelations</c>
        /// "nN;user;domain;type;start;end;kind", split by '#'), those removed (<c>removeAssetRelations</c>, <c>removeUserRelations</c>:
        /// ids, or nN for one added and removed again) and the dates and comments of each (startdateasset/enddateasset/comments
        /// + id for an asset relation, startdate/enddate/usercomments + id for a user relation). Comments come HTML-encoded once edited.
        /// </summary>
        private static void SaveRelations(System.Collections.Specialized.NameValueCollection form, int assetId)
        {
            // Splits a posted comma-separated list, giving an empty array when the field is
            // missing.
            Func<string, string[]> list = name => (form[name] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Comments arrive HTML-encoded, so they are decoded once before storing; a missing
            // comment becomes an empty string.
            Func<string, object> comments = name => HttpUtility.HtmlDecode(form[name] ?? "");
            string[] removedAssets = list("removeAssetRelations"), removedUsers = list("removeUserRelations");
            // Each "startdateasset" key carries a relation id after its 14 characters, so
            // "startdateasset17" gives "17". The WHERE clause touches only relations that include
            // this asset.
            foreach (string id in form.AllKeys.Where(x => x != null && x.StartsWith("startdateasset")).Select(x => x.Substring(14)))
                DB.ExecuteNonQuery("UPDATE tblAssetRelations SET StartDate = @start, EndDate = @end, Comments = @comments WHERE RelationID = @id AND (ParentAssetID = @assetId OR ChildAssetID = @assetId)",
                    DB.NewDBParameter("@start", Date(form["startdateasset" + id])), DB.NewDBParameter("@end", Date(form["enddateasset" + id])),
                    DB.NewDBParameter("@comments", comments("comments" + id)), DB.NewDBParameter("@id", int.Parse(id)), DB.NewDBParameter("@assetId", assetId));
            // A digit at index 9 keeps "startdateasset…" keys (which have 'a' there) out of this
            // loop, so "startdate5" gives "5".
            foreach (string id in form.AllKeys.Where(x => x != null && x.StartsWith("startdate") && x.Length > 9 && char.IsDigit(x[9])).Select(x => x.Substring(9)))
                DB.ExecuteNonQuery("UPDATE tblAssetUserRelations SET StartDate = @start, EndDate = @end, Comments = @comments, Lastchanged = @now WHERE RelationID = @id AND AssetID = @assetId",
                    DB.NewDBParameter("@start", Date(form["startdate" + id])), DB.NewDBParameter("@end", Date(form["enddate" + id])), DB.NewDBParameter("@comments", comments("usercomments" + id)),
                    DB.NewDBParameter("@now", DateTime.Now), DB.NewDBParameter("@id", int.Parse(id)), DB.NewDBParameter("@assetId", assetId));

            // Entries need six parts and a temporary id (nN) not in the removed list, so one added
            // and then removed is never inserted. "n1;0;35;2;;" makes this asset the parent of
            // asset 35 with type 2 and no dates, since Date("") gives DBNull.
            foreach (string[] r in list("newAssetRelations").Select(x => x.Split(';')).Where(x => x.Length == 6 && !removedAssets.Contains(x[0])))
                DB.ExecuteNonQuery("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Comments, StartDate, EndDate) VALUES (@parent, @child, @type, @comments, @start, @end)",
                    DB.NewDBParameter("@parent", r[1] == "0" ? assetId : int.Parse(r[1])), DB.NewDBParameter("@child", r[2] == "0" ? assetId : int.Parse(r[2])),
                    DB.NewDBParameter("@type", int.Parse(r[3])), DB.NewDBParameter("@comments", comments("comments" + r[0])), DB.NewDBParameter("@start", Date(r[4])), DB.NewDBParameter("@end", Date(r[5])));
            // User relations are separated by '#' and need seven parts; the seventh gives the kind
            // of account.
            foreach (string[] r in (form["newUserRelations"] ?? "").Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(';')).Where(x => x.Length == 7 && !removedUsers.Contains(x[0])))
            {
                // The kind decides which column receives r[1]: User and LocalUser set Username and
                // Userdomain, AzureAdUser sets Upn, AdGroup sets AdObjectID as an integer, and Ou
                // sets OU. The other columns get null.
                var kind = (Models.Assets.AssetUserRelation.UserType)int.Parse(r[6]);
                bool user = kind == Models.Assets.AssetUserRelation.UserType.User || kind == Models.Assets.AssetUserRelation.UserType.LocalUser;
                DB.ExecuteNonQuery(@"INSERT INTO tblAssetUserRelations (AssetID, Username, Userdomain, Upn, AdObjectID, OU, IsLocalUser, Type, Comments, StartDate, EndDate)
VALUES (@assetId, @username, @userdomain, @upn, @group, @ou, @local, @type, @comments, @start, @end)",
                    DB.NewDBParameter("@assetId", assetId), DB.NewDBParameter("@username", user ? r[1] : null), DB.NewDBParameter("@userdomain", user ? r[2] : null),
                    DB.NewDBParameter("@upn", kind == Models.Assets.AssetUserRelation.UserType.AzureAdUser ? r[1] : null),
                    DB.NewDBParameter("@group", kind == Models.Assets.AssetUserRelation.UserType.AdGroup ? (object)int.Parse(r[1]) : null),
                    DB.NewDBParameter("@ou", kind == Models.Assets.AssetUserRelation.UserType.Ou ? r[1] : null), DB.NewDBParameter("@local", kind == Models.Assets.AssetUserRelation.UserType.LocalUser),
                    DB.NewDBParameter("@type", int.Parse(r[3])), DB.NewDBParameter("@comments", comments("usercomments" + r[0])), DB.NewDBParameter("@start", Date(r[4])), DB.NewDBParameter("@end", Date(r[5])));
            }
            // Removed ids starting with "n" were never stored, so they are skipped; the deletes
            // run after the inserts and only match relations of this asset.
            foreach (string id in removedAssets.Where(x => !x.StartsWith("n")))
                DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE RelationID = @id AND (ParentAssetID = @assetId OR ChildAssetID = @assetId)", DB.NewDBParameter("@id", int.Parse(id)), DB.NewDBParameter("@assetId", assetId));
            foreach (string id in removedUsers.Where(x => !x.StartsWith("n")))
                DB.ExecuteNonQuery("DELETE FROM tblAssetUserRelations WHERE RelationID = @id AND AssetID = @assetId", DB.NewDBParameter("@id", int.Parse(id)), DB.NewDBParameter("@assetId", assetId));
        }
    }
}

/*
 * Answers the small actions that page scripts send, chosen by the action parameter in Load. Each
 * handled branch records a click, a session flag, a dismissed notice, a deleted notification or a
 * script error, or builds a configured action's command or a thumbnail link. Every such branch
 * ends in Answer, which writes the JsReturnObject as JSON and ends the response, while refusals
 * answer early through Fail. Hide stores a dismissal either for one user or for the whole
 * installation, and GetAction fills in an asset or user action's placeholders. An unknown action
 * returns without writing, so the page renders as usual.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using LS.Controllers;
using LS.Enums;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// GlobalActions.aspx: the actions that every page's scripts send (the main master's, the top bar's and the info
    /// blocks'). Each answers in JSON; shortcutinfo is written by the page's markup.
    /// </summary>
    public static class GlobalActions
    {
        public static void Load(object sender, EventArgs e)
        {
            var page = (Page)sender;
            HttpRequest request = page.Request;
            // The current user is read for every action, though only closeinfoblock,
            // deletenotification and jserror use it.
            User user = User.Current();
            // Actions that set nothing still answer this empty object, so the script always gets
            // JSON back.
            var result = new JsReturnObject();
            switch (request["action"])
            {
                case "addwebsiteclick":
                    int clickType;
                    // A missing or non-numeric clicktype leaves clickType at 0, which is then cast
                    // to the enum.
                    int.TryParse(request["clicktype"], out clickType);
                    new WebsiteClickController(new DAL.WebsiteClickRepository()).AddWebsiteClick(request["section"] ?? "", (WebsiteClickType)clickType);
                    break;
                case "hidelicensewarning":
                    page.Session["hidelicensewarning"] = true;
                    break;
                case "closefeatureinfo":
                    Hide("tsysNewFeaturesHidden", "FeatureId", request["featureid"], null);
                    break;
                case "closelocalinstallationnotificationinfo":
                    // ExecuteScalar gives null when no notification has that id, and ToInt turns a
                    // bad id into 0.
                    object dismissable = DB.ExecuteScalar("SELECT IsDismissable FROM tsysLocalInstallationNotifications WHERE NotificationId = @id", DB.NewDBParameter("@id", ToInt(request["localinstallationnotificationId"])));
                    // Both an unknown notification and one whose IsDismissable is false are
                    // refused before anything is stored.
                    if (dismissable == null || !Convert.ToBoolean(dismissable)) { Answer(page, Fail("This notification can't be dismissed.")); return; }
                    Hide("tsysLocalInstallationNotificationsHidden", "NotificationId", request["localinstallationnotificationId"], null);
                    break;
                case "closeinfoblock":
                    // a global block is dismissed for every user, by an administrator
                    bool global = request["global"] == "1";
                    // Only an administrator may hide a block for everyone, and the check runs
                    // before Hide.
                    if (global && !user.IsInRole(Permission.Admin)) { Answer(page, Fail("You have no permission to do this.")); return; }
                    // A null user id stores the dismissal for the installation, while a user id
                    // stores it for that user only.
                    Hide("tsysInfoBlocksHidden", "InfoBlockId", request["infoblockid"], global ? (int?)null : user.UserId);
                    break;
                case "deletenotification":
                    NotificationController.DismissNotification(ToInt(request["id"]), user.UserId);
                    break;
                case "getaction":
                    result = GetAction(request);
                    break;
                case "getthumbnail":
                    string username = (request["username"] ?? "").Trim();
                    if (username == "") { Answer(page, Fail("No user.")); return; }
                    // Emsg carries the thumbnail link here, not a message. For example, user "jo",
                    // domain "CORP" and size 40 give Thumbnail.aspx?user=jo&domain=CORP&size=40,
                    // followed by the user's image version.
                    result.Emsg = General.PathPrefix() + "Thumbnail.aspx?user=" + HttpUtility.UrlEncode(username) + "&domain=" + HttpUtility.UrlEncode((request["userdomain"] ?? "").Trim())
                        + "&size=" + ToInt(request["size"]) + HelpdeskActions.GetUserImageVersion("", request["userdomain"], username);
                    break;
                case "jserror":
                    ErrorLogging.Info("Script error of " + user.UserDomain + "\\" + user.UserName + ": " + request["error"]);
                    break;
                default:
                    // An unknown action writes nothing and does not end the response.
                    return;
            }
            Answer(page, result);
        }

        private static void Answer(Page page, JsReturnObject result)
        {
            page.Response.Write(result.GetJson());   // as text: the scripts parse it (JSON.parse)
            // Response.End stops the page by throwing ThreadAbortException, so nothing of the
            // page's own markup follows the JSON.
            page.Response.End();
        }

        private static JsReturnObject Fail(string message)
        {
            return new JsReturnObject { Error = true, Emsg = message };
        }

        /// <summary>
        /// Gives 0 for null, empty or non-numeric text, so "abc" and a missing parameter both
        /// become id 0.
        /// </summary>
        private static int ToInt(string value)
        {
            int number;
            int.TryParse(value, out number);
            return number;
        }

        /// <summary>Keeps that the notice was closed: for the user, or for the installation where <paramref name="userId"/> is
        /// null (the new features and installation notices, which the sessionless warnings page lists for every user).</summary>
        private static void Hide(string table, string column, string id, int? userId)
        {
            // The table and column are spliced into the SQL, and Load passes only fixed names; the
            // id goes in as a parameter.
            if (userId == null) DB.ExecuteNonQuery("INSERT INTO " + table + " (" + column + ") VALUES (@id)", DB.NewDBParameter("@id", ToInt(id)));
            else DB.ExecuteNonQuery("INSERT INTO " + table + " (" + column + ", UserId) VALUES (@id, @userId)", DB.NewDBParameter("@id", ToInt(id)), DB.NewDBParameter("@userId", userId));
        }

        /// <summary>
        /// The command of a configured action that the browser extension runs: an asset action (tsysactions) for
        /// <c>assetid</c>, else a user action (tsysuseractions) for <c>userdomain</c>\<c>username</c>, its parameters filled in.
        /// </summary>
        private static JsReturnObject GetAction(HttpRequest request)
        {
            // With no config row, or a non-string value, the action path is "", so {actionpath} is
            // replaced by nothing.
            string actionpath = DB.ExecuteScalar("SELECT TOP 1 Actionpath FROM tsysConfig") as string ?? "";
            int assetId = ToInt(request["assetid"]);
            // An asset id above 0 picks an asset action, and anything else, including a bad id,
            // falls through to a user action.
            if (assetId > 0)
            {
                DataTable action = DB.ExecuteDataset("SELECT Action FROM tsysactions WHERE ActionID = @id AND enabled = 1", DB.NewDBParameter("@id", ToInt(request["actionid"])));
                DataTable asset = DB.ExecuteDataset("SELECT AssetID, AssetName, Assettype, Domain, IPAddress, Mac, FQDN, Scanserver FROM tblAssets WHERE AssetID = @id", DB.NewDBParameter("@id", assetId));
                // A missing or disabled action and an unknown asset get the same refusal.
                if (action.Rows.Count == 0 || asset.Rows.Count == 0) return Fail("This action doesn't exist.");
                return new JsReturnObject { Emsg = AssetMaster.MakeAssetAction(action.Rows[0], actionpath, asset.Rows[0]) };
            }
            // Only enabled user actions are found, so a disabled one answers as not existing.
            object command = DB.ExecuteScalar("SELECT Action FROM tsysuseractions WHERE ActionID = @id AND Enabled = 1", DB.NewDBParameter("@id", ToInt(request["actionid"])));
            if (command == null) return Fail("This action doesn't exist.");
            // The placeholders are replaced as literal text, each occurrence, and a missing
            // username or userdomain becomes "".
            return new JsReturnObject
            {
                Emsg = command.ToString().Replace("{actionpath}", actionpath).Replace("{username}", request["username"] ?? "").Replace("{userdomain}", request["userdomain"] ?? "")
            };
        }
    }
}

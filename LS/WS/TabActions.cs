/*
 * Handles both tab dialogs: a GET only prepares the form, while a POST validates, writes
 * tsysWebTabs and ends the response with a JSON answer through Answer. Adding goes through AddTab,
 * which gives the new tab the next order number and reads its id back; editing updates the row in
 * place once CanEditTab approves it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS.Enums;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// The add-tab and edit-tab dialogs of the dashboard (AddTabs.aspx, EditTab.aspx): a GET fills the form, the
    /// dialog's post saves it and answers JSON (<see cref="JsReturnObject"/>: the tab's id in Emsg, or the error).
    /// Only an admin sees and sets "Shared Tab".
    /// </summary>
    public static class TabActions
    {
        public static void LoadAdd(HtmlInputText txtTabs, CheckBox isGlobal, Panel globalConfig)
        {
            HttpRequest request = HttpContext.Current.Request;
            globalConfig.Visible = User.Current().IsInRole(Permission.Admin);
            // The add form has nothing to prefill, so a GET only sets the admin panel's
            // visibility.
            if (request.HttpMethod == "POST")
                Answer(AddTab(request[txtTabs.UniqueID], request[isGlobal.UniqueID] == "on"));
        }

        public static void LoadEdit(HiddenField txtTabID, CheckBox isGlobal, HtmlInputText txtTabs, Panel globalConfig, out int tabid)
        {
            HttpRequest request = HttpContext.Current.Request;
            bool admin = User.Current().IsInRole(Permission.Admin);
            globalConfig.Visible = admin;
            if (request.HttpMethod == "POST")
            {
                // On a post the tab id comes from the hidden field that the GET filled, not from
                // the query string; a bad value gives 0.
                int.TryParse(request[txtTabID.UniqueID], out tabid);
                // Emsg starts as the tab id, so a successful save answers with it.
                var result = new JsReturnObject { Emsg = tabid.ToString() };
                string name = (request[txtTabs.UniqueID] ?? "").Trim();
                // For a non-admin the statement assigns GlobalTabs to itself, so the shared flag
                // keeps its stored value.
                if (!WidgetHandler.CanEditTab(tabid)) { result.Error = true; result.Emsg = "You have no permissions to edit this tab."; }
                else if (name.Length == 0) { result.Error = true; result.Emsg = "Please enter a tab name."; }
                else
                    DB.ExecuteNonQuery("UPDATE tsysWebTabs SET TabName = @name, GlobalTabs = " + (admin ? "@global" : "GlobalTabs") + " WHERE tabid = @tabId",
                        DB.NewDBParameter("@name", name), DB.NewDBParameter("@global", request[isGlobal.UniqueID] == "on"), DB.NewDBParameter("@tabId", tabid));
                Answer(result);
                return;
            }
            int.TryParse(request.QueryString["tabID"], out tabid);
            DataTable tab = DB.ExecuteDataset("SELECT TabName, GlobalTabs FROM tsysWebTabs WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabid));
            txtTabID.Value = tabid.ToString();
            // An unknown tab leaves the form empty but still stores the id in the hidden field.
            if (tab.Rows.Count == 0) return;
            txtTabs.Value = tab.Rows[0]["TabName"].ToString();
            isGlobal.Checked = (bool)tab.Rows[0]["GlobalTabs"];
        }

        /// <summary>Adds a tab of the current user, last in the order; shared (all users see it) where an admin asks.</summary>
        public static JsReturnObject AddTab(string name, bool global)
        {
            var result = new JsReturnObject();
            name = (name ?? "").Trim();
            if (name.Length == 0)
            {
                result.Error = true;
                result.Emsg = "Please enter a tab name.";
                return result;
            }
            // A non-admin's request for a shared tab becomes a personal one.
            global = global && User.Current().IsInRole(Permission.Admin);
            object max = DB.ExecuteScalar("SELECT MAX(TabOrder) FROM tsysWebTabs");
            // The order is one past the highest TabOrder across every user's tabs; an empty table
            // gives null, so the first tab gets 1.
            int order = (max == null || max == DBNull.Value ? 0 : Convert.ToInt32(max)) + 1;
            DB.ExecuteNonQuery("INSERT INTO tsysWebTabs (TabName, GlobalTabs, userid, TabOrder) VALUES (@name, @global, @userId, @order)",
                DB.NewDBParameter("@name", name), DB.NewDBParameter("@global", global), DB.NewDBParameter("@userId", User.Current().PageId),
                DB.NewDBParameter("@order", order));
            // The id in Emsg is taken as this user's highest tabid after the insert.
            result.Emsg = DB.ExecuteScalar("SELECT MAX(tabid) FROM tsysWebTabs WHERE userid = @userId", DB.NewDBParameter("@userId", User.Current().PageId)).ToString();
            return result;
        }

        private static void Answer(JsReturnObject result)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Clear drops any markup buffered so far, and End stops the request so nothing else is
            // written after the JSON.
            response.Clear();
            response.Write(result.GetJson());
            response.End();
        }
    }
}

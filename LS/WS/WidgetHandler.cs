using System;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// The dashboard's actions (WidgetHandler.ashx): the widgets of a tab (<c>tsysWebTabControls</c>, each a widget of
    /// <c>tsysWebControls</c> in a column and row) and the tabs themselves (<c>tsysWebTabs</c>). A shared tab
    /// (GlobalTabs) is changed by an admin only, a user's own tab by him.
    /// </summary>
    public static class WidgetHandler
    {
        /// <summary>Removes the widget <c>ID</c> from its tab.</summary>
        public static void DeleteWidgets(HttpContext context)
        {
            int id = ToInt(context.Request["ID"]);
            if (!CanEditTab(TabOfWidget(id))) { context.Response.Write("nopermissions"); return; }
            DB.ExecuteNonQuery("DELETE FROM tsysWebTabControls WHERE TabControlID = @id", DB.NewDBParameter("@id", id));
            context.Response.Write("ok");
        }

        /// <summary>
        /// Puts the widget <c>ID</c> (of tsysWebControls) in the <c>column</c> of the tab <c>tabID</c> and answers
        /// "new widget id|name|icon|has settings|page" for the dashboard to load it, or "nopermissions" or "error".
        /// </summary>
        public static void GetWidgets(HttpContext context)
        {
            int tabId = ToInt(context.Request["tabID"]);
            int column = ToInt(context.Request["column"]);
            if (!CanEditTab(tabId)) { context.Response.Write("nopermissions"); return; }
            DataTable control = DB.ExecuteDataset("SELECT ControlID, Controlname, Icon, URL, Editable FROM tsysWebControls WHERE ControlID = @id",
                DB.NewDBParameter("@id", ToInt(context.Request["ID"])));
            if (control.Rows.Count == 0) { context.Response.Write("error"); return; }
            DataRow row = control.Rows[0];
            int rows = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysWebTabControls WHERE tabid = @tabId AND col = @col",
                DB.NewDBParameter("@tabId", tabId), DB.NewDBParameter("@col", column)));
            DB.ExecuteNonQuery("INSERT INTO tsysWebTabControls (tabid, ControlID, col, row) VALUES (@tabId, @controlId, @col, @row)",
                DB.NewDBParameter("@tabId", tabId), DB.NewDBParameter("@controlId", row["ControlID"]), DB.NewDBParameter("@col", column),
                DB.NewDBParameter("@row", rows + 1));
            object id = DB.ExecuteScalar("SELECT MAX(TabControlID) FROM tsysWebTabControls WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabId));
            context.Response.Write(id + "|" + HttpUtility.HtmlEncode(row["Controlname"].ToString()) + "|" + row["Icon"] + "|"
                + ((bool)row["Editable"] ? "true" : "false") + "|" + WidgetUrl(row["URL"]));
        }

        /// <summary>Moves the widget <c>ID</c> to the <c>row</c> of the <c>column</c>.</summary>
        public static void Sort(HttpContext context)
        {
            int id = ToInt(context.Request["ID"]);
            if (!CanEditTab(TabOfWidget(id))) { context.Response.Write("nopermissions"); return; }
            DB.ExecuteNonQuery("UPDATE tsysWebTabControls SET col = @col, row = @row WHERE TabControlID = @id",
                DB.NewDBParameter("@col", ToInt(context.Request["column"])), DB.NewDBParameter("@row", ToInt(context.Request["row"])),
                DB.NewDBParameter("@id", id));
            context.Response.Write("ok");
        }

        /// <summary>Adds the tab of the add-tab form's fields (<c>txtTabs</c>, <c>isGlobal</c>); answers as TabActions.LoadAdd.</summary>
        public static void AddTabs(HttpContext context)
        {
            context.Response.Write(TabActions.AddTab(context.Request["txtTabs"], context.Request["isGlobal"] == "on").GetJson());
        }

        /// <summary>Sets the column layout (<c>template</c>, 1 to 8) of the tab <c>tabID</c>.</summary>
        public static void SaveTemplate(HttpContext context)
        {
            int tabId = ToInt(context.Request["tabID"]);
            int template = ToInt(context.Request["template"]);
            if (!CanEditTab(tabId) || template < 1 || template > Templates.Length) { context.Response.Write("nopermissions"); return; }
            DB.ExecuteNonQuery("UPDATE tsysWebTabs SET TemplateID = @template WHERE tabid = @tabId",
                DB.NewDBParameter("@template", template), DB.NewDBParameter("@tabId", tabId));
            context.Response.Write("ok");
        }

        /// <summary>
        /// Deletes the tab <c>tabID</c> with its widgets and answers the tab to show next, or "0" where it is the last
        /// tab the user has (it stays).
        /// </summary>
        public static void DeleteTabs(HttpContext context)
        {
            int tabId = ToInt(context.Request["tabID"]);
            object next = DB.ExecuteScalar("SELECT TOP 1 tabid FROM tsysWebTabs WHERE (GlobalTabs = 1 OR userid = @userId) AND tabid <> @tabId AND HelpdeskTab = 0 ORDER BY TabOrder, tabid",
                DB.NewDBParameter("@userId", User.Current().PageId), DB.NewDBParameter("@tabId", tabId));
            if (next == null || !CanEditTab(tabId)) { context.Response.Write("0"); return; }
            DB.ExecuteNonQuery("DELETE FROM tsysWebTabControls WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabId));
            DB.ExecuteNonQuery("DELETE FROM tsysWebTabs WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabId));
            context.Response.Write(next.ToString());
        }

        /// <summary>Puts the tabs in the <c>order</c> of their ids (comma separated); a shared tab is moved by an admin only.</summary>
        public static void ChangeTabOrder(HttpContext context)
        {
            var result = new JsReturnObject();
            string[] order = (context.Request["order"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // the shared tabs that the user may not move must keep their order among themselves
            var fixedTabs = new System.Collections.Generic.List<int>();
            foreach (string id in order)
                if (ToInt(id) > 0 && !CanEditTab(ToInt(id))) fixedTabs.Add(ToInt(id));
            if (!fixedTabs.OrderBy(TabOrder).ThenBy(id => id).SequenceEqual(fixedTabs))
            {
                result.Error = true;
                result.Emsg = "You have no permissions to move shared tabs.";
                context.Response.Write(result.GetJson());
                return;
            }
            for (int i = 0; i < order.Length; i++)
                if (CanEditTab(ToInt(order[i])))
                    DB.ExecuteNonQuery("UPDATE tsysWebTabs SET TabOrder = @order WHERE tabid = @tabId",
                        DB.NewDBParameter("@order", i + 1), DB.NewDBParameter("@tabId", ToInt(order[i])));
            context.Response.Write(result.GetJson());
        }

        /// <summary>The column widths (percent) of each tab template; TemplateID 1 is the first.</summary>
        public static readonly int[][] Templates =
        {
            new[] { 33, 33, 33 }, new[] { 50, 50 }, new[] { 100 }, new[] { 66, 33 },
            new[] { 33, 66 }, new[] { 25, 25, 25, 25 }, new[] { 25, 50, 25 }, new[] { 50, 25, 25 }
        };

        /// <summary>The page of a widget: under the web root, or the custom widget's own address.</summary>
        public static string WidgetUrl(object url)
        {
            return url.ToString().Contains("://") ? url.ToString() : General.PathPrefix() + url;
        }

        /// <summary>True where the current user may change the tab: his own, or a shared one for an admin.</summary>
        public static bool CanEditTab(int tabId)
        {
            DataTable tab = DB.ExecuteDataset("SELECT GlobalTabs, userid FROM tsysWebTabs WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabId));
            if (tab.Rows.Count == 0) return false;
            User user = User.Current();
            if ((bool)tab.Rows[0]["GlobalTabs"]) return user.IsInRole(Permission.Admin);
            return tab.Rows[0]["userid"] != DBNull.Value && Convert.ToInt32(tab.Rows[0]["userid"]) == user.PageId;
        }

        private static int TabOfWidget(int tabControlId)
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT tabid FROM tsysWebTabControls WHERE TabControlID = @id", DB.NewDBParameter("@id", tabControlId)) ?? 0);
        }

        private static int TabOrder(int tabId)
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT TabOrder FROM tsysWebTabs WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabId)) ?? 0);
        }

        private static int ToInt(string value)
        {
            int result;
            int.TryParse(value, out result);
            return result;
        }
    }
}

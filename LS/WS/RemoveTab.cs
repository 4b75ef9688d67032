using System;
using System.Web.UI;
using LS.Enums;

namespace LS.WS
{
    /// <summary>RemoveTab.aspx?ID=n: deletes a dashboard tab with its widgets, then shows the start page.</summary>
    public static class RemoveTab
    {
        public static void Load(object sender, EventArgs e)
        {
            var page = (Page)sender;
            int tabId;
            if (int.TryParse(page.Request["ID"], out tabId)) Delete(tabId);
            page.Response.Redirect(General.PathPrefix() + "Default.aspx");
        }

        /// <summary>Deletes the tab where the user may: a tab of the user's own, or a global tab for an administrator.
        /// False where the tab is none of those.</summary>
        public static bool Delete(int tabId)
        {
            User user = User.Current();
            int deleted = DB.ExecuteNonQuery("DELETE FROM tsysWebTabs WHERE tabid = @tabId AND ((GlobalTabs = 0 AND userid = @userId) OR (GlobalTabs = 1 AND @admin = 1))",
                DB.NewDBParameter("@tabId", tabId), DB.NewDBParameter("@userId", user.UserId), DB.NewDBParameter("@admin", user.IsInRole(Permission.Admin) ? 1 : 0));
            if (deleted == 0) return false;
            DB.ExecuteNonQuery("DELETE FROM tsysWebTabControls WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabId));
            return true;
        }
    }
}

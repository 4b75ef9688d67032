using System;
using System.Web.UI;

namespace LS.WS
{
    /// <summary>RemoveTab.aspx?ID=n: deletes a dashboard tab that the user may edit (<see cref="WidgetHandler.CanEditTab"/>)
    /// with its widgets, then shows the start page.</summary>
    public static class RemoveTab
    {
        public static void Load(object sender, EventArgs e)
        {
            var page = (Page)sender;
            int tabId;
            if (int.TryParse(page.Request["ID"], out tabId) && WidgetHandler.CanEditTab(tabId))
            {
                DB.ExecuteNonQuery("DELETE FROM tsysWebTabControls WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabId));
                DB.ExecuteNonQuery("DELETE FROM tsysWebTabs WHERE tabid = @tabId", DB.NewDBParameter("@tabId", tabId));
            }
            page.Response.Redirect(General.PathPrefix() + "Default.aspx");
        }
    }
}

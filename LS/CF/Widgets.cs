using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LS.CF
{
    /// <summary>
    /// The widgets configuration page (configuration/Widgets): the widgets that come with the web console and the
    /// custom widgets an admin added (tsysWebControls.Custom), with the icons in use.
    /// </summary>
    public static class Widgets
    {
        public static void Load(ref List<string> Icons, ref DataTable StandardWidgets, ref DataTable Widgets)
        {
            Icons = WidgetActions.GetIcons();
            StandardWidgets = DB.ExecuteDataset("SELECT ControlID, Controlname, Icon, URL, Category FROM tsysWebControls WHERE Custom = 0 ORDER BY Controlname");
            Widgets = DB.ExecuteDataset("SELECT ControlID, Controlname, Icon, URL, Category FROM tsysWebControls WHERE Custom = 1 ORDER BY Controlname");
        }
    }
}

/*
 * Handles widget actions. After the settings-change permission check, Page_Load hands all work to
 * WidgetActions.Load, which takes no arguments.
 */
using System;
using System.Web;
using LS;
using LS.Widgets;

public class Widgets_widgetactions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
		LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SettingsChange);

        LS.Widgets.WidgetActions.Load();
    }
}

/*
 * Checks the webpage-admin permission, then fills a fresh icon list by passing it by reference to
 * the widget actions loader.
 */
using System;
using System.Collections.Generic;



public partial class configuration_Widgets_WidgetActions : LS.NoViewStatePage
{
  public List<string> Icons;

  protected void Page_Load(Object sender, EventArgs e)
  {
    LS.User.Current().CheckRoleRedirect( LS.Enums.Permission.IsWebpageAdmin );
    Icons = new List<string>();
    LS.CF.WidgetActions.Load( ref Icons );
  }
}

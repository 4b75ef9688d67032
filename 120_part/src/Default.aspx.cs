/*
 * Gates access on the webpage-admin permission, loads the icon list and both widget tables through
 * one call, and offers helpers for path segments and combined category values.
 */
using System;
using System.Collections.Generic;
using System.Linq;



public partial class configuration_Widgets_Default : LS.NoViewStatePage
{
  public List<string> Icons = new List<string>();
  public System.Data.DataTable StandardWidgets;
  public System.Data.DataTable Widgets;

  protected void Page_Load( Object sender, EventArgs e )
  {
    LS.User.Current().CheckRoleRedirect( LS.Enums.Permission.IsWebpageAdmin );
    LS.CF.Widgets.Load( ref Icons, ref StandardWidgets, ref Widgets );
  }
  public string getFileName( string path )
  {
    // A path with no slash is returned whole; one ending in a slash yields an empty string.
    string[] ary = path.Split( '/' );
    return ary.Last();
  }

  public List<LS.Enums.WidgetCategory> GetWidgetCategories( int flaggedEnumValue )
  {
      LS.Enums.WidgetCategory flaggedEnum = (LS.Enums.WidgetCategory)flaggedEnumValue;

      var flags = new List<LS.Enums.WidgetCategory>();

      foreach (LS.Enums.WidgetCategory enumValue in Enum.GetValues(typeof(LS.Enums.WidgetCategory)).Cast<LS.Enums.WidgetCategory>())
      {
          // Keeps each member whose bits are all set, so a zero-valued member would always match.
          if (flaggedEnum.HasFlag(enumValue))
          {
              flags.Add(enumValue);
          }
      }

      return flags;
  }
}

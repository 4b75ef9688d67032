/*
 * Code-behind for a page whose load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;

public partial class Asset_Drivers : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}

/*
 * Code-behind for the hub link overview page; its load handler does nothing.
 */
using System;

public partial class configuration_HubLinkOverview_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
}

/*
 * Master page for asset pages; on every load it redirects users without the asset view permission.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LS;
using LS.Gui;
using LS.Gui.Menu;
using LS.Collections;
using LS.Enums;
using LS.Config;

public partial class asset : LS.MasterPage
{
	protected void Page_Load(object sender, EventArgs e)
	{
		User.Current().CheckRoleRedirect(Permission.Asset_View);
	}
}

/*
 * Renders a fixed HTML notice saying the action cannot run because of a browser configuration
 * problem, with a link to a help article that opens in a new tab.
 */
using System;
using System.Web.UI;

namespace ASP
{
	public class asset_configurebrowserextension_aspx : Page
	{
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			Controls.Add(new LiteralControl(
				"\n<p>\n    This action cannot be run due to a web browser configuration issue.\n</p>\n" +
				"<p>\n    Make sure that you are using a supported web browser and that the browser is properly configured for action use. " +
				"More info can be found in <a href=\"https://support.example/kb/compatible-web-browsers/\" target=\"_blank\">this knowledge base article</a>.\n</p>\n"));
		}
	}
}

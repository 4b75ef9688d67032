/*
 * Renders a dashboard widget that lists directory tenants, each with enabled and total user counts
 * per group, and lets each tenant row expand to show its groups. The page inherits ViewModel and
 * TabControlID from its base class. The render delegate registered while the control tree is built
 * writes all the markup directly, starting with no-cache headers and a permission check. The
 * emitted script and every element id and class carry the TabControlID suffix, so several copies
 * of the widget on one page each toggle only their own rows. Static fields hold the file
 * dependency list, which the first constructed instance fills and every instance adds during
 * FrameworkInitialize.
 */
namespace ASP
{
	using System;
	using System.Linq;
	using System.Web;
	using System.Web.Security;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.Profile;
	
	public class widgets_azureadusers_aspx : global::WidgetsAzureAdUsers, System.Web.IHttpHandler {
		
		/// <summary>
		/// Set by the first constructor run, so later instances reuse the dependency object already
		/// stored in __fileDependencies instead of building it again.
		/// </summary>
		private static bool @__initialized;
		
		private static object @__fileDependencies;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public widgets_azureadusers_aspx() {
			string[] dependencies;
			this.AppRelativeVirtualPath = "~/Widgets/AzureAdUsers.aspx";
			if ((widgets_azureadusers_aspx.@__initialized == false)) {
				// Both the markup file and its code-behind are listed, so a change to either one
				// is tracked as a dependency of this page.
				dependencies = new string[2];
				dependencies[0] = "~/Widgets/AzureAdUsers.aspx";
				dependencies[1] = "~/Widgets/AzureAdUsers.aspx.cs";
				widgets_azureadusers_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
				widgets_azureadusers_aspx.@__initialized = true;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void @__BuildControlTree(widgets_azureadusers_aspx @__ctrl) {
			// With view state off, no hidden state field is written, and the response holds only
			// the markup produced by the render method.
			@__ctrl.EnableViewState = false;
			this.InitializeCulture();
			// The page has no child controls, so this delegate is the only place that writes the
			// body.
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1)); 
		}
		
		private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
			Response.CacheControl = "no-cache";
			Response.AddHeader("Pragma", "no-cache");
			Response.Expires = -1;

			// The permission check runs before any markup is written, so whatever it does for a
			// user lacking WebsiteNoGui happens before the widget body goes out.
			LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.WebsiteNoGui);
			// Handlers are bound on document with jQuery delegation, so they also match elements
			// that exist only after this script runs. The TabControlID in each selector limits
			// them to this widget's table.
			@__w.Write("\n\n<script type=\"text/javascript\">\n    $(document).on('click', '#azureAdUserTenantWidget");
			@__w.Write(HttpUtility.HtmlEncode(TabControlID));
			// The data-collapsed flag decides the direction. When it is true, the handler swaps in
			// collapse.gif and shows the detail tables in the same row; when false, it swaps back
			// to expand.gif and hides them. The flag is flipped afterwards, so the initial
			// data-collapsed="true" must match the detail tables' display:none.
			@__w.Write(" .azureAdUserWidgetExpander\', function () {\n        if ($(this).data(\'collapsed\')) {\n            $(this).find(\'img:first-child\').attr(\'src\', \'");
			@__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
			@__w.Write("images/collapse.gif\');\n            $(this).parents(\".azureAdUserWidgetRow");
			@__w.Write(HttpUtility.HtmlEncode(TabControlID));
			@__w.Write("\").find(\".azureAdUserTenantWidgetDetail");
			@__w.Write(HttpUtility.HtmlEncode(TabControlID));
			@__w.Write("\").show();\n        }\n        else {\n            $(this).find(\'img:first-child\').attr(\'src\', \'");
			@__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
			@__w.Write("images/expand.gif\');\n            $(this).parents(\".azureAdUserWidgetRow");
			@__w.Write(HttpUtility.HtmlEncode(TabControlID));
			@__w.Write("\").find(\".azureAdUserTenantWidgetDetail");
			@__w.Write(HttpUtility.HtmlEncode(TabControlID));
			@__w.Write("\").hide();\n        }\n        $(this).data(\'collapsed\', !$(this).data(\'collapsed\'));\n    });\n\n    $(document).on(\'click\', \'#azureAdUserWidgetShowAll");
			@__w.Write(HttpUtility.HtmlEncode(TabControlID));
			// Show all clicks only the expanders whose state differs from the target, reusing
			// their own handler, so a row already opened by hand is not closed again. The link's
			// text and its own flag then flip between Show all and Hide all.
			@__w.Write("\', function (e) {\n        e.preventDefault();\n        if ($(this).data(\'collapsed\')) {\n            $(\'#azureAdUserTenantWidget");
			@__w.Write(HttpUtility.HtmlEncode(TabControlID));
			@__w.Write(" .azureAdUserWidgetExpander\').each(function () {\n                if ($(this).data(\'collapsed\')) $(this).trigger(\'click\');\n            });\n            $(this).html(\'Hide all\');\n        }\n        else {\n            $(\'#azureAdUserTenantWidget");
			@__w.Write(HttpUtility.HtmlEncode(TabControlID));
			@__w.Write(" .azureAdUserWidgetExpander\').each(function () {\n                if (!$(this).data(\'collapsed\')) $(this).trigger(\'click\');\n            });\n            $(this).html(\'Show all\');\n        }\n        $(this).data(\'collapsed\', !$(this).data(\'collapsed\'));\n    });\n</script>\n\n<div class=\"dragbox-content\" style=\"max-height: 300px; overflow-y:auto;\">\n    ");
			// An empty tenant list gets a single message instead of an empty table and a Show all
			// link.
			if (ViewModel.AzureAdTenantUserAmounts.Count == 0)
			{
				@__w.Write("\n            <div>No ");
				@__w.Write(HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)"));
				@__w.Write(" Users.</div>\n    ");
			}
			else
			{
				@__w.Write("\n            <a href=\"#\" id=\"azureAdUserWidgetShowAll");
				@__w.Write(HttpUtility.HtmlEncode(TabControlID));
				@__w.Write("\" style=\"float: right; margin-right: 5px;\" data-collapsed=\"true\">Show all</a>\n            <table id=\"azureAdUserTenantWidget");
				@__w.Write(HttpUtility.HtmlEncode(TabControlID));
				@__w.Write("\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" style=\"margin-top: 5px;\">\n            ");
				// Each tenant yields one row with an expander cell and a hidden detail table of
				// its groups.
				foreach (var tenant in ViewModel.AzureAdTenantUserAmounts)
				{
					@__w.Write("\n                    <tr class=\"azureAdUserWidgetRow");
					@__w.Write(HttpUtility.HtmlEncode(TabControlID));
					@__w.Write("\">\n                        <td width=\"10\" align=\"left\" valign=\"top\">\n                            <div class=\"azureAdUserWidgetExpander\" data-collapsed=\"true\" style=\"width: 35px;\">\n                                <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=\"");
					@__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
					@__w.Write("images/expand.gif\" align=\"top\"> \n                                <img src=\"");
					@__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
					@__w.Write("images/azureAd.png\" width=\"16\" height=\"16\" />\n                            </div> \n                        </td>\n                        <td align=\"left\" valign=\"top\">\n                            <span class=\"bigt\">\n                                ");
					@__w.Write(HttpUtility.HtmlEncode(tenant.TenantName));
					@__w.Write(" - ");
					@__w.Write(HttpUtility.HtmlEncode(tenant.TenantId));
					@__w.Write("\n                            </span><br/>\n                            <table class=\"azureAdUserTenantWidgetDetail");
					@__w.Write(HttpUtility.HtmlEncode(TabControlID));
					@__w.Write("\" border=\"0\" cellspacing=\"0\" cellpadding=\"1\" style=\"display: none;\">\n                                ");
					// Each group becomes a link to the report page. For example, group Sales with
					// Enabled 12 and Total 15 is shown as Sales (12/15 enabled).
					foreach (var amount in tenant.UserAmountsPerGroup)
					{
						@__w.Write("\n                                    <tr>\n                                        <td>\n                                            <img src=\"");
						@__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
						@__w.Write("images/group.png\" width=\"16\" height=\"16\" />\n                                        </td>\n                                        <td>\n                                            <a href=\"");
						@__w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
						@__w.Write("Report/report.aspx?det=web50GetAzureAdUsersByTenantIdAndGroupName&amp;title=Users in group ");
						// An empty or null group name is shown as (No group) in the title and in
						// the link text, while the GroupName parameter carries the real, empty
						// value.
						@__w.Write(HttpUtility.HtmlEncode(String.IsNullOrEmpty(amount.GroupName) ? "(No group)" : amount.GroupName));
						@__w.Write(" from tenant ");
						// Query values are URL-encoded first for the query string, then
						// HTML-encoded because the whole URL sits inside an href attribute.
						@__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(tenant.TenantName)));
						@__w.Write(" &amp;@TenantId=");
						@__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(tenant.TenantId.ToString())));
						@__w.Write("&amp;@GroupName=");
						@__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(amount.GroupName)));
						@__w.Write("\">\n                                                ");
						@__w.Write(HttpUtility.HtmlEncode(String.IsNullOrEmpty(amount.GroupName) ? "(No group)" : amount.GroupName));
						@__w.Write(" (");
						@__w.Write(HttpUtility.HtmlEncode(amount.Enabled));
						@__w.Write("/");
						@__w.Write(HttpUtility.HtmlEncode(amount.Total));
						@__w.Write(" enabled)\n                                            </a>\n                                        </td>\n                                    </tr>\n                                ");
					}
					@__w.Write("\n                            </table>\n                            <br/>\n                        </td>\n                    </tr>\n            ");
				}
				@__w.Write("\n            </table>\n    ");
			}
			@__w.Write("\n</div>\n");
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void FrameworkInitialize() {
			base.FrameworkInitialize();
			this.@__BuildControlTree(this);
			this.AddWrappedFileDependencies(widgets_azureadusers_aspx.@__fileDependencies);
			this.Request.ValidateInput();
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public override int GetTypeHashCode() {
			return -1028391476;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public override void ProcessRequest(System.Web.HttpContext context) {
			base.ProcessRequest(context);
		}
	}
}

/*
 * Renders a widget holding a single button that opens the helpdesk new-ticket page, and sets the
 * widget's title in the top-level window to translated text. Rendering first runs the general
 * website access check. It then sends users who have neither the WebsiteNoGui permission nor agent
 * rights to the no-access page before any markup is written. TabControlID, inherited from the base
 * control, ties the script to this widget's title element.
 */
namespace ASP
{
	using System.Web;
	using System.Web.Security;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.Profile;
	
	public class widgets_newticket_aspx : LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
		
		private static bool @__initialized;
		
		private static object @__fileDependencies;
		
		protected System.Web.Profile.DefaultProfile Profile {
			get {
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}
		
		protected global_asax ApplicationInstance {
			get {
				return ((global_asax)(this.Context.ApplicationInstance));
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public widgets_newticket_aspx() {
			string[] dependencies;
			this.AppRelativeVirtualPath = "~/Widgets/NewTicket.aspx";
			if ((widgets_newticket_aspx.@__initialized == false)) {
				dependencies = new string[1];
				dependencies[0] = "~/Widgets/NewTicket.aspx";
				widgets_newticket_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
				widgets_newticket_aspx.@__initialized = true;
			}
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		private void @__BuildControlTree(widgets_newticket_aspx @__ctrl) {
			@__ctrl.ResponseEncoding = "utf-8";
			@__ctrl.EnableViewState = false; 
			@__ctrl.EnableEventValidation = false; 
			this.InitializeCulture();
			@__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1)); 
		}
		
		private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
			// The general access check runs first, so the role-or-agent test below only sees users
			// who passed it.
			LS.General.CheckWebsiteAccess();

			// Access is allowed with either WebsiteNoGui or agent rights, and only a user lacking
			// both is redirected. The query string names the missing permission, followed by an
			// already URL-encoded " or Agent Permissions".
			if (!LS.User.Current().IsInRole(LS.Enums.Permission.WebsiteNoGui) && !LS.User.Current().IsAgent())
			{
				Response.Redirect(LS.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + LS.Models.WebUser.GetPermissionDescription(LS.Enums.Permission.WebsiteNoGui) + "%20or%20Agent%20Permissions");
			}
			// The title element lives in window.top's document, so the selector passes that
			// document as its context. The script waits for document ready before changing the
			// title.
			@__w.Write("\n<script type=\"text/javascript\">\n\n    $(document).ready(function () {\n        $(\'#WTitle");
			@__w.Write(TabControlID);
			@__w.Write("\', window.top.document).text(\'");
			// The same phrase is translated twice with different encodings: once for the
			// JavaScript string and once for the HTML link text.
			@__w.Write(LS.Tr.Do("New ticket", LS.Tr.TranslationEncoding.ute8));
			@__w.Write("\');\n    });\n    \n</script>\n<div class=\"dragbox-content\">\n    <div id=\"defnewtick\">\n        <a href=\"");
			@__w.Write(LS.General.PathPrefix());
			// The button links to the helpdesk new-ticket page with a fixed tid value, prefixed
			// with PathPrefix just like the image path.
			@__w.Write("helpdesk/NewTicket.aspx?tid=-5\" class=\"btn\" style=\"width: 94%;\"><span style=\"float: left; margin-left: 18px; margin-top: 5px;\"><img alt=\"\" src=\"");
			@__w.Write(LS.General.PathPrefix());
			@__w.Write("images/starnew.png\" width=\"48\" height=\"48\"/></span><span style=\"font-size: 16px; float: left; padding-bottom: 5px; margin-left: 5px; margin-top: 10px;\">");
			@__w.Write(LS.Tr.Do("New ticket", LS.Tr.TranslationEncoding.normal));
			@__w.Write("</span></a>\n    </div>\n</div>");
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void FrameworkInitialize() {
			base.FrameworkInitialize();
			this.@__BuildControlTree(this);
			this.AddWrappedFileDependencies(widgets_newticket_aspx.@__fileDependencies);
			this.Request.ValidateInput();
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public override int GetTypeHashCode() {
			return -957128423;
		}
		
		[System.Diagnostics.DebuggerNonUserCode()]
		public override void ProcessRequest(System.Web.HttpContext context) {
			base.ProcessRequest(context);
		}
	}
}

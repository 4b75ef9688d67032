/*
 * Serves a report page with read-only session access; on load it runs the current user's role
 * check for the Report permission, then fills the public ViewModel from a shared report-load call.
 */
using System;
using System.Web;
using System.Web.Configuration;
using Ralvorix.Application.Sessions;
using System.Web.SessionState;


using ASP;

public class reporttest : LS.NoViewStatePage, IReadOnlySessionState, IRequiresSessionState {
		
    public LS.Models.ViewModels.ReportLoadViewModel ViewModel;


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
		
		protected void Page_Load(object sender, System.EventArgs e) {
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Report);
            // Receives the page's own sender and event arguments, and runs only after the role
            // check.
            ViewModel = LS.WS.Reportaspx.Report_Load(sender, e);
		}
}

/*
 * Serves a report page with read-only session access. On load it checks the current user's reports
 * permission, adds a licenses permission check for one detail value, and then fills the view model
 * from the shared report loader.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Hosting;
using System.Web.Profile;
using System.Web.SessionState;

public class reportGeneralTest : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    public LS.Models.ViewModels.ReportLoadViewModel ViewModel;
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e)
    {
		//Get URL parameters from here and pass them on to WS.
		LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Reports);

        // Request's indexer also searches form and cookie values, and this exact, case-sensitive
        // match adds the licenses check.
        if (HttpContext.Current.Request["det"] == "web50scannedlicensekeys")
        {
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Licenses);
        }

		// The view model is loaded only after the permission checks have run.
		this.ViewModel = LS.WS.Reportaspx.Report_Load(sender, e);
    }
}

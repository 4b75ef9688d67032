/*
 * ASP.NET page that replaces its view model with the result of WS.Assets.Load on every load, and
 * exposes the request's profile and application instance under their concrete types.
 */
using LS;
using LS.Models.ViewModels;
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.Linq;

public class Assets : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
	/// <summary>
	/// Keeps ViewModel non-null until Page_Load replaces it.
	/// </summary>
	public AssetsViewModel ViewModel = new AssetsViewModel();
	
	protected void Page_Load(object sender, EventArgs e)
	{
		ViewModel = WS.Assets.Load();
	}

	protected DefaultProfile Profile
	{
		// The direct cast throws if the profile is not a DefaultProfile.
		get { return (DefaultProfile)this.Context.Profile; }
	}

	protected ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)this.Context.ApplicationInstance; }
	}
}

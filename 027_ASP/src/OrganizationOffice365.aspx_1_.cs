/*
 * Loads an Office 365 organization's data for the page when a tenantid request value is given,
 * after a website access check; otherwise the Organization field keeps its empty default model for
 * the markup to read.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using LS;
using LS.DAL;
using LS.Controllers.Office365;
using LS.Models.Office365;
public partial class Software_OrganizationOffice365 : LS.NoViewStatePage
{
    #region ASP.NET Intellisense Fix
    protected System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }

    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
    #endregion ASP.NET Intellisense Fix


    /// <summary>
    /// Starts as a new empty model, so readers never see null when no tenant is requested.
    /// </summary>
    public Office365Organization Organization = new LS.Models.Office365.Office365Organization();
    protected void Page_Load(object sender, EventArgs e)
    {
        var repo = new Office365Repository();        
        var organizationcontroller = new Office365OrganizationController(repo);
        // Runs before any tenant lookup.
        LS.General.CheckWebsiteAccess();
        // The request indexer searches query string, form, cookies and server variables; a missing
        // or empty value skips the lookup.
        if (!string.IsNullOrEmpty(Request["tenantid"]))
        {
            Organization = organizationcontroller.GetAllOrganizationData(Request["tenantid"]);
        }
    }
}

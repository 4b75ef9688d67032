/*
 * Base for the SCCM asset master page: on load it checks the current user against the AssetDetails
 * permission, and it gives typed access to the application instance and profile.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;

public partial class Asset_SCCM_Sccm : LS.NoViewStateMasterPage
{
    /// <summary>
    /// Set by the generated subclass when it builds the placeholder, then filled from the
    /// SccmContent content template if one is supplied.
    /// </summary>
    protected System.Web.UI.WebControls.ContentPlaceHolder SccmContent;

    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(LS.Enums.Permission.AssetDetails);   
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
}

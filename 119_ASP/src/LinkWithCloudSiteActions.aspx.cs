/*
 * Code-behind for the cloud-site link actions page. It declares the page's form and input
 * controls, and Page_Load fills a public view model for the markup from CloudOptions.LoadActions.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using LS;
using LS.CF;
using LS.Models.ViewModels;

public partial class configuration_LinkWithCloudSite_LinkWithCloudSiteActions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// ASP.NET binds these protected HTML control fields to the server controls with matching IDs
    /// in the markup.
    /// </summary>
    protected HtmlForm confirmunlinkinstallationForm;
    protected HtmlForm confirmretryinitialpushForm;
    protected HtmlForm CheckPrerequisitesForm;
    protected HtmlInputText displayName;
    protected HtmlInputText description;
    protected HtmlInputHidden selectedDuplicateSiteKeys;
    protected HtmlForm addCloudConfigurationForm;
    protected HtmlForm linkWithCodeFrm;
    protected HtmlForm linkWithEmailFrm;
    public CloudOptionsViewModel ViewModel;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // There is no permission check here before loading.
        ViewModel = CloudOptions.LoadActions();
    }
}

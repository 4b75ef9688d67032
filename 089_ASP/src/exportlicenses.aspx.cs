/*
 * Produces output without page markup: a render delegate runs the Permission.Everyone role check
 * and then calls General.ExportLicense.
 */
using System.Web.Profile;
using System.Web.SessionState;
using LS;
using LS.Enums;
using LS.lib;

// ReSharper disable once CheckNamespace
public partial class exportlicenses : System.Web.UI.Page
{
    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected override bool SupportAutoEvents => false;
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        SetRenderMethodDelegate(RenderContent);
    }

    private void RenderContent(System.Web.UI.HtmlTextWriter writer, System.Web.UI.Control parameterContainer)
    {
        // The role check sits at render time because auto-events are off, so there is no Page_Load
        // to hold it.
        User.Current().CheckRoleRedirect(Permission.Everyone);
        General.ExportLicense();
    }
}

/*
 * Backs the Exchange overview widget: on load it checks site access, then fills the form, domain
 * filter, server list and per-license user counts, which the page's render methods read.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LS;
using LS.Models.Exchange;

public class Widgets_ExchangeOverview : BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected Button save;
    protected HtmlForm WidgetForm;
    /// <summary>
    /// Shown in the edit panel and the widget title; the title omits the parentheses when this is
    /// null or empty.
    /// </summary>
    public string DomainFilter;
    public List<ExchangeServer> Servers;
    public Dictionary<string, int> UserLicenses;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();

        // The ref arguments let Load assign these fields directly, so they must be set before
        // rendering.
        Widgets.ExchangeOverview.Load(sender, e, ref WidgetForm, ref DomainFilter, ref Servers, ref UserLicenses);
    }
}

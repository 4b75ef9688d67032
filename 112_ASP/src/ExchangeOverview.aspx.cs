/*
 * Code-behind for a widget control that, on page load, checks site access and then passes its form
 * and public fields by reference to LS.Widgets.ExchangeOverview.Load, which may therefore assign
 * DomainFilter, Servers and UserLicenses.
 */
using System;
using System.Collections.Generic;
using LS;
using LS.Models.Exchange;

public partial class Widgets_ExchangeOverview : LS.BaseControl
{
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    public string DomainFilter;
    public List<ExchangeServer> Servers;
    public Dictionary<string, int> UserLicenses;

    /// <summary>
    /// An explicit cast, so this throws InvalidCastException if the context profile is another
    /// type.
    /// </summary>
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
        // Runs before the loader, so access is checked before widget data is loaded.
        General.CheckWebsiteAccess();
        LS.Widgets.ExchangeOverview.Load(sender, e, ref WidgetForm, ref DomainFilter, ref Servers, ref UserLicenses);
    }

   
    
}

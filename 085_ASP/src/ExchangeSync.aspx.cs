/*
 * Widget code-behind that runs a website access check and then hands its form and three result
 * fields to a shared loader by reference, so anything the loader assigns ends up in this page's
 * public fields.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using LS;
using LS.Models.Exchange;
using LS.Enums;
using LS.WS;
using LS.WS.Models.HelpdeskActions;


public partial class Widgets_ExchangeSync : LS.BaseControl
{
	public string DomainFilter;
	public int TopDevices;
	public List<ExchangeActiveSyncDevice> LastSyncDevices;

    protected global::System.Web.UI.WebControls.Button save;
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.General.CheckWebsiteAccess();
        // Reached only after the access check returns, and ref lets the loader overwrite each
        // field.
        LS.Widgets.ExchangeRecentActiveSync.Load(sender, e, ref WidgetForm, ref DomainFilter, ref TopDevices, ref LastSyncDevices);
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)(this.Context.ApplicationInstance);
        }
    }
}

/*
 * Code-behind for a user control that shows Citrix pools and the hosts outside any pool. Page_Load
 * runs the website access check first, then passes the form and every public field by reference to
 * LS.Widgets.CitrixOverview.Load, which fills the pools, the hosts and the display settings in one
 * call. The Profile and ApplicationInstance properties give typed access to the request's context
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ASP;
using LS;
using LS.Enums;
using LS.Models.Citrix;
using LS.Widgets;

public class Widgets_CitrixOverview : BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected Button save;
    protected HtmlForm WidgetForm;

    public List<CitrixPool> Pools;
    public List<CitrixHost> HostsWithNoPool;

    public bool Showhosts;
    public bool Showguests;
    public bool Showstorages;
    public bool Shownetworks;
    public bool Showvdi;
    public bool Showtemplates;
    public bool DefaultExpanded;
    public string Height;

    /// <summary>
    /// Hides the inherited Profile with a typed cast, which throws InvalidCastException if the
    /// context profile is not a DefaultProfile.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected new global_asax ApplicationInstance
    {
        get
        {
            return (global_asax)Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        LS.Widgets.CitrixOverview.Load(sender, e, ref WidgetForm, ref Pools, ref HostsWithNoPool, ref Showhosts, ref Showguests, ref Showstorages,
            ref Shownetworks, ref Showvdi, ref Showtemplates, ref DefaultExpanded, ref Height);
    }
}

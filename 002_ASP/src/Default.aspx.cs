/*
 * Serves the helpdesk start page. Before init, the current user's website access is checked and
 * the shared helpdesk pre-init step runs. On load, users in the end-user role are redirected to
 * the tickets page. Everyone else has this page's public fields passed by reference to a shared
 * loader, which can assign the tabs, widgets, ticket lists, type tables and knowledge-base state
 * these fields hold.
 */
using ASP;
using LS;
using LS.Cache;
using LS.CF;
using LS.Content;
using LS.Exceptions;
using LS.Extensions.Generic;
using LS.Models.Helpdesk;
using LS.Models.Helpdesk.KB;
using LS.WS;
using LS.WS.Exclude;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class helpdesk_Default : NoViewStatePage
{
    /// <summary>
    /// Starts at 1 and keeps that value unless the loader assigns it through the ref argument.
    /// </summary>
    public int TemplateID = 1;
    public string Loadertext;
    public int NumberOfWidgets;
    public int tabID;
    public DataTable dsTabs;
    public JsReturnObject mytickets = new JsReturnObject();
    public JsReturnObject recentchanges = new JsReturnObject();
    public DataTable clienttickettypes = new DataTable();
    public DataTable tickettypeicons = new DataTable();
    public bool kbenabled;
    public Dictionary<int, KBArticle> lastkb;

    protected RadioButtonList template;
    protected DataList listDiv;
    protected HtmlGenericControl pageHeader;
    protected HtmlGenericControl mainWidgets;
    protected HtmlGenericControl body;

    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected new global_asax ApplicationInstance => (global_asax)Context.ApplicationInstance;
    public new helpdesk_helpdesk_master Master => (helpdesk_helpdesk_master)base.Master;

    protected void Page_PreInit(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        HelpdeskActions2.HdPagePreInit(this);
    }

	protected void Page_Load(object sender, EventArgs e)
	{
	    // The one-argument Redirect ends the response, so end users never reach the loader below.
	    if (LS.User.Current().IsInRole(LS.Enums.Permission.EndUser))
	        Response.Redirect(General.PathPrefix() + "helpdesk/Tickets.aspx");

	    LS.CF.HelpdeskDefault.Load(sender, e, ref tabID, ref TemplateID, ref NumberOfWidgets, ref Loadertext, ref dsTabs, template, pageHeader, mainWidgets, listDiv, ref mytickets, ref recentchanges, ref clienttickettypes, ref tickettypeicons, ref kbenabled, ref lastkb);
    }
}

/*
 * Prepares the new-ticket form. Pre-init and load each check website access, and load then passes
 * the public fields by reference to a shared loader. Pre-render picks the ticket type the form
 * starts with, using the master page's type table and settings.
 */
using ASP;
using LS;
using LS.CF;
using LS.Models.Helpdesk;
using LS.Permissions;
using System;
using System.Data;
using System.Web.Profile;

public partial class helpdesk_NewTicket : NoViewStatePage
{
    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected new global_asax ApplicationInstance => (global_asax)Context.ApplicationInstance;
    public new helpdesk_helpdesk_master Master => (helpdesk_helpdesk_master)base.Master;

    public DataTable assetrelations = new DataTable();
    public DataTable asset = new DataTable();
    public DateTime deadline;
    public DataTable templates;
    public bool selectunrelated;
    public bool rendercustomheader;
    public DataTable foruser;
    public TicketType DefaultTicketType;
    public TicketType InitialTicketType;

    protected void Page_PreInit(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.WS.HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.WS.NewTicket.Load(ref deadline, ref assetrelations, ref templates, ref asset, ref selectunrelated, ref rendercustomheader, ref foruser);
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Agents, and any user whose default type has ReplacementID 0, start with the default
        // type; other users start with its replacement. For example, a default of type 5 with
        // ReplacementID 8 gives a non-agent type 8.
        DefaultTicketType = Master.tickettypes[(int)Master.hdSettings["defaulttickettype"]];
        if (LS.User.Current().IsAgent() || DefaultTicketType.ReplacementID == 0)
            InitialTicketType = DefaultTicketType;
        else
            InitialTicketType = Master.tickettypes[DefaultTicketType.ReplacementID];
    }
}

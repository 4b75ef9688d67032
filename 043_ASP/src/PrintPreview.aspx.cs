/*
 * Serves a print-preview page. Public fields hold the page's data, with defaults until the page
 * loads. Page_Load first runs an access check for the current user, then passes nineteen of the
 * fields by reference to LS.WS.PrintPreview.Load, and last sets agent from the current user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class helpdesk_PrintPreview : LS.NoViewStatePage
{
	protected System.Web.UI.HtmlControls.HtmlForm form1;
	
	public string hdlogo = "";
	public DataTable hdheader = new DataTable();
	public DataTable ticketdetails;
	public DataRow hdSettings;
	public DataTable user = new DataTable();
	/// <summary>
	/// Starts as true and is passed by reference, so Load may change it.
	/// </summary>
	public bool hasaccess = true;
	public DataTable notes = new DataTable();
	public bool agent;
	public int subtype;
	public int nroftickets;
	public DateTime firstticket = new DateTime();
	public DateTime lastticket = new DateTime();
	
	public DataTable ccusers;
	public DateTime updated;
	public DataTable lastupdater;
	public DataTable assets;
	public DataTable schedule;
	public DataTable agents;
	public DataTable customfields;		
	public DataTable files;
	
	protected void Page_Load(object sender, EventArgs e)
	{
    LS.User.Current().CheckUserWebsiteAccess();

    // Every field is passed by ref, so this call can replace the initialized tables and default
    // dates or leave them as they are.
    LS.WS.PrintPreview.Load(sender, e, ref this.hasaccess, ref this.hdlogo, ref this.hdheader, ref this.user, ref this.notes, ref this.ticketdetails, ref this.hdSettings, 
        ref this.subtype, ref this.nroftickets, ref this.firstticket, ref this.lastticket, ref this.ccusers, ref  this.updated, ref this.lastupdater, ref this.assets, ref this.schedule, ref this.agents, ref  this.customfields, ref this.files);


    // agent is not among the ref arguments; it is set only here.
    this.agent = LS.User.Current().IsAgent();

	}
}

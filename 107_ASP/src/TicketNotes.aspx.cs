/*
 * The page checks website access and then lets a shared loader fill the public fields that the
 * markup reads. The fields are passed by ref for this.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Web.SessionState;
using LS;
using LS.Models;

using LS.Enums;
using LS.Models.Helpdesk;

public partial class helpdesk_TicketNotes : NoViewStatePage, IRequiresSessionState
{
    /// <summary>
    /// Passed by ref, so the loader may replace this default before the markup uses it.
    /// </summary>
    public int MaxNotesPerPage = 50;

    public DataTable Notes;
    public DataTable Ticketdata;
    public int Subtype;
    public bool IsAgent;
    public bool ShowInternal;


    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User dUser = LS.User.Current();
        dUser.CheckUserWebsiteAccess();

        LS.WS.TicketNotes.Load(sender, e, ref Notes, ref Ticketdata, ref Subtype, ref MaxNotesPerPage, ref IsAgent, ref ShowInternal);
    }
}

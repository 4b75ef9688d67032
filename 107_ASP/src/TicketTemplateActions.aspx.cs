/*
 * Hands every request straight to TicketTemplateActions.Load, with no access check in this page.
 */
using System;
using System.Web.SessionState;
using LS;
using LS.CF.Helpdesk;

public partial class helpdesk_TicketTemplateActions : NoViewStatePage, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        TicketTemplateActions.Load();
    }
}

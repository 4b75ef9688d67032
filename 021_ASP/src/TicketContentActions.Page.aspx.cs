public partial class configuration_TicketContent_TicketContentActions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
}

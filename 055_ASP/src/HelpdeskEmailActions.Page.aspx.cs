public partial class configuration_HelpdeskEmail_HelpdeskEmailActions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
}

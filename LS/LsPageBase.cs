using System.Web.SessionState;

namespace LS
{
    /// <summary>The base of the helpdesk's actions page: a page without view state that keeps the session.</summary>
    public class LsPageBase : NoViewStatePage, IRequiresSessionState
    {
    }
}

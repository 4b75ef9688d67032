using System.Web;

namespace LS.WS
{
    /// <summary>Helpdesk actions that keep the agent's place in the ticket lists.</summary>
    public static class HelpdeskActions2
    {
        /// <summary>The ticket filter tabs the agent had open last: the ticket list's and the previous one.</summary>
        public static string[] GetPrevTabs()
        {
            return HttpContext.Current.Session["prevtabs"] as string[] ?? new[] { "", "" };
        }
    }
}

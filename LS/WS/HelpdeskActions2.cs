using System.Web;

namespace LS.WS
{
    /// <summary>Helpdesk actions that keep the agent's place in the ticket lists.</summary>
    public static partial class HelpdeskActions2
    {
        /// <summary>The ticket filter tabs the agent had open last: the ticket list's and the previous one.</summary>
        public static int[] GetPrevTabs()
        {
            return HttpContext.Current.Session["prevtabs"] as int[] ?? new[] { 0, 0 };
        }
    }
}

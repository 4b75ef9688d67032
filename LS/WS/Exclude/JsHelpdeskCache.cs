using System.Collections.Generic;

namespace LS.WS.Exclude
{
    /// <summary>What the main master's script shows a helpdesk agent: the number of tickets under each ticket tab.</summary>
    public partial class JsHelpdeskCache
    {
        public Dictionary<string, int> TabTicketCount = new Dictionary<string, int>();
    }
}

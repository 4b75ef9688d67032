/*
 * Turns lists of ticket type, state and priority ids into one HTML-encoded, comma-separated line
 * of names. Each id is looked up in the controllers' cached dictionaries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LS.Controllers.Helpdesk;

namespace LS.Models.Helpdesk
{
    /// <summary>The names of the ticket types, states and priorities that the e-mail page's lists show for a rule or template.</summary>
    internal static class HelpdeskEmailNames
    {
        internal static string TicketTypes(IEnumerable<int> ids)
        {
            Dictionary<int, TicketType> types = TicketTypeController.GetClonedCachedTicketTypes();
            // Ids that are missing from the cache are dropped without notice, so an empty list, or
            // one with only stale ids, yields an empty string.
            return Join(ids.Where(types.ContainsKey).Select(id => types[id].Name));
        }

        internal static string TicketStates(IEnumerable<int> ids)
        {
            Dictionary<int, State> states = StateController.GetCachedStates();
            return Join(ids.Where(states.ContainsKey).Select(id => states[id].Name));
        }

        internal static string Priorities(IEnumerable<int> ids)
        {
            Dictionary<int, Priority> priorities = PriorityController.GetClonedCachedPriorities();
            return Join(ids.Where(priorities.ContainsKey).Select(id => priorities[id].Name));
        }

        private static string Join(IEnumerable<string> names)
        {
            // Names are sorted before they are joined and encoded afterwards, so "Sales" and "Bugs
            // & fixes" give "Bugs &amp; fixes, Sales".
            return HttpUtility.HtmlEncode(string.Join(", ", names.OrderBy(name => name)));
        }
    }
}

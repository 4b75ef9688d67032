using System;
using LS.Controllers.Helpdesk;
using LS.Models.Helpdesk;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>The style of a ticket state's label: its colour (or <paramref name="color"/>) behind white text.</summary>
        public static string GetStateStyle(string stateId, string color = null)
        {
            State state;
            StateController.GetCachedStates().TryGetValue(int.Parse(stateId), out state);
            return LabelStyle(color ?? (state == null ? null : state.Color));
        }

        /// <summary>The style of a ticket priority's label: its colour (or <paramref name="color"/>) behind white text.</summary>
        public static string GetPriorityStyle(string priorityId, string color = null)
        {
            Priority priority = PriorityController.GetCachedPriority(int.Parse(priorityId));
            return LabelStyle(color ?? (priority == null ? null : priority.Color));
        }

        /// <summary>The icon of the ticket's type, under the web root.</summary>
        public static string GetTicketTypeIcon(int ticketId)
        {
            object typeId = DB.ExecuteScalar("SELECT tickettypeid FROM htblticket WHERE ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId));
            TicketType type = typeId == null ? null : TicketTypeController.GetCachedTicketType(Convert.ToInt32(typeId));
            return type == null || string.IsNullOrEmpty(type.Icon) ? "images/layout.png" : "helpdesk/icons/" + type.Icon;
        }

        private static string LabelStyle(string color)
        {
            return "background-color: " + (string.IsNullOrEmpty(color) ? "#999999" : color) + "; color: #FFFFFF;";
        }
    }
}

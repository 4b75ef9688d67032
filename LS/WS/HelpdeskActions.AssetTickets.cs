using System.Collections.Generic;
using System.Data;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>
        /// The condition that keeps a ticket query (joined with htblticketteam) to the tickets a user who may not see all
        /// of them sees: those of no agent, of his agent id or his teams (@agentid), and those he sent (@userid); the
        /// caller adds both values to the parameters that come back with it.
        /// </summary>
        public static object[] GetTeamLimitation(int type)
        {
            return new object[]
            {
                @" AND (htblticket.agentid IS NULL OR htblticket.agentid = @agentid OR htblticket.fromuserid = @userid OR htblticket.ticketid IN (SELECT htblticketteam.ticketid
                    FROM htblticketteam INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE htblagentteam.agentid = @agentid))",
                new List<IDbDataParameter>()
            };
        }
    }
}

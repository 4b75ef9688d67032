/*
 * Gives the team listing under a second name by returning GetClonedCachedTeams' result directly.
 */
using System.Collections.Generic;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    public static partial class TeamController
    {
        public static Dictionary<int, Team> GetCachedTeams()
        {
            return GetClonedCachedTeams();
        }
    }
}

/*
 * Returns the LsAgent groups and relay configuration straight from the repository given to the
 * constructor, which also stays reachable through the public Repository field.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.LsAgent;
using LS.Models.ViewModels;

namespace LS.Controllers
{
    public class LsAgentController
    {
        public readonly LsAgentRepository Repository;

        public LsAgentController(LsAgentRepository repository)
        {
            Repository = repository;
        }

        public List<LsAgentGroup> GetLsAgentGroups()
        {
            return Repository.GetGroups();
        }

        public LsAgentRelayConfig GetLsAgentRelayConfig()
        {
            return Repository.GetRelayConfig();
        }
    }
}

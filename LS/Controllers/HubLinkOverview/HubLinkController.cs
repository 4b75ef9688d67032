/*
 * Passes hub link work straight to the repository given to the constructor: listing by status,
 * setting a link's status to APPROVED, and deleting a link. The repository's bool results are
 * returned unchanged.
 */
using System.Collections.Generic;
using LS.DAL.HubLink;
using LS.Models.HubLink;

namespace LS.Controllers.HubLinkOverview
{
    /// <summary>The discovery hubs linked with this installation (configuration, Discovery Hub Links).</summary>
    public class HubLinkController
    {
        private readonly HubLinkRepository repository;

        public HubLinkController(HubLinkRepository repository)
        {
            this.repository = repository;
        }

        public List<HubLink> GetHubLinksByStatus(HubLinkStatus status)
        {
            return repository.GetByStatus(status);
        }

        public bool Approve(int hubLinkId)
        {
            return repository.SetStatus(hubLinkId, HubLinkStatus.APPROVED);
        }

        public bool Remove(int hubLinkId)
        {
            return repository.Delete(hubLinkId);
        }
    }
}

/*
 * Loads the pending hub links on every request through a controller over a repository and exposes
 * them as a public list for the page to read.
 */
using System;
using System.Collections.Generic;
using LS.Controllers.HubLinkOverview;
using LS.DAL.HubLink;
using LS.Models.HubLink;

public partial class configuration_HubLinkOverview_PendingHubLinks : System.Web.UI.Page
{
    private HubLinkController _hubLinkController = new HubLinkController(new HubLinkRepository());
    /// <summary>
    /// Null until Page_Load assigns it.
    /// </summary>
    public List<HubLink> PendingHubLinks { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        PendingHubLinks = _hubLinkController.GetHubLinksByStatus(HubLinkStatus.PENDING);
    }
}

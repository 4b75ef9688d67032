/*
 * Handles one request of the hub links page by passing the request's integer id to the
 * controller's Approve or Remove, chosen by the action, and returning an empty JsReturnObject when
 * the controller reports success.
 */
using System;
using System.Web;
using LS.Controllers.HubLinkOverview;
using LS.Exceptions;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>The actions of the Discovery Hub Links page: approvehublink and removehublink (id): a pending link is approved, a link removed.</summary>
    public class HubLinkOverviewActions
    {
        private readonly HubLinkController controller;

        public HubLinkOverviewActions(HubLinkController controller)
        {
            this.controller = controller;
        }

        public JsReturnObject Load(HttpContext context, bool isPostBack)
        {
            string action = context.Request["action"];
            int id;
            // The action is checked before the id, so an unknown action fails with its own message
            // even when the id is missing; a false result from the controller throws as well.
            if (action != "approvehublink" && action != "removehublink") throw new CustomException("Unknown action: " + action);
            if (!int.TryParse(context.Request["id"], out id)) throw new CustomException("No hub link given.");
            bool done = action == "approvehublink" ? controller.Approve(id) : controller.Remove(id);
            if (!done) throw new CustomException("The hub link doesn't exist (anymore).");
            return new JsReturnObject();
        }
    }
}

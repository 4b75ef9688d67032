/*
 * Runs one action per request through the controller given to the constructor and returns a
 * JsReturnObject that echoes the action name.
 */
using System.Web;
using LS.Controllers.Office365;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>The actions of ~/Software/OrganizationOffice365Actions.aspx: DeleteOrganization removes a Microsoft 365 organization.</summary>
    public class OrganizationOffice365Actions
    {
        private readonly Office365OrganizationController controller;

        public OrganizationOffice365Actions(Office365OrganizationController controller)
        {
            this.controller = controller;
        }

        public JsReturnObject Load(HttpContext context, bool isPostBack)
        {
            var result = new JsReturnObject { Action = context.Request["action"] ?? "" };
            // Only DeleteOrganization does anything, with the requested tenantId; any other action
            // is returned with nothing done.
            if (result.Action == "DeleteOrganization")
                controller.DeleteOrganization(context.Request["tenantId"]);
            return result;
        }
    }
}

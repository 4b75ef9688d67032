/*
 * Checks the current user's permissions according to the request's type value, then passes loading
 * to CF.HdConfigActions.Load.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.HtmlControls;
using LS;
using CF = LS.CF;
using LS.Models;
using LS.Enums;
using LS.Models.Helpdesk;
using LS.Controllers;
using LS.Controllers.Helpdesk;

public class hdconfig_HdConfigActions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm alteritemlanguagesfrm;
    protected HtmlForm altertextlanguagesfrm;
    public Dictionary<int, string[]> langdata;
    public List<string> cols;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Type=template requests are checked against two permissions; every other request,
        // including one without type, is checked against client config permission.
        if (Request["type"] == "template")
            LS.User.Current().CheckOrRolesRedirect(Permission.CONFIG_HD_EMAIL_TEMPLATES, Permission.ASSETS_AND_AGENT_INSTRUCTIONS);
        else LS.User.Current().CheckRoleRedirect(Permission.CONFIG_HD_CLIENT);

        // Load gets langdata and cols by ref, so it can assign both public fields.
        CF.HdConfigActions.Load(sender, e, ref langdata, ref cols);
    }
}

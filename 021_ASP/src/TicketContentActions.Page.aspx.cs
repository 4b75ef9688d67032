using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;

// The members of TicketContentActions.aspx's code-behind that its precompiled class (ASP.configuration_ticketcontent_
// ticketcontentactions_aspx) names and no file holds: its forms, the icons, the custom fields and the uses of a state being
// deleted that the forms show, and the Page_Load that hands the posts to LS.CF.TicketContentActions.
public partial class configuration_TicketContent_TicketContentActions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm Form1, Form2, Form3, addsourcefrm, addtemplatecategoryfrm, addtemplatefrm, addtickettype, addvaluefrm, delsourcefrm,
        delteamfrm, delticketstatefrm, deltickettypefrm, frmchangetemplatetext, frmchangetypes, typefieldform, delpriorityfrm;
    protected List<string> icons;
    protected List<object> ReturnList;
    protected System.Data.DataTable DsCustomFields, CustomFieldTypes;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.WEBSITE_ACCESS);
        icons = LS.WS.TicketContent.Icons();
        ReturnList = LS.CF.TicketContentActions.StateUses(Request["action"] == "delticketstate" ? Request["id"] : null);
        if (Request["action"] == "getCustomFields")
        {
            DsCustomFields = LS.CF.TicketContentActions.CustomFields();
            CustomFieldTypes = LS.Controllers.Helpdesk.HDCustomFieldController.LoadCustomFieldTypes();
        }
        LS.CF.TicketContentActions.Load(sender, e);
    }
}

/*
 * Builds the server-side forms for helpdesk user popups: ticket types for a team, copying another
 * agent's configuration, transferring another agent's data, and editing client data. Each builder
 * creates an HtmlForm, stores it in the page field of the same name, and makes it post as
 * multipart with the class frmConfigPopup. It then hands rendering to a delegate that writes the
 * markup directly. The render methods read the request's "id" value, use it as a query parameter,
 * and echo it back in hidden fields, so the page must run inside a live request.
 */
using System.Web;

namespace ASP
{
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Assigns the form to frmchangetypes before setting its properties, so page code using
        /// that field gets this instance. Because a render delegate is attached, the form's body
        /// comes from __Renderfrmchangetypes instead of child controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmchangetypes()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmchangetypes = @__ctrl;
            @__ctrl.ID = "frmchangetypes";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // ASP.NET calls this delegate when the form renders, passing the writer and the form
            // as parameterContainer. The method ignores the container and writes raw HTML.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmchangetypes));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes one table row per ticket type, each with a checkbox that is pre-ticked when the
        /// type is linked to the team given by Request["id"].
        /// </summary>
        private void @__Renderfrmchangetypes(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            @__w.Write(" \n        ");

            // The first branch returns types linked to no team at all, with checked 0. The second
            // returns types linked to team @p1, with checked 1. A type linked only to other teams
            // matches neither branch and is not listed. For example, if type 5 is linked to team 3
            // only, id=3 lists it ticked and id=4 omits it. UNION also drops identical rows.
            System.Data.DataTable dtTypes = LS.DB.ExecuteDataset(@"SELECT tickettypeid, typename, icon, checked FROM 
                                                (SELECT tickettypeid, typename, icon, 0 AS checked
                                                FROM htbltickettypes WHERE (tickettypeid NOT IN (SELECT tickettypeid FROM htbltickettypeteams))
                                                UNION
                                                SELECT htbltickettypes_1.tickettypeid, htbltickettypes_1.typename, htbltickettypes_1.icon, 1 AS checked
                                                FROM htbltickettypes AS htbltickettypes_1 INNER JOIN
                                                htbltickettypeteams AS htbltickettypeteams_1 ON htbltickettypes_1.tickettypeid = htbltickettypeteams_1.tickettypeid
                                                WHERE     (htbltickettypeteams_1.teamid = @p1)) AS P
                                            ORDER BY typename",
                                            LS.DB.NewDBParameter("@p1", Request["id"]));

            @__w.Write(" \n        <p>Select ticket types:</p>\n        <table id=\"ttypes\" style=\"display: block; margin-left: 120px; max-height: 250px; overflow-y: auto; margin-top: -32px;\">\n            ");

            foreach (System.Data.DataRow drType in dtTypes.Rows)
            {

            @__w.Write("\n                <tr>\n                    <td><input type=\"checkbox\" ");

                        // The column comes back as an object, so it is compared through its string
                        // form. Only "1" adds the checked attribute.
                        if (drType["checked"].ToString() == "1")
                        {

            @__w.Write("checked=\"checked\"");

                        }

            // The type id is written three times: in the checkbox id "type{id}", in data-tid, and
            // in the label's for attribute. That last one makes clicking the label toggle the
            // matching checkbox.
            @__w.Write(" id=\"type");

            @__w.Write(HttpUtility.HtmlEncode(drType["tickettypeid"]));

            @__w.Write("\" data-tid=\"");

            @__w.Write(HttpUtility.HtmlEncode(drType["tickettypeid"]));

            @__w.Write("\"/></td>\n                    <td><label for=\"type");

            @__w.Write(HttpUtility.HtmlEncode(drType["tickettypeid"]));

            @__w.Write("\"><img alt=\"\" src=\"");

            // The icon URL is the path prefix, then "helpdesk/icons/", then the stored icon file
            // name, HTML-encoded.
            @__w.Write(LS.General.PathPrefix());

            @__w.Write("helpdesk/icons/");

            @__w.Write(HttpUtility.HtmlEncode(drType["icon"]));

            @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;<span>");

            @__w.Write(HttpUtility.HtmlEncode(drType["typename"]));

            @__w.Write("</span></label></td>\n                </tr>  \n            ");

            }

            // The hidden typeids field is rendered with no value. This method never fills it.
            @__w.Write("\n        </table>\n        <input type=\"hidden\" id=\"typeids\" name=\"typeids\"/>\n    ");

        }
        
        /// <summary>
        /// Same builder pattern as above, storing the form in copyfromagentfrm and rendering
        /// through __Rendercopyfromagentfrm.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlcopyfromagentfrm()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.copyfromagentfrm = @__ctrl;
            @__ctrl.ID = "copyfromagentfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Rendercopyfromagentfrm));
            return @__ctrl;
        }
        
        private void @__Rendercopyfromagentfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            @__w.Write("\n        <p style=\"margin-left: 5px;\">\n            Select the agent whose configuration you want to copy to ");

            // Only a senddata value of exactly "1" gives "these agents". A missing value or any
            // other value gives "this agent".
            @__w.Write(HttpUtility.HtmlEncode(Request["senddata"] == null || Request["senddata"] != "1" ? "this agent" : "these agents"));

            @__w.Write(".\n        </p>\n        <div id=\"agentsearch\">\n            <input id=\"agentsearchtxt\" type=\"text\"/>\n        </div>\n        ");

            // Lists agents whose user id is positive and differs from @p1, ordered by name. When
            // id is absent, "-1" is passed, so only the userid > 0 filter has any effect and every
            // agent with a positive user id is listed.
            System.Data.DataTable dtAgents = LS.DB.ExecuteDataset(@"SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN
                                                    htblusers ON htblagents.userid = htblusers.userid 
                                                    WHERE htblusers.userid <> @p1 AND htblusers.userid > 0 ORDER BY name",
                                                               LS.DB.NewDBParameter("@p1", Request["id"] == null ? "-1" : Request["id"].ToString()));

            // The select is named agentselect, so the chosen agentid posts under that name. Each
            // option's value is the agent id, and the visible text is the HTML-encoded user name.
            @__w.Write("\n        <select class=\"required\" name=\"agentselect\" id=\"agentselect\" size=\"15\" style=\"float: left; margin-right: 20px; max-height: 160px; margin-left: 35px; width: 230px; position: relative; margin-bottom: 5px;\">\n            ");

            foreach (System.Data.DataRow drAgent in dtAgents.Rows)
            {

            @__w.Write("\n                <option value=\"");

            @__w.Write(drAgent["agentid"]);

            @__w.Write("\">\n                    ");

            @__w.Write(HttpUtility.HtmlEncode(drAgent["name"]));

            @__w.Write("\n                </option>\n            ");

            }

            // Echoes id and senddata into hidden fields so the post carries the same context the
            // popup was opened with.
            @__w.Write("\n        </select>\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"");

            @__w.Write(HttpUtility.HtmlEncode(Request["id"]));

            @__w.Write("\"/>\n        <input type=\"hidden\" id=\"senddata\" name=\"senddata\" value=\"");

            @__w.Write(HttpUtility.HtmlEncode(Request["senddata"]));

            @__w.Write("\" />\n    ");

        }
        
        /// <summary>
        /// Same builder pattern, storing the form in transferfromagentfrm and rendering through
        /// __Rendertransferfromagentfrm.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControltransferfromagentfrm()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.transferfromagentfrm = @__ctrl;
            @__ctrl.ID = "transferfromagentfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Rendertransferfromagentfrm));
            return @__ctrl;
        }
        
        private void @__Rendertransferfromagentfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // Besides the prompt, writes a warning panel stating that the transfer covers rules,
            // tickets, notes, subscriptions, history and user data, and cannot be undone.
            @__w.Write("\n        <p style=\"margin-left: 5px;\">Select the agent whose data you want to transfer to this agent.</p>\n        <table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 5px;\">\n            <tr>\n                <td valign=\"top\"><img alt=\"\" src=\"");

            @__w.Write(LS.General.PathPrefix());

            @__w.Write("images/p2.gif\" align=\"absbottom\" width=\"20\" height=\"20\"/></td>\n                <td valign=\"top\"><p style=\"width: 360px; margin: 0px 0px 0px 5px;\">This action will transfer dispatching rules, assign exclusion, default agent, tickets, notes, subscriptions and all history created for the agent. This also includes user data. <br/> This action is irreversible!</p></td>\n            </tr>\n        </table>\n        \n        <div id=\"agentsearch\">\n            <input id=\"agentsearchtxt\" type=\"text\"/>\n        </div>\n        ");

            // Same agent query as the copy form. Here Request["id"] is passed as is, with no "-1"
            // substituted when it is missing.
            System.Data.DataTable dtAgents = LS.DB.ExecuteDataset(@"SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN
                                                    htblusers ON htblagents.userid = htblusers.userid  
                                                    WHERE htblusers.userid <> @p1 AND htblusers.userid > 0 ORDER BY name",
                                               LS.DB.NewDBParameter("@p1", Request["id"]));

            @__w.Write("\n        <select class=\"required\" name=\"agentselect\" id=\"agentselect\" size=\"15\" style=\"float: left; margin-right: 20px; max-height: 225px; margin-left: 35px; width: 230px; position: relative; margin-bottom: 5px;\">\n            ");

            foreach (System.Data.DataRow drAgent in dtAgents.Rows)
            {

            @__w.Write("\n                <option value=\"");

            @__w.Write(drAgent["agentid"]);

            @__w.Write("\">\n                    ");

            @__w.Write(HttpUtility.HtmlEncode(drAgent["name"]));

            @__w.Write("\n                </option>\n            ");

            }

            // Only id is echoed back. This form has no senddata field.
            @__w.Write("\n        </select>\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"");

            @__w.Write(HttpUtility.HtmlEncode(Request["id"]));

            @__w.Write("\"/>\n    ");

        }
        
        /// <summary>
        /// Same builder pattern, storing the form in frmeditclientdata and attaching
        /// __Renderfrmeditclientdata as its render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmeditclientdata()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmeditclientdata = @__ctrl;
            @__ctrl.ID = "frmeditclientdata";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmeditclientdata));
            return @__ctrl;
        }
    }
}

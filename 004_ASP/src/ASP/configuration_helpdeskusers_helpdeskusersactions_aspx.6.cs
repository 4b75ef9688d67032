/*
 * Builds and renders the popup forms for the helpdesk users configuration actions page.
 * __BuildControlTree sets the page's encoding, view state and culture, creates each HtmlForm
 * through its __BuildControl method, adds them to the page in a fixed order, and hands page
 * rendering to __Render__control1. Most forms get a render delegate that writes their inner markup
 * directly, reading the page's shared `data` table or the request values "id", "roleid" and
 * "error"; Form1 holds a fixed literal instead. Form3 and oldwebrolesfrm both loop over `data` but
 * read different columns, so whichever form renders needs its own columns present in that table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using LS.Controllers;

namespace ASP
{
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the image upload form's inner markup: translated labels, the form's first child
        /// control in the file-location cell, any error text, the second child inside an invisible
        /// div, and an initially hidden loading indicator. The extension list is display text only;
        /// nothing here checks uploaded files against it.
        /// </summary>
        private void __RenderfrmUploadImg(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\n        <table style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">\n            <tr>\n                <td>");
            __w.Write(LS.Tr.Do("Accepted file extensions", (LS.Tr.TranslationEncoding)1, new object[0]));
            __w.Write(": .jpg, .png, .gif and .bmp</td>\n            </tr>\n        </table>\n        <table width=\"100%\" style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">\n             <tr>\n                 <td>");
            __w.Write(LS.Tr.Do("File location", (LS.Tr.TranslationEncoding)1, new object[0]));
            __w.Write(": </td>\n                 <td style=\"text-align: right\">");
            // Child controls are addressed by position, so the form must hold at least two
            // children in this order; ControlCollection throws ArgumentOutOfRangeException for a
            // missing index.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("</td>\n           \n             </tr>\n        </table>\n        \n        <span style=\"color: red;\">");
            // Echoes the "error" request value (query string, form, cookie or server variable)
            // HTML-encoded, so markup in it shows as text; a missing value writes nothing.
            __w.Write(this.Server.HtmlEncode(this.Request["error"]));
            __w.Write("</span>\n   \n        <div style=\"visibility: hidden\">\n            ");
            // The second child is wrapped in a visibility:hidden div, so it still takes part in
            // the form and is posted but is not seen.
            parameterContainer.Controls[1].RenderControl(__w);
            // The loading block starts hidden and its image path is built from PathPrefix so it
            // resolves from any page depth.
            __w.Write("\n        </div>\n\n        <div style=\"visibility:hidden; text-align: center; vertical-align: central\" id=\"loading\" >\n            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/loading.gif\" width=\"24\" height=\"24\"/>\n            <br class=\"clear\"/>\n            <span style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">");
            __w.Write(LS.Tr.Do("Processing File", (LS.Tr.TranslationEncoding)1, new object[0]));
            __w.Write(" ...</span>\n        </div>\n    ");
        }

        /// <summary>
        /// Creates Form3 as a multipart post form, stores it in the Form3 field and attaches
        /// __RenderForm3, so HtmlForm still writes its own form tag but its inner content comes
        /// from that method rather than from child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlForm3()
        {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form3 = @__ctrl;
            @__ctrl.ID = "Form3";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm3));
            return @__ctrl;
        }

        /// <summary>
        /// Writes a multi-select list with one option per row of `data`, headed by the row count.
        /// </summary>
        private void __RenderForm3(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __w.Write("\n        <div style=\"width: 360px; float: left;\">\n            <div style=\"width: 210px; float: left;\">\n                All Users \n                <span id=\"totalusers\">(");
            // Row count shown as "All Users (n)"; with an empty table it shows "(0)" and the
            // select has no options.
            __w.Write(System.Web.HttpUtility.HtmlEncode(data.Rows.Count));
            __w.Write(")</span>\n            </div>\n            <br />\n            <input type=\"hidden\"/>\n            <select class=\"required\" multiple=\"multiple\" name=\"userSelect\" id=\"userSelect\" size=\"15\" style=\"margin: 10px 20px 0px 10px; max-height: 250px; width: 300px; position: relative;\">\n                ");
            // Each option value joins Username and Userdomain with "|||", and Name is both tooltip
            // and text. Example: Username "user1", Userdomain "DOM", Name "User One" gives value
            // "user1|||DOM" shown as "User One". DBNull columns become empty strings through
            // ToString.
            foreach (DataRow dataRow in data.Rows)
            {
                __w.Write("\n                        <option value=\"");
                __w.Write( System.Web.HttpUtility.HtmlEncode(dataRow["Username"].ToString()));
                __w.Write("|||");
                __w.Write( System.Web.HttpUtility.HtmlEncode(dataRow["Userdomain"].ToString()));
                __w.Write("\" title=\"");
                __w.Write( System.Web.HttpUtility.HtmlEncode(dataRow["Name"].ToString()));
                __w.Write("\">");
                __w.Write( System.Web.HttpUtility.HtmlEncode(dataRow["Name"].ToString()));
                __w.Write("</option>\n                ");
            }
            __w.Write("\n            </select>\n        </div>\n    ");
        }

        /// <summary>
        /// Same setup as Form3: multipart post form with class frmConfigPopup, stored in
        /// oldwebrolesfrm, rendered by __Renderoldwebrolesfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControloldwebrolesfrm()
        {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.oldwebrolesfrm = @__ctrl;
            @__ctrl.ID = "oldwebrolesfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderoldwebrolesfrm));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the web roles table, one body row per row of `data`, tagging cells with axis
        /// names for the column they hold.
        /// </summary>
        private void __Renderoldwebrolesfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __w.Write("\n        <table id=\"tsysWebroles\" cellspacing=\"0\" cellpadding=\"0\" class=\"configtable\">\n            <thead>\n              <tr>\n                <th class=\"dummy\"></th>\n                <th>&nbsp;</th>\n                <th>Web Role</th>\n                <th>Group Members </th>\n                <th></th>\n              </tr>\n            </thead>\n            <tbody>\n              ");
            foreach (DataRow dataRow in data.Rows)
            {
                __w.Write("\n              <tr>\n                <td axis=\"AuthID\" class=\"dummy\">");
                __w.Write( System.Web.HttpUtility.HtmlEncode(dataRow["AuthID"].ToString()));
                __w.Write("</td>\n                <td class=\"lock\" axis=\"AuthDescription\"><img src=\"../../images/page_white_world.png\" width=\"16\" height=\"16\" /></td>\n                <td class=\"lock\" axis=\"AuthDescription\">");
                __w.Write( System.Web.HttpUtility.HtmlEncode(dataRow["AuthDescription"].ToString()));
                __w.Write("</td>\n                <td style=\"width:400px;\" class=\"webrol\">");
                __w.Write( System.Web.HttpUtility.HtmlEncode(dataRow["AuthMembers"].ToString()));
                // An empty AuthMembers value, including DBNull, adds a grey "Access to everyone"
                // note after the encoded empty text; otherwise only the members text is shown.
                if (dataRow["AuthMembers"].ToString() == "")
                {
                    __w.Write("<span style='color:grey;'>Access to everyone</span>");
                }
                __w.Write("</td>\n                <td class=\"lock\"><img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1");
                // Info is attribute-encoded because it goes inside the rel attribute value,
                // directly after the fixed "1".
                __w.Write( System.Web.HttpUtility.HtmlAttributeEncode(dataRow["Info"].ToString()));
                __w.Write("\"/></td>\n              </tr>\n              ");
            }
            __w.Write("\n            </tbody>\n        </table>\n    ");
        }

        /// <summary>
        /// Multipart post form stored in changemembersfrm and rendered by __Renderchangemembersfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlchangemembersfrm()
        {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.changemembersfrm = @__ctrl;
            @__ctrl.ID = "changemembersfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderchangemembersfrm));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the member editor for one role: add and clear buttons, a table of current members
        /// and an empty-state message.
        /// </summary>
        private void __Renderchangemembersfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __w.Write("\n        ");
            // Loads the role's members keyed by member id with the display name as value. The "id"
            // request value must be an integer: int.Parse throws ArgumentNullException if it is
            // missing and FormatException if it is not numeric, and either stops rendering.
            Dictionary<int, string> currentRoleMembers = RoleMemberController.GetAllRoleMembers(int.Parse(Request["id"]));
            __w.Write("\n        <a href=\"\" class=\"btn\" id=\"addRoleMembers\">\n            <img alt=\"\" width=\"10\" height=\"10\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/plus.png\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Add group(s)\n        </a>\n        &nbsp;\n        <a href=\"\" class=\"btn\" id=\"addCustomRoleMember\">\n            <img alt=\"\" width=\"10\" height=\"10\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/plus.png\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Add custom user or group\n        </a>\n        &nbsp;\n        <a href=\"\" class=\"btn\" id=\"clearRoleMembers\" ");
            // With zero members the clear button is written hidden.
            if (currentRoleMembers.Count == 0) {
                __w.Write("style=\"display: none;\"");
            }
            __w.Write(">\n            <img width=\"10\" height=\"10\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/red_cross.png\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Clear all groups\n        </a>\n        <br class=\"clear\"/>\n        <br />\n        <table cellspacing=\"0\" cellpadding=\"0\" class=\"configtable\" id=\"roleMembersTable\" ");
            // The table is hidden on zero members and the "No members selected" span is hidden on
            // one or more, so on load exactly one of the two is shown.
            if (currentRoleMembers.Count == 0) {
                __w.Write("style=\"display: none;\"");
            }
            __w.Write(">\n            <thead>\n                <tr>\n                    <th>&nbsp;</th>\n                    <th>Name</th>\n                    <th>&nbsp;</th>\n                </tr>\n            </thead>\n            <tbody>\n                ");
            // Each member row carries its id in data-memberid and its name both as tooltip and as
            // cell text, all HTML-encoded.
            foreach (KeyValuePair<int, string> pair in currentRoleMembers) {
                __w.Write("\n                    <tr data-memberid=\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(pair.Key));
                __w.Write("\">\n                        <td><img align=\"absbottom\" alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/page_white_world.png\" width=\"16\" height=\"16\"/></td>\n                        <td style=\"width: 400px; overflow: hidden; text-overflow: ellipsis;\" title=\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(pair.Value));
                __w.Write("\" class=\"roleMemberName\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(pair.Value));
                __w.Write("</td>\n                        <td><a href=\"#\" class=\"deleteRoleMember\"><img align=\"absbottom\" alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\n                    </tr>\n                ");
            }
            // A hidden row with class dummy always follows the member rows; it has the same cells
            // but no data-memberid and an empty name, so even an empty member set leaves one row
            // in the table body.
            __w.Write("\n                <tr class=\"dummy\" style=\"display: none;\">\n                    <td><img align=\"absbottom\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/page_white_world.png\" width=\"16\" height=\"16\"/></td>\n                    <td style=\"width: 400px; overflow: hidden; text-overflow: ellipsis;\" class=\"roleMemberName\"></td>\n                    <td><a href=\"#\" class=\"deleteRoleMember\"><img align=\"absbottom\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\n                </tr>\n            </tbody>\n        </table>\n        <span id=\"noRoleMembers\" ");
            if (currentRoleMembers.Count > 0) {
                __w.Write("style=\"display: none;\"");
            }
            __w.Write(">No members selected.</span>\n    ");
        }

        /// <summary>
        /// Form1 gets no render delegate, so its fixed literal (a single required text input for a
        /// custom user or group, at most 150 characters) renders through normal child rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1()
        {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\n        <table>\n            <tr>\n                <td><label for=\"customgroup\">Custom user or group:</label></td>\n                <td><input type=\"text\" id=\"customgroup\" name=\"customgroup\" style=\"width: 300px; margin-top: 5px;\" class=\"required\" maxlength=\"150\"/></td>\n            </tr>\n        </table>\n    "));
            return @__ctrl;
        }

        /// <summary>
        /// Leaves Method and Enctype at HtmlForm defaults, unlike the popup forms above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlchangewebsiteaccessfrm()
        {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.changewebsiteaccessfrm = @__ctrl;
            @__ctrl.ID = "changewebsiteaccessfrm";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderchangewebsiteaccessfrm));
            return @__ctrl;
        }

        private void __Renderchangewebsiteaccessfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __w.Write("\n        <div id=\"addRoleMembersWrap\" class=\"dynamicTableWrapper\">\n            ");
            // Runs the WebsiteAccessGroups page with the request's "roleid" value added to its
            // query string as-is, and sends that page's output to the current response.
            this.Server.Execute(LS.General.PathPrefix() + "configuration/WebsiteAccessGroups.aspx?roleid=" + Request["roleid"]);
            __w.Write("\n        </div>\n    ");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(configuration_helpdeskusers_helpdeskusersactions_aspx __ctrl)
        {
            // View state is off for the whole page, so no control state is carried between posts,
            // and event validation is turned off for postbacks from these forms.
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any form is created, so the request culture is set up
            // before the translated strings are rendered later.
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl2;
            @__ctl2 = this.__BuildControlfrmaddteam();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Forms join the page's control collection in the order of these calls, so each form's
            // position there follows this sequence; moving a call moves the form.
            @__parser.AddParsedSubObject(@__ctl2);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl3;
            @__ctl3 = this.__BuildControladdclientfrm();
            @__parser.AddParsedSubObject(@__ctl3);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl4;
            @__ctl4 = this.__BuildControlselectuserfrm();
            @__parser.AddParsedSubObject(@__ctl4);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl5;
            @__ctl5 = this.__BuildControlfrmchangeteams();
            @__parser.AddParsedSubObject(@__ctl5);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl6;
            @__ctl6 = this.__BuildControlfrmaddpermission();
            @__parser.AddParsedSubObject(@__ctl6);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl7;
            @__ctl7 = this.__BuildControlfrmchangepermission();
            @__parser.AddParsedSubObject(@__ctl7);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl8;
            @__ctl8 = this.__BuildControlfrmchangetypes();
            @__parser.AddParsedSubObject(@__ctl8);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl9;
            @__ctl9 = this.__BuildControlcopyfromagentfrm();
            @__parser.AddParsedSubObject(@__ctl9);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl10;
            @__ctl10 = this.__BuildControltransferfromagentfrm();
            @__parser.AddParsedSubObject(@__ctl10);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl11;
            @__ctl11 = this.__BuildControlfrmeditclientdata();
            @__parser.AddParsedSubObject(@__ctl11);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl12;
            @__ctl12 = this.__BuildControlfrmUploadImg();
            @__parser.AddParsedSubObject(@__ctl12);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl13;
            @__ctl13 = this.__BuildControlForm3();
            @__parser.AddParsedSubObject(@__ctl13);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl14;
            @__ctl14 = this.__BuildControloldwebrolesfrm();
            @__parser.AddParsedSubObject(@__ctl14);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl15;
            @__ctl15 = this.__BuildControlchangemembersfrm();
            @__parser.AddParsedSubObject(@__ctl15);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl16;
            @__ctl16 = this.__BuildControlForm1();
            @__parser.AddParsedSubObject(@__ctl16);
            global::System.Web.UI.HtmlControls.HtmlForm @__ctl17;
            @__ctl17 = this.__BuildControlchangewebsiteaccessfrm();
            @__parser.AddParsedSubObject(@__ctl17);
            // The page renders through __Render__control1 rather than default child rendering, so
            // the forms appear wherever that method writes them.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}

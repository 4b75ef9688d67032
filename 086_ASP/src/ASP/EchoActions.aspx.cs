/*
 * Serves the HTML fragments for the echo-group dialogs and panels, choosing one fragment per GET
 * request from the "action" value. FrameworkInitialize builds six hidden-by-default forms as
 * children of the page, then hands all page output to __Render__control1. That method sets
 * no-cache headers, reads the ViewModel and request values, and writes the markup for the chosen
 * action. A form appears only where that method calls its RenderControl. Some form bodies are
 * fixed literal text; others are written by render delegates from ViewModel data at render time.
 * On a postback, or with an unknown action, only the headers are set and no body markup is
 * written.
 */
using System;
using System.Data;
using System.Linq;
using LS;
using LS.Enums;
using LS.Models;
using LS.Models.InfoBlocks;
using LS.Models.LsAgent;
using Ralvorix.FeatureToggles;

namespace ASP
{
    /// <summary>
    /// Page handler whose fields (the six forms) and ViewModel, License and Request members come
    /// from the Scanning_Echo_EchoActions base. The ViewModel must be filled before rendering,
    /// because every render method reads it.
    /// </summary>
    public class scanning_echo_echoactions_aspx : global::Scanning_Echo_EchoActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Builds the form for linking extra scan servers to a group. Its body is produced by
        /// __Renderfrmselectgroupurls when the form renders, so ViewModel.Urls is read then, not
        /// while the tree is built.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmselectgroupurls() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            // The base-class field is assigned before the form is configured, so the AddGroupUrls
            // branch can render it later through that field.
            this.frmselectgroupurls = @__ctrl;
            @__ctrl.ID = "frmselectgroupurls";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

            // With a render delegate set, the form's output comes only from the delegate, not from
            // parsed child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmselectgroupurls));
            return @__ctrl;
        }

        /// <summary>
        /// Writes one checkbox-and-label row per available scan server. The client script in the
        /// AddGroupUrls branch reads these checkboxes through their data-id.
        /// </summary>
        private void __Renderfrmselectgroupurls(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        ");
            // An empty Urls list gives a short italic notice instead of an empty table; the hidden
            // field below is written in both cases.
            if (ViewModel.Urls.Count > 0) {
                @__w.Write("\r\n            <table id=\"addurltogrouptbl\">\r\n                ");
                foreach (ScanServer url in ViewModel.Urls) {
                    @__w.Write("\r\n                    <tr>\r\n                        <td>\r\n                            <input type=\"checkbox\" data-id=\"");
                    // The server name is HTML-encoded everywhere it is written: in data-id, in the
                    // id, in the label's for and title, and in the label text. An id of
                    // "selecturl" plus the name pairs each label with its checkbox.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(url.ServerName));
                    @__w.Write("\" id=\"selecturl");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(url.ServerName));
                    @__w.Write("\"/>\r\n                        </td>\r\n                        <td>\r\n                            <label for=\"selecturl");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(url.ServerName));
                    @__w.Write("\" title=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(url.ServerName));
                    @__w.Write("\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(url.ServerName));
                    @__w.Write("</label>\r\n                        </td>\r\n                    </tr>\r\n                ");
                }
                @__w.Write("\r\n            </table>\r\n            ");
            } else {
                @__w.Write(" \r\n                <span style=\"font-style: italic\">No extra scanservers available.</span>\r\n            ");
            }
            // Posted as "selectedexistingurls". The change handler in the AddGroupUrls script
            // fills it with the comma-joined data-id values of the checked boxes.
            @__w.Write(" \r\n        <input type=\"hidden\" id=\"selectedexistingurls\" name=\"selectedexistingurls\"/>\r\n    ");
        }

        /// <summary>
        /// Builds the delete-asset confirmation form, whose only content is a fixed literal with
        /// the warning text; no view-model data is involved.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmdeleteasset() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            this.frmdeleteasset = @__ctrl;
            @__ctrl.ID = "frmdeleteasset";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

            System.Web.UI.IParserAccessor @__parser = @__ctrl;

            // Added as a parsed child, so it renders through the normal control rendering when
            // frmdeleteasset.RenderControl is called.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n        <table>\r\n            <tr>\r\n                <td colspan=\"2\">\r\n                    This will delete the echo asset.\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    "));
            return @__ctrl;
        }

        /// <summary>
        /// Builds the add-group form. It holds a single text input posted as "echogroupname"; the
        /// "nospecialsigns" class is a client-side hook.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

            System.Web.UI.IParserAccessor @__parser = @__ctrl;

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <label style=\"margin-right: 15px;\">Group name</label>\r\n    <input type=\"text\" name=\"echogroupname\" style=\"width: 250px;\" class=\"nospecialsigns\"/>\r\n"));
            return @__ctrl;
        }

        /// <summary>
        /// Builds the delete confirmation shown when the group has no assets. It has no method or
        /// enctype set, unlike the first three forms.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControldelgrpfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            this.delgrpfrm = @__ctrl;
            @__ctrl.ID = "delgrpfrm";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

            System.Web.UI.IParserAccessor @__parser = @__ctrl;

            // The hidden "newgroupid" is empty here, so a delete of an empty group posts no
            // replacement group. delgrpfrm2 uses the same field name with radio buttons instead.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            Are you sure you want to delete this group?\r\n            <input type=\"hidden\" name=\"newgroupid\" id=\"newgroupid\" value=\"\"/>\r\n        "));
            return @__ctrl;
        }

        /// <summary>
        /// Builds the delete form shown when the group still has assets; its body asks for a
        /// replacement group and is written by __Renderdelgrpfrm2.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControldelgrpfrm2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            this.delgrpfrm2 = @__ctrl;
            @__ctrl.ID = "delgrpfrm2";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderdelgrpfrm2));
            return @__ctrl;
        }

        /// <summary>
        /// Writes one radio row per group other than the one being deleted, all sharing the name
        /// "newgroupid", so exactly one replacement id is posted.
        /// </summary>
        private void __Renderdelgrpfrm2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n            <p style=\"font-style: italic\">Select a replacement group for the LsAgent assets in this group</p>\r\n            <table id=\"othergroupselection\">\r\n                <tbody>\r\n                    ");
            foreach (LsAgentGroup grp in ViewModel.Groups){
                // Excludes the group named by the "groupid" request value. That value must be
                // present and be a valid GUID, or Guid.Parse throws while rendering.
                if (grp.LsAgentGroupID != Guid.Parse(Request["groupid"]))
                {
                    @__w.Write("\r\n                        <tr>\r\n                            <td>\r\n                                <input type=\"radio\" name=\"newgroupid\" id=\"newgrp");
                    // The radio id "newgrp" plus the GUID must match the label's for attribute
                    // below so that clicking the group name selects the radio.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(grp.LsAgentGroupID));
                    @__w.Write("\" value=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(grp.LsAgentGroupID));
                    @__w.Write("\"/>\r\n                            </td>\r\n                            <td>\r\n                                <label for=\"newgrp");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(grp.LsAgentGroupID));
                    @__w.Write("\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(grp.Name));
                    @__w.Write("</label>\r\n                            </td>\r\n                        </tr>\r\n                    ");
                }
            }
            @__w.Write("\r\n                </tbody>\r\n            </table>\r\n        ");
        }

        /// <summary>
        /// Builds the move-assets form, whose body is a target-group select written by
        /// __RenderForm2.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            this.Form2 = @__ctrl;
            @__ctrl.ID = "Form2";

            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm2));
            return @__ctrl;
        }

        /// <summary>
        /// Lists every group except the source group as options of the "targetGroupId" select. When
        /// no other group exists, it writes a notice instead.
        /// </summary>
        private void __RenderForm2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n            ");

            var groupIdString = Request["groupId"];
            // A missing "groupId" falls back to Guid.Empty, so no real group is filtered out and
            // every group is offered as a target. An id that is present but malformed still makes
            // Guid.Parse throw.
            if (groupIdString == null) groupIdString = Guid.Empty.ToString();
            var groupId = Guid.Parse(groupIdString);
            // The filtered list is materialised once so that its Count decides between the select
            // and the notice. For example, with groups A and B and groupId A, the list holds one
            // item and the select shows only B.
            var remainingGroups = ViewModel.Groups.Where(x => x.LsAgentGroupID != groupId).ToList();

            if (remainingGroups.Count > 0)
            {
                @__w.Write("\r\n                <select id=\"targetGroupId\" name=\"targetGroupId\" style=\"width: 200px;\">\r\n                    ");
                foreach (LsAgentGroup grp in remainingGroups){
                    if (groupId != grp.LsAgentGroupID)
                    {
                        @__w.Write("\r\n                                <option value=\"");
                        // The option value is the group's Guid written directly; its string form
                        // contains only hex digits and hyphens.
                        @__w.Write(grp.LsAgentGroupID);
                        @__w.Write("\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(grp.Name));
                        @__w.Write("</option>\r\n                            ");
                    }
                }
                @__w.Write("\r\n                </select>\r\n            ");
            }
            else
            {
                // Removes the dialog's OK button so the move cannot be confirmed when there is
                // nowhere to move the assets.
                @__w.Write("\r\n                <script>\r\n                    $(\"#dialogOK\").remove();\r\n                </script>\r\n                <span>There are no other groups to move these assets to.</span>\r\n            ");
            }
        }

        /// <summary>
        /// Builds the page's control tree once per request: view state is off, culture is set up,
        /// and the six forms are created and added as page children in a fixed order.
        /// </summary>
        private void __BuildControlTree(System.Web.UI.Control @__ctrl) {
            this.EnableViewState = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            System.Web.UI.HtmlControls.HtmlForm __ctrl3;
            System.Web.UI.HtmlControls.HtmlForm __ctrl4;
            System.Web.UI.HtmlControls.HtmlForm __ctrl5;
            System.Web.UI.HtmlControls.HtmlForm __ctrl6;
            System.Web.UI.IParserAccessor @__parser;
            __ctrl1 = this.__BuildControlfrmselectgroupurls();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Each form is attached as a child of the page; its markup still appears only where
            // __Render__control1 renders it explicitly.
            @__parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControlfrmdeleteasset();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControlForm1();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl3);
            __ctrl4 = this.__BuildControldelgrpfrm();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl4);
            __ctrl5 = this.__BuildControldelgrpfrm2();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl5);
            __ctrl6 = this.__BuildControlForm2();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl6);
            // From here on, the page's whole output comes from __Render__control1 instead of the
            // default rendering of the children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Writes the fragment for the requested action. The first if/else-if chain handles
        /// GroupInfo, GroupAssets, AddGroupUrls, DeleteAsset and AddGroup. A second, separate chain
        /// handles DeleteGroup and MoveToGroup. The action strings are all distinct, so at most one
        /// fragment is written.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Disables client and proxy caching so each dialog open fetches fresh data. Expires -1
            // marks the response as already expired.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // Every branch also requires a non-postback request, so posting this page never
            // returns any of these fragments.
            if (!IsPostBack && Request["action"] == "GroupInfo")
            {
                //Group info
                @__w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            makeUrlsSortable();\r\n        });\r\n    </script>\r\n    <div class=\"echoGroupPanel\" data-groupid=\"");
                // The panel carries the group id in data-groupid; the controls below repeat it in
                // their ids and data attributes so client script can tell groups apart.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                @__w.Write("\">\r\n        <div class=\"echoGroupContent\">\r\n                ");
                // The enable/disable toggle and its info box are rendered only for non-default
                // groups, so the default group offers no status control here.
                if (!ViewModel.Group.Default)
                {
                    @__w.Write("\r\n                <div class=\"configBlock\">\r\n                        <div class=\"infoBlock\">\r\n                            <table><tr><td><img src=\"");
                    @__w.Write(General.PathPrefix());
                    @__w.Write("images/lightbulb_new.png\" alt=\"info\"/></td><td d style=\"white-space: normal\">Changing the status of a group will also enable\\disable all LsAgent clients currently in that group.</td></tr></table>\r\n                        </div>\r\n                </div>\r\n                <div  class=\"configBlock\">\r\n                    <label for=\"enableGroup");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                    @__w.Write("\">Enable group status:</label>\r\n                    <input type=\"checkbox\" class=\"enableGroup\" id=\"enableGroup");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                    @__w.Write("\" data-groupid=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                    @__w.Write("\" ");
                    // The checkbox starts checked only when Status equals
                    // LsAgentGroupState.Enabled; any other state renders it unchecked.
                    if (ViewModel.Group.Status == LsAgentGroupState.Enabled)
                    {
                        @__w.Write("checked=\"checked\"");
                    }
                    @__w.Write(">\r\n                </div>\r\n                ");
                }

                // Runs InfoBlock.aspx in-process for the schedule info block, identified by its
                // static InfoBlockId, and its output is written to the response here.
                Server.Execute($"{General.PathPrefix()}InfoBlock.aspx?display=1&id=LsAgentScheduleInfoBlock&type=0&static={StaticInfoBlock.LsAgentSchedule.InfoBlockId}");
                @__w.Write("\r\n                <div class=\"configBlock\" style=\"margin-bottom: 16px;\">\r\n                        <span>Scan Schedule:</span>\r\n                        <select class=\"echoSchedule stylish\" name=\"echoschedule\" data-groupid=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                // Value "0" is the "None selected..." option that stays selected when the group's
                // ScheduleID matches no row.
                @__w.Write("\">\r\n                            <option value=\"0\">None selected...</option>\r\n                            ");
                foreach (DataRow sch in ViewModel.Schedules.Rows)
                {
                    @__w.Write("\r\n                                <option value=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(sch["ScheduleID"]));
                    @__w.Write("\" ");
                    // The DBNull check stops the int cast from throwing on a null ScheduleID. For
                    // example, with the group's ScheduleID 3, only the row whose ScheduleID is 3
                    // gets "selected".
                    if (sch["ScheduleID"] != DBNull.Value && ViewModel.Group.ScheduleID == (int)sch["ScheduleID"])
                    {
                        @__w.Write("selected");
                    }
                    @__w.Write(">\r\n                                ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(sch["ScheduleName"]));
                    @__w.Write("\r\n                                </option>               \r\n                            ");
                }
                @__w.Write("\r\n                        </select>\r\n                        <a class=\"scheduleLink\" href=\"");
                @__w.Write(General.PathPrefix());
                @__w.Write("deployment/deploymentSchedules.aspx\">Adjust schedules</a>\r\n                </div>\n                ");

                Server.Execute($"{General.PathPrefix()}InfoBlock.aspx?display=1&type=0&static={StaticInfoBlock.LsAgentExclusive.InfoBlockId}");
                @__w.Write("\r\n                <div class=\"configBlock\" style=\"margin-bottom: 16px;\">\r\n                    <input type=\"checkbox\" class=\"lsAgentExclusive\" id=\"lsAgentExclusive");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                @__w.Write("\" data-groupid=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                @__w.Write("\" ");
                // IsExclusive is nullable; GetValueOrDefault treats null as false, so the "LsAgent
                // only" box then starts unchecked.
                if (ViewModel.Group.IsExclusive.GetValueOrDefault())
                {
                    @__w.Write("checked=\"checked\"");
                }
                @__w.Write(">\r\n                    <label for=\"lsAgentExclusive");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                @__w.Write("\">LsAgent only</label>\n                </div>\n\n                ");

                // The linked-scanservers editor appears only when Scanservers has more than one
                // row; with a single server there is nothing to choose or reorder.
                if (ViewModel.Scanservers.Rows.Count > 1)
                {
                    @__w.Write("\r\n                    <div class=\"infoBlock\" style=\"margin-top: 10px;\">\r\n                        <table><tr><td><img src=\"");
                    @__w.Write(General.PathPrefix());
                    @__w.Write("images/lightbulb_new.png\" alt=\"info\"/></td><td style=\"white-space: normal\">You can configure which scanning servers LsAgent clients should try sending scanned data to and in which order. Drag the scanning servers up or down to change the order.</td></tr></table>\r\n                    </div>\r\n                    <div>\r\n                        <label for=\"echogroupurl\" style=\"white-space: nowrap;\">\r\n                            Linked Scanservers:\r\n                        </label>\r\n                        <a href=\"#\" id=\"groupurladd\" class=\"groupAction btn\">\r\n                            <img src=\"");
                    @__w.Write(General.PathPrefix());
                    @__w.Write("images/plusbl.png\" width=\"12\" height=\"12\"/>&nbsp;\r\n                            <span>Link Scanserver</span>\r\n                        </a>\r\n                        <ul id=\"groupurls\" style=\" padding: 0px; list-style: none; width: 300px; margin: 5px 0 0 0;\">\r\n                            ");
                    // Each group URL is cast to ScanServer to read its ServerName. List order
                    // matters, because the info text describes it as the order in which servers
                    // are tried.
                    foreach (LsAgentGroupUrl url in ViewModel.Group.Urls)
                    {
                        @__w.Write("\r\n                                <li data-id=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(((ScanServer)url).ServerName));
                        @__w.Write("\" class=\"draggable\" style=\"padding: 2px 0;\">\r\n                                    <img alt=\"drag\" src=\"");
                        @__w.Write(General.PathPrefix());
                        @__w.Write("images/drag.png\" style=\"vertical-align: middle\" width=\"12\" height=\"12\"/>\r\n                                    <span class=\"addgroupurl\" title=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(((ScanServer)url).ServerName));
                        @__w.Write("\" style=\"vertical-align: middle\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(((ScanServer)url).ServerName));
                        @__w.Write("</span>\r\n                                    ");
                        // The first URL in the group's list gets no delete link, so it cannot be
                        // removed here. The comparison is by ServerName, so any entry with the
                        // same name as the first one also lacks the link. Urls[0] is reached only
                        // inside the loop, so an empty list never indexes it.
                        if (((ScanServer)url).ServerName != ((ScanServer)ViewModel.Group.Urls[0]).ServerName)
                        {
                            @__w.Write("<a href=\"#\" class=\"delgroupurl\"><img alt=\"\" width=\"10\" height=\"10\" src=\"");
                            @__w.Write(General.PathPrefix());
                            @__w.Write("images/delete.png\" style=\"vertical-align: middle; margin-top: -1px;\"/></a>");
                        }
                        @__w.Write("\r\n                                </li>\r\n                            ");
                    }
                    // Posted as "selectedgroupurls", after the list of linked servers.
                    @__w.Write("\r\n                        </ul>\r\n                        <input type=\"hidden\" id=\"selectedgroupurls\" name=\"selectedgroupurls\"/>\r\n                </div>\r\n                ");
                }

                // The whole auto-update and version block is rendered only when the group-update
                // feature toggle is on.
                if (FeatureTogglesProvider.IsLsAgentGroupUpdateEnabled)
                {
                    Server.Execute($"{General.PathPrefix()}InfoBlock.aspx?display=1&type=0&static={StaticInfoBlock.LsAgentAutoUpdate.InfoBlockId}");
                    @__w.Write("\r\n                <div class=\"configBlock autoUpdateBlock\">\r\n                    <input type=\"checkbox\" class=\"toggleAutoUpdateInGroup\" id=\"toggleAutoUpdateInGroup");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                    @__w.Write("\" data-groupid=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                    @__w.Write("\" ");
                    // The auto-update checkbox starts checked when the group's AutoUpdate is true.
                    if (ViewModel.Group.AutoUpdate)
                    {
                        @__w.Write("checked=\"checked\"");
                    }
                    @__w.Write(">\r\n                    <label for=\"toggleAutoUpdateInGroup");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                    @__w.Write("\">Enable Auto-Update for Windows clients</label>\r\n                </div>\n                <div class=\"configBlock versionBlock\">\r\n                    <a href=\"https://www.vendor.example/changelog/\" target='_blank' class=\"changeLogLink\">Changelog</a>\r\n                </div>\r\n                <div class=\"configBlock versionBlock\">\r\n                    <span>Min. Windows client version in this group: ");
                    // A null, empty or whitespace MinVersion is shown as "Unknown"; CurrentVersion
                    // below uses the same fallback.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(!String.IsNullOrWhiteSpace(ViewModel.MinVersion) ? ViewModel.MinVersion : "Unknown"));
                    @__w.Write("</span>\r\n                </div>\r\n                <div class=\"configBlock versionBlock\">\r\n                    <span>\r\n                         Version provided by the scan server: ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(!String.IsNullOrWhiteSpace(ViewModel.CurrentVersion) ? ViewModel.CurrentVersion : "Unknown"));
                    @__w.Write("\r\n                    </span>\r\n                </div>\r\n            ");
                }
                @__w.Write("\r\n        </div>\r\n    </div>\r\n");
            }
            else if (!IsPostBack && Request["action"] == "GroupAssets")
            {
                // Group assets
                @__w.Write("\r\n    <div class=\"echoGroupPanel\" data-groupid=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Group.LsAgentGroupID));
                @__w.Write("\">\r\n        ");
                // Only the default group gets the extra default-group info block above its asset
                // list.
                if (ViewModel.Group.Default)
                {
                    Server.Execute($"{General.PathPrefix()}InfoBlock.aspx?display=1&type=0&static={StaticInfoBlock.LsAgentDefaultGroup.InfoBlockId}");
                }
                // Runs EchoAssets.aspx in-process for this group, sorted by column 2 in ascending
                // order. The group id is a Guid, so it needs no URL encoding.
                Server.Execute($"{General.PathPrefix()}Scanning/Echo/EchoAssets.aspx?groupid={ViewModel.Group.LsAgentGroupID}&sort=2&order=ASC");
                @__w.Write("\r\n    </div>\r\n");
            }
            else if (!IsPostBack && Request["action"] == "AddGroupUrls")
            {
                // Add group urls
                @__w.Write("\r\n    <style type=\"text/css\">\r\n        #addurltogrouptbl label {\r\n            width: 210px;\r\n            overflow: hidden;\r\n            text-overflow: ellipsis;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        function featureNotAllowed() {\r\n            ");
                // Writes the body of the client-side featureNotAllowed function. Without feature
                // access it shows a warning alert and returns nothing; with access it just returns
                // true.
                if (!License.HasAccessToFeatures())
                {
                    @__w.Write("\r\n            CustomAlert(\"This feature is disabled for your license type.\", \"Warning\", \"warning\");\r\n            ");
                }
                else
                {
                    @__w.Write(" return true; ");
                }
                // The handler is unbound before it is bound again, so loading this fragment
                // several times leaves one change handler. That handler joins the data-id values
                // of the checked boxes with commas, for example "srv1,srv2", into
                // #selectedexistingurls.
                @__w.Write("\r\n        }\r\n\r\n        $(document).off('change', '#addurltogrouptbl input');\r\n        $(document).on('change', '#addurltogrouptbl input', function () {\r\n            var selected = '';\r\n            $('#addurltogrouptbl input:checked').each(function () {\r\n                if (selected != '') selected += ',';\r\n                selected += $(this).attr('data-id');\r\n                $('#selectedexistingurls').val(selected);\r\n            });\r\n        });\r\n    </script>\r\n    ");
                frmselectgroupurls.RenderControl(@__w);
                @__w.Write("\r\n");
            }
            else if (!IsPostBack && Request["action"] == "DeleteAsset")
            {
                // Delete asset
                frmdeleteasset.RenderControl(@__w);
                @__w.Write("\r\n");
            }
            else if (!IsPostBack && Request["action"] == "AddGroup")
            {
                //add echo group
                Form1.RenderControl(@__w);
                @__w.Write("\r\n");
            }

            // This second chain starts a new if, not an else-if, but its actions differ from all
            // those above, so it never adds output to a branch already written.
            if (!IsPostBack && Request["action"] == "DeleteGroup")
            {
                //delete echo group
                if (ViewModel.GroupAssets.Count == 0)
                {
                    @__w.Write("\r\n        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $('#dialogOK span').html('Yes');\r\n                $('#dialogCancel span').html('No');\r\n            });\r\n        </script>\r\n        ");
                    delgrpfrm.RenderControl(@__w);
                    @__w.Write("\r\n    ");
                }
                else
                {
                    // Pre-checks the first radio in the replacement list so that a delete always
                    // posts some newgroupid, provided at least one other group exists.
                    @__w.Write("\r\n        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $('#othergroupselection tbody tr:first-child input').prop('checked', true);\r\n            });\r\n        </script>\r\n        ");
                    delgrpfrm2.RenderControl(@__w);
                    @__w.Write("\r\n    ");
                }
            }
            else if (!IsPostBack && Request["action"] == "MoveToGroup" && License.HasAccessToFeatures())
            {
                //move assets to group
                Form2.RenderControl(@__w);
                @__w.Write("\r\n");
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // Turns on request validation for the request collections, so any later read of a
            // value with markup-like content throws instead of returning it.
            this.Request.ValidateInput();
        }
    }
}

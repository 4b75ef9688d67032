/*
 * Renders the inner HTML of several popup forms on a helpdesk actions page: choosing a new ticket
 * type, choosing a new priority, renaming a custom ticket filter, and picking an asset to attach
 * to a ticket. Each builder method creates an HtmlForm, stores it in the matching field and
 * registers a render delegate, so the form's body comes from the paired render method writing
 * straight to the HtmlTextWriter. The render methods read query values from Request (tid, fid,
 * aid, cid), run parameterized queries and consult the current user's agent teams and permissions
 * to choose which rows and options to write. Selection lists are written as dd elements carrying
 * ids in data attributes, beside hidden inputs (typeid, priority, agentid) that are written with
 * no value.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the ticket-type picker. A first query decides whether the current agent belongs
        /// to a team with webroleid 2, limited to the ticket's own teams when tid is given. Any
        /// such row makes tt non-empty, which shortens the list and shows and pre-checks every
        /// option checkbox whatever the user's permissions. Next the enabled ticket types are
        /// listed in display-name order, and the ticket's current type, looked up from tid, is
        /// highlighted.
        /// </summary>
        private void __Renderfrmchangetypes(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
            // The SQL text depends on whether tid is present. Without tid it is "SELECT webroleid
            // FROM htblagentteam WHERE webroleid = 2 AND agentid = @agentId". With tid, an INNER
            // JOIN to htblticketteam on teamid is added, plus "AND htblticketteam.ticketid =
            // @ticketId". The @ticketId parameter is passed in both cases, as "0" when tid is
            // missing, even though the SQL then does not refer to it.
            System.Data.DataTable tt = LS.DB.ExecuteDataset((("SELECT webroleid FROM htblagentteam " + ((Request["tid"] == null) ? "" : "INNER JOIN htblticketteam ON htblticketteam.teamid = htblagentteam.teamid ")) 
                            + ("WHERE webroleid = 2 AND agentid = @agentId" + ((Request["tid"] == null) ? "" : " AND htblticketteam.ticketid = @ticketId"))), 
                    new System.Data.IDbDataParameter[] {
                        LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId),
                        LS.DB.NewDBParameter("@ticketId", (Request["tid"] ?? "0"))});
            // Ticket types come from the controller's cloned cache, keyed by TicketTypeID, so the
            // reordering below works on this copy.
            System.Collections.Generic.Dictionary<int, LS.Models.Helpdesk.TicketType> ttypes = LS.Controllers.Helpdesk.TicketTypeController.GetClonedCachedTicketTypes();


            // Sorts by the name the user sees: the NameTranslations entry for the current language
            // when that key exists, otherwise Name. ToDictionary then rebuilds the dictionary with
            // the same keys and values from the sorted sequence. A duplicate key cannot occur
            // because the keys come from a dictionary.
            ttypes = ttypes.OrderBy(p => ((p.Value.NameTranslations.ContainsKey(LS.User.Current().Lang) ? p.Value.NameTranslations[LS.User.Current().Lang] : p.Value.Name))).ToDictionary(x => x.Key, x => x.Value);
            
            __w.Write("\n<p style=\"margin-top: -10px; margin-bottom: 5px; font-weight: bold;\">");
            __w.Write(LS.Tr.Do("Select new ticket type", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write(":</p>\n");
            // selTid stays 0 when tid is absent. It also stays 0 when the lookup fails, because
            // any exception from the query, from calling ToString on a null result or from
            // int.Parse is swallowed by the empty catch. The form still renders in that case, with
            // no type highlighted unless a type has id 0.
            int selTid = 0;
 if (Request["tid"] != null) {
                try {
                    selTid = int.Parse(LS.DB.ExecuteScalar("SELECT tickettypeid FROM htblticket WHERE ticketid =  @p1", LS.DB.NewDBParameter("@p1", Request["tid"])).ToString());
                } catch {
                }
            }
            __w.Write("\n<dl id=\"ttype\" style=\"overflow-y: auto; max-height: ");
            // List height is 315px when tt has rows and 365px otherwise.
            __w.Write(((tt.Rows.Count > 0) ? 315 : 365));
            __w.Write("px;\">\n    ");
// Iterates ttypes.Values after the sort above. Types whose Enabled flag is false are skipped
// entirely. If the ticket's current type is disabled, no entry gets the selected class.
foreach (LS.Models.Helpdesk.TicketType ticketType in ttypes.Values) {
if (ticketType.Enabled) {
            __w.Write("\n            <dd ");
// Marks the ticket's current type with the selectedteam class; the comparison is against the id
// read from htblticket.
if (ticketType.TicketTypeID == selTid) {
            __w.Write("class=\"selectedteam\"");
}
            __w.Write(" data-tid=\"");
            // The data-tid attribute carries the ticket type id; it is HtmlEncoded like every
            // database value written into this markup.
            __w.Write( HttpUtility.HtmlEncode( ticketType.TicketTypeID) );
            __w.Write("\" style=\"margin-bottom: 4px; cursor: pointer; padding: 3px;\">\n            <img alt=\"\" src=\"");
            // The icon URL is the path prefix plus "helpdesk/icons/" plus the encoded Icon value.
            // For example, an Icon of "bug.png" gives the prefix followed by
            // "helpdesk/icons/bug.png".
            __w.Write( LS.General.PathPrefix()+"helpdesk/icons/"+ HttpUtility.HtmlEncode( ticketType.Icon) );
            __w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;");
            // The label uses GetNameTranslation for the user's language with its first letter
            // uppercased by UCaseFirst, then HtmlEncoded.
            __w.Write( HttpUtility.HtmlEncode( LS.Strings.UCaseFirst(ticketType.GetNameTranslation(LS.User.Current().Lang))) );
            __w.Write("\n            </dd>\n        ");
}
}
            // Three option rows follow. Each row is hidden exactly when tt is empty and the user
            // lacks the row's permission, and its checkbox is pre-checked under the opposite
            // condition. A visible row therefore always starts checked, and a hidden row always
            // starts unchecked.
            __w.Write("\n</dl>\n<br />\n<table style=\"margin-top: -15px;\">\n    <tr ");
// The team adjustment row is controlled by the ChangeTicketType_InProgress_Or_Completed
// permission, or by tt having rows.
if (((tt.Rows.Count == 0)) 
                        && (!LS.User.Current().IsInRole(LS.Enums.Permission.ChangeTicketType_InProgress_Or_Completed))) {
            __w.Write("style=\"display: none;\"");
}
            __w.Write(">\n        <td>\n            <label>\n                <input type=\"checkbox\" ");
if (((tt.Rows.Count > 0)) 
                            || (LS.User.Current().IsInRole(LS.Enums.Permission.ChangeTicketType_InProgress_Or_Completed))) {
            __w.Write("checked=\"checked\" ");
}
            __w.Write(" id=\"adjustteam\"\n                    name=\"adjustteam\" />");
            __w.Write(LS.Tr.Do("Adjust agent team accordingly", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write("</label>\n        </td>\n    </tr>\n    <tr ");
// The Recalculate SLA row uses the RecalculateSLA_ChangeSlaAndDates permission together with the
// tt row count.
if (((tt.Rows.Count == 0)) 
                        && (!LS.User.Current().IsInRole(LS.Enums.Permission.RecalculateSLA_ChangeSlaAndDates))) {
            __w.Write("style=\"display: none;\"");
}
            __w.Write(">\n        <td>\n            <label>\n                <input type=\"checkbox\" ");
if (((tt.Rows.Count > 0)) 
                            || (LS.User.Current().IsInRole(LS.Enums.Permission.RecalculateSLA_ChangeSlaAndDates))) {
            __w.Write("checked=\"checked\" ");
}
            __w.Write(" id=\"recalculatesla\"\n                    name=\"recalculatesla\" />");
            __w.Write(LS.Tr.Do("Recalculate SLA", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write("</label>\n        </td>\n    </tr>\n    <tr ");
// The "use now as start date" row depends on the same RecalculateSLA_ChangeSlaAndDates permission
// as the SLA row, so the two rows always appear and start checked together.
if (((tt.Rows.Count == 0)) 
                        && (!LS.User.Current().IsInRole(LS.Enums.Permission.RecalculateSLA_ChangeSlaAndDates))) {
            __w.Write("style=\"display: none;\"");
}
            __w.Write(">\n        <td>\n            <label>\n                <input type=\"checkbox\" ");
// Uses the same inputs as the hide test above it, so the nowdate checkbox starts checked exactly
// when its row is visible.
if (((tt.Rows.Count > 0)) 
                            | (LS.User.Current().IsInRole(LS.Enums.Permission.RecalculateSLA_ChangeSlaAndDates))) {
            __w.Write("checked=\"checked\" ");
}
            __w.Write(" id=\"nowdate\"\n                    name=\"nowdate\" />");
            __w.Write(LS.Tr.Do("Use now as start date", LS.Tr.TranslationEncoding.HtmlEncode));
            // The hidden typeid input is written with no value; the form posts it under the name
            // typeid along with the three checkboxes.
            __w.Write("</label>\n        </td>\n    </tr>\n</table>\n<input type=\"hidden\" id=\"typeid\" name=\"typeid\" />" +
                    "\n");
        }
        
        /// <summary>
        /// Creates the priority popup form as a posting multipart form with class frmConfigPopup.
        /// It assigns the form to the frmchangepriorities field before returning it, so the field
        /// and the returned control are the same instance. The form's contents are produced by
        /// __Renderfrmchangepriorities through the render delegate rather than by child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangepriorities() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            frmchangepriorities = __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            __ctrl.ID = "frmchangepriorities";
            __ctrl.Method = "post";
            __ctrl.Enctype = "multipart/form-data";
            __ctrl.Attributes["class"] = "frmConfigPopup";
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangepriorities));
            return __ctrl;
        }
        
        /// <summary>
        /// Writes the priority picker. Unlike the ticket-type form, the team query here is not
        /// limited to the ticket: any team membership of the current agent with webroleid 2 is
        /// enough to show and pre-check the SLA options. The ticket's current priority is read from
        /// htblticket by tid and highlighted in the list.
        /// </summary>
        private void __Renderfrmchangepriorities(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
            System.Data.DataTable dt = LS.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam WHERE webroleid = 2 AND agentid = @agentId", 
                    new System.Data.IDbDataParameter[] {
                        LS.DB.NewDBParameter("@agentId", LS.User.Current().AgentId)});
            
            __w.Write("\n<p style=\"margin-top: -10px; margin-bottom: 5px; font-weight: bold;\">");
            __w.Write(LS.Tr.Do("Select new ticket priority", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write(":</p>\n");

            // selPrio follows the same pattern as selTid: it stays 0 when tid is missing or when
            // the lookup or parse throws, since the catch is empty.
            int selPrio = 0;
 if (Request["tid"] != null) {
                try {
                    selPrio = int.Parse(LS.DB.ExecuteScalar("SELECT priority FROM htblticket WHERE ticketid = @p1", LS.DB.NewDBParameter("@p1", Request["tid"])).ToString());
                } catch {
                }
            }
            // The list height is fixed at 310px here, whatever the team query returns.
            __w.Write("\n<dl id=\"ttype\" style=\"overflow-y: auto; max-height: 310px;\">\n    ");
// Every cached priority is listed in the order its Values are enumerated; there is no Enabled
// filter and no sort here, unlike the ticket types.
foreach (LS.Models.Helpdesk.Priority p in LS.Controllers.Helpdesk.PriorityController.GetClonedCachedPriorities().Values) {
            __w.Write("\n        <dd data-tid=\"");
            // data-tid holds the PriorityID, so the priority entries carry their ids in the same
            // attribute name the ticket-type entries use.
            __w.Write( HttpUtility.HtmlEncode( p.PriorityID) );
            __w.Write("\" style=\"margin-bottom: 4px; cursor: pointer; color: ");
            // Each entry's text color comes from the priority's Color value, HtmlEncoded and
            // written into the inline style.
            __w.Write( HttpUtility.HtmlEncode( p.Color) );
            __w.Write(";\" ");
if (selPrio == p.PriorityID) {
            __w.Write("class=\"selectedteam\"");
}
            __w.Write(">\n            <span>");
            __w.Write( HttpUtility.HtmlEncode( LS.Strings.UCaseFirst(p.GetNameTranslation(LS.User.Current().Lang))) );
            __w.Write("</span>\n        </dd>\n    ");
}
            // Here the whole options table is hidden through its own style attribute, rather than
            // row by row, when dt is empty and the user lacks RecalculateSLA_ChangeSlaAndDates.
            __w.Write("\n</dl>\n<br />\n<table style=\"margin-top: -15px; ");
if (((dt.Rows.Count == 0)) 
                        && (!LS.User.Current().IsInRole(LS.Enums.Permission.RecalculateSLA_ChangeSlaAndDates))) {
            __w.Write("display: none;");
}
            __w.Write("\">\n    <tr>\n        <td>\n            <input type=\"checkbox\" ");
// Both checkboxes in this table share one condition, the complement of the hide test, so whenever
// the table is visible both start checked.
if (((dt.Rows.Count > 0)) 
                            || (LS.User.Current().IsInRole(LS.Enums.Permission.RecalculateSLA_ChangeSlaAndDates))) {
            __w.Write(" checked=\"checked\" ");
}
            __w.Write(" id=\"recalculatesla\"\n                name=\"recalculatesla\" />\n        </td>\n        " +
                    "<td>\n            <label for=\"recalculatesla\">\n                ");
            __w.Write(LS.Tr.Do("Recalculate SLA", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write("</label>\n        </td>\n    </tr>\n    <tr>\n        <td>\n            <input type=\"ch" +
                    "eckbox\" ");
if (((dt.Rows.Count > 0)) 
                            || (LS.User.Current().IsInRole(LS.Enums.Permission.RecalculateSLA_ChangeSlaAndDates))) {
            __w.Write("checked=\"checked\" ");
}
            __w.Write(" id=\"nowdate\"\n                name=\"nowdate\" />\n        </td>\n        <td" +
                    ">\n            <label for=\"nowdate\">\n                ");
            __w.Write(LS.Tr.Do("Use now as start date", LS.Tr.TranslationEncoding.HtmlEncode));
            // The hidden priority input is written empty and posted under the name priority.
            __w.Write("</label>\n        </td>\n    </tr>\n</table>\n<input type=\"hidden\" id=\"priority\" nam" +
                    "e=\"priority\" />\n");
        }
        
        /// <summary>
        /// Builds the rename-filter popup as a posting multipart form and stores it in
        /// frmrenamefilter. Its body is written by __Renderfrmrenamefilter through the render
        /// delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmrenamefilter() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            frmrenamefilter = __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            __ctrl.ID = "frmrenamefilter";
            __ctrl.Method = "post";
            __ctrl.Enctype = "multipart/form-data";
            __ctrl.Attributes["class"] = "frmConfigPopup";
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmrenamefilter));
            return __ctrl;
        }
        
        /// <summary>
        /// Writes the rename prompt for the filter whose id is in the fid query value. It shows the
        /// stored title as the old title, followed by a text input named newtitle for the
        /// replacement.
        /// </summary>
        private void __Renderfrmrenamefilter(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n<p>\n    ");
            __w.Write(LS.Tr.Do("This appears to be already a filter. Do you want to rename it?", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write("</p>\n");
            // The title is looked up in htblcustomticketfilters by filterid, passing fid as a
            // parameter.
            System.Data.DataTable dt = LS.DB.ExecuteDataset("SELECT title FROM htblcustomticketfilters WHERE filterid = @p1", LS.DB.NewDBParameter("@p1", Request["fid"]));
            __w.Write("\n<table>\n    <tr>\n        <td>\n            <label>\n                ");
            __w.Write(LS.Tr.Do("Old title", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write(":</label>\n        </td>\n        <td>\n            ");
            // Reads the first column of the first row, so the method expects the query to have
            // returned a row for fid. The title is HtmlEncoded before it is shown.
            __w.Write( HttpUtility.HtmlEncode( dt.Rows[0][0]) );
            __w.Write("\n        </td>\n    </tr>\n    <tr>\n        <td>\n            <label for=\"newtitle" +
                    "\">\n                ");
            __w.Write(LS.Tr.Do("New title", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write(":</label>\n        </td>\n        <td>\n            <input id=\"newtitle\" name=\"ne" +
                    "wtitle\" style=\"width: 309px;\" class=\"required nospecialsigns\"/>\n        </td>" +
                    "\n    </tr>\n</table>\n");
        }
        
        /// <summary>
        /// Builds the asset popup form with class frmConfigPopup and a fixed width of 440px, and
        /// stores it in addassetfrm. Unlike the other builders shown, it sets neither Method nor
        /// Enctype. Its body comes from __Renderaddassetfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdassetfrm() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            addassetfrm = __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            __ctrl.ID = "addassetfrm";
            __ctrl.Attributes["class"] = "frmConfigPopup";
            __ctrl.Attributes["style"] = "width: 440px;";
            
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddassetfrm));
            return __ctrl;
        }
        
        /// <summary>
        /// Writes the asset picker for ticket tid and user cid. Up to three panels are written:
        /// assets related to the user, assets the user has logged on to, and an "all assets" panel
        /// whose list and totals are written empty. The tab bar and the first two panels appear
        /// only when at least one of those lists has rows. The all-assets panel is visible only
        /// when both lists are empty.
        /// </summary>
        private void __Renderaddassetfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
            // For agents, this fetches up to 200 distinct assets linked to user cid through
            // tblAssetUserRelations, with each relation's ReverseName and icon. Assets already
            // attached to ticket tid are excluded. When cid is missing, "-1" is passed as the user
            // id. Non-agents get an empty DataTable, so for them the user-related tab and panel
            // never render.
            System.Data.DataTable userWithAssets = (LS.User.Current().IsAgent() ? LS.DB.ExecuteDataset(@"SELECT DISTINCT TOP 200 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon, tblAssets.Domain,
                                                    tsysAssetRelationTypes.ReverseName, tsysAssetRelationTypes.RelationTypeIcon10 AS ricon FROM tblAssetUserRelations INNER JOIN
                                                    tsysAssetRelationTypes ON tblAssetUserRelations.Type = tsysAssetRelationTypes.RelationTypeID INNER JOIN
                                                    tblAssets ON tblAssetUserRelations.AssetID = tblAssets.AssetID INNER JOIN
                                                    htblusers ON tblAssetUserRelations.Username = htblusers.username AND tblAssetUserRelations.Userdomain = htblusers.userdomain INNER JOIN
                                                    tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE htblusers.userid = @userId AND tblAssets.AssetID NOT IN (SELECT assetid FROM htblticketasset WHERE ticketid = @tid)", 
                        LS.DB.NewDBParameter("@userId", (Request["cid"] ?? "-1")), 
                        LS.DB.NewDBParameter("@tid", Request["tid"])) : new System.Data.DataTable());
            // For agents, this fetches up to 200 assets that user cid has logged on to, from
            // tblCPlogoninfo matched on domain and username, excluding assets already on ticket
            // tid, ordered by AssetName. A missing cid becomes "-5". The selected columns, in
            // order, are AssetID, Domain, AssetName and icon, which matches the aid query below.
            System.Data.DataTable loggedOnAssets = (LS.User.Current().IsAgent() ? LS.DB.ExecuteDataset(@"SELECT DISTINCT TOP 200 tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM
                                                                            (SELECT DISTINCT tblCPlogoninfo.AssetID FROM tblCPlogoninfo
                                                                            INNER JOIN htblusers ON htblusers.userdomain = tblCPlogoninfo.Domain AND htblusers.username = tblCPlogoninfo.Username
                                                                            WHERE htblusers.userid = @userId) aaa
                                                                            INNER JOIN tblAssets ON tblAssets.AssetID = aaa.AssetID
                                                                            LEFT OUTER JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode  
                                                                            INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.AssetType
                                                                            WHERE tblAssets.AssetID NOT IN (SELECT assetid FROM htblticketasset WHERE ticketid = @tid)                                                                      
                                                                            GROUP BY tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10
                                                                            ORDER BY tblAssets.AssetName ASC", 
                        LS.DB.NewDBParameter("@userId", (Request["cid"] ?? "-5")), 
                        LS.DB.NewDBParameter("@tid", Request["tid"])) : new System.Data.DataTable());


            // An aid value preselects one asset. It is loaded only if it exists and is not already
            // attached to ticket tid; otherwise dtAg is empty and the lists are left unchanged.
            if ((Request["aid"] != null)) {
                
                System.Data.DataTable dtAg = LS.DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM tblAssets 
                                            INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.AssetType
                                            WHERE tblAssets.AssetID = @p1 AND tblAssets.AssetID NOT IN (SELECT assetid FROM htblticketasset WHERE ticketid = @tid)", 
                        LS.DB.NewDBParameter("@p1", Request["aid"]), 
                        LS.DB.NewDBParameter("@tid", Request["tid"]));
                
                
                // If the aid asset qualified, agents get it merged into the logged-on list, while
                // non-agents get a list containing only that asset.
                if ((0 < dtAg.Rows.Count)) {
                    if (LS.User.Current().IsAgent()) {
                        System.Data.DataRow dr = loggedOnAssets.NewRow();
                        // The row is filled by copying the aid row's ItemArray, which works
                        // because dtAg selects the same four columns in the same order as
                        // loggedOnAssets.
                        dr.ItemArray = dtAg.Rows[0].ItemArray.Clone() as object[];
                        loggedOnAssets.Rows.InsertAt(dr, 0);
                        // Removes duplicates by AssetID, keeping the first occurrence; GroupBy
                        // yields its groups in the order their keys first appear. For example,
                        // logged-on rows [5, 9] with aid 9 become [9, 5, 9] after the insert, then
                        // [9, 5]. So the aid asset ends up first and is listed once. The source is
                        // never empty here because a row was just inserted, and AssetID is read as
                        // int.
                        loggedOnAssets = loggedOnAssets.AsEnumerable().GroupBy(r => r.Field<int>("AssetID")).Select(g => g.First()).CopyToDataTable();
                    } else {
                        // Non-agents start with two empty tables, so the aid asset alone becomes
                        // their logged-on list and that tab shows as selected.
                        loggedOnAssets = dtAg;
                    }
                }
            }
            // The tab bar and both asset panels are written only when at least one of the two
            // lists has rows.
            if (((0 < userWithAssets.Rows.Count) 
                        || (0 < loggedOnAssets.Rows.Count))) {
                
                __w.Write("\n    <div class=\"scanningblock\" style=\"width:100%; padding: 0px;\">\n        <div id=\"SelectSe" +
                        "rverTab\" style=\"margin-left: -9px; margin-top: 0px;width:100%\">\n            <div c" +
                        "lass=\"menubar\" style=\"margin-left: 6px; position: relative;\">\n                <div " +
                        "id=\"menuheader\">\n                    <div>\n                        <div id=\"sele" +
                        "ctserverd\" style=\"float: left;\">\n                            <div style=\"width: 2p" +
                        "x; float: left;\">\n                            </div>\n\n                            ");
// When user-related assets exist, their tab is written first and always as the selected tab, using
// the white images tablw, tabbackw and tabrw with a white bottom border.
if ((0 < userWithAssets.Rows.Count)) {
                    __w.Write("\n                                <div style=\"float: left; margin-bottom: 2px;\" id=\"" +
                            "userrelatedassets\" class=\"selectedtab\">\n                                    <d" +
                            "iv style=\"float: left; margin-left: 4px;\">\n                                       " +
                            " <img src=\"");
                    __w.Write( LS.General.PathPrefix() );
                    __w.Write(@"images/tablw.png"" style=""border-bottom: 1px solid #FFFFFF;"" height=""21""
                                            width=""3""></div>
                                    <div style=""float: left; height: 18px; background-image: url(");
                    __w.Write( LS.General.PathPrefix() );
                    __w.Write(@"images/tabbackw.png);
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;"">
                                        <a href=""#""><img src=""");
                    __w.Write( LS.General.PathPrefix() );
                    __w.Write("images/assetuserrelation.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
                    __w.Write(LS.Tr.Do("User related assets", LS.Tr.TranslationEncoding.HtmlEncode));
                    __w.Write("</a>\n                                    </div>\n                                    <div" +
                            " style=\"float: left;\">\n                                        <img src=\"");
                    __w.Write( LS.General.PathPrefix() );
                    __w.Write(@"images/tabrw.png"" style=""border-bottom: 1px solid #FFFFFF;""></div>
                                </div>
                            ");
}
// The logged-on tab is written only when that list has rows.
if ((0 < loggedOnAssets.Rows.Count)) {
                    __w.Write("\n                                <div style=\"float: left; margin-bottom: 2px;\" id=\"" +
                            "loggedonassets\" class=\"");
                    // The logged-on tab is selected only when there are no user-related assets, so
                    // exactly one tab is written as selected whenever the tab bar is shown.
                    __w.Write( ((userWithAssets.Rows.Count == 0) ? "selectedtab" : "unselectedtab") );
                    __w.Write("\">\n                                    ");
// The selected branch uses the white tab images with a #FFFFFF border; the else branch uses tabl,
// tabback and tabr with a #cccccc border. Apart from that the two branches write the same tab
// content.
if ((userWithAssets.Rows.Count == 0)) {
                        __w.Write("\n                                            <div style=\"float: left; margin" +
                                "-left: 4px;\">\n                                                <img src=\"");
                        __w.Write( LS.General.PathPrefix() );
                        __w.Write(@"images/tablw.png"" style=""border-bottom: 1px solid #FFFFFF;"" height=""21""
                                                    width=""3""></div>
                                            <div style=""float: left; height: 18px; background-image: url(");
                        __w.Write( LS.General.PathPrefix() );
                        __w.Write(@"images/tabbackw.png);
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;"">
                                                <a href=""#""><img src=""");
                        __w.Write( LS.General.PathPrefix() );
                        __w.Write("images/status_online.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;" +
                                "");
                        __w.Write(LS.Tr.Do("User logged on assets", LS.Tr.TranslationEncoding.HtmlEncode));
                        __w.Write("</a>\n                                            </div>\n                  " +
                                "                          <div style=\"float: left;\">\n                       " +
                                "                         <img src=\"");
                        __w.Write( LS.General.PathPrefix() );
                        __w.Write(@"images/tabrw.png"" style=""border-bottom: 1px solid #FFFFFF;""></div>
                                    ");
} else {
                        __w.Write("\n                                        <div style=\"float: left; margin-left" +
                                ": 4px;\">\n                                            <img src=\"");
                        __w.Write( LS.General.PathPrefix() );
                        __w.Write(@"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21""
                                                width=""3""></div>
                                        <div style=""float: left; height: 18px; background-image: url(");
                        __w.Write( LS.General.PathPrefix() );
                        __w.Write(@"images/tabback.png);
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                              border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                                            <a href=""#""><img src=""");
                        __w.Write( LS.General.PathPrefix() );
                        __w.Write("images/status_online.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;" +
                                "");
                        __w.Write(LS.Tr.Do("User logged on assets", LS.Tr.TranslationEncoding.HtmlEncode));
                        __w.Write("</a>\n                                        </div>\n                       " +
                                "                 <div style=\"float: left;\">\n                                " +
                                "            <img src=\"");
                        __w.Write( LS.General.PathPrefix() );
                        __w.Write(@"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;""></div> 
                                    ");
}
                    __w.Write("\n                                </div>\n                            ");
}
                // The All assets tab is always written as unselected inside the tab bar. When
                // there is no tab bar at all, its panel below is the only one visible.
                __w.Write("\n\n                            <div style=\"float: left; margin-bottom: 2px;\" id=\"a" +
                        "llassets\" class=\"unselectedtab\">\n                                <div style=\"fl" +
                        "oat: left; margin-left: 4px;\">\n                                    <img src=\"");
                __w.Write( LS.General.PathPrefix() );
                __w.Write(@"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21""
                                        width=""3""></div>
                                <div style=""float: left; height: 18px; background-image: url(");
                __w.Write( LS.General.PathPrefix() );
                __w.Write(@"images/tabback.png);
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                  border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                                    <a href=""#""><img src=""");
                __w.Write( LS.General.PathPrefix() );
                __w.Write("images/block.png\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;");
                __w.Write(LS.Tr.Do("All assets", LS.Tr.TranslationEncoding.HtmlEncode));
                __w.Write(@"</a>
                                </div>
                                <div style=""float: left;"">
                                    <img src=""");
                __w.Write( LS.General.PathPrefix() );
                __w.Write(@"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;""></div>
                            </div>

                        </div>
                    </div>
                    <div class=""clearall"">
                    </div>
                </div>
            </div>
        </div>
    </div>
    <br />
    <div id=""allloggedonassets"" style=""width: 440px; float: left;");
// The logged-on panel is hidden when it has no rows, and also when user-related assets exist,
// because that panel is the one shown first. Example: 3 user assets and 4 logged-on assets leaves
// this panel hidden behind its tab.
if (((0 == loggedOnAssets.Rows.Count) 
                                    || (0 < userWithAssets.Rows.Count))) {
                    __w.Write("display: none;");
}
                __w.Write("\">\n        <div style=\"height: 45px; margin-top: 35px; margin-left: 3px;\">\n   " +
                        "         <input id=\"loggedonassetfilter\" type=\"text\" style=\"width: 430px\" />\n " +
                        "       </div>\n        <dl id=\"selectloggedon\">\n            ");
// Each entry carries its asset id in data-aid. The popup class and rel attribute with the same id
// are added only for users with the AccessTools_AssetSoftware_AssetHardware permission.
foreach (System.Data.DataRow dr in loggedOnAssets.Rows) {
                    __w.Write("\n                <dd ");
if (LS.User.Current().IsInRole(LS.Enums.Permission.AccessTools_AssetSoftware_AssetHardware)) {
                        __w.Write("class=\"popup\" rel=\"");
                        __w.Write( HttpUtility.HtmlEncode( dr["AssetID"]) );
                        __w.Write("\"");
}
                    __w.Write(" data-aid=\"");
                    __w.Write( HttpUtility.HtmlEncode( dr["AssetID"]) );
                    __w.Write("\"><img src=\"");
                    __w.Write( LS.General.PathPrefix());
                    __w.Write("images/");
                    // The icon file name is read from the query's icon column (AssetTypeIcon10)
                    // and placed under the images folder.
                    __w.Write( HttpUtility.HtmlEncode( dr["icon"]) );
                    __w.Write("\" alt=\"\" class=\"picbox\" width=\"10\" height=\"10\"/>&nbsp;\n                " +
                            "    <span style=\"margin-top: 15px;\">");
                    __w.Write( HttpUtility.HtmlEncode( dr["AssetName"]) );
                    __w.Write("</span><span style=\"margin-top: 15px; color: grey;\">(");
                    __w.Write( HttpUtility.HtmlEncode( dr["Domain"]) );
                    __w.Write(")</span>\n                </dd>\n            ");
}
                __w.Write("\n        </dl>\n    </div>\n    <div id=\"alluserassets\" style=\"width: 440px; " +
                        "float: left;");
// The user-related panel is visible whenever it has rows, matching the selected tab above.
if ((0 == userWithAssets.Rows.Count)) {
                    __w.Write("display: none;");
}
                __w.Write("\">\n        <div style=\"height: 45px; margin-top: 35px; margin-left: 3px;\">\n   " +
                        "         <input id=\"userassetfilter\" type=\"text\" style=\"width: 430px\" />\n      " +
                        "  </div>\n        <dl id=\"selectuserasset\">\n            ");
foreach (System.Data.DataRow dr in userWithAssets.Rows) {
                    __w.Write("\n                <dd ");
// The same permission check as in the logged-on list adds popup and rel to each entry.
if (LS.User.Current().IsInRole(LS.Enums.Permission.AccessTools_AssetSoftware_AssetHardware)) {
                        __w.Write("class=\"popup\" rel=\"");
                        __w.Write( HttpUtility.HtmlEncode( dr["AssetID"]) );
                        __w.Write("\"");
}
                    __w.Write(" data-aid=\"");
                    __w.Write( HttpUtility.HtmlEncode( dr["AssetID"]) );
                    __w.Write("\">\n                    <img src=\"");
                    __w.Write( LS.General.PathPrefix() );
                    __w.Write("images/");
                    // User-related entries show the relation icon (ricon) and the relation's
                    // ReverseName before the asset's own icon, name and domain.
                    __w.Write( HttpUtility.HtmlEncode( dr["ricon"]) );
                    __w.Write("\" alt=\"\" width=\"10\" height=\"10\"/>&nbsp;\n                    <span style=" +
                            "\"margin-top: 15px;\">");
                    __w.Write( HttpUtility.HtmlEncode( dr["ReverseName"]) );
                    __w.Write("</span>\n                    <span style=\"margin-left: 5px;\">&nbsp;</span>\n " +
                            "                   <img src=\"");
                    __w.Write( LS.General.PathPrefix());
                    __w.Write("images/");
                    __w.Write( HttpUtility.HtmlEncode( dr["icon"]) );
                    __w.Write("\" alt=\"\" class=\"picbox\" width=\"10\" height=\"10\"/>&nbsp;\n               " +
                            "     <span style=\"margin-top: 15px;\">");
                    __w.Write( HttpUtility.HtmlEncode( dr["AssetName"]) );
                    __w.Write("</span><span style=\"margin-top: 15px; color: grey;\">(");
                    __w.Write( HttpUtility.HtmlEncode( dr["Domain"]) );
                    __w.Write(")</span>\n                </dd>\n            ");
}
                __w.Write("\n        </dl>\n    </div>\n");
            }
              // The all-assets panel is hidden whenever either list has rows. It is therefore the
              // fallback view only when both the user-related and logged-on lists are empty.
              __w.Write("\n<div id=\"allpossibleassets\" style=\"width: 440px; float: left;");
if (((0 < userWithAssets.Rows.Count) 
                        || (0 < loggedOnAssets.Rows.Count))) {
                __w.Write("display: none;");
}
            // The panel has a filter box, Previous and Next links, an empty totals span and an
            // empty selectagent list; this method writes no entries into that list.
            __w.Write(@""">
    <div style=""height: 45px; margin-top: 35px; margin-left: 3px;"">
        <input id=""assetfilter"" type=""text"" style=""width: 430px;"" /><br />
        <div style=""float: left; margin-top: 10px; width: 380px; padding-right: 5px; position: relative;"">
            <a href=""#"" id=""prevpa"" style=""float: left;"" class=""prevbtn""><img alt="""" width=""12"" align=""middle"" height=""12"" src=""");
            __w.Write( LS.General.PathPrefix());
            __w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>&nbs" +
                    "p;");
            __w.Write(LS.Tr.Do("Previous", LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write("</a>\n            <span id=\"assetfrmtotals\" style=\"position: absolute; left: 15" +
                    "0px; top: 0px;\"></span>\n            <a href=\"#\" id=\"nextpa\" style=\"float: right;" +
                    "\" class=\"nextbtn\">");
            __w.Write(LS.Tr.Do("Next", LS.Tr.TranslationEncoding.HtmlEncode));
            // The Next link is followed by the closing markup and a hidden agentid input, which is
            // written empty and posted under the name agentid.
            __w.Write("&nbsp;<img alt=\"\" width=\"12\" align=\"middle\" height=\"12\" src=\"");
            __w.Write( LS.General.PathPrefix());
            __w.Write("css/images/forward_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;" +
                    "\"/></a>\n        </div>\n    </div>\n    <dl id=\"selectagent\">\n    </dl>\n</d" +
                    "iv>\n<input type=\"hidden\" id=\"agentid\" name=\"agentid\" />\n");
        }
    }
}

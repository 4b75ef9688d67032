/*
 * Builds this page's form controls and renders the HTML of three of its dialogs: a domain
 * controller editor, a per-scanserver exclusion editor and a delete-exclusion confirmation.
 * __BuildControlTree sets page options, then calls each __BuildControl method in turn. Each of
 * those creates an HtmlForm, attaches a render delegate and, for the named forms, keeps the form
 * in a page field. When a form renders, its delegate reads request values through Request and
 * writes markup to the supplied HtmlTextWriter. The two exclusion dialogs query LS.DB again on
 * every render and keep no state between calls.
 */
using System;
using System.Data;
using System.Linq;

namespace ASP {
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {
        /// <summary>
        /// Creates the unnamed form for the domain controller dialog. It gets no ID and is kept in
        /// no field, so it can only be reached through the page's control collection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // With a render method delegate set, the form's inner markup comes from
            // __Render__control2 rather than from child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes two hidden inputs and two text boxes. In edit mode they are filled from
        /// CurrentDomainController; otherwise the text boxes are empty and the id field is 0.
        /// </summary>
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n    ");
            
#line 433 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                // Edit mode holds only for an exact, case-sensitive match of the action value. A
                // missing action is null, which compares unequal, so the form falls back to add
                // mode.
                bool editDc = Request["action"] == "EditPreferredDomainController";
            
#line default
#line hidden
            __w.Write("\r\n    <input type=\"hidden\" name=\"servername\" value=\"");
            
#line 434 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                            // The server name is echoed back HTML-encoded so
                                                            // that quotes or angle brackets in the request value
                                                            // cannot break out of the value attribute.
                                                            __w.Write(Server.HtmlEncode(Request["Servername"]));

#line default
#line hidden
            __w.Write("\"/>\r\n    <input type=\"hidden\" name=\"id\" value=\"");
            
#line 435 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                // In edit mode the hidden id carries the current DNS
                                                // name. In add mode it carries 0, for example id="0"
                                                // when a new controller is being added.
                                                if (editDc){ 
                                                    // These writes go through Response.Write, unlike the
                                                    // surrounding markup, which goes through __w.
                                                    Response.Write(System.Web.HttpUtility.HtmlEncode(CurrentDomainController["DomainControllerDns"])); 
                                                }else{
                                                    Response.Write(0);
                                                } 

#line default
#line hidden
            __w.Write("\"/>\r\n        <table>\r\n            <tr>\r\n                <td>Domain Controller DNS name</td>\r\n                <td style=\"padding-left: 10px\"><input type=\"text\" name=\"dns\" style=\"width: 200px;\" class=\"stylish required\" value=\"");
            
#line 441 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                                // The DNS name box is prefilled only when editing.
                                                                                                                                                                // Both branches are passed through HtmlEncode, so
                                                                                                                                                                // the add case encodes an empty string.
                                                                                                                                                                Response.Write(System.Web.HttpUtility.HtmlEncode(editDc ? CurrentDomainController["DomainControllerDns"] : "")); 

#line default
#line hidden
            __w.Write("\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td>Domain NetBIOS</td>\r\n                <td style=\"padding-left: 10px\"><input type=\"text\" name=\"netbios\" style=\"width: 200px;\" class=\"stylish required netbios\" value=\"");
            
#line 444 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                                                               // Same pattern as the DNS box, using the
                                                                                                                                                                                               // DomainNetbios column of the current domain
                                                                                                                                                                                               // controller.
                                                                                                                                                                                               Response.Write(System.Web.HttpUtility.HtmlEncode(editDc ? CurrentDomainController["DomainNetbios"] : "")); 

#line default
#line hidden
            __w.Write("\"/></td>\r\n            </tr>\r\n        </table>\r\n    ");
            
#line 446 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                     
        }
        
        /// <summary>
        /// Creates the form with the ID editExclusionfrm and also stores it in the editExclusionfrm
        /// field, so page code can reach it by name or by field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControleditExclusionfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.editExclusionfrm = @__ctrl;
            @__ctrl.ID = "editExclusionfrm";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RendereditExclusionfrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Lists every scanserver with a checkbox, a reason dropdown and a comment box, prefilled
        /// from the existing exclusion rows for the requested type and target. Two lookups built
        /// from those rows drive every per-server decision in the loop.
        /// </summary>
        private void __RendereditExclusionfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        ");
            
#line 499 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                
                    // Scanservers are ordered by name, so the rows appear alphabetically.
                    DataTable scanservers = LS.DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
                    // Starts as an empty table with no columns. For any type value that matches no
                    // case below, it stays empty and both lookups end up empty.
                    DataTable exclusions = new DataTable();

                    // int.Parse throws when type is missing or not numeric. The resulting number
                    // is then cast to LS.Enums.ExclusionType and matched against its members.
                    switch ((LS.Enums.ExclusionType)int.Parse(Request["type"]))
                    {
                        case LS.Enums.ExclusionType.Asset:
                            // Each case selects the same three columns in the same order
                            // (ServerName, AssetExclusionReasonId, Comment), and the lookups below
                            // read them by position 0, 1 and 2.
                            exclusions = LS.DB.ExecuteDataset("SELECT ServerName, AssetExclusionReasonId, Comment FROM TsysDonotscan WHERE AssetName = @assetname", LS.DB.NewDBParameter("@assetname", Request["target"]));
                            break;
                        case LS.Enums.ExclusionType.Domain:
                            exclusions = LS.DB.ExecuteDataset("SELECT ServerName, AssetExclusionReasonId, Comment FROM tsysDomainExclude WHERE DomainName = @domainname", LS.DB.NewDBParameter("@domainname", Request["target"]));
                            break;
                        case LS.Enums.ExclusionType.Assettype:
                            // Asset type exclusions are keyed by AssetType rather than by name.
                            // The target name is first resolved with a scalar query, and its
                            // string form is then used as the parameter of the second query.
                            var assettype = LS.DB.ExecuteScalar("select AssetType from tsysAssetTypes where AssetTypename = @assettypename", LS.DB.NewDBParameter("@assettypename", Request["target"])).ToString();
                            exclusions = LS.DB.ExecuteDataset("SELECT ServerName, AssetExclusionReasonId, Comment FROM tsysAssetTypeExclude WHERE AssetType = @assettype", LS.DB.NewDBParameter("@assettype", assettype));
                            break;
                        case LS.Enums.ExclusionType.IP:
                            // The IP case matches the target string exactly against IPAddress.
                            exclusions = LS.DB.ExecuteDataset("SELECT ServerName, AssetExclusionReasonId, Comment FROM tsysIPExclude WHERE IPAddress = @ipaddress", LS.DB.NewDBParameter("@ipaddress", Request["target"]));
                            break;
                    }

                    // Maps server name to comment. ToDictionary throws ArgumentException if two
                    // rows share a ServerName. Field<string> yields null for a database null, so a
                    // row with no comment maps to null.
                    var includedScanServersWithComments = exclusions.AsEnumerable().ToDictionary(row => row.Field<string>(0), row => row.Field<string>(2));
                    // Maps server name to reason id, with null where AssetExclusionReasonId is a
                    // database null. Both lookups are keyed by the same column of the same rows,
                    // so they always hold the same set of keys.
                    var includedScanServersWithReasons = exclusions.AsEnumerable().ToDictionary(row => row.Field<string>(0), row => row.Field<int?>(1));
                
#line default
#line hidden
            __w.Write("\r\n        <table style=\"float: left; margin-top: 10px; margin-right: 15px; \" id=\"chooseScanningServers\">\r\n            <tr>\r\n                <td style=\"vertical-align: top;\">\r\n                    <table style=\"margin-right: 20px; border-collapse: collapse; width: 725px;\">\r\n                        <tr>\r\n                            <td>&nbsp;</td>\r\n                            <td style=\"width: 200px;\"><b>Scanserver</b></td> \r\n                            <td><b>Exclusion reason / Comments</b></td>\r\n                        </tr>\r\n                    </table>\r\n                    <table>\r\n                        <tr>\r\n                            <td style=\"vertical-align: top;\"><input type=\"checkbox\" name=\"isGlobal\" id=\"isGlobal\" style=\"margin-top: 2px;\" ");
            
#line 530 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                         // All is prechecked when there are as many exclusion
                                                                                                                                                         // rows as scanservers. For example, 4 servers with 4
                                                                                                                                                         // rows gives checked, and 4 servers with 3 rows does
                                                                                                                                                         // not. With no servers and no rows, 0 equals 0 and
                                                                                                                                                         // All is also checked.
                                                                                                                                                         if (exclusions.Rows.Count == scanservers.Rows.Count){ 

#line default
#line hidden
            __w.Write("checked=\"checked\"");
            
#line 530 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                                                                                             } 

#line default
#line hidden
            __w.Write("></td>\r\n                            <td style=\"vertical-align: top;\"><label for=\"isGlobal\">All</label></td>\r\n                        </tr>\r\n                    </table>\r\n                    <div style=\"max-height: 370px; overflow-y: auto; overflow-x: hidden; max-width: 725px; border:1px solid #DFDFDF;\">\r\n                        <table style=\"margin-right: 20px; border-collapse: collapse;\">\r\n                            ");
            
#line 535 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                             // One table row per scanserver. Every input name below appends the
                             // HTML-encoded server name, for example server, AssetExclusionReason
                             // and comment, each followed by that name.
                             foreach (DataRow scanserver in scanservers.Rows){ 
                            
#line default
#line hidden
            __w.Write("\r\n                                <tr ");
            
#line 536 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                   // A server is highlighted when it has an exclusion row. Since
                                   // both lookups share their keys, either test alone gives the
                                   // same answer.
                                   if (includedScanServersWithComments.ContainsKey(scanserver["Servername"].ToString()) || includedScanServersWithReasons.ContainsKey(scanserver["Servername"].ToString())){
                                        
#line default
#line hidden
            __w.Write("style=\"background: lightblue;\"");
            
#line 537 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                              } 

#line default
#line hidden
            __w.Write(">\r\n                                    <td>\r\n                                        <input type=\"checkbox\" name=\"server");
            
#line 539 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                       __w.Write(System.Web.HttpUtility.HtmlEncode(scanserver["Servername"]));

#line default
#line hidden
            __w.Write("\" id=\"server");
            
#line 539 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(scanserver["Servername"]));

#line default
#line hidden
            __w.Write("\" style=\"margin-top: 2px;\" ");
            
#line 539 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                                             // The server checkbox is prechecked whenever an
                                                                                                                                                                             // exclusion row exists, even when that row's comment
                                                                                                                                                                             // is null, because the key is present either way.
                                                                                                                                                                             if (includedScanServersWithComments.ContainsKey(scanserver["Servername"].ToString()))
                                        {  
                                        
#line default
#line hidden
            __w.Write("checked=\"checked\"");
            
#line 541 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                   } 

#line default
#line hidden
            __w.Write("/>\r\n                                    </td>\r\n                                    <td><label for=\"server");
            
#line 543 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                       __w.Write(System.Web.HttpUtility.HtmlEncode(scanserver["Servername"]));

#line default
#line hidden
            __w.Write("\">");
            
#line 543 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(scanserver["Servername"]));

#line default
#line hidden
            __w.Write("</label></td>\r\n                                    <td>\r\n                                            ");
            
#line 545 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                        // Yields the stored reason id, null when the row has no
                                        // reason, or 0 when the server has no row at all. These
                                        // three outcomes decide which option is marked and whether
                                        // the comment box shows. For example, no row gives 0, and
                                        // a null-reason row gives null.
                                        var selectedId = includedScanServersWithReasons.ContainsKey(scanserver["Servername"].ToString()) ? includedScanServersWithReasons[scanserver["Servername"].ToString()] : 0;
                                            
#line default
#line hidden
            __w.Write("\r\n                                            <select name=\"AssetExclusionReason");
            
#line 546 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(scanserver["Servername"]));

#line default
#line hidden
            __w.Write("\" \r\n                                                    id=\"AssetExclusionReason");
            
#line 547 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(scanserver["Servername"]));

#line default
#line hidden
            __w.Write("\" \r\n                                                    style=\"width: 500px;\"\r\n                                                    class=\"assetexclusionreason_multipleservers\"\r\n                                                    >\r\n                                                 <option value=\"0\" ");
            
#line 551 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                      // This test is true for 0 as well as for any stored
                                                                      // id. It is false only for a row whose reason is
                                                                      // null.
                                                                      if (selectedId != null){ 
                                                                                            
#line default
#line hidden
            __w.Write("selected");
            
#line 551 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                           }

#line default
#line hidden
            __w.Write(" >(None selected)</option>\r\n                                                    ");
            
#line 552 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                     // AssetExclusionReason supplies one option per row,
                                                     // using its AssetExclusionReasonId and
                                                     // AssetExclusionReasonText columns.
                                                     foreach (DataRow ExRsn in AssetExclusionReason.Rows) { 

#line default
#line hidden
            
#line 552 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                       // Convert.ToInt32 turns the id column into an int so
                                                                                                       // it can be compared with the nullable selectedId.
                                                                                                       var optionValue = Convert.ToInt32(ExRsn["AssetExclusionReasonId"]); 
                                                        
#line default
#line hidden
            __w.Write("\r\n                                                        <option value=\"");
            
#line 554 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(optionValue));

#line default
#line hidden
            __w.Write("\" \r\n                                                            ");
            
#line 555 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                      // The comparison between an int and an int? is false
                                                                                      // when selectedId is null. For example, a stored id
                                                                                      // of 3 marks only the option whose value is 3.
                                                                                      if (selectedId != null && optionValue == selectedId)
                                                                                            {
                                                            
#line default
#line hidden
            __w.Write("selected");
            
#line 557 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                           }

#line default
#line hidden
            __w.Write(" >\r\n                                                            ");
            
#line 558 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                        // The reason text is encoded twice, once by
                                                        // Server.HtmlEncode and again by
                                                        // HttpUtility.HtmlEncode.
                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(Server.HtmlEncode(ExRsn["AssetExclusionReasonText"].ToString())));

#line default
#line hidden
            __w.Write("\r\n                                                     </option>\r\n                                                 ");
            
#line 560 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                    } 

#line default
#line hidden
            __w.Write(" \r\n                                                 <option value=\"-1\" ");
            
#line 561 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                          // Other, with value -1, is marked only for an exclusion
                                          // row whose reason is null, meaning the stored comment
                                          // stands in for a reason.
                                          if(selectedId==null) {
                                                      
#line default
#line hidden
            __w.Write("selected");
            
#line 561 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                } 

#line default
#line hidden
            __w.Write(" >Other</option>\r\n                                             </select>\r\n                                            \r\n                                            <textarea id=\"comment");
            
#line 563 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(scanserver["Servername"]));

#line default
#line hidden
            __w.Write("\" name=\"comment");
            
#line 563 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(scanserver["Servername"]));

#line default
#line hidden
            __w.Write("\" rows=\"3\" cols=\"17\"  style=\"width: 500px ");
            
#line 563 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                                                                                       // The comment box is hidden whenever selectedId has
                                                                                                                                                                                                                       // a value, including the 0 of a server with no row.
                                                                                                                                                                                                                       // It shows only for an Other row with a null reason.
                                                                                                                                                                                                                       if (selectedId != null) {
                                                                                        
#line default
#line hidden
            __w.Write("; display:none  ");
            
#line 563 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                             } 

#line default
#line hidden
            __w.Write("\"  class=\"nospecialsigns\">");
            
#line 563 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                              // Prefills the textarea with the stored comment, or
                                                                                                                                                                                                                                                                                                                                                                                              // an empty string when there is no row. A null
                                                                                                                                                                                                                                                                                                                                                                                              // comment from an existing row is passed to
                                                                                                                                                                                                                                                                                                                                                                                              // HtmlEncode as null.
                                                                                                                                                                                                                                                                                                                                                                                              __w.Write(Server.HtmlEncode(includedScanServersWithComments.ContainsKey(scanserver["Servername"].ToString()) ? includedScanServersWithComments[scanserver["Servername"].ToString()] : ""));

#line default
#line hidden
            __w.Write("</textarea>                                            \r\n                                    </td>\r\n                                </tr>\r\n                            ");
            
#line 566 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                             } 
                        
#line default
#line hidden
            __w.Write("\r\n                        </table>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            
#line 571 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                     
        }
        
        /// <summary>
        /// Creates the form with the ID delExcludefrm and stores it in the delExcludefrm field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControldelExcludefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.delExcludefrm = @__ctrl;
            @__ctrl.ID = "delExcludefrm";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderdelExcludefrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Chooses the confirmation text for deleting an exclusion. It offers an all-or-one choice
        /// only when the target is excluded on more than one scanserver.
        /// </summary>
        private void __RenderdelExcludefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        ");
            
#line 580 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                
                    // Only the row count of this table is used, to tell a single-server install
                    // from one with several servers.
                    DataTable scanservers = LS.DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
                
#line default
#line hidden
            __w.Write("\r\n        ");
            
#line 582 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
            // With exactly one scanserver there is nothing to choose, so a plain confirmation is
            // shown whatever the type.
            if(scanservers.Rows.Count==1){ 
            
#line default
#line hidden
            __w.Write("\r\n            Are you sure you want to delete this scanning exclusion?    \r\n        ");
            
#line 584 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                     }else 
                        if (@Request["type"] == "5") { 
                        
#line default
#line hidden
            // A type of "5" is compared as a string here and gets the all-scanservers wording
            // without any database lookup.
            __w.Write("\r\n                Are you sure you want to delete this scanning exclusion for all scanservers?    \r\n            ");
            
#line 586 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                     }else
                         {
                            // Counts exclusion rows for the target across all servers. Any type
                            // other than "1" to "4" leaves the count at 0, which leads to the
                            // plain confirmation.
                            var exclusionCount = 0;
                            switch (@Request["type"])
                            {
                                case "1": //asset
                                    exclusionCount = LS.DB.ExecuteDataset("SELECT ServerName, Comment FROM TsysDonotscan WHERE AssetName = @assetname", LS.DB.NewDBParameter("@assetname", @Request["target"])).Rows.Count;
                                    break;
                                case "2": //domain
                                    exclusionCount = LS.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysDomainExclude WHERE DomainName = @domainname", LS.DB.NewDBParameter("@domainname", @Request["target"])).Rows.Count;
                                    break;
                                case "3": //asset type
                                    // As in the edit dialog, the asset type name is resolved to
                                    // its AssetType value before the exclusion table is queried.
                                    var assettype = LS.DB.ExecuteScalar("SELECT AssetType FROM tsysAssetTypes WHERE AssetTypename = @assettypename", LS.DB.NewDBParameter("@assettypename", @Request["target"])).ToString();
                                    exclusionCount = LS.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysAssetTypeExclude WHERE AssetType = @assettype", LS.DB.NewDBParameter("@assettype", assettype)).Rows.Count;
                                    break;
                                case "4": //ip range
                                    exclusionCount = LS.DB.ExecuteDataset("SELECT ServerName, Comment FROM tsysIPExclude WHERE IPAddress = @ipaddress", LS.DB.NewDBParameter("@ipaddress", @Request["target"])).Rows.Count;
                                    break;
                            }

                            // The choice is offered only when more than one server holds the
                            // exclusion. For example, 2 rows show the radio buttons, while 1 row
                            // or 0 rows show the plain question.
                            if (exclusionCount > 1)
                            {
                                
#line default
#line hidden
            __w.Write("\r\n                    Do you want to delete this scanning exclusion for all scanservers or just ");
            
#line 605 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                 __w.Write(Server.HtmlEncode(Request["Servername"]));

#line default
#line hidden
            // The option for this server alone has an empty value and is checked by default. All
            // scanservers must be chosen on purpose, and it posts excludeOption=all.
            __w.Write("?\r\n                    <table>\r\n                        <tr>\r\n                            <td><input type=\"radio\" id=\"delExcludeOption1\" name=\"excludeOption\" value=\"all\"/></td>\r\n                            <td><label for=\"delExcludeOption1\">All scanservers</label></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td><input type=\"radio\" id=\"delExcludeOption2\" name=\"excludeOption\" value=\"\" checked=\"checked\"/></td>\r\n                            <td><label for=\"delExcludeOption2\">");
            
#line 612 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                                                                                                                                                                   __w.Write(Server.HtmlEncode(Request["Servername"]));

#line default
#line hidden
            __w.Write(" only</label></td>\r\n                        </tr>\r\n                    </table>\r\n                ");
            
#line 614 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                            }
                            else {
                            
#line default
#line hidden
            __w.Write("\r\n                    Are you sure you want to delete this scanning exclusion?\r\n                ");
            
#line 617 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                            }
                         }
                    
#line default
#line hidden
            __w.Write("\r\n    ");
            
#line 618 "..\..\scanning\scanningmethods\scanningserveractions.aspx"
                
        }
        
        /// <summary>
        /// Sets page-level options and adds every form to the page as a parsed child, in the order
        /// they are built here, so their positions in the control collection follow this sequence.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(scanning_scanningmethods_scanningserveractions_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both turned off, so posts from these forms carry
            // no view state and their values are not checked against the rendered controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any form is built, so culture settings are already in
            // place when the forms are created.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl5;
            System.Web.UI.HtmlControls.HtmlForm __ctrl4;
            System.Web.UI.HtmlControls.HtmlForm __ctrl3;
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl5 = this.__BuildControlfrmUploadScanningText();
            // Each form is added through IParserAccessor.AddParsedSubObject, which appends it to
            // the page's Controls in call order.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl5);
            __ctrl4 = this.__BuildControlForm4();
            __parser.AddParsedSubObject(__ctrl4);
            __ctrl3 = this.__BuildControlimportForm();
            __parser.AddParsedSubObject(__ctrl3);
            __ctrl2 = this.__BuildControladdscanningexclusionfrm();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl1 = this.__BuildControladdscanningtargetfrm();
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm __ctrl0;
            __ctrl0 = this.__BuildControlacteditscantargetFrm();
            __parser.AddParsedSubObject(__ctrl0);
            System.Web.UI.HtmlControls.HtmlForm __ctrl8;
            // The unnamed domain controller form is added after the six forms above and before the
            // edit and delete exclusion forms.
            __ctrl8 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.HtmlControls.HtmlForm __ctrl6;
            __ctrl6 = this.__BuildControleditExclusionfrm();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.HtmlControls.HtmlForm __ctrl7;
            __ctrl7 = this.__BuildControldelExcludefrm();
            __parser.AddParsedSubObject(__ctrl7);
            // The page's own output is produced by __Render__control1 through this delegate, which
            // takes the place of the default rendering of child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}
#pragma warning restore 1591

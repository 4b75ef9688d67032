/*
 * Writes the HTML bodies of several helpdesk action popups straight to an HtmlTextWriter: an asset
 * picker for a new ticket, a user picker used for selecting, merging, transferring or CC-ing
 * users, and a list of a ticket's CC users to remove. Each render method reads query values from
 * Request (cid, uc, tid, action), runs parameterized queries through DB.ExecuteDataset, and writes
 * markup with database text HTML-encoded. Each builder method creates an HtmlForm, stores it in
 * the page's field, sets its id and attributes, and attaches the matching render method as its
 * render delegate. The form writes its content only through that delegate, so the builder must run
 * before the page renders. Several lists, paging areas and hidden inputs are written empty.
 */
using LS;
using LS.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP
{
public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler
{
    #region Filters

    /// <summary>
    /// Builds the asset selection area for user Request["cid"] from two lists of at most 200 rows
    /// each: assets tied to the user through asset-user relations, and, for agents only, assets the
    /// user has logged on to. When either list has rows it writes a tab strip and one panel per
    /// list. The paged "all assets" panel is always written, and it is hidden whenever one of the
    /// other panels exists.
    /// </summary>
    private void __Renderaddassetnewticketfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        __w.Write("\n");
        // The relation query needs Application["hdsetup"] to hold a DataTable with at least one
        // row, because its selectunrelated flag is read from the first row. When the flag is true,
        // every relation type is listed. When it is false, the extra inner join keeps only
        // relation types that appear in htblshownclientrelations.
        System.Data.DataTable dtpusercs = DB.ExecuteDataset(@"SELECT DISTINCT TOP 200 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon, tblAssets.Domain,
                                                    tsysAssetRelationTypes.ReverseName, tsysAssetRelationTypes.RelationTypeIcon10 AS ricon FROM tblAssetUserRelations INNER JOIN
                                                    tsysAssetRelationTypes ON tblAssetUserRelations.Type = tsysAssetRelationTypes.RelationTypeID INNER JOIN
                                                    tblAssets ON tblAssetUserRelations.AssetID = tblAssets.AssetID INNER JOIN
                                                    htblusers ON tblAssetUserRelations.Username = htblusers.username AND tblAssetUserRelations.Userdomain = htblusers.userdomain INNER JOIN
                                                    tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType" + ((bool)((System.Data.DataTable)Application["hdsetup"]).Rows[0]["selectunrelated"] ? "" : @" INNER JOIN htblshownclientrelations ON tsysAssetRelationTypes.RelationTypeID = htblshownclientrelations.RelationTypeID") + @" WHERE htblusers.userid = @userId ",
            DB.NewDBParameter("@userId", Request["cid"]));


        // Non-agents get an empty DataTable instead of null, so the Rows.Count checks below still
        // work and the non-agent branch can replace it. The subquery collects distinct asset ids
        // from tblCPlogoninfo rows whose domain and username match the user. When uc is non-empty,
        // a WHERE clause filters out the asset whose concatenated domain and name equal the
        // decoded uc. @p2 is passed in either case. GROUP BY on the selected columns removes
        // repeats, and rows are sorted by asset name.
        System.Data.DataTable assetcs = LS.User.Current().IsAgent() ? DB.ExecuteDataset(@"SELECT DISTINCT TOP 200 tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM
                                                                            (SELECT DISTINCT tblCPlogoninfo.AssetID FROM tblCPlogoninfo
                                                                            INNER JOIN htblusers ON htblusers.userdomain = tblCPlogoninfo.Domain AND htblusers.username = tblCPlogoninfo.Username
                                                                            WHERE htblusers.userid = @userId) aaa
                                                                            INNER JOIN tblAssets ON tblAssets.AssetID = aaa.AssetID
                                                                            LEFT OUTER JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode  
                                                                            INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.AssetType " + (Request["uc"] == "" ? "" : "WHERE tblAssets.Domain + '' + tblAssets.AssetName <> @p2 ") + @"GROUP BY tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10
                                                                            ORDER BY tblAssets.AssetName ASC", DB.NewDBParameter("@userId", Request["cid"]), DB.NewDBParameter("@p2", HttpUtility.UrlDecode(Request["uc"])))
                                                                          : new DataTable();

        // uc carries the URL-encoded "domain\name" of the current asset. It is looked up and added
        // to the logged-on list only when the signed-in user is the same user as cid.
        if (Request["uc"] != "")
        {
            if (LS.User.Current().UserId.ToString() == Request["cid"])
            {
                // Matches on Domain + '\' + AssetName. For example, uc "CORP%5CPC01" decodes to
                // "CORP\PC01" and matches the asset PC01 in domain CORP. Only the first matching
                // row is used below.
                System.Data.DataTable currentAsset = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM tblAssets 
                                                INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.AssetType
                                                WHERE tblAssets.Domain + '\' + tblAssets.AssetName = @p1",
                    DB.NewDBParameter("@p1", HttpUtility.UrlDecode(Request["uc"])));
                if (currentAsset.Rows.Count > 0)
                {
                    // For agents, the current asset is merged into the logged-on list. For other
                    // users, the list (empty up to this point) is replaced by the current asset
                    // alone.
                    if (LS.User.Current().IsAgent())
                    {
                        // Copying the ItemArray works only because both queries select AssetID,
                        // Domain, AssetName and icon in the same order. The array is cloned so the
                        // new row gets its own array instead of sharing the source row's.
                        System.Data.DataRow newRow = assetcs.NewRow();
                        newRow.ItemArray = currentAsset.Rows[0].ItemArray.Clone() as object[];
                        // Inserting at index 0 puts the current asset at the top, ahead of the
                        // name-sorted rows.
                        assetcs.Rows.InsertAt(newRow, 0);
                        // GroupBy keeps groups in order of first appearance and First takes the
                        // earliest row, so the inserted current asset stays at the top and any
                        // later copy is dropped. CopyToDataTable is never given an empty sequence
                        // here, because the inserted row is always present. AssetID must be a
                        // non-null int for Field<int>.
                        assetcs = assetcs.AsEnumerable().GroupBy(r => r.Field<int>("AssetID")).Select(g => g.First()).CopyToDataTable(); // Remove duplicates
                    }
                    else
                        assetcs = currentAsset;
                }
            }
        }

        // The tab strip and both list panels are written only when at least one of the two lists
        // has rows.
        if (dtpusercs.Rows.Count > 0 || assetcs.Rows.Count > 0)
        {
            __w.Write(@"
    <div class=""scanningblock"" style=""width:100%; padding: 0px; margin-top: 6px;"">
        <div id=""SelectServerTab"" style=""margin-left: -9px; margin-top: 0px;width:100%"">
            <div class=""menubar"" style=""margin-left: 6px; position: relative; padding-top: 6px;"">
                <div id=""menuheader"">
                    <div>
                        <div id=""selectserverd"" style=""float: left;"">
                            <div style=""width: 2px; float: left;"">
                            </div>

                            ");
            // When the user-related tab exists, it is the selected tab. It uses the white-bordered
            // images tablw, tabbackw and tabrw.
            if (dtpusercs.Rows.Count > 0)
            {
                __w.Write(@"
                                <div style=""float: left; margin-bottom: 2px;"" id=""userrelatedassets"" class=""selectedtab"">
                                    <div style=""float: left; margin-left: 4px;"">
                                        <img src=""");
                __w.Write(LS.General.PathPrefix());
                __w.Write(@"images/tablw.png"" style=""border-bottom: 1px solid #FFFFFF;"" height=""21"" width=""3""></div>
                                    <div style=""float: left; height: 18px; background-image: url(");
                __w.Write(LS.General.PathPrefix());
                __w.Write(@"images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;"">
                                        <a href=""#""><img src=""");
                __w.Write(LS.General.PathPrefix());
                __w.Write(@"images/assetuserrelation.png"" width=""16"" height=""16"" align=""absbottom"">&nbsp;");
                __w.Write(LS.Tr.Do("User related assets", LS.Tr.TranslationEncoding.Attribute));
                __w.Write(@"</a>
                                    </div>
                                    <div style=""float: left;"">
                                        <img src=""");
                __w.Write(LS.General.PathPrefix());
                __w.Write(@"images/tabrw.png"" style=""border-bottom: 1px solid #FFFFFF;""></div>
                                </div>
                            ");
            }

            if (assetcs.Rows.Count > 0)
            {
                // The logged-on tab is selected only when there is no user-related tab. Otherwise
                // it uses the grey-bordered unselected images. For example, with 3 related assets
                // and 5 logged-on assets, the related tab is selected and this one is not.
                if (dtpusercs.Rows.Count == 0)
                    __w.Write(@"
                                    <div style=""float: left; margin-bottom: 2px;"" id=""loggedonassets"" class=""selectedtab"">
                                        <div style=""float: left; margin-left: 4px;"">
                                            <img src=""");
                else
                    __w.Write(@"
                                    <div style=""float: left; margin-bottom: 2px;"" id=""loggedonassets"" class=""unselectedtab"">
                                        <div style=""float: left; margin-left: 4px;"">
                                            <img src=""");
                __w.Write(LS.General.PathPrefix());
                if (dtpusercs.Rows.Count == 0)
                    __w.Write(@"images/tablw.png"" style=""border-bottom: 1px solid #FFFFFF;""");
                else
                    __w.Write(@"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;""");
                __w.Write(@" height=""21""
                                                width=""3""></div>
                                        <div style=""float: left; height: 18px; background-image: url(");
                __w.Write(LS.General.PathPrefix());
                if (dtpusercs.Rows.Count == 0)
                    __w.Write(@"images/tabbackw.png);
                                                border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;""");
                else
                    __w.Write(@"images/tabback.png);
                                                border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;""");
                __w.Write(@">
                                            <a href=""#""><img src=""");
                __w.Write(LS.General.PathPrefix());
                __w.Write(@"images/status_online.png"" width=""16"" height=""16"" align=""absbottom"">&nbsp;");
                __w.Write(LS.Tr.Do("User logged on assets", LS.Tr.TranslationEncoding.Attribute));
                __w.Write(@"</a>
                                        </div>
                                        <div style=""float: left;"">
                                            <img src=""");
                __w.Write(LS.General.PathPrefix());
                if (dtpusercs.Rows.Count == 0)
                    __w.Write(@"images/tabrw.png"" style=""border-bottom: 1px solid #FFFFFF;""");
                else
                    __w.Write(@"images/tabr.png"" style=""border-bottom: 1px solid #cccccc;""");
                __w.Write(@"></div>");
                __w.Write(@"
                                    </div>
                                ");
            }

            // The all-assets tab is always written as unselected.
            __w.Write(@"

                            <div style=""float: left; margin-bottom: 2px;"" id=""allassets"" class=""unselectedtab"">
                                <div style=""float: left; margin-left: 4px;"">
                                    <img src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/tabl.png"" style=""border-bottom: 1px solid #cccccc;"" height=""21""
                                        width=""3""></div>
                                <div style=""float: left; height: 18px; background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/tabback.png);
                                                border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;"">
                                    <a href=""#""><img src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/block.png"" width=""16"" height=""16"" align=""absbottom"">&nbsp;");
            __w.Write(LS.Tr.Do("All assets", LS.Tr.TranslationEncoding.Attribute));
            __w.Write(@"</a>
                                </div>
                                <div style=""float: left;"">
                                    <img src=""");
            __w.Write(LS.General.PathPrefix());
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
            // The logged-on panel is visible only when it has rows and no user-related panel
            // exists, which matches the tab that was written as selected.
            if (assetcs.Rows.Count == 0 || dtpusercs.Rows.Count > 0) __w.Write("display: none;");
            __w.Write(@""">
        <div style=""height: 45px; margin-top: 35px; margin-left: 3px;"">
            <input id=""loggedonassetfilter"" type=""text"" style=""width: 430px"" />
        </div>
        <dl id=""selectloggedon"">
            ");
            // Each entry always carries data-aid with the asset id. Text fields are HTML-encoded,
            // while the numeric AssetID is written as-is.
            foreach (DataRow dr in assetcs.Rows)
            {
                __w.Write("\n                <dd ");
                // For users with View_Assets, the three checks together produce class="popup"
                // rel="<AssetID>" on the entry. Other users get only data-aid.
                if (LS.User.Current().IsInRole(Permission.View_Assets)) __w.Write("class=\"popup\" rel=\"");
                if (LS.User.Current().IsInRole(Permission.View_Assets)) __w.Write(dr["AssetID"]);
                if (LS.User.Current().IsInRole(Permission.View_Assets)) __w.Write("\"");
                __w.Write(" data-aid=\"");
                __w.Write(dr["AssetID"]);
                __w.Write("\"><img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["icon"]));
                __w.Write("\" alt=\"\" class=\"picbox\" width=\"10\" height=\"10\"/>&nbsp;\n                    <span style=\"margin-top: 15px;\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AssetName"]));
                __w.Write("</span><span style=\"margin-top: 15px; color: grey;\">(");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Domain"]));
                __w.Write(")</span>\n                </dd>\n            ");
            }
            __w.Write(@"
        </dl>
    </div>
    <div id=""alluserassets"" style=""width: 440px; float: left;");
            // The user-related panel is visible whenever it has rows, since its tab is then the
            // selected one.
            if (dtpusercs.Rows.Count == 0) __w.Write("display: none;");
            __w.Write(@""">
        <div style=""height: 45px; margin-top: 35px; margin-left: 3px;"">
            <input id=""userassetfilter"" type=""text"" style=""width: 430px"" />
        </div>
        <dl id=""selectuserasset"">
            ");
            // Each entry shows the relation's icon and reverse name, followed by the asset's icon,
            // name and domain. The popup attributes follow the same permission rule as the
            // logged-on list.
            foreach (DataRow dr in dtpusercs.Rows)
            {
                __w.Write("\n                <dd ");
                if (LS.User.Current().IsInRole(Permission.View_Assets)) __w.Write("class=\"popup\" rel=\"");
                if (LS.User.Current().IsInRole(Permission.View_Assets)) __w.Write(dr["AssetID"]);
                if (LS.User.Current().IsInRole(Permission.View_Assets)) __w.Write("\"");
                __w.Write(" data-aid=\"");
                __w.Write(dr["AssetID"]);
                __w.Write("\">\n                    \n                    <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["ricon"]));
                __w.Write("\" alt=\"\" width=\"10\" height=\"10\"/>&nbsp;\n                    <span style=\"margin-top: 15px;\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["ReverseName"]));
                __w.Write("</span>\n                    <span style=\"margin-left: 5px;\">&nbsp;</span>\n                    <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["icon"]));
                __w.Write("\" alt=\"\" class=\"picbox\" width=\"10\" height=\"10\"/>&nbsp;\n                    <span style=\"margin-top: 15px;\">");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AssetName"]));
                __w.Write("</span><span style=\"margin-top: 15px; color: grey;\">(");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Domain"]));
                __w.Write(")</span>\n                </dd>\n            ");
            }
            __w.Write(@"
        </dl>
    </div>
");
        }

        // Written whatever the lists hold. It is hidden when either list has rows, so exactly one
        // panel starts visible. Its filter box, paging links, empty totals span and empty
        // selectagent list are written without data.
        __w.Write(@"
<div id=""allpossibleassets"" style=""width: 440px; float: left;");
        if (dtpusercs.Rows.Count > 0 || assetcs.Rows.Count > 0) __w.Write("display: none;");
        __w.Write(@""">
    <div style=""height: 45px; margin-top: 35px; margin-left: 3px;"">");
        __w.Write(@"
        <input id=""assetfilter"" type=""text"" style=""width: 430px;"" /><br />
        <div style=""float: left; margin-top: 10px; width: 390px; padding-left: 5px; position: relative;"">
            <a href=""#"" id=""prevpa"" style=""float: left;"" class=""prevbtn""><img alt="""" width=""12"" align=""middle"" height=""12"" src=""");
        __w.Write(LS.General.PathPrefix());
        __w.Write(@"css/images/back_enabled.png"" style=""margin-left: -1px; margin-right: 5px;""/>&nbsp;");
        __w.Write(LS.Tr.Do("Previous", LS.Tr.TranslationEncoding.Attribute));
        __w.Write(@"</a>
            <span id=""assetfrmtotals"" style=""position: absolute; left: 150px; top: 0px;""></span>
            <a href=""#"" id=""nextpa"" style=""float: right;"" class=""nextbtn"">");
        __w.Write(LS.Tr.Do("Next", LS.Tr.TranslationEncoding.Attribute));
        __w.Write(@"&nbsp;<img alt="""" width=""12"" align=""middle"" height=""12"" src=""");
        __w.Write(LS.General.PathPrefix());
        __w.Write(@"css/images/forward_enabled.png"" style=""margin-left: -1px; margin-right: 5px;""/></a>
        </div>
    </div>
    <dl id=""selectagent"">
    </dl>
</div>
<input type=""hidden"" id=""agentid"" name=""agentid"" />
");
    }

    #endregion

    #region SelectClientFrm

    /// <summary>
    /// Creates the user picker form and assigns it to the selectclientfrm field before configuring
    /// it, so the page can reach the control through that field.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlselectclientfrm()
    {
        global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
        @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
        this.selectclientfrm = @__ctrl;

        @__ctrl.ID = "selectclientfrm";
        ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
        ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 500px; overflow-x: hidden;");

        // With a render delegate set, the form calls __Renderselectclientfrm with the writer to
        // produce its content, instead of rendering child controls.
        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderselectclientfrm));

        return @__ctrl;
    }

    /// <summary>
    /// Writes the user picker. A warning box appears for the merge and transfer actions, followed
    /// by a filter box with paging links around an empty selectthclient list. An "Add user" button
    /// and, for addccclient, a list of suggested users may follow. The hidden inputs come last.
    /// </summary>
    private void __Renderselectclientfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        __w.Write("\n    ");
        // The merge and transfer checks are independent, but they test different action values, so
        // at most one warning box is written.
        if (Request["action"] == "mergewithaduser")
        {
            __w.Write(@"
        <table style=""background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 5px;"">
            <tr>
                <td valign=""top""><img alt="""" src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/p2.gif"" align=""absbottom"" width=""20"" height=""20""/></td>
                <td valign=""top"">
                    <p style=""margin: 0px 0px 0px 5px;"">This action will transfer all tickets, notes and history from the user to this Active Directory or workgroup user and delete the non-Active Directory user. This action is irreversible!<br />If the Active Directory user does not have an E-mail address the non-Active Directory user's E-mail address will be copied.</p>
                </td>
            </tr>
        </table>
    ");
        }
        if (Request["action"] == "transferfromuser")
        {
            __w.Write(@"
        <table style=""background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 5px;"">
            <tr>
                <td valign=""top""><img alt="""" src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/p2.gif"" align=""absbottom"" width=""20"" height=""20""/></td>
                <td valign=""top"">
                    <p style=""margin: 0px 0px 0px 5px;"">This action will transfer all tickets, notes and history from the user to this user. This action is irreversible!.</p>
                </td>
            </tr>
        </table>
    ");
        }
        __w.Write(@"
<div>
    <div id=""Div2"" style=""padding-top: 5px;height: 50px; width: 485px;"">
        <input id=""clientfilter"" type=""text"" style=""width: 485px;"" />
            <a href=""#"" id=""prevpa"" class=""prevbtn"" style=""margin-top: 0px;"">
                <img width=""12"" height=""12"" align=""middle"" style=""margin-left: -1px; margin-right: 5px;"" src=""");
        __w.Write(LS.General.PathPrefix());
        __w.Write(@"css\images\back_enabled.png""/>&nbsp;");
        __w.Write(LS.Tr.Do("Previous", LS.Tr.TranslationEncoding.Attribute));
        __w.Write(@"</a>
            <a href=""#"" id=""nextpa"" class=""nextbtn"" style=""float: right; margin-top: 0px; margin-right: 15px;"">
                ");
        __w.Write(LS.Tr.Do("Next", LS.Tr.TranslationEncoding.Attribute));
        __w.Write(@"&nbsp;<img width=""12"" height=""12"" align=""middle"" style=""margin-right: -1px; margin-left: 5px;"" src=""");
        __w.Write(LS.General.PathPrefix());
        __w.Write(@"css\images\forward_enabled.png""/></a>
    </div>
    <dl id=""selectthclient"" style=""height: 365px; margin: 0; overflow-x: hidden;overflow-y: auto; border-top: 1px solid #E7E7E7;"">
    </dl>
    ");
        // The Add user link appears only when the action is neither merge nor transfer and the
        // current user holds Add_Users.
        if (Request["action"] != "mergewithaduser" && Request["action"] != "transferfromuser" && LS.User.Current().IsInRole(Permission.Add_Users))
        {
            __w.Write(@"
    <div style=""margin-top: 5px; width: 485px;"">
        <a id=""addclient"" href=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"configuration/helpdeskusers/HelpdeskUsersActions.aspx?action=addclient"" class=""btn"" title=""");
            __w.Write(LS.Tr.Do("Add user", LS.Tr.TranslationEncoding.Attribute));
            __w.Write(@""">
            <img src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/plus.png"" width=""10"" height=""10"" style=""padding-top: 2px"" />&nbsp;");
            __w.Write(LS.Tr.Do("Add user", LS.Tr.TranslationEncoding.Attribute));
            __w.Write(@"</a> 
    </div>
    ");
        }
        __w.Write("\n</div>\n");
        // For addccclient, the suggestions are users who wrote notes on ticket tid, minus users
        // already linked to the ticket, the ticket's creator (fromuserid) and every agent.
        if (Request["action"] == "addccclient")
        {
            System.Data.DataTable dtpCcUsers = DB.ExecuteDataset(@"SELECT userid, htblusers.name AS uname, htblusers.email uemail
                                                    FROM htblusers 
                                                    WHERE htblusers.userid IN (SELECT userid FROM htblnotes WHERE ticketid = @p1)
                                                    GROUP BY htblusers.userid, htblusers.name, htblusers.email",
                DB.NewDBParameter("@p1", Request["tid"]));
            // UNION removes duplicate ids across the three selects. The result column takes the
            // first select's name, userid, so Field<int>("userid") below also reads the fromuserid
            // rows.
            System.Data.DataTable dtpTRUsers = DB.ExecuteDataset(@"SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1 UNION SELECT fromuserid FROM htblticket WHERE ticketid = @p1 UNION SELECT userid FROM htblagents",
                DB.NewDBParameter("@p1", Request["tid"]));
            // The query groups by userid, so each id appears once and Add does not hit a duplicate
            // key. The dictionary lets each suggested id be turned back into its name and email.
            Dictionary<int, System.Data.DataRow> usersList = new Dictionary<int, System.Data.DataRow>();
            foreach (System.Data.DataRow dr in dtpCcUsers.Rows)
                usersList.Add(int.Parse(dr["userid"].ToString()), dr);

            IEnumerable<int> userids1 = dtpCcUsers.AsEnumerable().Select(c => c.Field<int>("userid"));
            IEnumerable<int> userids2 = dtpTRUsers.AsEnumerable().Select(c => c.Field<int>("userid"));
            // Except returns distinct ids in first-seen order and is evaluated lazily, so Count()
            // and the foreach each enumerate it. For example, note writers {5, 7, 9} minus
            // excluded {7, 12} gives suggestions 5 and 9.
            IEnumerable<int> buildIEnum = userids1.Except(userids2);

            // The Suggested block is written only when at least one id remains after the
            // exclusions.
            if (buildIEnum.Count() > 0)
            {
                __w.Write(@"
       <div style=""float: left; border: solid 1px #ccc; box-shadow: 1px 1px 1px #ccc; margin: 10px 10px 5px 20px;
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                     padding: 5px; width: 425px;"">
            <p style=""margin-top: 0px;"">
                <b>
                    ");
                __w.Write(LS.Tr.Do("Suggested", LS.Tr.TranslationEncoding.Attribute));
                __w.Write(@":</b></p>
            <ul style=""list-style: none; width: 400px; padding-left: 10px;"" id=""selectulclient"">
                ");
                foreach (int buildInt in buildIEnum)
                {
                    // Each suggestion carries data-cid and rel="hdu||<userid>", plus its
                    // HTML-encoded name and email, all read through the dictionary entry for that
                    // id.
                    __w.Write("\n                <li data-cid=\"");
                    __w.Write(usersList[buildInt]["userid"]);
                    __w.Write("\" class=\"popup\" rel=\"hdu||");
                    __w.Write(usersList[buildInt]["userid"]);
                    __w.Write("\" style=\"width: 400px;\">\n                    <span style=\"margin-top: 15px;\">\n                        ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(usersList[buildInt]["uname"]));
                    __w.Write("</span> \n                    <br />\n                    <span class=\"selectclientemail\">\n                        ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(usersList[buildInt]["uemail"]));
                    __w.Write("</span> </li>\n                ");
                }
                __w.Write("\n            </ul>\n        </div>\n    ");
            }

        }

        // clientid and adclientid are written empty. ticketid echoes the tid query value,
        // HTML-encoded so it cannot break out of the value attribute.
        __w.Write("\n<input type=\"hidden\" id=\"clientid\" name=\"clientid\" />\n<input type=\"hidden\" id=\"adclientid\" name=\"adclientid\" />\n<input type=\"hidden\" id=\"ticketid\" name=\"ticketid\" value=\"");
        __w.Write(HttpUtility.HtmlEncode(Request["tid"]));
        __w.Write("\" />\n");
    }

    #endregion

    #region RemoveCCClientFrm

    /// <summary>
    /// Creates the CC removal form the same way as the user picker, setting a class attribute but
    /// no inline style.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlremoveccclientfrm()
    {
        global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
        @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
        this.removeccclientfrm = @__ctrl;

        @__ctrl.ID = "removeccclientfrm";
        ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderremoveccclientfrm));

        return @__ctrl;
    }

    /// <summary>
    /// Lists the users linked to ticket tid through htblticketuserrelation, one li per user with
    /// rel="hdu||&lt;userid&gt;" and data-id. When the ticket has no linked users, an empty list is
    /// written. The hidden clients input is written empty.
    /// </summary>
    private void __Renderremoveccclientfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        __w.Write("\n");
        System.Data.DataTable dtpTRUsers = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.email, htblusers.name, htblusers.userdomain FROM htblticketuserrelation INNER JOIN 
                                                htblusers ON htblticketuserrelation.userid = htblusers.userid WHERE htblticketuserrelation.ticketid = @p1",
            DB.NewDBParameter("@p1", Request["tid"]));
        __w.Write("\n<ul>\n    ");
        foreach (System.Data.DataRow dr in dtpTRUsers.Rows)
        {
            __w.Write("\n    <li class=\"popup\" rel=\"hdu||");
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            __w.Write("\" data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userid"]));
            __w.Write("\"><span\n        style=\"margin-top: 15px;\">\n        ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["name"]));
            __w.Write("&nbsp;");
            // DBNull.ToString() returns an empty string, so a null userdomain is skipped just like
            // an empty one. Otherwise the encoded domain is shown in smaller text in parentheses.
            __w.Write(dr["userdomain"].ToString() == "" ? "" : "<span style=\"font-size: 11px;\">(" + System.Web.HttpUtility.HtmlEncode(dr["userdomain"]) + ")</span>");
            __w.Write("</span><br />\n        <span class=\"clientemail\">\n            ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["email"]));
            __w.Write("</span> </li>\n    ");
        }
        __w.Write("\n</ul>\n<input type=\"hidden\" id=\"clients\" name=\"clients\" />\n");
    }

    #endregion

    #region SelectSubscriberFrm

    /// <summary>
    /// Creates the subscriber selection form with the frmConfigPopup class, stores it in
    /// frmSelectSubscriber, and routes its rendering to __RenderfrmSelectSubscriber through the
    /// render delegate.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmSelectSubscriber()
    {
        global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
        @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
        this.frmSelectSubscriber = @__ctrl;

        @__ctrl.ID = "frmSelectSubscriber";
        ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmSelectSubscriber));

        return @__ctrl;
    }

    #endregion
}
}

/*
 * Renders the scan-time tab for one asset. It has a header part with styles and a jQuery script,
 * and a detail part that writes HTML straight to the response from ViewModel data.
 * __BuildControlTree wires the two parts to the master page's assethead and assetdetail
 * placeholders, and each part installs a render delegate instead of building child controls. The
 * detail part writes one table, allScanTimes, whose rows carry a rel group number from 1 to 5 and
 * the assetsummaryrow class. The script then hides, shows and restripes those rows from the
 * 'Never' text and the showNotScannedTargets checkbox. Windows assets also get a second table that
 * lists each scan item with its wait time, last attempt and duration.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel.Design;

#pragma warning disable 1591

namespace ASP {
    /// <summary>
    /// Page handler for the asset scan-time view. It derives from Asset_AssetScanTime, which
    /// supplies ViewModel and the other members used here but not declared in this class, and it is
    /// itself the IHttpHandler that serves the request.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class asset_assetscantime_aspx : global::Asset_AssetScanTime, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set only after the shared dependency list has been stored, so every later instance skips
        /// the setup in the constructor.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Shared by all instances of the page. The first constructor call fills it, and
        /// FrameworkInitialize attaches it to each page.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_assetscantime_aspx() {
            this.AppRelativeVirtualPath = "~/Asset/AssetScanTime.aspx";
            // Runs once per type. Because the flag is set only after the list is stored, an
            // instance that sees the flag set always finds the list ready.
            if ((global::ASP.asset_assetscantime_aspx.@__initialized == false)) {
                // The six entries are the page markup, the two master pages with their code files,
                // and this page's own code file, so changes to any of them are tracked for this
                // page.
                string[] fileDependencies = new string[6];
                fileDependencies[0] = "~/Asset/AssetScanTime.aspx";
                fileDependencies[1] = "~/asset.master";
                fileDependencies[2] = "~/asset.master.cs";
                fileDependencies[3] = "~/main.master";
                fileDependencies[4] = "~/main.master.cs";
                fileDependencies[5] = "~/Asset/AssetScanTime.aspx.cs";
                global::ASP.asset_assetscantime_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.asset_assetscantime_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Hooks the assethead content so that __RenderContent1 writes it directly instead of
        /// rendering child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the header part: CSS for the summary rows, including the hidden class the script
        /// toggles, then the script. The script relies on what the detail part writes: rows with
        /// class assetsummaryrow, rel values 1 to 5, the allScanTimes table id, the
        /// showNotScannedTargets checkbox id, and the text 'Never' inside the div of each row's
        /// second cell.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            // The script lays the rows out once on document ready. On each checkbox change it
            // posts the new choice to AssetActions.aspx as value 1 or 0, then lays the rows out
            // again at once, without waiting for the reply.
            @__w.Write("\n    <style type=\"text/css\">\n        div.summaryGroupHeader {\n            margin-top: " +
                    "5px;\n        }\n        tr.assetsummaryrow td {\n            white-space: nowrap !" +
                    "important;\n        }\n        tr.assetsummaryrow > td:not(:first-child) {\n         " +
                    "   padding-left: 11px;\n        }\n        .summaryGroupColumn {\n            padding" +
                    "-left: 10px;\n        }\n        .assetsummaryrow > td {\n            padding: 3px 0" +
                    "px;\n        }\n        .assetsummaryrow > td:first-child {\n            padding-lef" +
                    "t: 10px;\n        }\n        .hidden {\n            display: none;\n        }\n    </s" +
                    "tyle>\n    <script type=\"text/javascript\">\n        $(document).ready(function () {" +
                    "\n            fixScanTimeRows();\n        });\n\n        $(document).on(\'change\', \'#" +
                    "showNotScannedTargets\', function () {\n            $(this).attr(\'disabled\', \'disable" +
                    "d\');\n            $.post(\'");

            // The path prefix is spliced into a JavaScript string literal, so the post goes to
            // AssetActions.aspx under the application's root path.
            @__w.Write(LS.General.PathPrefix());

            // With the box clear, fixScanTimeRows hides each summary row whose second-cell div
            // reads exactly 'Never', then restripes with ne. A hidden row hands its own state to
            // the next summary row, and a shown row hands over the opposite. Example: A (ne) is
            // shown, B is hidden. B loses ne from A, C copies B, so C is plain and visible A, C
            // still alternate. Then each rel group 1 to 5 with no visible summary row has all its
            // rows hidden, header and column rows too. With the box checked, every allScanTimes
            // row is shown, including rows the server marked hidden.
            @__w.Write("AssetActions.aspx?action=showNotScannedTargets&value=\' + ($(this).prop(\'checked\') " +
                    "? \'1\' : \'0\'));\n            fixScanTimeRows();\n            $(this).removeAttr(\'disab" +
                    "led\');\n        });\n\n        function fixScanTimeRows() {\n            if (!$(\'#showN" +
                    "otScannedTargets\').prop(\'checked\')) {\n                $(\'.assetsummaryrow\').each" +
                    "(function () {\n                    if ($(this).find(\'td:nth-child(2) div\').html().t" +
                    "rim() === \'Never\') {\n                        $(this).addClass(\'hidden\');\n           " +
                    "             if ($(this).next().hasClass(\'assetsummaryrow\')) {\n                     " +
                    "       if ($(this).hasClass(\'ne\')) {\n                                $(this).next" +
                    "().addClass(\'ne\');\n                            }\n                            else {\n   " +
                    "                             $(this).next().removeClass(\'ne\');\n                   " +
                    "         }\n                        }\n                    }\n                    else if" +
                    " ($(this).next().hasClass(\'assetsummaryrow\')) {\n                        if ($(this).h" +
                    "asClass(\'ne\')) {\n                            $(this).next().removeClass(\'ne\');\n        " +
                    "                }\n                        else {\n                            $(this).n" +
                    "ext().addClass(\'ne\');\n                        }\n                    }\n            " +
                    "    });\n                for (var i = 1; i < 6; i++) {\n                    if ($(\'.asset" +
                    "summaryrow:not(.hidden)[rel=\"\' + i + \'\"]\').length === 0) {\n                        $(\'" +
                    "#allScanTimes tr[rel=\"\' + i + \'\"]\').addClass(\'hidden\');\n                    }\n     " +
                    "           }\n            }\n            else {\n                $(\'#allScanTimes tr\')." +
                    "removeClass(\'hidden\');\n                $(\'.assetsummaryrow\').each(function () {\n      " +
                    "              if ($(this).next().hasClass(\'assetsummaryrow\')) {\n                     " +
                    "   if ($(this).hasClass(\'ne\')) {\n                            $(this).next().removeCl" +
                    "ass(\'ne\');\n                        }\n                        else {\n                 " +
                    "           $(this).next().addClass(\'ne\');\n                        }\n               " +
                    "     }\n                });\n            }\n        }\n    </script>\n");

        }
        
        /// <summary>
        /// Hooks the assetdetail content so that __RenderContent2 writes it directly.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the detail part from ViewModel, reading every asset value from row 0 of DsAsset.
        /// Rows are grouped by rel: 1 is the summary, 2 direct agentless, 3 indirect agentless, 4
        /// limited agentless and 5 agent scans. Each group's header and column rows take the same
        /// rel and are hidden when the group has no data, so the script can hide a whole group with
        /// one selector.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            @__w.Write("\n");

            // Guards every Rows[0] read below. When DsAsset is empty, only a newline is written
            // and neither table appears.
            if (ViewModel.DsAsset.Rows.Count > 0) {

            @__w.Write("\n    <div class=\"mhead\" ");

                    // The checkbox bar is hidden for asset types not in
                    // AssetTypesToShowNotScannedFor, but the checkbox is still written. The script
                    // still reads its state, so for those types an unchecked box keeps rows that
                    // read 'Never' hidden as well.
                    if (!System.Linq.Enumerable.Contains(LS.WS.AssetScanTime.AssetTypesToShowNotScannedFor, ViewModel.AssetType)) {
                        @__w.Write("style=\"display: none;\"");
                    }

            @__w.Write(">\n        <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n    " +
                    "        <tbody>\n                <tr>          \n                    <td>\n           " +
                    "             <input type=\"checkbox\" id=\"showNotScannedTargets\" ");

                        // The box starts in the state held by ShowNotScannedTargets, and
                        // fixScanTimeRows reads that state on document ready.
                        if (ViewModel.ShowNotScannedTargets) {
                    @__w.Write("checked=\"checked\"");
                        }

            @__w.Write("/>\n                    </td>\n                    <td>\n                        <lab" +
                    "el for=\"showNotScannedTargets\" style=\"white-space: nowrap;\">\n                     " +
                    "       Show scanning targets which haven\'t been scanned (yet)\n                      " +
                    "  </label>\n                    </td>\n                    <td width=\"100%\"></td>" +
                    "\n                </tr>\n            </tbody>\n        </table>\n    </div>\n    \n    " +
                    "<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" id=\"allScanTimes" +
                    "\">\n        ");

            // Header and column rows for group 1 carry rel 1 and are hidden when HasSummaryData is
            // false. The script can also hide them when every rel 1 row reads 'Never'.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("Scan summary", true, 3, "scantime.png", "1", ViewModel.HiddenIfTrue(!ViewModel.HasSummaryData), ""));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryColumnsRow(new[] { string.Empty, "Date", string.Empty }, "1", ViewModel.HiddenIfTrue(!ViewModel.HasSummaryData)));

            @__w.Write("\n        ");

            // Each row gets its date text and its hidden class from the same column, so the shown
            // text and the row's visibility follow one value. A row hidden here is still shown
            // when the box is checked, because the script clears hidden on every row.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Created at",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["Firstseen"]),
                                string.Empty},
                            Info = "This value represents the first time Ralvorix or a user manually added this asset to the assets list. It does not require a successful scan.",
                            BackgroundColor = true,
                            Rel = "1",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["Firstseen"])
                        }));

            @__w.Write("\n        ");

            // Extras adds the credential text beside the date. ToString on a DBNull column yields
            // an empty string instead of throwing.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Last successful scan",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["Lastseen"]),
                                string.Empty},
                            Info = "This value represents the last time Ralvorix was able to successfully scan this asset directly.",
                            Rel = "1",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["Lastseen"]),
                            Extras = new System.Collections.Generic.Dictionary<string, string>
                            {
                                { "Credential(s)", ViewModel.DsAsset.Rows[0]["LastseenCredentials"].ToString() }
                            }
                        }));

            @__w.Write("\n        ");

            // The warning reads ErrorCount from the master page, so Master must be an assetmaster,
            // as set in __BuildControlTree; any other master makes the cast throw.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Last scan attempt",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["Lasttried"]),
                                string.Empty},
                            Info = "This value represents the last time Ralvorix tried to scan this asset directly.",
                            Warning = ((global::assetmaster)Master).ErrorCount > 0 ? "Scan issue found, please check the \"Scan Issues\" tab for the details." : string.Empty,
                            BackgroundColor = true,
                            Rel = "1",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["Lasttried"]),
                            Extras = new System.Collections.Generic.Dictionary<string, string>
                            {
                                { "Credential(s)", ViewModel.DsAsset.Rows[0]["LasttriedCredentials"].ToString() }
                            }
                        }));

            @__w.Write("\n\n        ");

            // Group 2 has one row per direct source, and each row is hidden on its own when its
            // column is empty. The group header follows HasDirectAgentlessData, not the individual
            // rows.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("Direct agentless scans", true, 3, "Asset-Recognition-Icon.png", "2", ViewModel.HiddenIfTrue(!ViewModel.HasDirectAgentlessData), ""));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryColumnsRow(new[] { string.Empty, "Last attempt", string.Empty }, "2", ViewModel.HiddenIfTrue(!ViewModel.HasDirectAgentlessData)));

            @__w.Write("\n        ");

            // BackgroundColor is set on every other row within a group. Inserting or removing a
            // row changes the alternation for all rows after it.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "On-premises AD Computer Path",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["lastscheduled"]),
                                string.Empty},
                            Info = "The last time that this asset was scanned using an on-premises Active Directory Computer Path target.",
                            BackgroundColor = true,
                            Rel = "2",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["lastscheduled"])
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "On-premises AD Domain",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["lastactivescan"]),
                                string.Empty},
                            Info = "The last time that this asset was scanned using an on-premises Active Directory Domain target.",
                            Rel = "2",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["lastactivescan"])
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Asset Radar",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["LastAssetRadarScan"]),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "2",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["LastAssetRadarScan"])
                        }));

            @__w.Write("\n        ");

            // This row reads LastAssetChangeLog instead of DsAsset. The time is formatted with the
            // user's date pattern plus " HH:mm:ss", so a pattern of dd/MM/yyyy gives dd/MM/yyyy
            // HH:mm:ss. With no value, the row gets the literal 'Never' and the hidden class.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Credential-free Device Recognition",
                            ColumnData = new string[] {
                                ViewModel.LastAssetChangeLog.HasValue
                                    ? ViewModel.LastAssetChangeLog.Value.ToString(LS.User.Current().DateFormat + " HH:mm:ss")
                                    : "Never",
                                string.Empty},
                            Rel = "2",
                            Class = ViewModel.LastAssetChangeLog.HasValue ? string.Empty : "hidden"
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "IP range",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["lastipscan"]),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "2",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["lastipscan"])
                        }));

            @__w.Write("\n        ");

                    // The Workgroup row is written only for Windows assets. For other assets group
                    // 2 simply has one row fewer.
                    if (ViewModel.IsWindows) {

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                            {
                                Title = "Workgroup",
                                ColumnData = new string[] {
                                    ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["lastWorkgroupScan"]),
                                    string.Empty},
                                Rel = "2",
                                Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["lastWorkgroupScan"])
                            }));

            @__w.Write("\n        ");

                    }

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Manual",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["Lasttriggered"]),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "2",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["LasttriggeredCredentials"]),
                            Extras = new System.Collections.Generic.Dictionary<string, string>
                            {
                                { "Credential(s)", ViewModel.DsAsset.Rows[0]["LasttriggeredCredentials"].ToString() }
                            }
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Microsoft Entra ID (Azure Active Directory)",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["AzureAd"]),
                                string.Empty},
                            Rel = "2",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["AzureAd"])
                        }));

            @__w.Write("\n\n        ");

            // Group 3 lists indirect sources. Its header follows HasIndirectAgentlessData.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("Indirect agentless scans", true, 3, "virtual.png", "3", ViewModel.HiddenIfTrue(!ViewModel.HasIndirectAgentlessData), ""));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryColumnsRow(new[] { string.Empty, "Date", string.Empty }, "3", ViewModel.HiddenIfTrue(!ViewModel.HasIndirectAgentlessData)));

            @__w.Write("\n        ");

            // Indirect rows combine the DsAsset column with the first IndirectScans entry of the
            // matching ScannedBy kind. FirstOrDefault yields the entry type's default when none
            // matches. HiddenIfEmpty receives the same arguments as GetDateOrNever, so the date
            // and the visibility come from the same inputs.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Intune",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["Intune"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Intune)),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["Intune"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Intune))
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "VMware Workspace One UEM",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["VMwareWorkspaceOneUEM"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.VMwareWorkspaceOneUem)),
                                string.Empty},
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["VMwareWorkspaceOneUEM"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.VMwareWorkspaceOneUem))
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Chrome OS",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["ChromeOs"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.ChromeOs)),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["ChromeOs"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.ChromeOs))
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Hyper-V",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["HypervGuest"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.HyperV)),
                                string.Empty},
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["HypervGuest"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.HyperV))
                        }));

            @__w.Write("\n        ");

            // Two DsAsset columns are passed along with the matching scan entry, in the same order
            // to both calls.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Vmware",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["VmwareGuest"], ViewModel.DsAsset.Rows[0]["VmwareEsxi"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.VMware)),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["VmwareGuest"], ViewModel.DsAsset.Rows[0]["VmwareEsxi"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.VMware))
                        }));

            @__w.Write("\n        ");

            // Same three-argument form as the row above, here with the instance and container
            // columns.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "AWS",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["AwsInstance"], ViewModel.DsAsset.Rows[0]["AwsContainer"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Aws)),
                                string.Empty},
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["AwsInstance"], ViewModel.DsAsset.Rows[0]["AwsContainer"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Aws))
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Azure",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["Azure"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Azure)),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["Azure"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Azure))
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "SCCM",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["lastSccmScan"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Sccm)),
                                string.Empty},
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["lastSccmScan"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Sccm))
                        }));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Citrix",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["Citrix"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Citrix)),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "3",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["Citrix"], ViewModel.IndirectScans.FirstOrDefault(x => x.ScannedById == LS.Enums.ScannedBy.Citrix))
                        }));

            @__w.Write("\n\n        ");

            // Group 4 holds a single performance row under its own header.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("Limited agentless scans", true, 3, "performance.png", "4", ViewModel.HiddenIfTrue(!ViewModel.HasLimitedAgentlessData), ""));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryColumnsRow(new[] { string.Empty, "Date", string.Empty }, "4", ViewModel.HiddenIfTrue(!ViewModel.HasLimitedAgentlessData)));

            @__w.Write("\n        ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "Performance",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["LastPerformanceScan"]),
                                string.Empty},
                            BackgroundColor = true,
                            Rel = "4",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["LastPerformanceScan"])
                        }));

            @__w.Write("\n\n        ");

                    // The agent group, header included, is written only for Windows, Linux or Mac
                    // assets. For others no rel 5 rows exist, and the script's check for group 5
                    // finds nothing to hide.
                    if (ViewModel.IsWindowsOrLinuxOrMac) {

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("Agent scans", true, 3, "lsagent_asset16.png", "5", ViewModel.HiddenIfTrue(!ViewModel.HasAgentData), ""));

            @__w.Write("\n            ");

            // Only the agent group fills the third column with Version, and its rows pass the
            // version as the second ColumnData entry.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryColumnsRow(new[] { string.Empty, "Date", "Version" }, "5", ViewModel.HiddenIfTrue(!ViewModel.HasAgentData)));

            @__w.Write("\n            ");

                        // The LsPush row is written by hand here instead of through MakeSummaryRow
                        // so that it can carry a version warning. It keeps what the script needs:
                        // the ne and assetsummaryrow classes, rel 5, and the date inside a div in
                        // the second cell.
                        if (ViewModel.IsWindows) {

            @__w.Write("\n                <tr class=\"ne assetsummaryrow");

                            // Hidden when lastlspush is empty. DBNull also gives an empty string
                            // here.
                            if (string.IsNullOrEmpty(ViewModel.DsAsset.Rows[0]["lastlspush"].ToString())) {
                                @__w.Write(" hidden");
                            }

            @__w.Write("\" rel=\"5\">\n                    <td width=\"150\" align=\"right\" valign=\"top\"><stro" +
                    "ng>LsPush:</strong>&nbsp;</td>\n                    <td align=\"left\" class=\"stippel\"" +
                    ">\n                        <div>\n                            ");

            // Encoded before writing, because this row is raw HTML rather than built by
            // MakeSummaryRow.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["lastlspush"])));

            @__w.Write("\n                        </div>\n                    </td>\n                    <td>");

            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.DsAsset.Rows[0]["LsPushVersion"].ToString()));

                        // Warns only when LsPush has run and its version text differs from the
                        // latest one. The check is an exact string comparison, so any difference
                        // in the text triggers it. The && short-circuits, so row 0 of DsLsClient
                        // is read only when lastlspush is set, and it must exist then.
                        if (ViewModel.DsAsset.Rows[0]["lastlspush"].ToString() != "" && ViewModel.DsAsset.Rows[0]["LsPushVersion"].ToString() != ViewModel.DsLsClient.Rows[0]["LatestLspushVersion"].ToString()) {

            @__w.Write("<span style=\"color:red\"> - Warning: Latest Lspush version is ");

            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.DsLsClient.Rows[0]["LatestLspushVersion"].ToString()));

            @__w.Write("</span>");

                        }

            @__w.Write("</td>\n                    <td></td>\n                </tr>\n            ");

                        }

            // The version column holds the LsAgentVersionDirect text, or an empty string when the
            // column is empty or DBNull. Unlike the LsPush row, there is no latest-version check.
            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "LsAgent directly via scan server",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["LastLsAgentDirect"]),
                                string.IsNullOrEmpty(ViewModel.DsAsset.Rows[0]["LsAgentVersionDirect"].ToString()) ? string.Empty : ViewModel.DsAsset.Rows[0]["LsAgentVersionDirect"].ToString()},
                            Rel = "5",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["LastLsAgentDirect"])
                        }));

            @__w.Write("\n            ");

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                        {
                            Title = "LsAgent via relay",
                            ColumnData = new string[] {
                                ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["LastLsAgentThroughRelay"]),
                                string.IsNullOrEmpty(ViewModel.DsAsset.Rows[0]["LsAgentVersionThroughRelay"].ToString()) ? string.Empty : ViewModel.DsAsset.Rows[0]["LsAgentVersionThroughRelay"].ToString()},
                            BackgroundColor = true,
                            Rel = "5",
                            Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["LastLsAgentThroughRelay"])
                        }));

            @__w.Write("\n            ");

                        // The LsFallback row, like LsPush, appears only for Windows assets.
                        if (ViewModel.IsWindows) {

            @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow
                            {
                                Title = "LsFallback",
                                ColumnData = new string[] {
                                    ViewModel.GetDateOrNever(ViewModel.DsAsset.Rows[0]["LastLsFallBack"]),
                                    string.Empty},
                                Rel = "5",
                                Class = ViewModel.HiddenIfEmpty(ViewModel.DsAsset.Rows[0]["LastLsFallBack"])
                            }));

            @__w.Write("\n            ");

                        }

                    }

            // Closes allScanTimes. The script's group hiding and unhiding are scoped to this
            // table's rows.
            @__w.Write("\n    </table>\n\n");

                    // The scan items table is written only for Windows assets and follows the
                    // summary table.
                    if (ViewModel.IsWindows) {

            @__w.Write("\n    <br class=\"clear\"/>\n\n    <table width=\"100%\" border=\"0\" cellpadding=\"0" +
                    "\" cellspacing=\"0\">\n        <tr>\n            <td class=\"compmenu\" style=\"border-bot" +
                    "tom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap;\" width=\"50%" +
                    "\" valign=\"middle\">\n                <strong>");

            @__w.Write(new LS.CustomControls.LsIconControl("lastseen.png", "", 16, "", "", ""));

            @__w.Write("&nbsp;Scan Items</strong>\n            </td>\n        </tr>\n        <tr>\n   " +
                    "         <td>\n                <a href=\"");

            // The button links to the scan item interval page under the application's root path.
            @__w.Write(LS.General.PathPrefix());

            @__w.Write("Scanning/Itemwaittime/\" class=\"btn\" style=\"margin: 15px;\">\n                   " +
                    " ");

            @__w.Write(new LS.CustomControls.LsIconControl("lastseen.png", string.Empty, 12, "", "", ""));

            @__w.Write("&nbsp;View Scanned Item Interval\n                </a>\n            </td>\n    " +
                    "    </tr>\n        <tr>\n            <td>\n                <table border=\"0\" cellpad" +
                    "ding=\"2\" cellspacing=\"0\" class=\"sortable\" style=\"border-top:1px solid #CCCCCC;" +
                    "\">\n                    <tr>\n                        <td width=\"16\" class=\"tblcell" +
                    "\">&nbsp;</td>\n                        <td align=\"left\" class=\"tblcell\" style=\"whit" +
                    "e-space: nowrap\">Scan item</td>\n                        <td align=\"left\" class=\"t" +
                    "blcell\" style=\"white-space: nowrap\">Wait time (days)</td>\n                        <" +
                    "td align=\"left\" class=\"tblcell\" style=\"white-space: nowrap\">Last scan attempt</t" +
                    "d>\n                        <td align=\"left\" class=\"tblcell\" style=\"white-space: now" +
                    "rap\">Scan time (seconds)</td>\n                        <td width=\"100%\" align=\"left" +
                    "\" class=\"tblcell\">&nbsp;</td>\n                    </tr>\n                    ");

            // Counts from 1, so even-numbered rows get the ne class. With three items, only the
            // second is striped.
            int rowNumber = 1;
            foreach (System.Data.DataRow scanItem in ViewModel.DsScanTime.Rows) {

            @__w.Write("\n                        <tr ");

                            if ((rowNumber % 2) == 0) {
                                @__w.Write("class=\"ne\" ");
                            }

            @__w.Write(">\n                            <td width=\"16\" align=\"center\" valign=\"middle\">\n  " +
                    "                              ");

            // The icon marks items never attempted: an empty lasttime, DBNull included, shows
            // nok.png, and anything else shows clock.gif.
            @__w.Write(new LS.CustomControls.LsIconControl(string.IsNullOrEmpty(scanItem["lasttime"].ToString()) ? "nok.png" : "clock.gif", string.Empty, 10, "", "", ""));

            @__w.Write("\n                            </td>\n                            <td align=\"le" +
                    "ft\" style=\"text-transform:capitalize;white-space: nowrap;\">\n            " +
                    "                    ");

            // Lower-cased here and capitalised by CSS text-transform, so a name such as SOFTWARE
            // shows as Software.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(scanItem["CFGname"].ToString().ToLowerInvariant()));

            @__w.Write("\n                            </td>\n                            <td align=\"righ" +
                    "t\" style=\"white-space: nowrap\">\n                                ");

                                // Mode is unboxed straight to ScanItemMode, so the stored value
                                // must be of the enum's underlying type. This cast sits outside
                                // any try, so a mismatch throws out of this method. Disabled is
                                // checked before the wait time, so it wins even when Waitdays is
                                // zero.
                                if ((LS.Enums.ScanItemMode)scanItem["Mode"] == LS.Enums.ScanItemMode.Disabled) {

            @__w.Write("\n                                    Disabled\n       " +
                        "                         ");

                                } else if (scanItem["Waitdays"].ToString() == "0") {

            // Reached when the Waitdays text is exactly 0. A value such as 0.0 would fall through
            // and be shown as a number.
            @__w.Write("\n                                    Always\n                 " +
                        "               ");

                                } else {

            // DataRow lookup by name falls back to ignoring case when there is no exact match, so
            // waitdays finds the Waitdays column. The value is written HTML-encoded in its string
            // form.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(scanItem["waitdays"]));

            @__w.Write("\n                                ");

                                }

            @__w.Write("\n                                &nbsp;&nbsp;\n                            </" +
                    "td>\n                            <td align=\"left\" style=\"white-space: nowrap\">\n " +
                    "                               ");

                                // A DBNull lasttime makes the cast throw, and the catch leaves the
                                // cell empty. Since the text is written only after the cast
                                // succeeds, no partial date appears.
                                try {

            DateTime lastTime = (System.DateTime)scanItem["lasttime"];
            // Formats the time with the current user's date pattern followed by 24-hour HH:mm:ss.
            @__w.Write(lastTime.ToString(LS.User.Current().DateFormat.ToString() + " HH:mm:ss"));

            @__w.Write("&nbsp;\n                                ");

                                } catch (Exception) {
                                }

            @__w.Write("\n                            </td>\n                            <td align=\"ri" +
                    "ght\" style=\"white-space: nowrap\">\n                                ");

                                try {

            @__w.Write(System.Convert.ToDouble(scanItem["Scantime"]).ToString("N2"));

            @__w.Write("\n                                ");

                                } catch (Exception) {

            @__w.Write("\n                                    &nbsp;\n                                ");

                                }

            @__w.Write("\n                            </td>\n                            <td align=\"rig" +
                    "ht\" >&nbsp;</td>\n                        </tr>\n                        ");
                // Advanced after each row, so striping follows the order of DsScanTime.Rows.
                rowNumber = (rowNumber + 1);

            @__w.Write("\n                ");

            }

            @__w.Write("\n                </table>\n            </td>\n        </tr>\n    </table>\n");

                    }

            }

        }
        
        /// <summary>
        /// Sets the page options and maps the two content parts to the master page placeholders
        /// assethead and assetdetail. The two literals are the whitespace around them in the
        /// markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(asset_assetscantime_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/asset.master";
            // View state and event validation are both off, so the page keeps no control state
            // between requests.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            System.Web.UI.IParserAccessor parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            System.Web.UI.LiteralControl literal;
            literal = new System.Web.UI.LiteralControl("\n");
            parser.AddParsedSubObject(literal);
            literal = new System.Web.UI.LiteralControl("\n");
            parser.AddParsedSubObject(literal);
        }
        
        /// <summary>
        /// Builds the control tree first, then attaches the shared dependency list, then turns on
        /// request validation for this request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.asset_assetscantime_aspx.@__fileDependencies);
            // From here on, form, query string and cookie values are validated when the page reads
            // them.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value, the same for every instance of this page type.
            return -1205302740;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request straight to the base page processing.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591

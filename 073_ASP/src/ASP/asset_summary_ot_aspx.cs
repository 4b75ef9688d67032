/*
 * Renders an OT summary block for an asset page by writing HTML straight to the response writer
 * instead of building child controls. The constructor sets the page's virtual path and registers
 * its file dependencies once, guarded by a static flag. FrameworkInitialize then builds the
 * control tree, which turns off view state, initializes culture and installs __Render__control1 as
 * the render delegate. Nothing is written unless the feature toggle is on, Type is 296 and DsOt
 * has rows. When it does write, it emits a header row, optional detail rows taken from the first
 * DsOt row, one row per extended-info entry, and a scan-info table.
 */
namespace ASP {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Ralvorix.FeatureToggles;
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class asset_summary_ot_aspx : global::Asset_Summary_Ot, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        /// <summary>
        /// Static, so it is shared by every instance: only the constructor that finds it false
        /// computes the dependency list.
        /// </summary>
        static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built once in the constructor; FrameworkInitialize
        /// adds it to every instance.
        /// </summary>
        static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_summary_ot_aspx() {
            string[] dependencies;
            base.AppRelativeVirtualPath = "~/Asset/Summary/Ot.aspx";
            // The flag is set only after the dependencies are stored, so later instances reuse the
            // static value instead of rebuilding the array.
            if ((ASP.asset_summary_ot_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Asset/Summary/Ot.aspx";
                dependencies[1] = "~/Asset/Summary/Ot.aspx.cs";
                ASP.asset_summary_ot_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.asset_summary_ot_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.asset_summary_ot_aspx @__ctrl) {
            // With view state off, nothing rendered here survives a postback; every request
            // re-renders from DsOt and the other inherited data.
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            // The page has no child controls; all output comes from this delegate when the page
            // renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The row-count test must stay last in this short-circuit chain, because every branch
            // below reads DsOt.Rows[0] and would throw on an empty table.
            if (((Ralvorix.FeatureToggles.FeatureTogglesProvider.IsSyncOtDataToClassicEnabled && (this.Type == 296)) 
                        && (this.DsOt.Rows.Count > 0))) {
                @__w.Write("\n    <table width=\"100%\" border=\"0\" cellpadding=\"3\" cellspacing=\"1\" style=\"border-col" +
                        "lapse: collapse\">\n        ");
                
                #line 13 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                // The header row is written once for the whole block, before any conditional rows.
                @__w.Write(LS.WS.AssetPageActions.MakeSummaryHeaderRow("OT", false, 2, "", "", "", ""));
                
                #line default
                #line hidden
                @__w.Write("\n        ");
                
                #line 14 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                // A DBNull field's ToString returns an empty string, so both a null column and an
                // empty value skip this row.
                if ((!(string.IsNullOrEmpty(this.DsOt.Rows[0]["OtComponentType"].ToString())) == true)) {
                    
                    #line default
                    #line hidden
                    
                    #line 15 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    // The stored integer is cast to the enum, and ToString gives the member name;
                    // for a number with no defined member it gives the digits instead, e.g. 99
                    // shows as "99".
                    @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = "Component type", Data = ((LS.Enums.OtComponentType)(LS.Utils.FixDbNull<int>(this.DsOt.Rows[0]["OtComponentType"]))).ToString(), Icon = "hardware.gif" }));
                    
                    #line default
                    #line hidden
                    @__w.Write("\n        ");
                    
                    #line 16 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                }
                
                #line default
                #line hidden
                
                #line 17 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                // Same null-or-empty guard as the component type; the route row appears only when
                // the column holds text.
                if ((!(string.IsNullOrEmpty(this.DsOt.Rows[0]["OTMainModuleRoute"].ToString())) == true)) {
                    
                    #line default
                    #line hidden
                    
                    #line 18 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = "Route", Data = LS.Utils.FixDbNull<string>(this.DsOt.Rows[0]["OTMainModuleRoute"]), Icon = "cluster16.png" }));
                    
                    #line default
                    #line hidden
                    @__w.Write("\n        ");
                    
                    #line 19 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                }
                
                #line default
                #line hidden
                
                #line 20 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                // The part-number row follows the same rule: it is skipped when the column is null
                // or empty.
                if ((!(string.IsNullOrEmpty(this.DsOt.Rows[0]["OtPartNumber"].ToString())) == true)) {
                    
                    #line default
                    #line hidden
                    
                    #line 21 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = "Part number", Data = LS.Utils.FixDbNull<string>(this.DsOt.Rows[0]["OtPartNumber"]), Icon = "sort-number.png" }));
                    
                    #line default
                    #line hidden
                    @__w.Write("\n        ");
                    
                    #line 22 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                }
                
                #line default
                #line hidden
                
                #line 23 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                // Each extended-info row becomes one summary row titled by its Key column and
                // filled with its Value column, in table order.
                if ((this.DsOtExtendedInfo.Rows.Count > 0)) {
                    
                    #line default
                    #line hidden
                    
                    #line 24 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    // This reads DsOtExtendedInfo without the this prefix; it is the same
                    // inherited member checked just above.
                    foreach (DataRow row in DsOtExtendedInfo.Rows) {
                        
                        #line default
                        #line hidden
                        
                        #line 25 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                        @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = row["Key"].ToString(), Data = row["Value"].ToString(), Icon = "services.png" }));
                        
                        #line default
                        #line hidden
                        @__w.Write("\n            ");
                        
                        #line 26 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    }
                    
                    #line default
                    #line hidden
                    
                    #line 27 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                }
                
                #line default
                #line hidden
                // The first table closes here, and the scan-info table is always opened, even when
                // no scan rows follow.
                @__w.Write("\n    </table>\n\n    <table id=\"otScanInfoTemp\">\n        <tbody>\n            ");
                
                #line 31 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                // Scan rows appear when either a scanner object exists or the row has a non-empty
                // scan target name; otherwise the scan table stays empty.
                if (OtScannedBy != null || !string.IsNullOrEmpty(LS.Utils.FixDbNull<string>(this.DsOt.Rows[0]["OtScanTargetName"])))
                {
                    
                    #line default
                    #line hidden
                    
                    #line 32 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    // When OtScannedBy is set it wins for every field; only when it is null are
                    // the sensor, target, protocol and port read from DsOt columns. These rows
                    // pass no icon.
                    @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = "Scan server (OT)", Data = (OtScannedBy is null ? this.DsOt.Rows[0]["OtSensorName"].ToString() : OtScannedBy.SensorName) }));
                    
                    #line default
                    #line hidden
                    @__w.Write("\n                ");
                    
                    #line 33 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = "Target", Data = (OtScannedBy is null ? this.DsOt.Rows[0]["OtScanTargetName"].ToString() : OtScannedBy.ScanTargetName) }));
                    
                    #line default
                    #line hidden
                    @__w.Write("\n                ");
                    
                    #line 34 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = "Protocol", Data = (OtScannedBy is null ? this.DsOt.Rows[0]["OtProtocolName"].ToString() : OtScannedBy.ProtocolName) }));
                    
                    #line default
                    #line hidden
                    @__w.Write("\n                ");
                    
                    #line 35 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                    // The port comes either from the DsOt column or from OtScannedBy.Port, and in
                    // both cases is turned into a string before display.
                    @__w.Write(LS.WS.AssetPageActions.MakeSummaryRow(new LS.Models.Assets.AssetSummaryRow() { Title = "On Port", Data = (OtScannedBy is null ? this.DsOt.Rows[0]["OtPort"].ToString() : OtScannedBy.Port.ToString()) }));
                    
                    #line default
                    #line hidden
                    @__w.Write("\n            ");
                    
                    #line 36 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
                }
                
                #line default
                #line hidden
                // Closes the scan table; this closing markup is written whenever the outer
                // condition held, matching the opening written above.
                @__w.Write("\n        </tbody>\n    </table>\n");
                
                #line 39 "Z:\cvs\D\Ralvorix\Asset\Summary\Ot.aspx"
            }
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base initialization runs first, so the control tree and dependencies are added
            // to an initialized page.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.asset_summary_ot_aspx.@__fileDependencies);
            // Turns on request validation, so the form, query string and cookie collections are
            // checked for unsafe input when they are read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 152256275;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Delegates straight to the base page handler; this class adds no request handling of
            // its own.
            base.ProcessRequest(context);
        }
    }
}

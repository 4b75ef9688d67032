/*
 * Renders an asset's OID key list inside the asset.master layout. The first constructor call
 * records the markup and code files the page depends on. FrameworkInitialize then builds the
 * control tree, attaches those dependencies and turns on request validation. __BuildControlTree
 * plugs two content templates into the master's placeholders: "assethead" gets only a line break,
 * and "assetdetail" is drawn by __RenderContent2. That renderer checks the feature licence first,
 * then writes one table row per entry in the master page's OIDKeys, or a single "No information
 * found" row when the list is empty.
 */
namespace ASP
{
    // ASP.assetoids_aspx
    public class assetoids_aspx: assetOIDs, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Static, so it is shared by every instance of the page: the first constructor call fills
        /// __fileDependencies and sets this flag, and later instances reuse that same list.
        /// </summary>
        private static bool __initialized;
        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public assetoids_aspx() {
            this.AppRelativeVirtualPath = "~/assetOIDs.aspx";
            if (!__initialized)
            {
                string[] __fileDependency = new string[6];
                __fileDependency[0] = "~/assetOIDs.aspx";
                __fileDependency[1] = "~/asset.master";
                __fileDependency[2] = "~/asset.master.cs";
                __fileDependency[3] = "~/main.master";
                __fileDependency[4] = "~/main.master.cs";
                __fileDependency[5] = "~/assetOIDs.aspx.cs";
                // The six paths cover the page, its code file and both master pages with their
                // code files. They are wrapped once here, and FrameworkInitialize adds the result
                // to each instance.
                __fileDependencies = this.GetWrappedFileDependencies(__fileDependency);
                __initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            // The head region receives nothing but a single newline literal.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            System.Web.UI.Control @__ctrl2 = __ctrl;
            // Only a render delegate is attached, so the detail region has no child controls and
            // all of its markup is written by __RenderContent2.
            @__ctrl2.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    \n    ");
            // Without feature access, the FeatureError page is executed in place with the OID
            // feature number as an integer. The method then returns, so no table is started.
            if ((License.HasAccessToFeatures() != true)) {
                __w.Write("\n        <div>\n            ");
                Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + ((int)(LS.Enums.FeatureType.OID)));
                __w.Write("\n        </div>\n    ");
                return;
            }
            __w.Write("\n        <table width=\"100%\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\">\n            <tbody>\n                ");
            // An empty OIDKeys list falls through to the else branch, which writes a single "No
            // information found" row instead of key rows.
            if ((((assetmaster)(Master)).OIDKeys.Count > 0)) {
                foreach (LS.Models.Oid.OIDKey key in ((assetmaster)(Master)).OIDKeys) {
                    __w.Write("\n                        <tr title=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(key.Key));
                    __w.Write("\">\n                            <td class=\"stippel\" style=\"white-space: nowrap\" width=\"24\" valign=\"top\" align=\"right\">&nbsp;&nbsp;&nbsp;</td>\n                            <td class=\"stippel\" style=\"white-space: nowrap\" valign=\"top\" align=\"right\">\n                                ");
                    // Uses the label with the key in parentheses when a label exists, else the key
                    // alone. For example, Label "Uptime" and Key "k1" give "Uptime (k1)", while an
                    // empty Label gives "k1".
                    string title = (string.IsNullOrEmpty(key.Label) ? key.Key : key.Label + " (" + key.Key + ")");
                    
                    __w.Write("\n                                <a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    // Label, key and title are each URL-encoded for the report query string. The
                    // same title is HTML-encoded separately for the tooltip attribute.
                    __w.Write("Report/report.aspx?det=web50OIDAssets&@label=");
                    __w.Write(System.Web.HttpUtility.UrlEncode(key.Label));
                    __w.Write("&@key=");
                    __w.Write(System.Web.HttpUtility.UrlEncode(key.Key));
                    __w.Write("&title=OID%20Data%20of:%20");
                    __w.Write(System.Web.HttpUtility.UrlEncode(title));
                    __w.Write("\" title=\"OID Data of: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(title));
                    __w.Write("\">\n                                    ");
                    // The visible link text leaves out the parenthesised key and shows only the
                    // label, or the key when the label is empty.
                    __w.Write(System.Web.HttpUtility.HtmlEncode((string.IsNullOrEmpty(key.Label) ? key.Key : key.Label)));
                    __w.Write("\n                                </a>\n                                :&nbsp;\n                            </td>\n                            <td class=\"stippel\" style=\"white-space: nowrap\" valign=\"top\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(key.Data));
                    __w.Write("</td>\n                            <td class=\"stippel\" width=\"100%\" valign=\"top\">&nbsp;</td>\n                        </tr>\n                    ");
                }
            }
            else {
                __w.Write("\n                        <tr><td><div style=\"margin-top: 10px;\">No information found.</div></td></tr>\n                    ");
            }
            __w.Write("\n            </tbody>\n        </table>\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(assetoids_aspx __ctrl) {
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/asset.master";
            // View state is switched off, and content reaches the master only through the two
            // templates registered below.
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The tree is built after the base setup and before dependencies are attached.
            // ValidateInput comes last, so request validation applies when request collections are
            // read during rendering.
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, so every instance of this page type reports the same hash.
            return 1074737872;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the whole request to the base page's processing.
            base.ProcessRequest(context);
        }
    }
}

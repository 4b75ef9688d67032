/*
 * Renders the address tab of a user page as HTML. It writes a header bar with an icon and, when
 * known, the last scan time. When AzureAdUser is set, it then writes a table with one row for each
 * non-empty street, city, state, postal code and country value. The constructor records the page
 * path and, once per type, its file dependencies in static fields. FrameworkInitialize then builds
 * the page, attaches those dependencies and enables request validation. One render delegate writes
 * all markup straight to the writer, so there are no child controls, and view state is off.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///user_tabs_azuread_address_aspx 的类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class user_tabs_azuread_address_aspx : global::User_Tabs_AzureAd_Address, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance. It stays false until the first constructor run has stored the
        /// dependency list, so later instances skip building it again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list for the markup and code-behind files. It is built once in the
        /// constructor and read in FrameworkInitialize on every request.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public user_tabs_azuread_address_aspx() {
            string[] dependencies;
            // The page is identified by its app-relative path, and this is set before any other
            // initialization.
            this.AppRelativeVirtualPath = "~/User/Tabs/AzureAd/Address.aspx";
            if ((global::ASP.user_tabs_azuread_address_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/User/Tabs/AzureAd/Address.aspx";
                dependencies[1] = "~/User/Tabs/AzureAd/Address.aspx.cs";
                // Both paths, the page and its code-behind, become one wrapped object, and adding
                // it later ties this page to changes in either file.
                global::ASP.user_tabs_azuread_address_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.user_tabs_azuread_address_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.user_tabs_azuread_address_aspx @__ctrl) {
            // View state is off because the tab is rendered afresh from AzureAdUser on each
            // request and keeps no posted state.
            @__ctrl.EnableViewState = false;
            
            #line 1 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Address.aspx"
            // Sets the culture before the render delegate is attached, so culture-sensitive work
            // during rendering sees it.
            this.InitializeCulture();
            
            #line default
            #line hidden
            // From here on, rendering the page calls @__Render__control1 instead of walking a
            // child control collection.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole tab in document order. Every dynamic value except the path prefix
        /// passes through HtmlEncode. Absent data shrinks the output rather than raising an error.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n<div data-parent-id=\"");
            // Constant parent id 2, which all three AzureAd tabs share. The data-id below is 2
            // here, 4 for organization and 5 for audit.
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(
            
            #line 3 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Address.aspx"
                                         2
            
            #line default
            #line hidden
            ));
            @__w.Write("\" data-id=\"");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(
            
            #line 3 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Address.aspx"
                                                              2
            
            #line default
            #line hidden
            ));
            @__w.Write("\" class=\"userdataTab\">\n    <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px; margin-top: -1" +
            "px;\">\n        <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            // The icon file name comes from the AzureAdAddress member of the data-type enum and is
            // placed after the path prefix and "images/".
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(LS.Enums.OnPremisesAdUserDataTypeMethods.GetIcon(LS.Enums.OnPremisesAdUserDataType.AzureAdAddress)));
            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;\n        " +
            "Microsoft Entra ID (Azure Active Directory) Address Information\n        <span id=\"lastuserscan\" class=\"lastuserscan\">\n            ");
            // The && short-circuits, so LastChanged is read only when a user exists. With no user
            // or no timestamp, the span stays empty.
            if (AzureAdUser != null && AzureAdUser.LastChanged != null) {
                @__w.Write("\n                &nbsp;-&nbsp;\n                Last scan attempt:&nbsp;");
                // Formatted with the current viewer's DateTimeFormat string, so each viewer sees
                // the scan time in their own format.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat)));
                @__w.Write("\n            ");
            }
            @__w.Write("\n        </span>\n    </div>\n    ");
            // With no user, the output is only the header bar and the closing div, and no table is
            // written.
            if (AzureAdUser != null) {
                @__w.Write("\n        <div class=\"inline-block\">\n            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" class=\"" +
                "tabTable\">\n                ");
                // IsNullOrEmpty drops rows for null or "" but keeps whitespace. A City of "  "
                // still yields a City row with blank text, and the same rule holds for every row
                // below.
                if (!string.IsNullOrEmpty(AzureAdUser.StreetAddress)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\"><strong>Street Address:</strong>&nbsp;</td>\n                        <td alig" +
                    "n=\"left\" class=\"stippel\">");
                    // Encoding keeps address text from turning into markup: "A & B St" is written
                    // as "A &amp; B St".
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.StreetAddress));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                if (!string.IsNullOrEmpty(AzureAdUser.City)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\"><strong>City:</strong>&nbsp;</td>\n                        <td align=\"left\" c" +
                    "lass=\"stippel\">");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.City));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                if (!string.IsNullOrEmpty(AzureAdUser.State)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\" style=\"white-space: nowrap;\"><strong>State / province:</strong>&nbsp;</td>\n" +
                    "                        <td align=\"left\" class=\"stippel\">");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.State));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                if (!string.IsNullOrEmpty(AzureAdUser.PostalCode)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\" style=\"white-space: nowrap;\"><strong>Zip / postal code:</strong>&nbsp;</td>" +
                    "\n                        <td align=\"left\" class=\"stippel\">");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.PostalCode));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                // The Country value is shown under the label "Country Code", exactly as stored.
                if (!string.IsNullOrEmpty(AzureAdUser.Country)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\" style=\"white-space: nowrap;\"><strong>Country Code:</strong>&nbsp;</td>\n        " +
                    "                <td align=\"left\" class=\"stippel\">");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.Country));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                @__w.Write("\n            </table>\n        </div>\n    ");
            }
            // Closes the outer div opened at the start, whether or not a user was found.
            @__w.Write("\n</div>\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization must run before the control tree is built on this page.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Uses the static list prepared by the constructor, which has already run for this
            // instance.
            this.AddWrappedFileDependencies(global::ASP.user_tabs_azuread_address_aspx.@__fileDependencies);
            // Enables request validation, so later reads of form, query string or cookie values
            // throw if they hold markup-like input.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a constant that identifies this page type to the page framework. The value
            // is the same on every call.
            return -1307842476;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Handler entry point, which leaves all request processing to the base page. The class
            // also requires session state, so the session is loaded for the request.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591

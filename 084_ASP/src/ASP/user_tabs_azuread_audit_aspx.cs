/*
 * Renders the audit tab of a user page. It writes a header with an icon and the last scan time.
 * When AzureAdUser is set, it adds a table holding the account state as a report link, and
 * optional rows for last logon, deletion time, password change time, password profile entries and
 * password policies. Construction records the page path and, once per type, the file dependencies.
 * FrameworkInitialize builds the page, attaches those dependencies and enables request validation.
 * One render delegate writes every piece of markup, with view state off.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///user_tabs_azuread_audit_aspx 的类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class user_tabs_azuread_audit_aspx : global::User_Tabs_AzureAd_Audit, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances. The first constructor run sets it after storing the
        /// dependency list, and later instances see true and skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped markup and code-behind dependencies, built once and added to the page
        /// on every request in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public user_tabs_azuread_audit_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/User/Tabs/AzureAd/Audit.aspx";
            if ((global::ASP.user_tabs_azuread_audit_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/User/Tabs/AzureAd/Audit.aspx";
                dependencies[1] = "~/User/Tabs/AzureAd/Audit.aspx.cs";
                // Wraps both paths, so this page is tied to changes in either the markup or its
                // code-behind.
                global::ASP.user_tabs_azuread_audit_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.user_tabs_azuread_audit_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.user_tabs_azuread_audit_aspx @__ctrl) {
            // View state is disabled because each request renders the tab again from AzureAdUser.
            @__ctrl.EnableViewState = false;
            
            #line 1 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Audit.aspx"
            // Culture is set while the page is being built, ahead of any formatting done during
            // rendering.
            this.InitializeCulture();
            
            #line default
            #line hidden
            // Rendering now runs @__Render__control1, which writes the markup directly instead of
            // rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the tab top to bottom. Dynamic text is HTML-encoded, and each optional section
        /// checks its own value before writing.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n<div data-parent-id=\"");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(
            
            #line 3 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Audit.aspx"
                                         2
            
            #line default
            #line hidden
            ));
            @__w.Write("\" data-id=\"");
            // Constant data-id 5 for this tab, beside the parent id 2 that all three AzureAd tabs
            // share.
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(
            
            #line 3 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Audit.aspx"
                                                              5
            
            #line default
            #line hidden
            ));
            @__w.Write("\" class=\"userdataTab\">\n    <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px; margin-top: -1" +
            "px;\">\n        <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            // The icon name is looked up for the AzureAdAudit member of the data-type enum and
            // follows the path prefix and "images/".
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(LS.Enums.OnPremisesAdUserDataTypeMethods.GetIcon(LS.Enums.OnPremisesAdUserDataType.AzureAdAudit)));
            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;\n        ");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)"));
            @__w.Write(" Audit Information\n        <span id=\"lastuserscan\" class=\"lastuserscan\">\n            ");
            // The short-circuit && keeps LastChanged from being read when there is no user.
            // Without a timestamp, the "Last scan attempt" text is omitted.
            if (AzureAdUser != null && AzureAdUser.LastChanged != null) {
                @__w.Write("\n                &nbsp;-&nbsp;\n                Last scan attempt:&nbsp;");
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat)));
                @__w.Write("\n            ");
            }
            @__w.Write("\n        </span>\n    </div>\n    ");
            // Without a user, the tab has only its header and closing div.
            if (AzureAdUser != null) {
                @__w.Write("\n        <div class=\"inline-block\">\n            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" class=\"" +
                "tabTable\" >\n                <tr>\n                    <td width=\"95\" align=\"right\" valign" +
                "=\"top\"><strong>State:</strong>&nbsp;</td>\n                    <td align=\"left\" class=\"" +
                "stippel\">\n                        <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                // Links to a report filtered by enabled state. The rest of the title is written
                // pre-escaped with %20, so its spaces survive in the query string.
                @__w.Write("Report/report.aspx?det=web50GetAzureAdUsersByIsEnabled&title=");
                // The title word and the @enabled value come from the same flag. True gives
                // "Enabled" and @enabled=1, false gives "Disabled" and @enabled=0, so the title
                // always matches the filter.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.AccountEnabled ? "Enabled" : "Disabled"));
                @__w.Write("%20in%20Microsoft%20Entra%20ID%20(Azure%20Active%20Directory)&@enabled=");
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.AccountEnabled ? "1" : "0"));
                @__w.Write("\">");
                // The link text repeats the same Enabled or Disabled word as the title.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.AccountEnabled ? "Enabled" : "Disabled"));
                @__w.Write(" in Microsoft Entra ID (Azure Active Directory)</a>\n                    </t" +
                "d>\n                </tr>\n                ");
                // Each optional date row appears only when its nullable value is set, formatted
                // with the current viewer's DateTimeFormat. A user with no LastLogon shows no
                // logon row.
                if (AzureAdUser.LastLogon != null) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\" style=\"white-space: nowrap;\"><strong>Last Resource logon:</strong>&nbsp;</td" +
                    ">\n                        <td align=\"left\" class=\"stippel\">");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.LastLogon.Value.ToString(LS.User.Current().DateTimeFormat)));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                // The deletion date row follows the same rule: it is written only when
                // DeletedDateTime has a value.
                if (AzureAdUser.DeletedDateTime != null) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\" style=\"white-space: nowrap;\"><strong>User Deletion Date:</strong>&nbsp;</td>" +
                    "\n                        <td align=\"left\" class=\"stippel\">");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.DeletedDateTime.Value.ToString(LS.User.Current().DateTimeFormat)));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                // The password change row is written only when LastPasswordChangeDateTime has a
                // value.
                if (AzureAdUser.LastPasswordChangeDateTime != null) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\" style=\"white-space: nowrap;\"><strong>Password last set:</strong>&nbsp;</td>" +
                    "\n                        <td align=\"left\" class=\"stippel\">");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.LastPasswordChangeDateTime.Value.ToString(LS.User.Current().DateTimeFormat)));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                // IsNullOrWhiteSpace is used here, so a profile made only of spaces is skipped too
                // and never reaches the JSON parser.
                if (!string.IsNullOrWhiteSpace(AzureAdUser.PasswordProfile)) {
                    // Reads the profile as a JSON object of string values into a dictionary keyed
                    // by setting name.
                    var passwordProfileSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<global::System.Collections.Generic.Dictionary<string,string>>(AzureAdUser.PasswordProfile);
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\" style=\"white-space: nowrap;\"><strong>Password Profile:</strong>&nbsp;</td>" +
                    "\n                        <td align=\"left\" class=\"stippel\">\n                   " +
                    "         ");
                    // Entries are written in the dictionary's enumeration order, one div for each
                    // entry that is kept.
                    foreach(var setting in passwordProfileSettings){ 
                        // Keys that start with "@" are hidden: {"a":"x","@b":"y"} renders only "a:
                        // x".
                        if(!setting.Key.StartsWith("@")){
                            @__w.Write("\n                                    <div class=\"passwordProfileSetting\">");
                            // Both key and value are encoded, so profile text is shown as text and
                            // never as markup.
                            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(setting.Key));
                            @__w.Write(": ");
                            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(setting.Value));
                            @__w.Write("</div>\n                                ");
                        }
                    }
                    @__w.Write("\n                        </td>\n                    </tr>\n                ");
                }
                // The policies are shown as one encoded string, not parsed, under the label
                // "Password PasswordPolicies".
                if (!string.IsNullOrWhiteSpace(AzureAdUser.PasswordPolicies)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"95\" align=\"right\" valign" +
                    "=\"top\" style=\"white-space: nowrap;\"><strong>Password PasswordPolicies:</strong>&nbsp" +
                    ";</td>\n                        <td align=\"left\" class=\"stippel\">");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.PasswordPolicies));
                    @__w.Write("</td>\n                    </tr>\n                ");
                }
                @__w.Write("\n                \n            </table>\n        </div>\n    ");
            }
            // Closes the outer div for both the user and the no-user case.
            @__w.Write("\n</div>\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization comes first, and the control tree for this page is built only
            // after it.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Adds the static dependency list that the constructor has already filled.
            this.AddWrappedFileDependencies(global::ASP.user_tabs_azuread_audit_aspx.@__fileDependencies);
            // Enables request validation, so markup-like input in form, query string or cookie
            // values throws when those values are read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a constant that identifies this page type to the page framework, the same on
            // every call.
            return -384567972;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Handler entry point that defers all processing to the base page. Session state is
            // required by the class, so the session is available.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591

/*
 * Renders the organization tab of a user page. It writes a header with an icon and the last scan
 * time. When AzureAdUser is set, it adds rows for company, department, job title, employee id,
 * employee type and direct manager, then the output of a subordinates page for the same user.
 * Company and department become links to reports filtered by tenant, company and department, with
 * each value URL-encoded and then HTML-encoded. The manager becomes a popup link to that manager's
 * user page. The constructor fills static dependency fields once, FrameworkInitialize builds the
 * page, and one render delegate writes all markup with view state off.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///user_tabs_azuread_organization_aspx 的类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class user_tabs_azuread_organization_aspx : global::User_Tabs_AzureAd_Organization, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared across instances. It turns true once the first constructor has stored the
        /// dependency list, so the list is built only once.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependencies for the page markup and its code-behind, read by
        /// FrameworkInitialize for every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public user_tabs_azuread_organization_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/User/Tabs/AzureAd/Organization.aspx";
            if ((global::ASP.user_tabs_azuread_organization_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/User/Tabs/AzureAd/Organization.aspx";
                dependencies[1] = "~/User/Tabs/AzureAd/Organization.aspx.cs";
                // One wrapped object covers both paths, so a change to either file concerns this
                // page.
                global::ASP.user_tabs_azuread_organization_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.user_tabs_azuread_organization_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.user_tabs_azuread_organization_aspx @__ctrl) {
            // No view state is kept, because the tab is rebuilt from AzureAdUser on every request.
            @__ctrl.EnableViewState = false;
            
            #line 1 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Organization.aspx"
            // Culture is set while the tree is built, before rendering formats dates.
            this.InitializeCulture();
            
            #line default
            #line hidden
            // Rendering is routed to @__Render__control1, which writes markup directly.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the tab in document order. Each row is guarded by its own value, and the
        /// subordinates page runs only when a user exists.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n\n<div data-parent-id=\"");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(
            
            #line 3 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Organization.aspx"
                                         2
            
            #line default
            #line hidden
            ));
            @__w.Write("\" data-id=\"");
            // Constant data-id 4 for this tab. The parent id 2 is the same as in the address and
            // audit tabs.
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(
            
            #line 3 "F:\Programs\Ralvorix\www\User\Tabs\AzureAd\Organization.aspx"
                                                              4
            
            #line default
            #line hidden
            ));
            @__w.Write("\" class=\"userdataTab\">\n    <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px; margin-top: -1" +
            "px;\">\n        <img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            // The icon name comes from the AzureAdOrganization member of the data-type enum.
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(LS.Enums.OnPremisesAdUserDataTypeMethods.GetIcon(LS.Enums.OnPremisesAdUserDataType.AzureAdOrganization)));
            @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;\n        ");
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)"));
            @__w.Write(" Organization Information\n        <span id=\"lastuserscan\" class=\"lastuserscan\">\n            ");
            // The && short-circuits, so a null user never has LastChanged read, and a missing
            // timestamp leaves the span empty.
            if (AzureAdUser != null && AzureAdUser.LastChanged != null) {
                @__w.Write("\n                &nbsp;-&nbsp;\n                Last scan attempt:&nbsp;");
                // Formatted with the current viewer's DateTimeFormat string.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat)));
                @__w.Write("\n            ");
            }
            @__w.Write("\n        </span>\n    </div>\n    ");
            // With no user, neither the table nor the subordinates page is written, and only the
            // header and closing markup remain.
            if (AzureAdUser != null) {
                @__w.Write("\n        <div class=\"inline-block\">\n            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" class=\"" +
                "tabTable\"> \n                ");
                if (!string.IsNullOrEmpty(AzureAdUser.CompanyName)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"90\" align=\"right\" valign=\"top\"" +
                    "><strong>Company:</strong>&nbsp;</td>\n                        <td align=\"left\" cl" +
                    "ass=\"stippel\" style=\"max-width:300px\">\n                            ");
                    @__w.Write("\n                            <a href=\"");
                    // Unlike the audit tab, the path prefix in these report links is HTML-encoded.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                    // The &amp; in the href is the HTML form of &, so the browser sends a plain &
                    // between query parameters. The title text itself carries literal spaces.
                    @__w.Write("Report/report.aspx?det=web50GetAzureAdUsersByTenantIdAndCompanyName&amp;title=Users in company ");
                    // Values bound for the URL are URL-encoded first and HTML-encoded second.
                    // "R&D" becomes "R%26D", which HTML encoding leaves unchanged, so the & cannot
                    // split the query. A space becomes "+".
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(AzureAdUser.CompanyName) ? "(Blank company)" : global::System.Web.HttpUtility.UrlEncode(AzureAdUser.CompanyName)));
                    @__w.Write(" from tenant ");
                    // AzureAdUserTenantId is turned into text with ToString before encoding. It
                    // appears both in the title and as @TenantId.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUserTenantId.ToString())));
                    @__w.Write(" &amp;@CompanyName=");
                    // The same URL-encoded company name feeds the @CompanyName filter that the
                    // report receives.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUser.CompanyName)));
                    @__w.Write("&amp;@TenantId=");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUserTenantId.ToString())));
                    @__w.Write("\">\n                                ");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(AzureAdUser.CompanyName) ? "(Blank company)" : AzureAdUser.CompanyName));
                    @__w.Write(" \n                            </a>\n                        </td>\n                    </tr>\n                ");
                }
                // The department row is guarded by Department alone, so it can appear even when
                // CompanyName is empty.
                if (!string.IsNullOrEmpty(AzureAdUser.Department)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"90\" align=\"right\" valign=\"top\"" +
                    "><strong>Department:</strong>&nbsp;</td>\n                        <td align=\"left\" cl" +
                    "ass=\"stippel\" style=\"max-width:300px\">\n                            <a href=\"");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                    @__w.Write("Report/report.aspx?det=web50GetAzureAdUsersByTenantIdAndCompanyNameAndDepartment&amp;title=Users in department ");
                    // With Department "Sales" and no company, the title reads "Users in department
                    // Sales from company (Blank company) from tenant …". In that case the
                    // @CompanyName value below is written empty.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(AzureAdUser.Department) ? "(Blank department)" : global::System.Web.HttpUtility.UrlEncode(AzureAdUser.Department)));
                    @__w.Write(" from company ");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(AzureAdUser.CompanyName) ? "(Blank company)" : global::System.Web.HttpUtility.UrlEncode(AzureAdUser.CompanyName)));
                    @__w.Write(" from tenant ");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUserTenantId.ToString())));
                    @__w.Write(" &amp;@CompanyName=");
                    // Passes the company on as a filter, so the department report is limited to
                    // the same tenant and company.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUser.CompanyName)));
                    @__w.Write("&amp;@TenantId=");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUserTenantId.ToString())));
                    @__w.Write("&amp;@Department=");
                    // The department filter is URL-encoded like the other parameters, so "A&B"
                    // arrives as one value.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUser.Department)));
                    @__w.Write("\">\n                                ");
                    // The link text uses the stored department, only HTML-encoded, so it reads
                    // exactly as stored.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(AzureAdUser.Department) ? "(Blank department)" : AzureAdUser.Department));
                    @__w.Write("<br/>\n                            </a>\n                        </td>\n                    </tr>\n                ");
                }
                // The job title row is plain encoded text, written only when JobTitle is
                // non-empty.
                if (!string.IsNullOrEmpty(AzureAdUser.JobTitle)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"90\" align=\"right\" valign=\"top\"" +
                    "><strong>Title:</strong>&nbsp;</td>\n                        <td align=\"left\" cla" +
                    "ss=\"stippel\">\n                            ");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.JobTitle));
                    @__w.Write("\n                        </td>\n                    </tr>\n                ");
                }
                // The employee id is shown as encoded text when present.
                if (!string.IsNullOrEmpty(AzureAdUser.EmployeeId)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"90\" align=\"right\" valign=\"top" +
                    "\" style=\"white-space: nowrap;\"><strong>Employee ID:</strong>&nbsp;</td>\n          " +
                    "              <td align=\"left\" class=\"stippel\">\n                            ");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.EmployeeId));
                    @__w.Write("\n                        </td>\n                    </tr>\n                ");
                }
                // Writes an "Employee Type" row as encoded text when EmployeeType is non-empty.
                if (!string.IsNullOrEmpty(AzureAdUser.EmployeeType)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"90\" align=\"right\" valign=\"top" +
                    "\" style=\"white-space: nowrap;\"><strong>Employee Type:</strong>&nbsp;</td>\n      " +
                    "                  <td align=\"left\" class=\"stippel\">\n                        " +
                    "    ");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.EmployeeType));
                    @__w.Write("\n                        </td>\n                    </tr>\n                ");
                }
                if (!string.IsNullOrEmpty(AzureAdUser.EmployeeType)) {
                    @__w.Write("\n                    <tr>\n                        <td width=\"90\" align=\"right\" valign=\"top" +
                    "\" style=\"white-space: nowrap;\"><strong>Employee type:</strong>&nbsp;</td>\n       " +
                    "                 <td align=\"left\" class=\"stippel\">\n                            " +
                    "");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(AzureAdUser.EmployeeType));
                    @__w.Write("\n                        </td>\n                    </tr>\n                ");
                }
                // The manager row depends only on Manager being non-null. Its label cell has no
                // fixed width, unlike the other label cells.
                if (AzureAdUser.Manager != null) {
                    @__w.Write("\n                    <tr>\n                        <td align=\"right\" valign=\"top\" style=\"" +
                    "white-space: nowrap;\"><strong>Direct manager:</strong>&nbsp;</td>\n                 " +
                    "       <td align=\"left\" class=\"stippel\">\n                            <a class" +
                    "=\"popup userpopup\" rel=\"upn||");
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUser.Manager.UserPrincipalName)));
                    @__w.Write("\" href=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("user.aspx?upn=");
                    // The href opens user.aspx for the manager, using the same URL-encoded UPN as
                    // the rel attribute.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.UrlEncode(AzureAdUser.Manager.UserPrincipalName)));
                    @__w.Write("\">\n                                ");
                    // Shows the display name, falling back to the UPN when the name is null or
                    // empty.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(AzureAdUser.Manager.DisplayName) ? AzureAdUser.Manager.UserPrincipalName : AzureAdUser.Manager.DisplayName));
                    @__w.Write("\n                            </a>\n                        </td>\n       " +
                    "             </tr>\n                ");
                }
                @__w.Write("\n                   </table>\n           </div>\n           ");
                // Executes the Subordinates page within the current request, passing this user's
                // UPN in the query string, after the table's div is closed. Its output becomes
                // part of this response.
                Server.Execute(LS.General.PathPrefix() + "User/Tabs/SubPages/Subordinates.aspx?upn=" + AzureAdUser.UserPrincipalName);
            }
            // Closes the outer div. This tab alone adds a line break before it.
            @__w.Write("\n    <br />\n</div>\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base initialization must run before the control tree is built.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Attaches the dependency list that the constructor filled in the static field.
            this.AddWrappedFileDependencies(global::ASP.user_tabs_azuread_organization_aspx.@__fileDependencies);
            // Enables request validation, so reading form, query string or cookie values
            // containing markup-like input throws.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a constant that identifies this page type to the page framework, the same on
            // every call.
            return 1783877905;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Handler entry point that hands the whole request to the base page. The class
            // requires session state, so the session is loaded for it.
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591

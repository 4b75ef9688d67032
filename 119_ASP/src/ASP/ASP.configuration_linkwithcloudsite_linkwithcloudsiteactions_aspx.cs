/*
 * Renders one popup fragment of the Cloud-linking dialogs, chosen by the action query value:
 * unlinking, retrying the initial push, picking a sync server and checking prerequisites, logging
 * in and choosing a site, or linking by code or by email. FrameworkInitialize runs the
 * control-tree builder, which creates six forms through their own builder methods, stores each in
 * an inherited field and adds them to the page in a fixed order. The page render delegate then
 * writes the style and script for the requested action and renders only the form at the matching
 * index in Controls. Each form renders through its own delegate from ViewModel and Request values.
 * The emitted scripts post back to this same page with further action values to drive the dialog
 * in the browser.
 */
namespace ASP {
    
    
    /// <summary>
    /// The base class supplies ViewModel, Request, InitializeCulture and the form and input fields
    /// that the builders below assign, so renaming any of those there breaks this class.
    /// Implementing IHttpHandler lets ASP.NET hand requests directly to ProcessRequest.
    /// </summary>
    public class configuration_linkwithcloudsite_linkwithcloudsiteactions_aspx : global::configuration_LinkWithCloudSite_LinkWithCloudSiteActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so every instance in the application domain shares it. It becomes true once the
        /// first constructed page has stored the dependency list, and later constructions skip that
        /// work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped result of GetWrappedFileDependencies from the first construction.
        /// FrameworkInitialize passes it to AddWrappedFileDependencies on every request, and only
        /// those two base methods interpret it, which is why it is typed as object.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_linkwithcloudsite_linkwithcloudsiteactions_aspx() {
            string[] dependencies;
            // Set on each instance because it is per-instance state of the base page. The scripts
            // below post to this same path with other action values.
            this.AppRelativeVirtualPath = "~/configuration/LinkWithCloudSite/LinkWithCloudSiteActions.aspx";
            // The check and the later set are not locked, so two simultaneous first requests may
            // both build the list. Both build it from the same two paths.
            if ((global::ASP.configuration_linkwithcloudsite_linkwithcloudsiteactions_aspx.@__initialized == false)) {
                // The markup file and its code-behind are the two dependencies. Adding a path here
                // also means resizing the array to match.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/LinkWithCloudSite/LinkWithCloudSiteActions.aspx";
                dependencies[1] = "~/configuration/LinkWithCloudSite/LinkWithCloudSiteActions.aspx.cs";
                // Wraps the paths in the form that AddWrappedFileDependencies expects later. The
                // field is written before the flag, so on this thread the flag is never true while
                // the list is still unset.
                global::ASP.configuration_linkwithcloudsite_linkwithcloudsiteactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_linkwithcloudsite_linkwithcloudsiteactions_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlconfirmunlinkinstallationForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Publishes the form through the inherited field, so code in the base class can reach
            // this instance during the request.
            this.confirmunlinkinstallationForm = @__ctrl;
            @__ctrl.ID = "confirmunlinkinstallationForm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 435px;");
            // Replaces default child rendering with the method below. Anything added to this
            // form's Controls would not appear unless that method rendered it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderconfirmunlinkinstallationForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the two-stage unlink question. The second span starts hidden, and the
        /// confirmunlinkinstallation script hides the first span and shows the second when Confirm
        /// is clicked. The hidden keepdata input posts 0 by default. The script sets it to 1 only
        /// through the Keep Data button, so leaving through Delete Data keeps 0.
        /// </summary>
        private void @__RenderconfirmunlinkinstallationForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <span id=\"confirmUnlinkText\">Are you sure you want to ");
            // Both wording constants are HTML-encoded, so any markup characters in them appear as
            // text rather than as tags.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Utility.Constants.CloudPlatformSiteUnlinkVerbAndParticularNoun));
            @__w.Write("?</span>\r\n        <span id=\"keepDataText\" style=\"display: none;\">Do you want to" +
                    " keep this installation\'s data in ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Utility.Constants.CloudPlatformSiteAndParticularNoun));
            // The name keepdata is what the form posts, and the id keepdata is what the script
            // writes to. Both must match the script in __Render__control1.
            @__w.Write(" or delete it? Whichever option you choose, your data will remain in your local Lansweep" +
                    "er installation.</span>\r\n        <input type=\"hidden\" id=\"keepdata\" name=\"keepdata" +
                    "\" value=\"0\"/>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlconfirmretryinitialpushForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.confirmretryinitialpushForm = @__ctrl;
            @__ctrl.ID = "confirmretryinitialpushForm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 435px;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderconfirmretryinitialpushForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a single question. The matching script binds a click handler that disables the
        /// dialog's OK once pressed, and it hides the OK element found under a .ui-button.
        /// </summary>
        private void @__RenderconfirmretryinitialpushForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <span>Are you sure you want to retry the initial push to ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
            @__w.Write(" right now?</span>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlCheckPrerequisitesForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.CheckPrerequisitesForm = @__ctrl;
            @__ctrl.ID = "CheckPrerequisitesForm";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display: none;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderCheckPrerequisitesForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes two alternating parts: a sync-server picker and a progress view of the
        /// prerequisite checks. Which part is visible at load depends on the changeserver query
        /// value and the number of scan servers, and the script swaps the parts once a server is
        /// chosen. Each prerequisite becomes two table rows that the script hides, colours and
        /// counts.
        /// </summary>
        private void @__RenderCheckPrerequisitesForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <div id=\"selectSyncServerFormPart\" ");
            // The picker is hidden only when no server change is requested and there is exactly
            // one scan server. Example: one server without changeserver hides the picker and shows
            // progress, while two servers, or changeserver=1, show the picker. With zero servers
            // and no changeserver, neither this condition nor the one on the progress part
            // applies, so both parts are visible.
            if (((base.Request["changeserver"] != "1") 
                        && (ViewModel.ScanServers.Count == 1))) {
                @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">\r\n            ");
            // The wording differs between switching the sync server and choosing one for the first
            // link. Only the first-link text uses the link-wording constant.
            if ((base.Request["changeserver"] == "1")) {
                @__w.Write("\r\n                <p>Which server would you like to use as your new sync server?</p>\r" +
                        "\n                <p>This server will be responsible for syncing your data with ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
                @__w.Write(". Your new sync server will take over the sync from the old server, from this po" +
                        "int onward.</p>\r\n                <p style=\"font-weight: bold;\">Your new sync server" +
                        "</p>\r\n            ");
            }
            else {
                @__w.Write("\r\n                <p>To ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Utility.Constants.CloudPlatformSiteLinkAndNonParticularNoun));
                @__w.Write(", you must choose a sync server. This server will be responsible for syncing all" +
                        " of your data with ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
                @__w.Write(".</p>\r\n                <p style=\"font-weight: bold;\">Your sync server</p>\r" +
                        "\n            ");
            }
            // The empty-valued first option keeps the select on "None selected..." until the user
            // picks a server. The change handler ignores an empty value, so choosing this option
            // again starts nothing.
            @__w.Write(@"

            <select id=""scanServerSelect"" name=""scanServerSelect"" class=""required"">
                <option value="""">None selected...</option>
                ");
            // One option per scan server, with the encoded server name as both value and label.
            // The value is what StartPrerequisiteChecks and the retry requests post as servername.
            foreach (LS.Models.ScanServer fs in ViewModel.ScanServers) {
                @__w.Write("\r\n                    <option value=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(fs.ServerName));
                @__w.Write("\" ");
                // Servers listed in SuccessfulScanservers are marked data-ready="1".
                // confirmServerSelection reads that attribute and goes straight to
                // successfulOutcome without posting any checks.
                if (ViewModel.SuccessfulScanservers.Contains(fs.ServerName)) {
                    @__w.Write("data-ready=\"1\"");
                }
                @__w.Write(">");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(fs.ServerName));
                @__w.Write("</option>\r\n                ");
            }
            @__w.Write("\r\n            </select>\r\n        </div>\r\n        <div id=\"showPrerequisitesFormPart" +
                    "\" ");
            // The progress part is hidden when a server change is requested or when more than one
            // server must first be chosen. This is the inverse of the picker condition except when
            // there are zero servers.
            if (((base.Request["changeserver"] == "1") 
                        || (ViewModel.ScanServers.Count > 1))) {
                @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">\r\n            <p id=\"cloudPrerequisitesTopMessage\">\r\n                ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Ralvorix"));
            @__w.Write(" checked the prerequisites needed to link your local installation with a ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud site"));
            @__w.Write(".\r\n            </p>\r\n            <div id=\"cloudPrerequisitesProgressBar\" data-s" +
                    "uccess=\"0\"><div></div><div></div></div>\r\n            <div id=\"cloudPrerequisitesPr" +
                    "ogressMessage\"><div><b>0 out of ");
            // Seeds the counter with zero successes out of PrerequisitesList.Count.
            // setPrerequisitesProgressBar later rewrites this text using a total from the same
            // list, so the two agree.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.PrerequisitesList.Count));
            @__w.Write("</b> successful prerequisite checks.</div></div>\r\n            <div id=\"prerequisites" +
                    "Divider\"></div>\r\n            <table id=\"cloudPrerequisiteButtons\">\r\n                <" +
                    "tr>\r\n                    <td>\r\n                        <p id=\"prerequisiteInfo\" style" +
                    "=\"font-weight: bold;\">Checking requirements validation...</p>\r\n                     " +
                    "   <p id=\"prerequisiteError\" style=\"font-weight: bold; display: none;\">One or more pr" +
                    "erequisite checks failed.</p>\r\n                    </td>\r\n                    <td>\r" +
                    "\n                        <a href=\"#\" class=\"disabled cloudButton\" id=\"dialogRetry\">Ret" +
                    "ry</a>\r\n                        <a href=\"#\" class=\"cloudButton\" id=\"autoResolveTls\" s" +
                    "tyle=\"display: none;\">Auto resolve TLS</a>\r\n                    </td>\r\n               " +
                    " </tr>\r\n            </table>\r\n            <div id=\"prerequisitesTableDiv\">\r\n         " +
                    "       <table cellspacing=\"0\" cellpadding=\"0\" style=\"margin-left: -16px;\">\r\n         " +
                    "           <tbody>\r\n                        ");
            // Each prerequisite emits exactly two rows: a status row with id prerequisiteN and
            // data-number N, then a hidden detail row. The script finds the status row by id from
            // the server's results, reaches the detail row with next(), and counts hidden rows
            // divided by two as successes. A third row per prerequisite would therefore skew both
            // the lookup and the counts.
            foreach (LS.Models.PrerequisiteObject p in ViewModel.PrerequisitesList) {
                @__w.Write("\r\n                            <tr id=\"prerequisite");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(p.Number));
                @__w.Write("\" data-number=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(p.Number));
                // The three icons start with verifying visible and success and failure hidden.
                // setSuccess, setFailure and setDependencyFailure switch between them by class.
                @__w.Write("\">\r\n                                <td>\r\n                                    " +
                        "<img alt=\"\" width=\"16\" height=\"16\" src=\"");
                // Each icon path begins with PathPrefix(), as every image and request URL in this
                // page does.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("img/spinner.gif\" class=\"prerequisiteVerifying\"/>\r\n                               " +
                        "     <img alt=\"\" width=\"16\" height=\"16\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/check-circle.png\" class=\"prerequisiteSuccess\" style=\"display: none;\"/>\r" +
                        "\n                                    <img alt=\"\" width=\"16\" height=\"16\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/cross-circle.png\" class=\"prerequisiteFailure\" style=\"display: none;\"/>" +
                        "\r\n                                    &nbsp;<b>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(p.Name));
                @__w.Write("</b>\r\n                                </td>\r\n                            </tr>\r" +
                        "\n                            <tr class=\"prerequisiteFailure\" style=\"display: none;" +
                        "\">\r\n                                <td style=\"padding: 0px 20px 10px 20px; margin" +
                        "-top: -5px;\">\r\n                                    <div class=\"prerequisiteFailure" +
                        "Description\">");
                // FullErrorMessage(null) is written as markup rather than encoded text, which
                // suits the anchor styling given to .prerequisiteFailureDescription a. setFailure
                // may later replace this content with a message returned by the server.
                @__w.Write(p.FullErrorMessage(null));
                @__w.Write("</div>\r\n                                    <div class=\"dependencyFailureDesc" +
                        "ription\" style=\"display: none; color: #b6b6b6;\">");
                // Shown instead of the failure message when a result has status '2', with the
                // failure icon greyed out. finishPrerequisiteChecks treats a greyed icon as not
                // calling for the TLS or proxy buttons.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.Cloud.CloudPrerequisite.DependencyFailureDescription));
                @__w.Write("</div>\r\n                                </td>\r\n                            </tr>\r" +
                        "\n                        ");
            }
            @__w.Write("\r\n                    </tbody>\r\n                </table>\r\n            </div>\r\n   " +
                    "     </div>\r\n   ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControldisplayName() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.displayName = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "displayName";
            @__ctrl.ID = "displayName";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("required", "true");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "nospecialsigns");
            @__ctrl.MaxLength = 40;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControldescription() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.description = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "description";
            @__ctrl.ID = "description";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "nospecialsigns");
            @__ctrl.MaxLength = 1000;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlselectedDuplicateSiteKeys() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.selectedDuplicateSiteKeys = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.Name = "selectedDuplicateSiteKeys";
            @__ctrl.ID = "selectedDuplicateSiteKeys";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdCloudConfigurationForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addCloudConfigurationForm = @__ctrl;
            @__ctrl.ID = "addCloudConfigurationForm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 580px;");
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl1;
            @__ctrl1 = this.@__BuildControldisplayName();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Added first, so the render delegate reaches it as Controls[0]. Inserting another
            // child before it shifts every index and puts the wrong input in each table cell.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl2;
            @__ctrl2 = this.@__BuildControldescription();
            // Second child, reached as Controls[1] in the description row.
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl3;
            @__ctrl3 = this.@__BuildControlselectedDuplicateSiteKeys();
            // Third child, reached as Controls[2] inside the duplicate warning pane.
            @__parser.AddParsedSubObject(@__ctrl3);
            // Because a render delegate is set, the three children appear only where that delegate
            // calls RenderControl on them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderaddCloudConfigurationForm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes three panes: a wait-for-login pane with the user code, a hidden table of site,
        /// name and description fields that is revealed after login, and a hidden
        /// duplicate-installation warning. Which login elements show at load depends on
        /// ViewModel.Error, and the script moves between the panes as requests return.
        /// </summary>
        private void @__RenderaddCloudConfigurationForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write(@"
        <div id=""addCloudConfigurationData"">
            <div id=""waitForLoginPane"">
                <div id=""cloudUserCodeSpinner"" style=""margin: auto; width: 16px; margin-bottom: 5px;");
            // When ViewModel.Error is set, the spinner and the user-code message are hidden and
            // the error block below is shown. When it is empty the opposite holds, so exactly one
            // of the two states is visible at load.
            if ((string.IsNullOrEmpty(ViewModel.Error) == false)) {
                @__w.Write("display: none;");
            }
            @__w.Write("\">\r\n                    <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("img/spinner.gif\" width=\"16\" height=\"16\"/>\r\n                </div>\r\n        " +
                    "        <div id=\"cloudUserCodeDiv\" ");
            if ((string.IsNullOrEmpty(ViewModel.Error) == false)) {
                @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">\r\n                    <span>Waiting for a successful login with user code <b id=" +
                    "\"cloudUserCode\">");
            // The user code the person must confirm. The script replaces this text when a new code
            // is requested.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.UserCode));
            @__w.Write("</b> in another tab or window.</span><br/>\r\n                    <span>If a new tab or w" +
                    "indow didn\'t open automatically, click <a href=\"");
            // The link target is LoginEndPoint plus /activate?user_code= and the encoded code. The
            // script opens the same URL in a new window on load and rebuilds it whenever the code
            // changes.
            @__w.Write(ViewModel.LoginEndPoint);
            @__w.Write("/activate?user_code=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.UserCode));
            @__w.Write("\" id=\"cloudUserCodeLink\" target=\"_blank\" style=\"text-decoration: underline;\">here</" +
                    "a> to open it manually.</span>\r\n                    <span>(Ensure your browser allows" +
                    " pop-ups from this page.)</span>\r\n                </div>\r\n                <div id=\"c" +
                    "loudUserCodeErrorDiv\" style=\"color: #ff0000;");
            // Mirror of the two checks above: the error block is hidden exactly when there is no
            // error text.
            if ((string.IsNullOrEmpty(ViewModel.Error) == true)) {
                @__w.Write("display: none;");
            }
            @__w.Write("\">\r\n                    <center id=\"cloudUserCodeError\">");
            // The encoded error fills the element that setLoginVerificationError and
            // setDuplicateInstallationError later overwrite with text.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.Error));
            @__w.Write("</center>\r\n                </div>\r\n                <br class=\"clear\"/>\r\n               " +
                    " <center><a href=\"#\" class=\"btn\" id=\"openNewCloudLoginTab\">Retry login with a new use" +
                    "r code</a></center>\r\n                <center><a href=\"#\" class=\"btn disabled\" id=\"ope" +
                    "nNewCloudLoginTabFake\" style=\"display: none;\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/>&nbsp;Requesting new login attempt..." +
                    ".</a></center>\r\n            </div>\r\n            <table cellspacing=\"1\" cellpadding=\"" +
                    "1\" id=\"cloudConfigTable\">\r\n                <tbody>\r\n                    <tr class=" +
                    "\"loginSucceededField\" style=\"display: none;\">\r\n                        <td>\r\n      " +
                    "                      <label for=\"sites\">Site*: </label>\r\n                         " +
                    " </td>\r\n                        <td>\r\n                            <select title=\"s" +
                    "ites\" id=\"sites\" name=\"sites\" class=\"required\"></select>\r\n                      " +
                    "  </td>\r\n                        <td>\r\n                            <img class=\"info" +
                    "ImageBalloon\" style=\"cursor: help;\" src=\"");
            // The sites select is rendered empty. applySitesFound fills it from the getsites or
            // getloginverification responses.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This is the ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud site"));
            @__w.Write(" this installation will sync with. Your installation can sync with an empty site or a" +
                    " site that has other installations in it.\" />\r\n                        </td>\r\n         " +
                    "               <td>\r\n                            <img id=\"refreshSiteList\" style=\"cur" +
                    "sor: pointer; margin-left: 5px;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/refresh.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>\r\n               " +
                    "             <span id=\"infoSpacing\">&nbsp;</span><a id=\"createSiteLink\" href=\"");
            // Link to LecWebsite plus /create-site. applySitesFound shows it, together with the
            // refresh icon, only when no site is returned.
            @__w.Write(ViewModel.LecWebsite);
            @__w.Write("/create-site\" target=\"_blank\" style=\"width: 95px; cursor: pointer;\">Create Site</a>\r\n" +
                    "                        </td>\r\n                    </tr>\r\n                    <tr " +
                    "class=\"loginSucceededField\" style=\"display: none;\">\r\n                        <td>\r\n " +
                    "                           <label for=\"displayName\" style=\"white-space: nowrap;\">Insta" +
                    "llation name*: </label>\r\n                        </td>\r\n                        <td>\r\n" +
                    "                            ");
            // Renders the installation name input inside its table cell.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                        <td>\r\n                   " +
                    "         <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This name will be used to identif" +
                    "y this installation in ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
            @__w.Write(".\" />\r\n                        </td>\r\n                        <td></td>\r\n          " +
                    "          </tr>\r\n                    <tr class=\"loginSucceededField\" style=\"display: n" +
                    "one;\">\r\n                        <td>\r\n                            <label for=\"descri" +
                    "ption\">Description: </label>\r\n                        </td>\r\n                        <" +
                    "td>\r\n                            ");
            // Renders the description input inside its table cell.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n                        </td>\r\n                        <td>\r\n                   " +
                    "         <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This description will be used to " +
                    "identify this installation in ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
            @__w.Write(".\" />\r\n                        </td>\r\n                        <td></td>\r\n          " +
                    "          </tr>\r\n                </tbody>\r\n            </table>\r\n        </div>\r\n  " +
                    "      <div id=\"duplicateCloudDataWarning\" style=\"display: none;\">\r\n               <p" +
                    ">There <span id=\"installationOrInstallationsPresentSpan\"></span> present in ");
            // The spans in this paragraph start empty. getDuplicateInstallations fills them with
            // singular or plural wording and the selected site name once duplicates are found.
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
            @__w.Write(" site <span class=\"selectedSiteSpan\"></span>\r\n                   that seems similar " +
                    "to the installation you are currently linking. Linking the same installation multip" +
                    "le times can lead to duplicate data in ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
            @__w.Write(". <br/><br/>\r\n                   Are you sure you want to link your installation wit" +
                    "h ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
            @__w.Write(" site <span class=\"selectedSiteSpan\"></span>? Optionally, you can delete the data of" +
                    " the existing duplicate <span id=\"installationOrInstallationsSpan\"></span> in ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud"));
            @__w.Write(" by selecting <span id=\"itOrThemSpan\"></span> below.\r\n               </p>\r\n      " +
                    "      <br/>\r\n            ");
            // Renders the hidden duplicate-keys field inside the warning pane, so it is part of
            // the form when posted.
            parameterContainer.Controls[2].RenderControl(@__w);
            // The table body starts empty, and applyDuplicateInstallationsFound fills it.
            // setCheckboxCheckedMessage shows checkboxCheckedMessage with the number of ticked
            // rows, or hides it when none is ticked.
            @__w.Write(@"
            <div id=""duplicateInstallationTableContainer"" >
                <table id=""duplicateInstallationTable"" class=""configtable"">
                    <thead>
                    <tr>
                        <th></th>
                        <th title=""Installation name"">Installation name</th>
                        <th title=""Description"">Description</th>
                        <th title=""Sync server"">Sync server</th>
                        <th title=""Status"">Status</th>
                        <th title=""Version"">Version</th>
                        <th title=""Assets"">Assets</th>
                        <th title=""Date"">Date</th>
                    </tr>
                    </thead>
                    <tbody></tbody>
                </table>
            </div>
            <div id=""checkboxCheckedMessage"" style=""display:none; color: #ff0000"">Data of <span id=""checkboxCheckedCount""></span> installations will be deleted in Cloud.</div>
        </div>
    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControllinkWithCodeFrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.linkWithCodeFrm = @__ctrl;
            @__ctrl.ID = "linkWithCodeFrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderlinkWithCodeFrm));
            return @__ctrl;
        }
        
        private void @__RenderlinkWithCodeFrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <div id=\"linkWithTokenHeader\" ");
            if ((base.Request["firstrun"] == "1")) {
                @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">Enter your linking code</div>\r\n        <div class=\"cloudLinkPanel\">\r\n            ");
            // Non-first-run placement of linkingCodeProgress and linkingCodeFailure. The first-run
            // branch further down writes the same ids after the textarea instead.
            if ((base.Request["firstrun"] != "1")) {
                @__w.Write("\r\n                <p id=\"linkingCodeProgress\" style=\"display: none;\">\r\n             " +
                        "       <img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\"/>\r\n                    Your loca" +
                        "l installation will be linked to the <b id=\"linkingCodeSite\" style=\"margin: 0px -4p" +
                        "x;\"></b> site.\r\n                </p>\r\n                <p id=\"linkingCodeFailure\" s" +
                        "tyle=\"display: none;\">\r\n                    <img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/cross-circle.png\" width=\"16\" height=\"16\"/>\r\n                    <span id=" +
                        "\"linkingCodeFailureMessage\"></span>\r\n                </p>\r\n            ");
            }
            @__w.Write("\r\n            <p>Enter the linking code you got from your <a href=\"");
            // The link to the Cloud site comes from GetCloudLink with an empty path and
            // ViewModel.WorkingRegion.
            @__w.Write(LS.General.GetCloudLink("", ViewModel.WorkingRegion));
            @__w.Write("\" target=\"_blank\">");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud site"));
            // The link and the instruction block are opposites. On first run the link is hidden
            // and the block is shown. Otherwise the block stays hidden until the link's click
            // handler reveals it and hides the link.
            @__w.Write("</a>.</p>\r\n            <a href=\"#\" id=\"showLinkingCodeInfo\" ");
            if ((base.Request["firstrun"] == "1")) {
                @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">Where do I find the linking code?</a>\r\n            <div id=\"linkingCodeInfo\" ");
            if ((base.Request["firstrun"] != "1")) {
                @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">\r\n                <p style=\"margin: 0px;");
            if ((base.Request["firstrun"] == "1")) {
                @__w.Write("font-weight: 600;");
            }
            @__w.Write("\">Where do I find the linking code?</p>\r\n                <ol style=\"margin: 0px; pa" +
                    "dding: 4px 0px 0px 16px;\">\r\n                    <li>Access the ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud site"));
            @__w.Write(" you want to link to.</li>\r\n                    <li>Go to <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/gear.png\" width=\"16\" height=\"16\" align=\"absbottom\"/> <b>Configuration &gt; I" +
                    "nstallation.</b></li>\r\n                    <li>Click on <b>Link Installation</b>.</li>" +
                    "\r\n                    <li>Copy the linking code you just got.</li>\r\n                </ol>\r\n  " +
                    "          </div>\r\n            <p ");
            if ((base.Request["firstrun"] == "1")) {
                @__w.Write("style=\"margin-top: 32px;\"");
            }
            @__w.Write("><b>Linking code</b></p>\r\n            <textarea class=\"stylish\" id=\"linkingCode\" data-testid=\"textarea-linking-code\" style=\"width: ");
            // The textarea is 730 pixels wide on first run and 446 otherwise, matching the 720-
            // and 430-pixel message widths set in the linkwithcode style.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((base.Request["firstrun"] == "1") 
                            ? 730 : 446)));
            @__w.Write("px; height: 56px; font-size: 16px;\"></textarea>\r\n\r\n            <span id=\"linkingCodeE" +
                    "rror\" class=\"error\"></span>\r\n            ");
            // First-run placement of the same two message paragraphs, without the negative margin
            // used around the site name above.
            if ((base.Request["firstrun"] == "1")) {
                @__w.Write("\r\n                <p id=\"linkingCodeProgress\" style=\"display: none;\">\r\n       " +
                        "             <img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\"/>\r\n                    Your loca" +
                        "l installation will be linked to the <b id=\"linkingCodeSite\"></b> site.\r\n          " +
                        "      </p>\r\n                <p id=\"linkingCodeFailure\" style=\"display: none;" +
                        "\">\r\n                    <img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/cross-circle.png\" width=\"16\" height=\"16\"/>\r\n                    <span i" +
                        "d=\"linkingCodeFailureMessage\"></span>\r\n                </p>\r\n            ");
            }
            @__w.Write("\r\n            <p class=\"cloudLinkActions\">\r\n                <a href=\"#\" class=\"cl" +
                    "oudButton\" id=\"submitLinkingCode\" ");
            // On first run both action links are rendered hidden. The handlers bound to them
            // remain active.
            if ((base.Request["firstrun"] == "1")) {
                @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">Submit</a>\r\n                <a href=\"#\" class=\"cloudButton\" id=\"cancelLinkingCode" +
                    "\" ");
            if ((base.Request["firstrun"] == "1")) {
                @__w.Write("style=\"display: none;\"");
            }
            @__w.Write(">Cancel</a>\r\n                <span id=\"linkingCodeMessage\"></span>\r\n           " +
                    " </p>\r\n        </div>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControllinkWithEmailFrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.linkWithEmailFrm = @__ctrl;
            @__ctrl.ID = "linkWithEmailFrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderlinkWithEmailFrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the email entry panel and prefills the address from the current user's cached
        /// client record.
        /// </summary>
        private void @__RenderlinkWithEmailFrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n        <div id=\"linkWithEmailHeader\">Enter email to access ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Ralvorix Cloud"));
            @__w.Write("</div>\r\n        <div class=\"cloudLinkPanel\">\r\n            <p>Enter the email you wi" +
                    "ll use to access ");
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Cloud site"));
            @__w.Write(".</p>\r\n            <p style=\"margin-top: 8px;\"><b>Email address</b></p>\r\n           " +
                    " ");
            // Looks up the cached client for the current user id. A null result leaves the field
            // empty instead of failing.
            LS.Models.Helpdesk.Client client = LS.Controllers.Helpdesk.ClientController.GetCachedClient(LS.User.Current().UserId);
            @__w.Write("\r\n            <input class=\"stylish email\" id=\"linkingEmail\" name=\"linkingEmail\" s" +
                    "tyle=\"width: 460px; height: 30px; font-size: 14px;\" value=\"");
            // Only the client's Email is used, encoded into the value attribute.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(((client != null) 
                            ? client.Email : string.Empty)));
            @__w.Write("\"/>\r\n            <span id=\"linkingEmailError\" class=\"error\"></span>\r\n           " +
                    " <p class=\"cloudLinkActions\">\r\n                <a href=\"#\" class=\"cloudButton\" id=" +
                    "\"submitLinkingEmail\">Confirm</a>\r\n                <a href=\"#\" class=\"cloudButton\" id" +
                    "=\"cancelLinkingEmail\">Cancel</a>\r\n            </p>\r\n        </div>\r\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(configuration_linkwithcloudsite_linkwithcloudsiteactions_aspx @__ctrl) {
            // With view state disabled, nothing is carried between requests. Every branch of the
            // render delegate also requires IsPostBack to be false, so the fragments are written
            // only on first loads.
            @__ctrl.EnableViewState = false;
            // Runs before any control is created, so the culture is in place for the builders and
            // for rendering.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlconfirmunlinkinstallationForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Index 0: the unlink confirmation.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlconfirmretryinitialpushForm();
            // Index 1: the retry-push confirmation.
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.@__BuildControlCheckPrerequisitesForm();
            // Index 2: the sync-server and prerequisite form.
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            @__ctrl4 = this.@__BuildControladdCloudConfigurationForm();
            // Index 3: the site-selection form with its three inputs.
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl5;
            @__ctrl5 = this.@__BuildControllinkWithCodeFrm();
            // Index 4: the linking-code form.
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl6;
            @__ctrl6 = this.@__BuildControllinkWithEmailFrm();
            // Index 5: the email form.
            @__parser.AddParsedSubObject(@__ctrl6);
            // The page renders only through __Render__control1, so no form is written by default
            // rendering. For an unknown action or a postback, the body contains none of them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Picks one fragment from Request["action"]: confirmunlinkinstallation,
        /// confirmretryinitialpush, checkprerequisites, addcloudconfiguration, linkwithcode or
        /// linkwithemail, each only when the request is not a postback. The comparisons are ordinal
        /// and case-sensitive, so "LinkWithCode" matches nothing. Each branch writes its style and
        /// script first, then renders its form from parameterContainer.Controls by index. Example:
        /// action=linkwithemail renders Controls[5], but the same action on a postback falls
        /// through every branch and writes nothing.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            if (((base.Request["action"] == "confirmunlinkinstallation") 
                        && (base.IsPostBack == false))) {
                // The unlink script works in two steps. On load it hides OK and adds a Confirm
                // button. Confirm swaps the text spans, removes Cancel and itself, relabels OK as
                // Delete Data and adds Keep Data. Keep Data sets keepdata to 1 before triggering
                // OK, and OK disables both buttons once clicked. Every handler is unbound with off
                // before on because handlers delegated on document would otherwise pile up each
                // time the fragment loads.
                @__w.Write(@"
    <style type=""text/css"">
        .ui-dialog .customDialogButton {
            color: #ffffff;
            background: #0571A6;
            border: solid 1px #045A8B;
            color: #FFFFFF;
            border-radius: 3px 3px 3px 3px;
            font-size: 12px;
            line-height: 1.35;
            font-weight: 700;
        }
        #confirmUnsyncButton {
            width: 73px;
        }
        #keepButton {
            width: 90px;
        }
    </style>

    <script type=""text/javascript"">
        $(document).ready(function () {
            $('.ui-button #dialogOK').hide();
            $('.ui-dialog #dialogOK > span').text(""Delete Data"");
            $('.ui-dialog #dialogOK').hide();
            $('.ui-dialog #dialogOK').after('<a id=""confirmUnsyncButton"" class=""ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only customDialogButton""><span class=""ui-button-text"">Confirm</span></a>');
        });

        $(document).off('click', '#confirmUnsyncButton');
        $(document).on('click', '#confirmUnsyncButton', function(e) {
            e.preventDefault();
            $('#confirmUnlinkText').hide();
            $('#keepDataText').show();
            $('#confirmUnsyncButton').remove();
            $('.ui-dialog #dialogCancel').remove();
            $('.ui-dialog #dialogOK').text(""Delete Data"");
            $('.ui-dialog #dialogOK').show().after('<a id=""keepButton"" class=""ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only customDialogButton""><span class=""ui-button-text"">Keep Data</span></a>');
        });

        $(document).off('click', '#keepButton');
        $(document).on('click', '#keepButton', function (e) {
            e.preventDefault();
            $('#keepdata').val('1');
            $(this).attr('disabled', 'disabled').addClass('ui-state-disabled');
            $('.ui-dialog #dialogOK').trigger('click');
            $('.ui-dialog #dialogOK').attr('disabled', 'disabled').addClass('ui-state-disabled');
        });

        $(document).off('click', '.ui-dialog #dialogOK');
        $(document).on('click', '.ui-dialog #dialogOK', function (e) {
            $(this).attr('disabled', 'disabled').addClass('ui-state-disabled');
            $('#keepButton').attr('disabled', 'disabled').addClass('ui-state-disabled');
        });
    </script>

    ");
                // Renders the unlink form after its style and script.
                parameterContainer.Controls[0].RenderControl(@__w);
                @__w.Write("\r\n");
            }
            else {
                if (((base.Request["action"] == "confirmretryinitialpush") 
                            && (base.IsPostBack == false))) {
                    // Binds a handler that disables OK once clicked, unbinding any earlier copy
                    // first, and hides the OK element nested under a .ui-button.
                    @__w.Write("\r\n    \r\n    <script type=\"text/javascript\">\r\n        $(document).off(\'cl" +
                            "ick\', \'.ui-dialog #dialogOK\');\r\n        $(document).on(\'click\', \'.ui-dialog" +
                            " #dialogOK\', function (e) {\r\n            $(this).attr(\'disabled\', \'disable" +
                            "d\').addClass(\'ui-state-disabled\');\r\n        });\r\n        $(\'.ui-button #di" +
                            "alogOK\').hide();\r\n    </script>\r\n\r\n    ");
                    // Renders the retry-push form after its script.
                    parameterContainer.Controls[1].RenderControl(@__w);
                    @__w.Write("\r\n");
                }
                else {
                    // The prerequisite branch tests IsPostBack before the action, which gives the
                    // same result as the other branches' order.
                    if (((base.IsPostBack == false) 
                                && (base.Request["action"] == "checkprerequisites"))) {
                        // The form is 760 pixels wide on first run and 460 otherwise. Rules
                        // starting with #firstrunCloudPrerequisites widen the table, divider, bar
                        // and buttons when the fragment sits inside an element with that id.
                        @__w.Write("\r\n    <style type=\"text/css\">\r\n        #DialogLoader {\r\n            overflow-" +
                                "x: hidden;\r\n        }\r\n        #CheckPrerequisitesForm {\r\n            " +
                                "width: ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(((base.Request["firstrun"] == "1") 
                                        ? 760 : 460)));
                        @__w.Write("px;\r\n        }\r\n        #scanServerSelect{\r\n            margin-bottom: " +
                                "20px;\r\n        }\r\n        #prerequisitesTableDiv table a {\r\n            " +
                                "text-decoration: underline;\r\n        }\r\n\r\n        #firstrunCloudPrerequ" +
                                "isites #prerequisitesTableDiv {\r\n            height: 300px;\r\n            o" +
                                "verflow-x: hidden;\r\n            overflow-y: auto;\r\n            border: sol" +
                                "id 1px #ddd;\r\n            padding: 1px 5px;\r\n            box-shadow: 2px " +
                                "2px 8px #ccc;\r\n        }\r\n\r\n        #prerequisitesTableDiv > table tr td" +
                                ":first-child {\r\n            padding: 12px 20px;\r\n            width: 460px;" +
                                "\r\n\r\n        }\r\n        #firstrunCloudPrerequisites #prerequisitesTableDi" +
                                "v > table tr td:first-child {\r\n            width: 710px;\r\n        }\r\n\r" +
                                "\n        prerequisitesTableDiv tr td {\r\n            background-color: #fff" +
                                "fff;\r\n        }\r\n\r\n        #prerequisitesTableDiv td {\r\n            dis" +
                                "play: flex;\r\n            flex-direction: row;\r\n            align-items: c" +
                                "enter;\r\n            padding: 16px 20px;\r\n        }\r\n\r\n        .prerequis" +
                                "iteFailureDescription {\r\n            display: flex;\r\n            flex-dire" +
                                "ction: column;\r\n        }\r\n\r\n        .prerequisiteFailureDescription >" +
                                " * {\r\n            margin-top: 8px;\r\n            float: left;\r\n        }\r" +
                                "\n\r\n        .prerequisiteFailureDescription a {\r\n            padding-bott" +
                                "om: 8px;\r\n        }\r\n\r\n        #prerequisitesDivider {\r\n            width" +
                                ": 470px;\r\n            height: 0px;\r\n            border: 1px solid #E4E4E" +
                                "4;\r\n            transform: rotate(-180deg);\r\n            flex: none;\r\n   " +
                                "         order: 2;\r\n            align-self: stretch;\r\n            flex-gr" +
                                "ow: 0;\r\n        }\r\n        #firstrunCloudPrerequisites #prerequisitesDivi" +
                                "der {\r\n            width: 760px;\r\n        }\r\n\r\n        #dialogRetry, #aut" +
                                "oResolveTls, #addProxySettings {\r\n            float: right;\r\n           " +
                                " margin-left: 10px;\r\n        }\r\n        #prerequisiteError, #prerequisiteIn" +
                                "fo {\r\n            margin: 15px 0px;\r\n        }\r\n\r\n        #cloudPrerequis" +
                                "itesProgressBar {\r\n            margin-bottom: 8px;\r\n            height: 4p" +
                                "x;\r\n            width: 470px;\r\n            position: relative;\r\n        }" +
                                "\r\n        #cloudPrerequisitesProgressBar div:first-child {\r\n            heigh" +
                                "t: 4px;\r\n            width: 470px;\r\n            border-radius: 4px;\r\n       " +
                                "     background: var(--global-neutral-40);\r\n            position: absolute;\r\n   " +
                                "         left: 0px;\r\n            top: 0px;\r\n        }\r\n        #firstru" +
                                "nCloudPrerequisites #cloudPrerequisitesProgressBar div:first-child {\r\n     " +
                                "       background: #cccccc;\r\n            width: 760px;\r\n        }\r\n      " +
                                "  #cloudPrerequisitesProgressBar div:nth-child(2) {\r\n            height: 4p" +
                                "x;\r\n            width: 0px;\r\n            background: #0671A9;\r\n            border-r" +
                                "adius: 2px;\r\n            position: absolute;\r\n            left: 0px;\r\n       " +
                                "     top: 0px;\r\n\r\n        }\r\n        #cloudPrerequisitesProgressMessage di" +
                                "v {\r\n            margin: auto;\r\n            margin-bottom: 12px;\r\n        " +
                                "    width: 330px;\r\n        }\r\n        #firstrunCloudPrerequisites #cloudPre" +
                                "requisitesProgressMessage div {\r\n            width: 415px;\r\n        }\r\n  " +
                                "      #cloudPrerequisiteButtons {\r\n            width: 474px;\r\n\r\n        }" +
                                "\r\n        #firstrunCloudPrerequisites #cloudPrerequisiteButtons {\r\n       " +
                                "     width: 760px;\r\n            margin: 8px 0px;\r\n        }\r\n    </style>\r" +
                                "\n\r\n    <script type=\"text/javascript\">\r\n        var checkPrerequisiteRes" +
                                "ultsTimeout;\r\n        var isRetry = false;\r\n        var retryCount = 0;\r" +
                                "\n\r\n        $(document).ready(function () {\r\n\r\n            ");
                        // When the view model says syncing is already possible, the first scan
                        // server is preselected and successfulOutcome runs at once, skipping the
                        // form and every check.
                        if (ViewModel.ReadyToSync) {
                            @__w.Write("\r\n                $(\'#CheckPrerequisitesForm #scanServerSelect" +
                                    "\').val(\'");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.ScanServers[0].ServerName));
                            @__w.Write("\');\r\n                successfulOutcome(\'");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.ScanServers[0].ServerName));
                            @__w.Write("\');\r\n            ");
                        }
                        else {
                            // Otherwise the form is shown. With exactly one server and no
                            // changeserver, the same condition that hid the picker, that server is
                            // preselected and the checks start immediately.
                            @__w.Write("\r\n                $(\'#CheckPrerequisitesForm\').show();\r\n                " +
                                    "$(\'#prerequisiteChecksHeader\').show();\r\n                ");
                            if (((base.Request["changeserver"] != "1") 
                                        && (ViewModel.ScanServers.Count == 1))) {
                                @__w.Write("\r\n                    $(\'#CheckPrerequisitesForm #scanServerS" +
                                        "elect\').val(\'");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.ScanServers[0].ServerName));
                                @__w.Write("\');\r\n                    StartPrerequisiteChecks();\r\n         " +
                                        "       ");
                            }
                        }
                        // The select's change handler calls confirmServerSelection for any
                        // non-empty choice. That function copies the value into #serverName, swaps
                        // the picker for the progress view, and then either hides all rows and
                        // calls successfulOutcome for a data-ready server or calls
                        // StartPrerequisiteChecks. StartPrerequisiteChecks resets the fields and
                        // posts retryprerequisitechecksifneeded for the selected server before
                        // polling.
                        @__w.Write("\r\n            $(\'#dialogOK\').hide();\r\n        });\r\n\r\n        $(do" +
                                "cument).off(\'change\', \'#CheckPrerequisitesForm #scanServerSelect\');\r\n  " +
                                "      $(document).on(\'change\', \'#CheckPrerequisitesForm #scanServerSelec" +
                                "t\', function () {\r\n            if ($(this).val() !== \'\') {\r\n            " +
                                "    confirmServerSelection();\r\n            }\r\n        });\r\n\r\n        fu" +
                                "nction confirmServerSelection() {\r\n            if ($(\'#scanServerSelect" +
                                "\').val() !== \'\') {\r\n                $(\'#serverName\').val($(\'#scanServerS" +
                                "elect\').val());\r\n                $(\'#selectSyncServerFormPart\').hide();\r\n " +
                                "               $(\'#showPrerequisitesFormPart\').show();\r\n                i" +
                                "f ($(\'#scanServerSelect option:selected\').attr(\'data-ready\') === \'1\') {\r\n" +
                                "                    $(\'#prerequisitesTableDiv tr\').addClass(\'hide\');\r\n   " +
                                "                 successfulOutcome($(\'#scanServerSelect\').val());\r\n       " +
                                "         }\r\n                else {\r\n                    StartPrereq" +
                                "uisiteChecks();\r\n                }\r\n            }\r\n        }\r\n\r\n       " +
                                " function StartPrerequisiteChecks() {\r\n            resetPrerequisiteFiel" +
                                "ds();\r\n            $.post(\'");
                        // Each request URL is PathPrefix() plus
                        // configuration/LinkWithCloudSite/LinkWithCloudSiteActions.aspx, so the
                        // scripts call this same page with a different action.
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("configuration/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                        @__w.Write("/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                        @__w.Write("Actions.aspx?action=retryprerequisitechecksifneeded\', { servername: $(\'#C" +
                                "heckPrerequisitesForm #scanServerSelect\').val(), firstrun: \'");
                        // firstrun is HTML-encoded into a single-quoted JavaScript string and
                        // posted back unchanged.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(base.Request["firstrun"]));
                        @__w.Write("\' }, function () {\r\n\r\n                $(\'.ui-dialog-title\').text(\'Sync service" +
                                " prerequisite checks\');\r\n\r\n                ");
                        // On first run, a hidden Add proxy settings button is inserted after
                        // Retry. finishPrerequisiteChecks shows it only when the internet-access
                        // prerequisite fails by itself rather than through a dependency.
                        if ((base.Request["firstrun"] == "1")) {
                            @__w.Write("\r\n                    $(\'#dialogRetry\').after(\'<a href=\"#" +
                                    "\" class=\"cloudButton\" id=\"addProxySettings\" style=\"display: none;\">" +
                                    "Add proxy settings</a>\');\r\n                ");
                        }
                        // After the trigger request returns, the dialog title changes and polling
                        // starts after 1 millisecond. checkPrerequisiteResults does nothing when
                        // window.classic or window.classicOption is '1'. It captures the selected
                        // server name before posting, so late results for a server no longer
                        // selected can be dropped.
                        @__w.Write("\r\n\r\n                checkPrerequisiteResultsTimeout = setTimeout(fu" +
                                "nction () { checkPrerequisiteResults(); }, 1);\r\n            });\r\n       " +
                                " }\r\n\r\n        function checkPrerequisiteResults() {\r\n            if (wi" +
                                "ndow.classic === \'1\' || window.classicOption === \'1\') return;\r\n         " +
                                "   var currentServerName = $(\'#CheckPrerequisitesForm #scanServerSelect" +
                                "\').val();\r\n            $.post(\'");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("configuration/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                        @__w.Write("/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                        @__w.Write("Actions.aspx?action=checkprerequisiteresults\', { servername: $(\'#CheckPr" +
                                "erequisitesForm #scanServerSelect\').val(), firstrun: \'");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(base.Request["firstrun"]));
                        // Each AddedRows entry is [number, status, optional message]. Status '-1'
                        // is skipped; '0' marks success; '-2' counts as success but only animates
                        // before any retry; '2' marks a dependency failure; anything else is a
                        // failure using the optional message. Each matched row is delayed 150 ms
                        // more than the last, and finishing is scheduled at the final delay.
                        // Example: three matched rows update at 150, 300 and 450 ms, and
                        // finishPrerequisiteChecks runs at 450 ms. Entries without a matching row
                        // add no delay and no count.
                        @__w.Write(@"' }, function (data) {
                data = JSON.parse(data);
                if (!data.Error) {
                    var failure = 0;
                    var success = 0;
                    var startTimeout = 0;
                    for (var i = 0; i < data.AddedRows.length; i++) {
                        if (data.AddedRows[i][1] !== '-1') {
                            var tableRow = $('#CheckPrerequisitesForm table tr#prerequisite' + data.AddedRows[i][0]);
                            if (tableRow.length > 0) {
                                startTimeout += 150;
                                if (data.AddedRows[i][1] === '0') {
                                    setTimeout(setSuccess, startTimeout, tableRow, currentServerName);
                                    success++;
                                }
                                else if (data.AddedRows[i][1] === '-2') {
                                    if (!isRetry) setTimeout(setSuccess, startTimeout, tableRow, currentServerName);
                                    success++;
                                }
                                else if (data.AddedRows[i][1] === '2') {
                                    setTimeout(setDependencyFailure, startTimeout, tableRow, currentServerName);
                                    failure++;
                                }
                                else {
                                    setTimeout(setFailure, startTimeout, tableRow, currentServerName, data.AddedRows[i].length > 2 ? data.AddedRows[i][2] : '');
                                    failure++;
                                }
                            }
                        }
                    }


                    checkPrerequisiteResultsTimeout = setTimeout(finishPrerequisiteChecks, startTimeout, curre" +
                                "ntServerName, success, failure, data.ReturnValues[\"ReadyToSync\"]);\r\n       " +
                                "         }\r\n            });\r\n        }\r\n\r\n        $(document).off" +
                                "(\'click\', \'#dialogRetry\');\r\n        $(document).on(\'click\', \'#dialog" +
                                "Retry\', function (e) {\r\n            e.preventDefault();\r\n            if" +
                                " (!$(this).hasClass(\'disabled\')) {\r\n                retryCount++;\r\n       " +
                                "         if (e.ctrlKey || retryCount > 2) fullRestart();\r\n                " +
                                "else retryPrerequisiteChecks();\r\n            }\r\n        });\r\n\r\n        fu" +
                                "nction fullRestart() {\r\n            $.post(\'");
                        // The Retry handler ignores clicks while Retry has the disabled class. The
                        // first two enabled clicks call retryPrerequisiteChecks, and the third and
                        // later clicks, or any click with Ctrl held, call fullRestart. Example:
                        // retryCount 1 and 2 retry, 3 restarts fully. The counter resets only when
                        // this script runs again.
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("configuration/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                        @__w.Write("/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                        // fullRestart posts prerequisitechecksfullrestart. On an error it alerts
                        // data.Emsg; otherwise it reloads #prerequisiteChecksResults with this
                        // page's checkprerequisites action for the server in #serverName, which
                        // writes this whole branch again.
                        @__w.Write("Actions.aspx?action=prerequisitechecksfullrestart\', function (data) {\r\n   " +
                                "             if (data.Error) {\r\n                    CustomAlert(data.Ems" +
                                "g, \'Error\', \'error\');\r\n                }\r\n                else {\r\n    " +
                                "                $(\'#prerequisiteChecksResults\').load(\'");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("configuration/");
                        @__w.Write("LinkWithCloudSite");
                        @__w.Write("/");
                        @__w.Write("LinkWithCloudSite");
                        // retryPrerequisiteChecks cancels the pending poll, resets every icon to
                        // verifying and hides the error, TLS and proxy controls. Unless Retry has
                        // data-all="1", it collects the data-number of each visible status row;
                        // for example it sends "3,7" when only prerequisites 3 and 7 are still
                        // unresolved. With data-all it unhides all status rows, zeroes the bar and
                        // sends an empty list.
                        @__w.Write("Actions.aspx?action=checkprerequisites&servername=\' + $(\'#serverName\').val" +
                                "());\r\n                }\r\n            });\r\n            \r\n        }\r\n\r\n     " +
                                "   function retryPrerequisiteChecks(autoFixTls) {\r\n            isRetry = t" +
                                "rue;\r\n            resetPrerequisiteFields();\r\n            clearTimeout(c" +
                                "heckPrerequisiteResultsTimeout);\r\n            var prerequisitesTable = $" +
                                "(\'#CheckPrerequisitesForm table\');\r\n            prerequisitesTable.find(" +
                                "\'.prerequisiteFailure\').hide();\r\n            prerequisitesTable.find(\'.p" +
                                "rerequisiteSuccess\').hide();\r\n            prerequisitesTable.find(\'.prere" +
                                "quisiteVerifying\').show();\r\n            $(\'#CheckPrerequisitesForm #prer" +
                                "equisiteError\').hide();\r\n            $(\'#addProxySettings\').hide();\r\n       " +
                                "     $(\'#autoResolveTls\').hide();\r\n            $(\'#CheckPrerequisitesForm" +
                                " #prerequisiteInfo\').show();\r\n\r\n            var toRetry = \'\';\r\n          " +
                                "  if ($(\'#dialogRetry\').attr(\'data-all\') !== \'1\') {\r\n                $(\'#p" +
                                "rerequisitesTableDiv tr:not(.hide):not(.prerequisiteFailure)\').each(functio" +
                                "n (e) {\r\n                    if (toRetry !== \'\') toRetry += \',\';\r\n          " +
                                "          toRetry += $(this).attr(\'data-number\');\r\n                });\r" +
                                "\n            }\r\n            else {\r\n                $(\'#prerequisitesTabl" +
                                "eDiv tr:not(.prerequisiteFailure)\').removeClass(\'hide\');\r\n               " +
                                " setPrerequisitesProgressBar(0);\r\n            }\r\n\r\n            $.post(\'");
                        // Posts retryprerequisitechecks with the selected server, the
                        // server-switch flag, firstrun, the TLS option and the list of numbers to
                        // retry.
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("configuration/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                        @__w.Write("/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                        @__w.Write("Actions.aspx?action=retryprerequisitechecks\', { servername: $(\'#CheckPrer" +
                                "equisitesForm #scanServerSelect\').val(), switchingsyncer: \'");
                        // changeserver is URL-encoded into the switchingsyncer string, while
                        // firstrun is HTML-encoded. Both end up inside single-quoted JavaScript.
                        @__w.Write(System.Web.HttpUtility.UrlEncode(base.Request["changeserver"]));
                        @__w.Write("\', firstrun: \'");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(base.Request["firstrun"]));
                        // The TLS option is '1' only when called from the Auto resolve TLS button,
                        // and on success polling resumes after one second. setSuccess, setFailure
                        // and setDependencyFailure act only if their server still matches the
                        // select. Success hides both rows of a prerequisite and recounts the bar.
                        // Failure shows the red icon, a red name and the detail row, replacing the
                        // detail text when the server sent one. A dependency failure shows a
                        // greyed icon and the dependency text instead.
                        @__w.Write("\', autofixtls: autoFixTls ? \'1\' : \'0\', toretry: toRetry }, function (dat" +
                                "a) {\r\n                if (data.Error) {\r\n                    CustomAlert(d" +
                                "ata.Emsg, \'Error\', \'error\');\r\n                }\r\n                else {\r\n  " +
                                "                  checkPrerequisiteResultsTimeout = setTimeout(function () " +
                                "{ checkPrerequisiteResults(); }, 1000);\r\n                }\r\n            });" +
                                "\r\n        }\r\n\r\n        function setSuccess(tableRow, serverName) {\r\n     " +
                                "       if (serverName === $(\'#CheckPrerequisitesForm #scanServerSelect\').va" +
                                "l()) {\r\n                tableRow.addClass(\'hide\').next().addClass(\'hide\');\r" +
                                "\n                setPrerequisitesProgressBar();\r\n            }\r\n        }\r\n\r" +
                                "\n        function setFailure(tableRow, serverName, errMsg) {\r\n            if " +
                                "(serverName === $(\'#CheckPrerequisitesForm #scanServerSelect\').val()) {\r\n  " +
                                "              tableRow.find(\'.prerequisiteSuccess\').hide();\r\n             " +
                                "   tableRow.find(\'.prerequisiteFailure\').show();\r\n                tableRow" +
                                ".find(\'.prerequisiteVerifying\').hide();\r\n                tableRow.find(\'b\'" +
                                ").css(\'color\', \'#E2201D\');\r\n                tableRow.next().find(\'.depend" +
                                "encyFailureDescription\').hide();\r\n                if (errMsg !== \'\') {\r\n  " +
                                "                  tableRow.next().find(\'.prerequisiteFailureDescription\')." +
                                "html(errMsg);\r\n                }\r\n                tableRow.next().find(\'." +
                                "prerequisiteFailureDescription\').show();\r\n                tableRow.next()." +
                                "show();\r\n            }\r\n        }\r\n\r\n        function setDependencyFailu" +
                                "re(tableRow, serverName) {\r\n            if (serverName === $(\'#CheckPrer" +
                                "equisitesForm #scanServerSelect\').val()) {\r\n                tableRow.find" +
                                "(\'.prerequisiteSuccess\').hide();\r\n                tableRow.find(\'.prereq" +
                                "uisiteFailure\').show().css(\'filter\', \'grayscale(1)\');\r\n                tab" +
                                "leRow.find(\'.prerequisiteVerifying\').hide();\r\n                tableRow.next" +
                                "().find(\'.prerequisiteFailureDescription\').hide();\r\n                table" +
                                "Row.next().find(\'.dependencyFailureDescription\').show();\r\n               " +
                                " tableRow.next().show();\r\n            }\r\n        }\r\n\r\n        function fini" +
                                "shPrerequisiteChecks(serverName, success, failure, readyToSync) {\r\n       " +
                                "     if (serverName === $(\'#CheckPrerequisitesForm #scanServerSelect\').val" +
                                "()) {\r\n                var tlsPrerequisite = $(\'#prerequisite");
                        // finishPrerequisiteChecks, which also ignores a stale server, shows Auto
                        // resolve TLS when the TLS prerequisite's failure icon is visible and not
                        // greyed. A dependency failure on that row therefore does not offer the
                        // button.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.Cloud.CloudPrerequisite.ScanningServerTls12.Number));
                        @__w.Write("\').find(\'.prerequisiteFailure\');\r\n                if (tlsPrerequisite.c" +
                                "ss(\'display\') !== \'none\' && tlsPrerequisite.css(\'filter\') !== \'grayscale(1" +
                                ")\') {\r\n                    $(\'#autoResolveTls\').show();\r\n                }\r\n " +
                                "               var internetPrerequisite = $(\'#prerequisite");
                        // The same test on the internet-access prerequisite shows the proxy
                        // button, which is only inserted on first run.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.Cloud.CloudPrerequisite.ScanningServerInternetAccess.Number));
                        // length is the number of status rows, one per prerequisite. If every row
                        // is hidden and readyToSync is true, the outcome is success. If some
                        // checks failed and successes plus failures cover every prerequisite, the
                        // error shows, rows are recoloured, Retry is enabled and the bar is set.
                        // Otherwise it polls again after 5 seconds. Example with 8 prerequisites:
                        // 6 successes and 2 failures make 8 and stop; 6 and 1 keep polling.
                        @__w.Write("\').find(\'.prerequisiteFailure\');\r\n                if (internetPrerequisite.c" +
                                "ss(\'display\') !== \'none\' && internetPrerequisite.css(\'filter\') !== \'grayscal" +
                                "e(1)\') {\r\n                    $(\'#addProxySettings\').show();\r\n                }" +
                                "\r\n\r\n                var length = $(\'#prerequisitesTableDiv tr:not(.prerequ" +
                                "isiteFailure)\').length;\r\n                \r\n                if ($(\'#prereq" +
                                "uisitesTableDiv tr:not(.hide)\').length == 0 && readyToSync) {\r\n             " +
                                "       successfulOutcome(serverName);\r\n                }\r\n                " +
                                "else if (failure > 0 && failure + success === length) {\r\n                   " +
                                " $(\'#CheckPrerequisitesForm #prerequisiteError\').show();\r\n                " +
                                "    $(\'#CheckPrerequisitesForm #prerequisiteInfo\').hide();\r\n              " +
                                "      colorPrerequisiteRows();\r\n                    $(\'#dialogRetry\').remove" +
                                "Class(\'disabled\');\r\n                    setPrerequisitesProgressBar(suc" +
                                "cess);\r\n                }\r\n                else {\r\n                    set" +
                                "Timeout(function () { checkPrerequisiteResults(); }, 5000);\r\n              " +
                                "  }\r\n            }\r\n        }\r\n\r\n        function successfulOutcome(serve" +
                                "rName) {\r\n            $(\'#CheckPrerequisitesForm #prerequisiteError\').hi" +
                                "de();\r\n            ");
                        // On first run, success marks #nextBtn isok, enables and clicks it, and
                        // stores the server name on it. A visible #managementTypeOverlay or either
                        // classic flag prevents all of this.
                        if ((base.Request["firstrun"] == "1")) {
                            @__w.Write("\r\n                if (($(\'#managementTypeOverlay\').length =" +
                                    "= 0 || $(\'#managementTypeOverlay\').css(\'display\') === \'none\') && window." +
                                    "classic !== \'1\' && window.classicOption !== \'1\') {\r\n                    $(" +
                                    "\'#nextBtn\').attr(\'isok\', \'1\').removeAttr(\'disabled\').trigger(\'click\');\r\n   " +
                                    "                 $(\'#nextBtn\').attr(\'data-servername\', serverName);\r\n  " +
                                    "              }\r\n            ");
                        }
                        else {
                            // When the sync server is being changed, success shows the dialog's OK
                            // and clicks it.
                            if ((base.Request["changeserver"] == "1")) {
                                @__w.Write("\r\n                $(\'#dialogOK\').show().trigger(\'click\');" +
                                        "\r\n            ");
                            }
                            else {
                                // Otherwise success shows the all-successful panel and stores the
                                // server name on #linktoplatform, where the linking-code script
                                // reads it. It then hides and empties #prerequisiteChecksResults.
                                @__w.Write("\r\n                $(\'#CheckPrerequisitesForm #prerequisiteInf" +
                                        "o\').hide();\r\n                $(\'#cloudPrerequisitesTopSuccess\').cs" +
                                        "s(\'display\', \'flex\').next().css(\'margin-top\', \'110px\');\r\n          " +
                                        "      $(\'#prerequisiteChecksHeader\').hide();\r\n                $(\'#all" +
                                        "PrerequisiteChecksSuccessful\').show();\r\n                $(\'#linktopla" +
                                        "tform\').attr(\'data-servername\', serverName);\r\n                $(\'#prer" +
                                        "equisiteChecksResults\').hide().html(\'\');\r\n            ");
                            }
                        }
                        // Auto resolve TLS retries with the TLS option set. colorPrerequisiteRows
                        // adds class ne to visible rows in pairs, so alternating prerequisites of
                        // two rows each share a shade: rows 1-2 get it, 3-4 lose it, 5-6 get it.
                        // resetPrerequisiteFields restores all rows on a first check. On a retry
                        // it keeps successful rows hidden and starts the bar at hidden rows
                        // divided by two; for example, 6 hidden rows give 3. It also disables
                        // Retry until the results finish.
                        @__w.Write("\r\n        }\r\n\r\n        $(document).on(\'click\', \'#autoResolveTls\', fu" +
                                "nction (e) {\r\n            e.preventDefault();\r\n            retryPrerequisi" +
                                "teChecks(true);\r\n        });\r\n\r\n        function colorPrerequisiteRows() {\r" +
                                "\n            var prereqNotHiddenTeller = 0;\r\n            $(\'#prerequisitesT" +
                                "ableDiv table tr:not(.hide)\').each(function () {\r\n                if (prere" +
                                "qNotHiddenTeller < 2) {\r\n                    $(this).addClass(\'ne\');\r\n   " +
                                "             }\r\n                else {\r\n                    $(this).removeC" +
                                "lass(\'ne\');\r\n                }\r\n                prereqNotHiddenTeller++;\r" +
                                "\n                if (prereqNotHiddenTeller === 4) {\r\n                    prer" +
                                "eqNotHiddenTeller = 0;\r\n                }\r\n            });\r\n        }\r\n\r\n " +
                                "       function resetPrerequisiteFields() {\r\n            $(\'#prerequisites" +
                                "TableDiv b\').css(\'color\', \'#393E46\');\r\n            if (!isRetry)\r\n       " +
                                "     {\r\n                $(\'#prerequisitesTableDiv tr\').removeClass(\'hide" +
                                "\').removeClass(\'ne\');\r\n                $(\'#prerequisitesTableDiv tr:not(." +
                                "prerequisiteFailure)\').show();\r\n            }\r\n            colorPrerequisit" +
                                "eRows();\r\n            $(\'#dialogRetry\').addClass(\'disabled\');\r\n          " +
                                "  $(\'#CheckPrerequisitesForm table .prerequisiteFailure\').css(\'filter\', \'non" +
                                "e\');\r\n            var successAmount = isRetry ? $(\'#prerequisitesTableDiv" +
                                " tr.hide\').length / 2 : 0;\r\n            $(\'#cloudPrerequisitesProgressBar\'" +
                                ").attr(\'data-success\', successAmount);\r\n            setPrerequisitesProgr" +
                                "essBar(successAmount);\r\n        }\r\n\r\n        function setPrerequisitesPr" +
                                "ogressBar(success) {\r\n            var total = parseInt(\'");
                        // The total is PrerequisitesList.Count. When called without an argument,
                        // successes are the total minus the visible status rows. The value is
                        // capped at the total and stored in data-success.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.PrerequisitesList.Count));
                        @__w.Write("\');\r\n            if (success === undefined) {\r\n                var suc" +
                                "cess = total - $(\'#prerequisitesTableDiv tr:not(.prerequisiteFailure):not(." +
                                "hide)\').length;\r\n            }\r\n            if (success > total) success" +
                                " = total;\r\n            $(\'#cloudPrerequisitesProgressBar\').attr(\'data-suc" +
                                "cess\', success);\r\n            $(\'#cloudPrerequisitesProgressBar div:nth-c" +
                                "hild(2)\').css(\'width\', parseInt(parseInt(\'");
                        // The filled width is the full width times successes over total,
                        // truncated: with 470 pixels, 3 of 8 gives 176 pixels, and first run uses
                        // 760. The message adds "Almost there!" once successes exceed 5.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(((base.Request["firstrun"] == "1") 
                                        ? 760 : 470)));
                        @__w.Write("\') * success / total) + \'px\');\r\n            $(\'#cloudPrerequisitesProg" +
                                "ressMessage div\').html(\'<b>\' + success + \' out of \' + total + \'</b> succe" +
                                "ssful prerequisite checks. \' + (success > 5 ? \'Almost there!\' : \'\'));\r\n  " +
                                "      }\r\n    </script>\r\n    <form></form>\r\n    ");
                        // Renders the prerequisite form after its script and the empty form
                        // element written just before it.
                        parameterContainer.Controls[2].RenderControl(@__w);
                        @__w.Write("\r\n");
                    }
                    else {
                        // Site-selection branch for the addcloudconfiguration action.
                        if (((base.Request["action"] == "addcloudconfiguration") 
                                    && (base.IsPostBack == false))) {
                            LS.License storedLicense = ((LS.License)(LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.StoredLicense)));
                            System.Text.Encoding enc8 = System.Text.Encoding.UTF8;
                            byte[] licenseInfo = enc8.GetBytes((((((((("pid=" 
                                            + storedLicense.OrderReference) 
                                            + ("&email=" 
                                            + (storedLicense.Orderedby + ("&licensetype=" + storedLicense.Edition))))) 
                                            + ("&assetlimit=" 
                                            + (storedLicense.Assets + ("&assetcount=" 
                                            + ((System.Collections.Generic.Dictionary<string, object>)(LS.User.Current().SessionObjects))["assetcount"])))))))));
                            string encodedLicenseInfo = System.Convert.ToBase64String(licenseInfo);
                            // On load, the dialog's OK is hidden until login succeeds. The CSS
                            // fixes the first column and input widths, stripes alternate duplicate
                            // rows, and limits the duplicate table to a 110-pixel scrolling area.
                            @__w.Write("\r\n\r\n    <style type=\"text/css\">\r\n        .ui-dialog .customDialog" +
                                    "Button {\r\n            color: #ffffff;\r\n            background: #0571A6;" +
                                    "\r\n            border: solid 1px #045A8B;\r\n            color: #FFFFFF;" +
                                    "\r\n            border-radius: 3px 3px 3px 3px;\r\n            font-size:" +
                                    " 12px;\r\n            line-height: 1.35;\r\n            font-weight: 700;" +
                                    "\r\n        }\r\n        #addCloudConfigurationData table tr td:first-c" +
                                    "hild {\r\n            width: 80px;\r\n        }\r\n        #addCloudConfi" +
                                    "gurationData table input, #addCloudConfigurationData table select {\r\n  " +
                                    "          width: 250px;\r\n        }\r\n        #duplicateInstallationTa" +
                                    "ble tbody tr:nth-child(2n){\r\n            background: #f0f0f0 none repea" +
                                    "t scroll 0 0;\r\n        }\r\n        #duplicateInstallationTableContain" +
                                    "er {\r\n            overflow-x: hidden;\r\n            overflow-y: auto;" +
                                    "\r\n            height: 110px;\r\n        }\r\n        .duplicateCell {\r" +
                                    "\n            width: 62px;\r\n            overflow: hidden;\r\n           " +
                                    " white-space: nowrap;\r\n            text-overflow: ellipsis;\r\n        " +
                                    "}\r\n        #checkboxCheckedMessage {\r\n            color: #ff0000;\r\n" +
                                    "            text-align: right;\r\n            display: block;\r\n        " +
                                    "    margin-top: 10px;\r\n        }\r\n\r\n    </style>\r\n    <script type=" +
                                    "\"text/javascript\">\r\n        var getLoginVerificationTimeout;\r\n\r\n        $" +
                                    "(document).ready(function () {\r\n            $(\'.ui-dialog .ui-dialog-bu" +
                                    "ttonset .dialogOK\').hide();\r\n            ");
                            // Only when there is no view-model error does the page open the
                            // activation URL in a new window and start polling for login after 5
                            // seconds. With an error, the user must request a new code.
                            if (string.IsNullOrEmpty(ViewModel.Error)) {
                                @__w.Write("\r\n                window.open(\'");
                                @__w.Write(ViewModel.LoginEndPoint);
                                @__w.Write("/activate?user_code=");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.UserCode));
                                @__w.Write("\', \'_blank\');\r\n                getLoginVerificationTimeout = setTimeo" +
                                        "ut(function () { getLoginVerification(); }, 5000);\r\n            ");
                            }
                            // The password toggle replaces the target input with a new one of the
                            // other type, copies the value across and relabels the link. The login
                            // button and the refresh icon share one handler that posts getsites
                            // and refills the site list.
                            @__w.Write("\r\n        });\r\n\r\n        //Show Hide password\r\n        $(document)" +
                                    ".off(\'click\', \'#addCloudConfigurationForm #toggleCloudPassword\');\r\n    " +
                                    "    $(document).on(\'click\', \'#addCloudConfigurationForm #toggleCloudPassw" +
                                    "ord\', function (event) {\r\n            event.preventDefault();\r\n       " +
                                    "     if ($(\'#\' + event.target.rel).attr(\'type\') === \'password\') {\r\n    " +
                                    "            var text = $(\'#\' + event.target.rel).val();\r\n               " +
                                    " $(\"#\" + event.target.rel).after(\'<input type=\"text\" id=\"\' + event.target" +
                                    ".rel + \'\" value=\"\" name=\"\' + event.target.rel + \'\"/>\');\r\n              " +
                                    "  $(\'#\' + event.target.rel).remove();\r\n                $(\'#\' + event.tar" +
                                    "get.rel).val(text);\r\n                $(\'#\' + event.target.id).html(\'Hid" +
                                    "e Password\');\r\n            }\r\n            else if ($(\'#\' + event.targe" +
                                    "t.rel).attr(\'type\') === \'text\') {\r\n                var text = $(\'#\' + e" +
                                    "vent.target.rel).val();\r\n                $(\'#\' + event.target.rel).after" +
                                    "(\'<input type=\"password\" id=\"\' + event.target.rel + \'\" value=\"\" name=\"\' " +
                                    "+ event.target.rel + \'\" autocomplete=\"off\"/>\');\r\n                $(\'#" +
                                    "\' + event.target.rel).remove();\r\n                $(\'#\' + event.target.r" +
                                    "el).val(text);\r\n                $(\'#\' + event.target.id).html(\"Show Pas" +
                                    "sword\");\r\n            }\r\n            else {\r\n                CustomAl" +
                                    "ert(\"error showing/hiding password\", \"Error\", \"error\");\r\n            }" +
                                    "\r\n        });\r\n        \r\n        $(document).off(\'click\', \'.ui-dial" +
                                    "og .ui-dialog-buttonset #loginButton, #addCloudConfigurationForm #refr" +
                                    "eshSiteList\');\r\n        $(document).on(\'click\', \'.ui-dialog .ui-dialog" +
                                    "-buttonset #loginButton, #addCloudConfigurationForm #refreshSiteList\', " +
                                    "function (e) {\r\n            e.preventDefault();\r\n            enableDis" +
                                    "ableOkButton();\r\n            $.post(\'");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("configuration/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                            @__w.Write("/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                            // getsites responses are parsed as JSON. An error alerts data.Emsg;
                            // otherwise the Sites array goes to applySitesFound.
                            @__w.Write("Actions.aspx?action=getsites\', function (data) {\r\n                dat" +
                                    "a = JSON.parse(data);\r\n                if (data.Error) {\r\n           " +
                                    "         CustomAlert(data.Emsg, \'Error\', \'error\');\r\n                }\r" +
                                    "\n                else {\r\n                    applySitesFound(data.Retu" +
                                    "rnValues.Sites);\r\n                }\r\n            });\r\n\r\n        });" +
                                    "\r\n        \r\n        $(document).off(\'click\', \'#openNewCloudLoginTab\')" +
                                    ";\r\n        $(document).on(\'click\', \'#openNewCloudLoginTab\', function " +
                                    "(e) {\r\n            e.preventDefault();\r\n            $(this).hide();\r\n  " +
                                    "          $(\'#openNewCloudLoginTabFake\').show();\r\n            $.post(" +
                                    "\'");
                            // Retry login hides itself behind a disabled placeholder while
                            // getverification runs. On success it puts the new code into the text
                            // and the link, reopens the activation page and restarts the 5-second
                            // poll. Both buttons are restored whatever the outcome.
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("configuration/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                            @__w.Write("/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                            @__w.Write(@"Actions.aspx?action=getverification', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    setLoginVerificationError(data.Emsg);
                }
                else {
                    $('#cloudUserCode').text(data.ReturnValues.UserCode);
                    $('#cloudUserCodeLink').attr('href', '");
                            @__w.Write(ViewModel.LoginEndPoint);
                            @__w.Write(@"/activate?user_code=' + data.ReturnValues.UserCode);
                    setLoginVerificationContinue();
                    window.open('");
                            // The new window opens the same activation path with the newly issued
                            // code appended.
                            @__w.Write(ViewModel.LoginEndPoint);
                            @__w.Write(@"/activate?user_code=' + data.ReturnValues.UserCode, '_blank');
                    clearTimeout(getLoginVerificationTimeout);
                    getLoginVerificationTimeout = setTimeout(function () { getLoginVerification(); }, 5000);
                }

                $('#openNewCloudLoginTab').show();
                $('#openNewCloudLoginTabFake').hide();
            });
        });

        $(document).off('click', '#openNewCloudLoginTabFake');
        $(document).on('click', '#openNewCloudLoginTabFake', function (e) { e.preventDefault() });

        function getLoginVerification() {
            clearTimeout(getLoginVerificationTimeout);
            $.post('");
                            // getLoginVerification polls getloginverification. On an error it
                            // shows any non-empty message and polls again after 5 seconds, so
                            // polling continues through errors. On success it hides the wait pane,
                            // shows the fields and OK, fills the sites and re-enables #nextBtn.
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("configuration/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                            @__w.Write("/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                            @__w.Write(@"Actions.aspx?action=getloginverification', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    if (data.Emsg !== '') {
                        setLoginVerificationError(data.Emsg);
                    }
                    getLoginVerificationTimeout = setTimeout(function () { getLoginVerification(); }, 5000);
                }
                else {
                    setLoginVerificationContinue();
                    $('#waitForLoginPane').hide();
                    
                    //$('.ui-dialog .ui-dialog-buttonset .dialogCancel').before('<a id=""nextToDuplicateDataWarning"" class=""ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only customDialogButton""><span class=""ui-button-text"">Next</span></a>');
                    $('.loginSucceededField').show();
                    
                    $('.ui-dialog .ui-dialog-buttonset .dialogOK').show();
                    $('.ui-dialog .ui-dialog-buttonset .dialogOK').prop('disabled', false);
                    applySitesFound(data.ReturnValues.Sites);
                    $('#nextBtn').removeAttr('disabled').removeAttr('isok');
                }
            });
        }

        function setLoginVerificationError(verificationError) {
            $('#cloudUserCodeError').text(verificationError);
            $('#cloudUserCodeErrorDiv').show();
            $('#cloudUserCodeSpinner').hide();
            $('#cloudUserCodeDiv').hide();
        }

        function setLoginVerificationContinue() {
            $('#cloudUserCodeDiv').show();
            $('#cloudUserCodeSpinner').show();
            $('#cloudUserCodeErrorDiv').hide();
        }

        function applySitesFound(sites) {
            var sitesList = $('#addCloudConfigurationForm #sites');
            sitesList.find('option').remove();
            if (sites.length > 1) {
                sitesList.append('<option value="""">None selected...</option>');
            }
            $.each(sites, function(index, value) {
                sitesList.append('<option name=""' + value.Name + '"" value=""' + value.Id + '"">' + value.Name + '</option>');
            });
            if (sites.length === 1) {
                $('#addCloudConfigurationForm #sites option:first-child').attr('selected', 'selected');
            }

            if (sites.length > 0) {
                sitesList.css('color', 'inherit');
                $('#refreshSiteList').hide();
                $('#createSiteLink').hide();
            }
            else {
                sitesList.css('color', '#ff0000');
                sitesList.append('<option value="""">No Valid Sites Available</option>');
                $('#refreshSiteList').show();
                $('#createSiteLink').show();
            }

            $('#firstrunCloudLoginMessage').html('Please give a meaningful name and description to your installation.');
            $('#displayName').val('");
                            // applySitesFound rebuilds the select. It adds a "None selected..."
                            // placeholder only for more than one site, one option per site with Id
                            // as value and Name as label, and selects the option automatically
                            // when there is exactly one. With no sites it turns red, adds an
                            // empty-valued "No Valid Sites Available" option and shows the refresh
                            // and create links. It then overwrites the name with the machine name,
                            // discarding anything typed earlier.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Environment.MachineName));
                            @__w.Write("\');\r\n            $(\'#description\').val(\'");
                            // The description becomes the machine name plus " sync server", for
                            // example "SRV01 sync server". Both values are HTML-encoded into
                            // JavaScript strings, and enableDisableOkButton runs last.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Environment.MachineName));
                            // Clicking OK greys out OK and Cancel. enableDisableOkButton enables
                            // OK and the next-to-duplicates button only when the name and the
                            // selected site are both non-blank after trimming. An empty-valued
                            // placeholder or the no-sites option therefore keeps them disabled.
                            @__w.Write(" sync server\');\r\n\r\n            enableDisableOkButton();\r\n        }\r\n\r\n        $(doc" +
                                    "ument).off(\'click\', \'.ui-dialog .ui-dialog-buttonset #nextToAutoUpdateBu" +
                                    "tton\');\r\n        $(document).on(\'click\', \'.ui-dialog .ui-dialog-butto" +
                                    "nset #nextToAutoUpdateButton\', function() {\r\n            if (!$(this" +
                                    ").hasClass(\'ui-state-disabled\')) {\r\n                nextToAutoUpdateButto" +
                                    "nEvent();\r\n                getSelectedDuplicateInstallationsToRemove(" +
                                    ");\r\n            }\r\n        });\r\n        \r\n        $(document).off(\'" +
                                    "click\', \'.ui-dialog .ui-dialog-buttonset .dialogOK\');\r\n        $(docume" +
                                    "nt).on(\'click\', \'.ui-dialog .ui-dialog-buttonset .dialogOK\', function" +
                                    "() {\r\n            $(\'.ui-dialog .ui-dialog-buttonset .dialogOK\').addCla" +
                                    "ss(\'ui-state-disabled\');\r\n            $(\'.ui-dialog .ui-dialog-buttonset" +
                                    " .dialogOK\').prop(\'disabled\', true);\r\n            $(\'.ui-dialog .ui-dia" +
                                    "log-buttonset .dialogCancel\').addClass(\'ui-state-disabled\');\r\n          " +
                                    "  $(\'.ui-dialog .ui-dialog-buttonset .dialogCancel\').prop(\'disabled\', f" +
                                    "alse);\r\n        });\r\n\r\n        function enableDisableOkButton() {\r\n     " +
                                    "       if ($(\'#addCloudConfigurationForm #displayName\').val().trim() !== \'" +
                                    "\' && $(\'#addCloudConfigurationForm #sites\').val().trim() !== \'\') {\r\n  " +
                                    "              enableOkButton();\r\n            }\r\n            else {\r\n     " +
                                    "           disableOkButton();\r\n            }\r\n        }\r\n        \r\n    " +
                                    "    function enableOkButton() {\r\n            $(\'.ui-dialog .ui-dialog-b" +
                                    "uttonset #nextToDuplicateDataWarning\').removeClass(\'ui-state-disabled\')" +
                                    ";\r\n            $(\'.ui-dialog .ui-dialog-buttonset #nextToDuplicateDat" +
                                    "aWarning\').removeAttr(\'disabled\');\r\n            \r\n            $(\'.ui-dia" +
                                    "log .ui-dialog-buttonset .dialogOK\').removeClass(\'ui-state-disabled\');" +
                                    "\r\n            $(\'.ui-dialog .ui-dialog-buttonset .dialogOK\').removeAtt" +
                                    "r(\'disabled\');\r\n        }\r\n\r\n        function disableOkButton() {\r\n    " +
                                    "        $(\'.ui-dialog .ui-dialog-buttonset #nextToDuplicateDataWarning\')." +
                                    "addClass(\'ui-state-disabled\');\r\n            $(\'.ui-dialog .ui-dialog-" +
                                    "buttonset #nextToDuplicateDataWarning\').attr(\'disabled\', \'disabled\');\r\n  " +
                                    "          $(\'.ui-dialog .ui-dialog-buttonset .dialogOK\').addClass(\'ui-stat" +
                                    "e-disabled\');\r\n            $(\'.ui-dialog .ui-dialog-buttonset .dialogOK" +
                                    "\').attr(\'disabled\', \'disabled\');\r\n        }\r\n        \r\n        function " +
                                    "verifyIfTextfieldContainsScriptElement() {\r\n\r\n            if (($(\"#add" +
                                    "CloudConfigurationForm #displayName\").val().indexOf(\'<script>\') >= 0 && " +
                                    "$(\"#addCloudConfigurationForm #displayName\").val().indexOf(\'<\\/script>" +
                                    "\') >= 0)\r\n                || ($(\"#addCloudConfigurationForm #descriptio" +
                                    "n\").val().indexOf(\'<script>\') >= 0 && $(\"#addCloudConfigurationForm #de" +
                                    "scription\").val().indexOf(\'<\\/script>\') >= 0)) {\r\n                CustomAl" +
                                    "ert(\"");
                            // verifyIfTextfieldContainsScriptElement disables OK and alerts when
                            // the name or the description contains both an opening and a closing
                            // lowercase script tag. A field holding only one of them passes on to
                            // the normal enable check.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("The use of a SCRIPT element is not allowed."));
                            // A name change that leaves blank text disables OK. Other changes and
                            // keystrokes in the name, description and site fields rerun the
                            // script-tag check, which ends in the enable check. Enter in the
                            // password field clicks the login button while it is visible.
                            @__w.Write(@""");
                disableOkButton();
            } else {
                enableDisableOkButton();
            }
        }

        $(document).off('change', '#addCloudConfigurationForm #displayName');
        $(document).on('change', '#addCloudConfigurationForm #displayName', function () {
            if ($('#addCloudConfigurationForm #displayName').val().trim() !== '') {
                verifyIfTextfieldContainsScriptElement();   
            }
            else
            {
                disableOkButton();
            }
        });

        $(document).off('change', '#addCloudConfigurationForm #description');
        $(document).on('change', '#addCloudConfigurationForm #description', function () {
            verifyIfTextfieldContainsScriptElement();
        });

        $(document).off('change', '#addCloudConfigurationForm #sites');
        $(document).on('change', '#addCloudConfigurationForm #sites', function () {
            verifyIfTextfieldContainsScriptElement();
        });

        $(document).off('keyup', '#addCloudConfigurationForm #displayName');
        $(document).on('keyup', '#addCloudConfigurationForm #displayName', function () {
            verifyIfTextfieldContainsScriptElement();
        });

        $(document).off('keyup', '#addCloudConfigurationForm #description');
        $(document).on('keyup', '#addCloudConfigurationForm #description', function () {
            verifyIfTextfieldContainsScriptElement();
        });

        $(document).off('keyup', '#addCloudConfigurationForm #password');
        $(document).on('keyup', '#addCloudConfigurationForm #password', function (e) {
            if (e.which == 13 && $('.ui-dialog .ui-dialog-buttonset #loginButton').css('display') !== 'none') {
                $('.ui-dialog .ui-dialog-buttonset #loginButton').trigger('click');
            }
        });

        $(document).off('click', '.ui-dialog .ui-dialog-buttonset #nextToDuplicateDataWarning');
        $(document).on('click', '.ui-dialog .ui-dialog-buttonset #nextToDuplicateDataWarning', function (e) {
            if (!$(this).hasClass('ui-state-disabled')) {
                getDuplicateInstallations();
            }
        });

        function getDuplicateInstallations() {
            var siteId = $('#sites option:selected').attr('value');
            var siteName = $('#sites option:selected').attr('name');
            var duplicateCount = 0;
            $.post('");
                            // getDuplicateInstallations reads the selected site's id and name,
                            // URI-encodes both and posts getduplicateinstallations.
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("configuration/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                            @__w.Write("/");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                            // With duplicates, it switches to the warning pane, retitles the
                            // dialog and fills the wording: one gives "is an installation",
                            // "installation", "it", and two or more give "are installations",
                            // "installations", "them". With none it goes straight to the
                            // auto-update step. Ticked boxes become name[stop]key entries joined
                            // by commas, such as "A[stop]k1,B[stop]k2". Each duplicate is inserted
                            // at row 0, so rows appear in reverse response order.
                            @__w.Write(@"Actions.aspx?action=getduplicateinstallations',
                { siteId: encodeURIComponent(siteId), siteName: encodeURIComponent(siteName) },
                function (data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        if (data.Emsg !== '') {
                            setDuplicateInstallationError(data.Emsg);
                        }
                    } else {
                        var duplicateCount = data.ReturnValues.Duplicates.length;
                        applyDuplicateInstallationsFound(data.ReturnValues.Duplicates);
                        if (duplicateCount > 0) {
                            $('#loginSucceededField').hide();
                            $('#addCloudConfigurationData').hide();
                            $('.ui-dialog .ui-dialog-buttonset #nextToDuplicateDataWarning').hide();
                            $('.ui-dialog .ui-dialog-titlebar .ui-dialog-title').text('Similar installations in Cloud site');
                            $('#duplicateCloudDataWarning').show();
                            
                            //$('.ui-dialog .ui-dialog-buttonset .dialogCancel').before('<a id=""nextToAutoUpdateButton"" class=""ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only customDialogButton""><span class=""ui-button-text"">Yes</span></a>');
                            $('.ui-dialog .ui-dialog-buttonset #nextToAutoUpdateButton').hide();
                            
                           - $('.ui-dialog .ui-dialog-buttonset .dialogOK').show(); // was .hide()
                            $('.ui-dialog .ui-dialog-buttonset .dialogOK').prop('disabled', false);
                            if (duplicateCount > 1) {
                                $('#installationOrInstallationsPresentSpan').html(""are installations "");
                                $('#installationOrInstallationsSpan').html(""installations "");
                                $('#itOrThemSpan').html(""them "");
                            } else {
                                $('#installationOrInstallationsPresentSpan').html(""is an installation "");
                                $('#installationOrInstallationsSpan').html(""installation "");
                                $('#itOrThemSpan').html(""it "");
                            }
                            $('.selectedSiteSpan').html(siteName);
                        } else {
                            nextToAutoUpdateButtonEvent();
                        }
                    }
                });
        }

        function getSelectedDuplicateInstallationsToRemove() {
            var selected = new Array();
            $('#duplicateInstallationTable input[type=""checkbox""]:checked').each(function() {
                var installationToDelete = $(this).attr('name') + '[stop]' + $(this).attr('value');
                selected.push(installationToDelete);
            });
            $('input[name=selectedDuplicateSiteKeys]').val(selected.toString());
        }
        function nextToAutoUpdateButtonEvent() {
            $('#addCloudConfigurationData').hide();
            $('#duplicateCloudDataWarning').hide();
            $('#enableAutoUpdate').show();
            $('.ui-dialog .ui-dialog-buttonset #nextToAutoUpdateButton').hide();
            $('.ui-dialog .ui-dialog-buttonset #nextToDuplicateDataWarning').hide();
            $('.ui-dialog .ui-dialog-buttonset #nextToAutoUpdateButton').hide();
            $('.ui-dialog .ui-dialog-titlebar .ui-dialog-title').text('Auto-update scan servers');
            $('.ui-dialog .ui-dialog-buttonset .dialogOK').show();
            $('.ui-dialog .ui-dialog-buttonset .dialogOK').prop('disabled', false);
        }
        function setDuplicateInstallationError(verificationError) {
            $('#cloudUserCodeError').text(verificationError);
            $('#cloudUserCodeErrorDiv').show();
            $('#cloudUserCodeSpinner').hide();
            $('#cloudUserCodeDiv').hide();
        }
        function applyDuplicateInstallationsFound(installations) {
            var table = document.getElementById('duplicateInstallationTable');
            var tbody = table.getElementsByTagName('tbody')[0];
            $.each(installations, function(index, value) {
                var row = tbody.insertRow(0);
                var checkboxCell = row.insertCell(0);
                var installationNameCell = row.insertCell(1);
                var descriptionCell = row.insertCell(2);
                var syncServerCell = row.insertCell(3);
                var statusCell = row.insertCell(4);
                var versionCell = row.insertCell(5);
                var assetCountCell = row.insertCell(6);
                var linkDateCell = row.insertCell(7);
                checkboxCell.id = 'checkboxCell';
                checkboxCell.innerHTML = '<input type=""checkbox"" value=""' + value.InstallKey + '"" name=""' + value.InstallationName + '""/>';
                installationNameCell.innerHTML = '<div class=""duplicateCell"">' + value.InstallationName + '</div>';
                installationNameCell.title = value.InstallationName;
                descriptionCell.innerHTML = '<div class=""duplicateCell"">' + value.Description + '</div>';
                descriptionCell.title = value.Description;
                syncServerCell.innerHTML = '<div class=""duplicateCell"">' + value.SyncServer.ServerName + '</div>';
                syncServerCell.title = value.SyncServer.ServerName;
                statusCell.innerHTML = '<div class=""duplicateCell"">' + value.Status + '</div>';
                statusCell.title = value.Status;
                versionCell.innerHTML = value.SyncServer.Version;
                versionCell.title = value.SyncServer.Version;
                assetCountCell.innerHTML = value.AssetCount;
                assetCountCell.title = value.AssetCount;
                linkDateCell.innerHTML = value.LinkDateInUserFormat;
                linkDateCell.title = value.LinkDateInUserFormat;
            });

        }

        function setCheckboxCheckedMessage() {
            var checkboxes = $('#duplicateInstallationTable input[type=""checkbox""]:checked');
            if (checkboxes.length === 0) {
                $('#checkboxCheckedMessage').hide();
            } else {
                $('#checkboxCheckedCount').text(checkboxes.length.toString());
                $('#checkboxCheckedMessage').show();
            }
        }

        $(document).off('change', '#duplicateInstallationTable input[type=""checkbox""]');
        $(document).on('change', '#duplicateInstallationTable input[type=""checkbox""]', function() {
            var checkboxes = $('#duplicateInstallationTable input[type=""checkbox""]');
            for (var i = 0; i < checkboxes.length; i++) {
                checkboxes[i].addEventListener('change', setCheckboxCheckedMessage, false);
            }
        });
    </script>
    
    ");
                            // Renders the site-selection form with its three children.
                            parameterContainer.Controls[3].RenderControl(@__w);
                            @__w.Write("\r\n");
                        }
                        else {
                            // Linking-code branch for the linkwithcode action.
                            if (((base.Request["action"] == "linkwithcode") 
                                        && (base.IsPostBack == false))) {
                                // CSS for the linking-code panel. The disabled class greys the
                                // textarea and stops pointer events while a code is being checked.
                                @__w.Write("\r\n    <style type=\"text/css\">\r\n        #linkWithCode .cloudLinkActions {\r\n  " +
                                        "          margin-bottom: 16px;\r\n            display: flex;\r\n     " +
                                        "       flex-direction: row;\r\n            align-items: center;\r\n   " +
                                        "         gap: 12px;\r\n            margin-top: 16px;\r\n        }\r\n\r\n  " +
                                        "      #linkingCode.disabled {\r\n            background: #F2F2F2;\r\n  " +
                                        "          border: 1px solid #B6B6B6;\r\n            pointer-events: none;" +
                                        "\r\n            color: #8F97A3;\r\n        }\r\n\r\n        #linkingCodeProg" +
                                        "ress {\r\n            ");
                                // The progress banner gets a blue border on first run and a tinted
                                // background otherwise.
                                if ((base.Request["firstrun"] == "1")) {
                                    @__w.Write("\r\n                border: solid 1px #0671A9;\r\n            " +
                                            "    color: #404040;\r\n            ");
                                }
                                else {
                                    @__w.Write("\r\n                background: #E6F6FE;\r\n            ");
                                }
                                @__w.Write("\r\n        }\r\n\r\n        #linkingCodeFailure {\r\n            ");
                                // The failure banner follows the same pattern in red.
                                if ((base.Request["firstrun"] == "1")) {
                                    @__w.Write("\r\n                border: solid 1px #E2201D;\r\n            " +
                                            "    color: #404040;\r\n            ");
                                }
                                else {
                                    @__w.Write("\r\n                background: #FCE9E8;\r\n            ");
                                }
                                @__w.Write("\r\n        }\r\n\r\n        #linkingCodeProgress, #linkingCodeFailure {\r" +
                                        "\n            display: flex;\r\n            flex-direction: row;\r\n      " +
                                        "      align-items: center;\r\n            padding: 8px 16px;\r\n      " +
                                        "      gap: 8px;\r\n            border-radius: 4px;\r\n            margin" +
                                        "-bottom: 0px;\r\n            ");
                                // The banners are 720 pixels wide on first run and 430 otherwise.
                                if ((base.Request["firstrun"] == "1")) {
                                    @__w.Write("\r\n                width: 720px;\r\n            ");
                                }
                                else {
                                    @__w.Write("\r\n                width: 430px;\r\n            ");
                                }
                                @__w.Write("\r\n        }\r\n        ");
                                // Only on first run is the status message positioned absolutely
                                // near the bottom of the panel.
                                if ((base.Request["firstrun"] == "1")) {
                                    @__w.Write("\r\n            #linkingCodeMessage {\r\n                posit" +
                                            "ion: absolute;\r\n                bottom: 16px;\r\n              " +
                                            "  left: 190px;\r\n                font-weight: 400;\r\n            }" +
                                            "\r\n        ");
                                }
                                @__w.Write("\r\n        #linkingCodeProgress a, #linkingCodeFailure a {\r\n " +
                                        "           color: var(--global-neutral-90);\r\n            text-deco" +
                                        "ration: underline;\r\n        }\r\n        #linkingCodeProgress a:hove" +
                                        "r, #linkingCodeFailure a:hover {\r\n            color: #FF6600;\r\n  " +
                                        "      }\r\n    </style>\r\n\r\n    <script type=\"text/javascript\">\r\n   " +
                                        "     $(document).off(\'click\', \'#showLinkingCodeInfo\');\r\n        $(d" +
                                        "ocument).on(\'click\', \'#showLinkingCodeInfo\', function (e) {\r\n      " +
                                        "      e.preventDefault();\r\n            $(\'#linkingCodeInfo\').show" +
                                        "();\r\n            $(this).hide();\r\n        });\r\n        \r\n        $" +
                                        "(document).off(\'click\', \'#submitLinkingCode:not(.disabled)\');\r\n    " +
                                        "    $(document).on(\'click\', \'#submitLinkingCode:not(.disabled)\', fun" +
                                        "ction (e) {\r\n            e.preventDefault();\r\n            $(\'#linkin" +
                                        "gCodeError\').html(\'\');\r\n            $(\'#linkingCode\').removeClass(" +
                                        "\'verror\');\r\n            $(\'#linkingCodeFailureMessage\').html(\'\');\r\n" +
                                        "            $(\'#linkingCodeFailure\').hide();\r\n            $(\'#nextB" +
                                        "tn\').attr(\'isok\', \'0\').attr(\'disabled\', \'disabled\');\r\n\r\n           " +
                                        " if ($(\'#linkingCode\').val() === \'\') {\r\n                finishedTe" +
                                        "stLinkingCode(\'This field cannot be empty.\');\r\n            }\r\n      " +
                                        "      else {\r\n                $(\'#submitLinkingCode\').addClass(\'dis" +
                                        "abled\');\r\n                $(\'#cancelLinkingCode\').addClass(\'disable" +
                                        "d\');\r\n                $(\'#linkingCode\').addClass(\'disabled\');\r\n      " +
                                        "          $(\'#linkingCodeMessage\').text(\'Validating the linking code" +
                                        ". Please wait a few seconds.\');\r\n                $(\'#showLinkingCode" +
                                        "Info\').addClass(\'hide\');\r\n                ");
                                // With a code entered, the inputs are disabled and the info link
                                // hidden while testlinkingcode runs. The instruction block is
                                // hidden too, except on first run, where it stays open.
                                if ((base.Request["firstrun"] != "1")) {
                                    @__w.Write("\r\n                    $(\'#linkingCodeInfo\').addClass(\'hid" +
                                            "e\');\r\n                ");
                                }
                                @__w.Write("\r\n\r\n                $.post(\'");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("configuration/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                                @__w.Write("/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                                // A testlinkingcode failure goes to the field error. Success shows
                                // the site name from ReturnValue, then reads the server name
                                // stored by the prerequisite step, from #nextBtn on first run or
                                // #linktoplatform otherwise. That step must therefore have
                                // succeeded first.
                                @__w.Write("Actions.aspx?action=testlinkingcode\', { code: $(\'#linkingCode\').val() }" +
                                        ", function (data) {\r\n                    data = JSON.parse(data);\r" +
                                        "\n                    if (data.Error) {\r\n                        finish" +
                                        "edTestLinkingCode(data.Emsg);\r\n                    }\r\n               " +
                                        "     else {\r\n                        $(\'#linkingCodeProgress\').s" +
                                        "how();\r\n                        $(\'#linkingCodeSite\').text(data.Re" +
                                        "turnValue);\r\n                        var serverName = $(\'");
                                @__w.Write(((base.Request["firstrun"] == "1") 
                                                ? "#nextBtn" : "#linktoplatform"));
                                @__w.Write("\').attr(\'data-servername\');\r\n                        var isFirs" +
                                        "trun = \'");
                                // firstrun is JavaScript-string-encoded here, a different encoder
                                // from the one used for firstrun in the other scripts.
                                @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(base.Request["firstrun"]));
                                @__w.Write("\';\r\n                        $.post(\'");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("configuration/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                                @__w.Write("/");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode("LinkWithCloudSite"));
                                // linkusinglinkingcode receives that server and firstrun. An error
                                // whose ReturnValue is '1' shows in the top banner instead of
                                // under the field.
                                @__w.Write("Actions.aspx?action=linkusinglinkingcode\', { server: serverName, firs" +
                                        "trun: isFirstrun }, function (data2) {\r\n                          " +
                                        "  data2 = JSON.parse(data2);\r\n                            if (data2" +
                                        ".Error) {\r\n                                finishedTestLinkingCo" +
                                        "de(data2.Emsg, data2.ReturnValue === \'1\');\r\n                      " +
                                        "      }\r\n                            else {\r\n                     " +
                                        "           ");
                                // On first run, success either continues the advanced scanning
                                // steps and removes #previousBtn or calls saveFirstrun, depending
                                // on window.advancedScanningConfig.
                                if ((base.Request["firstrun"] == "1")) {
                                    @__w.Write("\r\n                                    if (window.advance" +
                                            "dScanningConfig === \'1\') {\r\n                                    " +
                                            "    firstRunNextContinue();\r\n                                    " +
                                            "    $(\'#previousBtn\').remove();\r\n                              " +
                                            "      }\r\n                                    else {\r\n          " +
                                            "                              saveFirstrun();\r\n                 " +
                                            "           }\r\n                                ");
                                }
                                else {
                                    // Outside first run, success reloads the whole window.
                                    @__w.Write("\r\n                                    window.location.relo" +
                                            "ad();\r\n                                ");
                                }
                                // finishedTestLinkingCode hides the progress banner and sends a
                                // non-empty error to the field or, when isTopError is set, to the
                                // banner, clearing the other. It then re-enables the inputs and
                                // leaves #nextBtn enabled with an empty isok. Editing the code
                                // calls it with no arguments, which clears both errors.
                                @__w.Write("\r\n                            }\r\n                        }" +
                                        ");\r\n                    }\r\n                });\r\n            }" +
                                        "\r\n        });\r\n\r\n        function finishedTestLinkingCode(error, is" +
                                        "TopError) {\r\n            $(\'#linkingCodeProgress\').hide();\r\n    " +
                                        "        if (error !== undefined && error !== \'\' && !isTopError) {\r\n " +
                                        "               $(\'#linkingCodeError\').html(error);\r\n               " +
                                        " $(\'#linkingCode\').addClass(\'verror\');\r\n            }\r\n          " +
                                        "  else {\r\n                $(\'#linkingCodeError\').html(\'\');\r\n      " +
                                        "          $(\'#linkingCode\').removeClass(\'verror\');\r\n            }\r\n" +
                                        "            if (error !== undefined && error !== \'\' && isTopError) {\r\n" +
                                        "                $(\'#linkingCodeFailureMessage\').html(error);\r\n       " +
                                        "         $(\'#linkingCodeFailure\').show();\r\n            }\r\n        " +
                                        "    else {\r\n                $(\'#linkingCodeFailureMessage\').html(" +
                                        "\'\');\r\n                $(\'#linkingCodeFailure\').hide();\r\n         " +
                                        "   }\r\n            $(\'#submitLinkingCode\').removeClass(\'disabled\')" +
                                        ";\r\n            $(\'#cancelLinkingCode\').removeClass(\'disabled\');\r\n  " +
                                        "          $(\'#linkingCode\').removeClass(\'disabled\');\r\n            $" +
                                        "(\'#linkingCodeMessage\').text(\'\');\r\n            $(\'#nextBtn\').attr(\'" +
                                        "isok\', \'\').removeAttr(\'disabled\');\r\n            $(\'#showLinkingCod" +
                                        "eInfo\').removeClass(\'hide\');\r\n            $(\'#linkingCodeInfo\').re" +
                                        "moveClass(\'hide\');\r\n        }\r\n\r\n        $(document).off(\'change ke" +
                                        "yup\', \'#linkingCode\');\r\n        $(document).on(\'change keyup\', \'#" +
                                        "linkingCode\', function () {\r\n            finishedTestLinkingCode()" +
                                        ";\r\n        });\r\n    </script>\r\n\r\n    ");
                                // Renders the linking-code form after its script.
                                parameterContainer.Controls[4].RenderControl(@__w);
                                @__w.Write("\r\n");
                            }
                            else {
                                // Email branch for the linkwithemail action.
                                if (((base.Request["action"] == "linkwithemail") 
                                            && (base.IsPostBack == false))) {
                                    // Submit disables both buttons, then passes the address and
                                    // the error span to checkIsEmail.
                                    @__w.Write("\r\n    <style type=\"text/css\">\r\n        #linkWithEmail .cloudLinkActions {" +
                                            "\r\n            margin-bottom: 16px;\r\n            display: flex;" +
                                            "\r\n            flex-direction: row;\r\n            align-items: " +
                                            "center;\r\n            gap: 12px;\r\n            margin-top: 16px" +
                                            ";\r\n        }\r\n\r\n        #linkingEmail.disabled {\r\n          " +
                                            "  background: #F2F2F2;\r\n            border: 1px solid #B6B6B6" +
                                            ";\r\n            pointer-events: none;\r\n            color: #8F97" +
                                            "A3;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript" +
                                            "\">\r\n        $(document).off(\'click\', \'#submitLinkingEmail:not(." +
                                            "disabled)\');\r\n        $(document).on(\'click\', \'#submitLinkingEmail" +
                                            ":not(.disabled)\', function (e) {\r\n            e.preventDefault(" +
                                            ");\r\n            $(\'#submitLinkingEmail\').addClass(\'disabled\');\r\n  " +
                                            "          $(\'#cancelLinkingEmail\').addClass(\'disabled\');\r\n      " +
                                            "      if (checkIsEmail($(\'#linkingEmail\').val(), $(\'#linkingEmai" +
                                            "lError\'))) {\r\n                window.open(\'");
                                    // When the address passes, it opens the Cloud
                                    // link-installation page for WorkingRegion, with the email and
                                    // ViewModel.OrderReference as query values.
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetCloudLink("link-installation", ViewModel.WorkingRegion)));
                                    @__w.Write("?email=\' + $(\'#linkingEmail\').val() + \'&lrf=");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.OrderReference));
                                    // It then hides the email pane, shows the success panel and
                                    // the instructions link, and clicks #linkWithCodeBtn. Both
                                    // buttons are re-enabled at the end whether or not the address
                                    // passed, because nothing in the handler waits.
                                    @__w.Write(@"', '_blank');
                $('#linkWithEmail').hide();
                $('#allPrerequisiteChecksSuccessful').show();
                $('#cloudPrerequisitesTopSuccess').show().next().css('margin-top', '110px');
                $('#showLinkingCodeInfo').show();
                $('#linkingCodeInfo').hide();
                $('#linkWithCodeBtn').trigger('click');
            }
            $('#submitLinkingEmail').removeClass('disabled');
            $('#cancelLinkingEmail').removeClass('disabled');
        });
    </script>

    ");
                                    // Renders the email form after its script.
                                    parameterContainer.Controls[5].RenderControl(@__w);
                                    @__w.Write("\r\n");
                                }
                            }
                        }
                    }
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_linkwithcloudsite_linkwithcloudsiteactions_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1519792443;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

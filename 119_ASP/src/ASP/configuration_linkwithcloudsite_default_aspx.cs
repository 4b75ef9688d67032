/*
 * Renders the cloud-site linking configuration page inside the Config master page by writing raw
 * HTML and an inline jQuery script straight to the response, without building server controls.
 * FrameworkInitialize registers two content templates whose render delegates, RenderHeadContent
 * and RenderMainContent, produce the head and main sections. Both branch on the inherited
 * CloudConfig (null until a link exists) and on IsLinkingBlocked, and splice in the output of
 * sibling pages in the same folder through Server.Execute. The emitted script later reloads those
 * same sibling pages into their divs on a 15-second timer and sends user actions to the actions
 * page, so every div id written on the server must match the selectors used in the script.
 */
using System.Web;
using System.Web.UI;
using Ralvorix.FeatureToggles;
using LS.Utility;

namespace ASP
{
    /// <summary>
    /// Also implements IHttpHandler, so the class can act as the handler for its own virtual path.
    /// All visible markup comes from the two render delegates, not from a parsed control tree.
    /// </summary>
    public class configuration_linkwithcloudsite_default_aspx : global::configuration_LinkWithCloudSite_Default, IHttpHandler
    {
        /// <summary>
        /// Has no leading slash because every use prepends LS.General.PathPrefix(). For example, a
        /// prefix of "/app/" gives "/app/configuration/LinkWithCloudSite/" as the folder URL.
        /// </summary>
        private const string PageFolder = "configuration/LinkWithCloudSite/";
        /// <summary>
        /// Built from PageFolder so the two move together. It is the target of every AJAX action in
        /// the emitted script and of the server-side prerequisite check in RenderMainContent.
        /// </summary>
        private const string ActionsPage = PageFolder + "LinkWithCloudSiteActions.aspx";

        public configuration_linkwithcloudsite_default_aspx()
        {
            // Tells the page framework which app-relative path this handler stands for, so
            // relative resolution such as the master page path works from the LinkWithCloudSite
            // folder.
            AppRelativeVirtualPath = "~/configuration/LinkWithCloudSite/Default.aspx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            Title = "";
            MasterPageFile = "~/Configuration/Config.master";
            // View state is turned off because all of the page's interactions are AJAX calls to
            // the actions page, and nothing depends on postback state.
            EnableViewState = false;
            InitializeCulture();
            // The names "HeadContent" and "MainContent" must match ContentPlaceHolder ids in
            // Config.master. Each template only installs a render delegate, so its content is
            // written at render time.
            AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
            // Turns on request validation. Reading Request["server"] later in RenderMainContent
            // then throws an HttpRequestValidationException if the value looks like markup.
            Request.ValidateInput();
        }

        /// <summary>
        /// HTML-encodes constant text and the notification title before they are concatenated into
        /// markup or into quoted strings inside the emitted script.
        /// </summary>
        private static string Encode(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }

        /// <summary>
        /// True only when the no-key linking toggle is off and the license status is anything other
        /// than Valid. With the toggle on, it is false whatever the license says. With the toggle
        /// off and an invalid license, it is true: the main content then shows the feature error
        /// block, dims the prerequisite panel and hides the sync info and config bar.
        /// </summary>
        private bool IsLinkingBlocked
        {
            get { return !FeatureTogglesProvider.IsLinkToCloudNoKeyEnabled && License.Status != LS.LicenseStatus.Valid; }
        }

        /// <summary>
        /// Creates no child controls. The container's output is exactly what RenderHeadContent
        /// writes.
        /// </summary>
        private void BuildHeadContent(Control container)
        {
            container.SetRenderMethodDelegate(RenderHeadContent);
        }

        /// <summary>
        /// Same pattern as BuildHeadContent: the main region's output is exactly what
        /// RenderMainContent writes.
        /// </summary>
        private void BuildMainContent(Control container)
        {
            container.SetRenderMethodDelegate(RenderMainContent);
        }

        /// <summary>
        /// Writes the title, the stylesheet link and the whole client script. The folder and
        /// actions URLs are computed once and spliced into every AJAX call, so the script works
        /// under whatever prefix the application runs at.
        /// </summary>
        private void RenderHeadContent(HtmlTextWriter writer, Control container)
        {
            string prefix = LS.General.PathPrefix();
            string folderUrl = prefix + PageFolder;
            string actionsUrl = prefix + ActionsPage;
            // Only its Title is used. It is encoded into a jQuery :contains selector, so the
            // script can find that notification's table, update the warning counter and remove the
            // table while an unlink is in progress.
            LS.Models.Notification pushCompleteNotification = LS.LocalInstallationNotifications.AdpInitialPushComplete;

            writer.Write("\n    <title>" + Encode(Constants.CloudPlatformPageTitle) + " | Configuration</title>\n");
            // The web version is appended as a query string, so the stylesheet URL changes with
            // each version and browsers do not reuse a stale cached copy.
            writer.Write("    <link rel=\"stylesheet\" type=\"text/css\" href=\"" + prefix + "css/LinkWithCloudSite.css?" + Encode(LS.General.GetWebversion(false)) + "\" />\n");
            // The script is written as verbatim strings. Each doubled quote in them comes out as
            // one double quote, and C# values are spliced in by closing the string, concatenating
            // and reopening it.
            writer.Write(@"    <script type=""text/javascript"">
        var globalSites = """";
        var refreshSyncDataTimeout;
        var targetspage = 0;
        $(document).ready(function () {
            $(""#navigationLeft a#inventoryHost"").addClass(""active"");
          
            ");
            // Polling starts at page load only when a cloud configuration already exists. When
            // CloudConfig is null, no timer is set here, and refreshSyncData runs only after
            // closeAction triggers it.
            if (CloudConfig != null)
            {
                writer.Write(@"
                refreshSyncDataTimeout = setTimeout(function () { refreshSyncData(); }, 15000);
            ");
            }
            // refreshSyncData reloads the sync, installation, scan-server and database fragments
            // strictly one after another through nested load callbacks. The scan-server fragment
            // uses the current targetspage. Once all four have loaded, it switches between the
            // unlinked and linked layouts depending on whether #synctable arrived. It re-arms the
            // 15-second timer only in the linked branch, so polling stops once the fragment
            // reports no link. closeAction clears the pending timer before scheduling a 100 ms
            // refresh, so each successful dialog redraws at once without starting a second polling
            // loop.
            writer.Write(@"
        });

        function pollRefreshTokenPopup() {
            $.get(""" + actionsUrl + @"?action=showrefreshtokenpopup"",
                function (data) {
                    data = JSON.parse(data);
                    var showtoken = data.ReturnValues.ShowToken;
                    var cloudStatus = data.ReturnValues.CloudConfigStatus;
                    var feedbackMessage = data.ReturnValues.CloudConfigFeedback;

                    if (showtoken === true && (cloudStatus === 5 || cloudStatus === 8)) {
                        CustomAlert(feedbackMessage, 'Retry Denied', 'error', undefined, function (data) {
                            $.get(
                                """ + actionsUrl + @"?action=disablerefreshtokenpopup"");
                        });
                    } else if (showtoken === true && (cloudStatus !== 5 || cloudStatus !== 8)) {
                        CustomAlert(""The retry attempt was successful. The installation is now connected again."", 'Retry Success', 'info', undefined, function (data) {
                            $.get(
                                """ + actionsUrl + @"?action=disablerefreshtokenpopup"");
                        });
                    }
                });
        }

        function isNullOrWhitespace(input) {

            if (typeof input === 'undefined' || input == null) return true;

            return input.replace(/\s/g, '').length < 1;
        }

        $(document).on('click', '#refreshTokenButton', function (e) {
            e.preventDefault();
            //button is disabled when RefreshLicenseToken flag is True on cloudConfig. 
            //Once the service has processed the new token, it will be reset to false and the button will be available again.
            //LAN-5208
            if ($(this).attr('disabled') !== 'disabled') {
                $(this).attr('disabled', 'disabled');
                $.get('" + actionsUrl + @"?action=refreshLicenseToken');
            }
        });

        $(document).on('click', '.prevtargetpage', function (e) {
            e.preventDefault();
            if ($(this).attr('disabled') != 'disabled') {
                $('.prevtargetpage').attr('disabled', 'disabled');
                $('.nexttargettpage').attr('disabled', 'disabled');
                targetspage--;
                $('#scanningserversdiv').load('" + folderUrl + @"ScanserversV2.aspx?page=' + targetspage);
            }
        });

        $(document).on('click', '.nexttargettpage', function (e) {
            e.preventDefault();
            if ($(this).attr('disabled') != 'disabled') {
                $('.prevtargetpage').attr('disabled', 'disabled');
                $('.nexttargettpage').attr('disabled', 'disabled');
                targetspage++;
                $('#scanningserversdiv').load('" + folderUrl + @"ScanserversV2.aspx?page=' + targetspage);
            }
        });

        function refreshSyncData() {
                $('#syncdiv').load('" + folderUrl + @"SyncV2.aspx', function () {
                    $('#installdiv').load('" + folderUrl + @"InstallationStatus.aspx', function () {
                        $('#scanningserversdiv').load('" + folderUrl + @"ScanserversV2.aspx?page=' + targetspage, function () {
                            $('#databasediv').load('" + folderUrl + @"Database.aspx', function () {
                                if ($('#synctable').length === 0) {
                                    $('#syncInfoText').show();
                                    $('#basicSyncInfo').hide();
                                    $('#syncConfigBar').hide();
                                    $('.syncInfo').hide();
                                    $('#changesyncserverV2').hide();
                                    $('.linkwithcloudsite__scanserversactionrow').hide();
                                    $('#prerequisiteChecksResults').load('" + actionsUrl + @"?action=checkprerequisites');
                                }
                                else {
                                    $('.syncInfo').show();
                                    $('#syncInfoText').hide();
                                    $('#basicSyncInfo').show();
                                    $('#syncConfigBar').show();
                                    $('.linkwithcloudsite__scanserversactionrow').show();

                                    if ($('#tblscanservers tbody tr').length > 1) {
                                        $('#changesyncserverV2').show().removeAttr('disabled');
                                    }

                                    if ($('#synctable #syncdivStatus').text().includes('Unlinking...')) {
                                        $('#changesyncserverV2').attr('disabled', 'disabled');

                                        thisTable = $(""#menuFeatureInfos > table:contains('" + Encode(pushCompleteNotification.Title) + @"')"");
                                        if (thisTable.length > 0) {
                                            UpdateLicenseWarningCounter(thisTable);
                                            thisTable.remove();
                                        }
                                    }
                                    var isAutoUpdateEnabled = $('#autoUpdateTypeForAdp').val();
                                    if (isAutoUpdateEnabled === 'True') {
                                        $('#autoUpdate').text('Enabled');
                                        $('#autoUpdate').css('color', 'black');
                                    } else {
                                        $('#autoUpdate').text('Disabled');
                                        $('#autoUpdate').css('color', 'red');
                                    }

                                    refreshSyncDataTimeout = setTimeout(function () { refreshSyncData(); }, 15000);
                                }
                            });
                        });
                    });
                }); 
        }

        $(document).on('click', '#changesyncserver', e => changeSyncServer(e));

        $(document).on('click', '#changesyncserverV2', e => changeSyncServer(e));

        function changeSyncServer(e) {
            e.preventDefault();
            if ($(""#changesyncserverV2"").attr('disabled') != ""disabled"") { 

                StandardDialog('" + actionsUrl + @"?action=checkprerequisites&changeserver=1', 'Choose sync server', function (data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                        return false;
                    } else {
                        $.post('" + actionsUrl + @"',
                            {
                                action: 'changeconfigserver',
                                serverName: data.ReturnValue
                            }, function () {
                                closeAction();
                            });
                    }
                }, 'Next');
            }
        }

        $(document).on('click', '#unlinktoplatform', function (e) {
            e.preventDefault();
            if ($('#unlinktoplatform').attr('disabled') != ""disabled"") {
                StandardDialog('" + actionsUrl + @"?action=confirmunlinkinstallation', '" + Encode(Constants.CloudPlatformPageUnlinkTitle) + @"', function (data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                        return false;
                    } else {
                        $('#changesyncserver').attr('disabled', 'disabled');
                        $('#changesyncserver').addClass('isDisabled');
                        $('#unlinktoplatform').attr('disabled', 'disabled');
                        $('#unlinktoplatform').addClass('isDisabled');
                        closeAction();
                    }
                });
            }
        });

        $(document).on('click', '#setretryinitialpushnowflag', function (e) {
            e.preventDefault();
            StandardDialog('" + actionsUrl + @"?action=confirmretryinitialpush', 'Retry initial push to Cloud', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                    return false;
                } else {
                    $('#setretryinitialpushnowflag').unbind(""click"");
                    $('#troubleshootingdata').remove();
                    $('#troubleshootingheader').remove();
                    $('#syncdivStatus').html('');
                    closeAction();
                }
            });
        });

        function closeAction() {
            clearTimeout(refreshSyncDataTimeout);
            refreshSyncDataTimeout = setTimeout(function () { refreshSyncData(); }, 100);
        }

        function LinkToPlatform(scanserver) {
            StandardAppendDialog('" + actionsUrl + @"?action=addcloudconfiguration&servername=' + scanserver, 'Ralvorix account details', function (data2) {
                data2 = JSON.parse(data2);
                if (data2.Error) {
                    CustomAlert(data2.Emsg, 'Error', 'error');
                    return false;
                } else {
                    closeAction();
                }
            });
        }

        function LinkWithEmail(scanserver) {
            $('#linkWithEmail').load('" + actionsUrl + @"?action=linkwithemail&sever=' + scanserver,
                function () { setTimeout(function () { $('#linkingEmail').trigger('focus') }, 1); }).show();
            $('#allPrerequisiteChecksSuccessful').hide();
            $('#cloudPrerequisitesTopSuccess').hide().next().css('margin-top', '50px');
        }

        $(document).on('click', '#linktoplatform', function (e) {
            e.preventDefault();
            if ($(this).attr('data-classic') === '1') LinkToPlatform($(this).attr('data-servername'));
            else LinkWithEmail($(this).attr('data-servername'));
        });

        $(document).on('click', '#linkWithCodeBtn', function (e) {
            e.preventDefault();
            $('#linkWithCode').load('" + actionsUrl + @"?action=linkwithcode',
                function () { setTimeout(function () { $('#linkingCode').trigger('focus') }, 1); }).show();
            $('#allPrerequisiteChecksSuccessful').hide();
            $('#cloudPrerequisitesTopSuccess').hide().next().css('margin-top', '50px');
        });

        $(document).on('click', '#cancelLinkingCode:not(.disabled)', function (e) {
            e.preventDefault();
            $('#linkWithCode').hide();
            $('#allPrerequisiteChecksSuccessful').show();
            $('#cloudPrerequisitesTopSuccess').show().next().css('margin-top', '110px');
            $('#showLinkingCodeInfo').show();
            $('#linkingCodeInfo').hide();
        });

        $(document).on('click', '#cancelLinkingEmail:not(.disabled)', function (e) {
            e.preventDefault();
            $('#linkWithEmail').hide();
            $('#allPrerequisiteChecksSuccessful').show();
            $('#cloudPrerequisitesTopSuccess').show().next().css('margin-top', '110px');
            $('#showLinkingCodeInfo').show();
            $('#linkingCodeInfo').hide();
        });
    </script>
");
        }

        /// <summary>
        /// Writes the main section in a fixed order: header, optional feature-error block,
        /// prerequisite panel, sync info, config bar, scan-server action row, paging links,
        /// scan-server list and database div. Elements the current state does not need are mostly
        /// written hidden, not left out, so the ids still exist when the polling script shows or
        /// fills them.
        /// </summary>
        private void RenderMainContent(HtmlTextWriter writer, Control container)
        {
            string prefix = LS.General.PathPrefix();
            string folderUrl = prefix + PageFolder;
            // Inserted into an already open tag. The element stays in the DOM but starts
            // invisible, and the script can reveal it with jQuery show().
            const string hidden = "style=\"display: none;\"";

            // The page header is visible only before linking. Once CloudConfig is set, it is
            // written hidden.
            writer.Write("\n    <div id=\"cloudPageHeader\" ");
            if (CloudConfig != null)
            {
                writer.Write(hidden);
            }
            writer.Write("><span style=\"margin-left: 70px;\">" + Encode(Constants.CloudPlatformPageTitle) + "</span> ");
            writer.Write("<a href=\"https://www.vendor.example/knowledgebase/cloud\" class=\"onlinehelp\" target=\"_blank\"><img src=\"" + prefix + "images/linkext.png\" width=\"15\" height=\"10\" alt=\"\" style=\"padding-right:2px;\"/>Online Help</a></div>\n    ");

            // When linking is blocked, FeatureError.aspx is executed in place. Its output lands in
            // the response between the surrounding writes, inside the centered flex container.
            if (IsLinkingBlocked)
            {
                writer.Write("\n        <br />\n        <div style=\"margin-top: 40px; width: 100%; display: flex; justify-content: center;\">\n            ");
                Server.Execute(prefix + "FeatureError.aspx?feature=" + 45);
                writer.Write("\n        </div>\n    ");
            }

            writer.Write("\n    <div id=\"syncInfoText\" ");
            if (CloudConfig != null)
            {
                writer.Write(hidden);
            }
            // In the blocked case, the panel gets the disabledbutton class and a top margin in
            // addition to any hidden style written just above.
            if (IsLinkingBlocked)
            {
                writer.Write(" class=\"disabledbutton\" style=\"margin-top: 50px;\"");
            }
            writer.Write(">\n        <div id=\"cloudPrerequisitesTopSuccess\">\n");
            writer.Write("            <img alt=\"\" width=\"16\" height=\"16\" src=\"" + prefix + "images/check-circle.png\"/>\n");
            writer.Write("            <span>Your installation meets all the requirements to link with Cloud.</span>\n        </div>\n");
            writer.Write("        <div class=\"panelBody\">\n            <div id=\"prerequisiteChecksHeader\" style=\"display: none;\">\n");
            writer.Write("                Prerequisite check for linking with Cloud\n            </div>\n");
            writer.Write("            <div id=\"prerequisiteChecksResults\" class=\"cloudLinkPanel\">\n                ");
            // Prerequisite checks are rendered on the server only when no configuration exists.
            // The server query value is URL-encoded, so characters such as & or spaces cannot add
            // parameters to the action URL. A missing value concatenates as an empty servername.
            if (CloudConfig == null)
            {
                Server.Execute(prefix + ActionsPage + "?action=checkprerequisites&servername=" + HttpUtility.UrlEncode(Request["server"]));
            }
            // Starts hidden. The cancel handlers for the code and email forms show it again and
            // restore the 110px margin after the top success banner.
            writer.Write("\n            </div>\n            <div id=\"allPrerequisiteChecksSuccessful\" class=\"cloudLinkPanel\" style=\"display: none;\">\n");
            writer.Write("                <p>Ralvorix Cloud is a cloud-based solution for managing your technology asset state. It's packed with <a href=\"https://www.vendor.example/cloud/\" target=\"_blank\">exclusive new features</a>, and it's included for free in our <a href=\"https://www.vendor.example/pricing/\" target=\"_blank\">licensing plans</a>.</p>\n");
            writer.Write("                <p>Link your installation with a Cloud site to leverage all its new features.</p>\n");
            writer.Write("                <p class=\"cloudLinkActions\">\n");
            writer.Write("                    <a href=\"#\" class=\"cloudButton\" id=\"linktoplatform\">" + Encode(Constants.CloudPlatformPageLinkButton) + "</a>\n");
            writer.Write("                    <a href=\"#\" id=\"linkWithCodeBtn\">I have a linking code</a>\n");
            writer.Write("                    <img alt=\"\" width=\"16\" height=\"16\" src=\"" + prefix + "images/unknown16.png\" class=\"popup\" rel=\"hpt||" + 12 + "\" style=\"cursor: help;\"/>\n");
            writer.Write("                </p>\n            </div>\n");
            // Empty placeholders. The script loads the linkwithcode or linkwithemail action into
            // them when the user picks a linking method, then focuses the input.
            writer.Write("            <div id=\"linkWithCode\" style=\"display: none;\"></div>\n");
            writer.Write("            <div id=\"linkWithEmail\" style=\"display: none;\"></div>\n        </div>\n    </div>\n\n");

            writer.Write("    <div style=\"padding-top: 50px;");
            // Sync info is hidden when unlinked or blocked. InstallationStatus.aspx and
            // SyncV2.aspx are still executed below in every case, so the divs already hold content
            // if the script reveals them.
            if (CloudConfig == null || IsLinkingBlocked)
            {
                writer.Write("display: none;");
            }
            writer.Write("\" id=\"basicSyncInfo\">\n        <div id=\"installdiv\" class=\"syncInfo linkwithcloudsite__infotable\">\n            ");
            Server.Execute(folderUrl + "InstallationStatus.aspx");
            writer.Write("\n        </div>\n        <div id=\"syncdiv\" class=\"syncInfo linkwithcloudsite__infotable\">\n            ");
            Server.Execute(folderUrl + "SyncV2.aspx");
            writer.Write("\n        </div>\n    </div>\n    <br class=\"clear\"/>\n\n\n    <div class=\"configbar\" id=\"syncConfigBar\" ");
            // Uses the same condition as the sync info block above. refreshSyncData later shows or
            // hides #syncConfigBar together with #basicSyncInfo.
            if (CloudConfig == null || IsLinkingBlocked)
            {
                writer.Write(hidden);
            }
            writer.Write(">\n        Scan Servers\n    </div>\n    ");

            // Unlike the config bar, this row is written whenever linking is blocked, even with no
            // configuration. The change-server button inside it also requires
            // HasNoConfigOrHasSingleScanServer to be false.
            if (CloudConfig != null || IsLinkingBlocked)
            {
                writer.Write("\n        <div class=\"linkwithcloudsite__scanserversactionrow\">\n            ");
                if (!HasNoConfigOrHasSingleScanServer)
                {
                    writer.Write("\n                <a href=\"#\" class=\"btn linkwithcloudsite__action1 ");
                    // CloudConfig is checked for null again because the outer condition also
                    // admits the blocked case without a configuration. During an initial push or a
                    // deletion, the button gets the disabled attribute that changeSyncServer tests
                    // before opening its dialog.
                    if (CloudConfig != null && (CloudConfig.IsInitialPush || CloudConfig.IsDeleting))
                    {
                        writer.Write("isDisabled\" disabled=\"disabled");
                    }
                    writer.Write("\" id=\"changesyncserverV2\"><img src=\"" + prefix + "images/server.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;Change sync server</a>\n");
                    writer.Write("                <img class=\"infoImageBalloon linkwithcloudsite__action2\" style=\"float: left; cursor: help;\" src=\"" + prefix + "images/unknown16.png\" width=\"14\" height=\"14\" rel=\"1The scanserver selected as sync server is responsible for communication between this installation and your Cloud site.\" />\n            ");
                }
                writer.Write("\n            \n        </div>\n     ");
            }

            // The paging links start with the notshown class. Clicking one disables both links,
            // moves targetspage (which starts at 0) by one and reloads ScanserversV2.aspx with
            // that page number.
            writer.Write("\n\n    <br class=\"clear\"/>\n    <br class=\"clear\"/>\n    <br />\n    \n    <div class=\"syncInfo\">\n        <div style=\"float: left; margin-top: 5px;\">\n");
            writer.Write("            <a class=\"prevtargetpage notshown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7px; margin-top: 7px;\">\n");
            writer.Write("                <img width=\"12\" height=\"12\" align=\"middle\" src=\"" + prefix + "css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>\n");
            writer.Write("                    Previous\n            </a>\n            <p class=\"scanserversshown\"></p>\n");
            writer.Write("            <a class=\"nexttargettpage nextbtn notshown\" style=\"float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">\n");
            writer.Write("                Next\n");
            writer.Write("                <img width=\"12\" height=\"12\" align=\"middle\" src=\"" + prefix + "css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px;\"/>\n");
            writer.Write("            </a>\n        </div>\n        <br class=\"clear\"/>\n        <div id=\"scanningserversdiv\">\n            ");
            // The scan-server list is rendered on the server only when linked. Otherwise the div
            // stays empty until refreshSyncData loads it.
            if (CloudConfig != null)
            {
                Server.Execute(folderUrl + "ScanserversV2.aspx");
            }
            writer.Write("\n        </div>\n    </div>\n    <br class=\"clear\"/>\n    <br class=\"clear\"/>\n    <br />\n\n    <div id=\"databasediv\" class=\"syncInfo\">\n        ");
            // Follows the same rule as the scan-server list: the database fragment is executed
            // only when a configuration exists, and later refreshes replace it through
            // #databasediv.
            if (CloudConfig != null)
            {
                Server.Execute(folderUrl + "Database.aspx");
            }
            writer.Write("\n    </div>\n\n    <br />\n");
        }
    }
}

/*
 * Builds a license configuration page on ASP.NET Web Forms by attaching two render delegates to a
 * master page's content placeholders instead of building server controls. The head delegate writes
 * the title, table styles and jQuery handlers that open dialogs and post AJAX requests. The main
 * delegate writes the license summary, the license rows, environment details, optional warnings
 * and support links, in that order. The order matters because the summary opens a table that the
 * next two sections add rows to and the environment section closes. Data comes from inherited
 * members such as license, the agent license table, service rows and a session asset count.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// The IRequiresSessionState marker makes ASP.NET load read-write session state for the
    /// request. The session is where CurrentAssetCount's value is expected to live. The class adds
    /// no state of its own beyond the static dependency cache.
    /// </summary>
    public class configuration_default_aspx : global::Configuration_Default, System.Web.SessionState.IRequiresSessionState, IHttpHandler {
        /// <summary>
        /// Feature ids passed one at a time to FeatureError.aspx by RenderLicenseWarnings. Each id
        /// produces one list item, so this array order is the on-screen order, and its 19 entries
        /// give 19 items.
        /// </summary>
        private static readonly int[] WarningFeatures = { 34, 38, 19, 22, 31, 7, 39, 4, 23, 36, 3, 35, 5, 18, 42, 37, 25, 6, 24 };

        /// <summary>
        /// Static, so it is shared by every instance in the application domain. It is set only
        /// after fileDependencies has been assigned, so a later constructor never sees the flag
        /// without the list.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Holds the wrapped dependency list built once from the page markup, both master pages and
        /// their code files. FrameworkInitialize attaches it to every instance so the page tracks
        /// changes to those files.
        /// </summary>
        private static object fileDependencies;

        public configuration_default_aspx() {
            // Setting the page's own virtual path first lets relative references such as
            // "Config.master" in BuildControlTree resolve against the configuration folder.
            AppRelativeVirtualPath = "~/configuration/Default.aspx";
            // Only the first constructed instance builds the dependency list. Later instances
            // reuse the cached static value.
            if (!initialized) {
                string[] dependencies = {
                    "~/configuration/Default.aspx",
                    "~/configuration/Config.master",
                    "~/main.master",
                    "~/main.master.cs",
                    "~/configuration/Default.aspx.cs"
                };
                // The returned object is opaque here and is only ever handed back to
                // AddWrappedFileDependencies.
                fileDependencies = GetWrappedFileDependencies(dependencies);
                initialized = true;
            }
        }

        /// <summary>
        /// Called when the HeadContent template is instantiated. Instead of adding child controls,
        /// it sets a delegate so the container's output comes entirely from RenderHeadContent.
        /// </summary>
        private void BuildHeadContent(Control container) {
            container.SetRenderMethodDelegate(RenderHeadContent);
        }

        /// <summary>
        /// Writes the head markup as one script block. On document ready the script marks the
        /// license navigation link active and positions #totalquantity next to the fifth cell of
        /// the last license row. That positioning runs only when the table body has rows, so
        /// position() is never read from an empty selection. The key dialog and the add dialog
        /// share one callback rule. The JSON reply is parsed, and Error false with an empty Emsg
        /// reloads the page. Error false with text shows a warning, and Error true shows an error
        /// and returns false.
        /// </summary>
        private void RenderHeadContent(HtmlTextWriter writer, Control container) {
            writer.Write("\n    <title>Ralvorix License | Configuration</title>\n" +
                "  <style type=\"text/css\">\n" +
                "    #tblagentlicenses .licenseusage \n    {\n        text-align: center; \n        width: 80px;\n    }\n" +
                "    #tblagentlicenses tr td:nth-child(8), #tblagentlicenses tr td:nth-child(7), #tblagentlicenses tr td:nth-child(6), #tblagentlicenses tr td:nth-child(9)\n    {\n        text-align: center;   \n    }\n" +
                "  </style>\n" +
                "   <script type=\"text/javascript\">\n\n" +
                "       $(document).ready(function () {\n" +
                "           $(\"#navigationLeft a#license\").addClass(\"active\");\n\n" +
                "           if ($('#tblagentlicenses tbody tr').length > 0) {\n" +
                "               $('#totalquantity').css('left', $('#tblagentlicenses tr:last-child td:nth-child(5)').position().left + 2 + 'px');\n" +
                "               $('#totalquantity').css('top', $('#tblagentlicenses tr:last-child td:nth-child(5)').position().top + 30 + 'px');\n" +
                "           }\n\n" +
                "           $(\"#showkey\").on(\"click\", function (event) {\n" +
                "               event.preventDefault();\n\n" +
                "               StandardDialog(\"licenseSaveKey.aspx\", \"License Key\", function (data) {\n\n" +
                "                   var d = $.parseJSON(data);\n" +
                "                   if (d.Error == false) {\n" +
                "                       if (d.Emsg == '') window.location.reload(false);\n" +
                "                       else {\n" +
                "                           CustomAlert(d.Emsg, 'Warning', 'warning', true);\n" +
                "                       }\n" +
                "                   }\n" +
                "                   else {\n" +
                "                       CustomAlert(d.Emsg, \"Error\", \"error\");\n" +
                "                       return false;\n" +
                "                   }\n\n" +
                "               }, undefined, undefined, undefined, {\n" +
                "                   preSubmitAction: function () {\n" +
                "                       openActivationTab(activationUrl);\n" +
                "                   }\n" +
                "               });\n" +
                "           });\n\n" +
                "           $(\"#doUpdate\").on(\"change\", function (event) {\n" +
                "               event.preventDefault();\n" +
                "               var element = $(this);\n" +
                "               $.post(\"");
            // The server-side path prefix is spliced into the middle of a JavaScript string
            // literal. This makes the AJAX URL for the update checkbox resolve from the site root,
            // whatever depth the page is served at.
            writer.Write(LS.General.PathPrefix());
            // The checkbox handler posts action=update with the element's data-description and the
            // checkbox's checked state as "true" or "false". The add, edit and delete handlers are
            // bound through $(document).on, so they are matched by selector at click time. Edit
            // reloads only when Error is false, with no warning branch. Delete first asks
            // CustomConfirmdialog, then posts to the link's href and reloads on success.
            writer.Write("configuration/updateConfig.aspx?action=update&description=\" + element.attr('data-description') + \"&value=\" + this.checked);\n" +
                "           });\n\n" +
                "           $('#licenseWarningsList').css('width', parseInt($('#licensetable tr td:nth-child(2)').width()) + 'px');\n" +
                "       });\n\n" +
                "        $(document).on('click', '#addagentlicense', function (e) {\n" +
                "            e.preventDefault();\n" +
                "            StandardDialog($(this).attr('href'), \"Add license\", function (data) {\n" +
                "                var d = $.parseJSON(data);\n" +
                "                \n" +
                "                if (d.Error == false) {\n" +
                "                    if (d.Emsg == '') window.location.reload(false);\n" +
                "                    else {\n" +
                "                        CustomAlert(d.Emsg, 'Warning', 'warning', true);\n" +
                "                    }\n" +
                "                }\n" +
                "                else {\n" +
                "                    CustomAlert(d.Emsg, \"Error\", \"error\");\n" +
                "                    return false;\n" +
                "                }\n" +
                "            }, undefined, undefined, undefined, {\n" +
                "                preSubmitAction: function () {\n" +
                "                    openActivationTab(activationUrl);\n" +
                "                }\n" +
                "            });\n" +
                "        });\n\n" +
                "        $(document).on('click', '.editagentlicense', function (e) {\n" +
                "            e.preventDefault();\n" +
                "            StandardDialog($(this).attr('href'), \"Editing agent license\", function (data) {\n" +
                "                var d = $.parseJSON(data);\n\n" +
                "                if (d.Error == false) {\n" +
                "                    window.location.reload(false);\n" +
                "                }else {\n" +
                "                    CustomAlert(d.Emsg, \"Error\", \"error\");\n" +
                "                    return false;\n" +
                "                }\n" +
                "            });\n" +
                "        });\n\n" +
                "        $(document).on('click', '.deleteagentlicense', function (e) {\n" +
                "            e.preventDefault();\n" +
                "            var element = $(this);\n" +
                "            CustomConfirmdialog('Are you sure you want to delete this row?', function (data) {\n" +
                "                if (data) {\n" +
                "                    $.post(element.attr('href'), function (d) {\n" +
                "                        d = $.parseJSON(d);\n" +
                "                        if (d.Error == false) window.location.reload(false);\n" +
                "                        else {\n" +
                "                            CustomAlert(d.Emsg, \"Error\", \"error\");\n" +
                "                            return false;\n" +
                "                        }\n" +
                "                    });\n" +
                "                }\n" +
                "            });\n" +
                "        });\n" +
                "   </script>\n\n");
        }

        /// <summary>
        /// Called when the MainContent template is instantiated. It routes all output of that
        /// container through RenderMainContent.
        /// </summary>
        private void BuildMainContent(Control container) {
            container.SetRenderMethodDelegate(RenderMainContent);
        }

        /// <summary>
        /// The first three calls share one HTML table: RenderLicenseSummary opens #licensetable,
        /// RenderLicenseRows appends a row, and RenderEnvironmentInfo appends rows and writes the
        /// closing tag. Reordering them or inserting output between them would break the table
        /// structure. The warnings block appears only when the license lacks feature access.
        /// </summary>
        private void RenderMainContent(HtmlTextWriter writer, Control container) {
            RenderLicenseSummary(writer);
            RenderLicenseRows(writer);
            RenderEnvironmentInfo(writer);
            if (!license.HasAccessToFeatures()) {
                RenderLicenseWarnings(writer);
            }
            RenderSupportInfo(writer);
        }

        /// <summary>
        /// Reads the "assetcount" entry from the current user's session object dictionary and
        /// unboxes it as int. The entry must exist and hold a boxed int, or the indexer or the cast
        /// throws. Each call reads the entry again, and RenderLicenseSummary calls this several
        /// times per render.
        /// </summary>
        private int CurrentAssetCount() {
            return (int)((Dictionary<string, object>)LS.User.Current().SessionObjects)["assetcount"];
        }

        /// <summary>
        /// Server.Execute runs FeatureError.aspx for the given feature id and writes that page's
        /// output into the current response. Callers use it at the exact point where a message
        /// should appear in the markup.
        /// </summary>
        private void ExecuteFeatureError(int feature) {
            Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + feature);
        }

        /// <summary>
        /// Picks the asset limit sentence by checking status before the asset count. NoKey,
        /// Unauthorized and Expired always produce a 100-asset message, whatever the Assets value
        /// is. Only other statuses reach the count checks, where Assets 0 or an allowed limit
        /// override gives "Unlimited assets". For example, a ValidKey, non-Free license with Assets
        /// 250 gives "Limited to 250 assets" with an upgrade link. The same license with Assets 0
        /// gives "Unlimited assets". A Banned license with Assets 250 gets the "buy a license"
        /// wording instead.
        /// </summary>
        private string GetAssetLimitText() {
            // Shared target of every purchase, renew and upgrade link built below.
            const string quoteUrl = "https://www.vendor.example/price-quote/?customer=Upgrading%20Company";
            string text;
            if (license.Status == LS.LicenseStatus.NoKey) {
                text = "Limited to 100 assets because you have no license key. You can start a trial <a href='https://www.vendor.example/classic/'>here</a>";
            } else if (license.Status == LS.LicenseStatus.Unauthorized) {
                text = "Limited to 100 assets because your key is unauthorized, buy a license <a href='" + quoteUrl + "'>here</a>";
            } else if (license.Status == LS.LicenseStatus.Expired) {
                text = "Limited to 100 assets because your key is expired";
                // Expired keys are split by edition. Free editions are told to buy, and all other
                // editions are told to renew.
                if (license.Edition == LS.Enums.LicenseType.Free) {
                    text += ", buy a license <a href='" + quoteUrl + "'>here</a> for additional assets.";
                } else {
                    text += ", renew <a href='" + quoteUrl + "'>here</a> for additional assets.";
                }
            } else if (license.Assets == 0 || license.IsIgnoreAssetLimitAllowed()) {
                text = "Unlimited assets";
            } else {
                text = "Limited to " + license.Assets + " assets";
                if (license.Edition == LS.Enums.LicenseType.Free || license.Status == LS.LicenseStatus.Banned || license.Status == LS.LicenseStatus.NoKey) {
                    text += ", buy a license <a href='" + quoteUrl + "'>here</a> for additional assets.";
                } else {
                    text += ", <a href='" + quoteUrl + "'>upgrade</a> for additional assets.";
                }
            }
            return text;
        }

        /// <summary>
        /// Writes the page heading, opens #licensetable and adds rows for the current license,
        /// purchase prompts, validity date, asset limit, licensed asset count and agent counts. It
        /// reads both the inherited LicenseStatus and license.Status, and the two are checked
        /// separately. The table is deliberately left open for RenderLicenseRows and
        /// RenderEnvironmentInfo.
        /// </summary>
        private void RenderLicenseSummary(HtmlTextWriter writer) {
            string prefix = LS.General.PathPrefix();
            writer.Write("\n    <div class=\"configbartop\">Your Ralvorix License <a href=\"https://www.vendor.example/kb/86/applying-your-license.html\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
            writer.Write(prefix);
            writer.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>    \n <table cellspacing=\"0\" cellpadding=\"8\" style=\"border:1px solid #b6b6b6;\" id=\"licensetable\">\n   <tr>\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Currently using:</td>\n     <td ");
            // Any status other than ValidKey turns the license name cell red.
            if (LicenseStatus != LS.LicenseStatus.ValidKey) {
                writer.Write("style=\"color:#FF0000;\"");
            }
            writer.Write(">\n        <b>");
            writer.Write(license.DisplayName);
            writer.Write("</b>\n        ");
            // Without feature access, the output of feature error 1 is inserted directly under the
            // license name, inside the same cell.
            if (!license.HasAccessToFeatures()) {
                writer.Write("\n             <br />\n             ");
                ExecuteFeatureError(1);
            }
            writer.Write("\n     </td>\n </tr>\n ");

            // A Free edition always gets the purchase row. Other editions get the upgrade row only
            // when the key is not valid. A valid paid key gets neither row.
            if (LicenseEdition == LS.Enums.LicenseType.Free) {
                writer.Write("\n     <tr>\n         <td style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">&nbsp;</td>\n         <td style=\"font-weight:bold; color:#FF0000;\" class=\"lijntje\"><a href=\"https://www.vendor.example/purchase.aspx\" target=\"_blank\" class=\"btn\"><img src=\"../images/shopping-basket.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;Purchase license online</a></td>\n     </tr>");
            } else if (LicenseStatus != LS.LicenseStatus.ValidKey) {
                writer.Write("\n   <tr>\n     <td style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">&nbsp;</td>\n     <td style=\"font-weight:bold; color:#FF0000;\" class=\"lijntje\"><a href=\"https://www.vendor.example/quotes/currentCustomer.aspx?customer=Current+Customer\" target=\"_blank\" class=\"btn\"><img src=\"../images/shopping-basket.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;Purchase upgrade online</a></td>\n   </tr>");
            }

            writer.Write("\n\n   <tr>\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">License valid until:</td>\n       ");
            // Each known status writes its own cell. A status outside these five writes no cell,
            // which leaves the validity row with only its label.
            if (LicenseStatus == LS.LicenseStatus.Unauthorized) {
                writer.Write("\n           <td style=\"font-weight:bold; color:#FF0000;\" >You already used a trial key. This key is unauthorized.</td>\n       ");
            } else if (LicenseStatus == LS.LicenseStatus.Expired) {
                writer.Write("\n     <td style=\"font-weight:bold; color:#FF0000;\" >Expired! (");
                // The expiry date is formatted with the current user's date format and
                // HTML-encoded before it is written.
                writer.Write(HttpUtility.HtmlEncode(license.Validto.ToString(LS.User.Current().DateFormat)));
                writer.Write(")</td>\n     ");
            } else if (LicenseStatus == LS.LicenseStatus.NoKey) {
                writer.Write("\n     <td style=\"font-weight:bold; color:#FF0000;\">No Key found!</td>\n     ");
            } else if (LicenseStatus == LS.LicenseStatus.Banned) {
                // The order reference is encoded because it is embedded in markup text.
                writer.Write("\n     <td style=\"color:#FF0000;\"><strong>Your Ralvorix license key with order reference number ");
                writer.Write(HttpUtility.HtmlEncode(license.OrderReference));
                writer.Write(" is invalid.</strong><br />\n       <br />\n" +
                    "Your data has not been deleted, but no more scanning will take place until a valid license key is applied.<br />\n<br />\n" +
                    "The key you are using has been blocked because the order associated with it has been canceled or refunded.<br />\n" +
                    "If you upgraded to a different licensing plan or had a duplicate order refunded, it is possible that you are using the key of your old/refunded order.<br />\n<br />\n" +
                    "Contact <a href=\"https://www.vendor.example/contact-sales/\" target=\"_blank\">sales</a> for more information and provide your order reference number or a copy of your invalid key.</td>\n     ");
            } else if (LicenseStatus == LS.LicenseStatus.ValidKey) {
                writer.Write("\n     <td>");
                // A valid key whose date is today or earlier is shown in red with "+ 10 extra
                // days". A key valid until a future date prints the inherited Validuntil text
                // plainly.
                if (license.Validto <= DateTime.Now.Date) {
                    writer.Write("<span style=\"font-weight:bold; color:#FF0000;\" >");
                    writer.Write(Validuntil);
                    writer.Write(" + 10 extra days</span>");
                } else {
                    writer.Write(Validuntil);
                    writer.Write(" ");
                }
                writer.Write("</td>\n        \n     ");
            }
            writer.Write("\n   </tr>\n    ");

            // Computed up front, but written only when none of the three asset warnings below
            // applies.
            string assetLimit = GetAssetLimitText();
            writer.Write("\n    <tr>\n        <td align=\"right\" style=\"border-right:1px solid #b6b6b6; background-color:#f6f6f6;\" valign=\"top\">Asset limit:</td>\n        <td class=\"lijntje\">\n            ");
            // The checks run in a fixed order and the first true one wins. Its feature error
            // output replaces the plain limit text, so at most one message appears in this cell.
            if (license.Above10PercentOfAssetLimitMargin(CurrentAssetCount())) {
                ExecuteFeatureError(15);
            } else if (!license.IsAssetScanningAllowed(CurrentAssetCount())) {
                ExecuteFeatureError(16);
            } else if (license.Above95PercentOfAssetLimit(CurrentAssetCount())) {
                ExecuteFeatureError(10);
            } else {
                writer.Write(assetLimit);
                writer.Write(" \n            ");
            }
            writer.Write("\n        </td>\n    </tr>\n   <tr>\n        <td align=\"right\" style=\"border-right:1px solid #b6b6b6; background-color:#f6f6f6; white-space: nowrap;\">\n            <img class=\"infoType popup\" width=\"16\" height=\"16\" align=\"absmiddle\" title=\"\" src=\"");
            writer.Write(prefix);
            writer.Write("images/unknown16.png\" style=\"cursor: help;\" rel=\"i||licensedassets\">\n            Licensed assets:\n        </td>\n        <td><span ");
            // The count itself turns red when asset scanning is not allowed for the current
            // number, independent of which message appeared above.
            if (!license.IsAssetScanningAllowed(CurrentAssetCount())) {
                writer.Write("style=\"color: red;\"");
            }
            writer.Write(">");
            writer.Write(HttpUtility.HtmlEncode(CurrentAssetCount()));
            writer.Write("</span></td>\n   </tr>   \n   ");

            // A paid license without an agent trial shows the licensed agent count plus active
            // agents. An agent trial shows only the active agents. A Free edition without a trial
            // shows no agent row. The plural rule gives "1 active agent" but "0 active agents" and
            // "2 active agents".
            if (license.Edition != LS.Enums.LicenseType.Free && !license.AgentTrial) {
                writer.Write("\n   <tr>\n        <td align=\"right\" style=\"border-right:1px solid #b6b6b6; background-color:#f6f6f6;\">Licensed agents:</td>\n        <td class=\"lijntje\">\n            <span>");
                writer.Write(license.LicensedAgents);
                writer.Write("</span>&nbsp;<span>(");
                writer.Write(activeagents);
                writer.Write(" active agent");
                writer.Write(activeagents == 1 ? "" : "s");
                writer.Write(")</span>\n        </td>\n   </tr>\n   ");
            } else if (license.AgentTrial) {
                writer.Write("\n        <tr>\n            <td align=\"right\" style=\"border-right:1px solid #b6b6b6; background-color:#f6f6f6;\">Used agents:</td>\n            <td class=\"lijntje\">\n                <span>");
                writer.Write(activeagents);
                writer.Write(" active agent");
                writer.Write(activeagents == 1 ? "" : "s");
                writer.Write("</span>\n            </td>\n       </tr>\n    ");
            }
        }

        /// <summary>
        /// Appends one row to #licensetable that holds a nested #tblagentlicenses table with 11
        /// columns. The table contains the main license row, an optional agent trial row, one row
        /// per agent license record and a notice when any agent key is banned. The head script
        /// centers columns 6 to 9 and anchors #totalquantity to column 5, so changing the column
        /// layout affects that script.
        /// </summary>
        private void RenderLicenseRows(HtmlTextWriter writer) {
            string prefix = LS.General.PathPrefix();
            writer.Write("\n    <tr>\n        <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Licenses:</td>\n        <td style=\"border-bottom:1px solid #b6b6b6;\">\n            ");
            // Cloud mode shows a disabled "Add license" placeholder with help text beside an "Add
            // agent license" link. Other modes show a single link labelled "Add license". Both
            // links carry id addagentlicense, so the delegated click handler opens either one's
            // href in a dialog.
            if (siteMode == LS.Enums.SiteMode.Cloud) {
                writer.Write("\n                    <a id=\"addlicense_disabled\" class=\"btn AddForm popup disabled\" style=\"cursor: help; color: #61656b; text-decoration: none; margin-right:4px\" rel=\"hpt||");
                writer.Write(HttpUtility.HtmlEncode(11));
                writer.Write("\"><img src=\"");
                writer.Write(prefix);
                writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Add license</a>\n                    <a id=\"addagentlicense\" href=\"");
                writer.Write(prefix);
                writer.Write("configuration/HelpdeskLicensesActions.aspx?action=addagentlicense\" class=\"btn AddForm\" title=\"Add license\"><img src=\"");
                writer.Write(prefix);
                writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Add agent license</a>\n            ");
            } else {
                writer.Write("\n                    <a id=\"addagentlicense\" href=\"");
                writer.Write(prefix);
                writer.Write("configuration/HelpdeskLicensesActions.aspx?action=addagentlicense\" class=\"btn AddForm\" title=\"Add license\"><img src=\"");
                writer.Write(prefix);
                writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Add license</a>\n            ");
            }
            writer.Write("\n            <br class=\"clear\"/>\n            <br/>\n        \n" +
                "            <table  class=\"configtable\" id=\"tblagentlicenses\" style=\"margin: 5px 0px 5px 0px;\">\n" +
                "                <thead>\n" +
                "                    <th width=\"16\">&nbsp;</th>\n" +
                "                    <th>Type</th>\n" +
                "                    <th>Status</th>\n" +
                "                    <th>Order reference</th>\n" +
                "                    <th>Ordered by</th>\n" +
                "                    <th># agents</th>\n" +
                "                    <th>Valid until</th>\n" +
                "                    <th>Days left</th>\n" +
                "                    <th>In use</th>\n" +
                "                    <th width=\"16\">&nbsp;</th>\n" +
                "                    <th width=\"16\">&nbsp;</th>\n" +
                "                </thead>\n" +
                "                <tbody>\n                \n                    \n" +
                "                    <tr style=\"background-color: #D1F2FF;\">\n" +
                "                        <td><img alt=\"\" src=\"");
            writer.Write(prefix);
            writer.Write("images/license_key.png\" width=\"16\" height=\"16\"/></td>\n                        <td>Ralvorix license</td>\n                        <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
            writer.Write(prefix);
            writer.Write("images/");
            // A valid key counts as online when it is Free, or when it ended no more than 10 whole
            // days ago. TimeSpan.Days truncates toward zero, so 3.4 days past gives -3, which is
            // online. 10.5 days past gives -10, still online. 12 days past gives -12, which shows
            // the bug icon.
            bool mainLicenseOnline = license.Status == LS.LicenseStatus.ValidKey
                && (license.Edition == LS.Enums.LicenseType.Free || (license.Validto - DateTime.Now).Days >= -10);
            writer.Write(mainLicenseOnline ? "online" : "bug");
            writer.Write(".png\" width=\"16\" height=\"16\"/></td>\n                        <td class=\"loc k\"><span ");
            // Only Expired and Banned statuses highlight the order reference. Other invalid
            // statuses keep normal styling.
            if (license.Status == LS.LicenseStatus.Expired || license.Status == LS.LicenseStatus.Banned) {
                writer.Write("style=\"font-weight:bold; color:#FF0000;\"");
            }
            writer.Write(">");
            writer.Write(HttpUtility.HtmlEncode(license.OrderReference));
            writer.Write("</span></td>\n                        <td class=\"lock\">");
            writer.Write(HttpUtility.HtmlEncode(license.Orderedby));
            // The "# agents" cell for the main license is always the literal 1.
            writer.Write("</td>\n                        <td class=\"lock\">1</td>\n                        <td class=\"lock\">\n                            ");
            // Unauthorized, judged by license.Status, and NoKey, judged by LicenseStatus, replace
            // the date with a red slash.
            if (license.Status != LS.LicenseStatus.Unauthorized && LicenseStatus != LS.LicenseStatus.NoKey) {
                // A key whose date is today or past shows Validuntil plus the grace suffix in red.
                // Otherwise the plain Validuntil text is encoded and written.
                if (license.Validto <= DateTime.Now.Date) {
                    writer.Write("\n                                        <span style=\"font-weight:bold; color:#FF0000;\" >");
                    writer.Write(HttpUtility.HtmlEncode(Validuntil + " + 10 extra days"));
                    writer.Write(" </span>\n                                    ");
                } else {
                    writer.Write(HttpUtility.HtmlEncode(Validuntil));
                    writer.Write("\n                                    ");
                }
            } else {
                writer.Write("\n                            <span style=\"font-weight:bold; color:#FF0000;\" >/</span>\n                                ");
            }
            writer.Write("\n                        </td>\n                        <td class=\"lock\">\n                            ");
            // Uses the same status test as the date cell, so the two cells always switch between
            // values and slashes together.
            if (license.Status != LS.LicenseStatus.Unauthorized && LicenseStatus != LS.LicenseStatus.NoKey) {
                if (license.Validto <= DateTime.Now.Date) {
                    writer.Write("\n                                    <span style=\"font-weight:bold; color:#FF0000;\">");
                    // Once the date has passed, the inherited GraceDaysLeft value is shown instead
                    // of a computed difference.
                    writer.Write(license.GraceDaysLeft);
                    writer.Write("</span>\n                                ");
                } else {
                    // Remaining whole days are truncated. A date 5.8 days ahead shows 5.
                    writer.Write(HttpUtility.HtmlEncode((license.Validto - DateTime.Now).Days));
                    writer.Write("\n                                ");
                }
            } else {
                writer.Write("\n                                <span style=\"font-weight:bold; color:#FF0000;\" >/</span>\n                                ");
            }
            writer.Write("\n                        </td>\n                        <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
            writer.Write(prefix);
            writer.Write("images/");
            // The In use icon requires only a ValidKey status. Unlike the status icon, it ignores
            // the 10-day window and the Free edition rule.
            writer.Write(license.Status != LS.LicenseStatus.ValidKey ? "bug" : "online");
            writer.Write(".png\" width=\"16\" height=\"16\"/></td>\n                        ");
            // In cloud mode the edit icon has no href and no showkey id, so the head script's
            // #showkey handler finds nothing to bind to. Other modes expose #showkey, which opens
            // the license key dialog.
            if (siteMode == LS.Enums.SiteMode.Cloud) {
                writer.Write("\n                            <td class=\"lock\"><a id=\"showkey_disabled\" class=\"popup\" rel=\"hpt||");
                writer.Write(HttpUtility.HtmlEncode(11));
                writer.Write("\"><img src=\"");
                writer.Write(prefix);
                writer.Write("images/edit.png\" alt=\"\" width=\"16\" height=\"16\" border=\"0\" style=\"cursor: help; filter:grayscale(100%)\" /></a></td>\n                        ");
            } else {
                writer.Write("\n                            <td class=\"lock\"><a href=\"#\" id=\"showkey\"><img src=\"");
                writer.Write(prefix);
                writer.Write("images/edit.png\" alt=\"\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\n                        ");
            }
            writer.Write("\n                        <td class=\"lock\"></td>\n                    </tr>\n\n                    \n                    ");

            // The agent trial row appears when an agent trial is active or exactly one agent is
            // licensed. In the second case, with no trial, the row renders its expired variant.
            if (license.AgentTrial || license.LicensedAgents == 1) {
                RenderAgentTrialRow(writer, prefix);
            }

            // Counts banned agent keys across all rows so that one notice, with the right plural,
            // can follow the table.
            int bannedCount = 0;
            foreach (DataRow row in agentlicenses.Rows) {
                // Every row is written with the color value inherit.
                string rowColor = "inherit";
                // Status is compared as text, so the column must hold exactly "ValidKey" or
                // "Banned". A DBNull value converts to an empty string and counts as neither.
                bool isValid = row["agentlicensestatus"].ToString() == "ValidKey";
                if (row["agentlicensestatus"].ToString() == "Banned") {
                    bannedCount++;
                }
                RenderAgentLicenseRow(writer, prefix, row, rowColor, isValid);
            }

            writer.Write("\n                </tbody>\n            </table>\n            ");
            // The wording follows the count. One banned key reads "The key you are using has
            // been", and two or more read "The keys you are using have been".
            if (bannedCount > 0) {
                writer.Write("\n                <br class=\"clear\"/><br/>\n                <div style=\"color: #FF0000;\">\n                    One or more of your agent license keys are invalid.<br />\n                    <br />\n                    The key");
                writer.Write(bannedCount > 1 ? "s" : "");
                writer.Write(" you are using ha");
                writer.Write(bannedCount > 1 ? "ve" : "s");
                writer.Write(" been blocked because the order associated with it has been canceled or refunded.<br />\n" +
                    "                    If you upgraded to a different licensing plan or had a duplicate order refunded, it is possible that you are using a key of your old/refunded order.<br />\n" +
                    "                    <br />\n" +
                    "                    Contact <a href=\"https://www.vendor.example/contact-sales/\" target=\"_blank\">sales</a> for more information and provide your order reference number or a copy of your invalid key.\n" +
                    "                </div>\n            ");
            }
            writer.Write("\n        </td>\n    </tr>\n");
        }

        /// <summary>
        /// Writes the 11-cell agent trial row so it lines up with the table headers. The status
        /// icon is online only while an agent trial exists. With no key, the order, date, days and
        /// use cells show blanks, slashes and a bug icon. Otherwise the order reference and
        /// quantity columns hold "Trial" and "Unlimited", in red when no trial is active.
        /// </summary>
        private void RenderAgentTrialRow(HtmlTextWriter writer, string prefix) {
            writer.Write("\n                        <tr style=\"background-color: #D1F2FF;\">\n                            <td><img src=\"");
            writer.Write(prefix);
            writer.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\" /></td>\n                            <td> Help Desk Agents</td>\n                            <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
            writer.Write(prefix);
            writer.Write("images/");
            writer.Write(!license.AgentTrial ? "bug" : "online");
            writer.Write(".png\" width=\"16\" height=\"16\"/></td>\n                            ");
            // A NoKey status takes priority over the trial state, so even an active agent trial is
            // shown with slashes.
            if (LicenseStatus == LS.LicenseStatus.NoKey) {
                writer.Write("\n                                <td class=\"lock\"></td>\n" +
                    "                                <td class=\"lock\"></td>\n" +
                    "                                <td class=\"lock\">/</td>\n" +
                    "                                <td class=\"lock\" style=\"font-weight:bold; color:#FF0000;\">/</td>\n" +
                    "                                <td class=\"lock\" style=\"font-weight:bold; color:#FF0000;\">/</td>\n" +
                    "                            <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                writer.Write(prefix);
                writer.Write("images/bug.png\" width=\"16\" height=\"16\"/></td>\n                           ");
            } else {
                writer.Write("\n                                <td class=\"lock\" ");
                if (!license.AgentTrial) {
                    writer.Write("style=\"font-weight:bold; color:#FF0000;\"");
                }
                writer.Write(">Trial</td>\n                                <td class=\"lock\">&nbsp;</td>\n                                <td class=\"lock\" ");
                if (!license.AgentTrial) {
                    writer.Write("style=\"font-weight:bold; color:#FF0000;\"");
                }
                writer.Write(">Unlimited</td>\n                                ");
                if (license.AgentTrial) {
                    // The trial end is compared with the current time, not the date, so a trial
                    // ending earlier today already counts as past.
                    bool trialExpired = license.AgentTrialValidTo <= DateTime.Now;
                    writer.Write("\n                                    <td class=\"lock\">\n                                        ");
                    if (trialExpired) {
                        writer.Write("\n                                            <span style=\"font-weight:bold; color:#FF0000;\" >");
                        // The inherited agenttrialvalidto text is written as given. Only the red
                        // styling depends on the comparison above.
                        writer.Write(agenttrialvalidto);
                        writer.Write("</span>\n                                        ");
                    } else {
                        writer.Write(agenttrialvalidto);
                        writer.Write("\n                                        ");
                    }
                    writer.Write(" \n                                    </td>\n                                    <td class=\"lock\">\n                                        ");
                    if (license.AgentTrialValidTo <= DateTime.Now) {
                        writer.Write("\n                                            <span style=\"font-weight:bold; color:#FF0000;\" >");
                        // Past the end, the cell shows the truncated negative TotalDays. Ending
                        // 2.5 days ago shows -2, and ending under a day ago shows 0.
                        writer.Write((int)(license.AgentTrialValidTo - DateTime.Now).TotalDays);
                        writer.Write("</span>\n                                        ");
                    } else {
                        // Before the end, whole days are truncated. An end 3.9 days away shows 3.
                        writer.Write((license.AgentTrialValidTo - DateTime.Now).Days);
                        writer.Write("\n                                        ");
                    }
                    writer.Write("\n                                    </td>\n                                    <td class=\"lock\">\n                                        ");
                    if (license.AgentTrialValidTo <= DateTime.Now) {
                        writer.Write("\n                                            <img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                        writer.Write(prefix);
                        writer.Write("images/bug.png\" width=\"16\" height=\"16\"/>\n                                        ");
                    } else {
                        writer.Write("\n                                            <img style=\"margin: 0 auto;\" alt=\"In use\" src=\"");
                        writer.Write(prefix);
                        writer.Write("images/online.png\" width=\"16\" height=\"16\"/>\n                                        ");
                    }
                    writer.Write("\n                                    </td>\n                                ");
                } else {
                    // Without an active trial, the date column reads "Expired", the days column is
                    // empty and the use column shows a bug icon.
                    writer.Write("\n                                    <td class=\"lock\"><span style=\"font-weight:bold; color:#FF0000;\" >Expired</span></td>\n                                    <td class=\"lock\"></td>\n                                    <td class=\"lock\"><img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
                    writer.Write(prefix);
                    writer.Write("images/bug.png\" width=\"16\" height=\"16\"/></td>\n                                ");
                }
            }
            writer.Write("\n                            <td class=\"lock\">&nbsp;</td>\n                            <td class=\"lock\"></td>\n                        </tr>\n                    ");
        }

        /// <summary>
        /// Writes one 11-cell row for an agent license record. It reads the agentorderreference,
        /// agentOrderedby, agentlicensequantity, agentvalidto, agentlicensestatus, assigned and
        /// licenseid columns. Order reference and orderer are encoded, while quantity and id are
        /// written as they are. The id feeds the edit and delete links, which the head script turns
        /// into a dialog and a confirmed post.
        /// </summary>
        private void RenderAgentLicenseRow(HtmlTextWriter writer, string prefix, DataRow row, string rowColor, bool isValid) {
            writer.Write("\n                        <tr style=\"color: ");
            writer.Write(rowColor);
            writer.Write(";\">\n                            <td><img alt=\"\" src=\"");
            writer.Write(prefix);
            writer.Write("images/hdlicenses.png\" width=\"16\" height=\"16\"/></td>\n                            <td>Agent license</td>\n                            <td>\n                                <img style=\"margin: 0 auto;\" alt=\"Valid\" src=\"");
            writer.Write(prefix);
            writer.Write("images/");
            writer.Write(isValid ? "online" : "bug");
            writer.Write(".png\" width=\"16\" height=\"16\"/>                                                                                                       \n                            </td>\n                            <td>");
            writer.Write(HttpUtility.HtmlEncode(row["agentorderreference"]));
            writer.Write("</td>\n                            <td>");
            writer.Write(HttpUtility.HtmlEncode(row["agentOrderedby"]));
            writer.Write("</td>\n                            <td>");
            writer.Write(row["agentlicensequantity"]);
            writer.Write("</td>\n                            <td>\n                                ");
            // A null end date leaves both the Valid until and Days left cells empty.
            bool hasValidTo = row["agentvalidto"] != DBNull.Value;
            if (hasValidTo) {
                try {
                    DateTime validTo = (DateTime)row["agentvalidto"];
                    // Formats with the user's date-time pattern under the invariant culture and
                    // keeps only the first 11 characters. If the value is not a DateTime or the
                    // text is shorter than 11 characters, an exception is thrown and the empty
                    // catch leaves the cell blank.
                    string validToText = validTo.ToString(LS.User.Current().DateTimeFormat, CultureInfo.InvariantCulture).Substring(0, 11);
                    // Fewer than 11 whole days left turns the date red with the grace suffix. A
                    // date 10.9 days away gives 10 and is red, and so is any past date.
                    if ((validTo - DateTime.Now).Days < 11) {
                        writer.Write("\n                                            <span style=\"font-weight:bold; color:#FF0000;\" >");
                        writer.Write(HttpUtility.HtmlEncode(validToText));
                        writer.Write(" + 10 extra days</span>\n                                        ");
                    } else {
                        writer.Write(HttpUtility.HtmlEncode(validToText));
                        writer.Write("\n                                        ");
                    }
                } catch {
                }
            }
            writer.Write("\n                            </td>\n                            <td>\n                                ");
            if (hasValidTo) {
                // This second read of agentvalidto sits outside any try, so a non-DateTime value
                // in that column throws here.
                DateTime validTo = (DateTime)row["agentvalidto"];
                // Inside the last 10 days before the end, the cell adds 10 grace days to the
                // truncated TotalDays, in red. An end 4.5 days away shows 14, and an end 2 days
                // past shows 8. Further out it shows whole days, so 30.2 days shows 30.
                if (validTo.AddDays(-10d) <= DateTime.Now.Date) {
                    writer.Write("\n\t                                <span style=\"font-weight:bold; color:#FF0000;\" >");
                    writer.Write(((int)(validTo - DateTime.Now).TotalDays + 10).ToString());
                    writer.Write("</span>\n                                ");
                } else {
                    writer.Write((validTo - DateTime.Now).Days);
                    writer.Write("\n                                ");
                }
            }
            writer.Write("\n                            </td>\n                            <td>\n                                ");
            // A banned key overrides the In use value with a blocked notice.
            if (row["agentlicensestatus"].ToString() == "Banned") {
                writer.Write("\n                                    <b style=\"color: #ff0000;\">Blocked license key</b>    \n                                ");
            } else {
                // The inherited agenttrial flag forces "no". Otherwise valid keys show the
                // assigned column and invalid keys show a slash.
                writer.Write(agenttrial ? "no" : isValid ? row["assigned"].ToString() : "/");
                writer.Write("\n                                ");
            }
            writer.Write("\n                            </td>\n                            <td><a href=\"");
            writer.Write(prefix);
            writer.Write("configuration/HelpdeskLicensesActions.aspx?action=editagentlicense&id=");
            writer.Write(row["licenseid"]);
            writer.Write("\" class=\"editagentlicense\"><img alt=\"\" src=\"");
            writer.Write(prefix);
            writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\n                            <td style=\"text-align: center;\">        \n                                <a href=\"");
            writer.Write(prefix);
            // The delete link's deleteagentlicense class is what the head script's
            // confirm-and-post handler targets.
            writer.Write("configuration/HelpdeskLicensesActions.aspx?action=deletekey&id=");
            writer.Write(row["licenseid"]);
            writer.Write("\" class=\"table-action-deletelink deleteagentlicense\"><img alt=\"\" src=\"");
            writer.Write(prefix);
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\n                            </td>\n                        </tr>  \n                    ");
        }

        /// <summary>
        /// Adds rows for browser mode, database type, website and service versions, and update
        /// options, then writes the closing tag of #licensetable opened by RenderLicenseSummary.
        /// </summary>
        private void RenderEnvironmentInfo(HtmlTextWriter writer) {
            writer.Write("   <tr>\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Current Browser:</td>\n     <td style=\"border-bottom:1px solid #b6b6b6;\"><b>");
            writer.Write(HttpUtility.HtmlEncode(LS.General.GetIEBrowserMode()));
            writer.Write("</b></td>\n   </tr>\n   <tr>\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Current Database:</td>\n     <td style=\"border-bottom:1px solid #b6b6b6;\"><b>");
            // The application entry must hold a boxed bool. A missing entry unboxes from null and
            // throws. When it is true, the data source name follows the "SQL server" label.
            if ((bool)Application["IsSqlServer"]) {
                writer.Write("SQL server: ");
                writer.Write(LS.DB.GetDataSource());
            } else {
                writer.Write("SQL Compact");
            }
            writer.Write("</b></td>\n   </tr>\n   <tr>\n     <td width=\"110\" align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Current Version:</td>\n     <td style=\"border-bottom:1px solid #b6b6b6;\"><table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" style=\"padding:2px;\">\n       <tr>\n         <td style=\"text-align:left\"><strong>Website Version:</strong></td>\n         <td align=\"right\" class=\"stippel\">");
            writer.Write(HttpUtility.HtmlEncode(Webversion));
            writer.Write("</td>\n       </tr>\n       ");
            // One version row is written per service record, with server name and version encoded.
            foreach (DataRow service in Dsservices.Rows) {
                writer.Write("\n       <tr>\n         <td style=\"text-align:left\" ><strong><img src=\"../images/server.png\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;");
                writer.Write(HttpUtility.HtmlEncode(service["servername"]));
                writer.Write("</strong></td>\n         <td align=\"right\" class=\"stippel\">");
                writer.Write(HttpUtility.HtmlEncode(service["version"]));
                writer.Write("</td>\n       </tr>\n       ");
            }
            // The separator inside the href is written as &amp; because it sits in an HTML
            // attribute. Both version values are encoded for the same reason.
            writer.Write("\n     </table></td>\n   </tr>\n   <tr>\n     <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6;\tbackground-color:#f6f6f6;\">Updates:</td>\n     <td><a href=\"https://www.vendor.example/update.aspx?s=");
            writer.Write(HttpUtility.HtmlEncode(Serviceversion));
            writer.Write("&amp;ws=");
            writer.Write(HttpUtility.HtmlEncode(Webversion));
            writer.Write("\" target=\"_blank\" class=\"btn\"><img src=\"../images/refresh.png\" alt=\"\" width=\"16\" height=\"16\" border=\"0\" />&nbsp;Check for updates now</a><br />\n      \n       <input type=\"checkbox\" data-description=\"Automatically check for updates once a week\" ");
            // Reflects the stored update preference. Toggling the checkbox triggers the head
            // script's post to updateConfig.aspx.
            if (Updates) {
                writer.Write("checked=\"checked\"");
            }
            writer.Write(" id=\"doUpdate\" name=\"doUpdate\" />\n      <label for=\"doUpdate\">Automatically check for updates once a week.</label></td>\n   </tr>\n </table>\n    \n");
        }

        /// <summary>
        /// Runs only when the license lacks feature access. It writes one list item per
        /// WarningFeatures id, filling each from FeatureError.aspx, so all 19 ids are requested
        /// even if some produce no text. The head script sizes #licenseWarningsList to the width of
        /// #licensetable's second column.
        /// </summary>
        private void RenderLicenseWarnings(HtmlTextWriter writer) {
            writer.Write("\n    <br />\n    <table cellspacing=\"0\" cellpadding=\"8\" style=\"border:1px solid #b6b6b6;\">\n        <tr>\n            <td align=\"right\" valign=\"top\" style=\"border-right:1px solid #b6b6b6; width: 114px; background-color:#f6f6f6;\">License Warnings:</td>\n            <td>\n                <ul style=\"list-style: none; margin: 0px; padding: 0px;\" id=\"licenseWarningsList\">");
            foreach (int feature in WarningFeatures) {
                writer.Write("\n                    <li>\n                        ");
                ExecuteFeatureError(feature);
                writer.Write("\n                    </li>");
            }
            writer.Write("\n                </ul>\n            </td>\n        </tr>\n    </table>\n");
        }

        /// <summary>
        /// Writes fixed support and legal markup with no data access, ending the main content.
        /// </summary>
        private void RenderSupportInfo(HtmlTextWriter writer) {
            writer.Write("\n\n<div class=\"clear\"></div>\n\n" +
                " <div class=\"configbar\">Ralvorix support</div><table cellspacing=\"0\" cellpadding=\"6\" border=\"0\" >\n" +
                "    <tbody><tr>\n" +
                "          <td align=\"left\"><img src=\"../images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> <strong>Got a question?</strong></td>\n" +
                "        </tr>\n" +
                "        <tr>\n" +
                "          <td align=\"left\"><table cellspacing=\"0\" cellpadding=\"4\" border=\"0\" style=\"border:1px solid #b6b6b6;padding:4px;\">\n" +
                "            <tr>\n" +
                "              <td><img width=\"16\" height=\"16\" src=\"../images/email.png\" /></td>\n" +
                "              <td class=\"stippel\"><a href=\"https://www.vendor.example/contact-support/\" target=\"_blank\">Contact support</a></td>\n" +
                "            </tr>\n" +
                "            <tr>\n" +
                "              <td><img width=\"16\" height=\"16\" src=\"../images/email.png\" /></td>\n" +
                "              <td class=\"stippel\"><a href=\"https://www.vendor.example/contact-sales/\" target=\"_blank\">Contact sales</a></td>\n" +
                "            </tr>\n" +
                "            <tr>\n" +
                "              <td><img src=\"../images/lookup.png\" width=\"16\" height=\"16\" /></td>\n" +
                "              <td class=\"stippel\"><a href=\"https://community.vendor.example/t5/knowledge-base/ct-p/KB_Main\" target=\"_blank\">Online knowledgebase</a></td>\n" +
                "            </tr>\n" +
                "\t\t\t            <tr>\n" +
                "              <td><img width=\"16\" height=\"16\" src=\"../images/flag_us.png\" /></td>\n" +
                "              <td class=\"stippel\">+1 555 010 0100</td>\n" +
                "            </tr>\n" +
                "            <tr>\n" +
                "              <td><img width=\"16\" height=\"16\" src=\"../images/flag_uk.png\" /></td>\n" +
                "              <td class=\"stippel\">+44 20 7946 0100</td>\n" +
                "            </tr>\n" +
                "            <tr>\n" +
                "              <td><img width=\"16\" height=\"16\" src=\"../images/flag_belgium.png\" /></td>\n" +
                "              <td class=\"stippel\">+32 2 000 0100</td>\n" +
                "            </tr>\n\n" +
                "          </table>     </td>\n" +
                "        </tr>\n" +
                "        </tbody></table>\n\n" +
                "<div class=\"clear\"></div>\n\n" +
                "<div class=\"configbar\">Ralvorix legal info</div><table cellspacing=\"0\" cellpadding=\"6\" border=\"0\" >\n" +
                "    <tbody>\n" +
                "    <tr>\n" +
                "        <td align=\"left\">\n" +
                "            <table cellspacing=\"0\" cellpadding=\"4\" border=\"0\" style=\"border:1px solid #b6b6b6;padding:4px;\">\n" +
                "                <tr>\n" +
                "                    <td><img width=\"16\" height=\"16\" src=\"../images/document-text.png\" /></td>\n" +
                "                    <td class=\"stippel\"><a href=\"https://www.vendor.example/terms-of-use/\" target=\"_blank\">Terms of use</a></td>\n" +
                "                </tr>\n" +
                "                <tr>\n" +
                "                    <td><img width=\"16\" height=\"16\" src=\"../images/document-text.png\" /></td>\n" +
                "                    <td class=\"stippel\"><a href=\"https://www.vendor.example/privacy-policy/\" target=\"_blank\">Privacy policy</a></td>\n" +
                "                </tr>\n" +
                "                <tr>\n" +
                "                    <td><img width=\"16\" height=\"16\" src=\"../images/document-text.png\" /></td>\n" +
                "                    <td class=\"stippel\"><a href=\"https://www.vendor.example/third-party-software/\" target=\"_blank\">Third-party components</a></td>\n" +
                "                </tr>\n" +
                "                <tr>\n" +
                "                    <td></td>\n" +
                "                    <td class=\"stippel\">In-product attribution notices: The Ralvorix product uses the NIST National Vulnerability Database (NVD) API in compliance with the NVD Terms of Use. The use of the NVD API is solely for the purpose of identifying the NVD vulnerability content and does not imply that the Ralvorix product is endorsed or certified by the NVD.</td>\n" +
                "                </tr>\n" +
                "            </table>\n" +
                "        </td>\n" +
                "    </tr>\n" +
                "    </tbody></table>\n");
        }

        /// <summary>
        /// Applies the page settings: master page Config.master, UTF-8 responses, no view state and
        /// no event validation. It then binds the two compiled templates to the master's
        /// HeadContent and MainContent placeholders. Those names must match placeholder ids in the
        /// master, or the content has nowhere to render. The two literal controls carry only
        /// whitespace from the markup.
        /// </summary>
        private void BuildControlTree(configuration_default_aspx page) {
            page.Title = "";
            page.MasterPageFile = "Config.master";
            page.ResponseEncoding = "utf-8";
            page.EnableViewState = false;
            page.EnableEventValidation = false;
            InitializeCulture();
            AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
            IParserAccessor parser = page;
            parser.AddParsedSubObject(new LiteralControl("\n"));
            parser.AddParsedSubObject(new LiteralControl("\n\n"));
        }

        /// <summary>
        /// The base initialization runs first, then the control tree and the cached file
        /// dependencies are attached. Request.ValidateInput is called last, which turns on request
        /// validation for form, query string and cookie values when they are next read.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            BuildControlTree(this);
            AddWrappedFileDependencies(fileDependencies);
            Request.ValidateInput();
        }

        /// <summary>
        /// Returns a fixed constant, so every instance of this page reports the same type hash.
        /// </summary>
        public override int GetTypeHashCode() {
            return 1270778410;
        }

        /// <summary>
        /// Delegates to the base handler, which runs the whole page lifecycle, including the render
        /// delegates set up above.
        /// </summary>
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

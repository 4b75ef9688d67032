/*
 * Renders the main menu's notification bar as one HTML fragment: an icon with a count badge and a
 * hidden drop-down panel for each of installation status alerts (administrators), unassigned
 * tickets and helpdesk notifications (agents), and event reminders (agents with calendar access).
 * All figures come from ViewModel, mainly its HdCache collections, License, AssetCount and
 * DsCloudConfig, and are read while the markup is being written. The constructor records the page
 * path and file dependencies once in static fields. FrameworkInitialize then builds the control
 * tree, which installs __Render__control1 as the render delegate so that the whole fragment is
 * streamed straight to the HtmlTextWriter. A small jQuery script written at the top later fills
 * the ticket-history placeholders emitted by the notifications loop.
 */
namespace ASP
{
    using LS;
    using LS.CustomControls.Notifications;
    using LS.Enums;
    using LS.Extensions;
    using LS.Models;
    using LS.Models.Helpdesk;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// Page handler for the menu notifications fragment; all data access goes through the inherited
    /// ViewModel and the current user, and output is produced by one render method rather than by
    /// child controls.
    /// </summary>
    public class mainmaster_menunotifications_aspx : MainMaster_MenuNotifications, IHttpHandler
    {
        /// <summary>
        /// Writes the entire fragment in document order, and each panel is gated by a role check on
        /// LS.User.Current(). The tags opened by one write are closed by later writes, often across
        /// if blocks, so any change to a condition must keep its opening and closing strings
        /// balanced. The parameterContainer argument is not read.
        /// </summary>
        private void __Render__control1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer)
        {
            // The script runs on document ready. For every element with class
            // menuHistoryNotificationItem it reads the data-typeid (as an integer), data-action,
            // data-actionname, data-type, data-iconcolor and data-rulename attributes written
            // further down. It passes them to makeTicketHistoryItem with two empty strings in the
            // sixth and seventh positions, then replaces the element's inner HTML with the result.
            __w.Write("\n<script type=\"text/javascript\">\n    $('document').ready(function () {\n        $('.menuHistoryNotificationItem').each(function () {\n            $(this).html(makeTicketHistoryItem(parseInt($(this).attr('data-typeid')), $(this).attr('data-action'), $(this).attr('data-actionname'), $(this).attr('data-type'), $(this).attr('data-iconcolor'), '', '', $(this).attr('data-rulename')));\n        });\n    });\n</script>\n<div id=\"menunotifications\">\n    ");
            // Users with the UseApp permission get the warnings and features page executed in
            // place before any other panel, so that page's output comes ahead of the administrator
            // section.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.UseApp))
            {
                base.Server.Execute(General.PathPrefix() + "MainMaster/WarningsFeaturesInfo.aspx");
            }
            // The installation status panel and its badge are built only for administrators.
            // Agents without that role skip straight to the helpdesk panels below.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.Administrator))
            {
                // The badge count starts from the number of scan server notifications in the
                // cache, and up to two synthetic alerts are then added to it.
                int alertCount = ViewModel.HdCache.ScanServerNotifications.Count;
                // An asset count the license does not allow for scanning adds one alert. This
                // matches the synthetic "Asset limit reached" entry rendered under the
                // AppliesToFeature category.
                if (!ViewModel.License.IsAssetScanningAllowed(ViewModel.AssetCount))
                {
                    alertCount++;
                }
                // A second extra alert is added when there is at least one scan server
                // notification, SyncServerDown is not among them, and a cloud configuration row
                // exists. For example, 2 notifications with no SyncServerDown, one cloud row and a
                // license over its limit give 2 + 1 + 1 = 4.
                if ((ViewModel.HdCache.ScanServerNotifications.Count > 0) && (!ViewModel.HdCache.ScanServerNotifications.Contains(LS.ScanServerNotifications.SyncServerDown) && (ViewModel.DsCloudConfig.Count > 0)))
                {
                    alertCount++;
                }
                // The panel is emitted if any of three things holds: the asset limit is exceeded,
                // there is any scan server notification, or the first cloud configuration row has
                // a status listed in CloudConfigurationErrorStatuses. The cloud error case does
                // not raise alertCount, so a panel caused by that error alone shows an empty,
                // hidden badge.
                if (!ViewModel.License.IsAssetScanningAllowed(ViewModel.AssetCount) || (ViewModel.HdCache.ScanServerNotifications.Count > 0) || ((ViewModel.DsCloudConfig.Count > 0) && ViewModel.CloudConfigurationErrorStatuses.Contains(ViewModel.DsCloudConfig[0].Status)))
                {
                    __w.Write("\n            <div style=\"display: inline-block; margin-top: 4px; margin-right: 10px;\" id=\"scanservernotifications\">\n            <a href=\"#\" class=\"scanservernotifications\">\n                <img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/alert.png\" align=\"absbottom\" alt=\"\" width=\"16\" height=\"16\"/>\n                <span ");
                    // A zero count hides the badge span rather than leaving it out, so the span
                    // element is present in every rendering of this panel.
                    if (alertCount == 0)
                    {
                        __w.Write("style=\"display: none;\"");
                    }
                    else
                    {
                        __w.Write(" style=\"margin-left: 1px;\" ");
                    }
                    __w.Write(">\n                    ");
                    // The number is written only when positive. With a count of 0 the span is
                    // empty as well as hidden.
                    __w.Write((alertCount > 0) ? alertCount.ToString() : "");
                    __w.Write("\n                </span>\n            </a>\n                <div style=\"min-width: 380px; max-height: 490px; background-color: #f2f2f2; border-radius:5px; display:none;\" id=\"scanservernotificationsdiv\">\n            <p class=\"rightmenuitemarrow\" style=\"background-image: url(");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/tarrow.png); width: 16px; height: 16px; display: block; position: fixed; top: 40px; right: 257px; padding: 0px; margin: 0px; border: none;\"></p>\n            ");
                    // Tracks whether any category heading has been written yet. The first heading
                    // keeps its default style, and every later one gets the lighter transparent
                    // style without a bottom border.
                    bool categoryHeaderWritten = false;
                    if ((ViewModel.DsCloudConfig.Count == 0) || !ViewModel.CloudConfigurationErrorStatuses.Contains(ViewModel.DsCloudConfig[0].Status))
                    {
                        if ((ViewModel.HdCache.ScanServerNotifications.Count == 0) && ViewModel.License.IsAssetScanningAllowed(ViewModel.AssetCount))
                        {
                            __w.Write("\n                <p id=\"noInstallationStatusesParagraph\">Installation status</p>\n                <table cellpadding=\"0\" style=\"width: 100%;\"\">\n                    <tbody>\n                        <tr id=\"noInstallationStatusAlertsRow\">\n                            <td colspan=\"3\">\n                                <div><img src=\"");
                            __w.Write(General.PathPrefix());
                            __w.Write("images/no-errors.png\" width=\"24\" height=\"24\"/></div>\n                                <div style=\"margin-bottom: 3px;\"><b>No installation status alerts</b></div>\n                                <div>You don't have any installation status alerts.</div>\n                            </td>\n                        </tr>\n                    </tbody>\n                </table>\n            ");
                        }
                    }
                    // Walks every value of the Notification.Category enum in declaration order, so
                    // the panel's sections follow that order. Each category can contribute a
                    // heading, the asset limit entry, its own sorted notifications and the cloud
                    // error entry, in that sequence.
                    foreach (LS.Enums.Notification.Category category in Enum.GetValues(typeof(LS.Enums.Notification.Category)))
                    {
                        // The filter lambda captures the loop's category. Because a C# foreach
                        // variable is fresh for each iteration, each filter compares against its
                        // own category.
                        ConcurrentBag<LS.Models.Notification> scanServerNotifications = ViewModel.HdCache.ScanServerNotifications;
                        Func<LS.Models.Notification, bool> headerFilter = x => x.Category == category;
                        // A heading is written when the category has at least one cached
                        // notification. It is also written for AppliesToFeature while the asset
                        // limit is exceeded, so the synthetic limit entry always has a heading
                        // above it.
                        if (((category == LS.Enums.Notification.Category.AppliesToFeature) && !ViewModel.License.IsAssetScanningAllowed(ViewModel.AssetCount)) || (scanServerNotifications.Where<LS.Models.Notification>(headerFilter).Count<LS.Models.Notification>() > 0))
                        {
                            __w.Write("\n                    <p ");
                            if (categoryHeaderWritten)
                            {
                                __w.Write("style=\"background-color: transparent; border-bottom: none; padding-top: 4px; padding-bottom: 4px;\"");
                            }
                            __w.Write(">");
                            // The category's display text comes from EnumExtension.GetDescription
                            // and is HTML-encoded before it is written.
                            __w.Write(HttpUtility.HtmlEncode(EnumExtension.GetDescription<LS.Enums.Notification.Category>(category)));
                            __w.Write("</p>\n                    ");
                            // Set after the first heading, so only that first heading keeps the
                            // default styling.
                            categoryHeaderWritten = true;
                        }
                        // Uses the same test as the alert increment above, so the synthetic limit
                        // entry appears exactly when the badge count includes that extra alert.
                        if ((category == LS.Enums.Notification.Category.AppliesToFeature) && !ViewModel.License.IsAssetScanningAllowed(ViewModel.AssetCount))
                        {
                            __w.Write("\n                <article>\n                    <table id=\"aboveAssetLimitTable\" style=\"width: 100%;\">\n                        ");
                            // Builds a notification object in memory instead of reading one from
                            // the cache. The title, icon, description and menu target are fixed
                            // texts pointing at the Configuration page.
                            LsLocalInstallationNotificationControl limitControl = new LsLocalInstallationNotificationControl();
                            LocalInstallationNotification limitNotification = new LocalInstallationNotification();
                            limitNotification.Title = "Asset limit reached";
                            limitNotification.Icon = "Error.png";
                            limitNotification.Description = "You've reached your asset limit. To continue scanning, please upgrade your license. Or connect to the cloud.";
                            limitNotification.MenuUrl = "Configuration/";
                            limitNotification.CustomMenuUrlTitle = "View license";
                            // The knowledge-base address ends in "exceeded" when
                            // Above10PercentOfAssetLimitMargin is true for the current asset
                            // count, and in "reached" otherwise.
                            // ViewModel.FeatureWarningQuerystring is appended as the data
                            // parameter.
                            limitNotification.KbUrl = "https://product.example/upgradelicense/limit" + (ViewModel.License.Above10PercentOfAssetLimitMargin(ViewModel.AssetCount) ? "exceeded" : "reached") + "?data=" + ViewModel.FeatureWarningQuerystring;
                            limitNotification.CustomKbUrlTitle = "Upgrade";
                            limitNotification.Criticality = LS.Enums.Notification.Criticality.Medium;
                            limitControl.InstallationNotification = limitNotification;
                            // This entry gets a fixed control ID. The per-notification controls
                            // created below get none.
                            limitControl.ID = "aboveassetlimitdetails";
                            // The control is handed to the writer's object overload, so its string
                            // form is what ends up in the output.
                            __w.Write(limitControl);
                            __w.Write("\n                    </table>\n                </article>\n            ");
                        }
                        // Re-reads the same cached bag and counts the notifications in this
                        // category. The article and table wrapper is written only when that count
                        // is above zero.
                        ConcurrentBag<LS.Models.Notification> categoryNotifications = ViewModel.HdCache.ScanServerNotifications;
                        Func<LS.Models.Notification, bool> countFilter = x => x.Category == category;
                        if (categoryNotifications.Where<LS.Models.Notification>(countFilter).Count<LS.Models.Notification>() > 0)
                        {
                            __w.Write("\n            <article style=\"overflow-y: auto; overflow-x: hidden;\">\n                <table style=\" width: 100%;\">\n                    <tbody>\n                        ");
                            if (ViewModel.HdCache.ScanServerNotifications.Count > 0)
                            {
                                ConcurrentBag<LS.Models.Notification> sourceNotifications = ViewModel.HdCache.ScanServerNotifications;
                                Func<LS.Models.Notification, bool> listFilter = x => x.Category == category;
                                // Copies this category's notifications into a list sorted by Title
                                // in ascending order. The list is a snapshot, so later changes to
                                // the concurrent bag do not affect this loop.
                                List<LS.Models.Notification> sortedNotifications = new List<LS.Models.Notification>(sourceNotifications.Where<LS.Models.Notification>(listFilter).OrderBy<LS.Models.Notification, string>(x => x.Title));
                                // Walks the sorted list from the last index down to zero, so
                                // entries appear in descending title order. For example, titles A,
                                // B, C are rendered C, B, A.
                                for (int i = sortedNotifications.Count - 1; i > -1; i--)
                                {
                                    // Only the text after the last '/' in Icon is kept.
                                    // "images/icons/warn.png" becomes "warn.png", and an icon with
                                    // no slash is used unchanged. Icon must be non-null because
                                    // Split is called on it directly.
                                    string[] iconParts = sortedNotifications[i].Icon.Split(new char[] { '/' });
                                    LsLocalInstallationNotificationControl itemControl = new LsLocalInstallationNotificationControl();
                                    LocalInstallationNotification itemNotification = new LocalInstallationNotification();
                                    itemNotification.Title = sortedNotifications[i].Title;
                                    itemNotification.Icon = iconParts[iconParts.Length - 1];
                                    itemNotification.Description = sortedNotifications[i].FullDescription;
                                    // Removes one leading '/' from MenuUrl, so "/Configuration/"
                                    // becomes "Configuration/". An empty string passes through
                                    // unchanged because of the length check, but a null MenuUrl
                                    // would throw here.
                                    itemNotification.MenuUrl = (((sortedNotifications[i].MenuUrl.Length > 0) && (sortedNotifications[i].MenuUrl[0] == '/')) ? sortedNotifications[i].MenuUrl.Substring(1) : sortedNotifications[i].MenuUrl);
                                    itemNotification.KbUrl = sortedNotifications[i].KbUrl;
                                    // Criticality and KbUrl are copied unchanged from the cached
                                    // notification. FullDescription is used instead of a short
                                    // description.
                                    itemNotification.Criticality = sortedNotifications[i].Criticality;
                                    itemControl.InstallationNotification = itemNotification;
                                    __w.Write(itemControl);
                                    __w.Write("\n                                ");
                                }
                            }
                            __w.Write("\n                    </tbody>\n                </table>\n            </article>\n                ");
                        }
                        // The cloud configuration error entry belongs to the CloudConfiguration
                        // category. It is tested after that category's cached notifications, so it
                        // renders below them. Only the first DsCloudConfig row is checked.
                        if ((category == LS.Enums.Notification.Category.CloudConfiguration) && ((ViewModel.DsCloudConfig.Count > 0) && ViewModel.CloudConfigurationErrorStatuses.Contains(ViewModel.DsCloudConfig[0].Status)))
                        {
                            LsLocalInstallationNotificationControl errorControl = new LsLocalInstallationNotificationControl();
                            LocalInstallationNotification errorNotification = new LocalInstallationNotification();
                            errorNotification.Title = "Configuration Error";
                            errorNotification.Icon = "Error.png";
                            // Every occurrence of the text "ERROR: " is removed from the feedback
                            // message. For example, "ERROR: Token expired" becomes "Token
                            // expired". FeedbackMessage must be non-null.
                            errorNotification.Description = ViewModel.DsCloudConfig[0].FeedbackMessage.Replace("ERROR: ", "");
                            errorNotification.MenuUrl = "Configuration/LinkWithCloudSite/";
                            errorNotification.Criticality = LS.Enums.Notification.Criticality.Medium;
                            errorControl.InstallationNotification = errorNotification;
                            __w.Write(errorControl);
                            __w.Write("\n                    ");
                        }
                    }
                    // Closes the drop-down div and the outer scanservernotifications div opened
                    // before the category loop.
                    __w.Write("\n            </div>\n        </div>\n            ");
                }
            }
            // Agents get the unassigned tickets panel and the notifications panel, plus the events
            // panel if they also have calendar access. Non-agents get none of these three.
            if (LS.User.Current().IsAgent())
            {
                __w.Write("\n        \n\n        <div style=\"display: inline-block; margin-top: 4px; margin-right: 10px;\" id=\"unassignedtickets\">\n            <a href=\"#\" class=\"unassignedtickets\"><img alt=\"unassignedtickets\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/full-star.png\" align=\"absbottom\" alt=\"\" width=\"16\" height=\"16\"/>\n                <span ");
                // As with the alert badge, an empty unassigned collection hides the count span
                // instead of leaving it out.
                if (ViewModel.HdCache.Unassigned.Count == 0)
                {
                    __w.Write("style=\"display: none;\"");
                }
                else
                {
                    __w.Write("style=\"margin-left: 1px;\"");
                }
                __w.Write(">\n                    ");
                // Count is read from HdCache.Unassigned, whose Values are listed below. The badge
                // therefore shows the same number as the rows, as long as the cache does not
                // change between the two reads.
                __w.Write((ViewModel.HdCache.Unassigned.Count > 0) ? ViewModel.HdCache.Unassigned.Count.ToString() : "");
                __w.Write("\n                </span>\n            </a>\n            <div style=\"display: none;border-radius:5px\" id=\"unassignedticketsdiv\">\n                <p class=\"rightmenuitemarrow\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/tarrow.png); width: 16px; height: 16px; display: block; position: fixed; top: 40px; right: 212px; padding: 0px; margin: 0px; border: none;\"></p>\n                <p>");
                __w.Write(Tr.Do("Unassigned tickets", Tr.TranslationEncoding.HTML, new object[0]));
                __w.Write("</p>\n                <div>\n                    <table cellpadding=\"1\" style=\"width: 100%;\">\n                        <tbody>\n                            <tr id=\"noUnassignedTicketsRow\" ");
                // The "No new tickets" row is always written. It is hidden with inline CSS when
                // tickets exist, so the noUnassignedTicketsRow element is present either way.
                if (ViewModel.HdCache.Unassigned.Count > 0)
                {
                    __w.Write("style=\"display: none;\"");
                }
                __w.Write(">\n                                <td colspan=\"3\">\n                                    <div><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/no-events.png\" width=\"24\" height=\"24\"/></div>\n                                    <div style=\"margin-bottom: 3px;\"><b>");
                __w.Write(Tr.Do("No new tickets", Tr.TranslationEncoding.HTML, new object[0]));
                __w.Write("</b></div>\n                                    <div>");
                __w.Write(Tr.Do("You don't have any new tickets", Tr.TranslationEncoding.HTML, new object[0]));
                __w.Write(".</div>\n                                </td>\n                            </tr>\n                            ");
                if (ViewModel.HdCache.Unassigned.Count > 0)
                {
                    // Takes a snapshot of the unassigned notifications and orders it by Date
                    // descending, so the newest ticket is first.
                    foreach (UnassignedNotification unassigned in ViewModel.HdCache.Unassigned.Values.ToList<UnassignedNotification>().OrderByDescending<UnassignedNotification, DateTime>(x => x.Date).ToList<UnassignedNotification>())
                    {
                        __w.Write("\n                                    <tr class=\"popup\" rel=\"hdi||");
                        // The ticket ID is written twice, as the "hdi||" rel value and as
                        // data-tid. Both attributes, and the Ticket.aspx link below, refer to the
                        // same ticket.
                        __w.Write(unassigned.TicketID);
                        __w.Write("\" data-tid=\"");
                        __w.Write(unassigned.TicketID);
                        __w.Write("\">\n                                        <td valign=\"top\" title=\"");
                        // The priority name is encoded for the tooltip. The priority color is
                        // written into the inline style as it stands, for both text and
                        // background.
                        __w.Write(HttpUtility.HtmlEncode(unassigned.Priority.Name));
                        __w.Write("\">\n                                            <span class=\"coloredDot\" style=\"color: ");
                        __w.Write(unassigned.Priority.Color);
                        __w.Write("; background: ");
                        __w.Write(unassigned.Priority.Color);
                        __w.Write(";\"></span>\n                                        </td>\n\t                                    <td width=\"100%\">\n\t                                        <a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                        __w.Write(General.PathPrefix());
                        __w.Write("helpdesk/Ticket.aspx?tid=");
                        __w.Write(unassigned.TicketID);
                        __w.Write("\">\n                                                <b style=\"width: 100%;\">#");
                        __w.Write(unassigned.TicketID);
                        __w.Write(": ");
                        // Subject is HTML-encoded before it is written, and the ticket number is
                        // written before it as "#id: ".
                        __w.Write(HttpUtility.HtmlEncode(unassigned.Subject));
                        __w.Write("</b>\n\t                                            <div style=\"margin-top: 6px;\">\n                                                    <span>");
                        __w.Write(Tr.Do("type", Tr.TranslationEncoding.HTML, new object[0]));
                        __w.Write(":&nbsp;</span>\n                                                    <span style=\"color:");
                        __w.Write(unassigned.TicketType.Color);
                        __w.Write(";\"><img align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(General.PathPrefix());
                        __w.Write("helpdesk/icons/");
                        // The icon file name is written as it stands under the helpdesk/icons
                        // path. The ticket type name beside it is encoded.
                        __w.Write(unassigned.Icon);
                        __w.Write("\"/>&nbsp;");
                        __w.Write(HttpUtility.HtmlEncode(unassigned.TicketType.Name));
                        __w.Write("</span>\n\t                                            </div>\n\t                                            <div style=\"margin-top: 4px;\">\n                                                    ");
                        __w.Write(Tr.Do("created", Tr.TranslationEncoding.HTML, new object[0]));
                        __w.Write(":&nbsp;");
                        // The creation date is formatted with the current user's DateTimeFormat,
                        // so the text depends on each user's settings.
                        __w.Write(unassigned.Date.ToString(LS.User.Current().DateTimeFormat));
                        __w.Write("\n\t                                            </div>\n\t                                        </a>\n\t                                    </td>\n\t                                    <td height=\"100%\">&nbsp;</td>\n                                    </tr>\n                                ");
                    }
                }
                // Ends the unassigned panel and starts the notifications panel with its bell icon
                // and badge.
                __w.Write("\n                        </tbody>\n                    </table>\n                </div>\n            </div>\n        </div>\n        \n        <div style=\"display: inline-block; margin-top: 4px; margin-right: 10px;\" id=\"notifications\">\n            <a href=\"#\" class=\"notifications\"><img alt=\"notifications\" src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/notification.png\" align=\"absbottom\" alt=\"\" width=\"16\" height=\"16\"/>\n                <span ");
                // The badge is hidden when HdCache.Notifications is empty. Unlike the other
                // badges, this span gets no margin style when it is shown.
                if (ViewModel.HdCache.Notifications.Count == 0)
                {
                    __w.Write("style=\"display: none;\"");
                }
                __w.Write(">");
                // The badge shows the total number of cached notifications. That can be more than
                // the number of rows below, because of the 200-row cap and the filtering of the
                // user's own tickets.
                __w.Write((ViewModel.HdCache.Notifications.Count > 0) ? ViewModel.HdCache.Notifications.Count.ToString() : "");
                __w.Write("</span>\n            </a>\n\n            <div style=\"display: none;border-radius:5px\" id=\"notificationsdiv\">\n                <p class=\"rightmenuitemarrow\" style=\"background-image: url(");
                __w.Write(General.PathPrefix());
                __w.Write("images/tarrow.png); width: 16px; height: 16px; display: block; position: fixed; top: 40px; right: 177px; padding: 0px; margin: 0px; border: none;\"></p>\n                <p>\n                    ");
                __w.Write(Tr.Do("Notifications", Tr.TranslationEncoding.HTML, new object[0]));
                __w.Write("\n                    ");
                // The "Clear all" link, with id clearallnotifications, is written only when there
                // is at least one notification.
                if (ViewModel.HdCache.Notifications.Count > 0)
                {
                    __w.Write("\n                        <a style=\"float: right; margin-right: 10px; font-size: 12px; color: var(--global-neutral-90); font-weight: 400;\" href=\"#\" id=\"clearallnotifications\">");
                    __w.Write(Tr.Do("Clear all", Tr.TranslationEncoding.HTML, new object[0]));
                    __w.Write("</a>\n                    ");
                }
                __w.Write("\n                </p>\n                <div style=\"width: 100%;\">\n                    <table cellpadding=\"0\" style=\"width: 100%;\">\n                        <tbody>\n                            <tr id=\"noNotificationsRow\" ");
                // The "No notifications" row is always written and is hidden by CSS when
                // notifications exist. This keeps the noNotificationsRow element present.
                if (ViewModel.HdCache.Notifications.Count > 0)
                {
                    __w.Write("style=\"display: none;\"");
                }
                __w.Write(">\n                                <td colspan=\"3\">\n                                    <div><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/no-notifications.png\" width=\"24\" height=\"24\"/></div>\n                                    <div style=\"margin-bottom: 3px;\"><b>");
                __w.Write(Tr.Do("No notifications", Tr.TranslationEncoding.HTML, new object[0]));
                __w.Write("</b></div>\n                                    <div>");
                __w.Write(Tr.Do("You don't have any new notifications", Tr.TranslationEncoding.HTML, new object[0]));
                __w.Write(".</div>\n                                </td>\n                            </tr>\n                            ");
                // Rows are built only when notifications exist. The agent test repeats the one
                // enclosing this block.
                if (LS.User.Current().IsAgent() && (ViewModel.HdCache.Notifications.Count > 0))
                {
                    // Collects the IDs of tickets the current user has acted on. A ticket ID
                    // enters this list the first time the loop meets a notification of the user's
                    // own.
                    List<int> ownTicketIds = new List<int>();
                    // Starts at 1 and is raised only after a row is written, so the test
                    // "shownCount <= 200" allows at most 200 rows. After the 200th row the counter
                    // is 201 and every later notification is passed over, though the loop still
                    // walks the rest of the list.
                    int shownCount = 1;
                    // Notifications are visited newest first, from a snapshot of the cache values
                    // ordered by Date descending.
                    foreach (LS.Models.Helpdesk.Notification notification in ViewModel.HdCache.Notifications.Values.ToList<LS.Models.Helpdesk.Notification>().OrderByDescending<LS.Models.Helpdesk.Notification, DateTime>(x => x.Date).ToList<LS.Models.Helpdesk.Notification>())
                    {
                        // A notification is skipped once its ticket is in ownTicketIds. Because
                        // the order is newest first, a ticket shows only the notifications that
                        // are newer than the current user's latest one on it. For example, with
                        // entries for ticket 5 dated 10:00 (another user), 09:00 (this user) and
                        // 08:00 (another user), only the 10:00 row is written.
                        if ((shownCount <= 200) && !ownTicketIds.Contains(notification.TicketID))
                        {
                            // The current user's own notifications are never written as rows.
                            // Their only effect is to block older notifications on the same
                            // ticket, and they do not count towards the 200 limit.
                            if (notification.UserID == LS.User.Current().UserId)
                            {
                                ownTicketIds.Add(notification.TicketID);
                            }
                            else
                            {
                                // The row reuses the "hdi||" rel and data-tid pattern of the
                                // unassigned list, so both lists carry the same attributes for a
                                // ticket.
                                __w.Write("\n                                    <tr class=\"popup\" rel=\"hdi||");
                                __w.Write(notification.TicketID);
                                __w.Write("\" data-tid=\"");
                                __w.Write(notification.TicketID);
                                __w.Write("\">\n                                        <td valign=\"top\" title=\"");
                                __w.Write(HttpUtility.HtmlEncode(notification.PriorityName));
                                __w.Write("\">\n                                            <span class=\"coloredDot\" style=\"color: ");
                                __w.Write(notification.PriorityColor);
                                __w.Write("; background: ");
                                __w.Write(notification.PriorityColor);
                                __w.Write(";\"></span>\n                                        </td>\n\t                                    <td width=\"100%\">\n\t                                        <a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                                __w.Write(General.PathPrefix());
                                __w.Write("helpdesk/Ticket.aspx?tid=");
                                __w.Write(notification.TicketID);
                                __w.Write("\">\n                                                <b style=\"width: 100%;\">#");
                                __w.Write(notification.TicketID);
                                __w.Write(": ");
                                __w.Write(HttpUtility.HtmlEncode(notification.Subject));
                                __w.Write("</b>\n                                                <div style=\"margin-top: 6px;\">\n                                                    ");
                                // When TypeID equals 19 the label reads "dispatching rule",
                                // otherwise it reads "User". In both cases the encoded Name is
                                // written after the colon.
                                __w.Write((notification.TypeID == 19) ? Tr.Do("dispatching rule", Tr.TranslationEncoding.HTML, new object[0]) : Tr.Do("User", Tr.TranslationEncoding.HTML, new object[0]));
                                __w.Write(":&nbsp;");
                                __w.Write(HttpUtility.HtmlEncode(notification.Name));
                                // This empty div is the placeholder that the script at the top of
                                // the fragment fills. Each of its data attributes is HTML-encoded.
                                // TypeID and Type are encoded through the object overload.
                                __w.Write("\n\t                                            </div>\n\t                                            <div style=\"margin-top: 4px;\" class=\"menuHistoryNotificationItem\" data-typeid=\"");
                                __w.Write(HttpUtility.HtmlEncode((object)notification.TypeID));
                                __w.Write("\" data-action=\"");
                                __w.Write(HttpUtility.HtmlEncode(notification.Action));
                                __w.Write("\" data-actionname=\"");
                                __w.Write(HttpUtility.HtmlEncode(notification.ActionName));
                                __w.Write("\" data-type=\"");
                                __w.Write(HttpUtility.HtmlEncode((object)notification.Type));
                                __w.Write("\" data-iconcolor=\"");
                                __w.Write(HttpUtility.HtmlEncode(notification.IconColor));
                                __w.Write("\" data-rulename=\"");
                                __w.Write(HttpUtility.HtmlEncode(notification.RuleName));
                                __w.Write("\"></div>\n                                                <div class=\"notificationhistoryid\">");
                                // HistoryID is written into a div with class
                                // notificationhistoryid, so the row carries the history record it
                                // refers to.
                                __w.Write(notification.HistoryID);
                                __w.Write("</div>\n\t                                            <div style=\"margin-top: 4px;\">\n                                                    ");
                                __w.Write(Tr.Do("Date", Tr.TranslationEncoding.HTML, new object[0]));
                                __w.Write(":&nbsp;");
                                __w.Write(notification.Date.ToString(LS.User.Current().DateTimeFormat));
                                __w.Write("\n\t                                            </div>\n\t                                        </a>\n\t                                    </td>\n                                        <td valign=\"top\">\n\t                                        <img alt=\"\" src=\"");
                                __w.Write(General.PathPrefix());
                                // Each written row gets a close icon with class notificationcheck
                                // and an encoded "Dismiss" tooltip.
                                __w.Write("images/close.png\" width=\"16\" height=\"16\" class=\"notificationcheck\" title=\"");
                                __w.Write(HttpUtility.HtmlEncode(Tr.Do("Dismiss", Tr.TranslationEncoding.HTML, new object[0])));
                                __w.Write("\"/>&nbsp;\n                                        </td>\n                                    </tr>\n                                ");
                                // Incremented only inside the branch that writes a row, so skipped
                                // and own notifications do not use up any of the 200 slots.
                                shownCount++;
                            }
                        }
                    }
                }
                __w.Write("\n                        </tbody>\n                    </table>\n                </div>\n            </div>\n        </div>\n        \n        ");
                // The events panel needs the CalendarAccess permission in addition to the agent
                // role checked above.
                if (LS.User.Current().IsInRole(LS.Enums.Permission.CalendarAccess))
                {
                    __w.Write("\n            <div style=\"display: inline-block; margin-top: 4px; margin-right: 10px;\" id=\"eventreminders\">\n                <a href=\"#\" class=\"eventreminders\"><img alt=\"tasks\" src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/date-white.png\" align=\"absbottom\" alt=\"\" width=\"16\" height=\"16\"/>\n                    <span ");
                    // The badge shows the number of items in HdCache.EventReminders and is hidden
                    // when that number is zero.
                    if (ViewModel.HdCache.EventReminders.Count == 0)
                    {
                        __w.Write("style=\"display: none;\"");
                    }
                    __w.Write(">");
                    __w.Write((ViewModel.HdCache.EventReminders.Count > 0) ? ViewModel.HdCache.EventReminders.Count.ToString() : "");
                    __w.Write("</span>\n                </a>\n\n            <div style=\"display: none; opacity: 1;border-radius:5px\" id=\"eventremindersdiv\">\n                    <p class=\"rightmenuitemarrow\" style=\"background-image: url(");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/tarrow.png); width: 16px; height: 16px; display: block; position: fixed; top: 40px; right: 177px; padding: 0px; margin: 0px; border: none;\"></p>\n                    <p>");
                    __w.Write(Tr.Do("Events", Tr.TranslationEncoding.HTML, new object[0]));
                    __w.Write("</p>\n                    <div>\n                        <table cellpadding=\"0\" style=\"width: 100%;\">\n                            <tbody>\n                                <tr id=\"noEventsRow\" ");
                    // The "No events" row is hidden by CSS when reminders exist and stays in the
                    // markup either way.
                    if (ViewModel.HdCache.EventReminders.Count > 0)
                    {
                        __w.Write("style=\"display: none;\"");
                    }
                    __w.Write(">\n                                    <td colspan=\"3\">\n                                        <div><img src=\"");
                    __w.Write(General.PathPrefix());
                    __w.Write("images/no-events.png\" width=\"24\" height=\"24\"/></div>\n                                        <div style=\"margin-bottom: 3px;\"><b>");
                    __w.Write(Tr.Do("No events", Tr.TranslationEncoding.HTML, new object[0]));
                    __w.Write("</b></div>\n                                        <div>");
                    __w.Write(Tr.Do("You don't have any event notifications", Tr.TranslationEncoding.HTML, new object[0]));
                    __w.Write(".</div>\n                                    </td>\n                                </tr>\n                                ");
                    // Reminders are written in the order the collection yields them, with no
                    // sorting. Each reminder's ReminderTypes set decides the row's layout.
                    foreach (EventNotification reminder in ViewModel.HdCache.EventReminders)
                    {
                        // Rows with the Reminder type get the CSS class "reminder" and all others
                        // get "eventInfo". The reminder branch below is chosen by the same test.
                        string rowClass = reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Reminder) ? "reminder" : "eventInfo";
                        __w.Write("\n\t                                <tr title=\"");
                        __w.Write(HttpUtility.HtmlAttributeEncode(reminder.Event.Title));
                        __w.Write("\" ");
                        // A Deleted or Updated entry is rendered as an inert row, with class
                        // removedevent, a default cursor and a white background, and with no popup
                        // class, data-id or rel. All other entries open the event popup through
                        // rel "cal||" plus the event ID.
                        if (reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Deleted) || reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Updated))
                        {
                            __w.Write("class=\"removedevent eventRow ");
                            __w.Write(HttpUtility.HtmlEncode(rowClass));
                            __w.Write("\" style=\"cursor: default; background-color: #ffffff;\"");
                        }
                        else
                        {
                            __w.Write("class=\"popup eventRow ");
                            __w.Write(HttpUtility.HtmlEncode(rowClass));
                            __w.Write("\" data-id=\"");
                            __w.Write(reminder.Event.EventID);
                            __w.Write("\" rel=\"cal||");
                            __w.Write(reminder.Event.EventID);
                            __w.Write("\"");
                        }
                        __w.Write(">\n                                        <td valign=\"top\"><img src=\"");
                        __w.Write(General.PathPrefix());
                        __w.Write("images/date");
                        // Picks the icon suffix. Reminder gives "_repeat" for a repeating event
                        // and nothing otherwise; without Reminder, Deleted gives "_delete" and
                        // anything else gives "_edit". For example, a repeating reminder uses
                        // images/date_repeat.png, and an updated event uses images/date_edit.png.
                        // Reminder is checked first, so an entry that is both Reminder and Deleted
                        // gets a reminder icon.
                        __w.Write(reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Reminder) ? (reminder.Event.IsRepeating ? "_repeat" : "") : (reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Deleted) ? "_delete" : "_edit"));
                        __w.Write(".png\" align=\"absbottom\" width=\"12\" height=\"12\" style=\"padding-top: 3px;\"/></td>\n                                        <td style=\"padding-right: 7px;white-space: nowrap;\">\n                                            ");
                        // The edit link into Calendar/Default.aspx opens only for entries that are
                        // neither Deleted nor Updated. Both branches below close it under the same
                        // test, and the two must stay in step or the anchor tag is left
                        // unbalanced.
                        if (!reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Deleted) && !reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Updated))
                        {
                            __w.Write("\n                                                <a class=\"stoppropagation\" style=\"display: inline-block;vertical-align: middle; width: 310px; ");
                            // Reminder rows get extra bottom margin on the link, to make room for
                            // the snooze controls placed under it.
                            if (reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Reminder))
                            {
                                __w.Write("margin-bottom: 8px;");
                            }
                            __w.Write("\" href=\"");
                            __w.Write(General.PathPrefix());
                            __w.Write("Calendar/Default.aspx?reid=");
                            __w.Write(reminder.Event.EventID);
                            __w.Write("&edit=1\">\n                                            ");
                        }
                        // Non-reminder entries show the event's title, start, the user who made
                        // the change, the translated change type and the change date. Reminder
                        // entries show the due text and the snooze controls instead.
                        if (!reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Reminder))
                        {
                            __w.Write("\n                                                <div style=\"display: inline-block;max-width: 310px;width: 310px;vertical-align: middle\">\n                                                    <div>\n                                                        <b style=\"white-space: nowrap;text-overflow: ellipsis;max-width: 310px;overflow: hidden;display: inline-block;\">");
                            __w.Write(HttpUtility.HtmlEncode(reminder.Event.Title));
                            __w.Write("</b>\n                                                    </div>\n                                                    <div style=\"max-width: 310px;\">");
                            // An all-day event shows only the date in the user's DateFormat
                            // followed by " (all day)". Any other event shows the start in
                            // DateTimeFormat. For a repeating event, ", " and GetRepeatSummary()
                            // are added in both cases.
                            __w.Write((reminder.Event.IsAllDay ? (reminder.Event.Start.ToString(LS.User.Current().DateFormat) + " (" + Tr.Do("all day", Tr.TranslationEncoding.HTML, new object[0]) + ")") : reminder.Event.Start.ToString(LS.User.Current().DateTimeFormat)) + (reminder.Event.IsRepeating ? (", " + reminder.Event.GetRepeatSummary()) : ""));
                            __w.Write(" </div>\n                                                    <div style=\"max-width: 310px; white-space: normal; margin-top: 6px;\">\n                                                        ");
                            __w.Write(HttpUtility.HtmlEncode(Tr.Do("User", Tr.TranslationEncoding.HTML, new object[0])));
                            __w.Write(":&nbsp;");
                            // When the reminder has no User, the translated text "unknown" is
                            // shown instead of a name.
                            __w.Write(HttpUtility.HtmlEncode((reminder.User != null) ? reminder.User.Name : Tr.Do("unknown", Tr.TranslationEncoding.HTML, new object[0])));
                            __w.Write("\n                                                    </div>\n                                                    <div style=\"max-width: 310px; white-space: normal;\">\n                                                        ");
                            // TranslateReminderTypes runs just before ReminderTypeString is
                            // written. Keep the two in this order when moving either line.
                            reminder.TranslateReminderTypes();
                            __w.Write(HttpUtility.HtmlEncode(reminder.ReminderTypeString));
                            __w.Write("\n                                                    </div>\n                                                    <div style=\"max-width: 310px; white-space: normal;\">\n                                                        ");
                            __w.Write(HttpUtility.HtmlEncode(Tr.Do("Date", Tr.TranslationEncoding.HTML, new object[0])));
                            __w.Write(":&nbsp;");
                            // The date shown here is ChangeDate, formatted with the user's
                            // DateTimeFormat, not the event's start.
                            __w.Write(reminder.ChangeDate.ToString(LS.User.Current().DateTimeFormat));
                            __w.Write("\n                                                    </div>\n                                                </div>\n                                                ");
                            // Closes the edit link opened above. This is the same condition as the
                            // opening test, so the tags are balanced in this branch.
                            if (!reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Deleted) && !reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Updated))
                            {
                                __w.Write("\n                                                    </a>\n                                                ");
                            }
                        }
                        else
                        {
                            // In the reminder layout the title is limited to 300 pixels, against
                            // 310 in the other layout.
                            __w.Write("\n                                                <b style=\"white-space: nowrap;text-overflow: ellipsis;max-width: 300px;overflow: hidden;display: inline-block;\">");
                            __w.Write(HttpUtility.HtmlEncode(reminder.Event.Title));
                            __w.Write("</b>\n                                                <div style=\"max-width: 300px;\">");
                            __w.Write((reminder.Event.IsAllDay ? (reminder.Event.Start.ToString(LS.User.Current().DateFormat) + " (" + Tr.Do("all day", Tr.TranslationEncoding.HTML, new object[0]) + ")") : reminder.Event.Start.ToString(LS.User.Current().DateTimeFormat)) + (reminder.Event.IsRepeating ? (", " + reminder.Event.GetRepeatSummary()) : ""));
                            __w.Write(" </div>\n                                                <div style=\"max-width: 300px; margin-top: 6px; ");
                            // The due text turns red once the event's start is earlier than the
                            // server's current local time. An event starting exactly now is
                            // neither red here nor offered the "before start" snooze options
                            // below.
                            if (reminder.Event.Start < DateTime.Now)
                            {
                                __w.Write("color: red;");
                            }
                            __w.Write("\">");
                            __w.Write(reminder.DueString);
                            __w.Write("</div>\n                                                ");
                            // Closes the edit link on the reminder side, using the same condition
                            // as the opening test.
                            if (!reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Deleted) && !reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Updated))
                            {
                                __w.Write("\n                                                    </a>\n                                                ");
                            }
                            // The element with class snoozeevent carries the event ID in rel. The
                            // select with class snoozeselect that follows holds snooze durations
                            // as numbers of minutes.
                            __w.Write("\n                                                <div>\n                                                    <div href=\"#\" rel=\"");
                            __w.Write(reminder.Event.EventID);
                            __w.Write("\" class=\"snoozeevent\">\n                                                        ");
                            __w.Write(Tr.Do("Snooze", Tr.TranslationEncoding.HTML, new object[0]));
                            __w.Write("\n                                                    </div>\n                                                    <select class=\"snoozeselect\" style=\"width: 175px;\">\n                                                        ");
                            // The negative values -5 and -10 ("minutes before start") are offered
                            // only while the event has not started yet. They sit in an optgroup
                            // with class removableoptgroup, and -5 is preselected.
                            if (reminder.Event.Start > DateTime.Now)
                            {
                                __w.Write("\n                                                            <optgroup class=\"removableoptgroup\">\n                                                                <option value=\"-5\" selected=\"selected\">5 ");
                                __w.Write(Tr.Do("minutes", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                                __w.Write(" ");
                                __w.Write(Tr.Do("before start", Tr.TranslationEncoding.HTML, new object[0]));
                                __w.Write("</option>\n                                                                <option value=\"-10\">10 ");
                                __w.Write(Tr.Do("minutes", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                                __w.Write(" ");
                                __w.Write(Tr.Do("before start", Tr.TranslationEncoding.HTML, new object[0]));
                                __w.Write("</option>\n                                                            </optgroup>\n                                                        ");
                            }
                            // Fixed relative snooze options of 5, 10, 15 and 30 minutes. Each
                            // option value is its minute count.
                            __w.Write("\n                                                        <optgroup label=\"--------------------\">\n                                                            <option value=\"5\">5 ");
                            __w.Write(Tr.Do("minutes", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                            <option value=\"10\">10 ");
                            __w.Write(Tr.Do("minutes", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                            <option value=\"15\">15 ");
                            __w.Write(Tr.Do("minutes", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                            <option value=\"30\">30 ");
                            __w.Write(Tr.Do("minutes", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                        </optgroup>\n                                                        <optgroup label=\"--------------------\">\n                                                            ");
                            // Doubling from 1 gives 1, 2, 4 and 8 hours with values 60, 120, 240
                            // and 480. The loop stops once hours reaches 16.
                            for (int hours = 1; hours < 9; hours *= 2)
                            {
                                __w.Write("\n                                                                <option value=\"");
                                __w.Write(hours * 60);
                                __w.Write("\">");
                                __w.Write(hours);
                                __w.Write(" ");
                                __w.Write(Tr.Do("hours", Tr.TranslationEncoding.HTML, new object[0]));
                                __w.Write("</option>\n                                                            ");
                            }
                            // 720 minutes is twelve hours, labelled "0.5 days".
                            __w.Write("\n                                                            <option value=\"720\">0.5 ");
                            __w.Write(Tr.Do("days", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            // The day options are whole multiples of 1440 minutes: 1440, 2880,
                            // 4320 and 5760 for one to four days.
                            __w.Write("</option>\n                                                        </optgroup>\n                                                        <optgroup label=\"--------------------\">\n                                                            <option value=\"1440\">1 ");
                            __w.Write(Tr.Do("day", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                            <option value=\"2880\">2 ");
                            __w.Write(Tr.Do("days", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                            <option value=\"4320\">3 ");
                            __w.Write(Tr.Do("days", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                            <option value=\"5760\">4 ");
                            __w.Write(Tr.Do("days", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            // Week options: 10080 is 7 × 1440 and 20160 is twice that.
                            __w.Write("</option>\n                                                        </optgroup>\n                                                        <optgroup label=\"--------------------\">\n                                                            <option value=\"10080\">1 ");
                            __w.Write(Tr.Do("week", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                            <option value=\"20160\">2 ");
                            __w.Write(Tr.Do("weeks", Tr.TranslationEncoding.HTML, new object[0]).ToLower());
                            __w.Write("</option>\n                                                        </optgroup>\n                                                    </select>\n                                                </div>\n                                            ");
                        }
                        __w.Write("\n                                        </td>\n                                        <td valign=\"top\">\n                                            <div style=\"width: 10px;\">\n                                                ");
                        // Non-reminder entries get a close icon with class checkevent, carrying
                        // the event ID in data-id and the ReminderID in data-info. Reminder
                        // entries get a dismissevent icon with the event ID in rel.
                        if (!reminder.ReminderTypes.Contains(LS.Enums.EventInfoType.Reminder))
                        {
                            __w.Write("\n                                                    <img alt=\"\" src=\"");
                            __w.Write(General.PathPrefix());
                            __w.Write("images/close.png\" width=\"16\" height=\"16\" data-id=\"");
                            __w.Write(reminder.Event.EventID);
                            __w.Write("\" data-info=\"");
                            __w.Write(reminder.ReminderID);
                            __w.Write("\" class=\"checkevent\" title=\"");
                            __w.Write(HttpUtility.HtmlEncode(Tr.Do("Dismiss", Tr.TranslationEncoding.HTML, new object[0])));
                            __w.Write("\"/>\n                                                ");
                        }
                        else
                        {
                            __w.Write("\n                                                    <img src=\"");
                            __w.Write(General.PathPrefix());
                            __w.Write("images/close.png\" width=\"16\" height=\"16\" rel=\"");
                            __w.Write(reminder.Event.EventID);
                            __w.Write("\" class=\"dismissevent\" title=\"");
                            __w.Write(HttpUtility.HtmlEncode(Tr.Do("Dismiss", Tr.TranslationEncoding.HTML, new object[0])));
                            __w.Write("\"/>\n                                                ");
                        }
                        __w.Write("\n                                                &nbsp;\n                                            </div>\n                                        </td>\n                                    </tr>\n                                ");
                    }
                    // Closes the events table, its container and the eventreminders wrapper.
                    __w.Write("\n                            </tbody>\n                        </table>\n                    </div>\n                </div>\n            </div>\n        ");
                }
                else
                {
                    // Agents without calendar access still get an empty, hidden element with id
                    // eventreminders, so that id exists for every agent.
                    __w.Write("\n            <div style=\"display: none; margin-top: 8px; margin-right: 11px; visibility: hidden;\" id=\"eventreminders\"></div>\n        ");
                }
            }
            // Closes the menunotifications wrapper opened at the start of the fragment. Every user
            // gets this wrapper, even one who passes none of the role checks.
            __w.Write("\n</div>\n");
        }

        [DebuggerNonUserCode]
        protected override void FrameworkInitialize()
        {
            // The base initialization has to run first. The control tree is built next so that the
            // render delegate is in place, and after that the shared file dependencies are
            // registered for the page.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            base.AddWrappedFileDependencies(__fileDependencies);
            // Turns on ASP.NET request validation for this request, so potentially dangerous form,
            // query string or cookie values raise an exception when they are read.
            base.Request.ValidateInput();
        }

        [DebuggerNonUserCode]
        private void __BuildControlTree(mainmaster_menunotifications_aspx __ctrl)
        {
            // View state is turned off because the fragment is rebuilt from ViewModel on every
            // render. Culture is initialized before the render delegate is set, so translations
            // and formats follow the request culture.
            __ctrl.EnableViewState = false;
            this.InitializeCulture();
            // Installing the delegate makes __Render__control1 produce this page's output in place
            // of normal child-control rendering.
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__Render__control1));
        }

        [DebuggerNonUserCode]
        public override int GetTypeHashCode()
        {
            // Returns a fixed constant for this page type. Changing it alters the value the page
            // framework sees from GetTypeHashCode.
            return 759654006;
        }

        [DebuggerNonUserCode]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            // Hands request processing to the base Page pipeline without changes.
            base.ProcessRequest(context);
        }

        [DebuggerNonUserCode]
        public mainmaster_menunotifications_aspx()
        {
            // Sets the application-relative path of this page on each new instance.
            base.AppRelativeVirtualPath = "~/MainMaster/MenuNotifications.aspx";
            // The dependency list is built once, on the first construction, and kept in static
            // fields shared by all instances. It covers the .aspx file and its code-behind file.
            if (!__initialized)
            {
                string[] filenames = new string[] { "~/MainMaster/MenuNotifications.aspx", "~/MainMaster/MenuNotifications.aspx.cs" };
                __fileDependencies = base.GetWrappedFileDependencies(filenames);
                __initialized = true;
            }
        }

        /// <summary>
        /// Static flag showing that __fileDependencies has already been filled by a constructor.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Dependency object returned by GetWrappedFileDependencies and passed back to
        /// AddWrappedFileDependencies in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
    }
}

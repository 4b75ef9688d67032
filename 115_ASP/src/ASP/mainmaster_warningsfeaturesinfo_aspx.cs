/*
 * Renders the header warnings widget as raw HTML: a warning icon with a count badge, plus a hidden
 * dropdown panel. The panel holds an empty-state placeholder, new features grouped by version,
 * features that the license gates off, and local installation notifications in five categories.
 * FrameworkInitialize turns view state off and hands all rendering to RenderContent. RenderContent
 * reads everything from the inherited ViewModel and roots image paths with General.PathPrefix.
 * Flags worked out from the view model decide which sections appear and whether each heading gets
 * the secondary style, which it does when an earlier section was written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS;
using LS.CustomControls.Notifications;
using LS.Enums;
using LS.Extensions;
using LS.Models;
using NotificationCategory = LS.Enums.Notification.Category;

namespace ASP
{
    /// <summary>
    /// Page handler whose only output is the markup written by RenderContent from the base page's
    /// ViewModel.
    /// </summary>
    public class mainmaster_warningsfeaturesinfo_aspx : global::MainMaster_WarningsFeaturesInfo, IHttpHandler
    {
        /// <summary>
        /// Pixel width and height written for every icon in both the new-feature rows and the
        /// gated-feature rows.
        /// </summary>
        private const int IconSize = 30;
        /// <summary>
        /// Role checked with IsInRole when deciding whether to hide the empty installation-status
        /// placeholder.
        /// </summary>
        private const Permission InstallationStatusPermission = (Permission)5;
        /// <summary>
        /// Inclusive bounds of the category loop: each integer from FirstCategory to LastCategory
        /// is cast to a notification category, so one category control is written for each of the
        /// five values.
        /// </summary>
        private const int FirstCategory = 1;
        private const int LastCategory = 5;

        public mainmaster_warningsfeaturesinfo_aspx()
        {
            AppRelativeVirtualPath = "~/MainMaster/WarningsFeaturesInfo.aspx";
        }

        /// <summary>
        /// View state is switched off and InitializeCulture runs before SetRenderMethodDelegate
        /// registers RenderContent, so the page's markup comes from that delegate.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            EnableViewState = false;
            InitializeCulture();
            SetRenderMethodDelegate(RenderContent);
        }

        private void RenderContent(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n\r\n<div style=\"display: inline-block; margin-top: 4px; margin-right: 10px;\" id=\"licensewarnings\">\r\n    <a href=\"#\" class=\"warningsFeaturesInfo\">\r\n        <img src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/warning.png\" align=\"absbottom\" alt=\"\" width=\"16\" height=\"16\" alt=\"warningsFeaturesInfo\" />\r\n        <span class=\"licenseWarningCount\" ");
            // With a zero count the badge span is still written, but hidden and empty; a count of
            // 3 gives a visible span containing "3".
            if (ViewModel.TotalCount == 0)
            {
                writer.Write("style=\"display: none;\"\r\n            ");
            }
            writer.Write(">");
            writer.Write(ViewModel.TotalCount > 0 ? ViewModel.TotalCount.ToString() : "");
            writer.Write("</span>\r\n    </a>\r\n\r\n    <div style=\"display: none; min-width: 380px; border-radius: 5px; background-color: #f2f2f2;\" id=\"licensewarningsdiv\">\r\n        <p class=\"rightmenuitemarrow\" style=\"background-image: url(");
            writer.Write(General.PathPrefix());
            writer.Write("images/tarrow.png); width: 16px; height: 16px; display: block; position: fixed; top: 40px; right: 257px; padding: 0px; margin: 0px; border: none;\"></p>\r\n        ");
            writer.Write("\r\n        <div style=\"max-height: 600px; overflow-y: auto; overflow-x: hidden;\">\r\n            <p id=\"noInstallationStatusesParagraph\" ");

            // && binds tighter than ||, so the role test only counts together with the missing
            // feature access; any one of the three conditions hides the placeholder.
            var hideNoInstallationStatuses =
                LS.User.Current().IsInRole(InstallationStatusPermission) && !ViewModel.License.HasAccessToFeatures()
                || ViewModel.ShowNewFeatures
                || ViewModel.LocalInstallationNotifications.Any();

            if (hideNoInstallationStatuses)
            {
                writer.Write("style=\"display: none;\"");
            }
            // The same flag is applied to both the paragraph and the table, so they are shown or
            // hidden together.
            writer.Write(">Installation status</p>\r\n            <table cellpadding=\"0\" id=\"noInstallationStatusesTable\" style=\"width: 100%;");
            if (hideNoInstallationStatuses)
            {
                writer.Write("display: none;");
            }
            writer.Write("\">\r\n                <tbody>\r\n                    <tr id=\"noInstallationStatusesRow\">\r\n                        <td colspan=\"3\">\r\n                            <div><img src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/no-errors.png\" width=\"24\" height=\"24\"/></div>\r\n                            <div style=\"margin-bottom: 3px;\"><b>No installation status warnings</b></div>\r\n                            <div>You don't have any installation status warnings.</div>\r\n                        </td>\r\n                    </tr>\r\n                </tbody>\r\n            </table>\r\n\r\n            ");

            // The new-features section is written only when ShowNewFeatures is set.
            if (ViewModel.ShowNewFeatures)
            {
                writer.Write("\r\n                <article id=\"menuFeatureInfos\">\r\n                    ");
                var features = ViewModel.NewFeatures;
                for (var i = 0; i < features.Count; i++)
                {
                    var feature = features[i];
                    // A version group starts at the first item or where the version differs from
                    // the previous item, so grouping relies on list order: versions A, A, B, A
                    // give true, false, true, true, and the second run of A gets a table of its
                    // own.
                    var startsVersion = i == 0 || !string.Equals(feature.Version, features[i - 1].Version);

                    // The heading is written only for a group's first item, and only if the
                    // license has feature access or that first item is not gated. A gated first
                    // item without access suppresses the heading, but the group's table and rows
                    // are still written.
                    if ((ViewModel.License.HasAccessToFeatures() || !feature.IsGated) && startsVersion)
                    {
                        writer.Write("\r\n                            <p ");
                        // Headings after the first item get the lighter inline style.
                        if (i > 0)
                        {
                            writer.Write("style=\"background-color: transparent; border-bottom: none; padding-top: 4px; padding-bottom: 4px;\"");
                        }
                        writer.Write(">New features in ");
                        writer.Write(HttpUtility.HtmlEncode(feature.Version));
                        writer.Write(" </p>\r\n                        ");
                    }
                    // A table is opened for every group, whether or not its heading was written.
                    if (startsVersion)
                    {
                        writer.Write("\r\n                            <table cellpadding=\"0\" style=\"width: 100%;\">\r\n                        ");
                    }
                    writer.Write("\r\n                            <tr id=\"newfeaturetable");
                    // The row id and the dismiss icon's data attributes both carry FeatureId,
                    // which ties a row to its close button.
                    writer.Write(HttpUtility.HtmlEncode((object)feature.FeatureId));
                    writer.Write("\">\r\n                                <td class=\"NotificationBorderInfo\" valign=\"top\">\r\n                                    <img alt=\"\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/");
                    writer.Write(HttpUtility.HtmlEncode(feature.Icon));
                    writer.Write("\" width=\"");
                    writer.Write(HttpUtility.HtmlEncode((object)IconSize));
                    writer.Write("\" height=\"");
                    writer.Write(HttpUtility.HtmlEncode((object)IconSize));
                    writer.Write("\" />\r\n                                </td>\r\n                                <td width=\"100%\">\r\n                                    <b>");
                    writer.Write(HttpUtility.HtmlEncode(feature.Name));
                    writer.Write("</b>\r\n                                    ");
                    if (!string.IsNullOrEmpty(feature.Description))
                    {
                        writer.Write("\r\n                                        <div style=\"margin-top: 12px;\"> ");
                        writer.Write(HttpUtility.HtmlEncode(feature.Description));
                        writer.Write(" </div>\r\n                                    ");
                    }
                    // The link block is written only when at least one of MenuLink or Link is
                    // non-blank.
                    if (!string.IsNullOrWhiteSpace(feature.Link) || !string.IsNullOrWhiteSpace(feature.MenuLink))
                    {
                        writer.Write("\r\n                                        <div style=\"margin-top: 12px;\">\r\n                                            ");
                        if (!string.IsNullOrWhiteSpace(feature.MenuLink))
                        {
                            writer.Write("\r\n                                                <a href=\"");
                            // MenuLink is prefixed with the site path, while Link is written as
                            // given with FeatureWarningQuerystring appended as the data parameter.
                            writer.Write(General.PathPrefix());
                            writer.Write(HttpUtility.HtmlEncode(feature.MenuLink));
                            writer.Write("\" target=\"_blank\">View config</a>\r\n                                            ");
                        }
                        if (!string.IsNullOrWhiteSpace(feature.Link))
                        {
                            writer.Write("\r\n                                                <a href=\"");
                            writer.Write(HttpUtility.HtmlEncode(feature.Link));
                            writer.Write("?data=");
                            writer.Write(HttpUtility.HtmlEncode(ViewModel.FeatureWarningQuerystring));
                            writer.Write("\" target=\"_blank\">More info</a>\r\n                                            ");
                        }
                        writer.Write("\r\n                                        </div>\r\n                                    ");
                    }
                    writer.Write("\r\n                                </td>\r\n                                <td valign=\"top\">\r\n                                    <img alt=\"\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/close.png\" width=\"16\" height=\"16\" align=\"absmiddle\" title=\"Dismiss\" class=\"closeFeatureInfo\" data-featureid=\"");
                    writer.Write(HttpUtility.HtmlEncode((object)feature.FeatureId));
                    writer.Write("\" data-version=\"");
                    writer.Write(HttpUtility.HtmlEncode(feature.Version));
                    writer.Write("\">\r\n                                    &nbsp;\r\n                                </td>\r\n                            </tr>\r\n                        ");
                    // Closes the table when the item is the last one or the next item's version
                    // differs, which matches startsVersion. The i >= Count - 1 test comes first
                    // and short-circuits, so features[i + 1] is never read past the end.
                    if (i >= features.Count - 1 || !string.Equals(feature.Version, features[i + 1].Version))
                    {
                        writer.Write("\r\n                            </table>\r\n                        ");
                    }
                }
            }

            // The disabled-features section appears only when the license lacks feature access.
            if (!ViewModel.License.HasAccessToFeatures())
            {
                writer.Write("\r\n                    <p ");
                // The section takes the secondary heading style when new features were listed
                // above it.
                if (ViewModel.ShowNewFeatures && ViewModel.NewFeatures.Count > 0)
                {
                    writer.Write("style=\"background-color: transparent; border-bottom: none; padding-top: 4px; padding-bottom: 4px;\"");
                }
                writer.Write(">Features disabled</p>\r\n                    <table cellpadding=\"1\" style=\"width: 100%;\">\r\n                        <tbody>\r\n                            ");
                // Each entry is a string array: [0] is the icon file name, [1] is the displayed
                // name and the sort key, using the default string comparer, and [2] is the path
                // segment placed in the Enable link.
                foreach (string[] gatedFeature in ViewModel.GatedFeatures.OrderBy(x => x[1]))
                {
                    writer.Write("\r\n                                <tr>\r\n                                    <td class=\"NotificationBorderWarning\" valign=\"top\">\r\n                                        <img alt=\"\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/");
                    writer.Write(HttpUtility.HtmlEncode(gatedFeature[0]));
                    writer.Write("\" width=\"");
                    writer.Write(HttpUtility.HtmlEncode((object)IconSize));
                    writer.Write("\" height=\"");
                    writer.Write(HttpUtility.HtmlEncode((object)IconSize));
                    writer.Write("\" />\r\n                                    </td>\r\n                                    <td width=\"100%\">\r\n                                        <b>");
                    writer.Write(HttpUtility.HtmlEncode(gatedFeature[1]));
                    writer.Write("</b>\r\n                                        <div style=\"margin-top: 12px;\">\r\n                                            <a href=\"https://www.product-site.example/");
                    writer.Write(HttpUtility.HtmlEncode(gatedFeature[2]));
                    writer.Write("/?data=");
                    writer.Write(HttpUtility.HtmlEncode(ViewModel.FeatureWarningQuerystring));
                    writer.Write("\" target=\"_blank\">Enable</a>\r\n                                        </div>\r\n                                    </td>\r\n                                    <td valign=\"top\">\r\n                                        &nbsp;\r\n                                    </td>\r\n                                </tr>\r\n                            ");
                }
                writer.Write("\r\n                        </tbody>\r\n                    </table>\r\n                ");
            }

            // A category has a topic above it when features were listed or any earlier category has notifications.
            var hasPreviousTopic = ViewModel.ShowNewFeatures && ViewModel.NewFeatures.Count > 0 || !ViewModel.License.HasAccessToFeatures();
            for (var categoryValue = FirstCategory; categoryValue <= LastCategory; categoryValue++)
            {
                var category = (NotificationCategory)categoryValue;
                // Notifications are filtered per category. A control is written even when the list
                // is empty, so the output always has five category blocks.
                var notifications = ViewModel.LocalInstallationNotifications.Where(x => x.Category == category).ToList();

                // Passing the control to writer.Write(object) outputs its ToString() result, not
                // the output of the normal control render pipeline.
                writer.Write(new LsLocalInstallationNotificationCategoryControl
                {
                    Title = category.GetDescription(),
                    HasPreviousTopic = hasPreviousTopic,
                    InstallationNotifications = notifications
                });

                // The whitespace separator goes between categories and is not written after the
                // last one.
                if (categoryValue < LastCategory)
                {
                    writer.Write("\r\n\r\n                ");
                }

                // Once true, the flag stays true. With no features listed and full access it
                // starts false; if category 1 is empty and category 2 has items, category 3 onward
                // receive true.
                hasPreviousTopic = hasPreviousTopic || notifications.Any();
            }

            // Closes the article, the scrolling container, the dropdown panel and the outer widget
            // div.
            writer.Write("\r\n            </article>\r\n        </div>\r\n    </div>\r\n</div>\n");
        }
    }
}

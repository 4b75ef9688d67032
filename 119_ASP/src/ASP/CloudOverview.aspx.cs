/*
 * Renders a cloud-site overview tooltip as hand-written HTML instead of through a control tree.
 * The constructor fixes the page's app-relative path, and FrameworkInitialize sets up the page and
 * hands all output to RenderOverview. RenderOverview reads CloudConfigOverView from the base page
 * and writes a four-row table. Overview values are HTML-encoded before output, and the site URL
 * passes through LinkHref first.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using LS.Models.Cloud;

    /// <summary>
    /// The CloudOverview View.
    /// </summary>
    public class configuration_linkwithcloudsite_cloudoverview_aspx : global::configuration_LinkWithCloudSite_CloudOverview, IHttpHandler
    {
        public configuration_linkwithcloudsite_cloudoverview_aspx()
        {
            this.AppRelativeVirtualPath = "~/configuration/LinkWithCloudSite/CloudOverview.aspx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // The page's markup is written directly, so view state is switched off.
            this.EnableViewState = false;
            this.InitializeCulture();
            // RenderOverview writes the page output in place of the default rendering of child
            // controls.
            this.SetRenderMethodDelegate(this.RenderOverview);
            // Turns on request input validation for this page's request collections.
            this.Request.ValidateInput();
        }

        private static string Encode(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }

        private static string LinkHref(string url)
        {
            Uri uri;
            if (!string.IsNullOrEmpty(url)
                && Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri)
                && (!uri.IsAbsoluteUri || uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return HttpUtility.HtmlAttributeEncode(url);
            }

            return "#";
        }

        /// <summary>
        /// Arguments are inserted verbatim, so callers encode them first. ".png" is appended to
        /// iconSource, so "…/Scanserver-up" becomes "…/Scanserver-up.png".
        /// </summary>
        private static string IconCell(string iconSource, string spanStyle, string text)
        {
            return "                        <td>\n"
                + "                            <span class=\"menu__linked-overview-iconcell\">\n"
                + "                                <img src=\"" + iconSource + ".png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"/>\n"
                + "                                <span style=\"" + spanStyle + "\">" + text + "</span>\n"
                + "                            </span>\n"
                + "                        </td>\n";
        }

        private void RenderOverview(HtmlTextWriter writer, Control container)
        {
            var overview = this.CloudConfigOverView;
            // Only SyncStatus.Ok counts as synced; every other status gets the "down" icon and the
            // red colour.
            bool synced = overview.Status == SyncStatus.Ok;
            // The prefix is prepended to every image path and to the View More link.
            string prefix = LS.General.PathPrefix();

            writer.Write("\n\n<div class=\"menu__infoicon-container\">\n");
            writer.Write("    <div class=\"menu__infoicon-tooltip menu__infoicon-tooltip--linked\">\n");
            writer.Write("        <div>\n");
            writer.Write("            <table class=\"menu__linked-overview\">\n");
            writer.Write("                <tbody>\n");

            writer.Write("                    <tr>\n");
            writer.Write("                        <td><b>" + Encode("Cloud site") + " name:</b></td>\n");
            writer.Write("                        <td><a href=\"" + LinkHref(overview.SiteUrl) + "\" target=\"_blank\">" + Encode(overview.SiteName) + "</a></td>\n");
            writer.Write("                    </tr>\n");

            writer.Write("                    <tr>\n");
            writer.Write("                        <td><b>Installation:</b></td>\n");
            writer.Write("                        <td>" + Encode(overview.InstallationName) + "</td>\n");
            writer.Write("                    </tr>\n");

            writer.Write("                    <tr>\n");
            writer.Write("                        <td><b>Sync server:</b></td>\n");
            // A true SyncServerStatus picks the "Scanserver-up" icon; false picks
            // "Scanserver-down".
            writer.Write(IconCell(
                prefix + "images/Scanserver-" + Encode(overview.SyncServerStatus ? "up" : "down"),
                "margin-left: 8px;",
                Encode(overview.SyncServer)));
            writer.Write("                    </tr>\n");

            writer.Write("                    <tr>\n");
            writer.Write("                        <td><b>Sync status:</b></td>\n");
            // With Status Ok this writes Syncstatus-up.png in #27c686; otherwise it writes
            // Syncstatus-down.png in #ff5f3d. Either way, the text is the enum member's name.
            writer.Write(IconCell(
                prefix + "images/Syncstatus-" + Encode(synced ? "up" : "down"),
                "margin-left: 8px; color: " + Encode(synced ? "#27c686" : "#ff5f3d"),
                Encode(overview.Status.ToString())));
            writer.Write("                    </tr>\n");

            writer.Write("                </tbody>\n");
            writer.Write("            </table>\n");
            writer.Write("        </div>\n");
            // Links to the LinkWithCloudSite configuration page, relative to the same prefix.
            writer.Write("        <a href=\"" + prefix + "Configuration/" + Encode("LinkWithCloudSite") + "\" class=\"btn\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\">&nbsp;View More</a>\n");
            // The empty hover and arrow divs carry only CSS classes for the tooltip's styling.
            writer.Write("        <div class=\"menu__infoicon-tooltip-hover\"></div>\n");
            writer.Write("        <div class=\"menu__infoicon-tooltip-arrow\"></div>\n");
            writer.Write("    </div>\n");
            writer.Write("</div>\n");
        }
    }
}

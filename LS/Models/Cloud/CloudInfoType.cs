/*
 * Defines the cloud features as fixed instances, each with an id, title, text and path on the
 * cloud site. AllCloudInfoTypes gathers them and is what CloudInfo.GetUtmTerm searches by id.
 */
using System.Collections.Generic;
using System.Web;
using LS.Utility;

namespace LS.Models.Cloud
{
    /// <summary>The cloud platform's features that the menus point at, with the page of each on a linked site.</summary>
    public class CloudInfoType : CloudInfo
    {
        /// <summary>
        /// A path relative to a site, with no leading slash; GetCloudUrl adds the separator.
        /// </summary>
        public string CloudPage { get; set; }

        public static readonly CloudInfoType Sso = new CloudInfoType { Id = 1, Title = "SSO settings", CloudPage = "settings/sso", Text = "Let your users sign in with single sign-on." };
        public static readonly CloudInfoType Mfa = new CloudInfoType { Id = 2, Title = "MFA settings", CloudPage = "settings/mfa", Text = "Protect sign-ins with multi-factor authentication." };
        public static readonly CloudInfoType Integrations = new CloudInfoType { Id = 3, Title = "Integrations", CloudPage = "integrations", Text = "Connect your inventory with the other tools you use." };
        public static readonly CloudInfoType PublicApi = new CloudInfoType { Id = 4, Title = "Public API", CloudPage = "settings/api", Text = "Query your inventory from your own programs." };
        public static readonly CloudInfoType SecurityInsights = new CloudInfoType { Id = 5, Title = "Risk insights", CloudPage = "security-insights", Text = "See which assets are at risk from known vulnerabilities." };
        public static readonly CloudInfoType Ot = new CloudInfoType { Id = 6, Title = "OT assets", CloudPage = "ot-assets", Text = "Inventory your operational technology (OT) assets." };

        /// <summary>
        /// Static fields are initialized in text order, so this list must stay below the six
        /// features; placed above them, it would hold nulls.
        /// </summary>
        public static readonly List<CloudInfoType> AllCloudInfoTypes = new List<CloudInfoType> { Sso, Mfa, Integrations, PublicApi, SecurityInsights, Ot };

        /// <summary>The feature's page on the cloud site <paramref name="siteName"/>.</summary>
        public string GetCloudUrl(string siteName)
        {
            // Only the site name is encoded; for example, "My Site" with Sso gives
            // Constants.CloudUrl + "My%20Site/settings/sso". Constants.CloudUrl is expected to end
            // with a slash, as LecSettings also assumes when it appends "login".
            return Constants.CloudUrl + HttpUtility.UrlPathEncode(siteName) + "/" + CloudPage;
        }
    }
}

/*
 * Holds the wording of the cloud-link pages as string constants: nouns with and without an
 * article, page titles and button labels.
 */
namespace LS.Utility
{
    public static partial class Constants
    {
        // The texts of the link with the cloud site's pages (configuration/LinkWithCloudSite).
        public const string CloudPlatformNoun = "Cloud site";
        /// <summary>
        /// The title and the link button share one wording, and so do the unlink button and title;
        /// each constant can still be changed on its own.
        /// </summary>
        public const string CloudPlatformPageTitle = "Link with Cloud";
        public const string CloudPlatformPageLinkButton = "Link with Cloud";
        public const string CloudPlatformPageUnlinkButton = "Unlink from Cloud";
        public const string CloudPlatformPageUnlinkTitle = "Unlink from Cloud";
        /// <summary>
        /// These carry their article or verb, so they fit into a sentence as they stand.
        /// </summary>
        public const string CloudPlatformSiteAndParticularNoun = "the Cloud site";
        public const string CloudPlatformSiteLinkAndNonParticularNoun = "link with a Cloud site";
        public const string CloudPlatformSiteUnlinkVerbAndParticularNoun = "unlink this installation from the Cloud site";
        public const string CloudPlatformSyncedAndParticularNoun = "synced with the Cloud site";
    }
}

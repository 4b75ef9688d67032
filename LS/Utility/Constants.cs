namespace LS.Utility
{
    public static partial class Constants
    {
        /// <summary>The menu text of the page that links this installation with a cloud site.</summary>
        public const string CloudPlatformMenuItem = "Link with Cloud";

        /// <summary>The menu text of the same page once the installation is linked.</summary>
        public const string CloudPlatformMenuOverviewItem = "Linked with Cloud";

        /// <summary>The address of the cloud platform; a linked site's pages are under its name.</summary>
        public const string CloudUrl = "https://app.ralvorix.com/";
    }
}

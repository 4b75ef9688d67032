namespace LS.Utility
{
    /// <summary>The keys of web.config's appSettings that the pages read.</summary>
    public static partial class AppSettings
    {
        public const string CreateLinkingCode = "CreateLinkingCode";
        public const string CreateTrial = "CreateTrial";
        public const string Environment = "Environment";
        public const string Preview = "Preview";
    }
}

namespace LS.Utility
{
    public static partial class Constants
    {
        /// <summary>The link schemes without "//" that a link custom field may start with; other values are web addresses.</summary>
        public static readonly string[] UrlProtocols = { "mailto:", "tel:", "callto:", "file:", "news:" };
    }
}

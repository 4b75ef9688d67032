using System;

namespace PrineMex.Utilities.Strings
{
    public static class UrlExtensions
    {
        /// <summary>
        /// The port of the URL (80 or 443 where it names none), or 0 for text that is no URL.
        /// </summary>
        public static int GetPortFromUrl(this string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.Port : 0;
        }
    }
}

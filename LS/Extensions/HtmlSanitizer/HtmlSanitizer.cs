using System.Collections.Generic;

namespace LS.Extensions.HtmlSanitizer
{
    /// <summary>
    /// Cleans HTML that users wrote (articles, notes, news) of what could run script in another user's browser, handing
    /// the work on to the HtmlSanitizer package.
    /// </summary>
    public static class HtmlSanitizer
    {
        /// <param name="allowedTags">tags allowed besides the package's safe ones</param>
        public static string SanitizeHtml(string html, IEnumerable<string> allowedTags = null)
        {
            var sanitizer = new Ganss.Xss.HtmlSanitizer();
            if (allowedTags != null)
                foreach (string tag in allowedTags) sanitizer.AllowedTags.Add(tag);
            return sanitizer.Sanitize(html ?? "");
        }
    }
}

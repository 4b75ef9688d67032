using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace PrineMex.BL.Mailing.Sanitizer
{
    /// <summary>
    /// Cleans HTML of mail and knowledge-base text: drops script, style, iframe, object and embed
    /// elements (but those allowed), event handler attributes and javascript: links.
    /// </summary>
    public static class HtmlSanitizer
    {
        private static readonly string[] DangerousTags = { "script", "style", "iframe", "object", "embed" };

        public static string SanitizeHtml(string html, string[] allowedTags)
        {
            if (string.IsNullOrEmpty(html))
            {
                return html;
            }

            foreach (string tag in DangerousTags.Where(t => !allowedTags.Contains(t, StringComparer.OrdinalIgnoreCase)))
            {
                html = Regex.Replace(html, $@"<{tag}\b[^>]*>.*?</{tag}\s*>|<{tag}\b[^>]*/?>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            html = Regex.Replace(html, @"\s+on\w+\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", string.Empty, RegexOptions.IgnoreCase);
            return Regex.Replace(html, @"(href|src)\s*=\s*([""']?)\s*javascript:[^""'\s>]*\2", "$1=$2#$2", RegexOptions.IgnoreCase);
        }
    }
}

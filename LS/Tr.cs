/*
 * Formats a text with optional arguments and encodes the result for the place it is written to,
 * chosen by a TranslationEncoding value. Do first substitutes the arguments into the text, then
 * maps the encoding through one switch. HTML, JavaScript and attribute encodings go to
 * HttpUtility, two kinds escape backslashes, and one upper-cases the first letter. Any other value
 * returns the formatted text unchanged. The text itself is returned as given, with no lookup for
 * the user's language.
 */
using System;
using System.Web;

namespace LS
{
    /// <summary>
    /// Translates the web console's texts for the current user and encodes them for the place they are written to.
    /// English is the language the texts are written in.
    /// </summary>
    public static class Tr
    {
        /// <summary>
        /// Many members are spellings of the same few encodings and share one case group in Do;
        /// every member not named there, None included, falls through to the default and is not
        /// encoded.
        /// </summary>
        public enum TranslationEncoding
        {
            None, NONE, Ignore, IGNORE, Single, Multi, Unknown, normal, ute8, Database, NoTranslation, DYNAMIC_VALUE, HttpContextCurrentTranslate, UCaseFirstLetter,
            Html, HTML, Encode, HtmlEncode, Htmlencode, HtmlEncoded, HTMLEncoded, XHTML,
            JavaScript, JS, Script, JavaScriptStringEncode, JavaScriptEncoded, JavaScriptEncoding, JsEncoder,
            Attribute, AttributeEncoding, AttributeEncodeString, HTML_InnerText_Attribute,
            Backslash
        }

        public static string Do(string text, TranslationEncoding encoding = TranslationEncoding.None, params object[] args)
        {
            // Null gives an empty string before any formatting, so callers never get null back.
            if (text == null) return "";
            // string.Format runs only when there are arguments, so a text holding literal braces
            // and no arguments passes through instead of throwing a FormatException.
            string result = args != null && args.Length > 0 ? string.Format(text, args) : text;
            switch (encoding)
            {
                case TranslationEncoding.Html:
                case TranslationEncoding.HTML:
                case TranslationEncoding.Encode:
                case TranslationEncoding.HtmlEncode:
                case TranslationEncoding.Htmlencode:
                case TranslationEncoding.HtmlEncoded:
                case TranslationEncoding.HTMLEncoded:
                case TranslationEncoding.XHTML:
                    return HttpUtility.HtmlEncode(result);
                case TranslationEncoding.JavaScript:
                case TranslationEncoding.JS:
                case TranslationEncoding.Script:
                case TranslationEncoding.JavaScriptStringEncode:
                case TranslationEncoding.JavaScriptEncoded:
                case TranslationEncoding.JavaScriptEncoding:
                case TranslationEncoding.JsEncoder:
                    return HttpUtility.JavaScriptStringEncode(result);
                case TranslationEncoding.Attribute:
                case TranslationEncoding.AttributeEncoding:
                case TranslationEncoding.AttributeEncodeString:
                case TranslationEncoding.HTML_InnerText_Attribute:
                    return HttpUtility.HtmlAttributeEncode(result);
                case TranslationEncoding.Single:
                    // text inside a single-quoted script string
                    return result.Replace("\\", "\\\\").Replace("'", "\\'");
                // Backslashes are doubled first, for this case and for Single, so the backslashes
                // that Single then adds before quotes are not doubled again: it's gives it\'s, and
                // a\'b gives a\\\'b.
                case TranslationEncoding.Backslash:
                    return result.Replace("\\", "\\\\");
                // Strings.UCaseFirst upper-cases only the first character with the invariant
                // culture and gives an empty string for empty text.
                case TranslationEncoding.UCaseFirstLetter:
                    return Strings.UCaseFirst(result);
                default:
                    return result;
            }
        }

        /// <summary>
        /// A call with the text and only arguments, such as Do("{0} items", 5), binds here and
        /// encodes nothing; a TranslationEncoding as the second argument binds to the overload
        /// above.
        /// </summary>
        public static string Do(string text, params object[] args)
        {
            return Do(text, TranslationEncoding.None, args);
        }
    }
}

using System.Text.RegularExpressions;

namespace LS
{
    public static partial class Strings
    {
        /// <summary>A camel-cased name as words: "generalSccmInfo" gives "general Sccm Info".</summary>
        public static string CamelCaseSplit(string text)
        {
            return Regex.Replace(text ?? "", "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }
    }
}

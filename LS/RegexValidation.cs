using System.Text.RegularExpressions;

namespace LS
{
    /// <summary>Checks of what users type.</summary>
    public static class RegexValidation
    {
        /// <summary>True for one e-mail address (name@domain.tld).</summary>
        public static bool Email(string value)
        {
            return Regex.IsMatch(value ?? "", @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}

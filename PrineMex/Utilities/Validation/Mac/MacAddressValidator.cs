using System.Linq;

namespace PrineMex.Utilities.Validation.Mac
{
    public static class MacAddressValidator
    {
        /// <summary>
        /// The MAC's twelve hex digits in upper case without separators, or null when it has not
        /// exactly twelve.
        /// </summary>
        public static string Normalize(string mac)
        {
            var digits = new string((mac ?? string.Empty).Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            return digits.Length == 12 && digits.All(c => "0123456789ABCDEF".IndexOf(c) >= 0) ? digits : null;
        }
    }
}

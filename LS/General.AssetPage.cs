using System;
using System.Globalization;
using System.Numerics;
using System.Text.RegularExpressions;
using System.Web;

namespace LS
{
    public static partial class General
    {
        /// <summary>A size as KB, MB, GB or TB with at most two decimals: <paramref name="value"/> in bytes, or in
        /// megabytes where <paramref name="isBytes"/> is false (the memory of an asset).</summary>
        public static string ConvertSizeToHumanReadableFormat(string value, bool isBytes)
        {
            double size;
            if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out size)
                && !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out size)) return value;
            if (!isBytes) size *= 1024 * 1024;
            string[] units = { "bytes", "KB", "MB", "GB", "TB", "PB" };
            int unit = 0;
            while (Math.Abs(size) >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return Math.Round(size, 2).ToString(CultureInfo.CurrentCulture) + " " + units[unit];
        }

        /// <summary>The name without the trademark signs that makers put in it ((R), (TM), ®, ™, ©) and without double spaces.</summary>
        public static string RemoveJunk(string value)
        {
            string text = Regex.Replace(value ?? "", @"\((R|TM|C)\)|[®™©]", "", RegexOptions.IgnoreCase);
            return Regex.Replace(text, @"\s{2,}", " ").Trim();
        }

        /// <summary>The maker's link of an asset (tsysAssetVendors.AssetLink) with {serial}, {model} and {sku} filled in.</summary>
        public static string fixlink(string link, string serial, string model, string sku)
        {
            if (string.IsNullOrEmpty(link)) return "";
            return Regex.Replace(link, @"\{(serial|model|sku)\}", m =>
            {
                string name = m.Groups[1].Value.ToLowerInvariant();
                return Uri.EscapeDataString(name == "serial" ? serial ?? "" : name == "model" ? model ?? "" : sku ?? "");
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>The express service code of a Dell service tag: the tag read as a number in base 36.</summary>
        public static string GetDellExpressCode(string serviceTag)
        {
            BigInteger code = 0;
            foreach (char c in (serviceTag ?? "").Trim().ToUpperInvariant())
            {
                int digit = char.IsDigit(c) ? c - '0' : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : -1;
                if (digit < 0) return "";
                code = code * 36 + digit;
            }
            return code.ToString();
        }

        /// <summary>The memory of a video card (bytes) in MB or GB; empty where none is known.</summary>
        public static string FormatMemoryVideo(string bytes)
        {
            if (string.IsNullOrEmpty(bytes) || bytes == "0") return "";
            return "(" + ConvertSizeToHumanReadableFormat(bytes, true) + ")";
        }

        /// <summary>An HTML-encoded text with its line breaks shown.</summary>
        public static string FixMessage(string html)
        {
            return (html ?? "").Replace("\r\n", "\n").Replace("\n", "<br />");
        }

        /// <summary>The first address of a list of IP addresses (tblNetwork.IPAddress holds them comma-separated).</summary>
        public static string FirstIPAddress(string addresses)
        {
            return (addresses ?? "").Split(',', ';')[0].Trim();
        }

        /// <summary>The link of an image of the site (images/).</summary>
        public static string GetImagePath(string image)
        {
            return PathPrefix() + "images/" + image;
        }

        /// <summary>The class of a sub-tab's link: "seltext" for the tab the request shows (maindet or subdet).</summary>
        public static string getSubclass(string name)
        {
            HttpRequest request = HttpContext.Current.Request;
            return string.Equals(request["maindet"], name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(request["subdet"], name, StringComparison.OrdinalIgnoreCase) ? "seltext" : "";
        }
    }
}

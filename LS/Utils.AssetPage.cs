using System.Globalization;
using System.Web;

namespace LS
{
    public static partial class Utils
    {
        /// <summary>A currency value (a custom field of type currency) with the currency symbol where the culture puts it,
        /// HTML-encoded.</summary>
        public static string SetCurrencySymbol(string value)
        {
            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
            string symbol = format.CurrencySymbol;
            switch (format.CurrencyPositivePattern)
            {
                case 0: return HttpUtility.HtmlEncode(symbol + value);
                case 1: return HttpUtility.HtmlEncode(value + symbol);
                case 2: return HttpUtility.HtmlEncode(symbol + " " + value);
                default: return HttpUtility.HtmlEncode(value + " " + symbol);
            }
        }
    }
}

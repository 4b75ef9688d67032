using System;
using System.Globalization;

namespace PrineMex.Utilities.Wmi
{
    public static class WmiUtils
    {
        /// <summary>
        /// The date of a WMI datetime ("yyyyMMddHHmmss.ffffff+UUU"; asterisks for unknown fields
        /// read as 0), as written; DateTime.MinValue for text that holds none.
        /// </summary>
        public static DateTime WmiDateToDate(string wmiDate)
        {
            var text = (wmiDate ?? string.Empty).Replace('*', '0');
            if (text.Length >= 8 && DateTime.TryParseExact(text.Length >= 14 ? text.Substring(0, 14) : text.Substring(0, 8), text.Length >= 14 ? "yyyyMMddHHmmss" : "yyyyMMdd",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            {
                return date;
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// How long a WMI query may take: the appSetting WmiQueryTimeout (minutes), else 15 minutes.
        /// </summary>
        public static TimeSpan GetQueryTimeoutFromSettingsOrDefaultTo15Minutes()
        {
            return int.TryParse(System.Configuration.ConfigurationManager.AppSettings["WmiQueryTimeout"], out int minutes) && minutes > 0 ? TimeSpan.FromMinutes(minutes) : TimeSpan.FromMinutes(15);
        }
    }
}

using System;

namespace LS.CF
{
    public static partial class LicenseActions
    {
        /// <summary>A stored date as the user writes dates; an empty or unreadable one throws.</summary>
        public static string FormatDateTime(string value)
        {
            return DateTime.Parse(value).ToString(User.Current().DateFormat);
        }
    }
}

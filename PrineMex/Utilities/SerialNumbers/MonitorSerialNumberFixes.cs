using System;
using System.Globalization;

namespace PrineMex.Utilities.SerialNumbers
{
    public static class MonitorSerialNumberFixes
    {
        /// <summary>
        /// The screen's serial text; where it has none, the numeric serial of its EDID (serialHex,
        /// highest byte first) in decimal, unless that is zero or not hexadecimal.
        /// </summary>
        public static string FixSerial(string serial, string serialHex, string keyManufacturer, string model)
        {
            if (string.IsNullOrWhiteSpace(serial) && uint.TryParse(serialHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint number) && number != 0)
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }

            return serial;
        }
    }
}

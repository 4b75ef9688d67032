namespace PrineMex.Utilities.BaseClasses
{
    public static partial class HardwareScanners
    {
        /// <summary>
        /// The MAC address as FormatMac writes it ("00 1A 2B 3C 4D 5E" gives "00:1A:2B:3C:4D:5E").
        /// </summary>
        public static string FormatMacAddress(string mac)
        {
            return FormatMac(mac);
        }
    }
}

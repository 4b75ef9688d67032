using System;
using LS.Enums;

namespace LS
{
    public static partial class General
    {
        /// <summary>The 16 pixel image of a mobile device's OS by its asset type.</summary>
        public static string GetMobileOsImage(int assetType)
        {
            switch ((AssetType)assetType)
            {
                case AssetType.Android: return "android16.png";
                case AssetType.IPad:
                case AssetType.IPhone:
                case AssetType.IPod: return "applemac16.png";
                case AssetType.WindowsPhone: return "windows16.png";
                default: return "cellphone16.png";
            }
        }

        /// <summary>An interface speed in bits per second (tblSNMPInfo.IfSpeed) as "100 Mbps"; text that is no number stays.</summary>
        public static string GetSpeed(object bitsPerSecond)
        {
            if (!double.TryParse(Convert.ToString(bitsPerSecond), out double speed)) return Convert.ToString(bitsPerSecond);
            string[] units = { "bps", "Kbps", "Mbps", "Gbps", "Tbps" };
            int unit = 0;
            while (speed >= 1000 && unit < units.Length - 1)
            {
                speed /= 1000;
                unit++;
            }
            return Math.Round(speed, 1) + " " + units[unit];
        }
    }
}

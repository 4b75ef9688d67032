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
    }
}

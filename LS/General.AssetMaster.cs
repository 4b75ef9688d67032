namespace LS
{
    public static partial class General
    {
        /// <summary>The width in pixels of the left navigation (#navigationLeft).</summary>
        public static int GetNavigationLeftWidth()
        {
            return 220;
        }

        /// <summary>True for the manufacturers whose warranty the scanning service looks up (Dell, Lenovo, HP).</summary>
        public static bool ValidManufacturer(string manufacturer)
        {
            string name = (manufacturer ?? "").ToLowerInvariant();
            return name.Contains("dell") || name.Contains("lenovo") || name.Contains("hewlett") || name == "hp";
        }
    }
}

namespace LS
{
    public static partial class General
    {
        /// <summary>
        /// An asset's name or unique key as a page shows it: a scanned asset's key (domain\name\scanning site) without
        /// its scanning site; any other value as it is.
        /// </summary>
        public static string GetAssetID(string assetUnique)
        {
            string[] parts = assetUnique.Split('\\');
            return parts.Length == 3 ? parts[0] + "\\" + parts[1] : assetUnique;
        }
    }
}

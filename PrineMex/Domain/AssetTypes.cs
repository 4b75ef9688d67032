namespace PrineMex.Domain
{
    /// <summary>
    /// Asset type numbers (tblAssets.Assettype).
    /// </summary>
    public static partial class AssetTypes
    {
        /// <summary>
        /// The type of the VMware assets that the version 161 upgrade moves onto the host records.
        /// </summary>
        public const int VMWareHost = 18;
        public const int VMWareGuest = 19;
    }
}

namespace PrineMex.Domain
{
    /// <summary>
    /// An asset's type (tsysAssetTypes.AssetType).
    /// </summary>
    public enum AssetTypes
    {
        Windows = -1,
        Unknown = 0,
        /// <summary>
        /// The type of the VMware assets that the version 161 upgrade moves onto the host records.
        /// </summary>
        VMWareHost = 18,
        VMWareGuest = 19
    }
}

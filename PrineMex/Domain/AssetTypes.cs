namespace PrineMex.Domain
{
    /// <summary>
    /// An asset's type (tsysAssetTypes.AssetType).
    /// </summary>
    public enum AssetTypes
    {
        /// <summary>No type recognised: scanned as a Windows computer.</summary>
        Undefined = -1,
        Unknown = 0,
        /// <summary>A Linux or Unix host (an appliance).</summary>
        ApplianceHost = 11,
        /// <summary>
        /// The type of the VMware assets that the version 161 upgrade moves onto the host records.
        /// </summary>
        VMWareHost = 18,
        VMWareGuest = 19
    }
}

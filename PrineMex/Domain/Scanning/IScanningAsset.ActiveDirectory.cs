namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What the directory lookups of ActiveDirectory read and set on an asset.
    /// </summary>
    public partial interface IScanningAsset
    {
        string AssetID { get; set; }
        string FQDN { get; set; }
        bool PartOfDomain { get; set; }
        string UserName { get; set; }
        string UserDomain { get; set; }
    }
}

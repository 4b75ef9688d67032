namespace PrineMex.Domain.Scanning
{
    public partial class ScanningAsset
    {
        /// <summary>True when the asset is joined to a domain (not a workgroup).</summary>
        public bool PartOfDomain { get; set; }
        /// <summary>The user logged on to the asset, and that user's domain.</summary>
        public string UserName { get; set; }
        public string UserDomain { get; set; }
    }
}

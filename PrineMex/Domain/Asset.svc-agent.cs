using PrineMex.Domain.Enums;

namespace PrineMex.Domain
{
    public partial class Asset
    {
        /// <summary>A lock keeps the name as the user set it; null counts as unlocked.</summary>
        public bool? AssetNameLock { get; set; }
        /// <summary>The scan types that found the asset (bits).</summary>
        public ScannedBy ScannedBy { get; set; }
    }
}

namespace LS.Models.Sccm
{
    /// <summary>An asset's client data in SCCM.</summary>
    public class SccmAsset
    {
        public int AssetId;
    }
}

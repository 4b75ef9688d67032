namespace LS.Models.Sccm
{
    /// <summary>The SCCM server an asset's client data was read from.</summary>
    public class SccmServer
    {
        public int AssetId;
    }
}

namespace LS.DAL
{
    /// <summary>The MAC addresses of the assets (tblassetMacAddress).</summary>
    public class AssetMacAddressRepository
    {
    }
}

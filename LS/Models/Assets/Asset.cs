namespace LS.Models.Assets
{
    /// <summary>An asset as a list of assets shows it: its id, name and type's icon.</summary>
    public class Asset
    {
        public int AssetId;
        public string AssetName = "";
        public string AssetTypeIcon16 = "";
    }
}

namespace LS.Models.Exchange
{
    /// <summary>A scanned Exchange server: the asset it runs on.</summary>
    public class ExchangeServer
    {
        public int AssetId { get; set; }
        public string Name { get; set; }
    }
}

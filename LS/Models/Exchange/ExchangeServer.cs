namespace LS.Models.Exchange
{
    /// <summary>A scanned Exchange server: the asset it runs on, its edition and role, and its mailboxes, groups, licensed users and ActiveSync devices.</summary>
    public class ExchangeServer
    {
        public int AssetId { get; set; }
        public string Name { get; set; }
        public string Edition { get; set; }
        public string ServerRole { get; set; }
        public int MailboxCount { get; set; }
        public int UserCount { get; set; }
        public int DeviceCount { get; set; }
        public int GroupCount { get; set; }
        /// <summary>The client access licences: the kinds of licence that the server's users hold.</summary>
        public int CalCount { get; set; }
        /// <summary>The server as its reports (web50ExchangeServer*) take it: its asset.</summary>
        public int ServerId => AssetId;
        public string ExchangeVersion { get; set; }
        public System.DateTime WhenCreatedUTC { get; set; }
        public System.DateTime WhenChangedUTC { get; set; }
        public string AdminDisplayVersion { get; set; }
        public string ProductId { get; set; }
        public string DataPath { get; set; }
        public System.DateTime LastScanned { get; set; }
    }
}

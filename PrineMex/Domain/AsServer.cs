namespace PrineMex.Domain
{
    /// <summary>
    /// A scanning server, one tsysASServers row.
    /// </summary>
    public class AsServer
    {
        public string Servername { get; set; }
        public int IsAssetRadarEnabled { get; set; }
        public int? NumberOfDevicesToSetInterfaceAsUplink { get; set; }
    }
}

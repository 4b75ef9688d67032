/*
 * Extends the shared cloud target with an id and a scanning server name.
 */
namespace LS.Models.Intune
{
    /// <summary>An Intune scanning target.</summary>
    public class IntuneScanningTarget : LS.Models.CloudScanningTarget
    {
        public int Id;
        public string Servername = "";
    }
}

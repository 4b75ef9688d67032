namespace LS.Models
{
    /// <summary>A cloud scanning target that a credential can be mapped to (SelectCredential.aspx): its id and name.</summary>
    public class CloudScanningTarget
    {
        public int ScanningTargetId;
        public string Name = "";
    }
}

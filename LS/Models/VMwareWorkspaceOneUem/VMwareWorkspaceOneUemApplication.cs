namespace LS.Models.VMwareWorkspaceOneUem
{
    /// <summary>An application on a Workspace One UEM device (tblAirWatchApplication).</summary>
    public class VMwareWorkspaceOneUemApplication
    {
        public string Name;
        public string ApplicationIdentifier;
        public string Version;
        public string BuildVersion;
        public string Type;
        public string Status;
        public long Size;
        public bool IsManaged;
    }
}

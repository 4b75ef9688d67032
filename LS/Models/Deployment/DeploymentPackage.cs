namespace LS.Models.Deployment
{
    /// <summary>A deployment package as the packages list shows it (tsysPackages).</summary>
    public class DeploymentPackage
    {
        public int PackageId;
        public string PackageName;
        public bool Enabled;
    }
}

namespace PrineMex.UpgradeActions
{
    /// <summary>
    /// Unlinks this server from the cloud after an upgrade, keeping its data.
    /// </summary>
    public interface IPerformUnlinkCloudInstallationWithoutDataDeletion : IUpgradeAction
    {
    }
}

namespace PrineMex.UpgradeActions
{
    /// <summary>
    /// Fills recognition with the assets and asset radar devices that it doesn't know yet, after an upgrade.
    /// </summary>
    public interface IPrefillRecognition : IUpgradeAction
    {
    }
}

namespace PrineMex.UpgradeActions
{
    /// <summary>
    /// Checks the negotiated terms of the installation after an upgrade.
    /// </summary>
    public interface ICheckNegotiatedTerms : IUpgradeAction
    {
    }
}

namespace PrineMex.IBL
{
    /// <summary>
    /// The installation's own settings.
    /// </summary>
    public interface IRegistryManager
    {
        /// <summary>
        /// The installation's asset state (its instance key).
        /// </summary>
        string GetAssetStateFromRegistry();
    }
}

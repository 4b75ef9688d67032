using System;

namespace PrineMex.IBL.Echo
{
    /// <summary>
    /// The agents' scan files that the cloud relay holds for this installation.
    /// </summary>
    public interface IScanFileManager
    {
        /// <summary>
        /// Fetches the relay's scans under the key and processes them; with stopAssetCreation set,
        /// scans of assets not yet in the database add none.
        /// </summary>
        void ProcessScans(Guid relayKey, bool stopAssetCreation);
    }
}

/*
 * Holds one ActiveSync device's stored values as auto-properties, tying the device to its server's
 * asset and to the mailbox it syncs.
 */
using System;

namespace LS.Models.Exchange
{
    /// <summary>A device that syncs a mailbox of an Exchange server through ActiveSync (tblExchangeActiveSyncDevice).</summary>
    public class ExchangeActiveSyncDevice
    {
        /// <summary>
        /// Nullable, unlike ServerAssetId, so a device can have no asset of its own.
        /// </summary>
        public int? AssetId { get; set; }
        public int ServerAssetId { get; set; }
        public string ExchangeServer { get; set; }
        public string Mailbox { get; set; }
        public string DeviceFriendlyName { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceOs { get; set; }
        public string ClientType { get; set; }
        public string DeviceAccessState { get; set; }
        public DateTime FirstSyncTime { get; set; }
        public DateTime LastSuccessSync { get; set; }
    }
}

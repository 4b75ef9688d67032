/*
 * Holds one Intune device row, linked to an asset by AssetId and kept apart from the row's own Id.
 */
using System;

namespace LS.Models.Intune
{
    /// <summary>A device that the Intune scan stores as an asset (tblIntuneDevice).</summary>
    public class IntuneDevice
    {
        public int Id;
        public int AssetId;
        public string OsName;
        public string OsVersion;
        public string CodeName;
        public string AndroidSecurityPatchLevel;
        public string Imei;
        public string Meid;
        public string SubscriberCarrier;
        /// <summary>
        /// These sizes and the dates below are null when no value was stored, so check HasValue
        /// before any arithmetic such as free over total.
        /// </summary>
        public long? FreeStorageSpaceInBytes;
        public long? TotalStorageSpaceInBytes;
        public DateTime? EnrolledDateTime;
        public DateTime? LastSyncDateTime;
    }
}

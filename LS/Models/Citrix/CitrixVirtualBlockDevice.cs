/*
 * Holds the stored values of one virtual block device as public fields, plus a list of disk
 * images. The list starts empty, so callers can add to it without a null check.
 */
using System.Collections.Generic;

namespace LS.Models.Citrix
{
    /// <summary>A virtual block device of a XenServer guest (tblCitrixVirtualBlockDevice), with the disk image it holds.</summary>
    public class CitrixVirtualBlockDevice
    {
        /// <summary>
        /// Nullable, so a device can have no disk image id.
        /// </summary>
        public int? VdiId;
        public bool Bootable;
        public bool CurrentlyAttached;
        public string Device;
        public bool Empty;
        public string Mode;
        public string QosAlgorithmParameters;
        public string QosAlgorithmType;
        public string QosSupportedAlgorithms;
        public string RuntimeProperties;
        public string StatusCode;
        public string StatusDetails;
        public bool StorageLock;
        public string Type;
        public bool Unpluggable;
        public string UserDevice;
        public List<CitrixVirtualDiskImage> CitrixVirtualDiskImages = new List<CitrixVirtualDiskImage>();
    }
}

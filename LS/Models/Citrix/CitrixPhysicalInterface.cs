/*
 * Holds the scanned values of one network interface of a XenServer host as plain public fields,
 * with no logic of its own.
 */
using System;

namespace LS.Models.Citrix
{
    /// <summary>A network interface of a XenServer host (tblCitrixPhysicalInterface).</summary>
    public class CitrixPhysicalInterface
    {
        public string DeviceName;
        public string Mac;
        public int Mtu;
        public string Speed;
        public string Ip;
        public string Dns;
        public string Gateway;
        public string Netmask;
        public string Vendor;
        /// <summary>
        /// Nullable, so an interface can have no update time.
        /// </summary>
        public DateTime? LastUpdated;
        public bool CurrentlyAttached;
        public bool DisallowUnplug;
    }
}

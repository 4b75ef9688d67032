using System.Management;

namespace PrineMex.Domain.Wmi
{
    public partial class AssetWmiInfo
    {
        /// <summary>The asset's root\cimv2 scope that the scanners query.</summary>
        public ManagementScope OmsWMI { get; set; }
    }
}

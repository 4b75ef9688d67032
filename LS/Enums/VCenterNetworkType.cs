using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>The kind of an ESXi host's network adapter (tblVmwareNetwork.NetworkType).</summary>
    public enum VCenterNetworkType
    {
        [Description("Physical")]
        Physical = 1,
        [Description("Virtual")]
        Virtual = 2,
        [Description("VMkernel")]
        VmKernel = 3
    }

    public static class vCenterNetworkTypeMethods
    {
        /// <summary>The image of the section of a kind of adapters.</summary>
        public static string GetHeadIcon(VCenterNetworkType type)
        {
            return type == VCenterNetworkType.Physical ? "network.png" : "virtual.png";
        }

        /// <summary>The image of an adapter's row.</summary>
        public static string GetIcon(VCenterNetworkType type)
        {
            return type == VCenterNetworkType.Physical ? "hardware.gif" : "virtualnic.png";
        }
    }
}

using System.Management;

namespace PrineMex.Domain.Wmi
{
    /// <summary>
    /// The WMI connection settings of one asset.
    /// </summary>
    public partial class AssetWmiInfo
    {
        public ConnectionOptions Options { get; set; } = new ConnectionOptions();
    }
}

using System.Management;

namespace PrineMex.Domain.Wmi
{
    public partial class AssetWmiInfo
    {
        /// <summary>The registry of the scanned machine (StdRegProv in root\default).</summary>
        public ManagementObject Objregistry { get; set; }

        /// <summary>The in-parameters of StdRegProv's methods, set per call by the registry scan.</summary>
        public ManagementBaseObject MboParamsString { get; set; }
        public ManagementBaseObject MboParamsExpanded { get; set; }
        public ManagementBaseObject MboParamsMulti { get; set; }
        public ManagementBaseObject MboParamsDword { get; set; }
        public ManagementBaseObject MboParamsQword { get; set; }
        public ManagementBaseObject MboParamsEnumKey { get; set; }
        public ManagementBaseObject MboParamsEnumValues { get; set; }

        /// <summary>
        /// Opens the registry of the machine whose root\cimv2 is connected (OmsWMI).
        /// </summary>
        public void OpenRegistry()
        {
            var registry = new ManagementClass(new ManagementScope(@"\\" + OmsWMI.Path.Server + @"\root\default", Options), new ManagementPath("StdRegProv"), null);
            Objregistry = registry;
            MboParamsString = registry.GetMethodParameters("GetStringValue");
            MboParamsExpanded = registry.GetMethodParameters("GetExpandedStringValue");
            MboParamsMulti = registry.GetMethodParameters("GetMultiStringValue");
            MboParamsDword = registry.GetMethodParameters("GetDWORDValue");
            MboParamsQword = registry.GetMethodParameters("GetQWORDValue");
            MboParamsEnumKey = registry.GetMethodParameters("EnumKey");
            MboParamsEnumValues = registry.GetMethodParameters("EnumValues");
        }
    }
}

namespace LS.Models.Azure
{
    /// <summary>The Azure overview widget's settings: the levels shown (all at first), the tree expanded at first, the height (0: auto).</summary>
    public class AzureWidgetSettings
    {
        public bool ShowSubscription = true;
        public bool ShowResourceGroup = true;
        public bool ShowVirtualMachine = true;
        public bool ShowNetworkInterface = true;
        public bool ShowVirtualMachineDisk = true;
        public bool ShowExtension = true;
        public bool ShowNetwork = true;
        public bool ShowSubnet = true;
        public bool ShowResourceGroupDisk = true;
        public bool ShowSecurityGroup = true;
        public bool ShowSecurityRule = true;
        public bool DefaultExpanded = true;
        public int Height;
    }
}

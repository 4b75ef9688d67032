namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// An asset's type (tsysAssetTypes.AssetType).
    /// </summary>
    public enum AssetTypes
    {
        /// <summary>No type recognised: scanned as a Windows computer.</summary>
        Undefined = -1,
        /// <summary>A Windows computer, queued for the WMI scan.</summary>
        Windows = -1,
        Unknown = 0,
        /// <summary>Not typed yet during an IP scan.</summary>
        Blank = 0,
        Network = 1,
        Linux = 2,
        Mac = 3,
        Unix = 4,
        Nas = 5,
        WebServer = 6,
        FtpServer = 7,
        SmtpServer = 8,
        IPPhone = 9,
        IpadIphone = 10,
        NetworkDevice = 12,
        VCenter = 13,
        XenServer = 14,
        CitrixPool = 15,
        Printer = 16,
        Chromecast = 17,
        CHROMECAST = 17,
        /// <summary>A cast device made by Google.</summary>
        GOOGLECAST = 24,
        Router = 20,
        Switch = 21,
        VoipPhone = 22,
        DssLoadBalancer = 23,
        /// <summary>A Linux or Unix host (an appliance).</summary>
        ApplianceHost = 11,
        /// <summary>
        /// The type of the VMware assets that the version 161 upgrade moves onto the host records.
        /// </summary>
        VMWareHost = 18,
        /// <summary>A VMware ESXi host, as the IP scan names it.</summary>
        Esxi = 18,
        VMwareEsx = 18,
        VMWareGuest = 19,
        /// <summary>A Chromebook or other ChromeOS device.</summary>
        ChromeOS = 84,
        /// <summary>A device that recognition knows only as a generic one, untyped like Unknown.</summary>
        Generic = 0,
        /// <summary>A monitor, whose warranty can be looked up.</summary>
        Monitor = 26,
        /// <summary>The types that the database cleanup tells apart: a web site, computers by their chassis, and the cloud's containers (an AWS one is the web console's AWS EC2 environment).</summary>
        Web = 27,
        Desktop = 28,
        Server = 29,
        Laptop = 30,
        AzureResourceGroup = 31,
        AWSContainer = 76,
        /// <summary>A guest machine of a Hyper-V host (the type that the asset type exclusions name 92).</summary>
        VIRTUALMACHINE = 92,
        /// <summary>The device types that AssetClassifier tells from a device's web page or SNMP strings.</summary>
        ServerGeneral = 32,
        Handheld = 33,
        DiskDrive = 34,
        RemovableMediaDevice = 35,
        IPSpecialDevice = 36,
        AVIPControlDevice = 37
    }
}

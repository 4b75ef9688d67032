namespace LS.Enums
{
    /// <summary>The asset types the code names (tblAssets.Assettype, tsysAssetTypes.AssetType).</summary>
    public enum AssetType
    {
        Windows = -1,
        Workstation = -1,
        Unknown = 0,
        Linux = 2,
        Macintosh = 3,
        AppleMacs = 3,
        UNIX = 4,
        SNMPDevice = 12,
        VMWareCenter = 13,
        XenServer = 14,
        XenPool = 15,
        Printer = 16,
        VMWareHost = 18,
        Network_Router = 20,
        ChromeOS = 25,
        AwsEc2Environment = 45,
        Location = 66,
        AndroidsAndTablets = 83,
        Android = 83,
        Ipads = 84,
        IPad = 84,
        Iphones = 85,
        IPhone = 85,
        IPod = 86,
        WindowsCellphones = 87,
        WindowsPhone = 87,
        Cellphones = 88,
        CellPhone = 88,
        Computer = 89,
        WifiDevice = 90,
        XenHost = 91,
        Network_Firewall = 92,
        LS_AccessPoint = 93,
        ChromeVR = 94,
        OtBusConfig = 296,
        OperationalTechnology = 210
    }
}

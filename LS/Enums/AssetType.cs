namespace LS.Enums
{
    /// <summary>The asset types the code names (tblAssets.Assettype, tsysAssetTypes.AssetType).</summary>
    public enum AssetType
    {
        Windows = -1,
        Asset_Windows = -1,
        Workstation = -1,
        Unknown = 0,
        Linux = 2,
        Asset_Linux = 2,
        Macintosh = 3,
        Asset_Mac = 3,
        AppleMacs = 3,
        UNIX = 4,
        SNMPDevice = 12,
        VMWareCenter = 13,
        XenServer = 14,
        XenPool = 15,
        Printer = 16,
        VMWareHost = 18,
        Network_Router = 20,
        ChromeOS = 84,
        // an AWS VPC (tblAWSContainer): asset.aspx loads the AWS summary for 76, 77 and 78, which reads the VPC for this one
        AwsEc2Environment = 76,
        CloudAwsEc2vpc = 76,
        CloudAzureRg = 31,
        Location = 66,
        AndroidsAndTablets = 200,
        Android = 200,
        Ipads = 201,
        IPad = 201,
        Iphones = 202,
        IPhone = 202,
        IPod = 203,
        WindowsCellphones = 204,
        WindowsPhone = 204,
        Cellphones = 205,
        CellPhone = 205,
        Computer = 206,
        WifiDevice = 207,
        XenHost = 208,
        Network_Firewall = 209,
        LS_AccessPoint = 210,
        ChromeVR = 211,
        OtBusConfig = 296,
        OperationalTechnology = 210
    }
}

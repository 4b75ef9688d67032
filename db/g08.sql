-- The asset detail pages (G08): the tables their pages read and write (T-SQL).
-- Performance counters as the scanning service stores them: one row per asset, metric (LS.Enums.PerformanceMetricType),
-- counter instance (a disk, an adapter; empty for one value) and scan.
CREATE TABLE tblPerformanceCountersScan (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    Metric bigint NOT NULL,
    Identifier nvarchar(250) NOT NULL DEFAULT '',
    Value float NOT NULL,
    ScanDateTime datetime NOT NULL
)
GO
-- The hours each performance chart shows (PerformanceActions.aspx?action=SetChartInterval).
CREATE TABLE tsysPerformanceChartSettings (
    Metric bigint NOT NULL PRIMARY KEY,
    ChartInterval int NOT NULL
)
GO
-- The keyboards of an asset (Win32_Keyboard) with their layout identifier, and the names of the Windows layouts.
CREATE TABLE tblKeyboard (
    KeyboardID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Layout nvarchar(50) NULL,
    NumberOfFunctionKeys int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tsysKeyboardLayouts (
    Identifier nvarchar(50) NOT NULL PRIMARY KEY,
    DisplayName nvarchar(150) NOT NULL,
    Variant nvarchar(150) NOT NULL,
    FileName nvarchar(50) NOT NULL
)
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000409', 'US', 'English (United States)', 'kbdus')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00020409', 'United States-International', 'English (United States)', 'kbdusx')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000809', 'United Kingdom', 'English (United Kingdom)', 'kbduk')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000407', 'German', 'German (Germany)', 'kbdgr')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('0000040C', 'French', 'French (France)', 'kbdfr')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000813', 'Belgian (Period)', 'Dutch (Belgium)', 'kbdbe')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000413', 'Dutch', 'Dutch (Netherlands)', 'kbdne')
GO
-- The partitions of a Mac as its "df" lists them (SSH scan).
CREATE TABLE tblMacPartitions (
    MacPartitionID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Filesystem nvarchar(300) NULL,
    Size nvarchar(50) NULL,
    Used nvarchar(50) NULL,
    Available nvarchar(50) NULL,
    Percentage nvarchar(10) NULL,
    MountedOn nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- The IIS application pools and sites of a Windows asset.
CREATE TABLE tblIISAppPool (
    AppPoolID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(300) NOT NULL,
    State nvarchar(50) NULL,
    ManagedRuntimeVersion nvarchar(50) NULL,
    ManagedPipelineMode nvarchar(50) NULL,
    IdentityType nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblIISSite (
    SiteID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(300) NOT NULL,
    IISSiteId int NULL,
    State nvarchar(50) NULL,
    Bindings nvarchar(1000) NULL,
    PhysicalPath nvarchar(500) NULL,
    AppPool nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- A Hyper-V host's guests as WMI's Msvm_ComputerSystem gives them (EnabledState 2 running, 3 off; HealthState 5 OK).
ALTER TABLE tblHyperVGuest ADD EnabledState int NULL
GO
ALTER TABLE tblHyperVGuest ADD HealthState int NULL
GO
ALTER TABLE tblHyperVGuest ADD Memory int NULL
GO
-- When the host's scan last wrote a guest's row (HypervScanning.UpdateAsset reads the column).
ALTER TABLE tblHyperVGuest ADD Lastchanged datetime NULL
GO
-- The last time another asset's scan gathered data of an asset (a Hyper-V host's scan of its guests).
CREATE TABLE tblIndirectScan (
    AssetId int NOT NULL,
    ScannedById int NOT NULL,
    LastChanged datetime NOT NULL
)
GO
-- The monitor model (tblExtendedDisplayUni) an asset is.
ALTER TABLE tblAssetCustom ADD ExtendedDisplayUniId int NULL
GO
CREATE TABLE tblExtendedDisplayUni (
    ExtendedDisplayUniId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SizeInInch float NULL, MaxResolution nvarchar(50) NULL, AspectRatio nvarchar(20) NULL, ResponseTimeInMs float NULL,
    HDType nvarchar(50) NULL, DisplayTech nvarchar(50) NULL, RefreshRate float NULL, Panel nvarchar(50) NULL,
    HeightInCm float NULL, WidthInCm float NULL, DiagonalInCm float NULL,
    HasSpeakers bit NULL, HasCamera bit NULL, HasUsbHub bit NULL,
    UsbUpstream nvarchar(50) NULL, NrOfUsbUpstream int NULL, UsbTypeADownstream int NULL, NrOfVga int NULL, NrOfDvi int NULL,
    NrOfHdmi int NULL, HdmiVersion nvarchar(20) NULL, NumberOfDisplayPorts int NULL, DisplayPortVersion nvarchar(20) NULL, SdrPer1000u float NULL,
    EnergyClass nvarchar(10) NULL, AverageWattUsage float NULL, StandByWattUsage float NULL, MaxWattUsage float NULL,
    WattUsageWhenOff float NULL, WattPowerSave float NULL, AcVoltage nvarchar(50) NULL, AcFreqInHz nvarchar(50) NULL, CurrentInA float NULL
)
GO
-- The AWS scan's VPCs and instances (each an asset) with their details.
CREATE TABLE tblAWSContainer (
    AWSContainerId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    VpcId nvarchar(100) NOT NULL,
    State nvarchar(50) NULL,
    IsDefault bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblAWSInstance (
    AWSInstanceId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    AWSContainerId int NOT NULL,
    InstanceId nvarchar(100) NOT NULL,
    State nvarchar(50) NULL, InstanceType nvarchar(50) NULL, AWSAmiId int NULL, Platform nvarchar(50) NULL, Architecture nvarchar(50) NULL,
    Kernel nvarchar(100) NULL, CoreCount int NULL, ThreadsPerCore int NULL, CpuCredits nvarchar(50) NULL, Environment nvarchar(100) NULL,
    Hypervisor nvarchar(50) NULL, InstanceProfileArn nvarchar(300) NULL, InstanceProfileId nvarchar(100) NULL, KeyPairName nvarchar(150) NULL,
    PublicDnsName nvarchar(300) NULL, PublicIpAddress nvarchar(50) NULL, RootDeviceName nvarchar(100) NULL, RootDeviceType nvarchar(50) NULL,
    VirtualizationType nvarchar(50) NULL, GroupName nvarchar(150) NULL, LifeCycle nvarchar(50) NULL, Region nvarchar(50) NULL,
    AvailabilityZone nvarchar(50) NULL, AWSSubnetId int NULL, AWSHostId int NULL
)
GO
CREATE TABLE tblAWSAmi (
    AWSAmiId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ImageId nvarchar(100) NOT NULL
)
GO
CREATE TABLE tblAWSSubnet (
    AWSSubnetId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SubnetId nvarchar(100) NOT NULL
)
GO
CREATE TABLE tblAWSHost (
    AWSHostId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HostId nvarchar(100) NOT NULL
)
GO
CREATE TABLE tblAWSElasticGpu (
    AWSInstanceId int NOT NULL,
    ElasticGpuId nvarchar(100) NOT NULL,
    Type nvarchar(50) NULL,
    State nvarchar(50) NULL
)
GO
CREATE TABLE tblAWSProductCode (
    AWSInstanceId int NOT NULL,
    ProductCodeId nvarchar(100) NOT NULL,
    ProductCodeType nvarchar(50) NULL
)
GO
-- The Azure scan's resource groups and virtual machines (each an asset), their subnets and networks; tags as JSON.
CREATE TABLE tblAzureResourceGroup (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    SubscriptionId nvarchar(100) NULL,
    Region nvarchar(50) NULL,
    Tags nvarchar(max) NULL
)
GO
ALTER TABLE tblAzureVirtualMachine ADD AzureResourceGroupId int NULL
GO
ALTER TABLE tblAzureVirtualMachine ADD SubnetId int NULL
GO
ALTER TABLE tblAzureVirtualMachine ADD Size nvarchar(50) NULL
GO
ALTER TABLE tblAzureVirtualMachine ADD MaxDataDiskCount int NULL
GO
ALTER TABLE tblAzureVirtualMachine ADD ResourceDiskSizeInMb int NULL
GO
ALTER TABLE tblAzureVirtualMachine ADD Region nvarchar(50) NULL
GO
ALTER TABLE tblAzureVirtualMachine ADD Tags nvarchar(max) NULL
GO
CREATE TABLE tblAzureVirtualNetwork (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(150) NOT NULL
)
GO
CREATE TABLE tblAzureSubnet (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    NetworkId int NOT NULL,
    AddressPrefix nvarchar(50) NULL
)
GO
-- The Intune and Workspace One UEM devices' OS and identity.
ALTER TABLE tblIntuneDevice ADD OsName nvarchar(100) NULL
GO
ALTER TABLE tblIntuneDevice ADD OsVersion nvarchar(100) NULL
GO
ALTER TABLE tblIntuneDevice ADD CodeName nvarchar(100) NULL
GO
ALTER TABLE tblIntuneDevice ADD AndroidSecurityPatchLevel nvarchar(50) NULL
GO
ALTER TABLE tblIntuneDevice ADD Imei nvarchar(50) NULL
GO
ALTER TABLE tblIntuneDevice ADD Meid nvarchar(50) NULL
GO
ALTER TABLE tblIntuneDevice ADD SubscriberCarrier nvarchar(100) NULL
GO
ALTER TABLE tblIntuneDevice ADD FreeStorageSpaceInBytes bigint NULL
GO
ALTER TABLE tblIntuneDevice ADD TotalStorageSpaceInBytes bigint NULL
GO
ALTER TABLE tblIntuneDevice ADD EnrolledDateTime datetime NULL
GO
ALTER TABLE tblIntuneDevice ADD LastSyncDateTime datetime NULL
GO
ALTER TABLE tblAirWatchDevice ADD OsName nvarchar(100) NULL
GO
ALTER TABLE tblAirWatchDevice ADD OsVersion nvarchar(100) NULL
GO
ALTER TABLE tblAirWatchDevice ADD CodeName nvarchar(100) NULL
GO
ALTER TABLE tblAirWatchDevice ADD Imei nvarchar(50) NULL
GO
ALTER TABLE tblAirWatchDevice ADD LastEnrolledOn datetime NULL
GO
-- Relations: when an asset relation starts and ends, and the relations of assets with users (a domain, local or Azure
-- AD user, the users of a directory group or of an OU).
ALTER TABLE tblAssetRelations ADD StartDate datetime NULL
GO
ALTER TABLE tblAssetRelations ADD EndDate datetime NULL
GO
CREATE TABLE tblAssetUserRelations (
    RelationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Username nvarchar(300) NULL,
    Userdomain nvarchar(300) NULL,
    Upn nvarchar(300) NULL,
    AdObjectID int NULL,
    OU nvarchar(500) NULL,
    IsLocalUser bit NOT NULL DEFAULT 0,
    Type int NOT NULL,
    Comments nvarchar(max) NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- Network interfaces: the SNMP interface type names, and the adapters that a Linux (SSH) and a Mac scan find.
CREATE TABLE tblSNMPIfTypes (
    IfType int NOT NULL PRIMARY KEY,
    IfTypename nvarchar(150) NOT NULL
)
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (1, 'other')
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (6, 'ethernetCsmacd')
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (24, 'softwareLoopback')
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (53, 'propVirtual')
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (71, 'ieee80211')
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (131, 'tunnel')
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (135, 'l2vlan')
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (136, 'l3ipvlan')
GO
INSERT INTO tblSNMPIfTypes (IfType, IfTypename) VALUES (161, 'ieee8023adLag')
GO
CREATE TABLE tblLinuxNetworkDetection (
    AssetID int NOT NULL,
    Name nvarchar(150) NULL,
    Ipv4 nvarchar(100) NULL,
    Ipv6 nvarchar(300) NULL,
    Subnetmask nvarchar(100) NULL,
    Mac nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblMacNetwork (
    AssetID int NOT NULL,
    Name nvarchar(150) NULL,
    Ipv4 nvarchar(100) NULL,
    Ipv4Mask nvarchar(100) NULL,
    Mac nvarchar(50) NULL,
    Gateway nvarchar(100) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- The volumes of a Linux or Unix asset as its "df" lists them (sizes in KB).
CREATE TABLE tblLinuxHardDisks (
    AssetID int NOT NULL,
    Filesystem nvarchar(300) NULL,
    Size nvarchar(50) NULL,
    Used nvarchar(50) NULL,
    Available nvarchar(50) NULL,
    Percentage nvarchar(10) NULL,
    MountedOn nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- SCCM: an SCCM server's sites, and what SCCM holds of a client (the asset, its OS and hardware, adapters and software).
CREATE TABLE tblSccmSite (
    SccmSiteId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SccmServerId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    Code nvarchar(10) NULL,
    Version nvarchar(50) NULL,
    BuildNumber int NULL,
    Status nvarchar(50) NULL
)
GO
ALTER TABLE tblSccmAsset ADD ResourceId int NULL
GO
ALTER TABLE tblSccmAsset ADD SccmSiteId int NULL
GO
ALTER TABLE tblSccmAsset ADD Name nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD FullDomainName nvarchar(300) NULL
GO
ALTER TABLE tblSccmAsset ADD ResourceDomainORWorkgroup nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD IpAddress nvarchar(300) NULL
GO
ALTER TABLE tblSccmAsset ADD OsName nvarchar(300) NULL
GO
ALTER TABLE tblSccmAsset ADD OsCaption nvarchar(300) NULL
GO
ALTER TABLE tblSccmAsset ADD OsVersion nvarchar(50) NULL
GO
ALTER TABLE tblSccmAsset ADD OsManufacturer nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD OsSerialNumber nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD OperatingSystemNameandVersion nvarchar(300) NULL
GO
ALTER TABLE tblSccmAsset ADD CsdVersion nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD PcManufacturer nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD PcModel nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD BiosSerialNumber nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD CpuManufacturer nvarchar(150) NULL
GO
ALTER TABLE tblSccmAsset ADD NumberOfProcessors int NULL
GO
ALTER TABLE tblSccmAsset ADD NumberOfCores int NULL
GO
ALTER TABLE tblSccmAsset ADD NormSpeed int NULL
GO
ALTER TABLE tblSccmAsset ADD TotalPhysicalMemory bigint NULL
GO
CREATE TABLE tblSccmNetworkAdapter (
    SccmAssetId int NOT NULL,
    [Index] int NOT NULL,
    ServiceName nvarchar(150) NULL,
    IpAddress nvarchar(300) NULL,
    IpSubnet nvarchar(300) NULL,
    MacAddress nvarchar(50) NULL
)
GO
CREATE TABLE tblSccmSoftware (
    SccmAssetId int NOT NULL,
    DisplayName nvarchar(300) NOT NULL,
    Publisher nvarchar(300) NULL,
    Version nvarchar(100) NULL,
    InstallDate datetime NULL,
    Is64Bit bit NOT NULL DEFAULT 0
)
GO
-- Intune: the applications of a device and the results of the actions sent to it.
CREATE TABLE tblIntuneApplication (
    IntuneDeviceId int NOT NULL,
    DisplayName nvarchar(300) NOT NULL,
    Version nvarchar(100) NULL,
    SizeInByte bigint NULL
)
GO
CREATE TABLE tblIntuneDeviceActionResult (
    IntuneDeviceId int NOT NULL,
    ActionName nvarchar(150) NOT NULL,
    ActionState nvarchar(50) NULL,
    StartDateTime datetime NULL,
    LastUpdatedDateTime datetime NULL
)
GO
-- The software that a Linux asset's scan finds, by kind (1 package, 2 snap, 3 flatpak, 4 not bundled).
CREATE TABLE tblLinuxSoftware (
    LinuxSoftwareID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    softID int NOT NULL,
    Version nvarchar(300) NULL,
    Type int NOT NULL DEFAULT 1,
    Description nvarchar(1000) NULL,
    Size bigint NULL,
    Architecture nvarchar(50) NULL,
    ApplicationId nvarchar(300) NULL,
    Path nvarchar(1000) NULL,
    Installdate nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- The applications of a Workspace One UEM device.
CREATE TABLE tblAirWatchApplication (
    AirWatchDeviceId int NOT NULL,
    Name nvarchar(300) NOT NULL,
    ApplicationIdentifier nvarchar(300) NULL,
    Version nvarchar(100) NULL,
    BuildVersion nvarchar(100) NULL,
    Type nvarchar(50) NULL,
    Status nvarchar(50) NULL,
    Size bigint NULL,
    IsManaged bit NOT NULL DEFAULT 0
)
GO
ALTER TABLE tblAirWatchDevice ADD AirWatchOrganizationGroupId int NULL
GO
-- OT (operational technology): the modules (tblOTModule, by Guid), the buses of main modules and of modules, how the main
-- modules were scanned, and the modules' extended information.
ALTER TABLE tblOTModule ADD BusConfigId uniqueidentifier NULL
GO
ALTER TABLE tblOTModule ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblOTModule ADD ComponentType int NULL
GO
ALTER TABLE tblOTModule ADD Route nvarchar(300) NULL
GO
ALTER TABLE tblOTModule ADD PositionInBusConfig int NULL
GO
ALTER TABLE tblOTModule ADD SerialNumber nvarchar(150) NULL
GO
ALTER TABLE tblOTModule ADD Model nvarchar(150) NULL
GO
ALTER TABLE tblOTModule ADD PartNumber nvarchar(150) NULL
GO
ALTER TABLE tblOTModule ADD Manufacturer nvarchar(150) NULL
GO
ALTER TABLE tblOTModule ADD Mac nvarchar(50) NULL
GO
ALTER TABLE tblOTModule ADD Firmware nvarchar(100) NULL
GO
ALTER TABLE tblOTModule ADD Width int NULL
GO
CREATE TABLE tblOTMainModule (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Route nvarchar(300) NULL
)
GO
CREATE TABLE tblOTBusConfig (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    MainModuleId uniqueidentifier NULL,
    ModuleId uniqueidentifier NULL,
    [Index] int NOT NULL DEFAULT 0,
    Name nvarchar(150) NULL,
    MaxSize int NOT NULL DEFAULT 0,
    [Type] int NOT NULL DEFAULT 0,
    ModuleStartIndex int NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblOTScannedBy (
    MainModuleId uniqueidentifier NOT NULL,
    ProtocolName nvarchar(100) NULL,
    Port nvarchar(50) NULL,
    ScanTargetName nvarchar(300) NULL,
    SensorName nvarchar(300) NULL,
    LastTried datetime NULL,
    LastScan datetime NULL
)
GO
CREATE TABLE tblOTModuleExtendedInformation (
    ModuleId uniqueidentifier NOT NULL,
    [Key] nvarchar(150) NOT NULL,
    [Value] nvarchar(1000) NULL
)
GO
CREATE TABLE tblOTMainModuleExtendedInformation (
    MainModuleId uniqueidentifier NOT NULL,
    [Key] nvarchar(150) NOT NULL,
    [Value] nvarchar(1000) NULL
)
GO

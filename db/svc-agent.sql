-- svc-agent: the sections of the agents' and LsPush's scans (PushScanning2) and what the import keeps.
-- Each section table holds an asset's rows (AssetID) with a column per field the scan reports of it;
-- fields without a column are not kept. Lastchanged is set by the database on insert.
CREATE TABLE tblfeature (
    FeatureID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    featUniId int NOT NULL DEFAULT 0,
    InstallState int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblSerialnumber (
    SerialnumberID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Product nvarchar(300) NULL,
    ProductID nvarchar(300) NULL,
    Productkey nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblMonitor (
    MonitorID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    MonitorModel nvarchar(150) NULL,
    SerialNumber nvarchar(150) NULL,
    MonitorManufacturer nvarchar(150) NULL,
    PNPDeviceID nvarchar(300) NULL,
    ManufacturedDate datetime NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblIEActiveX (
    IEActiveXID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblIEExtensions (
    IEExtensionsID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblIEBARS (
    IEBARSID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblIEBHO (
    IEBHOID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblProcesses (
    ProcessesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPhysicalMemory (
    PhysicalMemoryID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    DeviceLocator nvarchar(150) NULL,
    BankLabel nvarchar(150) NULL,
    Capacity decimal(18, 0) NULL,
    Speed int NULL,
    MemoryType int NULL,
    FormFactor int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPhysicalMemoryARRAY (
    PhysicalMemoryARRAYID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblSERVICES (
    ServiceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    ServiceuniqueID int NOT NULL DEFAULT 0,
    Started bit NULL,
    StartID int NULL,
    StateID int NULL,
    AcceptPause bit NULL,
    AcceptStop bit NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblDesktopMonitor (
    DesktopMonitorID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblDESKTOP (
    DESKTOPID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblBATTERY (
    BATTERYID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblComputerSystemProduct (
    CompSysProdID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    IdentifyingNumber nvarchar(150) NULL,
    Name nvarchar(150) NULL,
    UUID nvarchar(100) NULL,
    Vendor nvarchar(150) NULL,
    Version nvarchar(150) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblBIOS (
    BiosID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Manufacturer nvarchar(150) NULL,
    SMBIOSBIOSVersion nvarchar(150) NULL,
    Version nvarchar(150) NULL,
    ReleaseDate datetime NULL,
    SerialNumber nvarchar(150) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblBootConfiguration (
    BootConfigurationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    BootConfigurationuniid int NOT NULL DEFAULT 0,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblBUS (
    BUSID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblNETWORKAdapter (
    NetworkAdapterID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(300) NULL,
    MACAddress nvarchar(100) NULL,
    Speed decimal(18, 0) NULL,
    NetConnectionID nvarchar(150) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblGROUPS (
    GroupsID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    GroupID int NOT NULL DEFAULT 0,
    Caption nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblUSERS (
    UserID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(150) NULL,
    FullName nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    SID nvarchar(150) NULL,
    Disabled bit NULL,
    Lockout bit NULL,
    PasswordRequired bit NULL,
    BuildInAdmin bit NOT NULL DEFAULT 0,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblFLOPPY (
    FLOPPYID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblSHARES (
    ShareID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    ShareUniqueID int NOT NULL DEFAULT 0,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblAUTORUN (
    AutorunID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    LocationID int NOT NULL DEFAULT 0,
    AutorunUNI int NOT NULL DEFAULT 0,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPRINTERS (
    PRINTERSID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblUSBCONTROLLER (
    USBCONTROLLERID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblTapeDrive (
    TapeDriveID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblSERIALPORT (
    SERIALPORTID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblScsicontroller (
    ScsicontrollerID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblQuickFixEngineering (
    QuickFixID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    QFEID int NOT NULL DEFAULT 0,
    InstalledByID int NOT NULL DEFAULT 0,
    InstalledOn nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPOTSMODEM (
    POTSMODEMID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPROCESSOR (
    ProcessorID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(300) NULL,
    Manufacturer nvarchar(150) NULL,
    NumberOfCores int NULL,
    NumberOfLogicalProcessors int NULL,
    MaxClockSpeed int NULL,
    SocketDesignation nvarchar(150) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPORTCONNECTOR (
    PORTCONNECTORID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPORTABLEBATTERY (
    PORTABLEBATTERYID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPointingDevice (
    PointingDeviceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPCMCIAController (
    PCMCIAControllerID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPARALLELPORT (
    PARALLELPORTID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblPAGEFILE (
    PAGEFILEID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblOSRecoveryConfiguration (
    OSRecoveryConfigurationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblONBOARDDEVICE (
    ONBOARDDEVICEID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblNETWORKCLIENT (
    NETWORKCLIENTID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblINFRAREDDevice (
    INFRAREDDeviceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblIDECONTROLLER (
    IDECONTROLLERID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblDisplayControllerConfiguration (
    DisplayControllerConfigurationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblDisplayConfiguration (
    DisplayConfigurationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblDISKPARTITION (
    DISKPARTITIONID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblUSERSINGROUP (
    USERSINGROUPID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblmappeddrives (
    mappeddrivesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblWinSAT (
    WinSATID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    CPUScore decimal(4, 1) NULL,
    D3DScore decimal(4, 1) NULL,
    DiskScore decimal(4, 1) NULL,
    GraphicsScore decimal(4, 1) NULL,
    MemoryScore decimal(4, 1) NULL,
    WinSPRLevel decimal(4, 1) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblUptime (
    UptimeID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    EventTime datetime NULL,
    EventType int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblSharePermissions (
    SharePermissionID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    ShareID int NULL,
    Name nvarchar(300) NULL,
    Trustee nvarchar(300) NULL,
    AccessMask int NULL,
    AceType int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblEncryptableVolume (
    EncryptableVolumeID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    DriveLetter nvarchar(20) NULL,
    ProtectionStatus int NULL,
    EncryptionMethod int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblAntivirus (
    AntivirusID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    DisplayName nvarchar(300) NULL,
    InstanceGuid nvarchar(100) NULL,
    ProductState nvarchar(50) NULL,
    onAccessScanningEnabled bit NULL,
    productUpToDate bit NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblHyperVGuestNetwork (
    HyperVGuestNetworkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HyperVGuestID int NOT NULL,
    MacAddress nvarchar(100) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblTpm (
    TpmID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblUSBDevices (
    USBDevicesID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblfileversions (
    FileVersionID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    FilePathfull nvarchar(1000) NULL,
    FileVersion nvarchar(150) NULL,
    CompanyName nvarchar(300) NULL,
    Filesize bigint NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblregistry (
    RegistryID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Regkey nvarchar(1000) NULL,
    Valuename nvarchar(300) NULL,
    Value nvarchar(4000) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblvolume (
    volumeID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblFirewallRule (
    FirewallRuleTableID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    FirewallRuleId nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Direction nvarchar(50) NULL,
    Action nvarchar(50) NULL,
    Enabled nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblEnvironment (
    EnvironmentID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(300) NULL,
    UserName nvarchar(300) NULL,
    VariableValue nvarchar(1000) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- The rows that section rows point at, each kept once (by name or by the SHA-1 of its text).
CREATE TABLE tblFeatureUni (
    featuniid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    featureName nvarchar(300) NOT NULL,
    featureCaption nvarchar(150) NULL
)
GO
CREATE TABLE tblServicesUni (
    ServiceuniqueID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Pathname nvarchar(1000) NULL,
    Startname nvarchar(300) NULL,
    hash nvarchar(100) NOT NULL
)
GO
CREATE TABLE tblBootConfigurationUni (
    BootConfigurationuniid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    BootDirectory nvarchar(300) NULL,
    Caption nvarchar(300) NULL,
    ConfigurationPath nvarchar(300) NULL,
    ScratchDirectory nvarchar(300) NULL,
    TempDirectory nvarchar(300) NULL,
    hash nvarchar(100) NOT NULL
)
GO
CREATE TABLE tblGroupuni (
    GroupID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(300) NULL,
    SID nvarchar(150) NULL
)
GO
CREATE TABLE tblSharesUni (
    ShareUniqueID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Caption nvarchar(300) NULL,
    Name nvarchar(300) NULL,
    Path nvarchar(1000) NULL,
    Type nvarchar(50) NULL,
    hash nvarchar(100) NOT NULL
)
GO
CREATE TABLE tblautorunloc (
    LocationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Location nvarchar(1000) NULL
)
GO
CREATE TABLE tblautorununi (
    AutorunUNI int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Caption nvarchar(300) NULL,
    Command nvarchar(1000) NULL
)
GO
CREATE TABLE tblQuickFixEngineeringInstalledBy (
    installedbyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    installedby nvarchar(300) NULL
)
GO
CREATE TABLE tblQuickFixEngineeringUni (
    QFEID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Description nvarchar(300) NULL,
    FixComments nvarchar(300) NULL,
    HotFixID nvarchar(100) NULL,
    ServicePackInEffect nvarchar(100) NULL,
    hash nvarchar(100) NOT NULL
)
GO
CREATE TABLE tblSoftwareUni (
    SoftID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    softwareName nvarchar(300) NOT NULL,
    SoftwarePublisher nvarchar(150) NULL
)
GO
-- The sections saved by their own managers: SQL Server instances, Windows clusters and their
-- nodes' logs, Hyper-V hosts' logs, certificates and drivers.
CREATE TABLE tblSqlServers (
    SqlServerId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(300) NOT NULL,
    Edition nvarchar(150) NULL,
    Version nvarchar(100) NULL,
    SpLevel int NULL,
    ClusterName nvarchar(300) NULL,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblSqlDatabases (
    SqlServerId int NOT NULL,
    Name nvarchar(300) NOT NULL,
    Size decimal(18, 2) NULL
)
GO
CREATE TABLE tblSqlServerServices (
    SqlServerId int NOT NULL,
    Name nvarchar(300) NOT NULL,
    State nvarchar(50) NULL,
    StartMode nvarchar(50) NULL
)
GO
CREATE TABLE tblSqlServerClusterNodes (
    SqlServerId int NOT NULL,
    Name nvarchar(300) NOT NULL
)
GO
CREATE TABLE tblWindowsCluster (
    WindowsClusterId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(300) NOT NULL,
    Domain nvarchar(150) NULL,
    Description nvarchar(300) NULL
)
GO
CREATE TABLE tblWindowsClusterNode (
    WindowsClusterNodeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    WindowsClusterId int NOT NULL,
    AssetId int NULL,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblWindowsClusterLog (
    WindowsClusterLogId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    WindowsClusterNodeScannedId int NOT NULL,
    TimeGenerated datetime NULL,
    EventCode int NULL,
    EventType int NULL,
    SourceName nvarchar(300) NULL,
    EventMessageId int NULL,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblHyperVLog (
    HyperVLogId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HyperVHostScannedId int NOT NULL,
    TimeGenerated datetime NULL,
    EventCode int NULL,
    EventType int NULL,
    SourceName nvarchar(300) NULL,
    EventMessageId int NULL,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblCertificates (
    CertificateID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Thumbprint nvarchar(100) NOT NULL,
    Subject nvarchar(1000) NULL,
    Issuer nvarchar(1000) NULL,
    FriendlyName nvarchar(300) NULL,
    StoreName nvarchar(150) NULL,
    NotBefore datetime NULL,
    NotAfter datetime NULL,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblWindowsDrivers (
    WindowsDriverID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Section nvarchar(50) NOT NULL,
    Name nvarchar(300) NOT NULL,
    Manufacturer nvarchar(300) NULL,
    Version nvarchar(100) NULL,
    DriverDate datetime NULL,
    InfName nvarchar(300) NULL,
    Lastchanged datetime NULL
)
GO
-- The logons of users on assets and the agents known to this installation (the assets and domains
-- that this server must not scan: db/g06.sql).
CREATE TABLE tblCPlogoninfo (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Domain nvarchar(150) NULL,
    Username nvarchar(150) NOT NULL,
    logontime datetime NOT NULL,
    IPAddress nvarchar(100) NULL
)
GO
CREATE TABLE tsysEchoAssets (
    Id nvarchar(36) NOT NULL PRIMARY KEY,
    Version nvarchar(50) NULL,
    AssetID int NULL,
    LastChanged datetime NULL
)
GO
-- What the scans report of an asset beyond the columns of the other files.
ALTER TABLE tblOperatingsystem ADD OSLanguage int NULL
GO
ALTER TABLE tblOperatingsystem ADD SerialNumber nvarchar(100) NULL
GO
ALTER TABLE tblOperatingsystem ADD Lastchanged datetime NULL
GO
ALTER TABLE tblComputersystem ADD Manufacturer nvarchar(150) NULL
GO
ALTER TABLE tblHyperVGuest ADD InstanceID nvarchar(300) NULL
GO
ALTER TABLE tblScannedCredentials ADD CustomCredential nvarchar(50) NULL
GO

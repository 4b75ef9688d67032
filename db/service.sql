-- Tables of the scanning service's start-up path (088_PrineMex): the installation's config row,
-- the scanning-server rows, the scan queue, scan and service errors, and update stamps.
-- tsysConfig and tsysASServers: db/web.sql
CREATE TABLE tsysLdapConfig (
    LdapConfigID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    Port int NOT NULL DEFAULT 389,
    UseSsl bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysUpdateDates (
    TableName nvarchar(150) NOT NULL PRIMARY KEY,
    UpdateDate datetime NULL
)
GO
INSERT INTO tsysUpdateDates (TableName) VALUES ('tsysASServers')
GO
INSERT INTO tsysUpdateDates (TableName) VALUES ('tsysLdapConfig')
GO
CREATE TABLE tsysCurrentScans (
    ScanID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    target nvarchar(300) NOT NULL,
    scanserver nvarchar(150) NOT NULL,
    priority bit NOT NULL DEFAULT 0,
    scantype int NOT NULL DEFAULT 0,
    IPAddress nvarchar(50) NULL
)
GO
CREATE TABLE tblerrors (
    ErrorID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    CFGname nvarchar(150) NULL,
    Errortext nvarchar(4000) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tsyserrors (
    Errorid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ErrorType int NOT NULL,
    ErrorText nvarchar(4000) NULL,
    Scanserver nvarchar(150) NULL,
    Added datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tsysAssetRadarInterfaces (
    InterfaceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    IpAddress nvarchar(50) NOT NULL,
    SubnetMask nvarchar(50) NOT NULL
)
GO
CREATE TABLE tsysEchoRelayConfig (
    AssetState nvarchar(50) NOT NULL,
    Servername nvarchar(150) NOT NULL
)
GO
CREATE TABLE tsysEchoGroups (
    GroupID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GroupName nvarchar(150) NOT NULL,
    Servername nvarchar(150) NOT NULL,
    IsDefault bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysCleanupConfiguration (
    Servername nvarchar(150) NOT NULL PRIMARY KEY,
    LastCleanup datetime NULL,
    AdUser int NOT NULL DEFAULT 0,
    AdGroup int NOT NULL DEFAULT 0,
    AssetRadar int NOT NULL DEFAULT 0,
    AzureActiveDirectory int NOT NULL DEFAULT 0,
    DeleteAssetRadarLogs int NOT NULL DEFAULT 0,
    DeleteExpiredLaps int NOT NULL DEFAULT 0,
    DeleteOldHistory int NOT NULL DEFAULT 0,
    DeleteSccmAssets int NOT NULL DEFAULT 0,
    DuplicateAdComputers int NOT NULL DEFAULT 0,
    ExtendedDisplays int NOT NULL DEFAULT 0,
    InactivateMachinesDisabledInAd int NOT NULL DEFAULT 0,
    InactivateMachinesNotInAd int NOT NULL DEFAULT 0,
    InactivateUnusedMachines int NOT NULL DEFAULT 0,
    RefreshMachineAdInformation int NOT NULL DEFAULT 0,
    RemoveCheckedEvents int NOT NULL DEFAULT 0,
    RemoveCheckedNotifications int NOT NULL DEFAULT 0,
    RemoveConfigLogs int NOT NULL DEFAULT 0,
    RemoveHyperVLogs int NOT NULL DEFAULT 0,
    RemoveLoginLogs int NOT NULL DEFAULT 0,
    RemoveMachinesDisabledInAd int NOT NULL DEFAULT 0,
    RemoveMachinesNotInAd int NOT NULL DEFAULT 0,
    RemoveMachinesNotSeenForLong int NOT NULL DEFAULT 0,
    RemoveOldAssetChangeLogs int NOT NULL DEFAULT 0,
    RemoveOldCloudReferenceData int NOT NULL DEFAULT 0,
    RemoveOldErrors int NOT NULL DEFAULT 0,
    RemoveOldEventLogs int NOT NULL DEFAULT 0,
    RemoveOldEvents int NOT NULL DEFAULT 0,
    RemoveOldLocalInstallationNotifications int NOT NULL DEFAULT 0,
    RemoveOldNotifications int NOT NULL DEFAULT 0,
    RemoveOldRecognitionData int NOT NULL DEFAULT 0,
    RemoveOldScanHistory int NOT NULL DEFAULT 0,
    RemovePerformanceCounters int NOT NULL DEFAULT 0,
    RemoveRedundantNtLogMessages int NOT NULL DEFAULT 0,
    RemoveUpTimeHistory int NOT NULL DEFAULT 0,
    RemoveUserLogonHistory int NOT NULL DEFAULT 0,
    RemoveWindowsClusterLogs int NOT NULL DEFAULT 0,
    SqlServer int NOT NULL DEFAULT 0,
    UniTableHistory int NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysMuiCache (
    MuiKey nvarchar(450) NOT NULL PRIMARY KEY,
    MuiValue nvarchar(4000) NULL
)
GO
CREATE TABLE tsysDatabaseChanges (
    ChangeName nvarchar(260) NOT NULL PRIMARY KEY,
    Applied datetime NOT NULL DEFAULT GETDATE()
)
GO
-- svc-deploy
CREATE TABLE tsysPackageLogs (
    PackageLogID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    PackageID int NOT NULL,
    TypeID int NOT NULL,
    Servername nvarchar(150) NULL,
    Ipaddress nvarchar(100) NULL,
    Guid nvarchar(100) NULL,
    Version nvarchar(150) NULL,
    Errorcode int NOT NULL,
    Errormessage nvarchar(max) NULL,
    LastStepID int NULL,
    Success bit NOT NULL,
    IsVisible bit NOT NULL,
    PackageScheduleID int NOT NULL,
    Executor nvarchar(150) NULL,
    ScheduleName nvarchar(300) NULL,
    Destination nvarchar(300) NULL,
    RunMode int NOT NULL,
    Added datetime NOT NULL
)
GO
-- svc-upgrade
CREATE TABLE tsysGatedMigrations (
    FeatureToggle nvarchar(250) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE tsysAutoUpdateConfig (
    Type int NOT NULL
)
GO
-- svc-misc
CREATE TABLE tsysAdsischedule (
    ScheduleID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    ScanType int NOT NULL,
    ScanTarget nvarchar(500) NOT NULL,
    NetbiosDomain nvarchar(150) NOT NULL,
    IntervalMinutes int NULL,
    LastScanned datetime NULL,
    ScanNow bit NOT NULL DEFAULT 0,
    ErrorText nvarchar(500) NULL
)
GO
CREATE TABLE tsysDomainControllers (
    DomainControllerID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    DomainNetbios nvarchar(150) NOT NULL,
    DomainControllerDns nvarchar(300) NOT NULL
)
GO
CREATE TABLE tsysupdate (
    ScheduledComputerScanning datetime NULL
)
GO
INSERT INTO tsysupdate (ScheduledComputerScanning) VALUES (NULL)
GO
ALTER TABLE tsysEchoRelayConfig ADD Enabled bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysEchoRelayConfig ADD RequestValidation bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysEchoRelayConfig ADD OverrideAvailable bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysEchoRelayConfig ADD RequestOverride bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysEchoRelayConfig ADD RequestDisable bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysEchoRelayConfig ADD RelayKey uniqueidentifier NULL
GO
ALTER TABLE tsysEchoRelayConfig ADD LastDataSync datetime NULL
GO
CREATE TABLE tsysVMwareWorkspaceOneUemScanningTargets (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IntervalMinutes int NULL,
    LastScanned datetime NULL,
    ScanNow bit NOT NULL DEFAULT 0,
    ErrorText nvarchar(500) NULL
)
GO
CREATE TABLE tsysChromeOsScanningTargets (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IntervalMinutes int NULL,
    LastScanned datetime NULL,
    ScanNow bit NOT NULL DEFAULT 0,
    ErrorText nvarchar(500) NULL
)
GO
CREATE TABLE tblScanHistory (
    ScanHistoryID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    ScanMethod int NOT NULL,
    Description nvarchar(500) NULL,
    ScanTime datetime NOT NULL,
    Scanserver nvarchar(150) NULL
)
GO
CREATE TABLE tblPerformanceCounterTargets (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(150) NOT NULL,
    TargetGroupType int NOT NULL,
    ReportQuery nvarchar(300) NULL,
    AssetGroupId int NULL,
    Metrics bigint NULL
)
GO
CREATE TABLE tblPerformanceCounterTargetScans (
    PerformanceCounterTargetId int NOT NULL,
    ScanServer nvarchar(150) NOT NULL,
    ErrorText nvarchar(500) NULL,
    Lastscanned datetime NULL
)
GO
CREATE TABLE tblPerformanceCounterTargetAssets (
    PerformanceCounterTargetId int NOT NULL,
    AssetID int NOT NULL
)
GO
-- svc-ipmaster
CREATE TABLE tsysIPScanRanges (
    IprangeID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    Ipstart nvarchar(50) NOT NULL,
    Ipend nvarchar(50) NOT NULL,
    Enabled bit NOT NULL DEFAULT 1,
    ScanNow bit NOT NULL DEFAULT 0,
    LastScanned datetime NULL,
    Recurring bit NOT NULL DEFAULT 0,
    WaitTime int NOT NULL DEFAULT 1,
    Minutes bit NOT NULL DEFAULT 0,
    Day1 bit NOT NULL DEFAULT 0,
    Day1Time datetime NULL,
    Day2 bit NOT NULL DEFAULT 0,
    Day2Time datetime NULL,
    Day3 bit NOT NULL DEFAULT 0,
    Day3Time datetime NULL,
    Day4 bit NOT NULL DEFAULT 0,
    Day4Time datetime NULL,
    Day5 bit NOT NULL DEFAULT 0,
    Day5Time datetime NULL,
    Day6 bit NOT NULL DEFAULT 0,
    Day6Time datetime NULL,
    Day7 bit NOT NULL DEFAULT 0,
    Day7Time datetime NULL,
    PingTimeout int NOT NULL DEFAULT 2,
    DontPing bit NOT NULL DEFAULT 0,
    SavePingedIP bit NOT NULL DEFAULT 0,
    IPIgnoreWindows bit NOT NULL DEFAULT 0,
    IPIgnoreKnownWindows bit NOT NULL DEFAULT 0,
    NoSSH bit NOT NULL DEFAULT 0,
    SSHPort int NOT NULL DEFAULT 22,
    SIPPort int NOT NULL DEFAULT 5060
)
GO
CREATE TABLE tsysIPExclude (
    IPAddress nvarchar(100) NOT NULL,
    ServerName nvarchar(150) NOT NULL,
    AssetExclusionReasonId int NULL,
    Comment nvarchar(500) NULL
)
GO
-- svc-ad
CREATE TABLE tsysUserschedule (
    ScheduleID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    ScanType int NOT NULL,
    ScanTarget nvarchar(500) NOT NULL,
    NetbiosDomain nvarchar(150) NOT NULL,
    IntervalMinutes int NULL,
    LastScanned datetime NULL,
    ScanNow bit NOT NULL DEFAULT 0,
    ErrorText nvarchar(500) NULL
)
GO
CREATE TABLE tblADObjects (
    ADObjectID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sAMAccountName nvarchar(300) NOT NULL,
    Domain nvarchar(150) NOT NULL,
    LastScanned datetime NULL
)
GO
CREATE TABLE tblADusers (
    ADObjectID int NOT NULL PRIMARY KEY,
    Username nvarchar(300) NULL,
    Userdomain nvarchar(300) NULL,
    Displayname nvarchar(300) NULL,
    Firstname nvarchar(300) NULL,
    Lastname nvarchar(300) NULL,
    Initials nvarchar(50) NULL,
    email nvarchar(300) NULL,
    UPN nvarchar(300) NULL,
    Title nvarchar(300) NULL,
    Department nvarchar(300) NULL,
    Company nvarchar(300) NULL,
    Office nvarchar(300) NULL,
    Street nvarchar(500) NULL,
    City nvarchar(300) NULL,
    Zip nvarchar(50) NULL,
    Country nvarchar(300) NULL,
    Description nvarchar(500) NULL,
    HomeDirectory nvarchar(500) NULL,
    LogonScript nvarchar(500) NULL,
    ProfilePath nvarchar(500) NULL,
    OU nvarchar(300) NULL,
    IsEnabled bit NULL,
    WhenCreated datetime NULL,
    WhenChanged datetime NULL,
    LastLogon datetime NULL,
    PasswordLastSet datetime NULL,
    PasswordCanChange datetime NULL,
    PasswordExpires datetime NULL,
    ManagerADObjectId int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblADComputers (
    AdcomputerID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ADObjectID int NOT NULL,
    AssetID int NULL,
    Description nvarchar(500) NULL,
    Location nvarchar(300) NULL,
    OperatingSystem nvarchar(300) NULL,
    DnsHostName nvarchar(300) NULL,
    OU nvarchar(300) NULL,
    IsEnabled bit NULL,
    WhenCreated datetime NULL,
    WhenChanged datetime NULL,
    ManagerADObjectId int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblADGroups (
    ADObjectID int NOT NULL PRIMARY KEY,
    Name nvarchar(300) NULL,
    Description nvarchar(500) NULL,
    Email nvarchar(300) NULL,
    GroupType int NULL,
    OU nvarchar(300) NULL,
    WhenCreated datetime NULL,
    WhenChanged datetime NULL,
    ManagerADObjectId int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblADMembership (
    ParentAdObjectID int NOT NULL,
    ChildAdObjectID int NOT NULL
)
GO
CREATE TABLE tblADObjectProperties (
    ADObjectID int NOT NULL,
    TypeId int NOT NULL,
    Value nvarchar(max) NULL,
    LastChanged datetime NOT NULL
)
GO
CREATE TABLE tblADBitLockerRecoveryKeys (
    ADObjectID int NOT NULL,
    RecoveryKey nvarchar(100) NOT NULL,
    RecoveryGuid nvarchar(50) NULL,
    Created datetime NULL
)
GO
-- svc-eventlog
CREATE TABLE tsyslogschedule (
    ScheduleID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    ScanType int NOT NULL,
    ScanTarget nvarchar(500) NOT NULL,
    NetbiosDomain nvarchar(150) NOT NULL,
    IntervalMinutes int NULL,
    LastScanned datetime NULL,
    ScanNow bit NOT NULL DEFAULT 0,
    ErrorText nvarchar(500) NULL
)
GO
ALTER TABLE tsysupdate ADD LogSchedule datetime NULL
GO
CREATE TABLE tblNtlog (
    EventlogID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Eventcode int NULL,
    Eventtype int NULL,
    Logfileid int NULL,
    Loguserid int NULL,
    SourcenameID int NULL,
    MessageID int NULL,
    TimeGenerated datetime NULL
)
GO
CREATE TABLE tblNtlogFile (
    LogfileID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Logfile nvarchar(300) NOT NULL
)
GO
CREATE TABLE tblNtlogUser (
    LoguserID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Loguser nvarchar(300) NOT NULL
)
GO
CREATE TABLE tblNtlogSource (
    SourcenameID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Sourcename nvarchar(300) NOT NULL
)
GO
CREATE TABLE tblNtlogMessage (
    MessageID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Hash nvarchar(40) NOT NULL,
    Message nvarchar(4000) NULL
)
GO
CREATE TABLE TsysLastscan (
    AssetID int NOT NULL,
    CFGcode int NOT NULL,
    Lasttime datetime NULL,
    Scantime float NULL
)
GO
CREATE TABLE tsyseventignore (
    IgnoreID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Sourcename nvarchar(300) NOT NULL,
    Eventcode int NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysMailConfig (
    ServerName nvarchar(150) NULL,
    SMTPserver nvarchar(300) NULL,
    SMTPport int NULL,
    SMTPFrom nvarchar(300) NULL,
    SMTPFromDisplay nvarchar(300) NULL,
    SMTPAuthenticate bit NULL,
    SMTPUsername nvarchar(300) NULL,
    SMTPPassword nvarchar(300) NULL,
    SendAlertReports bit NULL,
    SendEventAlerts bit NULL,
    SMTPUseSSL bit NULL
)
GO
CREATE TABLE tsyseventalerts (
    AlertID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Alertname nvarchar(300) NOT NULL,
    MailRecipients nvarchar(1000) NULL
)
GO
CREATE TABLE tsyseventalertsDetails (
    DetailID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AlertID int NOT NULL,
    Compare int NOT NULL,
    Operator int NOT NULL,
    Comparevalue nvarchar(500) NULL
)
GO
-- svc-ipscan: what an IP scan stores of a device (IpScanner.UpdateAsset, SaveDevice) and the services it reads
ALTER TABLE tblAssets ADD ServiceVersion nvarchar(50) NULL
GO
ALTER TABLE tblAssets ADD SiteID nvarchar(50) NULL
GO
ALTER TABLE tblAssets ADD CloudStatusId int NULL
GO
ALTER TABLE tblAssets ADD CreatedBy int NULL
GO
ALTER TABLE tblAssets ADD LastTriggered datetime NULL
GO
ALTER TABLE tblAssets ADD LocationID int NULL
GO
ALTER TABLE tblAssets ADD ManualMAC bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssets ADD ScannedBy int NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssets ADD LastLsAgent datetime NULL
GO
ALTER TABLE tblAssets ADD LsAgentVersion nvarchar(50) NULL
GO
ALTER TABLE tblAssets ADD LastLsAgentThroughRelay datetime NULL
GO
ALTER TABLE tblAssets ADD LsAgentVersionThroughRelay nvarchar(50) NULL
GO
ALTER TABLE tblAssets ADD LastLsAgentDirect datetime NULL
GO
ALTER TABLE tblAssets ADD LsAgentVersionDirect nvarchar(50) NULL
GO
ALTER TABLE tblAssets ADD Assetnamelock bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssets ADD Descriptionlock bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssets ADD AssetTypeLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssetCustom ADD HTTPTitle nvarchar(500) NULL
GO
ALTER TABLE tblAssetCustom ADD HttpServer nvarchar(500) NULL
GO
ALTER TABLE tblAssetCustom ADD HttpsServer nvarchar(500) NULL
GO
ALTER TABLE tblAssetCustom ADD FTPheader nvarchar(500) NULL
GO
ALTER TABLE tblAssetCustom ADD SMTPheader nvarchar(500) NULL
GO
ALTER TABLE tblAssetCustom ADD SnmpOID nvarchar(150) NULL
GO
ALTER TABLE tblAssetCustom ADD DNSName nvarchar(500) NULL
GO
ALTER TABLE tblAssetCustom ADD SSHServer nvarchar(255) NULL
GO
ALTER TABLE tblAssetCustom ADD DmidecodeError bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssetCustom ADD Printerstatus nvarchar(100) NULL
GO
ALTER TABLE tblAssetCustom ADD HardwareVersion nvarchar(50) NULL
GO
ALTER TABLE tblAssetCustom ADD SoftwareVersion nvarchar(50) NULL
GO
ALTER TABLE tblAssetCustom ADD FirmwareVersion nvarchar(50) NULL
GO
ALTER TABLE tblAssetCustom ADD DeviceVersion nvarchar(50) NULL
GO
ALTER TABLE tblAssetCustom ADD Printedpages int NULL
GO
ALTER TABLE tblAssetCustom ADD PrintedColorPages int NULL
GO
ALTER TABLE tblAssetCustom ADD PrintedMonoPages int NULL
GO
ALTER TABLE tblAssetCustom ADD Locationlock bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssetCustom ADD Manufacturerlock bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssetCustom ADD Contactlock bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssetCustom ADD Modellock bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssetCustom ADD Serialnumberlock bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssetCustom ADD LockSystemSKU bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblAssetCustom ADD SerialNumberScanned nvarchar(100) NULL
GO
ALTER TABLE tblAssetCustom ADD Lastchanged datetime NULL
GO
ALTER TABLE tsysEchoGroups ADD IsExclusive bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysIPLocations ADD LocationID int NULL
GO
CREATE TABLE tsysEchoGroupMembers (
    GroupID int NOT NULL,
    AssetUnique nvarchar(300) NULL,
    IPAddress nvarchar(100) NULL,
    Mac nvarchar(100) NULL
)
GO
CREATE TABLE tsysAssetTypeExclude (
    AssetType int NOT NULL,
    ServerName nvarchar(150) NULL,
    AssetExclusionReasonId int NULL,
    Comment nvarchar(500) NULL
)
GO
CREATE TABLE tsysOIDLookup (
    OID nvarchar(300) NOT NULL PRIMARY KEY,
    AssetType int NOT NULL,
    Manufacturer nvarchar(150) NULL,
    Model nvarchar(150) NULL,
    AllowOverwrite bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysMacBlacklist (
    Mac nvarchar(100) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE tblassetMacAddress (
    AssetID int NOT NULL,
    Mac nvarchar(100) NOT NULL,
    FoundByLastScanTypeBitmask int NOT NULL DEFAULT 0,
    LastSeen datetime NULL,
    PRIMARY KEY (AssetID, Mac)
)
GO
CREATE TABLE tblAssetRadarDevice (
    DeviceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MacAddress nvarchar(100) NULL,
    Ipv4Address nvarchar(100) NULL,
    Ipv6Address nvarchar(100) NULL,
    DetectedDuringFreshInstall bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblSNMPInfo (
    AssetID int NOT NULL,
    IfIndex int NOT NULL,
    Uplink bit NOT NULL DEFAULT 0,
    IfDescription nvarchar(255) NULL,
    IfType int NULL,
    IfMTU int NULL,
    IfSpeed nvarchar(50) NULL,
    IfIPAddress nvarchar(100) NULL,
    IfMask nvarchar(100) NULL,
    IfName nvarchar(255) NULL,
    IfAlias nvarchar(255) NULL,
    Vlan nvarchar(2048) NULL,
    DefaultGateway nvarchar(50) NULL,
    IfMacaddress nvarchar(50) NULL,
    IfAdminstatus int NULL,
    IfOperstatus int NULL,
    PortName nvarchar(255) NULL
)
GO
CREATE TABLE tblSNMPAssetMac (
    AssetID int NOT NULL,
    IfIndex int NOT NULL,
    AssetMacAddress nvarchar(50) NOT NULL,
    Online bit NOT NULL DEFAULT 1,
    LastSeen datetime NULL
)
GO
CREATE TABLE tblcustdevPrinter (
    AssetID int NOT NULL,
    Tonernr int NOT NULL,
    Tonername nvarchar(255) NULL,
    TonerColorName nvarchar(50) NULL,
    TonerColorNr nvarchar(50) NULL,
    TonerMaximum nvarchar(50) NULL,
    TonerRemaining nvarchar(50) NULL
)
GO
CREATE TABLE tblUps (
    AssetId int NOT NULL PRIMARY KEY,
    Manufacturer nvarchar(150) NULL,
    Model nvarchar(150) NULL,
    BatteryStatus nvarchar(50) NULL,
    EstimatedMinutesRemaining int NULL
)
GO
CREATE TABLE tsysScanQueue (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Type int NOT NULL,
    ScanTarget nvarchar(300) NOT NULL,
    ServerName nvarchar(150) NULL
)
GO
CREATE TABLE tblRecognitionData (
    AssetID int NOT NULL,
    IPAddress nvarchar(100) NOT NULL,
    Mac nvarchar(100) NULL,
    Protocol int NOT NULL,
    Data nvarchar(max) NULL
)
GO
CREATE TABLE tblDeviceFingerPrint (
    MacAddress nvarchar(100) NOT NULL PRIMARY KEY,
    IPAddress nvarchar(100) NULL,
    AssetName nvarchar(150) NULL,
    Domain nvarchar(150) NULL,
    FQDN nvarchar(300) NULL,
    Lastseen datetime NULL
)
GO
CREATE TABLE tblDeviceRecognition (
    MacAddress nvarchar(100) NOT NULL PRIMARY KEY,
    Type int NOT NULL,
    Brand nvarchar(150) NULL,
    Model nvarchar(150) NULL,
    Serial nvarchar(150) NULL
)
GO
CREATE TABLE tblAssetChangeLog (
    ChangeID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    TableName nvarchar(100) NULL,
    ColumnName nvarchar(100) NOT NULL,
    OldValue nvarchar(max) NULL,
    NewValue nvarchar(max) NULL,
    Source int NOT NULL,
    Changed datetime NOT NULL
)
GO
CREATE TABLE tblScannedCredentials (
    AssetID int NOT NULL,
    CredentialID int NOT NULL,
    Succeeded bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysCatalogSoftwareRescan (
    AssetID int NOT NULL,
    AssetType int NOT NULL
)
GO
CREATE TABLE tblMacOSInfo (
    AssetID int NOT NULL PRIMARY KEY,
    OSInfo nvarchar(max) NULL
)
GO
CREATE TABLE tblEsxiInfo (
    AssetID int NOT NULL PRIMARY KEY,
    Hostname nvarchar(150) NULL,
    Vendor nvarchar(150) NULL,
    Model nvarchar(150) NULL,
    Serial nvarchar(150) NULL,
    UpTime bigint NULL
)
GO
CREATE TABLE tblVCenterInfo (
    AssetID int NOT NULL PRIMARY KEY,
    Vendor nvarchar(150) NULL,
    FullName nvarchar(300) NULL
)
GO
CREATE TABLE tsysWarrantyQueue (
    AssetID int NOT NULL PRIMARY KEY
)
GO
CREATE TABLE tblCitrixPool (
    PoolID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IPAddress nvarchar(100) NOT NULL,
    LastTried datetime NULL
)
GO
-- svc-recog: what recognition of scanned assets reads and fills
ALTER TABLE tblAssets ADD Version nvarchar(100) NULL
GO
ALTER TABLE tblAssets ADD BuildNumber nvarchar(100) NULL
GO
ALTER TABLE tblAssets ADD LastChanged datetime NULL
GO
ALTER TABLE tblDeviceRecognition ADD OsName nvarchar(150) NULL
GO
ALTER TABLE tblDeviceRecognition ADD OsVersion nvarchar(150) NULL
GO
ALTER TABLE tblDeviceRecognition ADD OsBuild nvarchar(150) NULL
GO
ALTER TABLE tblDeviceRecognition ADD OsId int NULL
GO
ALTER TABLE tblMacOSInfo ADD SystemVersion nvarchar(300) NULL
GO
ALTER TABLE tblMacOSInfo ADD LastChanged datetime NULL
GO
CREATE TABLE tblLinuxSystem (
    AssetID int NOT NULL PRIMARY KEY,
    OsRelease nvarchar(300) NULL,
    LastChanged datetime NULL
)
GO
CREATE TABLE tblChromeOs (
    ChromeOsId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    DeviceId nvarchar(150) NOT NULL,
    SerialNumber nvarchar(150) NOT NULL,
    Status nvarchar(100) NOT NULL,
    OsVersion nvarchar(150) NULL,
    Model nvarchar(300) NULL,
    LastChanged datetime NULL
)
GO
CREATE TABLE tsysCatalogOS (
    OSID int NOT NULL PRIMARY KEY,
    FullName nvarchar(300) NULL
)
GO
-- svc-warranty: the warranty lookup (WarrantyScanner): its wait times, its proxy stamp, the warranties found and the locks on the dates they set
CREATE TABLE tsysWaitTime (
    CFGCode int NOT NULL PRIMARY KEY,
    CFGname nvarchar(100) NOT NULL,
    WaitDays int NOT NULL DEFAULT 0,
    Mode int NOT NULL DEFAULT 1,
    Trackchanges bit NULL
)
GO
INSERT INTO tsysWaitTime (CFGCode, CFGname, WaitDays, Mode) VALUES (69, 'warranty', 30, 1)
GO
INSERT INTO tsysWaitTime (CFGCode, CFGname, WaitDays, Mode) VALUES (70, 'warrantyretry', 7, 1)
GO
ALTER TABLE tsysupdate ADD proxy datetime NULL
GO
UPDATE tsysupdate SET proxy = GETDATE()
GO
ALTER TABLE tblAssetCustom ADD PurchaseDateLock bit NULL
GO
ALTER TABLE tblAssetCustom ADD WarrantydateLock bit NULL
GO
ALTER TABLE tblComputersystem ADD Model nvarchar(150) NULL
GO
CREATE TABLE tblWarranty (
    WarrantyId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    LastWarrantyTry datetime NULL,
    LastWarrantySuccess datetime NULL,
    ForceUpdate bit NOT NULL DEFAULT 0,
    Error nvarchar(4000) NULL,
    ShipDate datetime NULL,
    PurchaseCountry nvarchar(150) NULL
)
GO
CREATE TABLE tblWarrantyDetails (
    WarrantyDetailsId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    WarrantyId int NOT NULL,
    WarrantyStartDate datetime NULL,
    WarrantyEndDate datetime NULL,
    ServiceType nvarchar(1024) NULL
)
GO
-- svc-citrix: the XenServer pools that the IP scan finds (CitrixScanning, CitrixManager), their hosts and their hosts' physical interfaces
ALTER TABLE tblCitrixPool ADD AssetID int NULL
GO
ALTER TABLE tblCitrixPool ADD LastScanned datetime NULL
GO
ALTER TABLE tblCitrixPool ADD HasMaster bit NULL
GO
ALTER TABLE tblCitrixPool ADD FailedCredentials nvarchar(2000) NULL
GO
ALTER TABLE tblCitrixPool ADD Scanserver nvarchar(150) NULL
GO
ALTER TABLE tblCitrixPool ADD ServiceVersion nvarchar(50) NULL
GO
ALTER TABLE tblCitrixPool ADD LocationID int NULL
GO
CREATE TABLE tblCitrixHost (
    HostID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PoolID int NOT NULL,
    IsMaster bit NOT NULL
)
GO
CREATE TABLE tblCitrixPhysicalInterface (
    HostID int NOT NULL,
    IPAddress nvarchar(100) NOT NULL,
    Mac nvarchar(100) NOT NULL
)
GO

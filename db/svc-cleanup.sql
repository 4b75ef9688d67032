-- svc-cleanup: the tables that the database cleanup and the duplicate cleanup work on.
-- The software installed on assets, its history, and the applications of Macs.
CREATE TABLE tblSoftware (
    SoftwareID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    softID int NOT NULL,
    softwareVersion nvarchar(300) NULL,
    Installdate nvarchar(50) NULL,
    InstallLocation nvarchar(1000) NULL,
    CurrentUser bit NOT NULL DEFAULT 0,
    MSI bit NOT NULL DEFAULT 0,
    MsStore bit NOT NULL DEFAULT 0,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblSoftwareHist (
    Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    softid int NOT NULL,
    softwareVersion nvarchar(300) NULL,
    Installdate nvarchar(50) NULL,
    Action int NOT NULL,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblMacApplications (
    MacApplicationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    softID int NOT NULL,
    Version nvarchar(300) NULL,
    Lastchanged datetime NULL
)
GO
-- The upgrade actions that ran on this database (UpgradeActionManager runs each once).
CREATE TABLE tsysUpgradeActions (
    ActionName nvarchar(150) NOT NULL PRIMARY KEY,
    Version nvarchar(50) NULL,
    Executed datetime NOT NULL
)
GO
-- Recognition: the devices waiting to be recognized, and when recognition last learnt of a device.
-- (The installation's negotiated terms are tsysConfig.NegotiatedTerms and NegotiatedTermsSet, in web.sql.)
CREATE TABLE tsysRecognitionQueue (
    QueueID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MacAddress nvarchar(100) NOT NULL,
    Added datetime NOT NULL
)
GO
ALTER TABLE tblDeviceRecognition ADD LastChanged datetime NULL
GO

-- The tables that the database cleanup (DatabaseCleanup, its managers) deletes from or reads, in the plainest
-- form: the columns its SQL names.
CREATE TABLE htblhistory (
    histid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ticketid int NULL,
    date datetime NOT NULL
)
GO
CREATE TABLE htblnotificationschecked (
    checkid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    histid int NOT NULL,
    userid int NULL
)
GO
CREATE TABLE htblscheduleinfo (
    InfoID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    scheduleid int NULL,
    datechanged datetime NOT NULL
)
GO
CREATE TABLE htbleventinfochecks (
    EventCheckID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    InfoID int NOT NULL,
    userid int NULL
)
GO
CREATE TABLE tblNotification (
    NotificationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Title nvarchar(250) NULL,
    Content nvarchar(max) NULL,
    ExpirationDate datetime NULL
)
GO
CREATE TABLE tblLoginLog (
    LogID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Username nvarchar(300) NULL,
    Date datetime NOT NULL
)
GO
CREATE TABLE tblConfigLog (
    LogID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserID int NOT NULL,
    Date datetime NOT NULL
)
GO
CREATE TABLE tblLinuxUser (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    Name nvarchar(300) NULL
)
GO
CREATE TABLE tblLinuxUserLogon (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LinuxUserId int NULL,
    logontime datetime NOT NULL
)
GO
CREATE TABLE tblAirWatchOrganizationGroup (
    AirWatchOrganizationGroupId int NOT NULL PRIMARY KEY,
    Name nvarchar(300) NULL
)
GO
CREATE TABLE tblIntuneContainer (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(300) NULL
)
GO
CREATE TABLE tblAzureNetworkInterface (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AzureVirtualMachineId int NULL,
    AzureResourceGroupId int NULL
)
GO
CREATE TABLE tsysAzureAdScanningTargets (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(300) NOT NULL,
    ScanIsRunning bit NOT NULL DEFAULT 0,
    LastScanned datetime NULL
)
GO
CREATE TABLE tblAzureAdDevice (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    AzureAdScanningTargetId int NULL,
    AccountEnabled bit NOT NULL DEFAULT 1,
    LastSeen datetime NULL
)
GO
CREATE TABLE tblAzureAdGroup (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AzureAdScanningTargetId int NULL,
    Name nvarchar(300) NULL,
    LastSeen datetime NULL
)
GO
CREATE TABLE tblVmwareGuestNetwork (
    NetworkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GuestID int NOT NULL
)
GO
CREATE TABLE tblVmwareGuestSnapShots (
    SnapShotID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GuestID int NOT NULL
)
GO
CREATE TABLE tblVmwareNetwork (
    NetworkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HostID int NOT NULL
)
GO
CREATE TABLE tblVmwareVcenters (
    VcenterID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL
)
GO
CREATE TABLE tblVmwareDatacenters (
    DatacenterID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    VcenterID int NOT NULL
)
GO
CREATE TABLE tblVmwareEsxiClusters (
    EsxiClusterID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DatacenterID int NOT NULL
)
GO
CREATE TABLE tblVmwareDatastoreClusters (
    DatastoreClusterID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DatacenterID int NOT NULL
)
GO
CREATE TABLE tblVmwareDatastoreClusterConfigRules (
    RuleID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DatastoreClusterID int NOT NULL
)
GO
CREATE TABLE tblVmwareDatastoreClusterVmOverrides (
    OverrideID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DatastoreClusterID int NOT NULL
)
GO
CREATE TABLE tblVmwareDatastores (
    DatastoreID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HostID int NULL,
    DatacenterID int NULL,
    DatastoreClusterID int NULL
)
GO
CREATE TABLE tblVmwareDisk (
    DiskID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DatastoreID int NOT NULL
)
GO
CREATE TABLE tblVmwareProductInfo (
    ProductInfoID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HostID int NULL,
    VcenterID int NULL
)
GO
CREATE TABLE tblLapsCredentials (
    AssetID int NOT NULL PRIMARY KEY,
    Password nvarchar(500) NULL,
    ExpirationTime datetime NULL
)
GO
CREATE TABLE tblDeviceFingerPrintHua (
    MacAddress nvarchar(100) NOT NULL,
    UserAgent nvarchar(500) NOT NULL,
    LastSeen datetime NOT NULL
)
GO
-- The history of the computer scan's sections (each row: Trackercode, its asset, when it changed).
CREATE TABLE tblAutorunhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblBaseBoardhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblBatteryhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblBIOShist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblBootConfigurationhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblBushist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblCDROMDrivehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblCodecFilehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblCOMApplicationhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblComponentCategoryhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblComputersystemhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblComputerSystemProducthist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblDCOMApplicationhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblDesktopMonitorhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblDiskPartitionhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblDisplayConfigurationhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblDisplayControllerConfigurationhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblFloppyhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblGroupshist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblIDEControllerhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblIEActiveXhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblIEBarshist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblIEBHOhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblIEExtensionshist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblInfraredDevicehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblKeyboardhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblNetworkClienthist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblNetworkhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblOnBoardDevicehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblOperatingsystemhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblOSRecoveryConfigurationhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPageFilehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblParallelPorthist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPCMCIAControllerhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPhysicalMemoryArrayhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPhysicalMemoryhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPointingDevicehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPortableBatteryhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPortConnectorhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPOTSModemhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPrintershist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblPROCESSORhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblQuickFixEngineeringhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblScsicontrollerhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblSerialPorthist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblShareshist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblSoundDevicehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblSystemEnclosurehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblTapeDrivehist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblUSBControllerhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblUsersInGrouphist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblVideoControllerhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
CREATE TABLE tblmonitorhist (Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY, AssetID int NOT NULL, Lastchanged datetime NOT NULL)
GO
-- Columns that the cleanup reads of tables made before this file.
ALTER TABLE tblAzureAdUser ADD AzureAdScanningTargetId int NULL
GO
ALTER TABLE tblAzureAdUser ADD AccountEnabled bit NOT NULL DEFAULT 1
GO
ALTER TABLE tblAzureAdUser ADD LastSeen datetime NULL
GO
ALTER TABLE tblSoftwareUni ADD Added datetime NULL
GO
ALTER TABLE tblAssets ADD LastActiveScan datetime NULL
GO
ALTER TABLE tblAssetCustom ADD PreventCleanup bit NULL
GO
ALTER TABLE tsysAssetTypes ADD CloudId uniqueidentifier NULL
GO
ALTER TABLE tblIntuneDevice ADD IntuneContainerId int NULL
GO
ALTER TABLE tblAirWatchUser ADD AirWatchOrganizationGroupId int NULL
GO
ALTER TABLE tblAssetRadarDevice ADD Servername nvarchar(150) NULL
GO
ALTER TABLE tblAssetRadarDevice ADD LastSeen datetime NULL
GO

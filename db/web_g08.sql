-- The views that G08's pages run by name (LS.DB.ExecuteObject): on the Compact database their query text is kept in
-- tsysDBObjects, which web.sql creates; this file runs after it (db/*.sql run in name order).
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50GetAD', 'SELECT tblAssets.AssetID AS AssetId, tblAssets.AssetName AS cName, tblAssets.Domain AS dom, tblADComputers.OU AS ou,
    CASE WHEN tblADComputers.ADObjectID IS NULL THEN 0 ELSE 1 END AS member
FROM tblAssets LEFT OUTER JOIN tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID
WHERE tblAssets.AssetID = @comp AND tblAssets.Assettype = -1')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getiisapppools', 'SELECT AssetID AS assetid, Name, State, ManagedRuntimeVersion AS [.NET CLR version],
    ManagedPipelineMode AS [Pipeline mode], IdentityType AS Identity FROM tblIISAppPool WHERE AssetID = @assetid ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getiissites', 'SELECT AssetID AS assetid, Name, IISSiteId AS ID, State, Bindings, PhysicalPath AS [Physical path],
    AppPool AS [Application pool] FROM tblIISSite WHERE AssetID = @assetid ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50HyperVguests', 'SELECT tblHyperVGuest.Name AS name, tblHyperVGuest.GuestAssetID AS guestassetid, tblHyperVGuest.EnabledState AS enabledstate,
    tblHyperVGuest.HealthState AS healthstate, tblHyperVGuest.Memory AS memory, Guest.AssetName, Guest.Domain AS domain, Guest.Description AS description,
    COALESCE(tsysAssetTypes.AssetTypeIcon16, ''computer16.png'') AS Icon
FROM tblHyperVGuest LEFT OUTER JOIN tblAssets Guest ON Guest.AssetID = tblHyperVGuest.GuestAssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = Guest.Assettype
WHERE tblHyperVGuest.AssetID = @assetid ORDER BY tblHyperVGuest.Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getEvent1comp', 'SELECT TOP 10 tblNtlog.Eventtype, tblNtlog.TimeGenerated AS Timegenerated, tblNtlogSource.Sourcename,
    tblNtlogMessage.Message
FROM tblNtlog LEFT OUTER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
    LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID
WHERE tblNtlog.AssetID = @comp ORDER BY tblNtlog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50eventsummary', 'SELECT tblNtlog.Eventtype, tblNtlogSource.Sourcename, COUNT(tblNtlog.EventlogID) AS Total
FROM tblNtlog LEFT OUTER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
WHERE tblNtlog.AssetID = @comp AND tblNtlog.TimeGenerated > DATEADD(day, -7, GETDATE()) GROUP BY tblNtlog.Eventtype, tblNtlogSource.Sourcename ORDER BY COUNT(tblNtlog.EventlogID) DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwlinuxDiskpartition', 'SELECT Filesystem AS filesystem, Size, Available, Used AS used, Percentage AS percentage,
    MountedOn AS mountedon FROM tblLinuxHardDisks WHERE AssetID = @AssetID ORDER BY MountedOn')
GO
-- The reports on the dashboard that an asset can be listed in (their queries are views of this table too).
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetReportpages', 'SELECT Reportquery AS HomepageQuery, Reporttitle AS Homepagetitle FROM tsysreports ORDER BY Reporttitle')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getScantime', 'SELECT TsysWaittime.Waitdays, TsysLastscan.Lasttime, TsysLastscan.Scantime, TsysWaittime.Mode
FROM TsysWaittime INNER JOIN TsysLastscan ON TsysWaittime.CFGCode = TsysLastscan.CFGcode
WHERE TsysWaittime.CFGname = @CFGNAME AND TsysLastscan.AssetID = @comp')
GO
-- The Windows clusters (db/svc-agent.sql's tables, which the agent scans fill): a cluster's name and address, and the Hyper-V
-- guest that a cluster or Hyper-V log entry is about.
ALTER TABLE tblWindowsCluster ADD Fqdn nvarchar(300) NULL
GO
ALTER TABLE tblWindowsCluster ADD IpAddress nvarchar(100) NULL
GO
ALTER TABLE tblWindowsClusterLog ADD HyperVGuestId int NULL
GO
ALTER TABLE tblHyperVLog ADD HyperVGuestId int NULL
GO
-- The reports of the Windows cluster and Hyper-V log sections (ReportInsert.aspx?det=...&@param=...).
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50HyperVGetWindowsClusterLogByWindowsClusterAndWindowsClusterNode', 'SELECT tblWindowsClusterLog.TimeGenerated AS Time,
    tblWindowsClusterLog.EventType AS Type, tblWindowsClusterLog.SourceName AS Source, tblNtlogMessage.Message
FROM tblWindowsClusterLog LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblWindowsClusterLog.EventMessageId
WHERE tblWindowsClusterLog.WindowsClusterNodeScannedId = @WindowsClusterNodeScannedId
    OR tblWindowsClusterLog.WindowsClusterNodeScannedId IN (SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE WindowsClusterId = @WindowsClusterId)
ORDER BY tblWindowsClusterLog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50HyperVGetWindowsClusterLogByWindowsClusterNode', 'SELECT tblWindowsClusterLog.TimeGenerated AS Time,
    tblWindowsClusterLog.EventType AS Type, tblWindowsClusterLog.SourceName AS Source, tblNtlogMessage.Message
FROM tblWindowsClusterLog LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblWindowsClusterLog.EventMessageId
WHERE tblWindowsClusterLog.WindowsClusterNodeScannedId = @WindowsClusterNodeScannedId ORDER BY tblWindowsClusterLog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50HyperVGetWindowsClusterLogByWindowsCluster', 'SELECT tblWindowsClusterLog.TimeGenerated AS Time,
    tblWindowsClusterLog.EventType AS Type, tblWindowsClusterLog.SourceName AS Source, tblNtlogMessage.Message
FROM tblWindowsClusterLog LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblWindowsClusterLog.EventMessageId
WHERE tblWindowsClusterLog.WindowsClusterNodeScannedId IN (SELECT WindowsClusterNodeId FROM tblWindowsClusterNode WHERE WindowsClusterId = @WindowsClusterId)
ORDER BY tblWindowsClusterLog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50HyperVGetWindowsClusterLogByHyperVGuestId', 'SELECT tblWindowsClusterLog.TimeGenerated AS Time,
    tblWindowsClusterLog.EventType AS Type, tblWindowsClusterLog.SourceName AS Source, tblNtlogMessage.Message
FROM tblWindowsClusterLog LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblWindowsClusterLog.EventMessageId
WHERE tblWindowsClusterLog.HyperVGuestId = @HyperVGuestId ORDER BY tblWindowsClusterLog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50HyperVGetHyperVLogByHostAssetId', 'SELECT tblHyperVLog.TimeGenerated AS Time, tblHyperVLog.EventType AS Type,
    tblHyperVLog.SourceName AS Source, tblNtlogMessage.Message
FROM tblHyperVLog LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblHyperVLog.EventMessageId
WHERE tblHyperVLog.HyperVHostScannedId = @AssetId ORDER BY tblHyperVLog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50HyperVGetHyperVLogByHyperVGuestId', 'SELECT tblHyperVLog.TimeGenerated AS Time, tblHyperVLog.EventType AS Type,
    tblHyperVLog.SourceName AS Source, tblNtlogMessage.Message
FROM tblHyperVLog LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblHyperVLog.EventMessageId
WHERE tblHyperVLog.HyperVGuestId = @HyperVGuestId ORDER BY tblHyperVLog.TimeGenerated DESC')
GO
-- An asset's history (Hist.aspx): when it was first seen and what its scans added or removed, newest first, by the hour.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50comphistory', 'SELECT ''firstseen'' AS item, 1 AS action, tblAssets.Firstseen AS lastchanged,
    DATEADD(hour, DATEDIFF(hour, ''2000-01-01'', tblAssets.Firstseen), ''2000-01-01'') AS byhour, 0 AS trackercode
FROM tblAssets WHERE tblAssets.AssetID = @comp AND tblAssets.Firstseen IS NOT NULL
UNION ALL
SELECT ''software'', tblSoftwareHist.Action, tblSoftwareHist.Lastchanged,
    DATEADD(hour, DATEDIFF(hour, ''2000-01-01'', tblSoftwareHist.Lastchanged), ''2000-01-01''), tblSoftwareHist.Trackercode
FROM tblSoftwareHist WHERE tblSoftwareHist.AssetID = @comp
ORDER BY 3 DESC')
GO
-- The software tabs (softcomp.aspx, softlinux.aspx): a program's approval (0 none, 1 approved, 2 denied); the product
-- keys of an asset's software are db/svc-agent.sql's tblSerialnumber.
ALTER TABLE tblSoftwareUni ADD Approved int NULL
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50softwarelinux', 'SELECT tblSoftwareUni.softwareName AS Software, tblLinuxSoftware.Version,
    tblSoftwareUni.SoftwarePublisher AS Publisher, COALESCE(tblSoftwareUni.Approved, 0) AS approved,
    CASE tblLinuxSoftware.Type WHEN 1 THEN ''Package'' WHEN 2 THEN ''Snap'' WHEN 3 THEN ''Flatpak'' ELSE ''Not bundled'' END AS Type,
    tblLinuxSoftware.Description, tblLinuxSoftware.Size, tblLinuxSoftware.Architecture, tblLinuxSoftware.ApplicationId, tblLinuxSoftware.Path,
    tblLinuxSoftware.Installdate AS installdate
FROM tblLinuxSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblLinuxSoftware.softID
WHERE tblLinuxSoftware.AssetID = @assetid ORDER BY tblSoftwareUni.softwareName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50softwarelinuxfiltered', 'SELECT tblSoftwareUni.softwareName AS Software, tblLinuxSoftware.Version,
    tblSoftwareUni.SoftwarePublisher AS Publisher, COALESCE(tblSoftwareUni.Approved, 0) AS approved,
    CASE tblLinuxSoftware.Type WHEN 1 THEN ''Package'' WHEN 2 THEN ''Snap'' WHEN 3 THEN ''Flatpak'' ELSE ''Not bundled'' END AS Type,
    tblLinuxSoftware.Description, tblLinuxSoftware.Size, tblLinuxSoftware.Architecture, tblLinuxSoftware.ApplicationId, tblLinuxSoftware.Path,
    tblLinuxSoftware.Installdate AS installdate
FROM tblLinuxSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblLinuxSoftware.softID
WHERE tblLinuxSoftware.AssetID = @assetid AND tblLinuxSoftware.Type = @type ORDER BY tblSoftwareUni.softwareName')
GO
-- The local computer's certificate store of a Windows asset (Asset/Config/Windows/LocalComputer.aspx; db/svc-agent.sql's
-- tblCertificates with whether the private key is there and whether the certificate is archived).
ALTER TABLE tblCertificates ADD HasPrivateKey bit NULL
GO
ALTER TABLE tblCertificates ADD Archived bit NULL
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlocalcomputer', 'SELECT HasPrivateKey AS Icon, FriendlyName AS [Friendly name], Subject, Issuer,
    Thumbprint, StoreName AS Store, NotBefore AS [Valid from], NotAfter AS [Valid to], Archived
FROM tblCertificates WHERE AssetID = @AssetID ORDER BY StoreName, Subject')
GO
-- Chrome OS devices (db/service.sql's tblChromeOs): what the Google API gives of them, and their recent users.
ALTER TABLE tblChromeOs ADD PlatformVersion nvarchar(150) NULL
GO
ALTER TABLE tblChromeOs ADD FirmwareVersion nvarchar(150) NULL
GO
ALTER TABLE tblChromeOs ADD BootMode nvarchar(50) NULL
GO
ALTER TABLE tblChromeOs ADD Meid nvarchar(50) NULL
GO
ALTER TABLE tblChromeOs ADD OrgUnitPath nvarchar(500) NULL
GO
ALTER TABLE tblChromeOs ADD AnnotatedUser nvarchar(300) NULL
GO
ALTER TABLE tblChromeOs ADD Notes nvarchar(1000) NULL
GO
ALTER TABLE tblChromeOs ADD OrderNumber nvarchar(150) NULL
GO
ALTER TABLE tblChromeOs ADD LastSync datetime NULL
GO
ALTER TABLE tblChromeOs ADD LastEnrollmentTime datetime NULL
GO
ALTER TABLE tblChromeOs ADD SupportEndDate datetime NULL
GO
ALTER TABLE tblChromeOs ADD WillAutoRenew bit NULL
GO
CREATE TABLE tblChromeOsRecentUsers (
    RecentUserId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ChromeOsId int NOT NULL,
    Email nvarchar(300) NOT NULL,
    Type nvarchar(50) NULL
)
GO
-- VMware (the tables of db/g01.sql and db/svc-cleanup.sql, which hold only their keys there): what the vCenter and ESXi
-- scans store of vCenters, datacenters, clusters, hosts, guests, datastores, networks and products.
ALTER TABLE tblVmwareInfo ADD BiosVersion nvarchar(150) NULL
GO
ALTER TABLE tblVmwareInfo ADD BiosDate datetime NULL
GO
ALTER TABLE tblVmwareInfo ADD DatacenterId int NULL
GO
ALTER TABLE tblVmwareInfo ADD EsxiClusterId int NULL
GO
ALTER TABLE tblVmwareInfo ADD MemorySize bigint NULL
GO
ALTER TABLE tblVmwareInfo ADD NumCpuCores int NULL
GO
ALTER TABLE tblVmwareInfo ADD PowerState nvarchar(50) NULL
GO
ALTER TABLE tblVmwareInfo ADD ConnectionState nvarchar(50) NULL
GO
ALTER TABLE tblVmwareInfo ADD Lastchanged datetime NULL
GO
ALTER TABLE tblVmwareGuest ADD GuestFullName nvarchar(300) NULL
GO
ALTER TABLE tblVmwareGuest ADD CpuCount int NULL
GO
ALTER TABLE tblVmwareGuest ADD Memory bigint NULL
GO
ALTER TABLE tblVmwareGuest ADD IsRunning nvarchar(20) NULL
GO
ALTER TABLE tblVmwareGuest ADD ToolsRunningStatus nvarchar(50) NULL
GO
ALTER TABLE tblVmwareGuest ADD ToolsVersionStatus nvarchar(50) NULL
GO
ALTER TABLE tblVmwareGuest ADD LastChanged datetime NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD IsConnected bit NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD Mac nvarchar(50) NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD IpAddress nvarchar(300) NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD SubnetMask nvarchar(300) NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD Ipv6Addresses nvarchar(1000) NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD DnsAddresses nvarchar(1000) NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD DomainName nvarchar(300) NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD Ipv4DhcpEnabled bit NULL
GO
ALTER TABLE tblVmwareGuestNetwork ADD Ipv6DhcpEnabled bit NULL
GO
ALTER TABLE tblVmwareGuestSnapShots ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblVmwareGuestSnapShots ADD CreateTime datetime NULL
GO
ALTER TABLE tblVmwareNetwork ADD NetworkType int NULL
GO
ALTER TABLE tblVmwareNetwork ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblVmwareNetwork ADD IpAddress nvarchar(300) NULL
GO
ALTER TABLE tblVmwareNetwork ADD Subnet nvarchar(300) NULL
GO
ALTER TABLE tblVmwareNetwork ADD Mac nvarchar(50) NULL
GO
ALTER TABLE tblVmwareNetwork ADD Mtu int NULL
GO
ALTER TABLE tblVmwareNetwork ADD Speed int NULL
GO
ALTER TABLE tblVmwareNetwork ADD IPv6Addresses nvarchar(1000) NULL
GO
ALTER TABLE tblVmwareNetwork ADD Lastchanged datetime NULL
GO
ALTER TABLE tblVmwareDatacenters ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD ParentFolder nvarchar(300) NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD OverallStatus nvarchar(50) NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD DrsEnabled bit NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD HaEnabled bit NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD DefaultVmBehavior nvarchar(50) NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD EffectiveCpu int NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD EffectiveMemory bigint NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD TotalCpu int NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD TotalMemory bigint NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD NumCpuCores int NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD NumCpuThreads int NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD NumHosts int NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD NumEffectiveHosts int NULL
GO
ALTER TABLE tblVmwareEsxiClusters ADD NumVmotions int NULL
GO
ALTER TABLE tblVmwareDatastoreClusters ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblVmwareDatastoreClusters ADD Capacity bigint NULL
GO
ALTER TABLE tblVmwareDatastoreClusters ADD FreeSpace bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD InternalKey nvarchar(300) NULL
GO
ALTER TABLE tblVmwareDatastores ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblVmwareDatastores ADD Type nvarchar(50) NULL
GO
ALTER TABLE tblVmwareDatastores ADD Url nvarchar(1000) NULL
GO
ALTER TABLE tblVmwareDatastores ADD Accessible bit NULL
GO
ALTER TABLE tblVmwareDatastores ADD MaintenanceMode nvarchar(50) NULL
GO
ALTER TABLE tblVmwareDatastores ADD MultipleHostAccess bit NULL
GO
ALTER TABLE tblVmwareDatastores ADD TotalSpace bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD FreeSpace bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD Uncommitted bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD MaxFileSize bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD MaxMemoryFileSize bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD MaxPhysicalRdmFileSize bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD MaxVirtualDiskCapacity bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD MaxVirtualRdmFileSize bigint NULL
GO
ALTER TABLE tblVmwareDatastores ADD Timestamp datetime NULL
GO
ALTER TABLE tblVmwareProductInfo ADD FullName nvarchar(300) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD Vendor nvarchar(150) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD Version nvarchar(50) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD Build nvarchar(50) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD ApiType nvarchar(50) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD ApiVersion nvarchar(50) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD OsType nvarchar(100) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD ProductLineId nvarchar(50) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD LicenseProductName nvarchar(150) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD LicenseProductVersion nvarchar(50) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD LocaleBuild nvarchar(50) NULL
GO
ALTER TABLE tblVmwareProductInfo ADD LocaleVersion nvarchar(50) NULL
GO
ALTER TABLE tblVmwareGuest ADD ToolsStatus nvarchar(50) NULL
GO
-- Citrix XenServer (tblCitrixPool, tblCitrixHost and tblCitrixPhysicalInterface of db/service.sql hold what the IP scan
-- writes): what a pool's scan stores of its settings, hosts, guests, interfaces, networks, storages, disks and vApps.
ALTER TABLE tblCitrixPool ADD Description nvarchar(1000) NULL
GO
ALTER TABLE tblCitrixPool ADD Tags nvarchar(1000) NULL
GO
ALTER TABLE tblCitrixPool ADD CpuCount int NULL
GO
ALTER TABLE tblCitrixPool ADD SocketCount int NULL
GO
ALTER TABLE tblCitrixPool ADD CpuVendor nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPool ADD HighAvailability bit NULL
GO
ALTER TABLE tblCitrixPool ADD HighAvailabilityAllowOvercommit bit NULL
GO
ALTER TABLE tblCitrixPool ADD HighAvailabilityClusterStack nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPool ADD HighAvailabilityHostFailuresToTolerate int NULL
GO
ALTER TABLE tblCitrixPool ADD HighAvailabilityOvercommitted bit NULL
GO
ALTER TABLE tblCitrixPool ADD HighAvailabilityPlanExistsFor int NULL
GO
ALTER TABLE tblCitrixPool ADD LivePatching bit NULL
GO
ALTER TABLE tblCitrixPool ADD PolicyNoVendorDevice bit NULL
GO
ALTER TABLE tblCitrixPool ADD RedoLog bit NULL
GO
ALTER TABLE tblCitrixPool ADD VSwitchController nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPool ADD WorkloadBalancing bit NULL
GO
ALTER TABLE tblCitrixPool ADD WorkloadBalancingUrl nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPool ADD WorkloadBalancingUsername nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPool ADD WorkloadBalancingVerifyCert bit NULL
GO
ALTER TABLE tblCitrixPool ADD DefaultStorageID int NULL
GO
ALTER TABLE tblCitrixPool ADD CrashDumpStorageID int NULL
GO
ALTER TABLE tblCitrixPool ADD SuspendImageStorageID int NULL
GO
ALTER TABLE tblCitrixHost ADD AssetID int NULL
GO
ALTER TABLE tblCitrixHost ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblCitrixHost ADD Description nvarchar(1000) NULL
GO
ALTER TABLE tblCitrixHost ADD Edition nvarchar(300) NULL
GO
ALTER TABLE tblCitrixHost ADD Enabled bit NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD DeviceName nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD Mtu int NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD Speed nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD Dns nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD Gateway nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD Netmask nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD Vendor nvarchar(300) NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD LastUpdated datetime NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD CurrentlyAttached bit NULL
GO
ALTER TABLE tblCitrixPhysicalInterface ADD DisallowUnplug bit NULL
GO
CREATE TABLE tblCitrixGuest (
    GuestID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HostID int NOT NULL,
    AssetID int NULL,
    ApplianceID int NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(1000) NULL,
    Memory bigint NULL,
    CpuCount int NULL,
    State nvarchar(50) NULL,
    Live bit NULL,
    LastUpdated datetime NULL
)
GO
CREATE TABLE tblCitrixVirtualInterface (
    GuestID int NOT NULL,
    Device nvarchar(50) NULL,
    Mac nvarchar(100) NULL,
    MacAutoGenerated bit NULL,
    Mtu int NULL,
    Gateway nvarchar(300) NULL,
    StatusCode nvarchar(50) NULL,
    StatusDetails nvarchar(1000) NULL,
    CurrentlyAttached bit NULL,
    QosAlgorithmType nvarchar(300) NULL,
    QosAlgorithms nvarchar(1000) NULL
)
GO
CREATE TABLE tblCitrixNetwork (
    NetworkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PoolID int NOT NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(1000) NULL,
    Bridge nvarchar(300) NULL,
    Mtu int NULL,
    Tags nvarchar(1000) NULL
)
GO
CREATE TABLE tblCitrixStorage (
    StorageID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PoolID int NULL,
    HostID int NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(1000) NULL,
    PhysicalSize bigint NULL,
    PhysicalUtilization bigint NULL,
    VirtualAllocation bigint NULL,
    Type nvarchar(50) NULL,
    ContentType nvarchar(50) NULL,
    [Clustered] bit NULL,
    IsToolsStorage bit NULL,
    LocalCache bit NULL,
    Tags nvarchar(1000) NULL
)
GO
CREATE TABLE tblCitrixPhysicalBlockDevice (
    StorageID int NOT NULL,
    CurrentlyAttached bit NULL,
    Location nvarchar(1000) NULL,
    Username nvarchar(300) NULL,
    Type nvarchar(50) NULL,
    Version nvarchar(50) NULL
)
GO
CREATE TABLE tblCitrixVirtualDiskImage (
    VdiID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    StorageID int NOT NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(1000) NULL,
    AllowCaching bit NULL,
    IsASnapshot bit NULL,
    Location nvarchar(1000) NULL,
    Managed bit NULL,
    MetadataLatest bit NULL,
    Missing bit NULL,
    OnBoot nvarchar(50) NULL,
    PhysicalUtilisation bigint NULL,
    [ReadOnly] bit NULL,
    Sharable bit NULL,
    StorageLock bit NULL,
    Tags nvarchar(1000) NULL,
    Type nvarchar(50) NULL,
    VirtualSize bigint NULL
)
GO
CREATE TABLE tblCitrixVirtualBlockDevice (
    GuestID int NOT NULL,
    VdiID int NULL,
    Bootable bit NULL,
    CurrentlyAttached bit NULL,
    Device nvarchar(50) NULL,
    Empty bit NULL,
    Mode nvarchar(50) NULL,
    QosAlgorithmParameters nvarchar(1000) NULL,
    QosAlgorithmType nvarchar(300) NULL,
    QosSupportedAlgorithms nvarchar(1000) NULL,
    RuntimeProperties nvarchar(1000) NULL,
    StatusCode nvarchar(50) NULL,
    StatusDetails nvarchar(1000) NULL,
    StorageLock bit NULL,
    Type nvarchar(50) NULL,
    Unpluggable bit NULL,
    UserDevice nvarchar(50) NULL
)
GO
CREATE TABLE tblCitrixAppliance (
    ApplianceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PoolID int NOT NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(1000) NULL
)
GO
-- A XenServer guest's extra information by kind (the maps and lists of the guest's record that the scan reads), and a
-- pool's patches, restrictions, other configuration and templates; the guest and pool tabs read them through these views.
CREATE TABLE tsysCitrixGuestExtraInfoTypes (
    InfoTypeID int NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    ExtraInfoTypeIcon16 nvarchar(100) NULL,
    IsDictionary bit NOT NULL DEFAULT 1
)
GO
INSERT INTO tsysCitrixGuestExtraInfoTypes (InfoTypeID, Name, ExtraInfoTypeIcon16, IsDictionary) VALUES (1, 'Other config', 'ExtraInfo.png', 1)
GO
INSERT INTO tsysCitrixGuestExtraInfoTypes (InfoTypeID, Name, ExtraInfoTypeIcon16, IsDictionary) VALUES (2, 'Platform', 'ExtraInfo.png', 1)
GO
INSERT INTO tsysCitrixGuestExtraInfoTypes (InfoTypeID, Name, ExtraInfoTypeIcon16, IsDictionary) VALUES (3, 'Tags', 'ExtraInfo.png', 0)
GO
CREATE TABLE tblCitrixGuestExtraInfo (
    GuestID int NOT NULL,
    InfoTypeID int NOT NULL,
    Name nvarchar(300) NULL,
    Value nvarchar(2000) NULL
)
GO
CREATE TABLE tblCitrixPoolPatch (
    PoolID int NOT NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(1000) NULL,
    Version nvarchar(50) NULL,
    Applied bit NULL
)
GO
CREATE TABLE tblCitrixPoolRestriction (
    PoolID int NOT NULL,
    Name nvarchar(300) NULL,
    Value bit NULL
)
GO
CREATE TABLE tblCitrixPoolOtherConfiguration (
    PoolID int NOT NULL,
    Name nvarchar(300) NULL,
    Value nvarchar(2000) NULL,
    IsCustomField bit NULL
)
GO
CREATE TABLE tblCitrixPoolTemplate (
    PoolID int NOT NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(1000) NULL
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50configcitrixguestExtraInfo', 'SELECT Name, Value FROM tblCitrixGuestExtraInfo WHERE GuestID = @guestId AND InfoTypeID = @infoTypeId ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50configcitrixPoolPatch', 'SELECT Name, Description, Version, Applied FROM tblCitrixPoolPatch WHERE PoolID = @poolId ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50configcitrixPoolRestriction', 'SELECT Name, Value FROM tblCitrixPoolRestriction WHERE PoolID = @poolId ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50configcitrixPoolOtherConfiguration', 'SELECT Name, Value, IsCustomField FROM tblCitrixPoolOtherConfiguration WHERE PoolID = @poolId ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50configcitrixPoolTemplate', 'SELECT Name, Description FROM tblCitrixPoolTemplate WHERE PoolID = @poolId ORDER BY Name')
GO
-- the reports that a program's name, version and publisher link on the software tabs (softcomp.aspx, softlinux.aspx)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50FindsoftwareFull', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblSoftware INNER JOIN tblAssets ON tblAssets.AssetID = tblSoftware.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftwareUni.softwareName = @soft ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50FindsoftwareFullVersion', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblSoftware INNER JOIN tblAssets ON tblAssets.AssetID = tblSoftware.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftwareUni.softwareName = @soft AND tblSoftware.softwareVersion = @v ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50FindSoftwareByPublisher', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblSoftware INNER JOIN tblAssets ON tblAssets.AssetID = tblSoftware.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftwareUni.SoftwarePublisher = @publisher ORDER BY tblSoftwareUni.softwareName, tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50FindsoftwareFullLinux', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblLinuxSoftware.Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblLinuxSoftware INNER JOIN tblAssets ON tblAssets.AssetID = tblLinuxSoftware.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblLinuxSoftware.softID WHERE tblSoftwareUni.softwareName = @soft ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50FindsoftwareFullLinuxVersion', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblLinuxSoftware.Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblLinuxSoftware INNER JOIN tblAssets ON tblAssets.AssetID = tblLinuxSoftware.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblLinuxSoftware.softID WHERE tblSoftwareUni.softwareName = @soft AND tblLinuxSoftware.Version = @v ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50FindLinuxSoftwareByPublisher', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblLinuxSoftware.Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblLinuxSoftware INNER JOIN tblAssets ON tblAssets.AssetID = tblLinuxSoftware.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblLinuxSoftware.softID WHERE tblSoftwareUni.SoftwarePublisher = @publisher ORDER BY tblSoftwareUni.softwareName, tblAssets.AssetName')
GO
-- the reports that a Windows feature's name and caption link on the features tab (softcomp.aspx?maindet=features)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50FeaturesRep', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblFeatureUni.featureName AS Feature, tblFeatureUni.featureCaption AS Caption FROM tblfeature INNER JOIN tblAssets ON tblAssets.AssetID = tblfeature.AssetID INNER JOIN tblFeatureUni ON tblFeatureUni.featuniid = tblfeature.featUniId WHERE tblFeatureUni.featureName = @feat ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50FeaturesRepCapt', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblFeatureUni.featureName AS Feature, tblFeatureUni.featureCaption AS Caption FROM tblfeature INNER JOIN tblAssets ON tblAssets.AssetID = tblfeature.AssetID INNER JOIN tblFeatureUni ON tblFeatureUni.featuniid = tblfeature.featUniId WHERE tblFeatureUni.featureCaption = @feat ORDER BY tblAssets.AssetName')
GO
-- the report of the assets' data of an OID that an OID links (assetOIDs.aspx, the mappings of a custom OID scanning target)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50OIDAssets', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblOIDData.Label, tblOIDData.OidKey, tblOIDData.Data FROM tblOIDData INNER JOIN tblAssets ON tblAssets.AssetID = tblOIDData.AssetID WHERE tblOIDData.OidKey = @key ORDER BY tblAssets.AssetName')
GO
-- the reports of the ESXi hosts in a datacenter or cluster and of the datastores in a datastore cluster that the VMware section links (Asset/Summary/VmwareSummaryData.aspx)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50datacenteresxis', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblVmwareInfo.Version, tblVmwareInfo.ConnectionState, tblAssets.Lastseen FROM tblVmwareInfo INNER JOIN tblAssets ON tblAssets.AssetID = tblVmwareInfo.AssetID WHERE tblVmwareInfo.DatacenterId = CAST(@datacenterid AS int) ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50clusteresxis', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblVmwareInfo.Version, tblVmwareInfo.ConnectionState, tblAssets.Lastseen FROM tblVmwareInfo INNER JOIN tblAssets ON tblAssets.AssetID = tblVmwareInfo.AssetID WHERE tblVmwareInfo.EsxiClusterId = CAST(@clusterid AS int) ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50datastoreclusterdatastores', 'SELECT tblVmwareDatastores.Name AS Datastore, tblVmwareDatastores.Type, tblVmwareDatastores.TotalSpace, tblVmwareDatastores.FreeSpace, tblAssets.AssetID, tblAssets.AssetName FROM tblVmwareDatastores LEFT OUTER JOIN tblVmwareInfo ON tblVmwareInfo.VmwareID = tblVmwareDatastores.HostID LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblVmwareInfo.AssetID WHERE tblVmwareDatastores.DatastoreClusterID = CAST(@datastoreclusterid AS int) ORDER BY tblVmwareDatastores.Name, tblAssets.AssetName')
GO

-- G07: custom scanning, credentials, OID scanning, asset radar and relay pages (T-SQL).
-- Custom scanning (Scanning/CustomScanning): the files, registry values and Linux files that scans look for.
CREATE TABLE tsysFiles (
    VersionID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Searchfile nvarchar(500) NOT NULL,
    Enabled bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE tsysRegistry (
    RegID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Rootkey nvarchar(50) NOT NULL,
    RegPath nvarchar(500) NOT NULL,
    Regvalue nvarchar(300) NULL,
    Enabled bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE tsysLinuxFileScanning (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    FilePath nvarchar(500) NOT NULL,
    Enabled bit NOT NULL DEFAULT 1
)
GO
-- Asset radar (Scanning/AssetRadar): the interfaces it listens on, a server's compatibility and the checks asked of its service.
ALTER TABLE tsysAssetRadarInterfaces ADD Enabled bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD AssetRadarCompatible bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD AssetRadarCompatibleLastScanned datetime NULL
GO
ALTER TABLE tsysASServers ADD CheckAssetRadarCompatibilityNow bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD InstallAssetRadarDriverNow bit NOT NULL DEFAULT 0
GO
-- Asset radar logs (Scanning/report.aspx, the Scanning menu's): the devices that a server's radar saw (@server), or every server's,
-- with the asset of their MAC address; DeviceID, AssetID, IPv4Address and DiscoveredBy are what the report page's script reads.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50AssetRadarLogForServer', 'SELECT d.DeviceID, a.AssetID, a.AssetName, d.Ipv4Address AS IPv4Address, d.Ipv6Address AS IPv6Address, d.MacAddress, d.Servername AS DiscoveredBy, d.LastSeen FROM tblAssetRadarDevice d LEFT OUTER JOIN tblAssets a ON a.Mac = d.MacAddress WHERE d.Servername = @server ORDER BY d.LastSeen DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50AssetRadarLogForAllServers', 'SELECT d.DeviceID, a.AssetID, a.AssetName, d.Ipv4Address AS IPv4Address, d.Ipv6Address AS IPv6Address, d.MacAddress, d.Servername AS DiscoveredBy, d.LastSeen FROM tblAssetRadarDevice d LEFT OUTER JOIN tblAssets a ON a.Mac = d.MacAddress ORDER BY d.LastSeen DESC')
GO
-- Scanning credentials (Scanning/Credentials) and what they are mapped to, in the order they are tried (Priority).
CREATE TABLE tsysCredentials (
    CredID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Credname nvarchar(150) NOT NULL,
    Credtype int NOT NULL,
    Username nvarchar(300) NOT NULL DEFAULT '',
    Password nvarchar(max) NULL,
    Password2 nvarchar(max) NULL,
    PasswordSudo nvarchar(max) NULL,
    ApiURL nvarchar(500) NOT NULL DEFAULT '',
    ApiKey nvarchar(max) NULL,
    SshSubType int NOT NULL DEFAULT 0,
    SshKey nvarchar(max) NULL,
    CertificateThumbprint nvarchar(200) NULL,
    AuthenticationDigest int NOT NULL DEFAULT 0,
    PrivacyProtocol int NOT NULL DEFAULT 0,
    Flags int NOT NULL DEFAULT 0,
    AzureApplicationId nvarchar(200) NULL,
    IntuneApplicationId nvarchar(200) NULL,
    SccmServer nvarchar(300) NULL,
    LapsServer nvarchar(300) NULL,
    LapsGpo nvarchar(300) NULL,
    Context nvarchar(300) NULL,
    GlobalKey bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysCredentialMappings (
    MappingID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MappingType int NOT NULL,
    Target nvarchar(300) NOT NULL,
    CredID int NOT NULL,
    Priority int NOT NULL DEFAULT 0
)
GO
-- The global credentials that the credentials list shows first (an empty login until one is set).
INSERT INTO tsysCredentials (Credname, Credtype, GlobalKey) VALUES ('Global SSH', 4, 1)
GO
INSERT INTO tsysCredentials (Credname, Credtype, GlobalKey) VALUES ('Global ESXi', 5, 1)
GO
INSERT INTO tsysCredentials (Credname, Credtype, GlobalKey) VALUES ('Global AWS', 11, 1)
GO
INSERT INTO tsysCredentials (Credname, Credtype, GlobalKey) VALUES ('Global Citrix', 10, 1)
GO
-- LsAgent (Scanning/Echo): the groups as the pages know them, the scanning servers their agents send scans to, the agents'
-- state and group, the relay's last answer and the schedules a group can take.
ALTER TABLE tsysEchoGroups ADD LsAgentGroupID nvarchar(36) NULL
GO
ALTER TABLE tsysEchoGroups ADD Status int NOT NULL DEFAULT 1
GO
ALTER TABLE tsysEchoGroups ADD ScheduleID int NULL
GO
ALTER TABLE tsysEchoGroups ADD AutoUpdate bit NOT NULL DEFAULT 0
GO
CREATE TABLE tsysEchoGroupUrls (
    EchoUrlID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GroupID int NOT NULL,
    Servername nvarchar(150) NOT NULL,
    UrlOrder int NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysLsAgentSchedules (
    ScheduleID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ScheduleName nvarchar(300) NOT NULL
)
GO
ALTER TABLE tsysEchoAssets ADD Status int NOT NULL DEFAULT 1
GO
ALTER TABLE tsysEchoAssets ADD GroupID int NULL
GO
ALTER TABLE tsysEchoAssets ADD AssetName nvarchar(300) NULL
GO
ALTER TABLE tsysEchoAssets ADD IPAddress nvarchar(100) NULL
GO
ALTER TABLE tsysEchoRelayConfig ADD RelayErrorMessage nvarchar(500) NULL
GO
-- Prerequisites (Prerequisites/PrerequisitesCheck.aspx): the checks asked of a scanning server's service and their state
-- (-1 until it answers, 0 passed, 1 failed).
CREATE TABLE tsysPrerequisiteChecks (
    Servername nvarchar(150) NOT NULL,
    Type int NOT NULL,
    Number int NOT NULL,
    State int NOT NULL DEFAULT -1
)
GO
-- Custom OID scanning (Scanning/CustomOidScanning): the SNMP targets whose OIDs scans read, and the OIDs of each.
CREATE TABLE tsysOIDTargetTypes (
    TargetTypeID int NOT NULL PRIMARY KEY,
    TargetType nvarchar(50) NOT NULL,
    Icon nvarchar(100) NOT NULL
)
GO
INSERT INTO tsysOIDTargetTypes (TargetTypeID, TargetType, Icon) VALUES (1, 'Asset', 'asset16.png'), (2, 'Asset type', 'assettype16.png'), (3, 'Asset group', 'assetgroup16.png'), (4, 'Dynamic asset group', 'assetgroup16.png'), (5, 'IP range', 'iprange16.png'), (6, 'Report', 'report16.png')
GO
CREATE TABLE tsysOIDTargets (
    TargetID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TargetTypeID int NOT NULL,
    Target nvarchar(500) NOT NULL,
    Manufacturer nvarchar(150) NULL,
    Model nvarchar(150) NULL,
    Enabled bit NOT NULL DEFAULT 1,
    DeleteOnRescan bit NOT NULL DEFAULT 0,
    Description nvarchar(max) NULL
)
GO
CREATE TABLE tsysOIDTargetKeys (
    KeyID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TargetID int NOT NULL,
    OidKey nvarchar(300) NOT NULL,
    Label nvarchar(150) NULL
)
GO

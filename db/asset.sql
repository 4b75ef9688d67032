-- The assets and what asset.master shows of them (T-SQL).
CREATE TABLE tblAssets (
    AssetID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetUnique nvarchar(300) NOT NULL,
    AssetName nvarchar(150) NOT NULL,
    Assettype int NOT NULL,
    Domain nvarchar(150) NULL,
    IPAddress nvarchar(100) NULL,
    Mac nvarchar(100) NULL,
    Uptime bigint NULL,
    Scanserver nvarchar(150) NULL,
    OScode nvarchar(100) NULL,
    FQDN nvarchar(300) NULL,
    SP int NULL,
    Firstseen datetime NULL,
    Lastseen datetime NULL,
    Lasttried datetime NULL,
    Description nvarchar(300) NULL,
    Memory int NULL,
    HostTypeId int NULL,
    IsEnabled bit NULL,
    SnmpOID nvarchar(300) NULL,
    LastAssetRadarScan datetime NULL,
    LastIPScan datetime NULL,
    LastWorkgroupScan datetime NULL,
    IPNumeric bigint NULL
)
GO
CREATE TABLE tblAssetCustom (
    AssetID int NOT NULL PRIMARY KEY,
    Manufacturer nvarchar(150) NULL,
    Model nvarchar(150) NULL,
    Serialnumber nvarchar(150) NULL,
    SystemSKU nvarchar(150) NULL,
    State int NOT NULL DEFAULT 1,
    Location nvarchar(150) NULL,
    Contact nvarchar(150) NULL,
    Department nvarchar(150) NULL,
    Branchoffice nvarchar(150) NULL,
    Building nvarchar(150) NULL,
    BarCode nvarchar(150) NULL,
    OrderNumber nvarchar(150) NULL,
    PurchaseDate datetime NULL,
    Warrantydate datetime NULL,
    Custom1 nvarchar(max) NULL,
    Custom2 nvarchar(max) NULL,
    Custom3 nvarchar(max) NULL,
    Custom4 nvarchar(max) NULL,
    Custom5 nvarchar(max) NULL,
    Custom6 nvarchar(max) NULL,
    Custom7 nvarchar(max) NULL,
    Custom8 nvarchar(max) NULL,
    Custom9 nvarchar(max) NULL,
    Custom10 nvarchar(max) NULL,
    Custom11 nvarchar(max) NULL,
    Custom12 nvarchar(max) NULL,
    Custom13 nvarchar(max) NULL,
    Custom14 nvarchar(max) NULL,
    Custom15 nvarchar(max) NULL,
    Custom16 nvarchar(max) NULL,
    Custom17 nvarchar(max) NULL,
    Custom18 nvarchar(max) NULL,
    Custom19 nvarchar(max) NULL,
    Custom20 nvarchar(max) NULL
)
GO
CREATE TABLE tblState (
    State int NOT NULL PRIMARY KEY,
    Statename nvarchar(100) NOT NULL
)
GO
INSERT INTO tblState (State, Statename) VALUES (1, 'Active')
GO
INSERT INTO tblState (State, Statename) VALUES (2, 'Non-active')
GO
CREATE TABLE tsysAssetTypes (
    AssetType int NOT NULL PRIMARY KEY,
    AssetTypename nvarchar(100) NOT NULL,
    AssetTypeIcon10 nvarchar(100) NULL,
    AssetTypeIcon16 nvarchar(100) NULL,
    AssetTypeIcon48 nvarchar(100) NULL
)
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (-1, 'Windows', 'windows10.png', 'windows16.png', 'windows48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (16, 'Printer', 'printer10.png', 'printer16.png', 'printer48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (66, 'Location', 'location10.png', 'location16.png', 'location48.png')
GO
-- the other types of the scans' AssetTypes, so that their assets are counted and named where the pages join their type
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (0, 'Unknown', 'unknown10.png', 'unknown16.png', 'unknown48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (1, 'Network', 'network10.png', 'network16.png', 'network48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (2, 'Linux', 'linux10.png', 'linux16.png', 'linux48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (3, 'Mac', 'mac10.png', 'mac16.png', 'mac48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (4, 'Unix', 'unix10.png', 'unix16.png', 'unix48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (5, 'NAS', 'nas10.png', 'nas16.png', 'nas48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (6, 'Web server', 'webserver10.png', 'webserver16.png', 'webserver48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (7, 'FTP server', 'ftpserver10.png', 'ftpserver16.png', 'ftpserver48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (8, 'SMTP server', 'smtpserver10.png', 'smtpserver16.png', 'smtpserver48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (9, 'IP phone', 'ipphone10.png', 'ipphone16.png', 'ipphone48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (10, 'iPad/iPhone', 'ipadiphone10.png', 'ipadiphone16.png', 'ipadiphone48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (11, 'Appliance host', 'appliancehost10.png', 'appliancehost16.png', 'appliancehost48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (12, 'Network device', 'networkdevice10.png', 'networkdevice16.png', 'networkdevice48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (13, 'vCenter', 'vcenter10.png', 'vcenter16.png', 'vcenter48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (14, 'XenServer', 'xenserver10.png', 'xenserver16.png', 'xenserver48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (15, 'Citrix pool', 'citrixpool10.png', 'citrixpool16.png', 'citrixpool48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (17, 'Chromecast', 'chromecast10.png', 'chromecast16.png', 'chromecast48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (18, 'VMware host', 'vmwarehost10.png', 'vmwarehost16.png', 'vmwarehost48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (19, 'VMware guest', 'vmwareguest10.png', 'vmwareguest16.png', 'vmwareguest48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (20, 'Router', 'router10.png', 'router16.png', 'router48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (21, 'Switch', 'switch10.png', 'switch16.png', 'switch48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (22, 'VoIP phone', 'voipphone10.png', 'voipphone16.png', 'voipphone48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (23, 'Load balancer', 'loadbalancer10.png', 'loadbalancer16.png', 'loadbalancer48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (24, 'Google Cast', 'googlecast10.png', 'googlecast16.png', 'googlecast48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (84, 'Chrome OS', 'chromeos10.png', 'chromeos16.png', 'chromeos48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (26, 'Monitor', 'monitor10.png', 'monitor16.png', 'monitor48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (27, 'Web', 'web10.png', 'web16.png', 'web48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (28, 'Desktop', 'desktop10.png', 'desktop16.png', 'desktop48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (29, 'Server', 'server10.png', 'server16.png', 'server48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (30, 'Laptop', 'laptop10.png', 'laptop16.png', 'laptop48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (31, 'Azure resource group', 'azureresourcegroup10.png', 'azureresourcegroup16.png', 'azureresourcegroup48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (32, 'Server general', 'servergeneral10.png', 'servergeneral16.png', 'servergeneral48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (33, 'Handheld', 'handheld10.png', 'handheld16.png', 'handheld48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (34, 'Disk drive', 'diskdrive10.png', 'diskdrive16.png', 'diskdrive48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (35, 'Removable media device', 'removablemediadevice10.png', 'removablemediadevice16.png', 'removablemediadevice48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (36, 'IP special device', 'ipspecialdevice10.png', 'ipspecialdevice16.png', 'ipspecialdevice48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (37, 'AV/IP control device', 'avipcontroldevice10.png', 'avipcontroldevice16.png', 'avipcontroldevice48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (76, 'AWS container', 'awscontainer10.png', 'awscontainer16.png', 'awscontainer48.png')
GO
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES (92, 'Virtual machine', 'virtualmachine10.png', 'virtualmachine16.png', 'virtualmachine48.png')
GO
CREATE TABLE tsysOS (
    OScode nvarchar(100) NOT NULL PRIMARY KEY,
    OSname nvarchar(150) NOT NULL,
    Image nvarchar(100) NULL,
    Sortorder int NULL
)
GO
CREATE TABLE tblComputersystem (
    AssetID int NOT NULL PRIMARY KEY,
    Domainrole int NULL,
    SystemType nvarchar(100) NULL
)
GO
CREATE TABLE tsysAssetVendors (
    Vendor nvarchar(150) NOT NULL PRIMARY KEY,
    Vendorlogo nvarchar(150) NULL,
    AssetLink nvarchar(500) NULL
)
GO
CREATE TABLE tsysactions (
    ActionID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Description nvarchar(150) NOT NULL,
    Action nvarchar(max) NOT NULL,
    Icon nvarchar(100) NULL,
    Sortorder int NOT NULL,
    enabled bit NOT NULL,
    confirmation bit NOT NULL,
    advanced bit NOT NULL,
    ishyperlink bit NOT NULL
)
GO
CREATE TABLE tsysCustomNames (
    CustomID int NOT NULL PRIMARY KEY,
    Custom nvarchar(50) NOT NULL,
    Displayname nvarchar(150) NOT NULL,
    Info nvarchar(500) NOT NULL,
    Type int NOT NULL,
    [Values] nvarchar(max) NOT NULL
)
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (1, 'Custom1', 'Custom1', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (2, 'Custom2', 'Custom2', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (3, 'Custom3', 'Custom3', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (4, 'Custom4', 'Custom4', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (5, 'Custom5', 'Custom5', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (6, 'Custom6', 'Custom6', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (7, 'Custom7', 'Custom7', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (8, 'Custom8', 'Custom8', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (9, 'Custom9', 'Custom9', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (10, 'Custom10', 'Custom10', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (11, 'Custom11', 'Custom11', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (12, 'Custom12', 'Custom12', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (13, 'Custom13', 'Custom13', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (14, 'Custom14', 'Custom14', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (15, 'Custom15', 'Custom15', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (16, 'Custom16', 'Custom16', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (17, 'Custom17', 'Custom17', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (18, 'Custom18', 'Custom18', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (19, 'Custom19', 'Custom19', '', 0, '')
GO
INSERT INTO tsysCustomNames (CustomID, Custom, Displayname, Info, Type, [Values]) VALUES (20, 'Custom20', 'Custom20', '', 0, '')
GO
CREATE TABLE tblAssetRelations (
    RelationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ParentAssetID int NOT NULL,
    ChildAssetID int NOT NULL,
    Type int NOT NULL,
    Comments nvarchar(max) NULL
)
GO
CREATE TABLE tblDiskdrives (
    DiskID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(100) NOT NULL,
    Volumename nvarchar(150) NULL,
    Freespace bigint NULL,
    Size bigint NULL,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblNetwork (
    NetworkID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Description nvarchar(300) NULL,
    MACAddress nvarchar(100) NULL,
    IPAddress nvarchar(300) NULL,
    LastSeen datetime NULL,
    SwitchAssetID int NULL,
    Portname nvarchar(100) NULL,
    IfIndex int NULL,
    IfDescription nvarchar(300) NULL,
    IfName nvarchar(150) NULL,
    IfAlias nvarchar(150) NULL
)
GO
CREATE TABLE tblSoundDevice (
    SoundID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL
)
GO
CREATE TABLE tblBaseBoard (
    BaseBoardID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Manufacturer nvarchar(150) NULL,
    Product nvarchar(150) NULL
)
GO
CREATE TABLE tblVideoController (
    VideoControllerID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    MaxRam decimal(18, 0) NULL
)
GO
CREATE TABLE tblCDROMDrive (
    CDROMID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Drive nvarchar(20) NULL,
    Caption nvarchar(300) NULL
)
GO
CREATE TABLE tblAssetComments (
    CommentID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Comment nvarchar(max) NOT NULL,
    Added datetime NOT NULL DEFAULT GETDATE(),
    AddedBy nvarchar(300) NULL
)
GO
CREATE TABLE tblAssetDocs (
    DocID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Filename nvarchar(300) NOT NULL
)
GO
CREATE TABLE tblAssetErrors (
    ErrorID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Message nvarchar(max) NOT NULL
)
GO
CREATE TABLE tblDeploymentLog (
    LogID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    PackageID int NOT NULL
)
GO
CREATE TABLE tblOIDData (
    AssetID int NOT NULL,
    OidKey nvarchar(300) NOT NULL,
    Label nvarchar(150) NULL,
    Data nvarchar(max) NULL
)
GO
CREATE TABLE tblHyperVGuest (
    HyperVGuestID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    GuestAssetID int NULL,
    Name nvarchar(150) NOT NULL
)
GO
CREATE TABLE tsysPackageShares (
    ShareID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Path nvarchar(500) NOT NULL
)
GO
CREATE TABLE htblticket (
    ticketid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ticketstateid int NOT NULL
)
GO
CREATE TABLE htblticketasset (
    ticketid int NOT NULL,
    assetid int NOT NULL
)
GO

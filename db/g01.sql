-- The site shell's pages (G01): what asset.aspx, the actions handlers, api.aspx and export.aspx read and write (T-SQL).
-- asset.aspx: the asset's last user, processors, maintenance dates and comments
ALTER TABLE tblAssets ADD Username nvarchar(300) NULL
GO
ALTER TABLE tblAssets ADD Userdomain nvarchar(300) NULL
GO
ALTER TABLE tblAssets ADD NrProcessors int NULL
GO
ALTER TABLE tblAssets ADD Processor nvarchar(300) NULL
GO
ALTER TABLE tblAssetCustom ADD Comments nvarchar(max) NULL
GO
ALTER TABLE tblAssetCustom ADD LastPatched datetime NULL
GO
ALTER TABLE tblAssetCustom ADD LastFullbackup datetime NULL
GO
ALTER TABLE tblAssetCustom ADD LastFullimage datetime NULL
GO
-- the devices of the VMware Workspace One UEM (AirWatch), Intune, Azure and OT scans, and the guests of the ESXi hosts
CREATE TABLE tblAirWatchUser (
    AirWatchUserId int NOT NULL PRIMARY KEY,
    Username nvarchar(300) NULL,
    Userdomain nvarchar(300) NULL,
    Displayname nvarchar(300) NULL,
    LastChanged datetime NULL
)
GO
CREATE TABLE tblAirWatchDevice (
    AirWatchDeviceId int NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    AirWatchUserId int NULL,
    LastChanged datetime NULL
)
GO
CREATE TABLE tblIntuneDevice (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL
)
GO
CREATE TABLE tblAzureVirtualMachine (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL
)
GO
CREATE TABLE tblOTModule (
    Id uniqueidentifier NOT NULL PRIMARY KEY DEFAULT NEWID(),
    AssetId int NULL
)
GO
CREATE TABLE tblVmwareInfo (
    VmwareID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Version nvarchar(100) NULL
)
GO
CREATE TABLE tblVmwareGuest (
    GuestID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HostID int NOT NULL,
    AssetID int NULL,
    Name nvarchar(150) NULL
)
GO
-- the SCCM servers scanned and the assets of their clients (Sccm.master, HardwareConfigMenu.aspx)
CREATE TABLE tblSccmServer (
    SccmServerId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL
)
GO
CREATE TABLE tblSccmAsset (
    SccmAssetId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    LastScanDate datetime NULL
)
GO
-- the place of an asset's pin on its location's map ("left;top", -1;-1 where it is not placed), location.aspx and Map.aspx
ALTER TABLE tblAssetRelations ADD Coordinates nvarchar(50) NULL
GO
-- AssetActions.aspx: a document's display name, the users
-- that the Entra ID (Azure AD) scans find (the user selection dialog)
ALTER TABLE tblAssetDocs ADD Displayname nvarchar(300) NULL
GO
CREATE TABLE tblAzureAdUser (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserPrincipalName nvarchar(300) NOT NULL,
    DisplayName nvarchar(300) NULL
)
GO
-- the label sheets that QR codes are printed on (columns x rows), AssetActions.aspx?action=labeldocs
CREATE TABLE tsysLabelDocs (
    type nvarchar(20) NOT NULL PRIMARY KEY
)
GO
INSERT INTO tsysLabelDocs (type) VALUES ('2x2')
GO
INSERT INTO tsysLabelDocs (type) VALUES ('4x3')
GO
INSERT INTO tsysLabelDocs (type) VALUES ('5x3')
GO
INSERT INTO tsysLabelDocs (type) VALUES ('5x4')
GO
INSERT INTO tsysLabelDocs (type) VALUES ('7x3')
GO
INSERT INTO tsysLabelDocs (type) VALUES ('8x2')
GO
INSERT INTO tsysLabelDocs (type) VALUES ('8x3')
GO
-- GlobalActions.aspx: the notices closed (new features and installation notifications for the installation, info
-- blocks for a user, or for everyone without a UserId), the messages for the users that they dismissed (notification.aspx; the
-- messages, tblNotification, in db/svc-cleanup.sql)
CREATE TABLE tsysNewFeaturesHidden (
    FeatureId int NOT NULL
)
GO
CREATE TABLE tsysLocalInstallationNotificationsHidden (
    NotificationId int NOT NULL
)
GO
CREATE TABLE tsysInfoBlocksHidden (
    InfoBlockId int NOT NULL,
    UserId int NULL
)
GO
CREATE TABLE tblNotificationDismissed (
    NotificationId int NOT NULL,
    UserId int NOT NULL
)
GO
-- the asset page's tab that a rescan request (rescan.aspx) takes from the site map: Audit scans the audit only
CREATE TABLE tblSiteMap (
    urlpage nvarchar(200) NULL,
    selectiontab nvarchar(100) NULL
)
GO

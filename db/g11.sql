-- The dashboard's and widgets' tables (G11); the widget list itself is in db/web.sql beside its table.
CREATE TABLE tblOperatingsystem (
    OSID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Version nvarchar(100) NULL
)
GO
CREATE TABLE tblSystemEnclosure (
    AssetID int NOT NULL PRIMARY KEY,
    ChassisTypes int NOT NULL
)
GO
CREATE TABLE tsysChassisTypes (
    ChassisTypes int NOT NULL PRIMARY KEY,
    ChassisName nvarchar(100) NOT NULL,
    Image nvarchar(100) NOT NULL
)
GO
INSERT INTO tsysChassisTypes (ChassisTypes, ChassisName, Image) VALUES (3, 'Desktop', 'desktop10.png')
GO
INSERT INTO tsysChassisTypes (ChassisTypes, ChassisName, Image) VALUES (9, 'Laptop', 'laptop10.png')
GO
INSERT INTO tsysChassisTypes (ChassisTypes, ChassisName, Image) VALUES (10, 'Notebook', 'laptop10.png')
GO
INSERT INTO tsysChassisTypes (ChassisTypes, ChassisName, Image) VALUES (17, 'Main System Chassis', 'server10.png')
GO
INSERT INTO tsysChassisTypes (ChassisTypes, ChassisName, Image) VALUES (23, 'Rack Mount Chassis', 'server10.png')
GO
-- The alert report dashboard: its pages, each with reports of tsysreports by priority (1 high, 2 important, 3 informational)
CREATE TABLE tsysDashboardPages (
    PageID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PageName nvarchar(100) NOT NULL,
    PageImage nvarchar(100) NOT NULL DEFAULT 'dashboardsm.gif'
)
GO
INSERT INTO tsysDashboardPages (PageName) VALUES ('Alerts')
GO
CREATE TABLE tsysDashboardReports (
    HomepageID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PageID int NOT NULL,
    Reportquery nvarchar(150) NOT NULL,
    Priority int NOT NULL DEFAULT 1,
    Sortorder int NOT NULL DEFAULT 0,
    Showcolor bit NOT NULL DEFAULT 1
)
GO
-- minutes between reloads of the alert report widget, -1 for none
CREATE TABLE tsysDashboardSettings (
    Refresh int NOT NULL
)
GO
INSERT INTO tsysDashboardSettings (Refresh) VALUES (60)
GO
-- the domain roles of Windows computers (tblComputersystem.Domainrole), as the event widgets filter on them
CREATE TABLE tsysDomainroles (
    Domainrole int NOT NULL PRIMARY KEY,
    Domainrolename nvarchar(100) NOT NULL
)
GO
INSERT INTO tsysDomainroles (Domainrole, Domainrolename) VALUES (0, 'Standalone workstation')
GO
INSERT INTO tsysDomainroles (Domainrole, Domainrolename) VALUES (1, 'Member workstation')
GO
INSERT INTO tsysDomainroles (Domainrole, Domainrolename) VALUES (2, 'Standalone server')
GO
INSERT INTO tsysDomainroles (Domainrole, Domainrolename) VALUES (3, 'Member server')
GO
INSERT INTO tsysDomainroles (Domainrole, Domainrolename) VALUES (4, 'Backup domain controller')
GO
INSERT INTO tsysDomainroles (Domainrole, Domainrolename) VALUES (5, 'Primary domain controller')
GO
-- Exchange: the mailboxes of a scanned Exchange server (tblExchangeServer) and the ActiveSync devices that sync them
CREATE TABLE tblExchangeMailbox (
    MailboxID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ServerAssetID int NOT NULL,
    Mailbox nvarchar(300) NOT NULL,
    Domain nvarchar(150) NULL,
    License nvarchar(100) NULL,
    IsGroup bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblExchangeActiveSyncDevice (
    DeviceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ServerAssetID int NOT NULL,
    AssetID int NULL,
    Mailbox nvarchar(300) NOT NULL,
    DeviceFriendlyName nvarchar(300) NULL,
    DeviceModel nvarchar(300) NULL,
    DeviceOs nvarchar(300) NULL,
    ClientType nvarchar(100) NULL,
    DeviceAccessState nvarchar(100) NULL,
    FirstSyncTime datetime NULL,
    LastSuccessSync datetime NULL
)
GO

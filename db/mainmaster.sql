-- The tables the main master's partial pages read (navigation bar, alert menus, top bar, cloud information).
-- tblAssets, tsysAssetTypes, tblAssetCustom and tblState: db/asset.sql
CREATE TABLE tblAssetGroups (
    AssetGroupID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetGroup nvarchar(150) NOT NULL,
    Dynamic bit NOT NULL,
    Builtin bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblAssetGroupLink (
    AssetGroupID int NOT NULL DEFAULT 0,
    AssetID int NOT NULL
)
GO
CREATE TABLE tsysIPLocations (
    IPLocation nvarchar(150) NULL,
    StartIP bigint NOT NULL,
    EndIP bigint NOT NULL
)
GO
CREATE TABLE tsysreports (
    Reportquery nvarchar(150) NOT NULL PRIMARY KEY,
    Reporttitle nvarchar(250) NOT NULL,
    Total int NOT NULL
)
GO
CREATE TABLE tsysChangeTypes (
    display nvarchar(100) NOT NULL PRIMARY KEY
)
GO
INSERT INTO tsysChangeTypes (display) VALUES ('Software')
GO
CREATE TABLE tblO365Organization (
    TenantId uniqueidentifier NOT NULL PRIMARY KEY,
    Displayname nvarchar(250) NOT NULL
)
GO
CREATE TABLE tblExchangeServer (
    AssetID int NOT NULL PRIMARY KEY
)
GO
CREATE TABLE tblCloudConfiguration (
    CloudConfigurationId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ClientName nvarchar(250) NOT NULL,
    Status int NOT NULL,
    FeedbackMessage nvarchar(max) NULL
)
GO
CREATE TABLE tblCloudSiteInstallation (
    InstallationName nvarchar(250) NOT NULL,
    IsOt bit NOT NULL
)
GO
CREATE TABLE tsysWebsiteClicks (
    Section nvarchar(250) NOT NULL,
    ClickType int NOT NULL,
    UserId int NOT NULL,
    ClickDate datetime NOT NULL
)
GO
CREATE TABLE tsysLocalInstallationNotifications (
    NotificationId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Title nvarchar(250) NOT NULL,
    Icon nvarchar(250) NULL,
    Description nvarchar(max) NULL,
    MenuUrl nvarchar(250) NULL,
    CustomMenuUrlTitle nvarchar(250) NULL,
    KbUrl nvarchar(max) NULL,
    CustomKbUrlTitle nvarchar(250) NULL,
    Criticality int NOT NULL,
    Category int NOT NULL,
    PermissionId int NOT NULL,
    IsDismissable bit NOT NULL,
    EventDateToShow datetime NULL
)
GO
CREATE TABLE tsysNewFeatures (
    FeatureId int NOT NULL PRIMARY KEY,
    Version nvarchar(50) NOT NULL,
    Name nvarchar(250) NOT NULL,
    Description nvarchar(max) NULL,
    Icon nvarchar(250) NULL,
    Link nvarchar(250) NULL,
    MenuLink nvarchar(250) NULL,
    IsGated bit NOT NULL,
    GatedPage nvarchar(250) NULL
)
GO
CREATE TABLE tsysCloudIntroductionHidden (
    UserId int NOT NULL PRIMARY KEY
)
GO

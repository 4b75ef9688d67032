-- The configuration pages' tables (G12) and the rows a new installation starts with (T-SQL).
CREATE TABLE tsysAssetRelationTypes (
    RelationTypeID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    ReverseName nvarchar(100) NOT NULL,
    RelationTypeIcon10 nvarchar(150) NULL,
    RelationTypeIcon16 nvarchar(150) NULL,
    Standard bit NOT NULL DEFAULT 0,
    CloudId uniqueidentifier NULL
)
GO
CREATE TABLE tsysNotificationCategories (
    NotificationCategoryId int NOT NULL PRIMARY KEY,
    CategoryName nvarchar(100) NOT NULL,
    Description nvarchar(max) NULL,
    IsSelected bit NOT NULL DEFAULT 1
)
GO
INSERT INTO tsysNotificationCategories (NotificationCategoryId, CategoryName, Description, IsSelected)
VALUES (-1, 'General', 'Notifications about the installation itself; these are always shown.', 1)
GO
CREATE TABLE tsysMetrics (
    MetricId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Title nvarchar(250) NOT NULL,
    Description nvarchar(max) NULL,
    Data nvarchar(max) NULL,
    LastSent datetime NULL
)
GO
CREATE TABLE htblnews (
    newsid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    type int NOT NULL,
    description nvarchar(250) NOT NULL,
    text nvarchar(max) NULL,
    enabled bit NOT NULL DEFAULT 1,
    sort int NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysLanguages (
    LanguageId int NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    Enabled bit NOT NULL DEFAULT 1,
    IsDefault bit NOT NULL DEFAULT 0
)
GO
INSERT INTO tsysLanguages (LanguageId, Name, Enabled, IsDefault) VALUES (1, 'English', 1, 1)
GO
INSERT INTO tsysLanguages (LanguageId, Name, Enabled, IsDefault) VALUES (2, 'German', 1, 0)
GO
CREATE TABLE tsysHubLinks (
    HubLinkId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    HubName nvarchar(250) NOT NULL,
    HubAddress nvarchar(250) NULL,
    Status int NOT NULL DEFAULT 0,
    Requested datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tsysWebsiteAccessGroups (
    GroupId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(450) NOT NULL,
    Found bit NOT NULL DEFAULT 0,
    Custom bit NOT NULL DEFAULT 0,
    WebsiteAccess bit NOT NULL DEFAULT 0
)
GO
ALTER TABLE tblState ADD CloudId uniqueidentifier NULL
GO
CREATE TABLE tsysassetlinks (
    Vendor nvarchar(150) NOT NULL PRIMARY KEY,
    Assetlink nvarchar(max) NULL
)
GO
CREATE TABLE tsysAssetCustomFieldTypes (
    typeid int NOT NULL PRIMARY KEY,
    typename nvarchar(100) NOT NULL
)
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (0, 'Text')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (1, 'Numeric')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (2, 'Date')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (3, 'Date and time')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (4, 'Drop-down list')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (5, 'Multiple choice list')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (6, 'Yes/No')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (7, 'Hyperlink')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (8, 'E-mail address')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (9, 'Multi-line text')
GO
INSERT INTO tsysAssetCustomFieldTypes (typeid, typename) VALUES (12, 'Editable drop-down list')
GO
CREATE TABLE tsysuseractions (
    ActionID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Description nvarchar(150) NOT NULL,
    Action nvarchar(max) NOT NULL,
    Icon nvarchar(100) NULL,
    Sortorder int NOT NULL,
    Enabled bit NOT NULL,
    Confirmation bit NOT NULL,
    Advanced bit NOT NULL
)
GO
CREATE TABLE tsysadmins (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Domain nvarchar(150) NOT NULL,
    AdminName nvarchar(150) NOT NULL
)
GO
CREATE TABLE tsysWarrantyPrerequisiteChecks (
    Servername nvarchar(150) NOT NULL PRIMARY KEY,
    Requested datetime NOT NULL,
    Result int NULL
)
GO
CREATE TABLE tsysAgentLicenses (
    licenseid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    licensekey nvarchar(max) NOT NULL
)
GO
CREATE TABLE tsysApiKeys (
    keyid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    description nvarchar(250) NOT NULL,
    [key] nvarchar(500) NOT NULL
)
GO
CREATE TABLE tsysAutoUpdateVersions (
    Version nvarchar(50) NOT NULL PRIMARY KEY,
    DownloadTimestamp datetime NULL,
    Status nvarchar(50) NOT NULL
)
GO
CREATE TABLE tsysAutoUpdateHistory (
    HistoryID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Description nvarchar(500) NOT NULL,
    Version nvarchar(50) NOT NULL,
    InstallationDate datetime NOT NULL,
    ScanServer nvarchar(150) NOT NULL,
    Status nvarchar(50) NOT NULL
)
GO

-- G06: the tables of the web console's scanning targets and exclusions (Scanning/ScanningMethods); the columns
-- they add to the service's tables: db/web_g06.sql.
-- Active scanning: the domains whose controllers are asked for newly logged-on computers every IntervalInSeconds (in
-- the OUs and sites of OUFilters and SiteFilters, each ended by $)
CREATE TABLE tsysASDomains (
    AsDomainId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    Domainname nvarchar(250) NOT NULL,
    Netbiosname nvarchar(150) NOT NULL,
    IntervalInSeconds int NOT NULL DEFAULT 900,
    MinRescanTimeInSeconds int NOT NULL DEFAULT 0,
    MaxRescanTimeInSeconds int NOT NULL DEFAULT 0,
    OUFilters nvarchar(4000) NULL,
    SiteFilters nvarchar(4000) NULL,
    Description nvarchar(1000) NULL,
    Enabled bit NOT NULL DEFAULT 1,
    ScanNow bit NOT NULL DEFAULT 0,
    LastScanned datetime NULL,
    ErrorText nvarchar(500) NULL
)
GO
CREATE TABLE tsysASWorkgroups (
    WorkgroupID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    Workgroup nvarchar(150) NOT NULL,
    Description nvarchar(1000) NULL,
    Enabled bit NOT NULL DEFAULT 1,
    ScanNow bit NOT NULL DEFAULT 0,
    LastScanned datetime NULL,
    ErrorText nvarchar(500) NULL
)
GO
-- Asset collections scanned as a target: an asset group, an asset type or a report's assets
CREATE TABLE tsysAssetGroupScan (
    AssetGroupScanID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Servername nvarchar(150) NOT NULL,
    AssetGroupID int NULL,
    AssetType int NULL,
    report nvarchar(150) NULL,
    Description nvarchar(1000) NULL,
    Enabled bit NOT NULL DEFAULT 1,
    ScanNow bit NOT NULL DEFAULT 0,
    LastScanned datetime NULL,
    Recurring bit NOT NULL DEFAULT 0,
    WaitTime int NOT NULL DEFAULT 0,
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
    DNS bit NOT NULL DEFAULT 0
)
GO
-- Scanning exclusions (per scanning server; tsysIPExclude and tsysAssetTypeExclude: db/service.sql)
CREATE TABLE TsysDonotscan (
    Assetname nvarchar(150) NOT NULL,
    ServerName nvarchar(150) NOT NULL,
    AssetExclusionReasonId int NULL,
    Comment nvarchar(500) NULL
)
GO
CREATE TABLE tsysDomainExclude (
    DomainName nvarchar(150) NOT NULL,
    ServerName nvarchar(150) NOT NULL,
    AssetExclusionReasonId int NULL,
    Comment nvarchar(500) NULL
)
GO
CREATE TABLE tsysAssetExclusionReasons (
    AssetExclusionReasonId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetExclusionReasonText nvarchar(250) NOT NULL
)
GO
-- The notices that pages show at the top of a block (InfoBlock.aspx), by the block's type or their id
CREATE TABLE tsysInfoBlocks (
    InfoBlockId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Type int NOT NULL,
    Title nvarchar(250) NULL,
    Description nvarchar(4000) NOT NULL,
    Color nvarchar(20) NULL,
    Icon nvarchar(250) NULL,
    Url nvarchar(500) NULL,
    Link nvarchar(250) NULL,
    IsGlobal bit NOT NULL DEFAULT 0
)
GO
-- What the web console's users change (LS.Controllers.LoggingController; Action: LS.Enums.LogAction)
CREATE TABLE tsysWebLog (
    LogID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Logdate datetime NOT NULL,
    Username nvarchar(300) NOT NULL,
    Action int NOT NULL,
    Description nvarchar(4000) NULL
)
GO

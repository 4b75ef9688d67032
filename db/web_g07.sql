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

-- G12: the server options page's settings of a scanning server that no other file adds to tsysASServers (db/web.sql).
ALTER TABLE tsysASServers ADD CleanSoftwareUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanAssetServiceUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanBootConfigurationUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanExtendedDisplayUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanFeatureUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanGroupUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanQuickFixEngineeringUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanShareUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanAutorunUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD CleanDriverUnis bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD KEEPSCANLOGS bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD DELETESCANLOGS bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD UseFileEncryption bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD renamedComputerDetection bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD renamedComputerDetectionWithoutMac bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD fallbackScanning bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD KEEPSCANLOGSDAYS int NOT NULL DEFAULT 0
GO
ALTER TABLE tsysConfig ADD CheckUpdates bit NOT NULL DEFAULT 1
GO
ALTER TABLE tsysConfig ADD DoNotShrinkLogFiles bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysIPLocations ADD PackageShare nvarchar(300) NULL
GO
ALTER TABLE tsysIPLocations ADD ShareUsername nvarchar(150) NULL
GO
ALTER TABLE tsysIPLocations ADD SharePassword nvarchar(300) NULL
GO
ALTER TABLE tsysAutoUpdateConfig ADD Days nvarchar(7) NOT NULL DEFAULT '1111111'
GO
ALTER TABLE tsysAutoUpdateConfig ADD TimeFrameStart datetime NULL
GO
ALTER TABLE tsysAutoUpdateConfig ADD Installing bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysAutoUpdateConfig ADD TriggeredByUser bit NOT NULL DEFAULT 0
GO
-- a dynamic asset group's filters (configuration/Assetgroups' loadFilters): Compare is the filter type (above 18 a custom
-- field, Custom1 is 19), Operator 1 = 2 <> 3 Like 4 Not Like 5 >= 6 <=; the group's members are the assets that match all
CREATE TABLE tsysAssetGroupFilter (
    FilterID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetGroupID int NOT NULL,
    Compare int NOT NULL,
    Operator int NOT NULL,
    Comparevalue nvarchar(max) NOT NULL,
    VersionCompareValue nvarchar(300) NULL
)
GO

-- web G09: the cloud assets' pages, the cloud link, the API keys and the user tabs
-- The Chrome OS devices' volumes, trusted platform modules and daily use (Asset/ChromeOs/ConfigListView.aspx)
CREATE TABLE tblChromeOsVolumes (
    ChromeOsVolumeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ChromeOsId int NOT NULL,
    VolumeId nvarchar(300) NOT NULL,
    StorageFree bigint NULL,
    StorageTotal bigint NULL
)
GO
CREATE TABLE tblChromeOsTpms (
    ChromeOsTpmId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ChromeOsId int NOT NULL,
    Family nvarchar(100) NULL,
    FirmwareVersion nvarchar(100) NULL,
    ManufacturerCode nvarchar(100) NULL,
    SpecLevel nvarchar(100) NULL,
    ModelNumber nvarchar(100) NULL,
    VendorSpecific nvarchar(300) NULL
)
GO
CREATE TABLE tblChromeOsActiveTimeRanges (
    ActiveTimeRangeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ChromeOsId int NOT NULL,
    [Date] datetime NOT NULL,
    ActiveTime bigint NOT NULL
)
GO

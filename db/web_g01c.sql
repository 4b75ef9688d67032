-- G01's reportdet.aspx (an asset's printable report): the scan's columns that it shows and the views it runs by name
-- (LS.DB.ExecuteObject; on the Compact database their query text is kept in tsysDBObjects, which web.sql creates).
ALTER TABLE tblOperatingsystem ADD ServicePackMajorVersion int NULL
GO
ALTER TABLE tblOperatingsystem ADD WindowsDirectory nvarchar(300) NULL
GO
ALTER TABLE tblOperatingsystem ADD RegisteredUser nvarchar(150) NULL
GO
ALTER TABLE tblOperatingsystem ADD Organization nvarchar(150) NULL
GO
ALTER TABLE tblOperatingsystem ADD InstallDate datetime NULL
GO
ALTER TABLE tblComputersystem ADD PartOfDomain bit NULL
GO
ALTER TABLE tblSystemEnclosure ADD Manufacturer nvarchar(150) NULL
GO
ALTER TABLE tblPROCESSOR ADD Caption nvarchar(300) NULL
GO
ALTER TABLE tblPROCESSOR ADD DataWidth int NULL
GO
ALTER TABLE tblPROCESSOR ADD L2CacheSize int NULL
GO
ALTER TABLE tblSoundDevice ADD Manufacturer nvarchar(150) NULL
GO
ALTER TABLE tblVideoController ADD AdapterCompatibility nvarchar(150) NULL
GO
ALTER TABLE tblVideoController ADD DriverVersion nvarchar(150) NULL
GO
ALTER TABLE tblVideoController ADD VideoModeDescription nvarchar(300) NULL
GO
ALTER TABLE tblDiskdrives ADD Description nvarchar(150) NULL
GO
ALTER TABLE tblDiskdrives ADD FileSystem nvarchar(50) NULL
GO
ALTER TABLE tblDiskdrives ADD VolumeSerialNumber nvarchar(50) NULL
GO
ALTER TABLE tblBIOS ADD Caption nvarchar(300) NULL
GO
ALTER TABLE tblPhysicalMemory ADD TypeDetail int NULL
GO
ALTER TABLE tblPhysicalMemoryARRAY ADD MaxCapacity decimal(18, 0) NULL
GO
ALTER TABLE tblPhysicalMemoryARRAY ADD MemoryDevices int NULL
GO
ALTER TABLE tblNetwork ADD DHCPEnabled bit NULL
GO
ALTER TABLE tblNetwork ADD DefaultIPGateway nvarchar(300) NULL
GO
ALTER TABLE tblNetwork ADD DNSServerSearchOrder nvarchar(300) NULL
GO
ALTER TABLE tblNetwork ADD IPSubnet nvarchar(300) NULL
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50oneasset', 'SELECT tblAssets.AssetID, tblAssets.AssetName AS Assetname, tblAssets.Description, tblAssets.Domain, tblAssets.Memory,
    tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssetCustom.Serialnumber, tsysAssetVendors.Vendorlogo AS vendorlogo
FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
    LEFT OUTER JOIN tsysAssetVendors ON tsysAssetVendors.Vendor = tblAssetCustom.Manufacturer
WHERE tblAssets.AssetID = @assetid')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwos', 'SELECT Caption, ServicePackMajorVersion, WindowsDirectory, RegisteredUser, Organization, SerialNumber, InstallDate
FROM tblOperatingsystem WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwsystem', 'SELECT PartOfDomain AS Partofdomain, SystemType FROM tblComputersystem WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwchassis', 'SELECT tsysChassisTypes.ChassisName AS Chassisname, tblSystemEnclosure.Manufacturer
FROM tblSystemEnclosure INNER JOIN tsysChassisTypes ON tsysChassisTypes.ChassisTypes = tblSystemEnclosure.ChassisTypes WHERE tblSystemEnclosure.AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwprocessor', 'SELECT Caption, Name, Manufacturer, DataWidth, L2CacheSize, MaxClockSpeed FROM tblPROCESSOR WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwsound', 'SELECT Caption, Manufacturer FROM tblSoundDevice WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwvideo', 'SELECT Caption, AdapterCompatibility, CAST(MaxRam / 1048576 AS int) AS AdapterRam, DriverVersion, VideoModeDescription
FROM tblVideoController WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwdrives', 'SELECT Caption AS name, Description AS description, FileSystem, CAST(Freespace / 1048576 AS bigint) AS [free space],
    CAST(Size / 1048576 AS bigint) AS [Total size], VolumeSerialNumber AS serial FROM tblDiskdrives WHERE AssetID = @AssetID ORDER BY Caption')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwbios', 'SELECT Caption, Manufacturer, SMBIOSBIOSVersion, SerialNumber AS Serialnumber FROM tblBIOS WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwmemory', 'SELECT DeviceLocator, CAST(Capacity / 1048576 AS int) AS [Capacity (MB)], TypeDetail, Speed
FROM tblPhysicalMemory WHERE AssetID = @AssetID ORDER BY DeviceLocator')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwmemoryarray', 'SELECT CAST(MaxCapacity / 1048576 AS int) AS [MaxCapacity (MB)], MemoryDevices
FROM tblPhysicalMemoryARRAY WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwnetworkdetail', 'SELECT Description, IPAddress AS [ip address], MACAddress AS Mac, DHCPEnabled AS DHCP, DefaultIPGateway AS Gateway,
    DNSServerSearchOrder AS DNS, IPSubnet FROM tblNetwork WHERE AssetID = @AssetID ORDER BY Description')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwsoftware', 'SELECT tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher
FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = @AssetID ORDER BY tblSoftwareUni.softwareName')
GO
INSERT INTO tsysUpdateDates (TableName) VALUES ('AssetStates')
GO

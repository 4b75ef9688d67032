-- G01's hardware pages (hardware.aspx, hardwarelinux.aspx, hardwaremac.aspx) and an asset's deployments (AssetDeployments.aspx)
-- a section of the hardware pages: the database object Web50hw (Windows), Web50hwlinux or Web50hwmac followed by the
-- address's subdet, with the asset as @AssetID; a column's name is its caption, the last change is left out
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwKeyboard', 'SELECT Caption, Description, Layout, NumberOfFunctionKeys AS [Function keys], Lastchanged
FROM tblKeyboard WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwSystemProduct', 'SELECT Vendor, Name, Version, IdentifyingNumber AS [Identifying number], UUID, Lastchanged
FROM tblComputerSystemProduct WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxSystem', 'SELECT OsRelease AS [OS release], LastChanged AS Lastchanged
FROM tblLinuxSystem WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacMacOS', 'SELECT SystemVersion AS [System version], OSInfo AS [OS info], LastChanged AS Lastchanged
FROM tblMacOSInfo WHERE AssetID = @assetid')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxNetwork', 'SELECT Name, Ipv4 AS [IPv4 address], Ipv6 AS [IPv6 address], Subnetmask AS [Subnet mask],
    Mac AS [MAC address], Lastchanged FROM tblLinuxNetworkDetection WHERE AssetID = @AssetID ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxLinuxUserLogons', 'SELECT tblLinuxUser.Name AS [User], tblLinuxUserLogon.logontime AS [Logon time]
FROM tblLinuxUserLogon INNER JOIN tblLinuxUser ON tblLinuxUser.Id = tblLinuxUserLogon.LinuxUserId
WHERE tblLinuxUser.AssetId = @AssetID ORDER BY tblLinuxUserLogon.logontime DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacNetwork', 'SELECT Name, Ipv4 AS [IPv4 address], Ipv4Mask AS [Subnet mask], Mac AS [MAC address], Gateway,
    Lastchanged FROM tblMacNetwork WHERE AssetID = @assetid ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacDiskpartition', 'SELECT Filesystem, Size, Used, Available, Percentage, MountedOn AS [Mounted on],
    Lastchanged FROM tblMacPartitions WHERE AssetID = @assetid ORDER BY MountedOn')
GO
-- the XenServer host that a Linux asset is (hardwarelinux.aspx's XenServer section, behind the licence)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxHost', 'SELECT Name, Description, Edition, Enabled
FROM tblCitrixHost WHERE HostID = @hostId')
GO
-- the kinds of a XenServer host's extra information (the XenServer menu of hardwarelinux.aspx; no scan of this build fills
-- tblCitrixHost's extra information)
CREATE TABLE tsysCitrixHostExtraInfoTypes (
    InfoTypeID int NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    ExtraInfoTypeIcon16 nvarchar(100) NULL
)
GO
-- the XenServer section's "Extra Info" link opens the first kind
INSERT INTO tsysCitrixHostExtraInfoTypes (InfoTypeID, Name, ExtraInfoTypeIcon16) VALUES (1, 'Other config', 'ExtraInfo.png')
GO
-- The Linux page's other sections. What the SSH scan finds that a Windows scan item holds too (the same cfgname:
-- BIOS, baseboard, sound, video, chassis, CD-ROM, processor) is kept in the Windows item's table; the rest in tblLinux*.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxBios', 'SELECT Manufacturer, Version, ReleaseDate AS [Release date], Lastchanged
FROM tblBIOS WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxBaseboard', 'SELECT Manufacturer, Product FROM tblBaseBoard WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxSound', 'SELECT Caption AS Name FROM tblSoundDevice WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxVideo', 'SELECT Caption AS Name FROM tblVideoController WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxEnclosure', 'SELECT tsysChassisTypes.ChassisName AS Type
FROM tblSystemEnclosure INNER JOIN tsysChassisTypes ON tsysChassisTypes.ChassisTypes = tblSystemEnclosure.ChassisTypes
WHERE tblSystemEnclosure.AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxCdrom', 'SELECT Drive, Caption AS Name FROM tblCDROMDrive WHERE AssetID = @AssetID')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxPhysicalProcessor', 'SELECT Name, Manufacturer, SocketDesignation AS Socket, NumberOfCores AS Cores,
    NumberOfLogicalProcessors AS Threads, MaxClockSpeed AS [Max speed (MHz)], Lastchanged FROM tblPROCESSOR WHERE AssetID = @AssetID')
GO
-- a processor core as /proc/cpuinfo lists it
CREATE TABLE tblLinuxProcessors (
    AssetID int NOT NULL,
    Processor int NOT NULL,
    Model nvarchar(300) NULL,
    Speed nvarchar(50) NULL,
    CacheSize nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxProcessor', 'SELECT Processor, Model, Speed AS [Speed (MHz)], CacheSize AS [Cache size], Lastchanged
FROM tblLinuxProcessors WHERE AssetID = @AssetID ORDER BY Processor')
GO
-- dmidecode's memory devices (Size is its text: "8192 MB", "No Module Installed"), memory modules and memory controller
CREATE TABLE tblLinuxMemoryDevices (
    AssetID int NOT NULL,
    Locator nvarchar(150) NULL,
    BankLocator nvarchar(150) NULL,
    Size nvarchar(50) NULL,
    Type nvarchar(50) NULL,
    Speed nvarchar(50) NULL,
    Manufacturer nvarchar(150) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxMemorydevices', 'SELECT Locator, BankLocator AS [Bank locator], Size, Type, Speed, Manufacturer, Lastchanged
FROM tblLinuxMemoryDevices WHERE AssetID = @AssetID ORDER BY Locator')
GO
CREATE TABLE tblLinuxMemoryModules (
    AssetID int NOT NULL,
    SocketDesignation nvarchar(150) NULL,
    Type nvarchar(100) NULL,
    CurrentSpeed nvarchar(50) NULL,
    InstalledSize nvarchar(50) NULL,
    EnabledSize nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxMemorymodules', 'SELECT SocketDesignation AS Socket, Type, CurrentSpeed AS [Current speed],
    InstalledSize AS [Installed size], EnabledSize AS [Enabled size], Lastchanged FROM tblLinuxMemoryModules WHERE AssetID = @AssetID ORDER BY SocketDesignation')
GO
CREATE TABLE tblLinuxMemoryController (
    AssetID int NOT NULL,
    ErrorDetectingMethod nvarchar(100) NULL,
    SupportedSpeeds nvarchar(150) NULL,
    SupportedMemoryTypes nvarchar(300) NULL,
    MaximumModuleSize nvarchar(50) NULL,
    MaximumTotalSize nvarchar(50) NULL,
    Slots int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxMemorycontroller', 'SELECT ErrorDetectingMethod AS [Error detecting method], SupportedSpeeds AS [Supported speeds],
    SupportedMemoryTypes AS [Supported memory types], MaximumModuleSize AS [Maximum module size], MaximumTotalSize AS [Maximum total size],
    Slots, Lastchanged FROM tblLinuxMemoryController WHERE AssetID = @AssetID')
GO
-- lspci's cards
CREATE TABLE tblLinuxPciCards (
    AssetID int NOT NULL,
    Slot nvarchar(50) NULL,
    Class nvarchar(150) NULL,
    Vendor nvarchar(150) NULL,
    Device nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxpcicards', 'SELECT Slot, Class, Vendor, Device, Lastchanged FROM tblLinuxPciCards WHERE AssetID = @AssetID ORDER BY Slot')
GO
-- the disks (Size in bytes), the volumes that blkid lists and LVM's volume groups, physical and logical volumes
CREATE TABLE tblLinuxPhysicalHardDisks (
    AssetID int NOT NULL,
    Name nvarchar(150) NULL,
    Model nvarchar(150) NULL,
    Vendor nvarchar(150) NULL,
    SerialNumber nvarchar(150) NULL,
    Size bigint NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxPhysicalHardDisks', 'SELECT Name, Model, Vendor, SerialNumber AS [Serial number], Size, Lastchanged
FROM tblLinuxPhysicalHardDisks WHERE AssetID = @AssetID ORDER BY Name')
GO
CREATE TABLE tblLinuxVolumes (
    AssetID int NOT NULL,
    Name nvarchar(300) NULL,
    Label nvarchar(150) NULL,
    Uuid nvarchar(100) NULL,
    Type nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxVolumes', 'SELECT Name, Label, Uuid AS UUID, Type, Lastchanged FROM tblLinuxVolumes WHERE AssetID = @AssetID ORDER BY Name')
GO
CREATE TABLE tblLinuxVolumeGroups (
    AssetID int NOT NULL,
    Name nvarchar(150) NULL,
    Size nvarchar(50) NULL,
    Free nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxVolumeGroups', 'SELECT Name, Size, Free, Lastchanged FROM tblLinuxVolumeGroups WHERE AssetID = @AssetID ORDER BY Name')
GO
CREATE TABLE tblLinuxPhysicalVolumes (
    AssetID int NOT NULL,
    Name nvarchar(150) NULL,
    VolumeGroup nvarchar(150) NULL,
    Size nvarchar(50) NULL,
    Free nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxPhysicalVolumes', 'SELECT Name, VolumeGroup AS [Volume group], Size, Free, Lastchanged
FROM tblLinuxPhysicalVolumes WHERE AssetID = @AssetID ORDER BY Name')
GO
CREATE TABLE tblLinuxLogicalVolumes (
    AssetID int NOT NULL,
    Name nvarchar(150) NULL,
    VolumeGroup nvarchar(150) NULL,
    Size nvarchar(50) NULL,
    Path nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxLogicalVolumes', 'SELECT Name, VolumeGroup AS [Volume group], Size, Path, Lastchanged
FROM tblLinuxLogicalVolumes WHERE AssetID = @AssetID ORDER BY Name')
GO
-- the files of tsysLinuxFileScanning as the scan finds them on the asset (Size in bytes)
CREATE TABLE tblLinuxFiles (
    AssetID int NOT NULL,
    FilePath nvarchar(500) NOT NULL,
    Size bigint NULL,
    LastModified datetime NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxFileInfo', 'SELECT FilePath AS Path, Size, LastModified AS [Last modified], Lastchanged
FROM tblLinuxFiles WHERE AssetID = @AssetID ORDER BY FilePath')
GO
-- the asset's local users (tblLinuxUser) and groups, and each group's members
CREATE TABLE tblLinuxGroup (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    Name nvarchar(300) NULL
)
GO
CREATE TABLE tblLinuxUserInGroup (
    LinuxGroupId int NOT NULL,
    LinuxUserId int NOT NULL
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxLinuxUsers', 'SELECT Name AS [User] FROM tblLinuxUser WHERE AssetId = @AssetID ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxLinuxGroups', 'SELECT Name AS [Group] FROM tblLinuxGroup WHERE AssetId = @AssetID ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxLinuxUsersInGroups', 'SELECT tblLinuxGroup.Name AS [Group], tblLinuxUser.Name AS [User]
FROM tblLinuxUserInGroup INNER JOIN tblLinuxGroup ON tblLinuxGroup.Id = tblLinuxUserInGroup.LinuxGroupId
INNER JOIN tblLinuxUser ON tblLinuxUser.Id = tblLinuxUserInGroup.LinuxUserId
WHERE tblLinuxGroup.AssetId = @AssetID ORDER BY tblLinuxGroup.Name, tblLinuxUser.Name')
GO
-- a XenServer host's PCI devices, CPUs, crash dumps (Size in bytes), patches (Size in KB) and extra information by kind
CREATE TABLE tblCitrixHostPci (
    HostID int NOT NULL,
    DeviceName nvarchar(300) NULL,
    VendorName nvarchar(300) NULL,
    ClassName nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxPCIs', 'SELECT DeviceName AS Device, VendorName AS Vendor, ClassName AS Class, Lastchanged
FROM tblCitrixHostPci WHERE HostID = @hostId ORDER BY DeviceName')
GO
CREATE TABLE tblCitrixHostCpu (
    HostID int NOT NULL,
    Number int NOT NULL,
    Vendor nvarchar(150) NULL,
    ModelName nvarchar(300) NULL,
    Speed bigint NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxPhysicalCPUs', 'SELECT Number, Vendor, ModelName AS Model, Speed AS [Speed (MHz)], Lastchanged
FROM tblCitrixHostCpu WHERE HostID = @hostId ORDER BY Number')
GO
CREATE TABLE tblCitrixHostCrashDump (
    HostID int NOT NULL,
    Created datetime NULL,
    Size bigint NULL
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxCrashDumps', 'SELECT Created AS Time, Size FROM tblCitrixHostCrashDump WHERE HostID = @hostId ORDER BY Created DESC')
GO
CREATE TABLE tblCitrixHostPatch (
    HostID int NOT NULL,
    Name nvarchar(300) NULL,
    Description nvarchar(1000) NULL,
    Version nvarchar(50) NULL,
    Size bigint NULL,
    Applied datetime NOT NULL
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwlinuxPatches', 'SELECT Name, Description, Version, Size, Applied FROM tblCitrixHostPatch WHERE HostID = @hostId ORDER BY Name')
GO
CREATE TABLE tblCitrixHostExtraInfo (
    HostID int NOT NULL,
    InfoTypeID int NOT NULL,
    Name nvarchar(300) NULL,
    Value nvarchar(2000) NULL
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50configcitrixhostExtraInfo', 'SELECT Name, Value FROM tblCitrixHostExtraInfo WHERE HostID = @hostId AND InfoTypeID = @infoTypeId ORDER BY Name')
GO
-- The Mac page's other sections: the Windows scan item's table where the Mac page names its item (COMPSYSPROD, memory,
-- modem, DESKTOPMON, CD-ROM), its FireWire buses and network volumes in tblMac*.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacSystem', 'SELECT Vendor, Name, Version, IdentifyingNumber AS [Serial number], UUID, Lastchanged
FROM tblComputerSystemProduct WHERE AssetID = @assetid')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacMemorydevices', 'SELECT DeviceLocator AS Locator, BankLabel AS Bank, CAST(Capacity / 1048576 AS int) AS [Capacity (MB)], Speed,
    Lastchanged FROM tblPhysicalMemory WHERE AssetID = @assetid ORDER BY DeviceLocator')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacModem', 'SELECT Caption, Name, Description, Lastchanged FROM tblPOTSMODEM WHERE AssetID = @assetid')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacDisplay', 'SELECT Caption, Name, Description, Lastchanged FROM tblDesktopMonitor WHERE AssetID = @assetid')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacCdrom', 'SELECT Drive, Caption AS Name FROM tblCDROMDrive WHERE AssetID = @assetid')
GO
CREATE TABLE tblMacFirewire (
    AssetID int NOT NULL,
    Name nvarchar(300) NULL,
    Speed nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacFirewire', 'SELECT Name, Speed, Lastchanged FROM tblMacFirewire WHERE AssetID = @assetid ORDER BY Name')
GO
CREATE TABLE tblMacNetworkVolumes (
    AssetID int NOT NULL,
    Name nvarchar(300) NULL,
    MountPoint nvarchar(300) NULL,
    Type nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50hwmacNetworkVolumes', 'SELECT Name, MountPoint AS [Mount point], Type, Lastchanged
FROM tblMacNetworkVolumes WHERE AssetID = @assetid ORDER BY Name')
GO

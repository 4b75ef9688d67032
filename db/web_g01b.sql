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

-- License tracking (Software/licenses/): software and SQL Server licenses with their software, servers,
-- orders and documents, operating system licenses, and the compliance queries of the licensecalc pages.
CREATE TABLE tblSqlLicenseTypes (
    LicenseType int NOT NULL PRIMARY KEY,
    LicenseTypeName nvarchar(100) NOT NULL
)
GO
INSERT INTO tblSqlLicenseTypes (LicenseType, LicenseTypeName) VALUES (1, 'Per server')
GO
INSERT INTO tblSqlLicenseTypes (LicenseType, LicenseTypeName) VALUES (2, 'Per processor')
GO
INSERT INTO tblSqlLicenseTypes (LicenseType, LicenseTypeName) VALUES (3, 'Per core')
GO
INSERT INTO tblSqlLicenseTypes (LicenseType, LicenseTypeName) VALUES (4, 'Server + CAL')
GO
INSERT INTO tblSqlLicenseTypes (LicenseType, LicenseTypeName) VALUES (5, 'Terminal')
GO
CREATE VIEW tsysSqlLicenseTypes AS SELECT LicenseType, LicenseTypeName FROM tblSqlLicenseTypes
GO
CREATE TABLE tblSqlLicenses (
    LicenseID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(300) NOT NULL,
    LicenseType int NOT NULL DEFAULT 0,
    LicenseTypeComments nvarchar(500) NULL,
    LicenseContract bit NOT NULL DEFAULT 0,
    LicenseExpiration datetime NULL,
    LicenseContact nvarchar(300) NULL,
    LicenseOwner nvarchar(300) NULL,
    Comments nvarchar(1000) NULL,
    Priceperlicense decimal(18, 2) NOT NULL DEFAULT 0,
    PricePerServer decimal(18, 2) NOT NULL DEFAULT 0,
    SharedCAL bit NOT NULL DEFAULT 0,
    NrOfTerms int NOT NULL DEFAULT 0,
    PricePerTerm decimal(18, 2) NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblSqlLicensesSub (
    LicenseSubID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sqlLicenseID int NOT NULL,
    softwareName nvarchar(300) NOT NULL,
    softwareVersion nvarchar(300) NULL
)
GO
CREATE TABLE tblSqlLicenseSubOrders (
    Licensesuborderid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sqlLicenseID int NOT NULL,
    Orderdate datetime NULL,
    Nrlicenses int NOT NULL DEFAULT 0,
    Priceperlicense decimal(18, 2) NOT NULL DEFAULT 0,
    Ordernumber nvarchar(100) NULL,
    Comments nvarchar(1000) NULL,
    Licensekey nvarchar(300) NULL
)
GO
CREATE TABLE tblSqlLicenseOrders (
    Licenseorderid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sqllicenseID int NOT NULL,
    Orderdate datetime NULL,
    Nrlicenses int NOT NULL DEFAULT 0,
    Priceperlicense decimal(18, 2) NOT NULL DEFAULT 0,
    Ordernumber nvarchar(100) NULL,
    Comments nvarchar(1000) NULL,
    Licensekey nvarchar(300) NULL,
    serverOrder bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblSqlLicensesServer (
    SubServerID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sqllicenseID int NOT NULL,
    Name nvarchar(300) NULL,
    AssetName nvarchar(300) NULL
)
GO
CREATE TABLE tblSqlLicenseDocs (
    DocID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    SqlLicenseId int NOT NULL,
    Docname nvarchar(300) NOT NULL,
    Doclink nvarchar(500) NULL,
    comments nvarchar(1000) NULL
)
GO
CREATE TABLE tblOsLicenses (
    OSLicenseID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OS nvarchar(300) NOT NULL,
    Priceperlicense decimal(18, 2) NOT NULL DEFAULT 0,
    LicenseTypeComments nvarchar(500) NULL,
    LicenseContact nvarchar(300) NULL,
    LicenseOwner nvarchar(300) NULL,
    Comments nvarchar(1000) NULL
)
GO
CREATE TABLE tblOsLicensesSub (
    OSLicensesubid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OSLicenseID int NOT NULL,
    OS nvarchar(300) NOT NULL
)
GO
CREATE VIEW tblOssubLicenses AS SELECT OSLicensesubid, OSLicenseID AS OSLicenseidID, OS FROM tblOsLicensesSub
GO
CREATE TABLE tblOsLicenseSubOrders (
    OSLicensesuborderid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OSLicenseID int NOT NULL,
    Orderdate datetime NULL,
    Nrlicenses int NOT NULL DEFAULT 0,
    Priceperlicense decimal(18, 2) NOT NULL DEFAULT 0,
    Ordernumber nvarchar(100) NULL,
    Comments nvarchar(1000) NULL,
    Licensekey nvarchar(300) NULL
)
GO
CREATE TABLE tblOsLicenseDocs (
    DocID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    OSLicenseId int NOT NULL,
    Docname nvarchar(300) NOT NULL,
    Doclink nvarchar(500) NULL,
    comments nvarchar(1000) NULL
)
GO
ALTER TABLE tblOperatingsystem ADD OtherTypeDescription nvarchar(300) NULL
GO
-- The compliance queries of the licensecalc pages. One row per license and item that it covers, ordered by
-- license, with the license's totals on each row: number in use on active assets, licenses bought (nrlicenses),
-- missing (in use less bought) and price (what the missing ones cost); subtotal is what the row's item uses.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50OSlicenses', 'SELECT l.OSLicenseID AS OSlicenseidid, l.OS AS license, s.OS, l.Priceperlicense, l.LicenseOwner, l.LicenseContact,
  t.inuse AS [number in use], o.nrlicenses, t.inuse - COALESCE(o.nrlicenses, 0) AS missing,
  CASE WHEN t.inuse - COALESCE(o.nrlicenses, 0) > 0 THEN (t.inuse - COALESCE(o.nrlicenses, 0)) * l.Priceperlicense END AS price, COALESCE(u.inuse, 0) AS subtotal
FROM tblOsLicenses l LEFT JOIN tblOsLicensesSub s ON s.OSLicenseID = l.OSLicenseID
LEFT JOIN web50OSinuse u ON u.OS = s.OS
LEFT JOIN (SELECT s2.OSLicenseID, SUM(u2.inuse) AS inuse FROM tblOsLicensesSub s2 INNER JOIN web50OSinuse u2 ON u2.OS = s2.OS GROUP BY s2.OSLicenseID) t ON t.OSLicenseID = l.OSLicenseID
LEFT JOIN (SELECT OSLicenseID, SUM(Nrlicenses) AS nrlicenses FROM tblOsLicenseSubOrders GROUP BY OSLicenseID) o ON o.OSLicenseID = l.OSLicenseID
ORDER BY l.OSLicenseID, s.OS')
GO
CREATE VIEW web50OSinuse AS SELECT RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE(tblOperatingsystem.OtherTypeDescription, ''))) AS OS, COUNT(tblOperatingsystem.OSID) AS inuse
FROM tblOperatingsystem INNER JOIN tblAssetCustom ON tblOperatingsystem.AssetID = tblAssetCustom.AssetID WHERE tblAssetCustom.State = 1
GROUP BY RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE(tblOperatingsystem.OtherTypeDescription, '')))
GO
-- Software in use on active assets by name, publisher and version; a license's software without a version covers every version.
CREATE VIEW web50softwareinuse AS SELECT tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher, tblSoftware.softwareVersion, COUNT(tblSoftware.SoftwareID) AS inuse
FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftware.softID = tblSoftwareUni.SoftID INNER JOIN tblAssetCustom ON tblSoftware.AssetID = tblAssetCustom.AssetID WHERE tblAssetCustom.State = 1
GROUP BY tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher, tblSoftware.softwareVersion
GO
CREATE VIEW web50softwarelicenseuse AS SELECT s.sqlLicenseID, s.softwareName, s.softwareVersion, MAX(u.SoftwarePublisher) AS softwarepublisher, SUM(u.inuse) AS inuse
FROM tblSqlLicensesSub s LEFT JOIN web50softwareinuse u ON u.softwareName = s.softwareName AND (COALESCE(s.softwareVersion, '') = '' OR u.softwareVersion = s.softwareVersion)
GROUP BY s.LicenseSubID, s.sqlLicenseID, s.softwareName, s.softwareVersion
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50softwarelicenses', 'SELECT l.LicenseID AS licenseidid, l.Name AS license, tblSqlLicenseTypes.LicenseTypeName AS licensetypename, l.Priceperlicense, l.LicenseOwner, l.LicenseContact,
  u.softwareName AS softwarename, u.softwarepublisher, u.softwareVersion AS softwareversion, COALESCE(u.inuse, 0) AS subtotal,
  t.inuse AS [number in use], o.nrlicenses, t.inuse - COALESCE(o.nrlicenses, 0) AS missing,
  CASE WHEN t.inuse - COALESCE(o.nrlicenses, 0) > 0 THEN (t.inuse - COALESCE(o.nrlicenses, 0)) * l.Priceperlicense END AS price
FROM tblSqlLicenses l INNER JOIN web50softwarelicenseuse u ON u.sqlLicenseID = l.LicenseID
LEFT JOIN tblSqlLicenseTypes ON tblSqlLicenseTypes.LicenseType = l.LicenseType
LEFT JOIN (SELECT sqlLicenseID, SUM(inuse) AS inuse FROM web50softwarelicenseuse GROUP BY sqlLicenseID) t ON t.sqlLicenseID = l.LicenseID
LEFT JOIN (SELECT sqlLicenseID, SUM(Nrlicenses) AS nrlicenses FROM tblSqlLicenseSubOrders GROUP BY sqlLicenseID) o ON o.sqlLicenseID = l.LicenseID
ORDER BY l.LicenseID, u.softwareName')
GO
-- SQL Server licenses by type: the servers a license covers against its server orders, and its terms (NrOfTerms a server, or in all where
-- the servers share their CALs) against its other orders.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50SQLlicenses', 'SELECT l.LicenseType AS TypeID, l.LicenseID, l.Name AS license, s.Name, s.AssetName, l.PricePerServer, l.PricePerTerm, l.LicenseOwner, l.LicenseContact,
  c.servers AS nrofservers, c.servers AS ServersInUse, o.servers AS ServersPurchased, COALESCE(c.servers, 0) - COALESCE(o.servers, 0) AS ServersMissing,
  CASE WHEN l.SharedCAL = 1 THEN l.NrOfTerms ELSE l.NrOfTerms * COALESCE(c.servers, 0) END AS InUse, o.terms AS Purchased,
  CASE WHEN l.SharedCAL = 1 THEN l.NrOfTerms ELSE l.NrOfTerms * COALESCE(c.servers, 0) END - COALESCE(o.terms, 0) AS Missing
FROM tblSqlLicenses l LEFT JOIN tblSqlLicensesServer s ON s.sqllicenseID = l.LicenseID
LEFT JOIN (SELECT sqllicenseID, COUNT(SubServerID) AS servers FROM tblSqlLicensesServer GROUP BY sqllicenseID) c ON c.sqllicenseID = l.LicenseID
LEFT JOIN (SELECT sqllicenseID, SUM(CASE WHEN serverOrder = 1 THEN Nrlicenses ELSE 0 END) AS servers, SUM(CASE WHEN serverOrder = 1 THEN 0 ELSE Nrlicenses END) AS terms FROM tblSqlLicenseOrders GROUP BY sqllicenseID) o ON o.sqllicenseID = l.LicenseID
WHERE l.LicenseType > 0
ORDER BY l.LicenseType, l.LicenseID, s.Name')
GO
-- SQL Servers found on assets that no license covers.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50SQLLicensesMissing', 'SELECT tblSqlServers.Name, tblAssets.AssetID, tblAssets.AssetName FROM tblSqlServers INNER JOIN tblAssets ON tblSqlServers.AssetID = tblAssets.AssetID
WHERE NOT EXISTS (SELECT SubServerID FROM tblSqlLicensesServer s WHERE s.Name = tblSqlServers.Name AND s.AssetName = tblAssets.AssetName) ORDER BY tblSqlServers.Name')
GO
-- The history report (~/Report/history.aspx): each asset's first scan and its software changes, newest first.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50fullhistory', 'SELECT tblAssets.AssetID AS assetid, tblAssets.AssetName AS Assetname, tblAssets.FQDN AS fqdn, tsysAssetTypes.AssetTypeIcon10 AS compimage,
  ''firstseen'' AS item, 0 AS trackercode, 0 AS action, tblAssets.Firstseen AS lastchanged, tblAssets.Firstseen AS byhour
FROM tblAssets LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssets.Firstseen IS NOT NULL
UNION ALL
SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.FQDN, tsysAssetTypes.AssetTypeIcon10, ''software'', tblSoftwareHist.Trackercode, tblSoftwareHist.Action, tblSoftwareHist.Lastchanged, tblSoftwareHist.Lastchanged
FROM tblSoftwareHist INNER JOIN tblAssets ON tblSoftwareHist.AssetID = tblAssets.AssetID LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblSoftwareHist.Lastchanged IS NOT NULL
ORDER BY byhour DESC, assetid, lastchanged DESC')
GO
-- Microsoft 365 organizations (~/Software/OrganizationOffice365.aspx): the tenant's details, users and domains.
ALTER TABLE tblO365Organization ADD Street nvarchar(250) NULL
GO
ALTER TABLE tblO365Organization ADD City nvarchar(150) NULL
GO
ALTER TABLE tblO365Organization ADD State nvarchar(150) NULL
GO
ALTER TABLE tblO365Organization ADD PostalCode int NULL
GO
ALTER TABLE tblO365Organization ADD Country nvarchar(10) NULL
GO
ALTER TABLE tblO365Organization ADD CountryName nvarchar(150) NULL
GO
ALTER TABLE tblO365Organization ADD TelephoneNumber nvarchar(100) NULL
GO
ALTER TABLE tblO365Organization ADD DirSyncEnabled bit NULL
GO
ALTER TABLE tblO365Organization ADD CompanyLastDirSyncTime datetime NULL
GO
ALTER TABLE tblO365Organization ADD LastScan datetime NULL
GO
CREATE TABLE tblO365User (
    O365UserId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TenantId uniqueidentifier NOT NULL,
    DisplayName nvarchar(250) NULL,
    UserPrincipalName nvarchar(250) NULL,
    Username nvarchar(150) NULL,
    Userdomain nvarchar(150) NULL,
    Mail nvarchar(250) NULL,
    PasswordPolicies nvarchar(150) NULL,
    IsLicensed bit NOT NULL DEFAULT 0,
    IsAdministrator bit NOT NULL DEFAULT 0,
    -- the user page's Microsoft 365 tab (G09): the UPN of the user's manager, its password profile
    ManagerUpn nvarchar(250) NULL,
    PasswordProfile nvarchar(1000) NULL
)
GO
CREATE TABLE tblO365Domain (
    O365DomainId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TenantId uniqueidentifier NOT NULL,
    DomainName nvarchar(250) NOT NULL,
    AuthenticationType nvarchar(50) NULL,
    IsAdminManaged bit NULL,
    IsDefault bit NULL,
    IsInitial bit NULL,
    IsRoot bit NULL,
    IsVerified bit NULL,
    SupportedServices nvarchar(500) NULL
)
GO
-- The report editor (Report/editreport.aspx): when and by whom a report was last saved.
ALTER TABLE tsysreports ADD LastSaved datetime NULL
GO
ALTER TABLE tsysreports ADD LastSavedBy nvarchar(250) NULL
GO

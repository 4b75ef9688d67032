-- G01 rows of tables that web.sql creates (this file runs after it)
-- the quick search (quicksearch.aspx, autosuggest.aspx): assets by name or IP address (type 1, their id), users by name or
-- display name (type 4, domain\name); @q is the searched text followed by %, @qf the text within %
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50fullsearch', 'SELECT CAST(tblAssets.AssetID AS nvarchar(20)) AS searchfield, 1 AS type,
    tblAssets.AssetName AS line1, COALESCE(tblAssets.IPAddress, '''') AS line2, tsysAssetTypes.AssetTypeIcon16 AS thumbnail
FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssets.AssetName LIKE @q OR tblAssets.IPAddress LIKE @q
UNION ALL
SELECT tblADusers.Userdomain + ''\'' + tblADusers.Username, 4, COALESCE(tblADusers.Displayname, tblADusers.Username),
    COALESCE(tblADusers.email, ''''), tblADusers.Username
FROM tblADusers WHERE tblADusers.Username LIKE @q OR tblADusers.Displayname LIKE @qf
ORDER BY line1')
GO
-- a user's own settings (usersettings.aspx): date format, language, his default ticket sort, no helpdesk e-mails as a user
ALTER TABLE htblusers ADD dateformat nvarchar(20) NOT NULL DEFAULT 'dd/MM/yyyy'
GO
ALTER TABLE htblusers ADD language int NOT NULL DEFAULT 1
GO
ALTER TABLE htblusers ADD ticketssort nvarchar(10) NOT NULL DEFAULT ''
GO
ALTER TABLE htblusers ADD nomailasuser bit NOT NULL DEFAULT 0
GO
-- an agent's e-mail options: each marks what he gets no e-mail for; shortcuts: he uses the helpdesk's shortcuts
ALTER TABLE htblagents ADD emailoncreation bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblagents ADD emailonassigned bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblagents ADD emailonstatechange bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblagents ADD emailonteamchange bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblagents ADD emailonmyupdate bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblagents ADD emailonagentupdate bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblagents ADD emailonclientupdate bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblagents ADD shortcuts bit NOT NULL DEFAULT 1
GO
-- agents may keep a personal signature (usersettings.aspx's "Change signature", htblagents.footer)
ALTER TABLE htblhdsetup ADD personalfooter bit NOT NULL DEFAULT 1
GO
-- the asset lists of the navigation bar's Assets menu (MainMaster/NavBar.aspx) and of an asset's summary (by type, IP
-- location and asset group: web_g11.sql): the assets of a domain (none: ''), of a state, and those in no location (no
-- relation to a location asset, as location.aspx places them)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50getdomain', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type,
    tblAssets.IPAddress, tblAssets.Description, tblAssets.Lastseen FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE COALESCE(tblAssets.Domain, '''') = @domain ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50getdevicebystate', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type,
    tblAssets.Domain, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = @state ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50nolocation', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type,
    tblAssets.Domain, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
WHERE tblAssets.Assettype <> 66 AND NOT EXISTS (SELECT tblAssetRelations.RelationID FROM tblAssetRelations INNER JOIN tblAssets AS l ON l.AssetID = tblAssetRelations.ParentAssetID
    WHERE tblAssetRelations.ChildAssetID = tblAssets.AssetID AND l.Assettype = 66) ORDER BY tblAssets.AssetName')
GO
-- scannedpc.aspx: an asset's scan items (tsysWaitTime), when each was last scanned and how long it took (TsysLastscan, as
-- the scanning service writes it); an item never scanned has no time
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50lastscancomp', 'SELECT tsysWaitTime.CFGname, tsysWaitTime.WaitDays AS Waitdays, TsysLastscan.Lasttime,
    TsysLastscan.Scantime FROM tsysWaitTime LEFT OUTER JOIN TsysLastscan ON TsysLastscan.CFGcode = tsysWaitTime.CFGCode AND TsysLastscan.AssetID = @comp
ORDER BY tsysWaitTime.CFGname')
GO
-- the navigation bar's Assets menu: the assets that SCCM knows (tblSccmAsset, with their SCCM site) and those that the
-- asset radar found (the service adds ScannedBy's AssetRadar bit, 8, and sets LastAssetRadarScan)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50SccmAssets', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type,
    tblAssets.Domain, tblAssets.IPAddress, tblSccmSite.Name AS SccmSite, tblSccmAsset.LastScanDate AS LastSccmScan FROM tblAssets
INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype INNER JOIN tblSccmAsset ON tblSccmAsset.AssetId = tblAssets.AssetID
LEFT OUTER JOIN tblSccmSite ON tblSccmSite.SccmSiteId = tblSccmAsset.SccmSiteId ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50repallassetsdetectedbyassetradar', 'SELECT tblAssets.AssetID, tblAssets.AssetName,
    tsysAssetTypes.AssetTypename AS Type, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Mac, tblAssets.LastAssetRadarScan FROM tblAssets
INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE (tblAssets.ScannedBy & 8) = 8 ORDER BY tblAssets.AssetName')
GO

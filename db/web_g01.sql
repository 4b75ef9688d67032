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

-- The views that G08's pages run by name (LS.DB.ExecuteObject): on the Compact database their query text is kept in
-- tsysDBObjects, which web.sql creates; this file runs after it (db/*.sql run in name order).
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50GetAD', 'SELECT tblAssets.AssetID AS AssetId, tblAssets.AssetName AS cName, tblAssets.Domain AS dom, tblADComputers.OU AS ou,
    CASE WHEN tblADComputers.ADObjectID IS NULL THEN 0 ELSE 1 END AS member
FROM tblAssets LEFT OUTER JOIN tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID
WHERE tblAssets.AssetID = @comp AND tblAssets.Assettype = -1')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getiisapppools', 'SELECT AssetID AS assetid, Name, State, ManagedRuntimeVersion AS [.NET CLR version],
    ManagedPipelineMode AS [Pipeline mode], IdentityType AS Identity FROM tblIISAppPool WHERE AssetID = @assetid ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getiissites', 'SELECT AssetID AS assetid, Name, IISSiteId AS ID, State, Bindings, PhysicalPath AS [Physical path],
    AppPool AS [Application pool] FROM tblIISSite WHERE AssetID = @assetid ORDER BY Name')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50HyperVguests', 'SELECT tblHyperVGuest.Name AS name, tblHyperVGuest.GuestAssetID AS guestassetid, tblHyperVGuest.EnabledState AS enabledstate,
    tblHyperVGuest.HealthState AS healthstate, tblHyperVGuest.Memory AS memory, Guest.AssetName, Guest.Domain AS domain, Guest.Description AS description,
    COALESCE(tsysAssetTypes.AssetTypeIcon16, ''computer16.png'') AS Icon
FROM tblHyperVGuest LEFT OUTER JOIN tblAssets Guest ON Guest.AssetID = tblHyperVGuest.GuestAssetID
    LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = Guest.Assettype
WHERE tblHyperVGuest.AssetID = @assetid ORDER BY tblHyperVGuest.Name')
GO

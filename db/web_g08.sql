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
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getEvent1comp', 'SELECT TOP 10 tblNtlog.Eventtype, tblNtlog.TimeGenerated AS Timegenerated, tblNtlogSource.Sourcename,
    tblNtlogMessage.Message
FROM tblNtlog LEFT OUTER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
    LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID
WHERE tblNtlog.AssetID = @comp ORDER BY tblNtlog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50eventsummary', 'SELECT tblNtlog.Eventtype, tblNtlogSource.Sourcename, COUNT(tblNtlog.EventlogID) AS Total
FROM tblNtlog LEFT OUTER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
WHERE tblNtlog.AssetID = @comp AND tblNtlog.TimeGenerated > DATEADD(day, -7, GETDATE()) GROUP BY tblNtlog.Eventtype, tblNtlogSource.Sourcename ORDER BY COUNT(tblNtlog.EventlogID) DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50hwlinuxDiskpartition', 'SELECT Filesystem AS filesystem, Size, Available, Used AS used, Percentage AS percentage,
    MountedOn AS mountedon FROM tblLinuxHardDisks WHERE AssetID = @AssetID ORDER BY MountedOn')
GO
-- The reports on the dashboard that an asset can be listed in (their queries are views of this table too).
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetReportpages', 'SELECT Reportquery AS HomepageQuery, Reporttitle AS Homepagetitle FROM tsysreports ORDER BY Reporttitle')
GO

-- The dashboard's rows in the web console's tables of db/web.sql (G11): the widgets a tab can hold (tsysWebControls)
-- and the widgets' queries (tsysDBObjects).
-- an Exchange server's edition, role, version and directory dates (the Exchange widgets)
ALTER TABLE tblExchangeServer ADD Edition nvarchar(100) NULL
GO
ALTER TABLE tblExchangeServer ADD ServerRole nvarchar(100) NULL
GO
ALTER TABLE tblExchangeServer ADD ExchangeVersion nvarchar(100) NULL
GO
ALTER TABLE tblExchangeServer ADD WhenCreatedUTC datetime NULL
GO
ALTER TABLE tblExchangeServer ADD WhenChangedUTC datetime NULL
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Web note', 'images/widgets/note.png', 'Controls/note.aspx', 0)
GO
-- The widgets' queries (views and procedures on SQL Server; their text here, as LS.DB.ExecuteObject reads it)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50assetoverview', 'SELECT tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10 AS Assettypeicon10, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetCustom.State = 1 GROUP BY tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10 ORDER BY tsysAssetTypes.AssetTypename')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50chassis', 'SELECT COALESCE(tsysChassisTypes.ChassisName, ''Not scanned'') AS chassis, COALESCE(tblSystemEnclosure.ChassisTypes, 0) AS chassistype, COALESCE(tsysChassisTypes.Image, ''chassis10.png'') AS image, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblSystemEnclosure ON tblSystemEnclosure.AssetID = tblAssets.AssetID LEFT OUTER JOIN tsysChassisTypes ON tsysChassisTypes.ChassisTypes = tblSystemEnclosure.ChassisTypes WHERE tblAssets.Assettype = -1 AND tblAssetCustom.State = 1 GROUP BY tsysChassisTypes.ChassisName, tblSystemEnclosure.ChassisTypes, tsysChassisTypes.Image ORDER BY COUNT(tblAssets.AssetID) DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50manufactureroverview', 'SELECT COALESCE(tblAssetCustom.Manufacturer, '''') AS Vendor, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 GROUP BY COALESCE(tblAssetCustom.Manufacturer, '''') ORDER BY COUNT(tblAssets.AssetID) DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50OSOverview', 'SELECT tsysOS.OSname AS Description, tsysOS.Image, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode WHERE tblAssetCustom.State = 1 GROUP BY tsysOS.OSname, tsysOS.Image ORDER BY tsysOS.OSname')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50computervendortotal', 'SELECT COALESCE(tblAssetCustom.Manufacturer, '''') AS Vendor, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssets.Assettype = -1 AND tblAssetCustom.State = 1 GROUP BY COALESCE(tblAssetCustom.Manufacturer, '''') ORDER BY COUNT(tblAssets.AssetID) DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50Getmodels', 'SELECT COALESCE(tblAssetCustom.Model, '''') AS themodel, COUNT(tblAssets.AssetID) AS total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssets.Assettype = -1 AND tblAssetCustom.State = 1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @manufacturer GROUP BY COALESCE(tblAssetCustom.Model, '''') ORDER BY COUNT(tblAssets.AssetID) DESC, COALESCE(tblAssetCustom.Model, '''')')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getdomains', 'SELECT tblADObjects.Domain AS domain, SUM(CASE WHEN tblADComputers.IsEnabled = 1 THEN 1 ELSE 0 END) AS Enabled, COUNT(tblADComputers.ADObjectID) AS Total FROM tblADComputers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADComputers.ADObjectID GROUP BY tblADObjects.Domain ORDER BY tblADObjects.Domain')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetOUsbydomain', 'SELECT tblADObjects.Domain AS domain, tblADComputers.OU AS ou, SUM(CASE WHEN tblADComputers.IsEnabled = 1 THEN 1 ELSE 0 END) AS enabled, COUNT(tblADComputers.ADObjectID) AS total FROM tblADComputers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADComputers.ADObjectID WHERE tblADObjects.Domain = @domain AND tblADComputers.OU <> '''' GROUP BY tblADObjects.Domain, tblADComputers.OU ORDER BY tblADComputers.OU')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getuserdomains', 'SELECT tblADObjects.Domain AS domain, SUM(CASE WHEN tblADusers.IsEnabled = 1 THEN 1 ELSE 0 END) AS Enabled, COUNT(tblADusers.ADObjectID) AS Total FROM tblADusers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADusers.ADObjectID GROUP BY tblADObjects.Domain ORDER BY tblADObjects.Domain')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetuserOUsbydomain', 'SELECT tblADObjects.Domain AS domain, tblADusers.OU AS myOU, SUM(CASE WHEN tblADusers.IsEnabled = 1 THEN 1 ELSE 0 END) AS enabled, COUNT(tblADusers.ADObjectID) AS total FROM tblADusers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADusers.ADObjectID WHERE tblADObjects.Domain = @domain AND LEN(tblADusers.OU) > 2 GROUP BY tblADObjects.Domain, tblADusers.OU ORDER BY tblADusers.OU')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50companytotal', 'SELECT COALESCE(tblADusers.Company, '''') AS company, SUM(CASE WHEN tblADusers.IsEnabled = 1 THEN 1 ELSE 0 END) AS Enabled, COUNT(tblADusers.ADObjectID) AS Total FROM tblADusers GROUP BY COALESCE(tblADusers.Company, '''') ORDER BY COALESCE(tblADusers.Company, '''')')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getdepartments', 'SELECT COALESCE(tblADusers.Department, '''') AS department, SUM(CASE WHEN tblADusers.IsEnabled = 1 THEN 1 ELSE 0 END) AS Enabled, COUNT(tblADusers.ADObjectID) AS Total FROM tblADusers WHERE COALESCE(tblADusers.Company, '''') = @company GROUP BY COALESCE(tblADusers.Department, '''') ORDER BY COALESCE(tblADusers.Department, '''')')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50LastSeenAssets', 'SELECT TOP 10 tblAssets.AssetID, tblAssets.AssetName, tblAssets.Assettype AS assettype, COALESCE(tsysOS.Image, ''windows10.png'') AS compimage, tsysAssetTypes.AssetTypeIcon10, tblAssets.Lastseen AS lasttime FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode WHERE tblAssetCustom.State = 1 AND tblAssets.Lastseen IS NOT NULL ORDER BY tblAssets.Lastseen DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50LastSeenUsers', 'SELECT TOP 10 tblAssets.Username AS username, tblAssets.Userdomain AS userdomain, COALESCE(tblADusers.Displayname, tblAssets.Username) AS Displayname, COALESCE(tsysOS.Image, tsysAssetTypes.AssetTypeIcon10) AS compimage, tblAssets.AssetID, tblAssets.AssetName, tblAssets.Lastseen AS lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode LEFT OUTER JOIN tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain WHERE tblAssetCustom.State = 1 AND tblAssets.Username <> '''' AND tblAssets.Lastseen IS NOT NULL ORDER BY tblAssets.Lastseen DESC')
GO
-- The widgets' reports, which their entries link to (Report/report.aspx?det= with the entry's @ parameters)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getOSbyDescription', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen, tsysOS.OSname FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode LEFT OUTER JOIN tblOperatingsystem ON tblOperatingsystem.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND (tsysOS.OSname = @OS OR RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '''') + '' '' + COALESCE(tblOperatingsystem.OtherTypeDescription, ''''))) = @OS) ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50GetOSSP', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen, tsysOS.OSname, tblAssets.SP FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND tsysOS.OSname = @OS AND COALESCE(tblAssets.SP, 0) = CAST(@SP AS int) ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50GetOSVersion', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen, tsysOS.OSname, tblAssets.Version FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND tsysOS.OSname = @OS AND COALESCE(tblAssets.Version, '''') = @version ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50getwindowsdomain', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblAssets.Domain, '''') = @domain ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50serverassets', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen, tblAssets.Scanserver FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Scanserver = @scanserver ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50getdevicebytype', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = CAST(@devicetype AS int) ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50GetChassis', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblSystemEnclosure ON tblSystemEnclosure.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblSystemEnclosure.ChassisTypes, 0) = CAST(@chassis AS int) ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getbymanufacturer', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen, tblAssetCustom.Manufacturer, tblAssetCustom.Model FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @manufacturer ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50findbyvendor', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen, tblAssetCustom.Model FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @vendor ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50findbyvendorandmodel', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @vendor AND COALESCE(tblAssetCustom.Model, '''') = @model ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50get1IPlocation', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tsysIPLocations ON tsysIPLocations.LocationID = tblAssets.LocationID WHERE tblAssetCustom.State = 1 AND COALESCE(tsysIPLocations.IPLocation, '''') = @iplocation ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getassetgroups', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.Username, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblAssetGroupLink ON tblAssetGroupLink.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssetGroupLink.AssetGroupID = CAST(@assetgroupid AS int) ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50FindbyDomainandOU', 'SELECT tblAssets.AssetID, COALESCE(tblAssets.AssetName, tblADObjects.sAMAccountName) AS AssetName, tblADObjects.Domain, tblADComputers.OU, tblADComputers.IsEnabled FROM tblADComputers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADComputers.ADObjectID LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblADComputers.AssetID WHERE tblADComputers.OU = @ou ORDER BY 2')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50findusersbydomain', 'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.Company, tblADusers.Department, tblADusers.OU, tblADusers.IsEnabled FROM tblADusers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADusers.ADObjectID WHERE tblADObjects.Domain = @domain ORDER BY tblADusers.Username')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50findusersbyOU', 'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.Company, tblADusers.Department, tblADusers.OU, tblADusers.IsEnabled FROM tblADusers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADusers.ADObjectID WHERE tblADusers.OU = @ou ORDER BY tblADusers.Username')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50findbycompany', 'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.Company, tblADusers.Department, tblADusers.OU, tblADusers.IsEnabled FROM tblADusers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADusers.ADObjectID WHERE COALESCE(tblADusers.Company, '''') = @company ORDER BY tblADusers.Username')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50findbycompanyanddepartment', 'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.Company, tblADusers.Department, tblADusers.OU, tblADusers.IsEnabled FROM tblADusers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADusers.ADObjectID WHERE COALESCE(tblADusers.Company, '''') = @company AND COALESCE(tblADusers.Department, '''') = @department ORDER BY tblADusers.Username')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50UsersDisabledEnabledInAd', 'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.Company, tblADusers.Department, tblADusers.OU, tblADusers.IsEnabled FROM tblADusers INNER JOIN tblADObjects ON tblADObjects.ADObjectID = tblADusers.ADObjectID WHERE tblADusers.IsEnabled = CAST(@enabled AS int) ORDER BY tblADusers.Username')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50geteventsummaryAll', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblNtlogSource.Sourcename, tblNtlog.Eventcode, tblNtlog.TimeGenerated, tblNtlogMessage.Message FROM tblNtlog INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID WHERE tblNtlog.SourcenameID = @sourcenameid AND (CAST(@lastdays AS int) = 0 OR tblNtlog.TimeGenerated >= DATEADD(day, -CAST(@lastdays AS int), GETDATE())) ORDER BY tblNtlog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50geteventsummaryServ', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblNtlogSource.Sourcename, tblNtlog.Eventcode, tblNtlog.TimeGenerated, tblNtlogMessage.Message FROM tblNtlog INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID WHERE tblNtlog.SourcenameID = @sourcenameid AND (CAST(@lastdays AS int) = 0 OR tblNtlog.TimeGenerated >= DATEADD(day, -CAST(@lastdays AS int), GETDATE())) AND tblComputersystem.Domainrole >= 2 ORDER BY tblNtlog.TimeGenerated DESC')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('Web50geteventsummaryWork', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblNtlogSource.Sourcename, tblNtlog.Eventcode, tblNtlog.TimeGenerated, tblNtlogMessage.Message FROM tblNtlog INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID WHERE tblNtlog.SourcenameID = @sourcenameid AND (CAST(@lastdays AS int) = 0 OR tblNtlog.TimeGenerated >= DATEADD(day, -CAST(@lastdays AS int), GETDATE())) AND tblComputersystem.Domainrole < 2 ORDER BY tblNtlog.TimeGenerated DESC')
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Asset overview', 'images/widgets/assets.png', 'Widgets/AssetOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Chassis overview', 'images/widgets/chassis.png', 'Widgets/ChassisOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Manufacturer overview', 'images/widgets/vendor.png', 'Widgets/ManufacturerOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('OS overview', 'images/widgets/os.png', 'Widgets/OSOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Windows versions', 'images/widgets/windows.png', 'widgets/windowsos.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Windows 10 versions', 'images/widgets/windows.png', 'Widgets/Windows10OS.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Computer models', 'images/widgets/vendor.png', 'widgets/compmodel.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Domain overview', 'images/widgets/domain.png', 'widgets/domainoverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Computer OU overview', 'images/widgets/ou.png', 'Widgets/CompOUOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('User OU overview', 'images/widgets/userou.png', 'Widgets/UserOUOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('User departments', 'images/widgets/department.png', 'Widgets/UserDepartments.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Assets per scanning server', 'images/widgets/server.png', 'Widgets/ScanserverAssetsOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('IP locations', 'images/widgets/iplocation.png', 'Widgets/IPLocations.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Last seen assets', 'images/widgets/assets.png', 'LastAssets.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Last seen users', 'images/widgets/users.png', 'widgets/lastusers.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('RSS feed', 'images/widgets/rss.png', 'Widgets/RSS.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('News', 'images/widgets/news.png', 'Widgets/Ralvorixnews.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Bookmarks', 'images/widgets/bookmarks.png', 'Widgets/bookmarks.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Web page', 'images/widgets/iframe.png', 'Widgets/Iframe.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Number', 'images/widgets/number.png', 'Widgets/Number.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Alert report', 'images/widgets/dashboard.png', 'DashBoard.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Event log', 'images/widgets/events.png', 'Controls/EventFilter.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Event summary', 'images/widgets/events.png', 'Controls/eventsummary.aspx', 1)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50assetgroupoverview', 'SELECT tblAssetGroups.AssetGroupID AS AssetGroupid, tblAssetGroups.AssetGroup, COUNT(tblAssetGroupLink.AssetID) AS Total FROM tblAssetGroups LEFT OUTER JOIN tblAssetGroupLink ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID WHERE tblAssetGroups.Dynamic = 0 GROUP BY tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup ORDER BY tblAssetGroups.AssetGroup')
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Scan status', 'images/widgets/scanning.png', 'Widgets/ScanStatus.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Asset groups', 'images/widgets/assetgroup.png', 'Widgets/GroupOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Active discovery hubs', 'images/widgets/hub.png', 'Widgets/NumberOfConnectedHubs.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('OT assets', 'images/widgets/ot.png', 'Widgets/NumberOfOtAssets.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Tickets', 'images/widgets/tickets.png', 'Widgets/Tickets.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('New ticket', 'images/widgets/newticket.png', 'Widgets/NewTicket.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Tickets per month', 'images/widgets/tickets.png', 'Widgets/MonthlyTickets.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Ticket state summary', 'images/widgets/tickets.png', 'Widgets/StateSummary.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Active agents', 'images/widgets/agents.png', 'Widgets/ActiveAgents.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Active users', 'images/widgets/users.png', 'Widgets/ActiveClients.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Helpdesk news', 'images/widgets/news.png', 'Widgets/HelpdeskNews.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Tasks', 'images/widgets/tasks.png', 'Widgets/Tasks.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('SCCM overview', 'images/widgets/sccm.png', 'Widgets/SCCMOverview.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Exchange overview', 'images/widgets/exchange.png', 'Widgets/ExchangeOverview.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Exchange ActiveSync devices', 'images/widgets/exchange.png', 'Widgets/ExchangeRecentActiveSync.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('All reports', 'images/widgets/reports.png', 'Widgets/AllReports.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Report', 'images/widgets/reports.png', 'Widgets/onereport.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Helpdesk report', 'images/widgets/reports.png', 'Widgets/HelpdeskReport.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Service level agreements', 'images/widgets/sla.png', 'Widgets/Unresolved.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Chart', 'images/widgets/chart.png', 'Controls/chart.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Time chart', 'images/widgets/chart.png', 'Widgets/TimeChart.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Ticket info meter', 'images/widgets/gauge.png', 'Widgets/Gauge.aspx', 1)
GO
-- a ticket flagged for a follow up, with its date or none (the follow up widget)
ALTER TABLE htblticket ADD followup bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblticket ADD followupdate datetime NULL
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Follow ups', 'images/widgets/followup.png', 'Widgets/FollowUp.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('vCenter overview', 'images/widgets/vmware.png', 'Widgets/vCenterOverview.aspx', 1)
GO
-- The Azure AD tenants that the Azure AD scanning targets scan, the users' and devices' group memberships and the users'
-- companies and departments (the Azure AD widgets)
CREATE TABLE tblAzureAdTenant (
    TenantId uniqueidentifier NOT NULL PRIMARY KEY,
    Name nvarchar(300) NOT NULL,
    DefaultUpnSuffix nvarchar(300) NULL,
    IsActive bit NOT NULL DEFAULT 1,
    AzureAdScanningTargetId int NULL
)
GO
CREATE TABLE tblAzureAdGroupMember (
    AzureAdGroupId int NOT NULL,
    AzureAdUserId int NULL,
    AzureAdDeviceId int NULL
)
GO
ALTER TABLE tblAzureAdUser ADD CompanyName nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD Department nvarchar(300) NULL
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetAzureAdUsersByTenantIdAndGroupName', 'SELECT tblAzureAdUser.UserPrincipalName, tblAzureAdUser.DisplayName, tblAzureAdUser.AccountEnabled FROM tblAzureAdUser INNER JOIN tblAzureAdTenant ON tblAzureAdTenant.AzureAdScanningTargetId = tblAzureAdUser.AzureAdScanningTargetId LEFT OUTER JOIN tblAzureAdGroupMember ON tblAzureAdGroupMember.AzureAdUserId = tblAzureAdUser.Id LEFT OUTER JOIN tblAzureAdGroup ON tblAzureAdGroup.Id = tblAzureAdGroupMember.AzureAdGroupId WHERE tblAzureAdTenant.TenantId = @TenantId AND COALESCE(tblAzureAdGroup.Name, '''') = COALESCE(@GroupName, '''') ORDER BY tblAzureAdUser.UserPrincipalName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetAzureAdDevicesByTenantIdAndGroupName', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAzureAdDevice.AccountEnabled FROM tblAzureAdDevice INNER JOIN tblAssets ON tblAssets.AssetID = tblAzureAdDevice.AssetId INNER JOIN tblAzureAdTenant ON tblAzureAdTenant.AzureAdScanningTargetId = tblAzureAdDevice.AzureAdScanningTargetId LEFT OUTER JOIN tblAzureAdGroupMember ON tblAzureAdGroupMember.AzureAdDeviceId = tblAzureAdDevice.Id LEFT OUTER JOIN tblAzureAdGroup ON tblAzureAdGroup.Id = tblAzureAdGroupMember.AzureAdGroupId WHERE tblAzureAdTenant.TenantId = @TenantId AND COALESCE(tblAzureAdGroup.Name, '''') = COALESCE(@GroupName, '''') ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetAzureAdUsersByTenantIdAndCompanyName', 'SELECT tblAzureAdUser.UserPrincipalName, tblAzureAdUser.DisplayName, tblAzureAdUser.Department, tblAzureAdUser.AccountEnabled FROM tblAzureAdUser INNER JOIN tblAzureAdTenant ON tblAzureAdTenant.AzureAdScanningTargetId = tblAzureAdUser.AzureAdScanningTargetId WHERE tblAzureAdTenant.TenantId = @TenantId AND COALESCE(tblAzureAdUser.CompanyName, '''') = COALESCE(@CompanyName, '''') ORDER BY tblAzureAdUser.UserPrincipalName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetAzureAdUsersByTenantIdAndCompanyNameAndDepartment', 'SELECT tblAzureAdUser.UserPrincipalName, tblAzureAdUser.DisplayName, tblAzureAdUser.AccountEnabled FROM tblAzureAdUser INNER JOIN tblAzureAdTenant ON tblAzureAdTenant.AzureAdScanningTargetId = tblAzureAdUser.AzureAdScanningTargetId WHERE tblAzureAdTenant.TenantId = @TenantId AND COALESCE(tblAzureAdUser.CompanyName, '''') = COALESCE(@CompanyName, '''') AND COALESCE(tblAzureAdUser.Department, '''') = COALESCE(@Department, '''') ORDER BY tblAzureAdUser.UserPrincipalName')
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Azure AD users', 'images/widgets/azuread.png', 'Widgets/AzureAdUsers.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Azure AD devices', 'images/widgets/azuread.png', 'Widgets/AzureAdDevices.aspx', 0)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Azure AD user departments', 'images/widgets/azuread.png', 'Widgets/AzureAdUserDepartments.aspx', 0)
GO
-- an AWS VPC's region, a subnet's VPC and availability zone, and an instance's network interfaces, volumes and
-- security groups (the AWS overview widget)
ALTER TABLE tblAWSContainer ADD Region nvarchar(50) NULL
GO
ALTER TABLE tblAWSSubnet ADD AWSContainerId int NULL
GO
ALTER TABLE tblAWSSubnet ADD AvailabilityZone nvarchar(50) NULL
GO
CREATE TABLE tblAWSNetworkInterface (
    AWSInstanceId int NOT NULL,
    NetworkInterfaceId nvarchar(100) NOT NULL,
    PrivateDns nvarchar(300) NULL
)
GO
CREATE TABLE tblAWSVolume (
    AWSInstanceId int NOT NULL,
    VolumeId nvarchar(100) NOT NULL,
    Size bigint NULL
)
GO
CREATE TABLE tblAWSSecurityGroup (
    AWSSecurityGroupId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    GroupId nvarchar(100) NOT NULL,
    Name nvarchar(255) NULL,
    AWSContainerId int NULL
)
GO
CREATE TABLE tblAWSInstanceSecurityGroup (
    AWSInstanceId int NOT NULL,
    AWSSecurityGroupId int NOT NULL
)
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getinstancesbyawsregion', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAWSInstance.InstanceId, tblAWSInstance.State, tblAWSInstance.AvailabilityZone FROM tblAWSInstance INNER JOIN tblAssets ON tblAssets.AssetID = tblAWSInstance.AssetId INNER JOIN tblAWSContainer ON tblAWSContainer.AWSContainerId = tblAWSInstance.AWSContainerId WHERE tblAWSContainer.Region = @AwsRegion ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getassetsbyawsavailibilityzone', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAWSInstance.InstanceId, tblAWSInstance.State FROM tblAWSInstance INNER JOIN tblAssets ON tblAssets.AssetID = tblAWSInstance.AssetId INNER JOIN tblAWSSubnet ON tblAWSSubnet.AWSSubnetId = tblAWSInstance.AWSSubnetId WHERE tblAWSSubnet.AvailabilityZone = @AwsAvailabilityZone ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getassetsbyawssecuritygroupid', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAWSInstance.InstanceId, tblAWSInstance.State FROM tblAWSInstance INNER JOIN tblAssets ON tblAssets.AssetID = tblAWSInstance.AssetId INNER JOIN tblAWSInstanceSecurityGroup ON tblAWSInstanceSecurityGroup.AWSInstanceId = tblAWSInstance.AWSInstanceId WHERE tblAWSInstanceSecurityGroup.AWSSecurityGroupId = @AWSSecurityGroupId ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('AWS overview', 'images/widgets/aws.png', 'Widgets/AwsOverview.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Citrix overview', 'images/widgets/citrix.png', 'Widgets/CitrixOverview.aspx', 1)
GO
-- a resource group's networks, disks and network security groups with their rules, a subnet's and a network
-- interface's name, and a virtual machine's data disks and extensions (the Azure overview widget)
ALTER TABLE tblAzureVirtualNetwork ADD AzureResourceGroupId int NULL
GO
ALTER TABLE tblAzureSubnet ADD Name nvarchar(150) NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD Name nvarchar(150) NULL
GO
CREATE TABLE tblAzureDisk (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AzureResourceGroupId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    OsType nvarchar(50) NULL,
    DiskSizeGb int NULL,
    TimeCreated datetime NULL,
    CreationMethod nvarchar(100) NULL,
    StorageAccountType nvarchar(100) NULL,
    CreationSourceType nvarchar(100) NULL,
    Region nvarchar(100) NULL,
    Tags nvarchar(max) NULL
)
GO
CREATE TABLE tblAzureVirtualMachineDataDisk (
    AzureVirtualMachineId int NOT NULL,
    AzureDiskId int NOT NULL
)
GO
CREATE TABLE tblAzureVirtualMachineExtension (
    AzureVirtualMachineId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    Type nvarchar(150) NULL,
    TypeHandlerVersion nvarchar(50) NULL
)
GO
CREATE TABLE tblAzureNetworkSecurityGroup (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AzureResourceGroupId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    Region nvarchar(100) NULL,
    Tags nvarchar(max) NULL
)
GO
CREATE TABLE tblAzureSecurityRule (
    AzureNetworkSecurityGroupId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    Priority int NULL,
    Description nvarchar(500) NULL,
    Direction nvarchar(20) NULL,
    RuleType nvarchar(20) NULL,
    Access nvarchar(20) NULL,
    Protocol nvarchar(20) NULL,
    DestinationPortRange nvarchar(100) NULL,
    SourcePortRange nvarchar(100) NULL,
    DestinationAddressPrefix nvarchar(100) NULL,
    SourceAddressPrefix nvarchar(100) NULL
)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Azure overview', 'images/widgets/azure.png', 'Widgets/AzureOverview.aspx', 1)
GO
INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable) VALUES ('Agent tracker', 'images/widgets/agents.png', 'Widgets/AgentTracker.aspx', 1)
GO

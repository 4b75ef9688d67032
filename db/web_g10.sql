-- The software pages (G10): the allowed Active-X controls (software authorization), the anti-virus programs known
-- to the software pages, and the product keys read from the registry (Software/ProductKeys).
CREATE TABLE tblSafeguids (
    guid nvarchar(150) NOT NULL PRIMARY KEY,
    Remark nvarchar(500) NULL
)
GO
CREATE TABLE tsysantivirus (
    software nvarchar(300) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE TsysSerials (
    Product nvarchar(300) NOT NULL PRIMARY KEY,
    Regkey nvarchar(500) NOT NULL,
    Value nvarchar(200) NOT NULL,
    Type nvarchar(50) NOT NULL,
    Variations bit NOT NULL DEFAULT 0,
    Enabled bit NOT NULL DEFAULT 1
)
GO
-- The e-mail alerts (configuration/Emailalerts): the e-mail groups, the mailed reports' settings, each alert's group,
-- the mail protocol of a scan server and the time schedules a mailed report is sent on.
CREATE TABLE tsysMailgroups (
    MailgroupID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Mailgroup nvarchar(150) NOT NULL,
    Members nvarchar(1000) NOT NULL
)
GO
ALTER TABLE tsyseventalerts ADD Mailgroup nvarchar(150) NULL
GO
ALTER TABLE tsysMailConfig ADD Protocol int NOT NULL DEFAULT 1
GO
ALTER TABLE tsysMailConfig ADD Error int NOT NULL DEFAULT 1
GO
ALTER TABLE tsysMailConfig ADD ErrorText nvarchar(1000) NULL
GO
ALTER TABLE tsysMailConfig ADD LastTried datetime NULL
GO
ALTER TABLE tsysreports ADD Sendmail bit NULL
GO
ALTER TABLE tsysreports ADD AlertType bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysreports ADD Mailgroup nvarchar(150) NULL
GO
ALTER TABLE tsysreports ADD ExportType int NOT NULL DEFAULT 1
GO
ALTER TABLE tsysreports ADD Overwrite bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysreports ADD DateFormat nvarchar(50) NULL
GO
ALTER TABLE tsysreports ADD LastAlert datetime NULL
GO
ALTER TABLE tsysreports ADD ExportError nvarchar(max) NULL
GO
ALTER TABLE tsysreports ADD ErrorDate datetime NULL
GO
CREATE TABLE tsysReportSchedules (
    AlertId nvarchar(150) NOT NULL,
    ScheduleName nvarchar(300) NOT NULL
)
GO
-- Deployment (G10): the packages with their steps, the schedules and the deployments (a package on a schedule or
-- after scanning, to the assets of a report, a group or a selection; ConfigID is the PackageScheduleID that the
-- scanning service logs in tsysPackageLogs), and the default package share (tsysPackageShares, asset.sql).
CREATE TABLE tsysPackages (
    PackageID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PackageName nvarchar(150) NOT NULL,
    Description nvarchar(500) NULL,
    Enabled bit NOT NULL DEFAULT 1,
    RunMode int NOT NULL DEFAULT -1,
    Timeout int NOT NULL DEFAULT 600,
    Rescan bit NOT NULL DEFAULT 0,
    ShutDown int NOT NULL DEFAULT 0,
    ShutDownTime int NOT NULL DEFAULT 0,
    Creator nvarchar(150) NULL,
    CreationDate datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tsysPackageStepTypes (
    StepTypeID int NOT NULL PRIMARY KEY,
    StepType nvarchar(50) NOT NULL
)
GO
INSERT INTO tsysPackageStepTypes (StepTypeID, StepType) VALUES (1, 'Command')
GO
INSERT INTO tsysPackageStepTypes (StepTypeID, StepType) VALUES (2, 'Install')
GO
INSERT INTO tsysPackageStepTypes (StepTypeID, StepType) VALUES (3, 'Uninstall')
GO
INSERT INTO tsysPackageStepTypes (StepTypeID, StepType) VALUES (4, 'Reboot')
GO
INSERT INTO tsysPackageStepTypes (StepTypeID, StepType) VALUES (5, 'Shutdown')
GO
CREATE TABLE tsysPackageSteps (
    StepID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PackageID int NOT NULL,
    StepNumber int NOT NULL,
    StepTypeID int NOT NULL,
    Description nvarchar(300) NULL,
    Command nvarchar(1000) NULL,
    SuccessStep int NOT NULL DEFAULT 0,
    FailureStep int NOT NULL DEFAULT -1
)
GO
CREATE TABLE tsysPackageConditionTypes (
    ConditionTypeID int NOT NULL PRIMARY KEY,
    ConditionType nvarchar(50) NOT NULL
)
GO
INSERT INTO tsysPackageConditionTypes (ConditionTypeID, ConditionType) VALUES (1, 'Operating system')
GO
INSERT INTO tsysPackageConditionTypes (ConditionTypeID, ConditionType) VALUES (2, 'Software')
GO
CREATE TABLE tsysPackageStepConditions (
    ConditionID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    StepID int NOT NULL,
    ConditionTypeID int NOT NULL,
    Value nvarchar(300) NOT NULL
)
GO
CREATE TABLE tsysPackageSchedules (
    ScheduleID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ScheduleName nvarchar(150) NOT NULL,
    StartTime datetime NOT NULL,
    ExecutionMode nvarchar(20) NOT NULL,
    Interval bigint NOT NULL DEFAULT 0,
    WeekDays int NOT NULL DEFAULT 0,
    MonthDays int NOT NULL DEFAULT 0,
    NextExecution datetime NULL
)
GO
CREATE TABLE tsysPackageScheduleConfigs (
    ConfigID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PackageID int NOT NULL,
    ScheduleID int NULL,
    DeployAfterScan bit NOT NULL DEFAULT 0,
    LinkType int NOT NULL DEFAULT 0,
    Reportquery nvarchar(150) NULL,
    AssetGroupID int NULL,
    WOL bit NOT NULL DEFAULT 0,
    WOLTime int NULL,
    RetryDate datetime NULL,
    RetryTime int NULL,
    RunMode int NOT NULL DEFAULT 1,
    Enabled bit NOT NULL DEFAULT 1,
    Creator nvarchar(150) NULL,
    CreationDate datetime NOT NULL DEFAULT GETDATE(),
    Modifier nvarchar(150) NULL,
    ModificationDate datetime NULL
)
GO
CREATE TABLE tsysPackageScheduleAssets (
    ConfigID int NOT NULL,
    AssetID int NOT NULL
)
GO
ALTER TABLE tsysPackageShares ADD Username nvarchar(150) NULL
GO
ALTER TABLE tsysPackageShares ADD Password nvarchar(300) NULL
GO
ALTER TABLE tsysPackageShares ADD KeyHash nvarchar(100) NULL
GO
ALTER TABLE tsysConfig ADD DeploymentRunMode int NOT NULL DEFAULT 1
GO
-- The deployment logs of a scanning server (the Deployment menu's and the deployments' "No entry in logs" links), newest first.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50deploymentLogs', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysPackageLogs.PackageID, tsysPackages.PackageName AS Package,
tsysPackageLogs.ScheduleName AS Deployment, tsysPackageLogs.Success, tsysPackageLogs.Errormessage AS Message, tsysPackageLogs.Executor, tsysPackageLogs.Added AS Date
FROM tsysPackageLogs INNER JOIN tblAssets ON tblAssets.AssetID = tsysPackageLogs.AssetID LEFT OUTER JOIN tsysPackages ON tsysPackages.PackageID = tsysPackageLogs.PackageID
WHERE tsysPackageLogs.Servername = @Servername AND tsysPackageLogs.IsVisible = 1 ORDER BY tsysPackageLogs.Added DESC')
GO
-- The software menu's lists (Software/report.aspx?det=..., run by name through ReportJson.aspx): the Windows and Linux
-- programs with the number of assets that have them, the anti-virus found on assets and the product keys scanned.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50windowssoftware', 'SELECT tblSoftwareUni.softwareName AS Software, tblSoftwareUni.SoftwarePublisher AS Publisher,
COUNT(DISTINCT tblSoftware.AssetID) AS Total FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID
GROUP BY tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher ORDER BY tblSoftwareUni.softwareName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50linuxsoftwaretotal', 'SELECT tblSoftwareUni.softwareName AS Software, tblSoftwareUni.SoftwarePublisher AS Publisher,
COUNT(DISTINCT tblLinuxSoftware.AssetID) AS Total FROM tblLinuxSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblLinuxSoftware.softID
GROUP BY tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher ORDER BY tblSoftwareUni.softwareName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50scannedantivirus', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAntivirus.DisplayName AS [Anti-virus],
tblAntivirus.onAccessScanningEnabled AS Enabled, tblAntivirus.productUpToDate AS [Up to date], tblAntivirus.Lastchanged
FROM tblAntivirus INNER JOIN tblAssets ON tblAssets.AssetID = tblAntivirus.AssetID ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50scannedlicensekeys', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSerialnumber.Product, tblSerialnumber.ProductID,
tblSerialnumber.Productkey, tblSerialnumber.Lastchanged FROM tblSerialnumber INNER JOIN tblAssets ON tblAssets.AssetID = tblSerialnumber.AssetID ORDER BY tblAssets.AssetName')
GO
-- The software menu's scanned lists: the operating systems with the number of assets running them, the SQL Servers
-- found on assets and the Apple Mac programs with the number of assets that have them.
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50scannedos', 'SELECT tblOperatingsystem.Caption AS OS, tblOperatingsystem.Version,
COUNT(DISTINCT tblOperatingsystem.AssetID) AS Total FROM tblOperatingsystem GROUP BY tblOperatingsystem.Caption, tblOperatingsystem.Version
ORDER BY tblOperatingsystem.Caption')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50scannedqlservers', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSqlServers.Name AS [SQL Server],
tblSqlServers.Edition, tblSqlServers.Version, tblSqlServers.SpLevel AS [Service pack], tblSqlServers.Lastchanged
FROM tblSqlServers INNER JOIN tblAssets ON tblAssets.AssetID = tblSqlServers.AssetID ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50macsoftwaretotal', 'SELECT tblSoftwareUni.softwareName AS Software, tblSoftwareUni.SoftwarePublisher AS Publisher,
COUNT(DISTINCT tblMacApplications.AssetID) AS Total FROM tblMacApplications INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblMacApplications.softID
GROUP BY tblSoftwareUni.softwareName, tblSoftwareUni.SoftwarePublisher ORDER BY tblSoftwareUni.softwareName')
GO

-- svc-cleanup: the tables that the database cleanup and the duplicate cleanup work on.
-- The software installed on assets, its history, and the applications of Macs.
CREATE TABLE tblSoftware (
    SoftwareID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    softID int NOT NULL,
    softwareVersion nvarchar(300) NULL,
    Installdate nvarchar(50) NULL,
    InstallLocation nvarchar(1000) NULL,
    CurrentUser bit NOT NULL DEFAULT 0,
    MSI bit NOT NULL DEFAULT 0,
    MsStore bit NOT NULL DEFAULT 0,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblSoftwareHist (
    Trackercode int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    softid int NOT NULL,
    softwareVersion nvarchar(300) NULL,
    Installdate nvarchar(50) NULL,
    Action int NOT NULL,
    Lastchanged datetime NULL
)
GO
CREATE TABLE tblMacApplications (
    MacApplicationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    softID int NOT NULL,
    Version nvarchar(300) NULL,
    Lastchanged datetime NULL
)
GO
-- The upgrade actions that ran on this database (UpgradeActionManager runs each once).
CREATE TABLE tsysUpgradeActions (
    ActionName nvarchar(150) NOT NULL PRIMARY KEY,
    Version nvarchar(50) NULL,
    Executed datetime NOT NULL
)
GO
-- Recognition: the devices waiting to be recognized, and when recognition last learnt of a device.
-- (The installation's negotiated terms are tsysConfig.NegotiatedTerms and NegotiatedTermsSet, in web.sql.)
CREATE TABLE tsysRecognitionQueue (
    QueueID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    MacAddress nvarchar(100) NOT NULL,
    Added datetime NOT NULL
)
GO
ALTER TABLE tblDeviceRecognition ADD LastChanged datetime NULL
GO

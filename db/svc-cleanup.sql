-- svc-cleanup: the tables that the database cleanup and the duplicate cleanup work on.
-- The software installed on assets, its history, and the applications of Macs.
CREATE TABLE tblSoftware (
    SoftwareID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    softID int NOT NULL,
    softwareVersion nvarchar(300) NULL,
    Installdate nvarchar(50) NULL,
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

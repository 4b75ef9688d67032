-- The asset detail pages (G08): the tables their pages read and write (T-SQL).
-- Performance counters as the scanning service stores them: one row per asset, metric (LS.Enums.PerformanceMetricType),
-- counter instance (a disk, an adapter; empty for one value) and scan.
CREATE TABLE tblPerformanceCountersScan (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetId int NOT NULL,
    Metric bigint NOT NULL,
    Identifier nvarchar(250) NOT NULL DEFAULT '',
    Value float NOT NULL,
    ScanDateTime datetime NOT NULL
)
GO
-- The hours each performance chart shows (PerformanceActions.aspx?action=SetChartInterval).
CREATE TABLE tsysPerformanceChartSettings (
    Metric bigint NOT NULL PRIMARY KEY,
    ChartInterval int NOT NULL
)
GO
-- The keyboards of an asset (Win32_Keyboard) with their layout identifier, and the names of the Windows layouts.
CREATE TABLE tblKeyboard (
    KeyboardID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Caption nvarchar(300) NULL,
    Description nvarchar(300) NULL,
    Layout nvarchar(50) NULL,
    NumberOfFunctionKeys int NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tsysKeyboardLayouts (
    Identifier nvarchar(50) NOT NULL PRIMARY KEY,
    DisplayName nvarchar(150) NOT NULL,
    Variant nvarchar(150) NOT NULL,
    FileName nvarchar(50) NOT NULL
)
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000409', 'US', 'English (United States)', 'kbdus')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00020409', 'United States-International', 'English (United States)', 'kbdusx')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000809', 'United Kingdom', 'English (United Kingdom)', 'kbduk')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000407', 'German', 'German (Germany)', 'kbdgr')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('0000040C', 'French', 'French (France)', 'kbdfr')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000813', 'Belgian (Period)', 'Dutch (Belgium)', 'kbdbe')
GO
INSERT INTO tsysKeyboardLayouts (Identifier, DisplayName, Variant, FileName) VALUES ('00000413', 'Dutch', 'Dutch (Netherlands)', 'kbdne')
GO
-- The partitions of a Mac as its "df" lists them (SSH scan).
CREATE TABLE tblMacPartitions (
    MacPartitionID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Filesystem nvarchar(300) NULL,
    Size nvarchar(50) NULL,
    Used nvarchar(50) NULL,
    Available nvarchar(50) NULL,
    Percentage nvarchar(10) NULL,
    MountedOn nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- The IIS application pools and sites of a Windows asset.
CREATE TABLE tblIISAppPool (
    AppPoolID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(300) NOT NULL,
    State nvarchar(50) NULL,
    ManagedRuntimeVersion nvarchar(50) NULL,
    ManagedPipelineMode nvarchar(50) NULL,
    IdentityType nvarchar(50) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
CREATE TABLE tblIISSite (
    SiteID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AssetID int NOT NULL,
    Name nvarchar(300) NOT NULL,
    IISSiteId int NULL,
    State nvarchar(50) NULL,
    Bindings nvarchar(1000) NULL,
    PhysicalPath nvarchar(500) NULL,
    AppPool nvarchar(300) NULL,
    Lastchanged datetime NOT NULL DEFAULT GETDATE()
)
GO
-- A Hyper-V host's guests as WMI's Msvm_ComputerSystem gives them (EnabledState 2 running, 3 off; HealthState 5 OK).
ALTER TABLE tblHyperVGuest ADD EnabledState int NULL
GO
ALTER TABLE tblHyperVGuest ADD HealthState int NULL
GO
ALTER TABLE tblHyperVGuest ADD Memory int NULL
GO

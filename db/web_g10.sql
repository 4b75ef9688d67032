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

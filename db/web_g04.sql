-- G04: columns of tables that web.sql and g12.sql create (this file runs after them): a helpdesk user's other
-- details, and the languages' codes.
ALTER TABLE htblusers ADD fax nvarchar(100) NOT NULL DEFAULT ''
GO
ALTER TABLE htblusers ADD info nvarchar(max) NOT NULL DEFAULT ''
GO
ALTER TABLE htblusers ADD description nvarchar(500) NOT NULL DEFAULT ''
GO
ALTER TABLE htblusers ADD img nvarchar(250) NOT NULL DEFAULT ''
GO
ALTER TABLE htblusers ADD upn nvarchar(250) NOT NULL DEFAULT ''
GO
ALTER TABLE htblusers ADD metrocolor nvarchar(20) NOT NULL DEFAULT ''
GO
ALTER TABLE tsysLanguages ADD Code nvarchar(10) NOT NULL DEFAULT ''
GO
UPDATE tsysLanguages SET Code = 'en' WHERE LanguageId = 1
GO
UPDATE tsysLanguages SET Code = 'de' WHERE LanguageId = 2
GO
-- a helpdesk user's fields locked against scanning (the ticket's user edit form)
ALTER TABLE htblusers ADD nameLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblusers ADD emailLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblusers ADD descriptionLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblusers ADD addressLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblusers ADD telephoneLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblusers ADD mobileLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblusers ADD faxLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblusers ADD companyLock bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblusers ADD departmentLock bit NOT NULL DEFAULT 0
GO
-- automatic assigning (the agent's settings page shows them): assigntype 1 manual, 2 a default agent, 3 round robin, 4 load balancing
ALTER TABLE htblhdsetup ADD autoassign bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblhdsetup ADD assigntocreator bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblhdsetup ADD assigntoeditor bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblhdsetup ADD assigntype int NOT NULL DEFAULT 1
GO
-- what happened to a ticket, as its history tab lists it (the table itself is the service's, in svc-cleanup.sql)
ALTER TABLE htblhistory ADD historytypeid int NOT NULL DEFAULT 0
GO
ALTER TABLE htblhistory ADD userid int NULL
GO
ALTER TABLE htblhistory ADD actionname nvarchar(250) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhistory ADD value nvarchar(250) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhistory ADD reason nvarchar(1000) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhistory ADD status int NOT NULL DEFAULT 1
GO
ALTER TABLE htblhistory ADD action nvarchar(250) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhistory ADD kind int NOT NULL DEFAULT 0
GO
ALTER TABLE htblhistory ADD newvalue nvarchar(max) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhistory ADD rulename nvarchar(250) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhistory ADD internal bit NOT NULL DEFAULT 0
GO

-- G06: columns of the service's and the web console's tables (db/service.sql, db/web.sql) that the scanning
-- targets pages read and set; after those files, by name.
-- The schedule tables get the description and the enabled flag that the targets list shows and sets.
ALTER TABLE tsysIPScanRanges ADD Description nvarchar(1000) NULL
GO
ALTER TABLE tsysAdsischedule ADD Description nvarchar(1000) NULL
GO
ALTER TABLE tsysAdsischedule ADD Enabled bit NOT NULL DEFAULT 1
GO
ALTER TABLE tsysUserschedule ADD Description nvarchar(1000) NULL
GO
ALTER TABLE tsysUserschedule ADD Enabled bit NOT NULL DEFAULT 1
GO
ALTER TABLE tsyslogschedule ADD Description nvarchar(1000) NULL
GO
ALTER TABLE tsyslogschedule ADD Enabled bit NOT NULL DEFAULT 1
GO
-- The comment of a Windows event exclusion (the exclusion form's event ignores)
ALTER TABLE tsyseventignore ADD Comment nvarchar(1000) NULL
GO
-- The LDAP(S) configurations of the scanning servers (the service writes each server's default row, without a domain)
ALTER TABLE tsysLdapConfig ADD Description nvarchar(500) NULL
GO
ALTER TABLE tsysLdapConfig ADD Dns nvarchar(250) NULL
GO
ALTER TABLE tsysLdapConfig ADD Netbios nvarchar(150) NULL
GO
ALTER TABLE tsysLdapConfig ADD LdapsPort int NULL
GO
ALTER TABLE tsysLdapConfig ADD LdapStatus int NOT NULL DEFAULT 3
GO
ALTER TABLE tsysLdapConfig ADD LdapsStatus int NOT NULL DEFAULT 3
GO
ALTER TABLE tsysLdapConfig ADD LdapError nvarchar(500) NULL
GO
ALTER TABLE tsysLdapConfig ADD LdapsError nvarchar(500) NULL
GO
ALTER TABLE tsysLdapConfig ADD LastStatusCheck datetime NULL
GO
-- The scanning scope of a scanning server and the cleanup options that exclude one (ScanningScope.aspx)
ALTER TABLE tsysASServers ADD RMDICOMP bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD RMDIUSER bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD REFRADCOMP bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD REFRADUSERS bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD ScanDisabledAzureAdUsers bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD RemoveDisabledAzureAdUsers bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD RefreshAzureAdUserDetails bit NOT NULL DEFAULT 0
GO
-- The performance scanning targets' interval (minutes) and state that the web console sets (PerformanceActions.aspx) and the service schedules by
ALTER TABLE tblPerformanceCounterTargets ADD Interval int NOT NULL DEFAULT 60
GO
ALTER TABLE tblPerformanceCounterTargets ADD Enabled bit NOT NULL DEFAULT 1
GO

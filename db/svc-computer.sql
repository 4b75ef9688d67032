-- svc-computer: what the computer scan and the workgroup scan write beyond the tables of the other files (T-SQL).
ALTER TABLE tsysupdate ADD AsWorkgroups datetime NULL
GO
-- The key of a firewall rule as the computer (WMI) scan reads it (an agent's scan keys by FirewallRuleId).
ALTER TABLE tblFirewallRule ADD KeyName nvarchar(300) NULL
GO
-- What WMI's CIM_DataFile tells of a file looked for, and whether it was found.
ALTER TABLE tblfileversions ADD CreationDate datetime NULL
GO
ALTER TABLE tblfileversions ADD LastAccessed datetime NULL
GO
ALTER TABLE tblfileversions ADD LastModified datetime NULL
GO
ALTER TABLE tblfileversions ADD Found bit NOT NULL DEFAULT 0
GO

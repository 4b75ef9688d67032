-- svc-mailing: a mailed report that the web console's Export now (setsendnow) hands to the scanning service's ReportMailingJob
ALTER TABLE tsysreports ADD SendNow bit NOT NULL DEFAULT 0
GO

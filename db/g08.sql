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

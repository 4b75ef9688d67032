-- The configuration pages' tables (G12) and the rows a new installation starts with (T-SQL).
CREATE TABLE tsysAssetRelationTypes (
    RelationTypeID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Name nvarchar(100) NOT NULL,
    ReverseName nvarchar(100) NOT NULL,
    RelationTypeIcon10 nvarchar(150) NULL,
    RelationTypeIcon16 nvarchar(150) NULL,
    Standard bit NOT NULL DEFAULT 0,
    CloudId uniqueidentifier NULL
)
GO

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

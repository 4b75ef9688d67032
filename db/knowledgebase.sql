-- The knowledge base: categories and articles, each with its texts in the languages other than English
-- (LS.Enums.Language), and the articles' attachments.
CREATE TABLE htblknowledgebasecategories (
    kbcatid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(250) NOT NULL,
    useraccess bit NOT NULL DEFAULT 0,
    color nvarchar(20) NOT NULL DEFAULT '#0084B4',
    sortorder int NOT NULL DEFAULT 0
)
GO
CREATE TABLE htblknowledgebasecategoriesLang (
    kbcatid int NOT NULL,
    [language] int NOT NULL,
    name nvarchar(250) NOT NULL
)
GO
-- the teams whose agents see a category, and may edit its articles where editaccess is set
CREATE TABLE htblknowledgebaseteams (
    kbcatid int NOT NULL,
    teamid int NOT NULL,
    editaccess bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE htblknowledgebase (
    kbid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    kbcatid int NOT NULL,
    name nvarchar(250) NOT NULL,
    message nvarchar(max) NOT NULL,
    createdby int NULL,
    added datetime NOT NULL,
    alteredby int NULL,
    altered datetime NULL,
    sortorder int NOT NULL DEFAULT 0
)
GO
CREATE TABLE htblknowledgebaseLang (
    kbid int NOT NULL,
    [language] int NOT NULL,
    name nvarchar(250) NOT NULL,
    message nvarchar(max) NOT NULL
)
GO
-- uploaded files (attachments of articles and ticket notes), their content in data
CREATE TABLE htblfiles (
    fileid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    uid nvarchar(36) NOT NULL,
    bithash nvarchar(64) NULL,
    data varbinary(max) NULL
)
GO
CREATE TABLE htblknowledgebaseattachments (
    kbid int NOT NULL,
    fileid int NOT NULL,
    filename nvarchar(250) NOT NULL,
    contentid nvarchar(250) NULL
)
GO

-- The helpdesk's actions (web group G04): what a ticket keeps besides its columns in asset.sql and g03.sql (its
-- flags, the history of its notes and description, its own attachments), the ticket templates, the custom fields of
-- a ticket type, the agents' settings and footer images.
ALTER TABLE htblticket ADD agentinitiated bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblticket ADD ispersonal bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblnotes ADD timeworked int NULL
GO
-- the tickets an agent flagged in his ticket list
CREATE TABLE htblticketflags (
    ticketid int NOT NULL,
    userid int NOT NULL
)
GO
-- the earlier texts of an edited note, of an edited ticket subject and description, and subject
CREATE TABLE htblnotehistory (
    noteid int NOT NULL,
    note nvarchar(max) NOT NULL,
    userid int NOT NULL,
    [date] datetime NOT NULL
)
GO
CREATE TABLE htbloldticketdata (
    ticketid int NOT NULL,
    subject nvarchar(250) NOT NULL,
    description nvarchar(max) NOT NULL,
    userid int NOT NULL,
    changed datetime NOT NULL
)
GO
CREATE TABLE htbloldticketsubjects (
    ticketid int NOT NULL,
    subject nvarchar(250) NOT NULL,
    userid int NOT NULL,
    changed datetime NOT NULL
)
GO
-- a ticket's service level: its name, the deadlines of the first answer and of the solution, and which one counts
-- (resolvecalc 1: the solution's)
ALTER TABLE htblticket ADD slaname nvarchar(100) NOT NULL DEFAULT ''
GO
ALTER TABLE htblticket ADD slainitial datetime NULL
GO
ALTER TABLE htblticket ADD slaresolved datetime NULL
GO
ALTER TABLE htblticket ADD resolvecalc bit NOT NULL DEFAULT 0
GO
-- the relation types by which a user's assets are offered for his ticket (unless all assets are, htblhdsetup.selectunrelated)
CREATE TABLE htblshownclientrelations (
    RelationTypeID int NOT NULL
)
GO
-- what automatic assigning leaves out: type 1 an agent, 2 a team, 3 a ticket type, 4 a state, 5 a priority (typeid)
CREATE TABLE htblassignexclusions (
    type int NOT NULL,
    typeid int NOT NULL
)
GO
-- the permissions of the web roles, by name and icon
CREATE TABLE tsyspermissions (
    permissionid int NOT NULL PRIMARY KEY,
    name nvarchar(250) NOT NULL,
    icon nvarchar(100) NOT NULL DEFAULT ''
)
GO
-- the custom field values of tickets, under the name the custom field picker reads them by
CREATE VIEW htblticketcustomfield AS SELECT ticketid, fieldid, value FROM htblticketcustomfields
GO
-- the images of an agent's footer (src="cid:contentid")
CREATE TABLE htblfooterattachements (
    fileid int NOT NULL,
    userid int NOT NULL,
    contentid nvarchar(250) NOT NULL,
    filename nvarchar(250) NOT NULL
)
GO
CREATE TABLE htbltemplatecategories (
    categoryid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(100) NOT NULL
)
GO
INSERT INTO htbltemplatecategories (name) VALUES ('General')
GO
CREATE TABLE htbltemplates (
    templateid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(250) NOT NULL,
    text nvarchar(max) NOT NULL DEFAULT '',
    categoryid int NOT NULL
)
GO
-- the custom fields of a ticket type; a field linked to a value of another field of the type
-- (htblcustomfieldvaluelinks.fieldid is its tickettypecustomfieldid) shows when that value is chosen
CREATE TABLE htbltickettypecustomfield (
    tickettypecustomfieldid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    tickettypeid int NOT NULL,
    fieldid int NOT NULL,
    orderindex tinyint NOT NULL DEFAULT 0,
    requiredOnCreation bit NOT NULL DEFAULT 0,
    requiredOnClosing bit NOT NULL DEFAULT 0,
    agentOnly bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE htblcustomfieldvaluelinks (
    fieldid int NOT NULL,
    fieldvalueid int NOT NULL
)
GO
ALTER TABLE htblcustomfields ADD labeltext nvarchar(500) NOT NULL DEFAULT ''
GO
ALTER TABLE htblcustomfieldvalues ADD color1 nvarchar(20) NOT NULL DEFAULT ''
GO
ALTER TABLE htblcustomfieldvalues ADD color2 nvarchar(20) NOT NULL DEFAULT ''
GO
-- the client pages' header: the helpdesk's name beside the logo, in its font
ALTER TABLE htblhdlook ADD showname bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblhdlook ADD name nvarchar(100) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhdlook ADD font nvarchar(100) NOT NULL DEFAULT 'Arial'
GO
-- the e-mails an agent gets
CREATE TABLE htblagentconfig (
    agentid int NOT NULL,
    emailonassigned bit NOT NULL DEFAULT 1,
    emailonagentupdate bit NOT NULL DEFAULT 1,
    emailonclientupdate bit NOT NULL DEFAULT 1,
    emailonstatechange bit NOT NULL DEFAULT 1
)
GO
-- the helpdesk's e-mail templates, and the rules that close tickets by themselves with their ticket types and states
-- (the cache pages list them; their configuration pages are the helpdesk e-mail's)
CREATE TABLE htblemailtemplates (
    templateid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(250) NOT NULL,
    subject nvarchar(250) NOT NULL DEFAULT '',
    text nvarchar(max) NOT NULL DEFAULT '',
    replytype int NOT NULL DEFAULT 0,
    addnotehistory bit NOT NULL DEFAULT 0,
    enabled bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE htblautomaticclose (
    autocloseid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(250) NOT NULL
)
GO
CREATE TABLE htblautomaticclosetickettypes (
    autocloseid int NOT NULL,
    tickettypeid int NOT NULL
)
GO
CREATE TABLE htblautomaticcloseticketstates (
    autocloseid int NOT NULL,
    ticketstateid int NOT NULL
)
GO
-- the colour of the header's text and the shadow under the helpdesk's name
ALTER TABLE htblhdlook ADD colortext nvarchar(20) NOT NULL DEFAULT '#FFFFFF'
GO
ALTER TABLE htblhdlook ADD nameshadow bit NOT NULL DEFAULT 0
GO
-- the helpdesk setup (configuration/HelpdeskSetup/): the priorities' order, the SLAs (times in minutes) with their targets, the deadlines
ALTER TABLE htblpriorities ADD sortorder int NOT NULL DEFAULT 0
GO
CREATE TABLE htblsla (
    slaid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(100) NOT NULL,
    businesshours bit NOT NULL DEFAULT 0,
    initialresponse int NOT NULL,
    resolvetime int NOT NULL,
    enabled bit NOT NULL DEFAULT 1,
    color1 nvarchar(20) NOT NULL DEFAULT '',
    color2 nvarchar(20) NOT NULL DEFAULT ''
)
GO
CREATE TABLE htblslatickettypes (slaid int NOT NULL, tickettypeid int NOT NULL)
GO
CREATE TABLE htblslapriorities (slaid int NOT NULL, priority int NOT NULL)
GO
CREATE TABLE htblslasource (slaid int NOT NULL, sourceid int NOT NULL)
GO
CREATE TABLE htblslausers (slaid int NOT NULL, userid int NOT NULL)
GO
CREATE TABLE htblslacompanies (slaid int NOT NULL, company nvarchar(250) NOT NULL)
GO
CREATE TABLE htblsladepartments (slaid int NOT NULL, department nvarchar(250) NOT NULL)
GO
CREATE TABLE htbldeadlines (
    deadlineid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    description nvarchar(250) NOT NULL,
    minutes int NOT NULL,
    image nvarchar(250) NOT NULL DEFAULT '',
    color nvarchar(20) NOT NULL DEFAULT '#ffffff'
)
GO

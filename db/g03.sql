-- The helpdesk (web group G03): its agents and teams, the ticket states, priorities, sources and custom fields,
-- the tickets with their notes and filters, the calendar's events and the helpdesk's look. Ticket types, the
-- helpdesk settings and users are in web.sql, the knowledge base in knowledgebase.sql.
CREATE TABLE htblagents (
    agentid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    userid int NOT NULL,
    active bit NOT NULL DEFAULT 1,
    footer nvarchar(max) NOT NULL DEFAULT ''
)
GO
CREATE TABLE htblteams (
    teamid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    teamname nvarchar(100) NOT NULL,
    color nvarchar(20) NOT NULL DEFAULT '#0084B4'
)
GO
-- webroleid 2: the agent leads the team
CREATE TABLE htblagentteam (
    agentid int NOT NULL,
    teamid int NOT NULL,
    webroleid int NOT NULL DEFAULT 1
)
GO
-- state 1 closes a ticket; a new ticket takes the default state
CREATE TABLE htblticketstates (
    ticketstateid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    statename nvarchar(100) NOT NULL,
    color nvarchar(20) NOT NULL,
    isdefault bit NOT NULL DEFAULT 0,
    replacementid int NOT NULL DEFAULT 0
)
GO
INSERT INTO htblticketstates (statename, color, isdefault) VALUES ('Closed', '#5C5C5C', 0)
GO
INSERT INTO htblticketstates (statename, color, isdefault) VALUES ('Open', '#0084B4', 1)
GO
CREATE TABLE htblpriorities (
    priority int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(100) NOT NULL,
    color nvarchar(20) NOT NULL
)
GO
INSERT INTO htblpriorities (name, color) VALUES ('Low', '#7DB500')
GO
INSERT INTO htblpriorities (name, color) VALUES ('Medium', '#F0A000')
GO
INSERT INTO htblpriorities (name, color) VALUES ('High', '#E00000')
GO
CREATE TABLE htblsource (
    sourceid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(100) NOT NULL,
    icon nvarchar(250) NOT NULL
)
GO
INSERT INTO htblsource (name, icon) VALUES ('Web', 'world.png')
GO
-- source 2 (which the web console offers to no one) is the e-mail that the scanning service makes tickets of
INSERT INTO htblsource (name, icon) VALUES ('E-mail', 'email.png')
GO
CREATE TABLE htblcustomfields (
    fieldid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(250) NOT NULL,
    type int NOT NULL
)
GO
CREATE TABLE htblcustomfieldvalues (
    fieldvalueid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    fieldid int NOT NULL,
    value nvarchar(250) NOT NULL
)
GO
ALTER TABLE htblticket ADD subject nvarchar(250) NOT NULL DEFAULT ''
GO
ALTER TABLE htblticket ADD description nvarchar(max) NOT NULL DEFAULT ''
GO
ALTER TABLE htblticket ADD [date] datetime NULL
GO
ALTER TABLE htblticket ADD lastchanged datetime NULL
GO
ALTER TABLE htblticket ADD fromuserid int NOT NULL DEFAULT 0
GO
ALTER TABLE htblticket ADD agentid int NULL
GO
ALTER TABLE htblticket ADD tickettypeid int NOT NULL DEFAULT 1
GO
ALTER TABLE htblticket ADD priority int NOT NULL DEFAULT 1
GO
ALTER TABLE htblticket ADD sourceid int NOT NULL DEFAULT 1
GO
ALTER TABLE htblticket ADD spam bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblticket ADD deleted bit NOT NULL DEFAULT 0
GO
CREATE TABLE htblticketteam (
    ticketid int NOT NULL,
    teamid int NOT NULL
)
GO
-- the users a ticket is about besides the one who sent it (CC)
CREATE TABLE htblticketuserrelation (
    ticketid int NOT NULL,
    userid int NOT NULL
)
GO
-- notetype 1: a public reply, 2: an internal note, 3: a system note
CREATE TABLE htblnotes (
    noteid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ticketid int NOT NULL,
    userid int NOT NULL,
    note nvarchar(max) NOT NULL,
    [date] datetime NOT NULL,
    notetype int NOT NULL DEFAULT 1
)
GO
CREATE TABLE htblattachements (
    attachmentid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    noteid int NOT NULL,
    fileid int NOT NULL,
    filename nvarchar(250) NOT NULL,
    contentid nvarchar(250) NULL
)
GO
-- an agent's saved ticket filters; filters holds the filter rows as JSON
CREATE TABLE htblcustomticketfilters (
    filterid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    userid int NOT NULL,
    title nvarchar(250) NOT NULL,
    filters nvarchar(max) NOT NULL DEFAULT '',
    search nvarchar(250) NOT NULL DEFAULT '',
    sortorder int NOT NULL DEFAULT 0
)
GO
CREATE TABLE htbleventtypes (
    typeid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(100) NOT NULL,
    color nvarchar(20) NOT NULL,
    isdefault bit NOT NULL DEFAULT 0
)
GO
INSERT INTO htbleventtypes (name, color, isdefault) VALUES ('Appointment', '#3A87AD', 1)
GO
-- a calendar event: createdby is an agent, alteredby a user
CREATE TABLE htblschedule (
    scheduleid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    title nvarchar(250) NOT NULL,
    description nvarchar(1000) NOT NULL DEFAULT '',
    [date] datetime NOT NULL,
    enddate datetime NOT NULL,
    typeid int NOT NULL,
    allday bit NOT NULL DEFAULT 0,
    createdby int NULL,
    alteredby int NULL,
    status int NOT NULL DEFAULT 0,
    ticketid int NULL,
    reminder int NOT NULL DEFAULT 0,
    [public] bit NOT NULL DEFAULT 1,
    deleted bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE htblscheduleagents (
    ScheduleID int NOT NULL,
    AgentID int NOT NULL,
    editAllowed bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE htblscheduleteams (
    ScheduleID int NOT NULL,
    TeamID int NOT NULL,
    editAllowed bit NOT NULL DEFAULT 1
)
GO
CREATE TABLE htblschedulerepeat (
    repeatid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    scheduleid int NOT NULL,
    repeattype int NOT NULL,
    amount int NOT NULL DEFAULT 1,
    dayofmonth bit NOT NULL DEFAULT 0,
    [day] int NOT NULL DEFAULT 0,
    weekdays nvarchar(20) NOT NULL DEFAULT '',
    ends int NOT NULL DEFAULT 0,
    occurrences int NOT NULL DEFAULT 0,
    enddate datetime NULL
)
GO
-- the helpdesk's colours: the tabs and, with customheader, the client pages' header
CREATE TABLE htblhdlook (
    customheader bit NOT NULL DEFAULT 0,
    tabcolor nvarchar(20) NOT NULL,
    tabtext nvarchar(20) NOT NULL,
    selectedtabcolor nvarchar(20) NOT NULL,
    selectedtabtext nvarchar(20) NOT NULL,
    singlebg bit NOT NULL DEFAULT 1,
    colorbg nvarchar(20) NOT NULL,
    colorgradient1 nvarchar(20) NOT NULL,
    colorgradient2 nvarchar(20) NOT NULL
)
GO
INSERT INTO htblhdlook (customheader, tabcolor, tabtext, selectedtabcolor, selectedtabtext, singlebg, colorbg, colorgradient1, colorgradient2)
VALUES (0, '#E6E6E6', '#333333', '#FFFFFF', '#000000', 1, '#2E2E2E', '#2E2E2E', '#2E2E2E')
GO
INSERT INTO htblagents (userid, active) VALUES (1, 1)
GO
-- the filter tabs a user left open in the ticket list (LS.WS.HelpdeskActions2.SaveFilterTabs)
CREATE TABLE htblopenfiltertabs (
    userid int NOT NULL,
    tabid int NOT NULL,
    filterid int NOT NULL,
    title nvarchar(250) NOT NULL,
    search nvarchar(250) NOT NULL DEFAULT '',
    filters nvarchar(max) NOT NULL DEFAULT ''
)
GO
-- type 1: the agent follows the ticket, 2: he gets its notes, 3: he only sees it
CREATE TABLE htblticketsubscribers (
    subscriberid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ticketid int NOT NULL,
    agentid int NOT NULL,
    type int NOT NULL DEFAULT 1
)
GO
CREATE TABLE htblticketcustomfields (
    ticketid int NOT NULL,
    fieldid int NOT NULL,
    value nvarchar(max) NOT NULL DEFAULT ''
)
GO
-- the files of a ticket template's text (images named by their content id)
CREATE TABLE htbltemplateattachements (
    templateid int NOT NULL,
    fileid int NOT NULL,
    filename nvarchar(250) NOT NULL,
    contentid nvarchar(250) NOT NULL
)
GO

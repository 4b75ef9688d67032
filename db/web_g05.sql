-- G05: helpdesk users and teams, ticket content, helpdesk e-mail
-- the e-mail address a user asked for, until an agent validates it
ALTER TABLE htblusers ADD requestedemail nvarchar(250) NOT NULL DEFAULT ''
GO
-- the ticket types a team handles
CREATE TABLE htbltickettypeteams (
    tickettypeid int NOT NULL,
    teamid int NOT NULL
)
GO
-- the Windows groups and users whose members hold a role
CREATE TABLE tsysRoleMembers (
    RoleMemberID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    RoleID int NOT NULL,
    Member nvarchar(250) NOT NULL
)
GO
-- the roles of the 5.x web console, shown until they are moved to roles
CREATE TABLE tsysWebRoles (
    AuthID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AuthDescription nvarchar(250) NOT NULL,
    AuthMembers nvarchar(max) NULL,
    Info nvarchar(max) NULL
)
GO
-- a ticket type's default agent, team and note type, and what its tickets ask for
ALTER TABLE htbltickettypes ADD agentid int NULL
GO
ALTER TABLE htbltickettypes ADD teamid int NULL
GO
ALTER TABLE htbltickettypes ADD notetype int NOT NULL DEFAULT 1
GO
ALTER TABLE htbltickettypes ADD ignoredefaultstate bit NOT NULL DEFAULT 0
GO
ALTER TABLE htbltickettypes ADD timeworked bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblticketstates ADD description nvarchar(500) NOT NULL DEFAULT ''
GO
-- the state a client's reply gives a ticket, and whether time in the state counts as work
ALTER TABLE htblticketstates ADD clientreplies bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblticketstates ADD trackaswork bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblticketstates ADD sortorder int NOT NULL DEFAULT 0
GO
ALTER TABLE htblsource ADD description nvarchar(500) NOT NULL DEFAULT ''
GO
-- a list value that is hidden is kept for the tickets that hold it
ALTER TABLE htblcustomfieldvalues ADD visible bit NOT NULL DEFAULT 1
GO
-- the helpdesk's e-mail accounts: where mail is fetched (protocol: 0 POP3, 1 IMAP, 2 Exchange, 3 Graph) and sent
-- (protocoloutgoing: 0 SMTP, 1 Exchange, 2 Graph); ssl 0 none, 1 SSL/TLS, 2 STARTTLS
CREATE TABLE htblemailaccounts (
    accountid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    displayname nvarchar(250) NOT NULL,
    address nvarchar(250) NOT NULL DEFAULT '',
    [default] bit NOT NULL DEFAULT 0,
    noincoming bit NOT NULL DEFAULT 0,
    protocol tinyint NOT NULL DEFAULT 0,
    incomingmailserver nvarchar(250) NOT NULL DEFAULT '',
    serverport int NOT NULL DEFAULT 110,
    sslincoming int NOT NULL DEFAULT 0,
    usernameincoming nvarchar(250) NOT NULL DEFAULT '',
    passwordincoming nvarchar(500) NOT NULL DEFAULT '',
    authenticationincoming int NOT NULL DEFAULT 0,
    graphendpointincoming int NOT NULL DEFAULT 1,
    TenantIdIncoming nvarchar(250) NOT NULL DEFAULT '',
    ClientIdIncoming nvarchar(250) NOT NULL DEFAULT '',
    ClientSecretIncoming nvarchar(500) NOT NULL DEFAULT '',
    inboxfolders nvarchar(500) NOT NULL DEFAULT '',
    archivefolder nvarchar(250) NOT NULL DEFAULT '',
    trashfolder nvarchar(250) NOT NULL DEFAULT '',
    nooutgoing bit NOT NULL DEFAULT 0,
    protocoloutgoing tinyint NOT NULL DEFAULT 0,
    SMTPserver nvarchar(250) NOT NULL DEFAULT '',
    SMTPport int NOT NULL DEFAULT 25,
    ssloutgoing int NOT NULL DEFAULT 0,
    usernameoutgoing nvarchar(250) NOT NULL DEFAULT '',
    passwordoutgoing nvarchar(500) NOT NULL DEFAULT '',
    authenticationoutgoing int NOT NULL DEFAULT 0,
    graphendpointoutgoing int NOT NULL DEFAULT 1,
    TenantIdOutgoing nvarchar(250) NOT NULL DEFAULT '',
    ClientIdOutgoing nvarchar(250) NOT NULL DEFAULT '',
    ClientSecretOutgoing nvarchar(500) NOT NULL DEFAULT '',
    laststatus nvarchar(500) NOT NULL DEFAULT '',
    lasttried datetime NULL
)
GO
CREATE TABLE htblemailaccountaliases (
    aliasid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    accountid int NOT NULL,
    displayname nvarchar(250) NOT NULL DEFAULT '',
    email nvarchar(250) NOT NULL
)
GO
-- mail that the helpdesk leaves alone: type 1 by subject, 2 by attachment, 3 by sender, 4 by body
CREATE TABLE htblemailfilters (
    filterid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    type int NOT NULL,
    filter nvarchar(500) NOT NULL
)
GO
-- the dispatching rules of incoming mail, in their order
CREATE TABLE htblspecialrules (
    ruleid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(250) NOT NULL,
    description nvarchar(500) NOT NULL DEFAULT '',
    enabled bit NOT NULL DEFAULT 1,
    stopdispatching bit NOT NULL DEFAULT 0,
    sortorder int NOT NULL DEFAULT 0
)
GO
-- the helpdesk's e-mail settings
ALTER TABLE htblhdsetup ADD emailprefix nvarchar(50) NOT NULL DEFAULT 'HD'
GO
ALTER TABLE htblhdsetup ADD footer nvarchar(max) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhdsetup ADD footertype int NOT NULL DEFAULT 0
GO
ALTER TABLE htblhdsetup ADD addnewclient int NOT NULL DEFAULT 1
GO
ALTER TABLE htblhdsetup ADD cannotaddclient bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblhdsetup ADD cannotaddclienttext nvarchar(max) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhdsetup ADD accepteddomains nvarchar(max) NOT NULL DEFAULT ''
GO
ALTER TABLE htblhdsetup ADD disablenoteemails bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblhdsetup ADD rejectunknownid bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblhdsetup ADD threshold int NOT NULL DEFAULT 50
GO
ALTER TABLE htblhdsetup ADD timeout int NOT NULL DEFAULT 60
GO
-- the ticket types, states and priorities an e-mail template is sent for
CREATE TABLE htblemailtemplatestickettypes (
    templateid int NOT NULL,
    tickettypeid int NOT NULL
)
GO
CREATE TABLE htblemailtemplatesticketstates (
    templateid int NOT NULL,
    ticketstateid int NOT NULL
)
GO
CREATE TABLE htblemailtemplatespriorities (
    templateid int NOT NULL,
    priority int NOT NULL
)
GO
-- when a closing rule mails the user (1, 2) and closes the ticket (3): hours after the last change, days or hours, a mail or not
ALTER TABLE htblautomaticclose ADD time1 int NOT NULL DEFAULT 0
GO
ALTER TABLE htblautomaticclose ADD day1 bit NOT NULL DEFAULT 1
GO
ALTER TABLE htblautomaticclose ADD mail1 bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblautomaticclose ADD time2 int NOT NULL DEFAULT 0
GO
ALTER TABLE htblautomaticclose ADD day2 bit NOT NULL DEFAULT 1
GO
ALTER TABLE htblautomaticclose ADD mail2 bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblautomaticclose ADD time3 int NOT NULL DEFAULT 0
GO
ALTER TABLE htblautomaticclose ADD day3 bit NOT NULL DEFAULT 1
GO
-- the texts of a closing rule's two reminder mails
ALTER TABLE htblautomaticclose ADD message1 nvarchar(max) NOT NULL DEFAULT ''
GO
ALTER TABLE htblautomaticclose ADD message2 nvarchar(max) NOT NULL DEFAULT ''
GO
-- what a dispatching rule looks for in a mail (type: where, condition: how, text) and what it does (type 1 ticket type,
-- 2 state, 3 priority, 4 team, 5 agent, 7 follow-up days: typeid), or the events it adds (tasks) with their agents and teams
CREATE TABLE htblspecialrulesconditions (
    ruleid int NOT NULL,
    type int NOT NULL,
    condition int NOT NULL,
    text nvarchar(500) NOT NULL DEFAULT ''
)
GO
CREATE TABLE htblspecialrulesactions (
    ruleid int NOT NULL,
    type int NOT NULL,
    typeid int NULL
)
GO
CREATE TABLE htblspecialrulestasks (
    taskid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ruleid int NOT NULL,
    typeid int NULL,
    minutesdelay int NOT NULL DEFAULT 0,
    minutesrequired int NOT NULL DEFAULT 0,
    title nvarchar(250) NOT NULL DEFAULT '',
    description nvarchar(max) NOT NULL DEFAULT '',
    allday bit NOT NULL DEFAULT 0,
    showtoteam bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE htblspecialrulestaskagents (
    ruletaskid int NOT NULL,
    agentid int NOT NULL,
    editAllowed bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE htblspecialrulestaskteams (
    ruletaskid int NOT NULL,
    TeamID int NOT NULL,
    editAllowed bit NOT NULL DEFAULT 0
)
GO
-- a ticket type's field shown folded, or only under a value of another field (the link's parentfieldid and fieldvalueid)
ALTER TABLE htbltickettypecustomfield ADD collapsed bit NOT NULL DEFAULT 0
GO
ALTER TABLE htbltickettypecustomfield ADD linked bit NOT NULL DEFAULT 0
GO
ALTER TABLE htblcustomfieldvaluelinks ADD parentfieldid int NULL
GO
-- the files of an e-mail template (its inline images by their content id)
CREATE TABLE htblemailtemplatesattachements (
    templateid int NOT NULL,
    fileid int NOT NULL,
    contentid nvarchar(250) NOT NULL DEFAULT '',
    filename nvarchar(250) NOT NULL DEFAULT ''
)
GO

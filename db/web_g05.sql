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

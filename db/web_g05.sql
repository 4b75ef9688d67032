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

-- the user page's on-premises directory tabs (User/Tabs/OnPremisesAd/): the values of a user that tblADusers didn't hold
ALTER TABLE tblADusers ADD Name nvarchar(300) NULL
GO
ALTER TABLE tblADusers ADD ObjectSID nvarchar(150) NULL
GO
ALTER TABLE tblADusers ADD PostOfficeBox nvarchar(300) NULL
GO
ALTER TABLE tblADusers ADD State nvarchar(300) NULL
GO
ALTER TABLE tblADusers ADD CountryCode nvarchar(10) NULL
GO
ALTER TABLE tblADusers ADD C nvarchar(10) NULL
GO
ALTER TABLE tblADusers ADD PostalAddress nvarchar(1000) NULL
GO
ALTER TABLE tblADusers ADD Division nvarchar(300) NULL
GO
ALTER TABLE tblADusers ADD EmployeeID nvarchar(150) NULL
GO
ALTER TABLE tblADusers ADD EmployeeNumber nvarchar(150) NULL
GO
ALTER TABLE tblADusers ADD EmployeeType nvarchar(150) NULL
GO
ALTER TABLE tblADusers ADD AccountExpires datetime NULL
GO
ALTER TABLE tblADusers ADD LockoutTime datetime NULL
GO
ALTER TABLE tblADusers ADD PasswordRequired bit NULL
GO
ALTER TABLE tblADusers ADD PasswordNeverExpires bit NULL
GO
ALTER TABLE tblADusers ADD CannotChangePassword bit NULL
GO
-- the Azure AD tabs (User/Tabs/AzureAd/): the values of a user and of its groups that the Entra ID scans read; ManagerId is
-- the Id of the user's manager
ALTER TABLE tblAzureAdUser ADD AzureId nvarchar(50) NULL
GO
ALTER TABLE tblAzureAdUser ADD GivenName nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD Surname nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD Mail nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD OtherMails nvarchar(1000) NULL
GO
ALTER TABLE tblAzureAdUser ADD ProxyAddresses nvarchar(2000) NULL
GO
ALTER TABLE tblAzureAdUser ADD ImAddresses nvarchar(1000) NULL
GO
ALTER TABLE tblAzureAdUser ADD BusinessPhones nvarchar(500) NULL
GO
ALTER TABLE tblAzureAdUser ADD MobilePhone nvarchar(100) NULL
GO
ALTER TABLE tblAzureAdUser ADD FaxNumber nvarchar(100) NULL
GO
ALTER TABLE tblAzureAdUser ADD JobTitle nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD EmployeeId nvarchar(150) NULL
GO
ALTER TABLE tblAzureAdUser ADD EmployeeType nvarchar(150) NULL
GO
ALTER TABLE tblAzureAdUser ADD StreetAddress nvarchar(500) NULL
GO
ALTER TABLE tblAzureAdUser ADD City nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD State nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD PostalCode nvarchar(50) NULL
GO
ALTER TABLE tblAzureAdUser ADD Country nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD PasswordPolicies nvarchar(300) NULL
GO
ALTER TABLE tblAzureAdUser ADD PasswordProfile nvarchar(1000) NULL
GO
ALTER TABLE tblAzureAdUser ADD CreatedDateTime datetime NULL
GO
ALTER TABLE tblAzureAdUser ADD DeletedDateTime datetime NULL
GO
ALTER TABLE tblAzureAdUser ADD LastLogon datetime NULL
GO
ALTER TABLE tblAzureAdUser ADD LastPasswordChangeDateTime datetime NULL
GO
ALTER TABLE tblAzureAdUser ADD ManagerId int NULL
GO
ALTER TABLE tblAzureAdGroup ADD Description nvarchar(1000) NULL
GO
ALTER TABLE tblAzureAdGroup ADD AzureId nvarchar(50) NULL
GO
-- the Exchange tab (User/Tabs/Exchange/General.aspx?userId=, the MailboxID of a user's mailbox): a mailbox's and a group's
-- values, the groups' members, the servers' values
ALTER TABLE tblExchangeMailbox ADD DisplayName nvarchar(300) NULL
GO
ALTER TABLE tblExchangeMailbox ADD WindowsEmailAddress nvarchar(300) NULL
GO
ALTER TABLE tblExchangeMailbox ADD Alias nvarchar(300) NULL
GO
ALTER TABLE tblExchangeMailbox ADD EmailAddresses nvarchar(2000) NULL
GO
ALTER TABLE tblExchangeMailbox ADD RecipientType nvarchar(100) NULL
GO
ALTER TABLE tblExchangeMailbox ADD RecipientTypeDetails nvarchar(100) NULL
GO
ALTER TABLE tblExchangeMailbox ADD IsMailboxEnabled bit NULL
GO
ALTER TABLE tblExchangeMailbox ADD UMEnabled bit NULL
GO
ALTER TABLE tblExchangeMailbox ADD OWAEnabled bit NULL
GO
ALTER TABLE tblExchangeMailbox ADD ActiveSyncEnabled bit NULL
GO
ALTER TABLE tblExchangeMailbox ADD WhenMailboxCreated datetime NULL
GO
ALTER TABLE tblExchangeMailbox ADD DistinguishedName nvarchar(500) NULL
GO
ALTER TABLE tblExchangeMailbox ADD GroupType nvarchar(100) NULL
GO
ALTER TABLE tblExchangeMailbox ADD IsDirSynced bit NULL
GO
ALTER TABLE tblExchangeMailbox ADD OrganizationalUnit nvarchar(500) NULL
GO
ALTER TABLE tblExchangeMailbox ADD WhenCreatedUTC datetime NULL
GO
ALTER TABLE tblExchangeMailbox ADD WhenChangedUTC datetime NULL
GO
CREATE TABLE tblExchangeGroupMember (
    GroupMailboxID int NOT NULL,
    MemberMailboxID int NOT NULL
)
GO
ALTER TABLE tblExchangeServer ADD AdminDisplayVersion nvarchar(100) NULL
GO
ALTER TABLE tblExchangeServer ADD ProductId nvarchar(100) NULL
GO
ALTER TABLE tblExchangeServer ADD DataPath nvarchar(500) NULL
GO
-- the Microsoft 365 tab (User/Tabs/Office365/General.aspx?upn=): a user's mailboxes, groups, licences and assigned plans (its
-- manager and password profile are tblO365User's, web_g10b.sql)
CREATE TABLE tblO365Mailbox (
    O365MailboxId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    O365UserId int NOT NULL,
    DisplayName nvarchar(250) NULL,
    Alias nvarchar(250) NULL,
    PrimaryEmail nvarchar(250) NULL,
    EmailAddresses nvarchar(2000) NULL,
    RecipientType nvarchar(100) NULL,
    RecipientTypeDetails nvarchar(100) NULL
)
GO
CREATE TABLE tblO365Group (
    O365GroupId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TenantId uniqueidentifier NOT NULL,
    DisplayName nvarchar(250) NULL,
    Description nvarchar(1000) NULL,
    GroupType nvarchar(100) NULL,
    Mail nvarchar(250) NULL,
    MailNickname nvarchar(250) NULL,
    ProxyAddresses nvarchar(2000) NULL
)
GO
CREATE TABLE tblO365GroupMember (
    O365GroupId int NOT NULL,
    O365UserId int NOT NULL
)
GO
CREATE TABLE tblO365License (
    O365LicenseId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TenantId uniqueidentifier NOT NULL,
    DisplayName nvarchar(250) NULL,
    SkuPartNumber nvarchar(150) NULL,
    AppliesTo nvarchar(100) NULL,
    CapabilityStatus nvarchar(100) NULL,
    ConsumedUnits int NOT NULL DEFAULT 0,
    PrepaidUnitsEnabled int NOT NULL DEFAULT 0,
    PrepaidUnitsSuspended int NOT NULL DEFAULT 0,
    PrepaidUnitsWarning int NOT NULL DEFAULT 0
)
GO
CREATE TABLE tblO365UserLicense (
    O365UserId int NOT NULL,
    O365LicenseId int NOT NULL
)
GO
CREATE TABLE tblO365AssignedPlan (
    O365UserId int NOT NULL,
    Service nvarchar(150) NULL,
    CapabilityStatus nvarchar(100) NULL,
    AssignedTimeStamp datetime NULL
)
GO

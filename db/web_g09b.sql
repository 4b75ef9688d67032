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

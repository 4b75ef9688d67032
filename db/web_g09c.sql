-- web G09: an AWS instance's tags, its security groups' permissions and a subnet's IPv6 CIDR blocks (Asset/Aws/ pages;
-- the size of a volume, the private DNS name of a network interface and the name and VPC of a security group are
-- columns of the tables in web_g11.sql)
CREATE TABLE tblAWSTag (
    AWSInstanceId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    Value nvarchar(300) NULL
)
GO
CREATE TABLE tblAWSSecurityGroupPermission (
    AWSSecurityGroupId int NOT NULL,
    IpProtocol nvarchar(20) NULL,
    FromPort int NULL,
    ToPort int NULL,
    CidrIp nvarchar(50) NULL
)
GO
CREATE TABLE tblAWSSubnetIpv6CidrBlock (
    AWSSubnetId int NOT NULL,
    Ipv6CidrBlock nvarchar(100) NOT NULL
)
GO
-- the reports that a Chrome OS device's status, OS version and organizational unit link (Asset/Summary/ChromeOsSummaryData.aspx, Asset/ChromeOs/ConfigObjectView.aspx)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getbychromeosstatus', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblChromeOs.SerialNumber, tblChromeOs.Status, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblChromeOs ON tblChromeOs.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblChromeOs.Status = @status ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getbychromeososversion', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblChromeOs.SerialNumber, tblChromeOs.OsVersion, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblChromeOs ON tblChromeOs.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblChromeOs.OsVersion = @version ORDER BY tblAssets.AssetName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50getbychromeosou', 'SELECT tblAssets.AssetID, tblAssets.AssetName, tblChromeOs.SerialNumber, tblChromeOs.OrgUnitPath, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblChromeOs ON tblChromeOs.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblChromeOs.OrgUnitPath = @ou ORDER BY tblAssets.AssetName')
GO
-- the report of a directory group's users that the group links (User/Tabs/OnPremisesAd/General.aspx, Asset/Relations/EditRelations.aspx, Asset/Summary/ShowRelations.aspx)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50usersbyadgroup', 'SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname, tblADusers.email FROM tblADMembership INNER JOIN tblADusers ON tblADusers.ADObjectID = tblADMembership.ChildAdObjectID WHERE tblADMembership.ParentAdObjectID = CAST(@id AS int) ORDER BY tblADusers.Username')
GO
-- the report that an Entra ID user's state links (User/Tabs/AzureAd/Audit.aspx)
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50GetAzureAdUsersByIsEnabled', 'SELECT tblAzureAdUser.UserPrincipalName, tblAzureAdUser.DisplayName, tblAzureAdUser.Mail, tblAzureAdUser.LastSeen FROM tblAzureAdUser WHERE tblAzureAdUser.AccountEnabled = CAST(@enabled AS int) ORDER BY tblAzureAdUser.UserPrincipalName')
GO
-- the reports that a user's Microsoft 365 tab links (User/Tabs/Office365/General.aspx): a group's members, a licence's users
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50Office365Group', 'SELECT tblO365User.DisplayName, tblO365User.UserPrincipalName, tblO365User.Mail FROM tblO365GroupMember INNER JOIN tblO365User ON tblO365User.O365UserId = tblO365GroupMember.O365UserId WHERE tblO365GroupMember.O365GroupId = CAST(@groupid AS int) ORDER BY tblO365User.DisplayName')
GO
INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('web50Office365LicenseUsers', 'SELECT tblO365User.DisplayName, tblO365User.UserPrincipalName, tblO365User.Mail FROM tblO365UserLicense INNER JOIN tblO365User ON tblO365User.O365UserId = tblO365UserLicense.O365UserId WHERE tblO365UserLicense.O365LicenseId = CAST(@id AS int) ORDER BY tblO365User.DisplayName')
GO

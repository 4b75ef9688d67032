-- web G09: the cloud assets' pages, the cloud link, the API keys and the user tabs
-- The Chrome OS devices' volumes, trusted platform modules and daily use (Asset/ChromeOs/ConfigListView.aspx)
CREATE TABLE tblChromeOsVolumes (
    ChromeOsVolumeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ChromeOsId int NOT NULL,
    VolumeId nvarchar(300) NOT NULL,
    StorageFree bigint NULL,
    StorageTotal bigint NULL
)
GO
CREATE TABLE tblChromeOsTpms (
    ChromeOsTpmId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ChromeOsId int NOT NULL,
    Family nvarchar(100) NULL,
    FirmwareVersion nvarchar(100) NULL,
    ManufacturerCode nvarchar(100) NULL,
    SpecLevel nvarchar(100) NULL,
    ModelNumber nvarchar(100) NULL,
    VendorSpecific nvarchar(300) NULL
)
GO
CREATE TABLE tblChromeOsActiveTimeRanges (
    ActiveTimeRangeId int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    ChromeOsId int NOT NULL,
    [Date] datetime NOT NULL,
    ActiveTime bigint NOT NULL
)
GO
-- An Azure virtual machine's network interfaces with their IP configurations (Asset/Azure/SummarySections/;
-- the disks' and extensions' columns are in web_g11.sql's tables)
ALTER TABLE tblAzureNetworkInterface ADD MacAddress nvarchar(50) NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD IsAcceleratedNetworkingEnabled bit NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD IsIpForwardingEnabled bit NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD InternalDnsNameLabel nvarchar(300) NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD InternalDomainNameSuffix nvarchar(300) NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD InternalFqdn nvarchar(300) NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD DnsServers nvarchar(500) NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD AppliedDnsServers nvarchar(500) NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD Region nvarchar(100) NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD Tags nvarchar(max) NULL
GO
CREATE TABLE tblAzureNetworkInterfaceIpConfiguration (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    AzureNetworkInterfaceId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    IsPrimary bit NULL,
    PrivateIpAddress nvarchar(50) NULL,
    PrivateIpAddressVersion nvarchar(10) NULL,
    PrivateIpAllocationMethod nvarchar(20) NULL,
    PublicIpAddress nvarchar(50) NULL,
    PublicIpAddressVersion nvarchar(10) NULL,
    PublicIpAllocationMethod nvarchar(20) NULL,
    Fqdn nvarchar(300) NULL,
    ReverseFqdn nvarchar(300) NULL,
    LeafDomainLabel nvarchar(150) NULL,
    IdleTimeoutInMinutes int NULL,
    HasAssignedLoadBalancer bit NULL
)
GO
-- The resource group page's columns (056 AzureResourceGroup).
ALTER TABLE tblAzureVirtualMachine ADD OsName nvarchar(150) NULL
GO
ALTER TABLE tblAzureVirtualMachine ADD MemoryInMb int NULL
GO
ALTER TABLE tblAzureVirtualMachine ADD NumberOfCores int NULL
GO
ALTER TABLE tblAzureNetworkInterface ADD IsPrimaryNetworkInterface bit NULL
GO
ALTER TABLE tblAzureVirtualNetwork ADD IsDdosProtectionEnabled bit NULL
GO
ALTER TABLE tblAzureVirtualNetwork ADD IsVmProtectionEnabled bit NULL
GO
ALTER TABLE tblAzureVirtualNetwork ADD Region nvarchar(100) NULL
GO
ALTER TABLE tblAzureVirtualNetwork ADD Tags nvarchar(max) NULL
GO
ALTER TABLE tblAzureSubnet ADD Region nvarchar(100) NULL
GO
-- The link with the cloud site (configuration/LinkWithCloudSite): the sync server, the installation as the site knows it, the push's
-- state and what the page asks of the sync server's service (unlinking, a retry of the initial push, a new licence token)
ALTER TABLE tblCloudConfiguration ADD ScanningServerName nvarchar(150) NULL
GO
ALTER TABLE tblCloudConfiguration ADD InstallationName nvarchar(250) NULL
GO
ALTER TABLE tblCloudConfiguration ADD InstallationDescription nvarchar(1000) NULL
GO
ALTER TABLE tblCloudConfiguration ADD IsInitialPushSuccessful bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblCloudConfiguration ADD LastSyncedDate datetime NULL
GO
ALTER TABLE tblCloudConfiguration ADD NumberOfChangesForNextSync int NOT NULL DEFAULT 0
GO
ALTER TABLE tblCloudConfiguration ADD ShouldRetry bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblCloudConfiguration ADD IsRetrying bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblCloudConfiguration ADD IsDeleting bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblCloudConfiguration ADD KeepData bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblCloudConfiguration ADD IsDeleted bit NULL
GO
ALTER TABLE tblCloudConfiguration ADD RefreshLicenseToken bit NOT NULL DEFAULT 0
GO
ALTER TABLE tblCloudConfiguration ADD ShowRefreshTokenPopup bit NOT NULL DEFAULT 0
GO
ALTER TABLE tsysASServers ADD ServiceLastPolled datetime NULL
GO

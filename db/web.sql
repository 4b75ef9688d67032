-- The web console's tables and the rows a new installation starts with (T-SQL).
CREATE TABLE tsysConfig (
    Config nvarchar(50) NOT NULL PRIMARY KEY,
    Schemaversion int NOT NULL,
    adminlogin bit NOT NULL,
    ForceHttps bit NOT NULL,
    HttpsPort int NULL,
    banner nvarchar(250) NOT NULL,
    showbanner bit NOT NULL,
    showrolechanges bit NOT NULL,
    SendData bit NOT NULL,
    LastUpdateCheck datetime NULL,
    LicenseKey nvarchar(max) NULL,
    WebsiteAccess nvarchar(max) NULL,
    Actionpath nvarchar(max) NULL,
    AssetState nvarchar(50) NOT NULL,
    FirstRun bit NOT NULL DEFAULT 1,
    InstallationMode int NOT NULL DEFAULT 0,
    InstallStatus int NOT NULL DEFAULT 0,
    IsExtendedDisplayScanningEnabled bit NOT NULL DEFAULT 0,
    AllowMetrics bit NOT NULL DEFAULT 0,
    WebServerType int NOT NULL DEFAULT 0,
    LatestAgentVersion nvarchar(50) NULL,
    LatestLsPushVersion nvarchar(50) NULL,
    NegotiatedTerms bit NOT NULL DEFAULT 0,
    NegotiatedTermsSet datetime NULL,
    MetricsScanServer nvarchar(250) NULL,
    wolport int NOT NULL DEFAULT 9,
    Qrcodehostname nvarchar(250) NOT NULL DEFAULT ''
)
GO
INSERT INTO tsysConfig (Config, Schemaversion, adminlogin, ForceHttps, HttpsPort, banner, showbanner, showrolechanges, SendData, LastUpdateCheck, LicenseKey, WebsiteAccess, AssetState, FirstRun, InstallationMode, InstallStatus)
VALUES ('LSW', 1110, 1, 0, NULL, '', 0, 0, 0, NULL, NULL, '', '3b241bb2-8f3e-4c43-9a53-2c1f0b2f0d5a', 1, 0, 0)
GO
CREATE TABLE TsysCustomLayout (
    showloginheader bit NOT NULL,
    loginheaderheight int NOT NULL,
    loginheaderimg nvarchar(250) NOT NULL,
    loginheadercolor nvarchar(20) NOT NULL,
    loginlogo nvarchar(250) NOT NULL,
    showloginmessage bit NOT NULL,
    loginmessage nvarchar(max) NOT NULL,
    loginmessagecolor nvarchar(20) NOT NULL,
    loginmessageposition int NOT NULL,
    showloginfooter bit NOT NULL,
    loginfooterheight int NOT NULL,
    loginfooterimg nvarchar(250) NOT NULL,
    loginfootercolor nvarchar(20) NOT NULL,
    loginfootertext nvarchar(max) NOT NULL,
    loginfootertextcolor nvarchar(20) NOT NULL
)
GO
INSERT INTO TsysCustomLayout VALUES (1, 35, '', '#2E2E2E', 'logo.png', 0, '', '#FFFFFF', 1, 0, 35, '', '#2E2E2E', '', '#FFFFFF')
GO
CREATE TABLE tsysroles (
    roleid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    name nvarchar(100) NOT NULL
)
GO
CREATE TABLE tsysrolepermissions (
    roleid int NOT NULL,
    permissionid int NOT NULL
)
GO
CREATE TABLE htblusers (
    userid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    username nvarchar(150) NOT NULL,
    userdomain nvarchar(150) NOT NULL,
    name nvarchar(250) NULL,
    roleid int NULL,
    email nvarchar(250) NOT NULL DEFAULT '',
    telephone nvarchar(100) NOT NULL DEFAULT '',
    mobile nvarchar(100) NOT NULL DEFAULT '',
    company nvarchar(250) NOT NULL DEFAULT '',
    department nvarchar(250) NOT NULL DEFAULT '',
    address nvarchar(500) NOT NULL DEFAULT '',
    calendarview int NOT NULL DEFAULT 2,
    firstdayofweek int NOT NULL DEFAULT 1,
    sortascending bit NOT NULL DEFAULT 1
)
GO
-- the built-in admin, a helpdesk agent (htblagents)
INSERT INTO htblusers (username, userdomain, name) VALUES ('Unauthenticated', '..', 'Admin')
GO
CREATE TABLE tsysASServers (
    Servername nvarchar(150) NOT NULL PRIMARY KEY,
    Version nvarchar(50) NULL,
    ConcurrentThreads int NOT NULL DEFAULT 15,
    IPScanThreads int NOT NULL DEFAULT 50,
    MaxDeploymentThreads int NOT NULL DEFAULT 12,
    Listenport int NOT NULL DEFAULT 9524,
    Mailserver bit NOT NULL DEFAULT 0,
    IsDomain bit NOT NULL DEFAULT 0,
    CurrentUser nvarchar(150) NULL,
    CurrentDomain nvarchar(150) NULL,
    CurrentDnsDomain nvarchar(250) NULL,
    StartIpRange nvarchar(50) NULL,
    EndIpRange nvarchar(50) NULL,
    SADDUSER bit NOT NULL DEFAULT 0,
    ScanLastLogon bit NOT NULL DEFAULT 0,
    IsAssetRadarEnabled int NOT NULL DEFAULT 0,
    AssetRadarModeIsDefault bit NOT NULL DEFAULT 0,
    ClearQueue bit NOT NULL DEFAULT 0,
    MAKEACTIVE bit NOT NULL DEFAULT 0,
    MAKEACTIVEINDIRECT bit NULL,
    MergeAzureAdDevice bit NOT NULL DEFAULT 0,
    EnableAssetRecognition bit NOT NULL DEFAULT 0,
    SADDCOMP bit NOT NULL DEFAULT 0,
    EVwarning bit NOT NULL DEFAULT 0,
    EVinfo bit NOT NULL DEFAULT 0,
    EVsuccess bit NOT NULL DEFAULT 0,
    EVfailure bit NOT NULL DEFAULT 0,
    enableWarrantyScanning bit NOT NULL DEFAULT 0,
    EnableProxy bit NOT NULL DEFAULT 0,
    ProxyName nvarchar(250) NULL,
    ProxyPort int NOT NULL DEFAULT 0,
    ProxyTimeout int NOT NULL DEFAULT 100,
    EnableProxyAuth bit NOT NULL DEFAULT 0,
    ProxyLogin nvarchar(250) NULL,
    ProxyPassword nvarchar(500) NULL,
    ProxyPasswordEncryptionKeyHash nvarchar(500) NULL,
    ProxyDomain nvarchar(250) NULL,
    NumberOfDevicesToSetInterfaceAsUplink int NULL,
    LastStart datetime NULL,
    LastStatus datetime NULL,
    TotalProcessed int NOT NULL DEFAULT 0,
    Lastupdate datetime NULL
)
GO
CREATE TABLE tsysDBObjects (
    DBObjName nvarchar(150) NOT NULL PRIMARY KEY,
    Query nvarchar(max) NOT NULL
)
GO
CREATE TABLE tsysWebTabs (
    tabid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TabName nvarchar(100) NOT NULL,
    GlobalTabs bit NOT NULL,
    userid int NULL,
    TabOrder int NOT NULL,
    TemplateID int NOT NULL DEFAULT 1,
    HelpdeskTab bit NOT NULL DEFAULT 0
)
GO
INSERT INTO tsysWebTabs (TabName, GlobalTabs, userid, TabOrder) VALUES ('Dashboard', 1, NULL, 1)
GO
CREATE TABLE htblhdsetup (
    disablehelpdesk bit NOT NULL,
    shortcuts bit NOT NULL,
    kbenabled bit NOT NULL,
    kbagentonly bit NOT NULL,
    kbsort int NOT NULL DEFAULT 0,
    maxkbarticles int NOT NULL DEFAULT 5,
    kbattachmentstop bit NOT NULL DEFAULT 0,
    showkbembeddedimages bit NOT NULL DEFAULT 1,
    defaulttickettype int NOT NULL DEFAULT 1,
    defaultpriority int NOT NULL DEFAULT 2,
    defaultsourceid int NOT NULL DEFAULT 1,
    showpriority bit NOT NULL DEFAULT 1,
    clientclose bit NOT NULL DEFAULT 0,
    allowmerging bit NOT NULL DEFAULT 1,
    allowattachments bit NOT NULL DEFAULT 1,
    allowselectotheruser bit NOT NULL DEFAULT 0,
    selectunrelated bit NOT NULL DEFAULT 0,
    showagentnotes bit NOT NULL DEFAULT 0
)
GO
INSERT INTO htblhdsetup (disablehelpdesk, shortcuts, kbenabled, kbagentonly) VALUES (0, 0, 1, 0)
GO
CREATE TABLE htblshortcuts (
    ShortcutID int NOT NULL PRIMARY KEY,
    Code nvarchar(10) NOT NULL
)
GO
CREATE TABLE tsysWebControls (
    ControlID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Controlname nvarchar(100) NOT NULL,
    Icon nvarchar(250) NOT NULL,
    URL nvarchar(250) NOT NULL DEFAULT '',
    Editable bit NOT NULL DEFAULT 0,
    Custom bit NOT NULL DEFAULT 0,
    Category int NOT NULL DEFAULT 0
)
GO
CREATE TABLE tsysWebTabControls (
    TabControlID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    tabid int NOT NULL,
    ControlID int NOT NULL,
    col int NOT NULL,
    row int NOT NULL,
    State nvarchar(max) NULL
)
GO
CREATE TABLE htbltickettypes (
    tickettypeid int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    typename nvarchar(100) NOT NULL,
    icon nvarchar(250) NULL,
    enabled bit NOT NULL,
    color nvarchar(20) NOT NULL DEFAULT '#0084B4',
    replacementid int NOT NULL DEFAULT 0,
    initialdescription int NOT NULL DEFAULT 1,
    initialpriority bit NOT NULL DEFAULT 0,
    addccusers bit NOT NULL DEFAULT 0,
    extraticketoptions int NOT NULL DEFAULT 2
)
GO
-- the helpdesk settings' default ticket type (htblhdsetup.defaulttickettype)
INSERT INTO htbltickettypes (typename, icon, enabled) VALUES ('Question', 'help.png', 1)
GO

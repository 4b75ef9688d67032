/*
 * Builds the settings page for one scan server, chosen by the "server" query string. The page
 * class creates every checkbox and text box in code, then writes all markup and a client script by
 * hand through render delegates. BuildMainContent adds the controls to the MainContent container,
 * but a control reaches the output only where RenderMainContent or one of its section helpers
 * calls RenderControl on it, so feature toggles decide which controls appear. The script written
 * by RenderHeadContent keeps dependent checkboxes enabled or disabled and asks for confirmation
 * before removal options are set. It saves by serializing the whole form and posting it back to
 * this same page half a second after each change. That script hardcodes client IDs as
 * "MainContent_MainContent_" plus the control ID, so a control ID and its script selectors must
 * always change together.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ralvorix.FeatureToggles;
using LS;
using LS.Helpers;
using LS.Models;

/// <summary>
/// Declares the settings controls as protected fields. The derived page class creates and assigns
/// them in BuildMainContent; until that runs, every field holds the language default of null.
/// </summary>
public class Configuration_Serveroptions_Default : MainFrame
{
    /// <summary>
    /// Every field is assigned a control whose ID is the same string as the field name. The head
    /// script addresses each rendered input by that ID with the "MainContent_MainContent_" prefix,
    /// so renaming an ID passed to CreateCheckBox or CreateTextBox also means editing every
    /// matching selector string in RenderHeadContent.
    /// </summary>
    protected CheckBox MAKEACTIVE;
    protected CheckBox MAKEACTIVEINDIRECT;
    protected CheckBox NACOMP;
    protected TextBox NACOMPDAYS;
    protected CheckBox DELCOMP;
    protected TextBox DELCOMPDAYS;
    protected CheckBox NonActiveAssetRadarComp;
    protected TextBox NonActiveAssetRadarCompDays;
    protected CheckBox DelAssetRadarComp;
    protected TextBox DelAssetRadarDays;
    protected CheckBox NonActiveAssetRadarCompUnknownOnly;
    protected TextBox NonActiveAssetRadarCompUnknownOnlyDays;
    protected CheckBox DelAssetRadarCompUnknownOnly;
    protected TextBox DelAssetRadarCompUnknownOnlyDays;
    protected CheckBox RMADCOMP;
    protected CheckBox NAADCOMP;
    protected CheckBox RMDICOMP;
    protected CheckBox NADICOMP;
    protected CheckBox DELSCCMCOMP;
    protected TextBox DELSCCMCOMPDAYS;
    protected CheckBox RMADUSER;
    protected CheckBox RMDIUSER;
    protected CheckBox RemoveNotFoundAdGroups;
    protected CheckBox RemoveNotFoundAzureAdUsers;
    protected CheckBox RemoveDisabledAzureAdUsers;
    protected CheckBox RemoveNotFoundAzureAdGroups;
    protected CheckBox DELHIST;
    protected TextBox DELHISTDAYS;
    protected TextBox DELEVENTDAYS;
    protected TextBox DELSYSLOGDAYS;
    protected TextBox DELLOGONINFO;
    protected TextBox DELUptimeDays;
    protected TextBox DELDEPLOYMENTLOGDAYS;
    protected TextBox delconfigurationlogdays;
    protected TextBox delloginlogdays;
    protected TextBox delPerformanceCounterDays;
    protected TextBox delWindowsClusterLogsDays;
    protected TextBox delHyperVLogsDays;
    protected TextBox DelAssetRadarLogDays;
    protected TextBox DelLapsDays;
    protected TextBox UniTableCleanupDays;
    protected CheckBox CleanSoftwareUnis;
    protected CheckBox CleanAssetServiceUnis;
    protected CheckBox CleanBootConfigurationUnis;
    protected CheckBox CleanExtendedDisplayUnis;
    protected CheckBox CleanFeatureUnis;
    protected CheckBox CleanGroupUnis;
    protected CheckBox CleanQuickFixEngineeringUnis;
    protected CheckBox CleanShareUnis;
    protected CheckBox CleanAutorunUnis;
    protected CheckBox CleanDriverUnis;
    protected CheckBox KEEPSCANLOGS;
    protected CheckBox DELETESCANLOGS;
    protected TextBox KEEPSCANLOGSDAYS;
    protected CheckBox enableProxy;
    protected TextBox proxyName;
    protected TextBox proxyPort;
    protected TextBox ProxyTimeout;
    protected CheckBox enableProxyAuth;
    protected TextBox proxyLogin;
    protected TextBox proxyPassword;
    protected Literal proxyhash;
    protected TextBox proxyDomain;
    protected CheckBox chkscanevwarning;
    protected CheckBox chkscanevinformation;
    protected CheckBox chkscanevsuccess;
    protected CheckBox chkscanevfailure;
    protected TextBox Listenport;
    protected TextBox ConcurrentThreads;
    protected TextBox IPscanThreads;
    protected TextBox MaxDeploymentThreads;
    protected CheckBox UseFileEncryption;
    protected TextBox NumberOfDevicesToSetInterfaceAsUplink;
    protected CheckBox renamedComputerDetection;
    protected CheckBox renamedComputerDetectionWithoutMac;
    protected CheckBox fallbackScanning;

    /// <summary>
    /// Falls back to the first entry of ServerCollection.ServerNameArray only when the query string
    /// has no "server" key. The ?? operator replaces only null, so "?server=" yields an empty
    /// string rather than the fallback. The value is read again on every access, and the render
    /// code compares it with ScanServer.ServerName ignoring case, so "SRV1" and "srv1" select the
    /// same tab.
    /// </summary>
    protected string ServerName
    {
        get
        {
            return Request.QueryString["server"] ?? ServerCollection.ServerNameArray[0];
        }
    }
}

namespace ASP
{
    /// <summary>
    /// Supplies the constructor, the page initialization, the control construction and all
    /// rendering for the fields declared by Configuration_Serveroptions_Default.
    /// </summary>
    public class configuration_serveroptions_default_aspx : Configuration_Serveroptions_Default
    {
        /// <summary>
        /// These display names go into server-rendered markup and also into client script strings.
        /// DeviceRecognitionName is placed inside single-quoted script literals in the
        /// confirmation, dialog-title and error-list strings, so it must never contain a single
        /// quote.
        /// </summary>
        private const string DeviceRecognitionName = "Credential-free Device Recognition";
        private const string EntraIdName = "Microsoft Entra ID (Azure Active Directory)";
        private const string Microsoft365Name = "Microsoft 365";
        /// <summary>
        /// Sent as the "type" value to Prerequisites/PrerequisitesCheck.aspx, in the POST body when
        /// disabling and in the query string of the prerequisite dialog when enabling. Both uses
        /// must stay in step.
        /// </summary>
        private const int AssetRecognitionPrerequisiteType = 1;

        /// <summary>
        /// Help targets for the section headers, passed to WriteHelpLink or written straight into
        /// inline anchors. They are inserted without encoding, so they must stay plain constants.
        /// </summary>
        private const string CleanupHelpUrl = "https://help.vendor.example/database-cleanups";
        private const string ScanLoggingHelpUrl = "https://help.vendor.example/scan-logging";
        private const string DeviceRecognitionHelpUrl = "https://help.vendor.example/device-recognition";
        private const string WarrantyHelpUrl = "https://help.vendor.example/warranty-scanning";
        private const string EventlogHelpUrl = "https://help.vendor.example/non-error-events";
        private const string UplinkHelpUrl = "https://help.vendor.example/switch-uplink";
        private const string RenameHelpUrl = "https://help.vendor.example/rename-detection";

        /// <summary>
        /// Gives the page its app-relative virtual path, which ASP.NET uses when resolving "~"
        /// references for this page, such as the master page path set in FrameworkInitialize.
        /// </summary>
        public configuration_serveroptions_default_aspx()
        {
            AppRelativeVirtualPath = "~/configuration/ServerOptions/Default.aspx";
        }

        /// <summary>
        /// Configures the page before its control tree exists. It sets the master page and the
        /// response encoding, turns view state and event validation off, and registers the two
        /// content builders. Because view state is off, nothing set on these controls during one
        /// request is carried into the next through view state.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            // The base initialization runs first, so the property assignments below apply on top
            // of whatever it sets.
            base.FrameworkInitialize();
            Title = "";
            MasterPageFile = "~/Configuration/Config.master";
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            // Each content name must match a placeholder in Config.master. The builder delegates
            // run when the master instantiates those placeholders, which is when BuildHeadContent
            // and BuildMainContent create their content.
            AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
        }

        #region Controls

        /// <summary>
        /// Returns the same instance it was given, so a caller can create a control, parent it and
        /// store it in a field in one expression. The order of Add calls fixes the order in
        /// container.Controls, but the position on the page is decided by the explicit
        /// RenderControl calls in RenderMainContent.
        /// </summary>
        private static T Add<T>(Control container, T control) where T : Control
        {
            container.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// The stylesheet skin is applied before ID, Text and CssClass are assigned, so these
        /// explicit values win over any skin value. A non-null cssClass makes the checkbox render
        /// inside a span carrying that class. The change handler tests
        /// $(this).parent().hasClass("OR"), so passing "OR" is what routes a checkbox into the
        /// confirmation branch. Text is written as given, which lets the RMDICOMP label carry a
        /// span element.
        /// </summary>
        private CheckBox CreateCheckBox(string id, string text, string cssClass = null, string dataCy = null)
        {
            var checkBox = new CheckBox();
            checkBox.ApplyStyleSheetSkin(this);
            checkBox.ID = id;
            checkBox.Text = text;
            if (cssClass != null)
            {
                checkBox.CssClass = cssClass;
            }
            if (dataCy != null)
            {
                checkBox.Attributes["data-cy"] = dataCy;
            }
            return checkBox;
        }

        /// <summary>
        /// A null argument leaves the matching property untouched, which is how proxyDomain ends up
        /// with no CssClass. The style argument is stored as a raw attribute, and several callers
        /// replace it afterwards with their own margin style.
        /// </summary>
        private TextBox CreateTextBox(string id, string cssClass, string style = null, string dataCy = null)
        {
            var textBox = new TextBox();
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = id;
            if (cssClass != null)
            {
                textBox.CssClass = cssClass;
            }
            if (style != null)
            {
                textBox.Attributes["Style"] = style;
            }
            if (dataCy != null)
            {
                textBox.Attributes["data-cy"] = dataCy;
            }
            return textBox;
        }

        /// <summary>
        /// Days boxes carry the "digits" and "required" classes, which jQuery Validate reads as
        /// rules. An empty or non-numeric value in an enabled days box therefore makes form.valid()
        /// false in effectivePost, and that save is skipped.
        /// </summary>
        private TextBox CreateDaysBox(string id, string dataCy = null)
        {
            return CreateTextBox(id, "digits required stylish", "width: 50px;", dataCy);
        }

        /// <summary>
        /// Integer boxes get the "integer" class and a 60px width, but unlike CreateDaysBox they
        /// carry no "required" class.
        /// </summary>
        private TextBox CreateIntegerBox(string id, string dataCy = null)
        {
            return CreateTextBox(id, "integer stylish", "width: 60px;", dataCy);
        }

        /// <summary>
        /// Creates every control whatever the feature toggles say, then hands rendering to
        /// RenderMainContent. A control that RenderMainContent skips, such as DelLapsDays when its
        /// toggle is off, stays in the server control tree. It produces no markup, so it is absent
        /// from the browser form and from every post.
        /// </summary>
        private void BuildMainContent(Control container)
        {
            MAKEACTIVE = Add(container, CreateCheckBox("MAKEACTIVE", "Automatically make non-active assets active when they are rescanned."));
            // MAKEACTIVEINDIRECT has the "OR" class, but its ID contains none of "RM", "DEL" or
            // "EVUptime", so checking it takes the no-confirmation path. That path runs
            // checkOrcheckboxes, then postform. checkOrcheckboxes disables and unchecks this box
            // whenever MAKEACTIVE is unchecked.
            MAKEACTIVEINDIRECT = Add(container, CreateCheckBox("MAKEACTIVEINDIRECT", "Automatically make non-active assets active when they are rescanned with an indirect scan.", "OR"));
            // The checkbox label stops at "in the last". RenderAssetCleanup writes the days box
            // and a " days." label directly after it, and the other "after" and "in the last"
            // options follow the same checkbox, box, label pattern.
            NACOMP = Add(container, CreateCheckBox("NACOMP", "Set assets to non-active if not seen in the last", null, "server-options-nacomp"));
            NACOMPDAYS = Add(container, CreateDaysBox("NACOMPDAYS", "server-options-nacomp-days"));
            // DELCOMP has no "OR" class, but the change handler names its ID explicitly. Checking
            // it still asks for confirmation, with its own "Permanently delete" wording instead of
            // the generic removal question.
            DELCOMP = Add(container, CreateCheckBox("DELCOMP", "Permanently delete assets not seen in the last"));
            DELCOMPDAYS = Add(container, CreateDaysBox("DELCOMPDAYS"));
            NonActiveAssetRadarComp = Add(container, CreateCheckBox("NonActiveAssetRadarComp", "Set Asset Radar assets to non-active if not seen in the last", null, "server-options-nonactiveassetradarcomp"));
            NonActiveAssetRadarCompDays = Add(container, CreateDaysBox("NonActiveAssetRadarCompDays", "server-options-nonactiveassetradarcomp-days"));
            DelAssetRadarComp = Add(container, CreateCheckBox("DelAssetRadarComp", "Permanently delete Asset Radar assets if not seen in the last"));
            DelAssetRadarDays = Add(container, CreateDaysBox("DelAssetRadarDays"));
            // checkOrcheckboxes unchecks and disables each UnknownOnly option while the matching
            // all-types option (NonActiveAssetRadarComp or DelAssetRadarComp) is checked. After
            // that function runs, at most one of each pair is checked.
            NonActiveAssetRadarCompUnknownOnly = Add(container, CreateCheckBox("NonActiveAssetRadarCompUnknownOnly", "Set Asset Radar assets of the types 'Unknown' and 'Network device' to non-active if not seen in the last"));
            NonActiveAssetRadarCompUnknownOnlyDays = Add(container, CreateDaysBox("NonActiveAssetRadarCompUnknownOnlyDays"));
            DelAssetRadarCompUnknownOnly = Add(container, CreateCheckBox("DelAssetRadarCompUnknownOnly", "Permanently delete Asset Radar assets of the types 'Unknown' and 'Network device' if not seen in the last"));
            DelAssetRadarCompUnknownOnlyDays = Add(container, CreateDaysBox("DelAssetRadarCompUnknownOnlyDays"));
            // RMADCOMP and NAADCOMP form a pair in which checkOrcheckboxes disables each box while
            // the other is checked, and RMDICOMP and NADICOMP form a second such pair. Checking
            // RMADCOMP or RMDICOMP, whose IDs contain "RM", raises the removal confirmation.
            // Checking NAADCOMP or NADICOMP posts straight away.
            RMADCOMP = Add(container, CreateCheckBox("RMADCOMP", "Remove computers not found in on-premises Active Directory from the Ralvorix database.", "OR"));
            NAADCOMP = Add(container, CreateCheckBox("NAADCOMP", "Set computers to non-active if not found in on-premises Active Directory.", "OR"));
            // After a confirmed check of RMDICOMP, the dialog callback also runs
            // CheckDisabledADOptions, using the ID stored in sourceCheckboxId because the callback
            // runs after the change event has finished.
            RMDICOMP = Add(container, CreateCheckBox("RMDICOMP", "<span>Remove computers disabled in on-premises Active Directory from the Ralvorix database.</span>", "OR"));
            NADICOMP = Add(container, CreateCheckBox("NADICOMP", "Set computers to non-active if disabled in on-premises Active Directory.", "OR", "server-options-nadicomp"));
            // DELSCCMCOMP contains "DEL" but has neither the "OR" class nor the DELCOMP ID. It
            // therefore never reaches the confirmation test and posts through the final branch of
            // the change handler without asking.
            DELSCCMCOMP = Add(container, CreateCheckBox("DELSCCMCOMP", "Permanently delete SCCM data not scanned by an SCCM scanning target after", null, "server-options-delsccmcomp"));
            DELSCCMCOMPDAYS = Add(container, CreateDaysBox("DELSCCMCOMPDAYS", "server-options-delsccmcomp-days"));
            // RMADUSER and RMDIUSER have no "OR" class, so they post without confirmation.
            // RMDIUSER also takes part in CheckDisabledADOptions, where it and SADDUSER disable
            // each other while checked.
            RMADUSER = Add(container, CreateCheckBox("RMADUSER", "Remove users not found in on-premises Active Directory from the Ralvorix database.", null, "server-options-rmaduser"));
            RMDIUSER = Add(container, CreateCheckBox("RMDIUSER", "Remove users disabled in on-premises Active Directory from the Ralvorix database."));
            RemoveNotFoundAdGroups = Add(container, CreateCheckBox("RemoveNotFoundAdGroups", "Remove groups not found in on-premises Active Directory from the Ralvorix database."));
            // These three options are always created but are rendered by RenderUserCleanup only
            // when IsMsGraphAzureAdScanningEnabled is true. RenderHeadContent reads the same
            // toggle to decide whether to emit the CheckDisabledAzureAdOptions calls.
            RemoveNotFoundAzureAdUsers = Add(container, CreateCheckBox("RemoveNotFoundAzureAdUsers", "Remove users not found in " + EntraIdName + " from the Ralvorix database."));
            RemoveDisabledAzureAdUsers = Add(container, CreateCheckBox("RemoveDisabledAzureAdUsers", "Remove users disabled in " + EntraIdName + " from the Ralvorix database."));
            RemoveNotFoundAzureAdGroups = Add(container, CreateCheckBox("RemoveNotFoundAzureAdGroups", "Remove groups not found in " + EntraIdName + " from the Ralvorix database."));
            // DELHIST pairs with DELHISTDAYS. Like the other boxes created by CreateDaysBox, that
            // days box stays required while it is enabled, and nothing in the page script disables
            // it.
            DELHIST = Add(container, CreateCheckBox("DELHIST", "Delete history from all history tables after", null, "server-options-delhist"));
            DELHISTDAYS = Add(container, CreateDaysBox("DELHISTDAYS", "server-options-delhist-days"));
            // The days boxes from here to UniTableCleanupDays have no checkbox of their own, and
            // the page script never disables them. An empty one fails its "required" rule, and
            // because effectivePost validates the whole form, that blocks every save on the page.
            // The exception is DelLapsDays, which is not in the page at all when its toggle is
            // off.
            DELEVENTDAYS = Add(container, CreateDaysBox("DELEVENTDAYS", "server-options-deleventdays"));
            DELSYSLOGDAYS = Add(container, CreateDaysBox("DELSYSLOGDAYS"));
            DELLOGONINFO = Add(container, CreateDaysBox("DELLOGONINFO"));
            DELUptimeDays = Add(container, CreateDaysBox("DELUptimeDays"));
            DELDEPLOYMENTLOGDAYS = Add(container, CreateDaysBox("DELDEPLOYMENTLOGDAYS"));
            delconfigurationlogdays = Add(container, CreateDaysBox("delconfigurationlogdays"));
            delloginlogdays = Add(container, CreateDaysBox("delloginlogdays"));
            delPerformanceCounterDays = Add(container, CreateDaysBox("delPerformanceCounterDays"));
            delWindowsClusterLogsDays = Add(container, CreateDaysBox("delWindowsClusterLogsDays"));
            delHyperVLogsDays = Add(container, CreateDaysBox("delHyperVLogsDays"));
            DelAssetRadarLogDays = Add(container, CreateDaysBox("DelAssetRadarLogDays"));
            DelLapsDays = Add(container, CreateDaysBox("DelLapsDays"));
            UniTableCleanupDays = Add(container, CreateDaysBox("UniTableCleanupDays"));
            // The ten unique-record options have no dependencies. A change to any of them falls
            // through to the final branch of the change handler and is posted.
            // RenderUniqueRecordsCleanup writes them in the order of its own array, not the order
            // of these lines.
            CleanSoftwareUnis = Add(container, CreateCheckBox("CleanSoftwareUnis", "Clean up software unique records. (Excludes software that is approved, disapproved or unwanted)", null, "server-options-cleansoftwareunis"));
            CleanAssetServiceUnis = Add(container, CreateCheckBox("CleanAssetServiceUnis", "Clean up asset service unique records.", null, "server-options-cleanassetserviceunis"));
            CleanBootConfigurationUnis = Add(container, CreateCheckBox("CleanBootConfigurationUnis", "Clean up boot configuration unique records.", null, "server-options-cleanbootconfigurationunis"));
            CleanExtendedDisplayUnis = Add(container, CreateCheckBox("CleanExtendedDisplayUnis", "Clean up extended display unique records.", null, "server-options-cleanextendeddisplayunis"));
            CleanFeatureUnis = Add(container, CreateCheckBox("CleanFeatureUnis", "Clean up feature unique records.", null, "server-options-cleanfeatureunis"));
            CleanGroupUnis = Add(container, CreateCheckBox("CleanGroupUnis", "Clean up group unique records.", null, "server-options-cleangroupunis"));
            CleanQuickFixEngineeringUnis = Add(container, CreateCheckBox("CleanQuickFixEngineeringUnis", "Clean up quick fix engineering unique records.", null, "server-options-cleanquickfixengineeringunis"));
            CleanShareUnis = Add(container, CreateCheckBox("CleanShareUnis", "Clean up share unique records.", null, "server-options-cleanshareunis"));
            CleanAutorunUnis = Add(container, CreateCheckBox("CleanAutorunUnis", "Clean up autorun unique records.", null, "server-options-cleanautorununis"));
            CleanDriverUnis = Add(container, CreateCheckBox("CleanDriverUnis", "Clean up driver unique records.", null, "server-options-cleandriverunis"));
            // chkScanLogBoxes ties these three together. Unchecking KEEPSCANLOGS unchecks and
            // disables DELETESCANLOGS and disables KEEPSCANLOGSDAYS. The days box is enabled only
            // while DELETESCANLOGS is checked, and disabling it also drops its "required" check
            // and its value from the post.
            KEEPSCANLOGS = Add(container, CreateCheckBox("KEEPSCANLOGS", "Enable scan logging", null, "server-options-keepscanlogs"));
            DELETESCANLOGS = Add(container, CreateCheckBox("DELETESCANLOGS", "Delete scan logs after "));
            KEEPSCANLOGSDAYS = Add(container, CreateDaysBox("KEEPSCANLOGSDAYS"));
            // enableProxy gates proxyName, proxyPort, ProxyTimeout and enableProxyAuth in
            // checkOrcheckboxes. Unchecking it also unchecks enableProxyAuth, which in turn
            // disables the login, password and domain boxes.
            enableProxy = Add(container, CreateCheckBox("enableProxy", "Enable Proxy Server", null, "server-options-enableproxy"));

            // The proxy host is limited to 100 characters and is required, but only while enabled.
            // jQuery Validate skips disabled inputs, so with the proxy off an empty host does not
            // block saving.
            proxyName = Add(container, CreateTextBox("proxyName", "required stylish", null, "server-options-proxyname"));
            proxyName.MaxLength = 100;
            proxyName.Attributes["style"] = "margin-right: 5px";

            // proxyPort's class list names the bound max65535. The width is set through the Width
            // property, while the margin replaces the style attribute.
            proxyPort = Add(container, CreateTextBox("proxyPort", "digits required stylish max65535", null, "server-options-proxyport"));
            proxyPort.Width = Unit.Pixel(55);
            proxyPort.Attributes["style"] = "margin-right: 5px";

            // ProxyTimeout's class list names the bounds min100 and max1000, in the same style as
            // proxyPort. It carries no data-cy attribute.
            ProxyTimeout = Add(container, CreateTextBox("ProxyTimeout", "digits required stylish max1000 min100"));
            ProxyTimeout.Width = Unit.Pixel(55);
            ProxyTimeout.Attributes["style"] = "margin-right: 5px";

            enableProxyAuth = Add(container, CreateCheckBox("enableProxyAuth", "Enable Proxy Authorization", null, "server-options-enableproxyauth"));

            // The login box is limited to 255 characters and has autocomplete off.
            // checkOrcheckboxes disables it and clears its "verror" class whenever enableProxyAuth
            // is unchecked.
            proxyLogin = Add(container, CreateTextBox("proxyLogin", "required stylish", null, "server-options-proxylogin"));
            proxyLogin.MaxLength = 255;
            proxyLogin.Attributes["autocomplete"] = "off";
            proxyLogin.Attributes["style"] = "margin-right: 5px";

            // In Password mode the TextBox renders no stored value. The ready handler fills the
            // box with five asterisks, clears it on focus, and effectivePost puts the asterisks
            // back after each successful save. If the user never focuses the box, the asterisks
            // are what serialize sends for it.
            proxyPassword = Add(container, CreateTextBox("proxyPassword", "required stylish"));
            proxyPassword.MaxLength = 500;
            proxyPassword.TextMode = TextBoxMode.Password;
            proxyPassword.Attributes["autocomplete"] = "off";
            proxyPassword.Attributes["style"] = "margin-right: 5px";

            // Rendered inside td#proxyhashtd. After each successful save the script replaces that
            // cell's HTML with nothing or with a mismatch warning, depending on whether the
            // testproxypasshash reply's Emsg is "1", so the initial Literal text lasts only until
            // the first save.
            proxyhash = Add(container, new Literal { ID = "proxyhash" });

            // A null cssClass leaves CssClass unset, and the class attribute is then written
            // directly as "stylish". Unlike the login and password boxes, the domain therefore
            // carries no "required" rule and may be left empty.
            proxyDomain = Add(container, CreateTextBox("proxyDomain", null));
            proxyDomain.Attributes["class"] = "stylish";
            proxyDomain.MaxLength = 255;
            proxyDomain.Attributes["autocomplete"] = "off";
            proxyDomain.Attributes["style"] = "margin-right: 5px";

            // The four event-log options have no dependencies. Each change reaches the final
            // branch of the change handler and is posted.
            chkscanevwarning = Add(container, CreateCheckBox("chkscanevwarning", "Scan Warning events.", null, "server-options-chkscanevwarning"));
            chkscanevinformation = Add(container, CreateCheckBox("chkscanevinformation", "Scan Information events."));
            chkscanevsuccess = Add(container, CreateCheckBox("chkscanevsuccess", "Scan Success audit events."));
            chkscanevfailure = Add(container, CreateCheckBox("chkscanevfailure", "Scan Failure events."));
            // The change handler checks this box for the range 1 to 65535. A value such as "0" or
            // "70000" is replaced with a fixed value and an alert is shown before the post.
            Listenport = Add(container, CreateIntegerBox("Listenport", "server-options-listenport"));
            // The three thread boxes go through the change handler's first branch when their value
            // parses below 1. That branch only posts, leaving the decision to the form validation
            // in effectivePost.
            ConcurrentThreads = Add(container, CreateIntegerBox("ConcurrentThreads", "server-options-concurrentthreads"));
            IPscanThreads = Add(container, CreateIntegerBox("IPscanThreads"));
            MaxDeploymentThreads = Add(container, CreateIntegerBox("MaxDeploymentThreads"));
            // Rendered by RenderServiceOptions only when more than one scan server exists. With a
            // single server the checkbox is absent from the page and therefore from every post.
            UseFileEncryption = Add(container, CreateCheckBox("UseFileEncryption", "Use key file on disk to encrypt passwords (More Secure) (Global Option)", "stylish", "server-options-usefileencryption"));
            // RenderDetectionOptions wraps this box in the sentence "set as Uplink when more than
            // … connected devices have been scanned". A change to it posts through its own branch
            // of the change handler.
            NumberOfDevicesToSetInterfaceAsUplink = Add(container, CreateIntegerBox("NumberOfDevicesToSetInterfaceAsUplink", "server-options-numberOfDevicesToSetInterfaceAsUplink"));
            // CheckDisabledRenameDetection unchecks and disables
            // renamedComputerDetectionWithoutMac whenever this box is unchecked. The 15px left
            // margin on the second box indents it beneath this one.
            renamedComputerDetection = Add(container, CreateCheckBox("renamedComputerDetection", "Detect when a Windows computer has been renamed.", null, "server-options-renamedcomputerdetection"));
            renamedComputerDetectionWithoutMac = Add(container, CreateCheckBox("renamedComputerDetectionWithoutMac", "Merge Windows computers based on serial number and model only (not MAC address).", null, "server-options-renamedcomputerdetectionwithoutmac"));
            renamedComputerDetectionWithoutMac.Attributes["style"] = "margin-left: 15px;";
            fallbackScanning = Add(container, CreateCheckBox("fallbackScanning", "Enable fallback scanning", null, "server-options-fallbackscanning"));

            // Once a render delegate is set, the container no longer renders its children
            // automatically. Each control added above appears only where RenderMainContent or a
            // helper calls RenderControl on it.
            container.SetRenderMethodDelegate(RenderMainContent);
        }

        #endregion

        #region Head content

        /// <summary>
        /// The head content has no child controls. Everything it outputs is written by
        /// RenderHeadContent through the render delegate.
        /// </summary>
        private void BuildHeadContent(Control container)
        {
            container.SetRenderMethodDelegate(RenderHeadContent);
        }

        /// <summary>
        /// Writes the title and one script block, joining fixed script text with values spliced in
        /// at render time: the encoded server name and server count, the form client ID, the path
        /// prefix, the feature names, and a random name used by setChksm. The Azure-directory
        /// toggle decides which script fragments are written, so the script output differs between
        /// installations with the toggle on and off.
        /// </summary>
        private void RenderHeadContent(HtmlTextWriter writer, Control container)
        {
            // prefix starts every URL the script posts to. formId is the form's client ID and is
            // used in the jQuery selectors for validation, serialization and the delegated change
            // handler.
            string prefix = General.PathPrefix();
            string formId = Page.Form.ClientID;
            bool azureAdScanning = FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled;
            // The server name is encoded two ways. The HTML-encoded form becomes the script
            // variable "server" and the dialog titles, and the URL-encoded form goes into query
            // strings and POST bodies.
            string htmlServerName = HttpUtility.HtmlEncode(ServerName);
            string urlServerName = HttpUtility.UrlEncode(ServerName);

            // The ready handler hides the loading overlay, pushes #configcont down by the tab
            // strip height minus 20 pixels, highlights the navigation link, and marks the first
            // server tab whose text contains the server name. It then masks the password box and
            // runs the four state functions once, so every dependent checkbox starts in the
            // enabled state its partner requires before any change event fires.
            writer.Write(@"
    <title>Server Options | Configuration</title>
    <script type=""text/javascript"">

        var server = """ + htmlServerName + @""";
        var firstLoad = true;
        var sourceCheckboxId = """";
        var serverCount = """ + HttpUtility.HtmlEncode(Servers.Count.ToString()) + @""";

        $(document).ready(function () {
            HideLoading();
            $(""#configcont"").css(""margin-top"", (parseInt($(""#selectserverd"").height()) - 20) + 'px');

            $(""#navigationLeft a#serveroptions"").addClass(""active"");
            $(""#serveroptionstblleft a"").filter(function () {
                return $(this).text().indexOf(server) >= 0;
            }).first().addClass(""active"");

            $(""#MainContent_MainContent_proxyPassword"").prop(""value"", ""*****"");
            $(""#MainContent_MainContent_proxyPassword"").on(""focus"", function (event) {
                this.value = """";
            });

            checkOrcheckboxes();
            chkScanLogBoxes();
            CheckDisabledADOptions();
            CheckDisabledRenameDetection();
");
            // This call is written only when the toggle is on, matching RenderUserCleanup, which
            // renders the related checkboxes under the same toggle.
            if (azureAdScanning)
            {
                writer.Write(@"
            CheckDisabledAzureAdOptions();
");
            }
            // A single delegated change handler on every input in the form drives all saves. A box
            // inside an "OR" span, or DELCOMP, is tested first. If it was just checked and its ID
            // contains "RM", "DEL" or "EVUptime", or is one of two device removal IDs, a
            // confirmation dialog opens, and sourceCheckboxId keeps the ID for the asynchronous
            // callback. For example, checking RMADCOMP shows the removal question: confirming runs
            // checkOrcheckboxes then postform, and cancelling just unchecks the box again.
            writer.Write(@"

            var form = $(""#" + formId + @""");
            form.validate({ errorLabelContainer: ""#FrmValError"" });

            $(document).on('change', '#" + formId + @" input', function (eventObject) {
                if ($(this).parent().hasClass(""OR"") || $(this).prop(""id"") == ""MainContent_MainContent_DELCOMP"") {
                    var id = eventObject.target.id;
                    if ($(""#"" + id).prop(""checked"") && (id.indexOf(""RM"") != -1 || id.indexOf(""DEL"") != -1 || id.indexOf(""EVUptime"") != -1
                        || id == ""MainContent_MainContent_RemoveNotFoundAzureAdDevices"" || id == ""MainContent_MainContent_RemoveDisabledAzureAdDevices"")) {

                        sourceCheckboxId = id;
                        var text = ""Are you sure you want to set this value to remove?"";
                        if ($(this).prop(""id"") == ""MainContent_MainContent_DELCOMP"") text = ""Are you sure you want to set this value to 'Permanently delete'?"";

                        CustomConfirmdialog(text, function (data) {
                            if (data) {
                                checkOrcheckboxes();
                                if (sourceCheckboxId === ""MainContent_MainContent_RMDICOMP"") CheckDisabledADOptions();
");
            // Inside the confirmation callback, the follow-up check depends on which box was
            // confirmed. The RemoveDisabledAzureAdDevices case is written only under the toggle.
            if (azureAdScanning)
            {
                writer.Write(@"
                                if (sourceCheckboxId === ""MainContent_MainContent_RemoveDisabledAzureAdDevices"") CheckDisabledAzureAdOptions();
");
            }
            // A confirmed change is posted. A cancelled one only reverts the checkbox and saves
            // nothing, and sourceCheckboxId is cleared in both cases. The else path covers
            // unchecking an "OR" box, or checking one whose ID matches none of the substrings: it
            // skips the dialog, refreshes dependent states and posts.
            writer.Write(@"
                                postform();
                            }
                            else {
                                $(""#"" + id).prop(""checked"", false);
                            }
                            sourceCheckboxId = """";
                        });

                    } else {
                        checkOrcheckboxes();
                        if ($(this).prop(""id"") === ""MainContent_MainContent_RMDICOMP"" || $(this).prop(""id"") === ""MainContent_MainContent_SADDCOMP"") {
                            CheckDisabledADOptions();
                        }
");
            // This is the no-confirmation counterpart of the toggle-gated check above,
            // re-evaluating the Azure device pairing when either of its two boxes changes.
            if (azureAdScanning)
            {
                writer.Write(@"
                        if ($(this).prop(""id"") === ""MainContent_MainContent_RemoveDisabledAzureAdDevices"" || $(this).prop(""id"") === ""MainContent_MainContent_ScanDisabledAzureAdDevices"") {
                            CheckDisabledAzureAdOptions();
                        }
");
            }
            // The proxy, Asset Radar and MAKEACTIVE boxes refresh their dependents through
            // checkOrcheckboxes, the scan log boxes through chkScanLogBoxes, and
            // renamedComputerDetection through CheckDisabledRenameDetection. Every remaining
            // branch ends in postform and differs only in side effects. postform delays 500 ms,
            // and each call starts its own timer. effectivePost revalidates, calls setChksm, and
            // serializes the form, which leaves out disabled inputs and unchecked boxes. It then
            // posts, and on success asks testproxypasshash to refresh the password warning.
            writer.Write(@"

                        postform();
                    }
                } else if ($(this).prop(""id"") == ""MainContent_MainContent_enableProxyAuth"" || $(this).prop(""id"") == ""MainContent_MainContent_enableProxy"" || $(this).prop(""id"") == ""MainContent_MainContent_NonActiveAssetRadarComp"" || $(this).prop(""id"") == ""MainContent_MainContent_DelAssetRadarComp""
                        || $(this).prop(""id"") == ""MainContent_MainContent_MAKEACTIVE"" || $(this).prop(""id"") == ""MainContent_MainContent_MAKEACTIVEINDIRECT"") {
                    checkOrcheckboxes();
                    postform();
                } else if ($(this).prop(""id"") == ""MainContent_MainContent_KEEPSCANLOGS"" || $(this).prop(""id"") == ""MainContent_MainContent_DELETESCANLOGS"") {
                    chkScanLogBoxes();
                    postform();
                }
                else if ($(this).prop(""id"") === ""MainContent_MainContent_renamedComputerDetection"") {
                    CheckDisabledRenameDetection();
                    postform();
                } else {
                    if ((($(this).prop(""id"") == ""MainContent_MainContent_IPscanThreads"" || $(this).prop(""id"") == ""MainContent_MainContent_ConcurrentThreads"" || $(this).prop(""id"") == ""MainContent_MainContent_MaxDeploymentThreads"") && parseInt($(this).val()) < 1 || $(this).val() == """")) {
                        postform();
                    }
                    else if ($(this).prop(""id"") == ""MainContent_MainContent_Listenport"" && (parseInt($(this).val()) < 1 || parseInt($(this).val()) > 65535) || $(this).val() == """") {
                        $(this).val(9524);
                        CustomAlert('The listen port is a number between 1 and 65535.', 'Error', 'error');
                        postform();
                    }
                    else if ($(this).prop(""id"") == ""MainContent_MainContent_RMDICOMP""
                        || $(this).prop(""id"") == ""MainContent_MainContent_SADDCOMP""
                        || $(this).prop('id') == ""MainContent_MainContent_SADDUSER""
                        || $(this).prop('id') == ""MainContent_MainContent_RMDIUSER"") {
                        CheckDisabledADOptions();
                        postform();
                    }
                    else if (" + HttpUtility.HtmlEncode(azureAdScanning.ToString().ToLower()) + @"
                        && $(this).prop(""id"") == ""MainContent_MainContent_RemoveDisabledAzureAdDevices""
                        || $(this).prop(""id"") == ""MainContent_MainContent_ScanDisabledAzureAdDevices""
                        || $(this).prop('id') == ""MainContent_MainContent_ScanDisabledAzureAdUsers""
                        || $(this).prop('id') == ""MainContent_MainContent_RemoveDisabledAzureAdUsers"") {

                        CheckDisabledAzureAdOptions();
                        postform();

                    }
                    else if ($(this).prop(""id"") == ""MainContent_MainContent_NumberOfDevicesToSetInterfaceAsUplink"") {
                        postform();
                    }
                    else postform();
                }
            });

            function postform() {
                setTimeout(effectivePost, 500);
            }

            function effectivePost() {
                form = $(""#" + formId + @""");
                form.validate({ errorLabelContainer: ""#FrmValError"" });
                var isValid = form.valid();
                if (isValid) {
                    setChksm();
                    var postParams = $(""#" + formId + @""").serialize();
                    $.post(""" + prefix + @"Configuration/ServerOptions/Default.aspx?server="" + server, postParams)
                        .fail(function (data) { CustomAlert(data.responseText, ""Error"", ""error""); })
                        .done(function () {
                            $(""#MainContent_MainContent_proxyPassword"").prop(""value"", ""*****"");
                            $.post(""" + prefix + @"Configuration/ServerOptions/ServerOptionsActions.aspx?action=testproxypasshash&servername="" + server, function (data2) {
                                data2 = JSON.parse(data2);
                                if (data2.Error) {
                                    CustomAlert(data2.Emsg, ""Error"", ""error"");
                                } else {
                                    if (data2.Emsg == ""1"") $('#proxyhashtd').html('');
                                    else $('#proxyhashtd').html('<span style=""color: #ff0000;"">Proxy server password and website hashes don\'t match<\/span>');
                                }
                            });
                        });
                } else {
                    return false;
                }
            }

            $("".delserver"").on(""click"", function (event) {
                event.preventDefault();
                var element = this;
                var arrayOfErrors = new Array();
                if ($('#disableWarrantyScanning').parent().css('display') !== 'none') {
                    arrayOfErrors.push('<li><a id=\""gotowarranty\"" href=\""#gotoWarrantyTracking\"">Warranty tracking</a></li>');
                }
                if ($('#disableAssetRecognition').parent().css('display') !== 'none') {
                    arrayOfErrors.push('<li><a id=\""gotoassetrecognition\"" href=\""#gotoAssetRecognition\"">" + DeviceRecognitionName + @"</a></li>');
                }
                if (arrayOfErrors.length === 0) {
                    CustomConfirmdialog(""Are you sure you want to delete this scan server?"",
                        function(data) {
                            if (data) {
                                $.post(element.href,
                                    function(data) {
                                        data = JSON.parse(data);
                                        if (data.Error) {
                                            CustomAlert(data.Emsg, 'Error', 'error');
                                        }
                                        else window.location = """ + prefix + @"Configuration/ServerOptions/"";
                                    }).fail(function(data) {
                                    CustomAlert(""An error occurred while removing the scan server from the database"", ""Error"", ""error"");
                                });
                            }
                        });
                } else {
                    CustomAlert('This server is currently used for <ul>'+arrayOfErrors.join('')+'</ul>');
                }
            });

            $(document).on('click', '#gotoassetrecognition', function () {
                $('#DialogLoader2').parent().find('.ui-dialog-buttonset button:first-child').trigger('click');
                $('#disableAssetRecognition').effect('highlight', 2000);
            });

            $(document).on('click', '#gotowarranty', function () {
                $('#DialogLoader2').parent().find('.ui-dialog-buttonset button:first-child').trigger('click');
                $('#disableWarrantyScanning').effect('highlight', 2000);
            });

            $("".POST"").on(""click"", function (event) {
                event.preventDefault();
                var dit = this;

                ShowLoading();
                $.post(dit.href, function (data) {
                    HideLoading();
                    CustomAlert(dit.rel, ""Rescan added to queue!"", ""info"");
                }).fail(function (data) {
                    HideLoading();
                    CustomAlert(data.responseText, ""Error while saving!"", ""error"");
                });
            });
        });

        function htmlEncode(str) {
            return String(str)
                .replace(/&/g, '&amp;')
                .replace(/""/g, '&quot;')
                .replace(/'/g, '&#39;')
                .replace(/</g, '&lt;')
                .replace(/>/g, '&gt;');
        }
        function ShowLoading() {
            $(""#loadingDialog"").show();
            $(""#loadingDialog2"").show();
        }
        function HideLoading() {
            $(""#loadingDialog"").hide();
            $(""#loadingDialog2"").hide();
        }
        function CheckDisabledADOptions() {
            $(""#MainContent_MainContent_RMDICOMP"").prop(""checked"") ? disableSADDCOMP() : enableSADDCOMP();
            $(""#MainContent_MainContent_SADDCOMP"").prop(""checked"") ? disableRMDICOMP() : enableRMDICOMP();
            $(""#MainContent_MainContent_RMDIUSER"").prop(""checked"") ? disableSADDUSER() : enableSADDUSER();
            $(""#MainContent_MainContent_SADDUSER"").prop(""checked"") ? disableRMDIUSER() : enableRMDIUSER();
            window.firstLoad = false;
        }
        function disableSADDUSER() {
            $('#MainContent_MainContent_SADDUSER').prop('disabled', true);
        }

        function enableSADDUSER() {
            $('#MainContent_MainContent_SADDUSER').prop('disabled', false);
        }

        function disableRMDIUSER() {
            $('#MainContent_MainContent_RMDIUSER').prop('disabled', true);
        }

        function enableRMDIUSER() {
            $('#MainContent_MainContent_RMDIUSER').prop('disabled', false);
        }

        function CheckDisabledAzureAdOptions() {
            $(""#MainContent_MainContent_RemoveDisabledAzureAdDevices"").prop(""checked"") ? disableScanDisabledAzureAdDevices() : enableScanDisabledAzureAdDevices();
            $(""#MainContent_MainContent_ScanDisabledAzureAdDevices"").prop(""checked"") ? disableRemoveDisabledAzureAdDevices() : enableRemoveDisabledAzureAdDevices();
            $(""#MainContent_MainContent_RemoveDisabledAzureAdUsers"").prop(""checked"") ? disableScanDisabledAzureAdUsers() : enableScanDisabledAzureAdUsers();
            $(""#MainContent_MainContent_ScanDisabledAzureAdUsers"").prop(""checked"") ? disableRemoveDisabledAzureAdUsers() : enableRemoveDisabledAzureAdUsers();
            window.firstLoad = false;
        }

        function disableScanDisabledAzureAdUsers() {
            $('#MainContent_MainContent_ScanDisabledAzureAdUsers').prop('disabled', true);
        }
        function enableScanDisabledAzureAdUsers() {
            $('#MainContent_MainContent_ScanDisabledAzureAdUsers').prop('disabled', false);
        }

        function disableRemoveDisabledAzureAdUsers() {
            $('#MainContent_MainContent_RemoveDisabledAzureAdUsers').prop('disabled', true);
        }
        function enableRemoveDisabledAzureAdUsers() {
            $('#MainContent_MainContent_RemoveDisabledAzureAdUsers').prop('disabled', false);
        }

        function disableScanDisabledAzureAdDevices() {
            if ($('#MainContent_MainContent_ScanDisabledAzureAdDevices').prop('checked')) {
                $('#MainContent_MainContent_ScanDisabledAzureAdDevices').click();
            }

            $('#MainContent_MainContent_ScanDisabledAzureAdDevices').prop('disabled', true);
        }

        function enableScanDisabledAzureAdDevices() {
            if (!$('#MainContent_MainContent_SetDisabledAzureAdDevicesToNonActive').prop('checked')) {
                $('#MainContent_MainContent_ScanDisabledAzureAdDevices').prop('disabled', false);
            }
        }

        function disableRemoveDisabledAzureAdDevices() {
            if ($('#MainContent_MainContent_RemoveDisabledAzureAdDevices').prop('checked')) {
                $('#MainContent_MainContent_RemoveDisabledAzureAdDevices').click();
            }

            $('#MainContent_MainContent_RemoveDisabledAzureAdDevices').prop('disabled', true);
        }

        function enableRemoveDisabledAzureAdDevices() {
            if (!$('#MainContent_MainContent_SetDisabledAzureAdDevicesToNonActive').prop('checked')) {
                $('#MainContent_MainContent_RemoveDisabledAzureAdDevices').prop('disabled', false);
            }
        }

        function CheckDisabledRenameDetection() {
            if (!$('#MainContent_MainContent_renamedComputerDetection').prop('checked')) {
                $('#MainContent_MainContent_renamedComputerDetectionWithoutMac').prop('checked', false).prop('disabled', true);
            }
            else {
                $('#MainContent_MainContent_renamedComputerDetectionWithoutMac').prop('disabled', false);
            }
        }

        function checkOrcheckboxes() {

            $(""#MainContent_MainContent_RMADCOMP"").prop(""checked"") ? $(""#MainContent_MainContent_NAADCOMP"").prop('disabled', true) : $(""#MainContent_MainContent_NAADCOMP"").prop('disabled', false);
            $(""#MainContent_MainContent_NAADCOMP"").prop(""checked"") ? $(""#MainContent_MainContent_RMADCOMP"").prop('disabled', true) : $(""#MainContent_MainContent_RMADCOMP"").prop('disabled', false);

            $(""#MainContent_MainContent_RMDICOMP"").prop(""checked"") ? $(""#MainContent_MainContent_NADICOMP"").prop('disabled', true) : $(""#MainContent_MainContent_NADICOMP"").prop('disabled', false);
            $(""#MainContent_MainContent_NADICOMP"").prop(""checked"") ? $(""#MainContent_MainContent_RMDICOMP"").prop('disabled', true) : ($(""#MainContent_MainContent_SADDCOMP"").prop(""checked"") ? $(""#MainContent_MainContent_RMDICOMP"").prop('disabled', true) : $(""#MainContent_MainContent_RMDICOMP"").prop('disabled', false));

");
            // These four device-pair rules mirror the RMADCOMP/NAADCOMP and RMDICOMP/NADICOMP
            // rules just above. They are written only under the toggle, so without it
            // checkOrcheckboxes touches none of those IDs.
            if (azureAdScanning)
            {
                writer.Write(@"
            $(""#MainContent_MainContent_RemoveNotFoundAzureAdDevices"").prop(""checked"")
                ? $(""#MainContent_MainContent_SetNotFoundAzureAdDevicesToNonActive"").prop('disabled', true)
                : $(""#MainContent_MainContent_SetNotFoundAzureAdDevicesToNonActive"").prop('disabled', false);

            $(""#MainContent_MainContent_SetNotFoundAzureAdDevicesToNonActive"").prop(""checked"")
                ? $(""#MainContent_MainContent_RemoveNotFoundAzureAdDevices"").prop('disabled', true)
                : $(""#MainContent_MainContent_RemoveNotFoundAzureAdDevices"").prop('disabled', false);

            $(""#MainContent_MainContent_RemoveDisabledAzureAdDevices"").prop(""checked"")
                ? $(""#MainContent_MainContent_SetDisabledAzureAdDevicesToNonActive"").prop('disabled', true)
                : $(""#MainContent_MainContent_SetDisabledAzureAdDevicesToNonActive"").prop('disabled', false);

            $(""#MainContent_MainContent_SetDisabledAzureAdDevicesToNonActive"").prop(""checked"")
                ? $(""#MainContent_MainContent_RemoveDisabledAzureAdDevices"").prop('disabled', true)
                : ($(""#MainContent_MainContent_ScanDisabledAzureAdDevices"").prop(""checked"")
                    ? $(""#MainContent_MainContent_RemoveDisabledAzureAdDevices"").prop('disabled', true)
                    : $(""#MainContent_MainContent_RemoveDisabledAzureAdDevices"").prop('disabled', false));
");
            }
            // The rest of checkOrcheckboxes enforces the proxy, Asset Radar and MAKEACTIVE
            // dependencies. Unchecking through prop fires no change event, but every call from the
            // change handler is followed by postform, so the serialized form carries the new
            // state. The chkScanLogBoxes, setChksm and SADDCOMP/RMDICOMP helpers follow, then the
            // click handlers that enable and disable recognition and warranty tracking by toggling
            // which status block is visible.
            writer.Write(@"

            if($('#MainContent_MainContent_enableProxy').prop('checked')) {
                $(""#MainContent_MainContent_enableProxyAuth"").prop('disabled', false);
            }
            else {
                $(""#MainContent_MainContent_enableProxyAuth"").prop('checked', false);
                $(""#MainContent_MainContent_enableProxyAuth"").prop('disabled', true);
            }

            if ($(""#MainContent_MainContent_enableProxyAuth"").prop(""checked"") ) {
                $(""#MainContent_MainContent_proxyLogin"").prop('disabled', false);
                $(""#MainContent_MainContent_proxyPassword"").prop('disabled', false);
                $(""#MainContent_MainContent_proxyDomain"").prop('disabled', false);
            } else {
                $(""#MainContent_MainContent_proxyLogin"").prop('disabled', true);
                $(""#MainContent_MainContent_proxyPassword"").prop('disabled', true);
                $(""#MainContent_MainContent_proxyDomain"").prop('disabled', true);
                $(""#MainContent_MainContent_proxyLogin"").removeClass('verror');
                $(""#MainContent_MainContent_proxyPassword"").removeClass('verror');
                $(""#MainContent_MainContent_proxyDomain"").removeClass('verror');
            }

            if ($(""#MainContent_MainContent_enableProxy"").prop(""checked"")) {
                $(""#MainContent_MainContent_proxyName"").prop('disabled', false);
                $(""#MainContent_MainContent_proxyPort"").prop('disabled', false);
                $(""#MainContent_MainContent_ProxyTimeout"").prop('disabled', false);
            } else {
                $(""#MainContent_MainContent_proxyName"").prop('disabled', true);
                $(""#MainContent_MainContent_proxyPort"").prop('disabled', true);
                $(""#MainContent_MainContent_ProxyTimeout"").prop('disabled', true);

                $(""#MainContent_MainContent_proxyName"").removeClass('verror');
                $(""#MainContent_MainContent_proxyPort"").removeClass('verror');
                $(""#MainContent_MainContent_ProxyTimeout"").removeClass('verror');
            }

            if ($(""#MainContent_MainContent_DelAssetRadarComp"").prop(""checked"")) {
                $(""#MainContent_MainContent_DelAssetRadarCompUnknownOnly"").prop('disabled', true);
                $(""#MainContent_MainContent_DelAssetRadarCompUnknownOnly"").prop('checked', false);
            }
            else $(""#MainContent_MainContent_DelAssetRadarCompUnknownOnly"").prop('disabled', false);

            if ($(""#MainContent_MainContent_NonActiveAssetRadarComp"").prop(""checked"")) {
                $(""#MainContent_MainContent_NonActiveAssetRadarCompUnknownOnly"").prop('disabled', true);
                $(""#MainContent_MainContent_NonActiveAssetRadarCompUnknownOnly"").prop('checked', false);
            }
            else $(""#MainContent_MainContent_NonActiveAssetRadarCompUnknownOnly"").prop('disabled', false);

            if ($(""#MainContent_MainContent_MAKEACTIVE"").prop(""checked"")) {
                $(""#MainContent_MainContent_MAKEACTIVEINDIRECT"").prop('disabled', false);
            }
            else {
                $(""#MainContent_MainContent_MAKEACTIVEINDIRECT"").prop('disabled', true);
                $(""#MainContent_MainContent_MAKEACTIVEINDIRECT"").prop('checked', false);
            }
        }

        function chkScanLogBoxes() {
            var checkbox = $(""#MainContent_MainContent_KEEPSCANLOGS"");
            var deleteChkBox = $(""#MainContent_MainContent_DELETESCANLOGS"");
            var deleteDaysBox = $(""#MainContent_MainContent_KEEPSCANLOGSDAYS"");

            if (checkbox.prop(""checked"")) {
                deleteChkBox.prop('disabled', false);
                deleteDaysBox.prop('disabled', false);
            } else {
                deleteChkBox.prop('disabled', true);
                deleteChkBox.prop('checked', false);
                deleteDaysBox.prop('disabled', true);

                deleteDaysBox.removeClass('verror');
            }

            if (deleteChkBox.prop(""checked"")) {
                deleteDaysBox.prop('disabled', false);
            } else {
                deleteDaysBox.prop('disabled', true);
                deleteDaysBox.removeClass('verror');
            }
        }

        function setChksm() {
            $('#chkr').val('" + System.IO.Path.GetRandomFileName() + @"');
            var chksm = $('#chkr').val();
            var chksm2 = '';
            for (var j = 0; j < chksm.length; j++) {
                chksm2 += chksm.charCodeAt(j);
            }
            $('#chksm').val(((chksm2 / 15) + """").replace('.', '').replace(',', '').substring(0, 10));
        }

        function disableSADDCOMP() {
            if ($('#MainContent_MainContent_SADDCOMP').prop('checked')) {
                $('#MainContent_MainContent_SADDCOMP').click();
            }

            $('#MainContent_MainContent_SADDCOMP').prop('disabled', true);
        }

        function enableSADDCOMP() {
            if (!$('#MainContent_MainContent_NADICOMP').prop('checked')) {
                $('#MainContent_MainContent_SADDCOMP').prop('disabled', false);
            }
        }

        function disableRMDICOMP() {
            if ($('#MainContent_MainContent_RMDICOMP').prop('checked')) {
                $('#MainContent_MainContent_RMDICOMP').click();
            }

            $('#MainContent_MainContent_RMDICOMP').prop('disabled', true);
        }

        function enableRMDICOMP() {
            if (!$('#MainContent_MainContent_NADICOMP').prop('checked')) {
                $('#MainContent_MainContent_RMDICOMP').prop('disabled', false);
            }
        }

        $(document).on('click', '#disableAssetRecognition', function (e) {
            e.preventDefault();
            CustomConfirmdialog('Are you sure you want to disable " + DeviceRecognitionName + @"?', function (data) {
                if (data) {
                    $.post('" + prefix + @"Prerequisites/PrerequisitesCheck.aspx', { type: '" + AssetRecognitionPrerequisiteType + @"', servername: '" + urlServerName + @"', action: 'disable' }, function (data) {
                        data = JSON.parse(data);
                        if (data.Error) {
                            CustomAlert(data.Emsg, 'Error', 'error');
                        }
                        else {
                            $('#disableAssetRecognition').parent().hide();
                            $('#enableAssetRecognition').parent().show();
                            $('#currentRecognitionPerformer').remove();
                        }
                    });
                }
                else return false;
            });
        });
        $(document).on('click', '#enableAssetRecognition', function (e) {
            e.preventDefault();
            StandardDialog('" + prefix + @"Prerequisites/PrerequisitesCheck.aspx?action=checkprerequisites&servername=" + urlServerName + @"&type=" + AssetRecognitionPrerequisiteType + @"', 'Enable " + DeviceRecognitionName + @" on " + htmlServerName + @"', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                    return false;
                } else {
                    $('#disableAssetRecognition').parent().show();
                    $('#enableAssetRecognition').parent().hide();
                    $('#currentRecognitionPerformer').remove();
                }
            });
        });

        $(document).on('click', '#disableWarrantyScanning', function (e) {
            e.preventDefault();
            CustomConfirmdialog('Are you sure you want to disable warranty tracking?', function (data) {
                if (data) {
                    $.post('" + prefix + @"configuration/ServerOptions/ServerOptionsActions.aspx?action=disablewarrantyscanning', {servername: '" + urlServerName + @"'}, function (data) {
                        data = JSON.parse(data);
                        if (data.Error) {
                            CustomAlert(data.Emsg, 'Error', 'error');
                        }
                        else {
                            $('#disableWarrantyScanning').parent().hide();
                            $('#enableWarrantyScanning').parent().show();
                            $('.warrantyAction').attr('disabled', 'disabled');
                            $('#currentWarrantyTracker').remove();
                        }
                    });
                }
                else return false;
            });
        });

        $(document).on('click', '#enableWarrantyScanning', function (e) {
            e.preventDefault();
            StandardDialog('" + prefix + @"configuration/ServerOptions/ServerOptionsActions.aspx?action=checkwarrantyprerequisites&servername=" + urlServerName + @"', 'Enable warranty tracking on " + htmlServerName + @"', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                    return false;
                } else {
                    $('#disableWarrantyScanning').parent().show();
                    $('#enableWarrantyScanning').parent().hide();
                    $('.warrantyAction').removeAttr('disabled');
                    $('#currentWarrantyTracker').remove();
                }
            });
        });

    </script>
");
        }

        #endregion

        #region Main content

        /// <summary>
        /// Appends an "Online Help" anchor that opens in a new window. The url and prefix are
        /// written without encoding, which is why callers pass only the class constants and
        /// General.PathPrefix().
        /// </summary>
        private static void WriteHelpLink(HtmlTextWriter writer, string prefix, string url)
        {
            writer.Write(" <a href=\"" + url + "\" class=\"onlinehelp\" target=\"_blank\"><img src=\"" + prefix +
                         "images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a>");
        }

        /// <summary>
        /// Writes a help icon whose rel attribute holds the text with "1" in front of it. The text
        /// is written unencoded and callers put markup such as &lt;br /&gt; in it. Because the
        /// attribute is double-quoted, balloon texts must not contain a double quote, which is why
        /// quoted option names in them use single quotes. emptyAlt adds an empty alt attribute.
        /// </summary>
        private static void WriteInfoBalloon(HtmlTextWriter writer, string prefix, string text, bool emptyAlt = false)
        {
            writer.Write("\n<img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"" + prefix + "images/unknown16.png\"" +
                         (emptyAlt ? " alt=\"\"" : "") + " width=\"14\" height=\"14\" rel=\"1" + text + "\" />");
        }

        private static void WriteLightbulb(HtmlTextWriter writer, string prefix)
        {
            writer.Write("<img src=\"" + prefix + "images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
        }

        /// <summary>
        /// Wraps RenderControl in newlines. The section renderers that call RenderControl directly
        /// instead, such as those for the Asset Radar days boxes, output the control with no
        /// surrounding line breaks.
        /// </summary>
        private static void WriteControl(HtmlTextWriter writer, Control control)
        {
            writer.Write("\n");
            control.RenderControl(writer);
            writer.Write("\n");
        }

        /// <summary>
        /// Starts its row with a clearing break, then a label, the days box and a " days." label.
        /// Calls to it can therefore follow each other with no separator.
        /// </summary>
        private static void WriteDaysRow(HtmlTextWriter writer, string label, Control daysBox)
        {
            writer.Write("\n<br class=\"clear\" />\n<label>" + label + "</label>");
            WriteControl(writer, daysBox);
            writer.Write("<label> days.</label>\n");
        }

        /// <summary>
        /// Writes the whole main content in a fixed section order. It resolves prefix and the
        /// server-count test once and passes them down. The two loading overlay divs come first, so
        /// the ready handler can hide them and ShowLoading can show them during the warranty rescan
        /// posts.
        /// </summary>
        private void RenderMainContent(HtmlTextWriter writer, Control container)
        {
            string prefix = General.PathPrefix();
            // Computed once and shared by three sections: the tab strip appears, the first section
            // gets a top border, and UseFileEncryption is rendered only when more than one server
            // exists.
            bool multipleServers = Servers.Count > 1;

            writer.Write("\n<div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;'></div>\n");
            writer.Write("<div id='loadingDialog2' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009;'><img style='float:left;margin-right:5px;' src='" +
                         prefix + "images/loading.gif' /><div style='float:left;'>Processing ...</div></div>\n");

            if (multipleServers)
            {
                RenderServerTabs(writer, prefix);
            }

            RenderAssetCleanup(writer, prefix, multipleServers);
            RenderUserCleanup(writer, prefix);
            RenderHistoryCleanup(writer, prefix);
            RenderUniqueRecordsCleanup(writer, prefix);
            RenderScanLogging(writer, prefix);
            RenderProxy(writer, prefix);
            RenderAssetRecognition(writer, prefix);
            RenderWarranty(writer, prefix);
            RenderEventlogScanning(writer, prefix);
            RenderServiceOptions(writer, prefix, multipleServers);
            RenderDetectionOptions(writer, prefix);
        }

        /// <summary>
        /// Writes one tab per entry of Servers, in collection order, inside the #selectserverd
        /// element. The ready handler measures that element's height to offset #configcont.
        /// </summary>
        private void RenderServerTabs(HtmlTextWriter writer, string prefix)
        {
            writer.Write("\n<div class=\"scanningblock\" style=\"width: 100%; padding-right: 0;\">\n" +
                         "    <div id=\"SelectServerTab\" style=\"margin-left: -9px; margin-top: 0px;width:100%\">\n" +
                         "        <div class=\"menubar\" id=\"MainContent_Div1\">\n" +
                         "            <div id=\"menuheader\">\n" +
                         "                <div>\n" +
                         "                    <div id=\"selectserverd\" style=\"float: left;\">\n" +
                         "                        <div style=\"width: 2px; float: left;\">\n" +
                         "                        </div>\n");

            foreach (ScanServer scanServer in Servers)
            {
                // A tab is selected when its server name equals ServerName ignoring case. Each
                // name is HTML-encoded once here and used for the link text, the href and the rel
                // attribute.
                bool selected = string.Equals(scanServer.ServerName, ServerName, StringComparison.InvariantCultureIgnoreCase);
                RenderServerTab(writer, prefix, HttpUtility.HtmlEncode(scanServer.ServerName), selected);
            }

            writer.Write("\n                    </div>\n" +
                         "                </div>\n" +
                         "                <div class=\"clearall\">\n" +
                         "                </div>\n" +
                         "            </div>\n" +
                         "        </div>\n" +
                         "    </div>\n" +
                         "</div>\n" +
                         "<br class=\"clear\" />\n" +
                         "<br />\n");
        }

        private static void RenderServerTab(HtmlTextWriter writer, string prefix, string encodedName, bool selected)
        {
            // A selected tab uses image names with "w" appended, a white bottom border, the class
            // "selected", and the other of the two tab ID values. Unselected tabs use a grey
            // border and the class "mnu".
            string suffix = selected ? "w" : "";
            string borderColor = selected ? "#FFFFFF" : "#cccccc";
            string tabId = selected ? "60" : "63";

            writer.Write("\n<div style=\"float: left; margin-bottom: 2px;\">\n" +
                         "    <div style=\"float: left; margin-left: 4px;\">\n" +
                         "        <img src=\"" + prefix + "images/tabl" + suffix + ".png\" style=\"border-bottom: 1px solid " + borderColor + ";\" height=\"21\"\n" +
                         "            width=\"3\"></div>\n" +
                         "    <div style=\"float: left; height: 18px; background-image: url(" + prefix + "images/tabback" + suffix + ".png);\n" +
                         "        border-bottom: 1px solid " + borderColor + "; padding: 3px 5px 0px 5px;\">\n" +
                         "        <a style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" xml:lang=\"" + tabId + "\" class=\"" + (selected ? "selected" : "mnu") + "\"\n" +
                         "            href=\"" + prefix + "configuration/ServerOptions/Default.aspx?server=" + encodedName + "\" rel=\"" + encodedName + "\">\n" +
                         "            <span lang=\"default.aspx?tabID=" + tabId + "\">\n" +
                         "                " + encodedName + "</span> </a>\n");
            // Only the selected tab gets the delete link. Its click handler cancels navigation and
            // refuses deletion while this server's warranty or recognition "disable" block is
            // visible, listing jump links for those sections instead. Otherwise it confirms, posts
            // to the href, and on a JSON reply without Error returns to the ServerOptions root.
            if (selected)
            {
                writer.Write("        <a class=\"delserver\" rel=\"Delete Server\" href=\"" + prefix +
                             "Scanning/ScanningMethods/ScanningServerActions.aspx?action=delserver&server=" + encodedName +
                             "\" ><img src=\"../../images/delete.png\" width=\"10\" height=\"10\" border=\"0\" style=\"padding-left: 4px;\" /></a>\n");
            }
            writer.Write("    </div>\n" +
                         "    <div style=\"float: left;\">\n" +
                         "        <img src=\"" + prefix + "images/tabr" + suffix + ".png\" style=\"border-bottom: 1px solid " + borderColor + ";\"></div>\n" +
                         "</div>\n");
        }

        private void RenderAssetCleanup(HtmlTextWriter writer, string prefix, bool multipleServers)
        {
            // The ready handler later sets the margin-top of #configcont from the tab strip's
            // height. The extra top border is added only when tabs are shown above this section.
            writer.Write("\n<div class=\"config\" id=\"configcont\">\n<div class=\"configbartop\" ");
            if (multipleServers)
            {
                writer.Write("style=\"border-top: 1px solid #B6B6B6;\" ");
            }
            writer.Write(">\n    Asset Cleanup Options");
            WriteHelpLink(writer, prefix, CleanupHelpUrl);
            writer.Write("</div>\n");
            WriteLightbulb(writer, prefix);
            writer.Write("\n<span style=\"color: #3300FF\">Cleanup actions run when the service starts recurring every 24 hours.</span><br />\n<br />\n<h3>General</h3>");
            WriteControl(writer, MAKEACTIVE);
            writer.Write("<br class=\"clear\" />");
            WriteControl(writer, MAKEACTIVEINDIRECT);
            // This closing tag ends the #configcont div, so only the section header and the
            // General options sit inside it, and the rows that follow render outside that div.
            writer.Write("<br class=\"clear\" />\n</div>");
            WriteControl(writer, NACOMP);
            WriteControl(writer, NACOMPDAYS);
            writer.Write("<label>\n    days.</label>\n<br class=\"clear\" />");
            WriteControl(writer, DELCOMP);
            WriteControl(writer, DELCOMPDAYS);
            writer.Write("<label>\n    days.</label>\n<br class=\"clear\" />\n\n<h3>Asset Radar</h3>");

            WriteControl(writer, NonActiveAssetRadarComp);
            NonActiveAssetRadarCompDays.RenderControl(writer);
            writer.Write("<label> days.</label>");
            // The first two Asset Radar rows carry balloons describing scope. The two UnknownOnly
            // rows carry balloons describing the same exclusions that checkOrcheckboxes enforces
            // on the client.
            WriteInfoBalloon(writer, prefix, "This option will set assets only discovered by Asset Radar (and by no other scanning) of any asset type to non-active");
            writer.Write("\n<br class=\"clear\" />");

            WriteControl(writer, DelAssetRadarComp);
            DelAssetRadarDays.RenderControl(writer);
            writer.Write("<label> days.</label>");
            WriteInfoBalloon(writer, prefix, "This option will delete assets only discovered by Asset Radar (and by no other scanning) of any asset type");
            writer.Write("\n<br class=\"clear\" />");

            WriteControl(writer, NonActiveAssetRadarCompUnknownOnly);
            NonActiveAssetRadarCompUnknownOnlyDays.RenderControl(writer);
            writer.Write("<label> days.</label>");
            WriteInfoBalloon(writer, prefix, "This option will automatically be disabled if the following incompatible option is enabled: <br /> 'Set Asset Radar assets to non-active if not seen in the last x days'");
            writer.Write("\n<br class=\"clear\" />");

            WriteControl(writer, DelAssetRadarCompUnknownOnly);
            DelAssetRadarCompUnknownOnlyDays.RenderControl(writer);
            writer.Write("<label> days.</label>");
            WriteInfoBalloon(writer, prefix, "This option will automatically be disabled if the following incompatible option is enabled: <br /> 'Permanently delete Asset Radar assets if not seen in the last x days'");
            writer.Write("\n<br class=\"clear\" />\n\n<h3>On-premises Active Directory</h3>");

            WriteControl(writer, RMADCOMP);
            WriteInfoBalloon(writer, prefix, "This option will automatically be disabled if the following incompatible option is enabled: <br />'Set computers to non-active if not found in on-premises Active Directory'");
            writer.Write("\n<br class=\"clear\" />");

            WriteControl(writer, NAADCOMP);
            WriteInfoBalloon(writer, prefix, "This option will automatically be disabled if the following incompatible option is enabled: <br />'Remove computers not found in on-premises Active Directory from the Ralvorix database'");
            writer.Write("\n<br class=\"clear\" />");

            // RMDICOMP is checked against SADDCOMP in CheckDisabledADOptions and against NADICOMP
            // in checkOrcheckboxes. When SADDCOMP gets checked, disableRMDICOMP clicks RMDICOMP
            // off before disabling it, which fires a real change event and so posts that change
            // too.
            WriteControl(writer, RMDICOMP);
            WriteInfoBalloon(writer, prefix, "This option will automatically be disabled if one of the following incompatible options is enabled: <br/> 'Scan computers that are disabled in on-premises Active Directory' <br /> 'Set computers to non-active if disabled in on-premises Active Directory'");
            writer.Write("\n<label ID=\"DADRMDICOMPWarning\" style=\"display: none; color:gray\">This setting conflicts with settings in the On-premises Active Directory Scanning Options ('Scan computers that are disabled in on-premises Active Directory') and settings in the Asset Cleanup Options ('Set computers to non-active if disabled in on-premises Active Directory'). Confirmation will disable both options.</label>\n<br class=\"clear\" />");

            WriteControl(writer, NADICOMP);
            WriteInfoBalloon(writer, prefix, "This option will automatically be disabled if the following incompatible option is enabled: <br /> 'Remove computers disabled in on-premises Active Directory from the Ralvorix database'");
            writer.Write("\n<br class=\"clear\" />\n<h3>SCCM</h3>");

            WriteControl(writer, DELSCCMCOMP);
            DELSCCMCOMPDAYS.RenderControl(writer);
            writer.Write("<label> days.</label>\n");
        }

        /// <summary>
        /// Renders the user and group cleanup section. The header text, the group rows and the
        /// whole Azure-directory block depend on feature toggles, and each checkbox left out here
        /// is absent from the form post.
        /// </summary>
        private void RenderUserCleanup(HtmlTextWriter writer, string prefix)
        {
            // The toggle is read once, so the "User and Group" header and the two group checkboxes
            // always agree within one render.
            bool groupsCleanup = FeatureTogglesProvider.IsAdGroupsCleanupEnabled;

            writer.Write("\n<div class=\"configbar\">\n    User");
            if (groupsCleanup)
            {
                writer.Write(" and Group");
            }
            writer.Write(" Cleanup Options");
            WriteHelpLink(writer, prefix, CleanupHelpUrl);
            writer.Write("</div>\n\n<h3>On-premises Active Directory</h3>");

            WriteControl(writer, RMADUSER);
            writer.Write("<br class=\"clear\" />");
            WriteControl(writer, RMDIUSER);
            WriteInfoBalloon(writer, prefix, "This option will automatically be disabled if the following incompatible option is enabled: <br /> 'Scan users that are disabled in on-premises Active Directory'");
            writer.Write("\n<br class=\"clear\" />\n");

            if (groupsCleanup)
            {
                RemoveNotFoundAdGroups.RenderControl(writer);
                writer.Write("\n<br class=\"clear\" />\n");
            }

            // This is the same toggle RenderHeadContent reads. When it is off, these checkboxes
            // and the script that manages them are both left out of the page.
            if (FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
            {
                writer.Write("\n<h3>" + EntraIdName + "</h3>");
                WriteControl(writer, RemoveNotFoundAzureAdUsers);
                writer.Write("<br class=\"clear\" />");
                WriteControl(writer, RemoveDisabledAzureAdUsers);
                WriteInfoBalloon(writer, prefix, "This option will automatically be disabled if the following incompatible option is enabled: <br /> 'Scan users that are disabled in " + EntraIdName + "'");
                writer.Write("\n<br class=\"clear\" />\n");
                if (groupsCleanup)
                {
                    RemoveNotFoundAzureAdGroups.RenderControl(writer);
                    writer.Write("\n<br class=\"clear\" />\n");
                }
            }
        }

        /// <summary>
        /// The fixed rows come first, each ending with a " days." label. The WriteDaysRow rows
        /// after them open with their own clearing break, which is why the uptime row writes none
        /// after its label.
        /// </summary>
        private void RenderHistoryCleanup(HtmlTextWriter writer, string prefix)
        {
            writer.Write("\n\n<div class=\"configbar\">\n    History Cleanup Options");
            WriteHelpLink(writer, prefix, CleanupHelpUrl);
            writer.Write("</div>");

            WriteControl(writer, DELHIST);
            WriteControl(writer, DELHISTDAYS);
            writer.Write("<label>\n    days.</label>\n<br class=\"clear\" />\n<label>\n    Delete eventlog entries after\n</label>");
            WriteControl(writer, DELEVENTDAYS);
            writer.Write("<label>\n    days.</label>\n<br class=\"clear\" />\n<label>\n    Delete serverlog entries after\n</label>");
            WriteControl(writer, DELSYSLOGDAYS);
            writer.Write("<label>\n    days.</label>\n<br class=\"clear\" />\n<label>\n    Delete logon information after\n</label>");
            WriteControl(writer, DELLOGONINFO);
            writer.Write("<label>\n    days.</label>");
            WriteInfoBalloon(writer, prefix, "Deletes logon information of assets running Windows and Linux.", true);
            writer.Write("\n<br class=\"clear\" />\n\n<label>Delete uptime data after</label>");
            WriteControl(writer, DELUptimeDays);
            writer.Write("<label>\n    days.</label>\n");

            WriteDaysRow(writer, "Delete deployment logs after", DELDEPLOYMENTLOGDAYS);
            WriteDaysRow(writer, "Delete configurations logs older than", delconfigurationlogdays);
            WriteDaysRow(writer, "Delete Ralvorix login logs after", delloginlogdays);
            WriteDaysRow(writer, "Delete performance counter data after", delPerformanceCounterDays);
            WriteDaysRow(writer, "Delete Windows cluster logs after", delWindowsClusterLogsDays);
            WriteDaysRow(writer, "Delete Hyper-V logs after", delHyperVLogsDays);
            WriteDaysRow(writer, "Delete Asset Radar logs after", DelAssetRadarLogDays);

            // When LAPS is off, DelLapsDays is not written at all. Its "required" rule then never
            // applies and its value is never posted.
            if (FeatureTogglesProvider.IsLapsEnabled)
            {
                writer.Write("\n<br class=\"clear\" />\n<label title=\"Local Administrator Password Solution\">Delete expired LAPS credentials after</label>");
                WriteControl(writer, DelLapsDays);
                writer.Write("<label> days.</label>\n");
            }
        }

        private void RenderUniqueRecordsCleanup(HtmlTextWriter writer, string prefix)
        {
            writer.Write("\n\n<br class=\"clear\"/>\n<div class=\"configbar\">\nUnique records cleanup");
            WriteHelpLink(writer, prefix, CleanupHelpUrl);
            writer.Write("</div>\n\n<label>Delete unique records from already removed data after</label>");
            WriteControl(writer, UniTableCleanupDays);
            writer.Write("<label> days.</label>\n");

            // Writes the ten unique-record checkboxes in the order of this array, each preceded by
            // a clearing break. Reordering the array moves the options on the page without
            // touching the creation order in BuildMainContent.
            foreach (Control cleanupOption in new Control[]
                     {
                         CleanSoftwareUnis, CleanAssetServiceUnis, CleanBootConfigurationUnis, CleanExtendedDisplayUnis,
                         CleanFeatureUnis, CleanGroupUnis, CleanQuickFixEngineeringUnis, CleanShareUnis,
                         CleanAutorunUnis, CleanDriverUnis
                     })
            {
                writer.Write("\n<br class=\"clear\"/>");
                WriteControl(writer, cleanupOption);
            }
        }

        /// <summary>
        /// DELETESCANLOGS and KEEPSCANLOGSDAYS share one table cell, so chkScanLogBoxes enables and
        /// disables them together as one row.
        /// </summary>
        private void RenderScanLogging(HtmlTextWriter writer, string prefix)
        {
            writer.Write("\n<br class=\"clear\" />\n<div class=\"configbar\">Scan Logging");
            WriteHelpLink(writer, prefix, ScanLoggingHelpUrl);
            writer.Write("</div>\n<table>\n    <tr>\n        <td>");
            WriteControl(writer, KEEPSCANLOGS);
            writer.Write("        </td>\n    </tr>\n    <tr>\n        <td>");
            WriteControl(writer, DELETESCANLOGS);
            KEEPSCANLOGSDAYS.RenderControl(writer);
            writer.Write("\n            <label> days</label>\n        </td>\n    </tr>\n</table>\n<br class=\"clear\" />\n");
        }

        /// <summary>
        /// Renders a feature list explaining where the proxy applies, then a three-column table of
        /// the proxy controls. The third column is empty except for the password row, whose cell
        /// hosts the hash warning.
        /// </summary>
        private void RenderProxy(HtmlTextWriter writer, string prefix)
        {
            writer.Write("<div class=\"configbar\">Proxy Server</div>\n<table>\n    <tbody>\n        <tr>\n            <td style=\"vertical-align: top;\" width=\"16\">\n                <img src=\"" +
                         prefix + "images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\">\n            </td>\n" +
                         "            <td colspan=\"2\">\n                <div style=\"color: #3300FF; margin-top: 2px;\">\n" +
                         "                    <span>The proxy server settings are only relevant for the following features</span>\n" +
                         "                    <ul style=\"margin: 5px 0px 0px 27px; padding: 0px;\">\n" +
                         "                        <li>AWS cloud scanning</li>\n" +
                         "                        <li>" + EntraIdName + " scanning</li>\n" +
                         "                        <li>Chrome OS device scanning</li>\n" +
                         "                        <li>" + DeviceRecognitionName + "</li>\n" +
                         "                        <li>Intune scanning</li>\n" +
                         "                        <li>Ralvorix local web console: RSS reader widget</li>\n" +
                         "                        <li>Ralvorix LsAgent Relay syncing</li>\n" +
                         "                        <li>" + Microsoft365Name + " scanning</li>\n" +
                         "                        <li>VMware Workspace One UEM (AirWatch) scanning</li>\n" +
                         "                        <li>Warranty scanning</li>\n" +
                         "                        <li>Link with Cloud site</li>\n" +
                         "                        <li>MIB importer</li>\n");
            // The auto-update item is added to the feature list only when that toggle is on.
            // Nothing else in the section depends on it.
            if (FeatureTogglesProvider.IsAutoUpdateEnabled)
            {
                writer.Write("                        <li>Ralvorix Auto-update</li>\n");
            }
            writer.Write("                    </ul>\n                </div>\n            </td>\n        </tr>\n    </tbody>\n</table>\n<br class=\"clear\" />\n<table>\n");

            writer.Write("    <tr>\n        <td colspan=\"3\">");
            enableProxy.RenderControl(writer);
            writer.Write("</td>\n    </tr>\n    <tr>\n        <td><label>Proxy server: </label></td>\n        <td colspan=\"2\">");
            proxyName.RenderControl(writer);
            writer.Write(" </td>\n    </tr>\n    <tr>\n        <td><label>Proxy port: </label></td>\n        <td colspan=\"2\">");
            proxyPort.RenderControl(writer);
            writer.Write("</td>\n    </tr>\n    <tr>\n        <td><label>Timeout in seconds: </label></td>\n        <td colspan=\"2\">");
            ProxyTimeout.RenderControl(writer);
            writer.Write("</td>\n    </tr>\n\n    <tr>\n        <td colspan=\"3\">");
            enableProxyAuth.RenderControl(writer);
            writer.Write("</td>\n    </tr>\n    <tr>\n        <td><label>Username: </label></td>\n        <td>");
            proxyLogin.RenderControl(writer);
            writer.Write("</td>\n        <td></td>\n    </tr>\n    <tr>\n        <td><label>Password: </label></td>\n        <td> ");
            proxyPassword.RenderControl(writer);
            // The id "proxyhashtd" is what effectivePost targets when it rewrites the warning
            // after a save. Moving or renaming this cell breaks that update.
            writer.Write(" </td>\n        <td id=\"proxyhashtd\">");
            proxyhash.RenderControl(writer);
            writer.Write("</td>\n    </tr>\n    <tr>\n        <td> <label>Domain: </label></td>\n        <td> ");
            proxyDomain.RenderControl(writer);
            writer.Write("</td>\n        <td></td>\n    </tr>\n</table>\n<br class=\"clear\" />\n");
        }

        /// <summary>
        /// Renders two status blocks and always writes both, hiding one with inline style. The
        /// enable and disable click handlers swap their visibility after a successful call, and the
        /// delete-server check reads whether #disableAssetRecognition's parent is visible.
        /// </summary>
        private void RenderAssetRecognition(HtmlTextWriter writer, string prefix)
        {
            // The empty span with id gotoAssetRecognition is moved 88 pixels up by relative
            // positioning. The delete-server error list links to "#gotoAssetRecognition", so
            // jumping there lands above the section bar.
            writer.Write("\n<div class=\"configbar\">\n    <span>" + DeviceRecognitionName +
                         "\n        <a href=\"" + DeviceRecognitionHelpUrl + "\" class=\"onlinehelp\" target=\"_blank\">\n            <img src=\"" +
                         prefix + "images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right: 2px;\" />Online Help\n        </a>\n    </span>\n" +
                         "    <span style=\"top: -88px; display: block; position:relative\" id=\"gotoAssetRecognition\"/>\n</div>\n");
            writer.Write("<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"" + prefix + "images/lightbulb.png\">\n" +
                         "<span style=\"color: #3300FF\">" + DeviceRecognitionName + " can only be enabled on <strong>one</strong> scanserver.</span>\n<br />\n<br />\n");

            // Takes the first server whose nullable EnableAssetRecognition is true, treating null
            // as false. If several servers have the flag set, only the first in Servers counts.
            ScanServer recognitionServer = Servers.FirstOrDefault(x => x.EnableAssetRecognition.HasValue && x.EnableAssetRecognition.Value);
            bool isRecognitionServer = recognitionServer != null &&
                                       string.Equals(recognitionServer.ServerName, ServerName, StringComparison.InvariantCultureIgnoreCase);

            // This block shows on the server performing recognition. Its link's click handler
            // confirms, posts action "disable" with the URL-encoded server name, and on success
            // hides this block, shows the enable block and removes the "Currently" link.
            writer.Write("\n<div " + (isRecognitionServer ? "" : "style=\"display: none;\"") + ">\n    <div>\n" +
                         "        <img alt=\"\" width=\"16\" height=\"16\" src=\"" + prefix + "images/check-circle.png\" align=\"absbottom\"/>&nbsp;\n" +
                         "        This server is performing " + DeviceRecognitionName + ".\n    </div>\n    <br/>\n" +
                         "    <a href=\"#\" id=\"disableAssetRecognition\" class=\"btn\"><img alt=\"\" width=\"10\" height=\"10\" src=\"" + prefix +
                         "images/scannow.png\" style=\"padding-top:2px\"/>&nbsp;Disable " + DeviceRecognitionName + " on this server</a>\n</div>\n");

            writer.Write("\n<div " + (isRecognitionServer ? "style=\"display: none;\"" : "") + ">\n    <div>\n" +
                         "        <img alt=\"\" width=\"16\" height=\"16\" src=\"" + prefix + "images/cross-circle.png\" align=\"absbottom\"/>&nbsp;\n" +
                         "        This server is not performing " + DeviceRecognitionName + ". ");
            // The link to the server that currently performs recognition is written only when such
            // a server exists and it is not this one. Its span is what the click handlers remove
            // after a change.
            if (!isRecognitionServer && recognitionServer != null)
            {
                string encodedName = HttpUtility.HtmlEncode(recognitionServer.ServerName);
                writer.Write("<span id=\"currentRecognitionPerformer\">Currently: <a href=\"" + prefix +
                             "Configuration/ServerOptions/Default.aspx?server=" + encodedName + "#gotoassetrecognition\">" + encodedName + "</a>.");
            }
            writer.Write("</span>\n    </div>\n    <br/>\n" +
                         "    <a href=\"#\" id=\"enableAssetRecognition\" class=\"btn\"><img alt=\"\" width=\"10\" height=\"10\" src=\"" + prefix +
                         "images/scannow.png\" style=\"padding-top:2px\"/>&nbsp;Enable " + DeviceRecognitionName + " on this server</a>\n</div>\n\n<br class=\"clear\"/>\n");
        }

        /// <summary>
        /// Has the same two-block structure as RenderAssetRecognition. Its disable and enable
        /// handlers also add or remove the disabled attribute on the two .warrantyAction rescan
        /// links.
        /// </summary>
        private void RenderWarranty(HtmlTextWriter writer, string prefix)
        {
            writer.Write("\n<div class=\"configbar\">\n    <span>\n        Warranty tracking&nbsp;\n" +
                         "        <a href=\"" + WarrantyHelpUrl + "\" class=\"onlinehelp\" target=\"_blank\">\n            <img src=\"" + prefix +
                         "images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right: 2px;\" />Online Help\n        </a>\n    </span>\n" +
                         "    <span style=\"top: -88px; display: block;position:relative\" id=\"gotoWarrantyTracking\"></span>\n</div>\n" +
                         "<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"" + prefix + "images/lightbulb.png\">\n" +
                         "<span style=\"color: #3300FF\">Warranty tracking can only be enabled on <strong>one</strong> scanserver.</span>\n<br />\n<br />\n");

            // When HasCloudConfiguration is false, Server.Execute runs InfoBlock.aspx with the
            // configuration info-block type and the lifecycle-data static ID in its query string.
            if (!HasCloudConfiguration)
            {
                Server.Execute(General.PathPrefix() + "InfoBlock.aspx?display=1&type=" + (int)InfoBlockType.Configuration + "&static=" +
                               LS.Models.InfoBlocks.StaticInfoBlock.LifecycleData.InfoBlockId);
            }

            writer.Write("\nWarranty tracking connects to the manufacturer website to download asset warranty information.<br />\n" +
                         "If your server doesn't have a direct internet connection you might need to configure a proxy server.\n<br />\n<br class=\"clear\" />\n");

            // Picks the first server with EnableWarrantyScanning set. This name decides which
            // status block is visible and whether the "Currently" link is written.
            ScanServer warrantyServer = Servers.FirstOrDefault(x => x.EnableWarrantyScanning);
            bool isWarrantyServer = warrantyServer != null &&
                                    string.Equals(warrantyServer.ServerName, ServerName, StringComparison.InvariantCultureIgnoreCase);

            writer.Write("\n<div " + (isWarrantyServer ? "" : "style=\"display: none;\"") + ">\n    <div>\n" +
                         "        <img alt=\"\" width=\"16\" height=\"16\" src=\"" + prefix + "images/check-circle.png\" align=\"absbottom\"/>&nbsp;\n" +
                         "        This server is tracking warranty.\n    </div>\n    <br/>\n" +
                         "    <a href=\"#\" id=\"disableWarrantyScanning\" class=\"btn\"><img alt=\"\" width=\"10\" height=\"10\" src=\"" + prefix +
                         "images/scannow.png\" style=\"padding-top:2px\"/>&nbsp;Disable warranty tracking on this server</a>\n</div>\n");

            writer.Write("\n<div " + (isWarrantyServer ? "style=\"display: none;\"" : "") + ">\n    <div>\n" +
                         "        <img alt=\"\" width=\"16\" height=\"16\" src=\"" + prefix + "images/cross-circle.png\" align=\"absbottom\"/>&nbsp;\n" +
                         "        This server is not tracking warranty. ");
            if (!isWarrantyServer && warrantyServer != null)
            {
                string encodedName = HttpUtility.HtmlEncode(warrantyServer.ServerName);
                writer.Write("<span id=\"currentWarrantyTracker\">Currently: <a href=\"" + prefix +
                             "Configuration/ServerOptions/Default.aspx?server=" + encodedName + "\">" + encodedName + "</a>.");
            }
            writer.Write("</span>\n    </div>\n    <br/>\n" +
                         "    <a href=\"#\" id=\"enableWarrantyScanning\" class=\"btn\"><img alt=\"\" width=\"10\" height=\"10\" src=\"" + prefix +
                         "images/scannow.png\" style=\"padding-top:2px\"/>&nbsp;Enable warranty tracking on this server</a>\n</div>\n\n<br class=\"clear\"/>\n<br />\n");

            // When no server tracks warranty, both rescan links start with a disabled attribute.
            // Enabling tracking through the dialog removes it on the client.
            string disabled = warrantyServer == null ? "disabled=\"disabled\"" : "";
            // Links with class POST are handled by the script: it cancels navigation, shows the
            // loading overlay, posts to the href, and on success shows an alert using the link's
            // rel text.
            writer.Write("<a class=\"POST btn warrantyAction\" rel=\"All failed warranties are added to the scanqueue.\" href=\"" + prefix +
                         "Scanning/ScanningMethods/ScanningServerActions.aspx?action=rescanfailedwarranties\" " + disabled +
                         "><img width=\"10\" height=\"10\" style=\"padding-top:2px\" src=\"" + prefix +
                         "images/scannow.png\">&nbsp;Rescan all failed warranties now</a>\n<br class=\"clear\"/>\n<br />\n");
            writer.Write("<a class=\"POST btn warrantyAction\"  rel=\"All warranties are added to the scanqueue.\" href=\"" + prefix +
                         "Scanning/ScanningMethods/ScanningServerActions.aspx?action=rescanallwarranties\" " + disabled +
                         "><img width=\"10\" height=\"10\" style=\"padding-top:2px\" src=\"" + prefix +
                         "images/scannow.png\">&nbsp;Rescan all assets warranties now</a>\n<br class=\"clear\" />\n");
        }

        private void RenderEventlogScanning(HtmlTextWriter writer, string prefix)
        {
            writer.Write("\n<div class=\"configbar\">\n    Eventlog scanning");
            WriteHelpLink(writer, prefix, EventlogHelpUrl);
            writer.Write("</div>\n<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"" + prefix + "images/lightbulb.png\">\n" +
                         "<span style=\"color: #3300FF\">Enabling these options will increase the size of your database\n    and might slow down overall performance.</span>\n<br />\n<br class=\"clear\" />");

            // Writes the four event-log checkboxes in array order, each followed by a clearing
            // break.
            foreach (Control eventOption in new Control[] { chkscanevwarning, chkscanevinformation, chkscanevsuccess, chkscanevfailure })
            {
                WriteControl(writer, eventOption);
                writer.Write("<br class=\"clear\" />");
            }
        }

        /// <summary>
        /// Writes one table row: a bold label, then the control, then the note in parentheses when
        /// one is given. For example, "IP Threads:" with its note renders the box followed by
        /// "&amp;nbsp;(Number of simultaneous IP address scans)". spacedLabel adds a non-breaking
        /// space inside the strong element after the label.
        /// </summary>
        private static void WriteServiceRow(HtmlTextWriter writer, string label, Control control, string note, bool spacedLabel = false)
        {
            writer.Write("\n    <tr>\n        <td>\n            <strong>\n                <label>\n                    " + label + "</label>" +
                         (spacedLabel ? "\n                &nbsp; " : "\n            ") + "</strong>\n        </td>\n        <td>\n            ");
            control.RenderControl(writer);
            writer.Write((note == null ? "" : "&nbsp;(" + note + ")") + "\n        </td>\n    </tr>");
        }

        /// <summary>
        /// The four service settings share one table built by WriteServiceRow, and only Listenport
        /// has no note. UseFileEncryption follows outside the table.
        /// </summary>
        private void RenderServiceOptions(HtmlTextWriter writer, string prefix, bool multipleServers)
        {
            writer.Write("\n\n<div class=\"configbar\">\n    Service Options</div>\n");
            WriteLightbulb(writer, prefix);
            writer.Write("\n<span style=\"color: #3300FF\">Changing these settings requires a service restart.<br />\n</span>\n<br />\n" +
                         "<table border=\"0\" cellspacing=\"2\" cellpadding=\"2\">");
            WriteServiceRow(writer, "Listen port:", Listenport, null);
            WriteServiceRow(writer, "Computer Threads:", ConcurrentThreads, "Number of simultaneous computer scans", true);
            WriteServiceRow(writer, "IP Threads:", IPscanThreads, "Number of simultaneous IP address scans");
            WriteServiceRow(writer, "Deployment Threads:", MaxDeploymentThreads, "Number of simultaneous deployments");
            writer.Write("\n</table>\n");

            // With a single server, UseFileEncryption is not written at all, so its value is
            // absent from every post made from this page.
            if (multipleServers)
            {
                writer.Write("\n<br class=\"clear\"/>\n<div>\n    ");
                UseFileEncryption.RenderControl(writer);
                writer.Write("\n</div>\n");
            }
        }

        private void RenderDetectionOptions(HtmlTextWriter writer, string prefix)
        {
            writer.Write("\n\n<div class=\"configbar\">Switch scanning");
            WriteHelpLink(writer, prefix, UplinkHelpUrl);
            writer.Write("</div>\n<span>A network interface will be set as an &quot;Uplink&quot; when more than</span>");
            // The uplink box sits between the two halves of the sentence. Its surrounding newlines
            // come from WriteControl.
            WriteControl(writer, NumberOfDevicesToSetInterfaceAsUplink);
            writer.Write("<span>connected devices have been scanned (default 4).</span>\n<br />\n<br class=\"clear\" />\n\n");

            writer.Write("<div class=\"configbar\">Windows renaming detection");
            WriteHelpLink(writer, prefix, RenameHelpUrl);
            writer.Write("</div>");
            // renamedComputerDetection is written before the indented "without MAC" option, and
            // CheckDisabledRenameDetection keeps that option disabled and unchecked while this one
            // is unchecked.
            WriteControl(writer, renamedComputerDetection);
            WriteInfoBalloon(writer, prefix, "This default detection compares MAC address, serial number and model for Windows computers.", true);
            writer.Write("\n<br class=\"clear\" />");
            WriteControl(writer, renamedComputerDetectionWithoutMac);
            writer.Write("<br class=\"clear\" />\n\n");

            writer.Write("<div class=\"configbar\">Fallback scanning</div>\n<div>\n    <img width=\"16\" height=\"16\" align=\"absbottom\" src=\"" + prefix +
                         "images/lightbulb.png\">\n    <span style=\"color: #3300FF\">Fallback scanning is a feature that performs a local Windows computer scan with the LsPush scanning agent in certain cases where the client computer cannot be scanned remotely.</span>\n</div>\n<br class=\"clear\" />");
            WriteControl(writer, fallbackScanning);
            // The chkr and chksm hidden fields are overwritten by setChksm before each post.
            // setChksm puts the random name spliced in at render time into chkr, so the same name
            // is reused for every save until the page is reloaded. It then joins the character
            // codes into one digit string, divides it by 15, removes the first "." and ",", and
            // keeps 10 characters. For "ab": "9798" becomes 653.2, then "6532".
            writer.Write("<br class=\"clear\" />\n<input type=\"hidden\" id=\"chkr\" name=\"chkr\" value=\"101010\"/>\n<input type=\"hidden\" id=\"chksm\" name=\"chksm\" value=\"101010\"/>\n\n");
        }

        #endregion
    }
}

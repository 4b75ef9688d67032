/*
 * Writes the markup of the form for adding a scanning target. The form has one dropdown of target
 * kinds, followed by rows for every kind at once, each row tagged with CSS classes naming the
 * kinds it belongs to. The method streams literal HTML to the writer in page order. Between those
 * strings it writes values read from the page's own members: assetGroups, AssetTypes, Reports,
 * AwsCredentials, AwsRegions, MicrosoftCloudServiceCredentials and DefaultScanDateTime. It also
 * renders the child controls of parameterContainer by fixed index from 0 to 28, so those members
 * must be set and the children kept in that order before rendering. Values taken from data rows
 * and collections are HTML-encoded before being written. One feature toggle decides whether a
 * single dropdown entry appears, and a second page is executed at the end to fill a warning table.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using LS;
    using LS.CF;
    using LS.Enums;
    using LS.Extensions;
    using LS.Helpers;
    using LS.Models;
    using LS.Models.AWS;
    using LS.Models.Cloud;
    using LS.Models.Cloud.AzureAd;
    using LS.Models.Cloud.AzureService;
    using LS.Models.SCCM;
    using LS.Settings;
    using Ralvorix;
    using Ralvorix.Extensions;
    using Ralvorix.FeatureToggles;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    public partial class scanning_scanningmethods_scanningserveractions_aspx : Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {

        /// <summary>
        /// Builds the whole form in one top-to-bottom pass, so the order of the __w.Write calls is
        /// the order of the HTML. parameterContainer must hold at least 29 child controls. Each
        /// index from 0 to 28 is rendered at one fixed spot, so inserting or removing a child moves
        /// every later control into the wrong row. A container with fewer children throws
        /// ArgumentOutOfRangeException at the first missing index. Nothing here branches on the
        /// chosen target kind; every kind's rows are written on every render.
        /// </summary>
        private void __Renderaddscanningtargetfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Opens the targets table with fixed layout, 470px wide with a 175px label column. The
            // warning icon beside the Target Type label carries the classes unlimitedassetswarning
            // and hide. The table at the very end of the form uses the same pair, so any style
            // rule or selector keyed on those classes reaches both elements together.
            __w.Write("\n        <span style=\"display: none;\"><input type=\"text\"autofocus/></span>\r\n        <" +
                    "table id=\"scanningTargetsTable\" style=\"width:470px; table-layout: fixed\">\r\n    " +
                    "        <tr>\r\n                <td style=\"width:175px;\">\r\n                    <s" +
                    "pan style=\"margin-bottom: 10px;\">Target Type:\r\n                        <img cl" +
                    "ass=\"unlimitedassetswarning hide\" alt=\"\" src=\"");
            // The PathPrefix() result is put in front of image paths throughout this form; here it
            // is HTML-encoded because it sits inside a src attribute. With a prefix of /app/, the
            // src becomes /app/images/Warning16.png.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            __w.Write("images/Warning16.png\" width=\"16\" height=\"16\" align=\"right\"/>\r\n               " +
                    "     </span>\r\n                </td>\r\n                <td>\r\n                   " +
                    " <select name=\"ScanningTarget\" id=\"ScanningTarget\" style=\"width: 300px;\">\r\n     " +
                    "                   <option value=\"");
            // Each option's value is the numeric value of its ScanningTarget member, not its
            // label. The form therefore posts a number for ScanningTarget, which is read back
            // through the same enum, and changing a member's number changes what the page posts.
            // The options appear in the order they are written here, not in the enum's order.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.ActiveDirectoryComputerPath))));
            __w.Write("\" style=\"background-image: url(");
            // Every target option uses the same inline styling: an icon from PathPrefix() plus
            // images/ and a fixed file name, drawn at the left and centred vertically, with 20px
            // of left padding so the label clears it. The data-cy attribute gives each option a
            // selector that does not depend on its visible label.
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/ou.gif); background-repeat: no-repeat; background-position-y: center; paddi" +
                    "ng-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-adcomputerpath\"" +
                    ">Active Directory Computer Path</option>\r\n                        <option value=" +
                    "\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.ActiveDirectoryDomain))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/domain.gif); background-repeat: no-repeat; background-position-y: center; p" +
                    "adding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-addomain\">Act" +
                    "ive Directory Domain</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.ActiveDirectoryPathEventlog))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/event.png); background-repeat: no-repeat; background-position-y: center; " +
                    "padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-adpatheventl" +
                    "og\">Active Directory Path (Eventlog only)</option>\r\n                        <opt" +
                    "ion value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.ActiveDirectoryUserGroupPath))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/user.png); background-repeat: no-repeat; background-position-y: center; pa" +
                    "dding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-aduserorgrouppa" +
                    "th\">Active Directory User/Group Path</option>\r\n                        <option v" +
                    "alue=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.AssetGroup))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/tag_green.png); background-repeat: no-repeat; background-position-y: cent" +
                    "er; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-assetgro" +
                    "up\">Asset Group</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.AssetType))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/mapping.png); background-repeat: no-repeat; background-position-y: center" +
                    "; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-assettype" +
                    "\">Asset Type</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.AWSRegion))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/aws16.png); background-repeat: no-repeat; background-position-y: center; p" +
                    "adding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-awsregion\">AWS" +
                    " Region</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.Azure))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/azure16.png); background-repeat: no-repeat; background-position-y: center;" +
                    " padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-azure\">Azure" +
                    "</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.ChromeOS))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/ChromeOs16.png); background-repeat: no-repeat; background-position-y: cent" +
                    "er; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-chromeos" +
                    "\">Chrome OS</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.IntuneV2))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/intune16.png); background-repeat: no-repeat; background-position-y: cente" +
                    "r; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-intunev2\"" +
                    ">Intune</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.IPRange))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/network.gif); background-repeat: no-repeat; background-position-y: center" +
                    "; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-iprange\">I" +
                    "P Range</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.Office365V2))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/office365_16.png); background-repeat: no-repeat; background-position-y: c" +
                    "enter; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-office" +
                    "365v2\">");
            // The label is a constant passed through HtmlEncode; it has no characters that need
            // escaping, so it is written unchanged. The option's value is
            // ScanningTarget.Office365V2, whose detail rows below carry the office365v2info class.
            __w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft 365"));
            __w.Write("</option>\r\n                        ");
 // The AzureAd option is written only when FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled
 // is true; when it is false, the dropdown simply lacks that entry. The rows tagged azureadinfo
 // further down are written unconditionally, so they exist in the page whether or not the option
 // can be chosen.
 if (FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled) { 
            __w.Write("\r\n                            <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.AzureAd))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/azureAd16.png); background-repeat: no-repeat; background-position-y: cent" +
                    "er; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-azuread\"" +
                    ">Microsoft Entra ID (Azure Active Directory)</option>\r\n                        ");
 } 
            __w.Write("\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.Report))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/report.png); background-repeat: no-repeat; background-position-y: center;" +
                    " padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-report\">Repo" +
                    "rt</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.SCCM))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/sccm16.png); background-repeat: no-repeat; background-position-y: center;" +
                    " padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-sccm\">SCCM<" +
                    "/option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.AirWatch))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/VMwareWorkspaceOneUEM16.png); background-repeat: no-repeat; background-pos" +
                    "ition-y: center; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-tar" +
                    "get-airwatch\">VMware Workspace One UEM (AirWatch)</option>\r\n                     " +
                    "   <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.WindowsComputer))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/cok.png); background-repeat: no-repeat; background-position-y: center; pad" +
                    "ding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-windowscompute" +
                    "r\">Windows Computer</option>\r\n                        <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.WindowsComputerEventLog))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/event.png); background-repeat: no-repeat; background-position-y: center; " +
                    "padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-windowscompu" +
                    "tereventlog\">Windows Computer (Eventlog only)</option>\r\n                        <" +
                    "option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(((int)(ScanningTarget.Workgroup))));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            // The help icon after the select keeps its balloon text in its rel attribute, as every
            // infoImageBalloon icon in this form does. This one also carries the ActiveScanning
            // class, the same class as the spacer row below it, and its text describes periodic
            // polling of domain controllers for newly logged-on computers.
            __w.Write("images/workgroup.png); background-repeat: no-repeat; background-position-y: cente" +
                    "r; padding-left: 20px; margin-left: 5px;\" data-cy=\"select-scanning-target-workgroup\"" +
                    ">Workgroup (Deprecated)</option>\r\n                    </select>\r\n               " +
                    "     &nbsp;<img align=\"absbottom\" class=\"ActiveScanning infoImageBalloon balloonoufil" +
                    "ter\" style=\"cursor: help; margin-bottom: 6px;margin-top:5px;\" src=\"/images/unknown16" +
                    ".png\" width=\"12\" height=\"12\" rel=\"LRalvorix will contact your domain controllers" +
                    " every X number of minutes for a list of newly logged on computers and scan those c" +
                    "omputers if they haven\'t been scanned in the last X number of hours/days. <br/>Previ" +
                    "ously scanned computers that do not report to a domain controller again will also " +
                    "be rescanned every X number of hours/days.<br/><br/>This scanning type will not scan" +
                    " Active Directory users or groups.\">\r\n                </td>\r\n            </tr>\r\n" +
                    "            <tr><td> &nbsp;</td><td></td></tr>\r\n            \r\n                <!" +
                    "-- LAN-1897 -->\r\n                <tr class=\"office365error\">\r\n                    " +
                    "<td colspan=\"2\">\r\n                        <img src=\"");
            // The office365error row is written on every render with a fixed message about the
            // 64-bit requirement. The C# here does not check the operating system, so whether the
            // row shows depends only on styling of its class.
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            __w.Write("images/Error32.png\" alt=\"error\"/>\r\n                        <span>Office 365" +
                    " scanning only works when your scanning server is installed on a 64-bit operating " +
                    "system.</span>\r\n                    </td>\r\n                </tr>\r\n\r\n               " +
                    " <tr class=\"ActiveScanning\"><td> &nbsp;</td><td></td></tr>\r\n                <tr cl" +
                    "ass=\"DomainAS\">\r\n                    <td><label>Domain DNS name: </label></td>\r\n   " +
                    "                 <td>");
            // Index 0 is the Domain DNS name field, in a row classed DomainAS. The same class
            // marks the check-interval and rescan-time rows further down, so these rows belong to
            // one target kind.
            parameterContainer.Controls[0]. RenderControl(__w);
            __w.Write("</td>\r\n                </tr>\r\n                <tr class=\"AdsiPath\">\r\n               " +
                    "     <td><label >Adsi Path: </label></td>\r\n                    <td>");
            // Index 1 is the ADSI path field. Its balloon shows a distinguished-name example built
            // from OU and dc parts.
            parameterContainer.Controls[1]. RenderControl(__w);
            __w.Write("&nbsp;&nbsp;<img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" " +
                    "src=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"<<strong>Example:</strong> O" +
                    "U=my organisational unit,dc=domain,dc=local\"><br class=\"clear\" /></td>\r\n           " +
                    "     </tr>\r\n                <tr class=\"DomainNetbios\">\r\n                    <td" +
                    "><label>Domain (Netbios): </label></td>\r\n                    <td>");
            // Index 2 fills the Domain (Netbios) row, and index 3 below it fills the Workgroup
            // row. Like every index in this method, these depend only on the position of the child
            // in parameterContainer.Controls.
            parameterContainer.Controls[2]. RenderControl(__w);
            __w.Write("</td>\r\n                </tr>\r\n                <tr class=\"Workgroup\">\r\n               " +
                    "     <td><label >Workgroup: </label></td>\r\n                    <td>");
            parameterContainer.Controls[3]. RenderControl(__w);
            __w.Write("</td>\r\n                </tr>\r\n               <tr class=\"assetGroup\">\r\n             " +
                    "       <td><label>Asset Group: &nbsp;&nbsp;<img align=\"absmiddle\" class=\"infoImageBallo" +
                    "on\" style=\"cursor: help;\" src=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"PP" +
                    "lease keep in mind that only assets that <br/>are already in the group will be sca" +
                    "nned \"></label></td>\r\n                    <td>\r\n                        <selec" +
                    "t id=\"assetGroupSelect\" name=\"assetGroupSelect\" style=\"width: 250px;\">\r\n            " +
                    "                ");
 // Writes one option per row of assetGroups, using AssetGroupID as the posted value and AssetGroup
 // as the label. assetGroups must be a filled DataTable before render. A null table throws
 // NullReferenceException, an empty one leaves the select with no options, and a row missing
 // either column throws ArgumentException from the DataRow indexer. A DBNull cell is written as an
 // empty string.
 foreach (DataRow row in assetGroups.Rows) { 
            __w.Write("\r\n                                   <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetGroupID"]));
            __w.Write("\">");
            // HtmlEncode turns quotes, ampersands and angle brackets into entities. A group named
            // Sales & "Ops" is written as Sales &amp; &quot;Ops&quot;, so it cannot close the
            // value attribute or open a tag early, and the browser shows the original text.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetGroup"]));
            __w.Write("</option>\r\n                               ");
 } 
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </t" +
                    "r>\r\n                <tr class=\"assetType\">\r\n                    <td><label>Asset Ty" +
                    "pe: &nbsp;&nbsp;<img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" s" +
                    "rc=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"PPlease keep in mind that asse" +
                    "ts will only be scanned if they have this type at the moment this scan is started" +
                    "\"></label></td>\r\n                    <td><select id=\"assetType\" name=\"assetType\" sty" +
                    "le=\"width: 250px;\">\r\n                        ");
 // Asset types follow the same rules as the asset groups above: AssetTypes must be non-null and
 // hold the AssetType, Icon and AssetTypename columns. The posted value is the AssetType column
 // and the label is AssetTypename.
 foreach (DataRow row in AssetTypes.Rows) { 
            __w.Write("\r\n                               <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetType"]));
            __w.Write("\" style=\"background-image: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            // The option icon is found at PathPrefix() plus images/ plus the Icon column. With an
            // empty prefix and an Icon of computer.png, the style reads url(images/computer.png),
            // so the column must hold a file name relative to the images folder.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Icon"]));
            __w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20" +
                    "px; margin-left: 5px;\">");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetTypename"]));
            __w.Write("</option>\r\n                        ");
 } 
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </t" +
                    "r>\r\n                <tr class=\"assetReport\">\r\n                    <td><label>Report" +
                    ": &nbsp;&nbsp;<img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"" +
                    "/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"PPlease keep in mind that assets " +
                    "will only be <br/>scanned if they are already in this report\"></label></td>\r\n        " +
                    "            <td>\r\n                        <select id=\"report\" name=\"report\" styl" +
                    "e=\"width: 250px;\">\r\n                            ");
 // Reports supply the third dropdown. The option value is the Reportquery column rather than an
 // identifier, so whatever text that column holds is what the report select posts; the label is
 // ReportName.
 foreach (DataRow row in Reports.Rows) { 
            __w.Write("\r\n                                   <option value=\"");
            // Report query text can contain quotes and angle brackets. Encoding writes them as
            // entities, so the whole query stays one attribute value, and the browser decodes it
            // back to the original text when the form is posted.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Reportquery"]));
            __w.Write("\">");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["ReportName"]));
            __w.Write("</option>\r\n                            ");
 } 
            // The AWS credential block offers two radios that share the name awsCredentials:
            // existingAwsCredential, which is checked in the markup, and newAwsCredential further
            // down. Because the existing choice starts checked, the name, access key and secret
            // key inputs for a new credential are written with the disabled attribute. Disabled
            // inputs are left out of a form post until they are enabled.
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </t" +
                    "r>\r\n                 <tr class=\"awsinfo\">\r\n                     <td style=\"vertical" +
                    "-align:top;\">\r\n                         <label>Credential:</label>\r\n             " +
                    "        </td>\r\n                </tr> \r\n                <tr class=\"awsinfo awscrede" +
                    "ntials\">\r\n                    <td style=\"vertical-align:top;\">\n                " +
                    "        <table>\n                            <tr>\n                                <td" +
                    "><input type=\"radio\" id=\"existingAwsCredential\" name=\"awsCredentials\" value=\"existin" +
                    "gAwsCredential\" style=\"margin-left: 15px;\" checked=\"checked\"/></td>\n                  " +
                    "              <td><label for=\"existingAwsCredential\" style=\"margin-top: 3px;\">Choose" +
                    " existing:</label></td>\r\n                            </tr>\r\n                  " +
                    "      </table>\r\n                    </td>\r\n                    <td>\r\n            " +
                    "            <select id=\"awsCredential\" name=\"awsCredential\" style=\"width: 250px;\">" +
                    "\r\n                                ");
   // Writes one option per AwsCredentials entry. CredId is the value and also forms the data-cy
   // value, so an id of 7 gives data-cy="select-7"; CredName is the label. An empty collection
   // leaves this select with no options.
   foreach (Credential AwsCredential in AwsCredentials) { 
            __w.Write("\r\n                                       <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(AwsCredential.CredId));
            __w.Write("\"  data-cy=\"select-");
            __w.Write(System.Web.HttpUtility.HtmlEncode(AwsCredential.CredId));
            __w.Write("\">");
            __w.Write(System.Web.HttpUtility.HtmlEncode(AwsCredential.CredName));
            __w.Write("</option>\r\n                                ");
 } 
            // In the new-credential rows, the name input is capped at 100 characters and carries
            // the nospecialsigns class. The access key is a plain text input and the secret key a
            // password input, and both turn autocomplete off.
            __w.Write("\r\n                            </select>\r\r" +
                    "\n                    </td>                    \r\n                </tr> \r\n       " +
                    "         <tr class=\"awsinfo awscredentials\">\r\n                    <td style=\"verti" +
                    "cal-align:top;\" colspan=\"2\">\n                        <table>\n                    " +
                    "        <tr>\n                                <td><input type=\"radio\" id=\"newAwsCre" +
                    "dential\" name=\"awsCredentials\" value=\"newAwsCredential\" style=\"margin-left: 15px;\"/>" +
                    "</td>\n                                <td><label for=\"newAwsCredential\" style=\"mar" +
                    "gin-top: 3px;\">Create a new AWS credential</label></td>\r\n                           " +
                    " </tr>\r\n                        </table>\r\n                    </td>                  " +
                    "  \r\n                </tr>\r\n                <tr class=\"awsinfo awscredentials\">   " +
                    "                 \r\n                </tr>\r\n                <tr class=\"awsinfo\">\r\n  " +
                    "                  <td> &nbsp;</td>\r\r" +
                    "\n                    <td></td>\r\r" +
                    "\n                </tr>                \r\n                <tr class=\"awsinfo\">\r\n     " +
                    "               <td>\r\n                        <label for=\"awscredname\" style=\"margi" +
                    "n-left: 15px;\">Name:</label>\r\n                    </td>\r\n                    <td>\r" +
                    "\n                        <input type=\"text\" id=\"awscredname\" name=\"awscredname\" sty" +
                    "le=\"width: 250px;\" maxlength=\"100\" disabled class=\"nospecialsigns\"/>\r\n               " +
                    "     </td>\r\n                </tr>\r\n                <tr class=\"awsinfo\">\r\n          " +
                    "          <td>\r\n                        <label for=\"accesskey\" style=\"margin-left" +
                    ": 15px;\">Access Key:</label>                       \r\n                    </td>\r\n     " +
                    "               <td>\r" +
                    "\n                        <input type=\"text\" id=\"accesskey\" name=\"accesskey\" autoco" +
                    "mplete=\"off\" style=\"width: 250px\" disabled class=\"usernamecheck\"/>\r\n               " +
                    "     </td>\r\n                </tr>\r\n                <tr class=\"awsinfo\">\r\n         " +
                    "           <td>\r\n                        <label for=\"secretkey\" style=\"margin-left" +
                    ": 15px;\">Secret Key:</label>                        \r\n                    </td>\r\n     " +
                    "               <td>\r\n                        <input type=\"password\" id=\"secretkey" +
                    "\" name=\"secretkey\" autocomplete=\"off\" style=\"width: 250px\" disabled/>\r\n            " +
                    "        </td>\r\n                </tr>\r\n                <tr class=\"awsinfo\"><td> &nb" +
                    "sp;</td><td></td></tr>\r\n                <tr class=\"awsregions\">\r\n                  " +
                    "  <td valign=\"top\">AWS Region:</td>\r\n                    <td valign=\"top\">\r\n       " +
                    "                 <table>\r\n                            ");
 // When AwsRegions is empty, the table gets a single row saying all regions have been added, and
 // the loop below writes nothing. When it has entries, the message is skipped. AwsRegions must not
 // be null, since Count is read first.
 if (AwsRegions.Count == 0) { 
            __w.Write("\r\n                                <tr><td>All AWS regions have been added.</td></" +
                    "tr>\r\n                            ");

                                                   } 
 // Each region becomes a checkbox plus a label whose for attribute equals the checkbox id,
 // awsregionchk followed by RegionId, so clicking the icon or the name toggles the box. RegionId
 // must be unique within the list, or two checkboxes would share one id and the second label would
 // toggle the first box.
 foreach (AwsRegion awsRegion in AwsRegions) { 
            __w.Write("\r\n                            <tr>\r\n                                <td>\r" +
                    "\n                                    <input type=\"checkbox\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(awsRegion.RegionId));
            __w.Write("\" class=\"awsregionchk\" id=\"awsregionchk");
            __w.Write(System.Web.HttpUtility.HtmlEncode(awsRegion.RegionId));
            __w.Write("\"/>\r\n                                </td>\r\n                                <td>\r" +
                    "\n                                    <label for=\"awsregionchk");
            __w.Write(System.Web.HttpUtility.HtmlEncode(awsRegion.RegionId));
            __w.Write("\">\r\n                                        <img width=\"16\" height=16 align=abs" +
                    "bottom src=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(awsRegion.Icon));
            __w.Write("\">&nbsp;\r\n                                        ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(awsRegion.Name));
            __w.Write("\r\n                                    </label>\r\n                                </" +
                    "td>\r\n                            </tr>\r\n                        ");
 } 
            // The region checkboxes have no name attribute, so a form post leaves them out; the
            // only posted field for regions is this hidden awsregions input, written with an empty
            // value. After it comes one shared set of Credential, Name, Username and Password rows
            // for the office365info, intuneinfo, chromeosinfo, vmwareworkspaceoneueminfo and
            // sccminfo classes. The password and show-password rows omit chromeosinfo, so that
            // group gets only name and username.
            __w.Write("\r\n                    </table>\r\n                    <input type=\"hidden\" value=\"" +
                    "\" id=\"awsregions\" name=\"awsregions\"/>\r" +
                    "\n                </td>\r\n            </tr>\r\n            <tr class=\"office365info in" +
                    "tuneinfo chromeosinfo vmwareworkspaceoneueminfo sccminfo\">\r\n                <td><la" +
                    "bel>Credential:</label></td>\r\n            </tr>\r\n            <tr class=\"office365" +
                    "info intuneinfo chromeosinfo vmwareworkspaceoneueminfo sccminfo\">\r\n                " +
                    "<td>\r\n                    <label for=\"credname\" style=\"margin-left: 15px;\">Name:</lab" +
                    "el>\r\n                </td>\r\n                <td>\r" +
                    "\n                    <input type=\"text\" id=\"credname\" name=\"credname\" style=\"width: " +
                    "250px;\" class=\"required\" maxlength=\"100\"/>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr class=\"office365info intuneinfo chromeosinfo vmwareworkspaceoneuemi" +
                    "nfo sccminfo\">\r\n                <td>\r\n                    <label for=\"username\" s" +
                    "tyle=\"margin-left: 15px;\">Username:</label>\r\n                </td>\r\n                <" +
                    "td>\r" +
                    "\n                    <input type=\"text\" id=\"username\" name=\"username\" style=\"width:" +
                    " 250px;\" class=\"required\"/>\r\n                </td>\r\n            </tr>\r\n            <tr" +
                    " class=\"office365info intuneinfo vmwareworkspaceoneueminfo sccminfo\">\r\n           " +
                    "     <td>\r\n                    <label for=\"password\" style=\"margin-left: 15px;\">Pa" +
                    "ssword:</label>\r\n                </td>\r\n                <td>\r\n                   " +
                    " <input type=\"password\" id=\"password\" name=\"password\" style=\"width: 250px;\" class=" +
                    "\"required\" autocomplete=\"off\"/>\r\n                </td>\r\n            </tr>\r\n        " +
                    "    <tr class=\"office365info intuneinfo vmwareworkspaceoneueminfo sccminfo\">\r\n    " +
                    "            <td></td>\r\n                <td>\r\n                    <input type=\"che" +
                    "ckbox\" class=\"togglepassword\" id=\"togglepassword\"/>\r\n                    <label for" +
                    "=\"togglepassword\">Show password</label>\r\n                </td>\r\n            </tr>\r" +
                    "\n            <tr class=\"Target azureSubscription office365v2info intunev2info azure" +
                    "adinfo\">\r\n                <td class=\"Target\"><label>Target: </label></td>\r\n        " +
                    "        <td class=\"office365v2info intunev2info azureadinfo\" ><label>Target name: <" +
                    "/label></td>\r\n                <td class=\"azureSubscription\"><label>Subscription ID" +
                    ": </label></td>\r\n                <td>");
            // Index 4 is one input shared by three label cells in the same row: Target, Target
            // name for the office365v2info, intunev2info and azureadinfo classes, and Subscription
            // ID for azureSubscription. Which label a user sees depends only on which classes are
            // displayed, not on any check in this method.
            parameterContainer.Controls[4]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"office365v2info intunev2info azureadin" +
                    "fo\">\r\n                <td>&nbsp;</td>\r\n                <td></td>\r\n            </tr>\r" +
                    "\n            <tr class=\"office365v2info intunev2info azureadinfo\">\r\n               " +
                    " <td>\r\n                    <label>Credential: </label>\r\n                </td>\r\n      " +
                    "      </tr>\r\n                \r\n            ");
 // The existing-credential radio and its select are written only when
 // MicrosoftCloudServiceCredentials has at least one entry. With none, the whole row is omitted
 // and the form offers only a new credential. The collection must not be null.
 if (MicrosoftCloudServiceCredentials.Count > 0) { 
            __w.Write("\r\n                <tr class=\"office365v2info intunev2info azureadinfo\">\n        " +
                    "            <td style=\"vertical-align:top;\">\n                        <table>\n    " +
                    "                        <tr>\n                                <td><input type=\"r" +
                    "adio\" id=\"existingMicrosoftCloudServiceCredential\" name=\"microsoftCloudServiceCreden" +
                    "tials\"style=\"margin-left: 15px;\" checked=\"checked\"/></td>\n                        " +
                    "        <td><label for=\"existingMicrosoftCloudServiceCredential\" style=\"margin-top: " +
                    "3px;\">Choose existing:</label></td>\r\n                            </tr>\r\n             " +
                    "           </table>\r\n                    </td>\r\n                    <td>\r\n       " +
                    "                 <select id=\"microsoftcloudservicecredentialselect\" data-cy=\"select-" +
                    "existing-mcs-credential\" name=\"microsoftcloudservicecredentialselect\" style=\"width: " +
                    "250px;\">\r\n                            ");
  // Options carry CredId as the value, but data-cy is built from CredName, unlike the AWS list,
  // which uses CredId. Two credentials with the same name therefore produce the same data-cy
  // value.
  foreach (Credential MicrosoftCloudServiceCredential in MicrosoftCloudServiceCredentials) { 
            __w.Write("\n                                <option value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(MicrosoftCloudServiceCredential.CredId));
            __w.Write("\" data-cy=\"select-credential-");
            __w.Write(System.Web.HttpUtility.HtmlEncode(MicrosoftCloudServiceCredential.CredName));
            __w.Write("\">");
            __w.Write(System.Web.HttpUtility.HtmlEncode(MicrosoftCloudServiceCredential.CredName));
            __w.Write("</option>\n                            ");
 } 
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n            ");
 } 
            __w.Write(" \r\n            <tr class=\"office365v2info intunev2info azureadinfo\">\n           " +
                    "     <td style=\"vertical-align:top;\" colspan=\"2\">\n                    ");
 // The same Count test decides the new-credential control. With credentials present, a second
 // radio in the microsoftCloudServiceCredentials group lets the user switch away from the checked
 // existing one; with none, a plain label takes its place. Both branches give their element the id
 // newMicrosoftCloudServiceCredential, so exactly one element has that id either way. The
 // collection is read twice here, so it must not change during render.
 if (MicrosoftCloudServiceCredentials.Count > 0) { 
            __w.Write("\n                        <table>\n                            <tr>\n              " +
                    "                  <td><input type=\"radio\" id=\"newMicrosoftCloudServiceCredential\" " +
                    "name=\"microsoftCloudServiceCredentials\"style=\"margin-left: 15px;\" data-cy=\"chk-newMic" +
                    "rosoftCloudServiceCredential\"/></td>\n                                <td><label f" +
                    "or=\"newMicrosoftCloudServiceCredential\" style=\"margin-top: 3px;\">Create a new Microso" +
                    "ft Cloud Service credential</label></td>\r\n                            </tr>\r\n        " +
                    "                </table>\n                    ");
 } else { 
            __w.Write("\n                        <label style=\"margin-left: 25px\" id=\"newMicrosoftCloud" +
                    "ServiceCredential\">\n                            Create a new Microsoft Cloud Service" +
                    " credential\r\n                        </label>\n                    ");
 } 
            __w.Write("\r\n                </td>  \r\n            </tr>\r\n            <tr class=\"office365v2" +
                    "info intunev2info azureadinfo\">\r\n                <td>\r\n                    <label s" +
                    "tyle=\"margin-left: 25px\">\r\n                        Credential name:\r\n               " +
                    "     </label>\r\n                </td>\r\n                <td>");
            // Indexes 5, 6 and 7 hold the credential name, the application (client) ID and the
            // directory (tenant) ID of a new Microsoft cloud credential, in that order.
            parameterContainer.Controls[5]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"office365v2info intunev2info azureadin" +
                    "fo\">\r\n                <td>\r\n                    <label style=\"margin-left: 25px\">" +
                    "\r\n                        Application (client) ID:\r\n                    </label>\r" +
                    "\n                </td>\r\n                <td>");
            parameterContainer.Controls[6]. RenderControl(__w);
            __w.Write("</td>\r\n                <td></td>\r\n            </tr>\r\n            <tr class=\"office36" +
                    "5v2info intunev2info azureadinfo\">\r\n                <td>\r\n                    <l" +
                    "abel style=\"margin-left: 25px\">\r\n                        Directory (tenant) ID:\r" +
                    "\n                    </label>\r\n                </td>\r\n                <td>");
            parameterContainer.Controls[7]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"office365v2info intunev2info azureadin" +
                    "fo\">\r\n                <td>\r\n                    <label style=\"margin-left: 25px\">Aut" +
                    "hentication type: </label>\r\n                </td>\r\n                <td>\r\n          " +
                    "          <select id=\"microsoftcloudserviceauthenticationselect\" data-cy=\"dropdown-auth" +
                    "entication-type\" name=\"microsoftcloudserviceauthenticationselect\" style=\"width: 250px" +
                    ";\" >\r\n                        ");

                            // Enum.GetValues returns every member of AuthenticationType, sorted by
                            // underlying value, so the dropdown lists the members in numeric order
                            // and the browser preselects the first. Adding a member to the enum
                            // adds an option here without any change to this method.
                            var authenticationTypes = ((AuthenticationType[])(Enum.GetValues(typeof(AuthenticationType)))).ToList();
                            foreach (AuthenticationType type in authenticationTypes)
                            { 
            __w.Write("                                \r\n                                <option value=\"");
            // The posted value is the member's integer. The data-cy value comes from
            // ScanningServerActions.GetDataCyValue and the visible text from the GetDescription
            // extension, so the selector and the label are two separate lookups on the same
            // member.
            __w.Write(System.Web.HttpUtility.HtmlEncode(( (int)type )));
            __w.Write("\" data-cy=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(ScanningServerActions.GetDataCyValue(type)));
            __w.Write("\">");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type.GetDescription()));
            __w.Write("</option>\r\n                            ");
 } 
            // The client secret and the certificate thumbprint get one row each. The thumbprint
            // row starts with the display-none class and the secret row does not, so the page
            // first shows the secret row. Both inputs are password fields with autocomplete off
            // and share the microsoftCloudServiceCredRequiredField class, so any rule keyed on
            // that class treats them alike. The Intune application ID and the JSON key textarea
            // follow, each in its own class.
            __w.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n      " +
                    "      <tr class=\"office365v2info intunev2info azureadinfo\" id=\"microsoftcloudser" +
                    "viceclientsecretrow\">\r\n                <td style=\"position: absolute\">\r\n               " +
                    "     <label for=\"microsoftcloudserviceclientsecret\" style=\"margin-left: 25px;\">Client " +
                    "secret:\r\n                    </label>\r\n                </td>\r\n                <td>\r" +
                    "\n                    <input type=\"password\" id=\"microsoftcloudserviceclientsecret\" dat" +
                    "a-cy=\"input-cred-password\" name=\"microsoftcloudserviceclientsecret\" class=\"microsoftCloud" +
                    "ServiceCredRequiredField\" style=\"width: 250px; float: none\" autocomplete=\"off\"/>\r\n      " +
                    "              <div style=\"float: inherit\">\r\n                        <input type=\"" +
                    "checkbox\" class=\"showsecret\" id=\"showsecret\"/>\r\n                        <label for=\"" +
                    "showsecret\" style=\"display: block\">Show secret</label>\r\n                    </div>\r\n     " +
                    "           </td>\r\n            </tr>\r\n            <tr class=\"office365v2info intunev2" +
                    "info azureadinfo display-none\" id=\"microsoftcloudservicecertificatethumbprintrow\">\r\n  " +
                    "              <td style=\"position: absolute\">\r\n                    <label for=\"mic" +
                    "rosoftcloudservicecertificatethumbprint\" style=\"margin-left: 22px;\">Certificate thumbpr" +
                    "int:</label>\r\n                </td>\r\n                <td>\r\n                    <input" +
                    " type=\"password\" id=\"microsoftcloudservicecertificatethumbprint\" data-cy=\"input-cred-cert" +
                    "ificate-thumbprint\" name=\"microsoftcloudservicecertificatethumbprint\" class=\"microsoftCloud" +
                    "ServiceCredRequiredField\" style=\"width: 250px; float: none\" autocomplete=\"off\"/>\r\n      " +
                    "              <div style=\"float: inherit\">\r\n                        <input type=\"" +
                    "checkbox\" class=\"showcertificatethumbprint\" id=\"showcertificatethumbprint\"/>\r\n           " +
                    "             <label for=\"showcertificatethumbprint\" style=\"display: block\">Show t" +
                    "humbprint</label>\r\n                    </div>\r\n                </td>\r\n            <" +
                    "/tr>\r\n            <tr class=\"intuneinfo\">\r\n                <td>\r\n                   " +
                    " <label for=\"applicationId\">Application ID:</label>\r\n                </td>\r\n        " +
                    "        <td>\r\n                    <input type=\"text\" id=\"applicationId\" name=\"applica" +
                    "tionId\" style=\"width: 250px;\" class=\"microsoftCloudServiceCredRequiredField\"/>\r\n          " +
                    "      </td>\r\n            </tr>\r\n            <tr class=\"chromeosinfo\">\r\n            " +
                    "    <td style=\"vertical-align: top\">\r\n                     <label for=\"jsonkey\" s" +
                    "tyle=\"margin-left: 15px;\">JSON Key:</label>\r\n                </td>\r\n                <td" +
                    ">\r" +
                    "\n                    <textarea name=\"jsonKey\" id=\"jsonKey\" class=\"required json\" rows=" +
                    "\"13\" style=\"width: 250px\"> </textarea>\r\n                    <img class=\"jsonKeyInfoIc" +
                    "on\" width=\"16\" height=\"16\" title=\"\" src=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            // The server URL input has the url and required classes and a placeholder hint, which
            // is not submitted. The API key textarea, like the JSON key textarea above, has one
            // space between its tags, so its initial value is a single space rather than empty.
            __w.Write("images/unknown16.png\" style=\"cursor: help; vertical-align: top;\" alt=\"\">\r\n                " +
                    "</td>\r\n            </tr>\r\n            <tr class=\"vmwareworkspaceoneueminfo\">\r\n       " +
                    "         <td><label for=\"apiurlvalue\" style=\"margin-left: 15px;\">Server URL:</label><" +
                    "/td>\r\n                <td><input type=\"text\" name=\"apiurl\" id=\"apiurl\" class=\"url require" +
                    "d\" autocomplete=\"off\" placeholder=\"https://\" style=\"width: 250px;\"/></td>\r\n            <" +
                    "/tr>\r\n            <tr class=\"vmwareworkspaceoneueminfo\">\r\n                <td style=\"vert" +
                    "ical-align: top;\"><label for=\"apiurlvalue\" style=\"margin-left: 15px;\">API Key:</label></t" +
                    "d>\r\n                <td><textarea name=\"apikey\" id=\"apikey\" class=\"required\" rows=\"13\" sty" +
                    "le=\"width: 250px\"> </textarea></td>\r\n            </tr>\r\n            <tr class=\"sccm sccm" +
                    "info\">\r\n                <td><label style=\"margin-left: 15px;\" >SCCM Server: </label></" +
                    "td>\r\n                <td>");
            // Index 8 is the server field in the sccm rows. Its balloon lists the accepted forms:
            // a fully qualified domain name, a computer name or an IP address.
            parameterContainer.Controls[8]. RenderControl(__w);
            // The next row holds an empty div with id scanTime, absolutely positioned 15px above
            // its cell; nothing in this method fills it.
            __w.Write("&nbsp;&nbsp;<img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" sr" +
                    "c=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"<FQDN, Computer Name or IP a" +
                    "ddress\"><br class=\"clear\" /></td>\r\n            </tr>\r\n            <tr style=\"position:" +
                    "relative;\"><td>&nbsp;</td><td><div style=\"position: absolute; left:23px;margin-bottom" +
                    ":10px; margin-top: -15px;\" id=\"scanTime\"></div></td></tr>\r\n            <tr class=\"IPAdd" +
                    "ress\">\r\n                <td><label>IP Start: </label></td>\r\n                <td>");
            // The IPAddress rows use index 9 for the start address and index 10 for the end
            // address, so the range is whatever those two controls hold when the form is posted.
            parameterContainer.Controls[9]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>    \r\n            <tr class=\"IPAddress\">\r\n               " +
                    " <td><label>IP End: </label></td>\r\n                <td>");
            parameterContainer.Controls[10]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td><l" +
                    "abel>Ping Time-out: </label></td>\r\n                <td>");
            // Index 11 is the ping time-out, labelled in seconds, followed by a blank spacer row.
            parameterContainer.Controls[11]. RenderControl(__w);
            __w.Write("<label style=\"padding: 3px;\"> seconds</label></td>\r\n            </tr>\r\n            <t" +
                    "r class=\"IPAddress\"><td>&nbsp;</td><td>&nbsp;</td></tr>\r\n            <tr class=\"IPAddr" +
                    "ess\">\r\n                <td>&nbsp;</td>\r\n                <td>");
            // Indexes 12 to 16 each sit alone in an unlabelled row, in index order. Only the index
            // ties a control to its row, so reordering these children would silently swap which
            // control appears where.
            parameterContainer.Controls[12]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td width=" +
                    "\"90\">&nbsp;</td>\r\n                <td>");
            parameterContainer.Controls[13]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td w" +
                    "idth=\"90\">&nbsp;</td>\r\n                <td>");
            parameterContainer.Controls[14]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td w" +
                    "idth=\"90\">&nbsp;</td>\r\n                <td>");
            parameterContainer.Controls[15]. RenderControl(__w);
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"IPAddress\">\r\n                <td w" +
                    "idth=\"90\">&nbsp;</td>\r\n                <td>");
            parameterContainer.Controls[16]. RenderControl(__w);
            // The DomainAS spinners are written with fixed defaults: a check interval of 15
            // minutes, allowed from 15 to 240; a minimum time between scans of 20 hours and 0
            // days; and a maximum of 0 hours and 2 days. As totals, the defaults give a 20-hour
            // minimum and a 48-hour maximum. The hour spinners are bounded 0 to 24, the day
            // spinners have no max, and each group has an empty strong element for error text.
            __w.Write("</td>\r\n            </tr>\r\n            <tr class=\"Description\">\r\n                <t" +
                    "d style=\"vertical-align: top\">Target description:</td>\r\n                <td><textarea" +
                    " id=\"description\" name=\"Description\" style=\"width: 250px;height: 100px;\" class=\"nospe" +
                    "cialsigns\" maxlength=\"1000\" data-testid=\"text-target-description\"></textarea></td>\r\n  " +
                    "          </tr>\r\n\r\n            <tr><td>&nbsp;</td><td>&nbsp;</td></tr>\r" +
                    "\n                <tr class=\"DomainAS\">\r\n                    <td colspan=\"2\">\r" +
                    "\n                        <table>\r" +
                    "\n                            <tr>\r\n                                <td styl" +
                    "e=\"vertical-align: top\"><label style=\"width: 225px;\">Check Interval:</label></td>\r" +
                    "\n                                <td>\r\n                                    <i" +
                    "nput id=\"intervalRescanSpn\" name=\"intervalRescanSpn\" class=\"spinner\" min=\"15\" max" +
                    "=\"240\" value=\"15\" style=\"height: 15px;\" /><label style=\"margin-top: 3px;\">&nbsp;Mi" +
                    "n(s)</label><strong id=\"domainAsIntervalError\" style=\"color: red; margin-left: 10px" +
                    "\"></strong>\r\n                                </td>\r\n                            <" +
                    "/tr>\r\n                        </table>\r\n                    </td>\r\n                " +
                    "</tr>\r\n                <tr class=\"DomainAS\">\r\n                    <td colspan=\"2\">" +
                    "\r\n                        <table>\r\n                            <tr>\r\n           " +
                    "                     <td>\r\n                                    <label sty" +
                    "le=\"width: 225px;\"><strong>Min.</strong> Time Between Scan (per Asset)</label>\r\n        " +
                    "                        </td>\r\n                                <td>\r\n               " +
                    "                     <input id=\"minHourRescanSpn\" name=\"minHourRescanSpn\" class=\"spinne" +
                    "r\" min=\"0\" max=\"24\" value=\"20\" style=\"height: 15px;\" /><label style=\"margin-right: 1" +
                    "0px; margin-top: 3px;\">&nbsp;Hour(s)</label><input id=\"minDayRescanSpn\" name=\"minDayRes" +
                    "canSpn\" class=\"spinner\" min=\"0\" value=\"0\" style=\"height: 15px;\" /><label style=\"margi" +
                    "n-top: 3px;\">&nbsp;Day(s)</label><strong id=\"minRescanError\" style=\"color: red; margi" +
                    "n-left: 10px\"></strong>\r\n                 " +
                    "               </td>\r\n                            </tr>\r\n                        </table>\r" +
                    "\n                    </td>\r\n                </tr>\r\n                <tr class=\"Doma" +
                    "inAS\">\r\n                    <td colspan=\"2\">\r\n                        <table>\r" +
                    "\n                            <tr>\r\n                                <td>\r\n        " +
                    "                            <label style=\"width: 225px;\"><strong>Max.</strong> Time" +
                    " Between Scan (per Asset)</label>\r\n                                </td>\r\n          " +
                    "                      <td>\r\n                                    <input id=\"maxHourRe" +
                    "scanSpn\" name=\"maxHourRescanSpn\" class=\"spinner\" min=\"0\" max=\"24\" value=\"0\" style=\"" +
                    "height: 15px;\" /><label style=\"margin-right: 10px; margin-top: 3px;\">&nbsp;Hour(s)</la" +
                    "bel><input id=\"maxDayRescanSpn\" name=\"maxDayRescanSpn\" class=\"spinner\" min=\"0\" value=" +
                    "\"2\" style=\"height: 15px;\" /><label style=\"margin-top: 3px;\">&nbsp;Day(s)</label><str" +
                    "ong id=\"maxRescanError\" style=\"color: red; margin-left: 10px\"></strong>\r\n               " +
                    "                 </td>\r\n                            </tr>\r\n                        </table>\r\n      " +
                    "              </td>\r\n                </tr>\r\n                <tr><td>&nbsp;</td><t" +
                    "d>&nbsp;</td></tr>\r\n\r\n                <tr class=\"IPAddress\"><td>&nbsp;</td><td>&nbsp;</" +
                    "td></tr>\r\n                <tr class=\"IPAddress\">\r\n                    <td><label sty" +
                    "le=\"width:90px;\">SSH port: </label></td>\r\n                    <td>");
            // Index 17 is the SSH port and index 18 the SIP port, both in IPAddress rows.
            parameterContainer.Controls[17]. RenderControl(__w);
            __w.Write("</td>\r\n                </tr>\r\n                <tr class=\"IPAddress\">\r\n              " +
                    "      <td><label style=\"width:90px;\">SIP port: </label></td>\r\n                    <td>" +
                    "");
            parameterContainer.Controls[18]. RenderControl(__w);
            // The OU, Site and Resource Group filter buttons are anchors without an href, so
            // clicking them does not navigate. The filter values travel in the three dummy rows
            // that close the table, whose text inputs are named ous, sites and resourcegroups and
            // whose axis attributes are ouvalues, sitevalues and resourcegroupvalues. These are
            // the only named fields in the filter area.
            __w.Write("</td>\r\n                </tr>\r\n                <tr class=\"addbuttons\"><td><a title=\"OU f" +
                    "ilter\" class=\"btn AddForm AddOUFilter\"><img src=\"../../images/plus.png\" width=\"10\" heig" +
                    "ht=\"10\" style=\"padding-top:2px\">&nbsp;Add OU Filter</a>&nbsp;<img align=\"absbottom\" clas" +
                    "s=\"infoImageBalloon balloonoufilter\"  style=\"cursor: help; margin-bottom: 5px;\" src=\"/im" +
                    "ages/unknown16.png\" width=\"12\" height=\"12\" rel=\"IIf you add OU filters, Ralvorix " +
                    "will only scan the specified OUs and any sub-OUs contained within. <br/> Format exam" +
                    "ple: OU=windows,OU=vista,DC=ralvorix,DC=local\"></td></tr>\r\n                <tr><td>" +
                    "<a title=\"Site filter\" class=\"btn AddForm AddSiteFilter\"><img src=\"../../images/plus.pn" +
                    "g\" width=\"10\" height=\"10\" style=\"padding-top:2px\">&nbsp;Add Site Filter</a></td></tr>" +
                    "\r\n            \r\n                <tr class=\"azureResourceGroup\">\r\n                " +
                    "    <td style=\"white-space: nowrap\">\r\n                        <a title=\"Resource g" +
                    "roup filter\" class=\"btn AddForm AddResourceGroupFilter\">\r\n                            " +
                    "<img src=\"../../images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\">" +
                    "&nbsp;Add Resource Group Filter\r\n                        </a>&nbsp;<img align=\"a" +
                    "bsbottom\" class=\"infoImageBalloon balloonsubscriptionfilter\"  style=\"cursor: help; mar" +
                    "gin-bottom: 5px;\" src=\"/images/unknown16.png\" width=\"12\" height=\"12\" rel=\"IIf you a" +
                    "dd resource group name filters, Ralvorix will only scan the specified resource gr" +
                    "oups and its resources.\">\r\n                    </td>\r\n                </t" +
                    "r>\r\n            \r\n                <tr class=\"azureResourceGroup\"><td><div style=\"" +
                    "margin-bottom: 5px\"></div></td></tr>\r\n                <tr class=\"dummy\" axis=\"resour" +
                    "cegroupvalues\"><td><input type=\"text\" name=\"resourcegroups\"/></td></tr>\r\n            " +
                    "    <tr class=\"dummy\" axis=\"ouvalues\"><td><input type=\"text\" name=\"ous\" /></td></tr>\r" +
                    "\n                <tr class=\"dummy\" axis=\"sitevalues\"><td><input type=\"text\" name=" +
                    "\"sites\" /></td></tr>\r\n            </table>\r\n\r\n            <table border=\"0\" cellsp" +
                    "acing=\"0\" cellpadding=\"0\" class=\"Schedule\">\r\n            <tr><td>Target schedule:</" +
                    "td></tr>\r\n                <tr><td>&nbsp;</td></tr>\r\n                <tr>\r\n             " +
                    "       <td class=\"scheduleDay\" width=\"100\">");
            // The schedule table pairs indexes 19 to 25 with the time inputs txtMon to txtSun, one
            // row per day from Monday to Sunday, so index 19 belongs to Monday and index 25 to
            // Sunday.
            parameterContainer.Controls[19]. RenderControl(__w);
            __w.Write("</td>\r\n                    <td> <input type=\"text\" id=\"txtMon\" name=\"txtMon\" class=\"ti" +
                    "me\" value=\"");
            // Every day's time box starts at DefaultScanDateTime formatted with HH:mm, a 24-hour
            // clock with leading zeros: 2:05 PM becomes 14:05 and 9:30 AM becomes 09:30. The colon
            // in the format stands for the current culture's time separator. Only hours and
            // minutes are written, so the date and seconds of DefaultScanDateTime do not show.
            __w.Write(System.Web.HttpUtility.HtmlEncode(DefaultScanDateTime.ToString("HH:mm")));
            __w.Write("\" style=\"width: 60px;\"/>\r\n                    </td>\r\n                </tr>\r\n   " +
                    "             <tr>\r\n                    <td class=\"scheduleDay\">");
            parameterContainer.Controls[20]. RenderControl(__w);
            __w.Write("</td>\r\n                    <td> <input type=\"text\" id=\"txtTue\" name=\"txtTue\" class=\"ti" +
                    "me\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DefaultScanDateTime.ToString("HH:mm")));
            __w.Write("\" style=\"width: 60px;\"/>\r\n                    </td>\r\n                </tr>\r\n   " +
                    "             <tr>\r\n                    <td class=\"scheduleDay\">");
            parameterContainer.Controls[21]. RenderControl(__w);
            __w.Write("</td>\r\n                    <td><input type=\"text\" id=\"txtWed\" name=\"txtWed\" class=\"tim" +
                    "e\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DefaultScanDateTime.ToString("HH:mm")));
            __w.Write("\" style=\"width: 60px;\"/></td>\r\n                </tr>\r\n                <tr>\r\n     " +
                    "               <td class=\"scheduleDay\">");
            parameterContainer.Controls[22]. RenderControl(__w);
            __w.Write("</td>\r\n                    <td><input type=\"text\" id=\"txtThu\" name=\"txtThu\" class=\"tim" +
                    "e\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DefaultScanDateTime.ToString("HH:mm")));
            __w.Write("\" style=\"width: 60px;\"/></td>\r\n                </tr>\r\n                <tr>\r\n     " +
                    "               <td class=\"scheduleDay\">");
            parameterContainer.Controls[23]. RenderControl(__w);
            __w.Write("</td>\r\n                    <td><input type=\"text\" id=\"txtFri\" name=\"txtFri\" class=\"tim" +
                    "e\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DefaultScanDateTime.ToString("HH:mm")));
            __w.Write("\" style=\"width: 60px;\"/></td>\r\n                </tr>\r\n                <tr>\r\n     " +
                    "               <td class=\"scheduleDay\">");
            parameterContainer.Controls[24]. RenderControl(__w);
            __w.Write("</td>\r\n                    <td><input type=\"text\" id=\"txtSat\" name=\"txtSat\" class=\"tim" +
                    "e\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DefaultScanDateTime.ToString("HH:mm")));
            __w.Write("\" style=\"width: 60px;\"/></td>\r\n                </tr>\r\n                <tr>\r\n     " +
                    "               <td class=\"scheduleDay\">");
            parameterContainer.Controls[25]. RenderControl(__w);
            __w.Write("</td>\r\n                    <td><input type=\"text\" id=\"txtSun\" name=\"txtSun\" class=\"tim" +
                    "e\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(DefaultScanDateTime.ToString("HH:mm")));
            __w.Write("\" style=\"width: 60px;\"/></td>\r\n                </tr>\r\n            </table>" +
                    "\r\n\r\n            <table style=\" margin-top: 5px;\" class=\"Recurring\">\r\n             " +
                    "   <tr>\r\n                    <td style=\"width: 300px;\">\r\n                      " +
                    "  <input type=\"checkbox\" id=\"chRecurring\" name=\"chRecurring\"/>\r\n                 " +
                    "       <label for=\"chRecurring\">Recurring every </label>\r\n                       " +
                    " ");
            // Index 26 sits between the Recurring every label and the minhourip unit select, so
            // the row reads as the checkbox, then the number from that control, then Minutes or
            // Hour.
            parameterContainer.Controls[26]. RenderControl(__w);
            __w.Write("\r\n                        <select style=\"float: left; width: 77px; margin-left: 10p" +
                    "x;\" id=\"minhourip\" name=\"minhourip\">\r\n                            <option value=\"" +
                    "Minutes\">Minutes</option>\r\n                            <option value=\"Hour\">Hour</op" +
                    "tion>\r\n                        </select>\r\n                    </td>\r\n              " +
                    "  </tr>\r\n            </table>\r\n\r\n            <table style=\"margin-left: -6px; margi" +
                    "n-top: 5px;\" class=\"checkboxedend\">\r\n            \r\n                <tr class=\"assetCo" +
                    "llection\">\r\n                    <td>");
            // Index 27 fills the assetCollection row and index 28 the enabled row; these are the
            // last container children this method uses.
            parameterContainer.Controls[27]. RenderControl(__w);
            __w.Write("</td>\r\n                    <td>&nbsp;</td>\r\n                </tr>\r\n                <tr cl" +
                    "ass=\"enabled\">\r\n                    <td>");
            parameterContainer.Controls[28]. RenderControl(__w);
            // The deprecation notice has the same Workgroup class as the workgroup name row near
            // the top of the form, so both rows belong to that target kind.
            __w.Write("</td>\r\n                    <td>&nbsp;</td>\r\n                </tr>\n                <" +
                    "tr class=\"Workgroup\">\n                <td><p style=\"margin-left: 3px; margin-top: 10p" +
                    "x; color: red;\">This scanning target has been deprecated. <a href=\"https://www.ralvorix.com/knowledgebase/scanning-with-workgroup-scanning/\" target=\"_blank\">Read more</a></" +
                    "p></td>\n                <td>&nbsp;</td>\r\n            </tr>\r\n            </table>\r\n" +
                    "\r\n            <table class=\"unlimitedassetswarning hide\" style=\"width: 100%; margin-" +
                    "bottom: 5px;\">\r\n                <tr>\r\n                    <td>\r\n                  " +
                    "      ");
     // Server.Execute runs FeatureError.aspx inside the current request, passing the integer value
     // of Feature.UnlimitedTargets as the feature query parameter. That page writes its output to
     // the current response rather than through __w. The surrounding table has the
     // unlimitedassetswarning and hide classes, the same pair as the icon beside Target Type.
     Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + (int)Feature.UnlimitedTargets); 
            __w.Write("\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n    ");
        }
    }
}

/*
 * Renders one credentials dialog: an edit form for an existing Credential, an add form with a
 * credential-type dropdown, or a CSV import form, chosen by the action request value.
 * FrameworkInitialize calls __BuildControlTree, which builds frmEditCredentials, addcredfrm and
 * importForm in that order, adds them as page children, and installs __Render__control1 as the
 * page's render delegate. That delegate sets no-cache headers and, on a non-postback request,
 * writes the script and style for one action, then renders the matching child form by its index 0,
 * 1 or 2. Each form's own render delegate writes its HTML table. Rows depend on the credential
 * type, the cached license, feature toggles, request values, and the ScanServers and Servers64Bit
 * data from the base class. The add and import forms also render their inner checkbox or
 * file-upload controls by child index.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using LS.Extensions;
    
    
    /// <summary>
    /// scanning_credentials_credentialsactions_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public class scanning_credentials_credentialsactions_aspx : global::configuration_Credentials_credentialsactions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance of this page class in the process. The constructor
        /// reads it to decide whether the file dependency list still has to be built. Once it is
        /// true, later instances reuse the stored dependencies instead of wrapping the paths again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency object for the markup file and its code-behind file. It is
        /// filled in the constructor while __initialized is false, and FrameworkInitialize passes
        /// it to AddWrappedFileDependencies for each instance. Until the first constructor finishes
        /// it is null.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Constructor. It records the page's app-relative path on each instance, then, while the
        /// static flag is false, builds the two-entry dependency array and stores the wrapped
        /// result in the static field for FrameworkInitialize to use.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_credentials_credentialsactions_aspx() {
            string[] dependencies;
            // Set on every instance, before the static check, so each page object knows its own
            // virtual path no matter which instance built the shared dependency list.
            this.AppRelativeVirtualPath = "~/Scanning/Credentials/credentialsactions.aspx";
            // Entered while the shared flag is still false. The dependency list is built and
            // stored, then the flag is raised, so instances constructed afterwards skip straight
            // past this block.
            if ((global::ASP.scanning_credentials_credentialsactions_aspx.@__initialized == false)) {
                // Exactly two dependencies are listed: the page markup and its code-behind file.
                dependencies = new string[2];
                dependencies[0] = "~/Scanning/Credentials/credentialsactions.aspx";
                dependencies[1] = "~/Scanning/Credentials/credentialsactions.aspx.cs";
                // The wrapped value is stored statically rather than per instance, because the
                // same dependency set applies to every request served by this class.
                global::ASP.scanning_credentials_credentialsactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Raised only after the static field has been assigned, so an instance that sees
                // the flag as true also finds __fileDependencies filled.
                global::ASP.scanning_credentials_credentialsactions_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Creates the edit form, a plain HtmlForm with no parsed child controls. It stores the
        /// form in the inherited frmEditCredentials field, gives it a class and an ID, and hands
        /// all of its content to __RenderfrmEditCredentials through a render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmEditCredentials() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 5 "F:\Scanning\Credentials\credentialsactions.aspx"
            
            #line default
            #line hidden
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is assigned before the form is configured, so base-class code that reads
            // frmEditCredentials gets the same object that is added to the page tree.
            this.frmEditCredentials = @__ctrl;
            #line 266 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // frmConfigPopup is the same class the add form uses. The add-form style block's
            // form.frmConfigPopup .scanserverSelect rule matches forms that carry it.
            @__ctrl.Attributes.Add("class", "frmConfigPopup");
            #line default
            #line hidden
            
            #line 5 "F:\Scanning\Credentials\credentialsactions.aspx"
            // This ID is what the edit-mode style rule #frmEditCredentials { min-width: 480px }
            // targets, so renaming it drops that width rule.
            @__ctrl.ID = "frmEditCredentials";
            
            #line default
            #line hidden
            #line 5 "F:\Scanning\Credentials\credentialsactions.aspx"
            // With a render delegate set, the form's children are not rendered automatically.
            // __RenderfrmEditCredentials writes the whole body of the form itself.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmEditCredentials));
            #line default
            #line hidden
            // The caller adds the returned form as the first child of the page, which makes it
            // Controls[0] for __Render__control1.
            return @__ctrl;
        }

        /// <summary>
        /// Writes the edit table editcredd for the Credential supplied by the base class. Rows are
        /// chosen by its credential type, SSH subtype, certificate thumbprint, flags and the cached
        /// license. Visible values such as name, login, application IDs, context, URLs and servers
        /// are HTML-encoded into attributes. Secret fields are written with the literal "*****", so
        /// no stored secret value is placed in the page by this method. The edit script clears
        /// "*****" on focus and resets it when the auth type changes.
        /// </summary>
        private void @__RenderfrmEditCredentials(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 6 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Leading whitespace before the table. It is part of the form body because the
            // delegate replaces the default child rendering.
            @__w.Write("\r\n     ");

            
            #line default
            #line hidden
            
            #line 6 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The credential type is read once and held in credType. Most branches below test this
            // local, while the login-field disabled check and the hidden credtype input read
            // Credential.CredType directly.
            LS.Enums.CredentialType credType = Credential.CredType;
            
            #line default
            #line hidden
            
            #line 661 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Opens the editcredd table and the first row. The row is closed further down, after
            // the type icon and info cells are written.
            @__w.Write("\r\n<table id=\"editcredd\">\r\n<tr>\r\n    \r\n    ");

            
            #line default
            #line hidden
            #line 664 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The license object is fetched from the cache and cast directly to LS.License. It
            // drives two things: the warning icon next to "Type:" here, and the feature-error row
            // near the end of the table.
            LS.License license = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
            
            #line default
            #line hidden
            #line 665 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The warning icon is shown when the license does not grant feature access and the
            // type is one of nine listed types: VMware, SqlServer, AmazonAWS, Office365,
            // AzureNetCloud, intune, ChromeOS, eSXi or sccm. For example, an SSH credential always
            // gets the plain "Type:" cell, and a VMware credential gets the icon only when
            // HasAccessToFeatures returns false.
            if (!license.HasAccessToFeatures()
                && (credType == LS.Enums.CredentialType.VMware || credType == LS.Enums.CredentialType.SqlServer || credType == LS.Enums.CredentialType.AmazonAWS || credType == LS.Enums.CredentialType.Office365 || credType == LS.Enums.CredentialType.AzureNetCloud || credType == LS.Enums.CredentialType.intune || credType == LS.Enums.CredentialType.ChromeOS || credType == LS.Enums.CredentialType.eSXi || credType == LS.Enums.CredentialType.sccm)) { 
                
                #line default
                #line hidden
                #line 667 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Starts the warning image tag. The src attribute is completed by the path prefix
                // and the fixed image name written next.
                @__w.Write("\r\n        <td>Type: <img alt=\"\" src=\"");
                
                #line default
                #line hidden
                #line 667 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The image path is built as PathPrefix() + "images/..." throughout this page, so
                // every image reference depends on this one prefix call.
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                #line 667 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Finishes the warning image with a fixed 16x16 size, aligned right within the
                // type cell.
                @__w.Write("images/Warning16.png\" width=\"16\" height=\"16\" align=\"right\"/></td>\r\n    ");
                
                #line default
                #line hidden
            }
            else {
                #line 669 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Branch without the warning: the cell carries only the "Type:" caption.
                @__w.Write("\r\n        <td>Type: </td>\r\n    ");
                
                #line default
                #line hidden
            }
            
            #line 672 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Opens the cell that shows the type's icon and display name.
            @__w.Write("\r\n    <td>\r\n        <img alt=\"\" src=\"");
            
            #line default
            #line hidden
            #line 673 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Same prefix as for the other images, followed by the per-type icon file name.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 674 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Literal folder part of the icon path, written between the prefix and the file name
            // that GetIcon returns.
            @__w.Write("images/");
            
            #line default
            #line hidden
            #line 674 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // GetIcon maps the credential type to the icon file name. Its result is written
            // without encoding, directly after "images/".
            @__w.Write(LS.Enums.CredentialTypeMethods.GetIcon(credType));
            
            #line default
            #line hidden
            #line 674 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the icon tag and opens the labelType label. The edit script reads this
            // label's HTML when no #type select exists, to decide whether the password field is
            // required.
            @__w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\"/>\r\n        <label id=\"labelType\" style=\"float: none;\">");
            
            #line default
            #line hidden
            
            #line 675 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The label text is the type's description, HTML-encoded. The edit script compares
            // this text with 'SSH' and 'SNMP(v3)', so those descriptions must stay exactly as the
            // script expects.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription<LS.Enums.CredentialType>(credType)));
            
            #line default
            #line hidden
            #line 676 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Opens the infoType help icon. Its rel attribute is completed below with "i||" plus
            // the numeric type.
            @__w.Write("</label>\r\n    </td>\r\n    <td> \r\n        <img id=\"infoType\" class=\"popup\" width=\"16\" height=\"16\" align=\"absmiddle\" title=\"\" src=\"");
            
            #line default
            #line hidden
            
            #line 677 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Prefix for the help icon image path.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 677 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The rel value starts with "i||". The add form's change handler writes the same "i||"
            // + value format, so both forms produce one rel shape for the popup code.
            @__w.Write("images/unknown16.png\" style=\"cursor: help;\" rel=\"i||");
            
            #line default
            #line hidden
            #line 677 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The type is written as its underlying integer and HTML-encoded. For a type whose
            // integer value is n, rel becomes "i||n".
            @__w.Write(System.Web.HttpUtility.HtmlEncode((int)credType));
            
            #line default
            #line hidden
            
            #line 678 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Ends the type row and opens the Name row.
            @__w.Write("\">\r\n    </td>\r\n</tr>\r\n<tr>\r\n    <td>Name: </td>\r\n    <td>\r\n        ");
            
            #line default
            #line hidden
            #line 683 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // When the request value global equals "1", the name is shown as plain encoded text
            // with no input. Otherwise an editable name input is rendered. Any other value,
            // including a missing one, takes the editable branch.
            if (!string.IsNullOrEmpty(Request["global"]) && Request["global"] == "1") { 
                
                #line default
                #line hidden
                #line 684 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Read-only name. Because no name input is rendered in this branch, the form posts
                // no name field.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.CredName));
                
                #line default
                #line hidden
                
                #line 685 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Whitespace after the read-only name, keeping the markup layout of both branches
                // alike.
                @__w.Write("\r\n        ");
                
                #line default
                #line hidden
                
                #line 686 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            else { 
                
                #line default
                #line hidden
                #line 686 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Editable name input with class required. Its maxlength of 100 matches the edit
                // script, which shows a length warning once the value reaches 100 characters.
                @__w.Write("\r\n            <input type=\"text\" name=\"name\" id=\"name\" class=\"required\" value=\"");
                
                #line default
                #line hidden
                #line 687 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The current name is HTML-encoded into the value attribute, so quotes or angle
                // brackets in a stored name cannot end the attribute early.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.CredName));
                
                #line default
                #line hidden
                #line 687 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the name input. It carries data-cy text-field-name, the hook used by test
                // selectors.
                @__w.Write("\" autocomplete=\"off\" style=\"width: 300px\" maxlength=\"100\" data-cy=\"text-field-name\"/>\r\n        ");
                
                #line default
                #line hidden
                
                #line 688 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            
            #line 688 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Ends the Name row. Every row that follows depends on the credential type.
            @__w.Write("\r\n    </td>\r\n    <td></td>\r\n</tr>\r\n");
            
            #line default
            #line hidden
            #line 692 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // SSH credentials get a subtype row with two radio buttons, SSH and SSH Certificate.
            // Their values are the integer subtype values. The edit script's sshSubType handler
            // compares the chosen value with 1 and 2 to switch the secret label and the key rows.
            if (credType == LS.Enums.CredentialType.SSH) { 
                
                #line default
                #line hidden
                #line 693 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the subtype row and the first radio input. Its value attribute is
                // completed with the integer SSH subtype.
                @__w.Write("\r\n<tr id=\"sshSubTypeRow\">\r\n    <td>Select Type:</td>\r\n    <td>\r\n        <span class=\"inline-block\" style=\"float: none;\"><input type=\"radio\" value=\"");
                
                #line default
                #line hidden
                #line 695 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The SSH radio's value is the integer form of SshCredentialSubType.SSH,
                // HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.SshCredentialSubType.SSH));
                
                #line default
                #line hidden
                #line 695 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Both radios share the name sshSubType, so the browser submits only the checked
                // one.
                @__w.Write("\" class=\"sshSubType\" name=\"sshSubType\" id=\"sshRadio\" ");
                
                #line default
                #line hidden
                #line 696 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Writes the bare word "checked" when the stored subtype is SSH and an empty
                // string otherwise. An empty string leaves the radio unchecked.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.SshSubType == LS.Enums.SshCredentialSubType.SSH ? "checked" : ""));
                
                #line default
                #line hidden
                #line 696 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the SSH radio and its label, then opens the certificate radio.
                @__w.Write(" style=\"float: left;\"/><label for=\"sshRadio\" style=\"padding-top: 2px;\">SSH</label></span>\r\n        <span class=\"inline-block\" style=\"float: none;\"><input type=\"radio\" value=\"");
                
                #line default
                #line hidden
                #line 697 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The certificate radio's value is the integer of
                // SshCredentialSubType.SSHCertificate.
                @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.SshCredentialSubType.SSHCertificate));
                
                #line default
                #line hidden
                #line 697 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Same group name as the SSH radio, with its own id so the label's for attribute
                // can point at it.
                @__w.Write("\" class=\"sshSubType\" name=\"sshSubType\" id=\"sshCertificateRadio\" ");
                
                #line default
                #line hidden
                #line 697 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Checked only when the stored subtype is SSHCertificate. If the subtype is
                // neither SSH nor SSHCertificate, for example None, both radios render unchecked.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.SshSubType == LS.Enums.SshCredentialSubType.SSHCertificate ? "checked" : ""));
                
                #line default
                #line hidden
                #line 697 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the certificate radio, its label and the subtype row.
                @__w.Write(" style=\"float: left;\"/><label for=\"sshCertificateRadio\" style=\"padding-top: 2px;\">SSH Certificate</label></span>\r\n    </td>\r\n</tr>\r\n\r\n");
                
                #line default
                #line hidden
                #line 700 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 701 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // A microsoftcloudserviceV2 credential gets an Application (client) ID row. Its input
            // is named appId and is prefilled with the encoded AzureApplicationId.
            if (credType == LS.Enums.CredentialType.microsoftcloudserviceV2) { 
                
                #line default
                #line hidden
                #line 702 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The input has class required, so the form's validation treats an empty
                // application ID as missing.
                @__w.Write("\r\n    <tr class=\"microsoftcloudserviceAppId\">\r\n        <td><label for=\"microsoftcloudserviceAppId\">Application (client) ID:</label></td>\r\n        <td><input type=\"text\" name=\"appId\" id=\"microsoftcloudserviceAppId\" autocomplete=\"off\" class=\"required\" style=\"width: 300px;\" value=\"");
                
                #line default
                #line hidden
                #line 704 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The same Credential.AzureApplicationId value is used for this row and for the
                // AzureNetCloud row below.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.AzureApplicationId));
                
                #line default
                #line hidden
                #line 704 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the application ID row.
                @__w.Write("\"/></td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 706 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 707 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // AzureNetCloud also gets an appId row. Only one of the two appId rows can render,
            // because credType holds a single value, so the posted appId field is never
            // duplicated.
            if (credType == LS.Enums.CredentialType.AzureNetCloud) { 
                
                #line default
                #line hidden
                #line 708 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The row uses class azure. The input has class required and an empty placeholder.
                @__w.Write("    \r\n    <tr class=\"azure\">\r\n        <td><label for=\"appId\">Application (client) ID:</label></td>\r\n        <td><input type=\"text\" name=\"appId\" id=\"appId\" class=\"required\" autocomplete=\"off\" placeholder=\"\" style=\"width: 300px;\" value=\"");
                
                #line default
                #line hidden
                #line 711 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Prefilled with the stored application ID, HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.AzureApplicationId));
                
                #line default
                #line hidden
                #line 711 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the Azure application ID row.
                @__w.Write("\"/></td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 713 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            
            #line 713 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Opens the login row. The tag is left open so that attributes can be added for
            // Community credentials before it is closed.
            @__w.Write("\r\n<tr ");
            
            #line default
            #line hidden
            
            #line 714 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Community credentials hide the login row with an inline display:none. The input
            // inside is also disabled further down, so the row neither shows nor posts a value.
            if (credType == LS.Enums.CredentialType.Community) { 
                
                #line default
                #line hidden
                #line 714 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Inline style that hides the row. It is written inside the still-open tr tag.
                @__w.Write("style=\"display: none;\" ");
                
                #line default
                #line hidden
                
                #line 715 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 715 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the tr tag and opens the label cell.
            @__w.Write(" >\r\n    <td>");
            
            #line default
            #line hidden
            
            #line 716 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Chooses the login caption by type. AmazonAWS gives "Access Key:". AzureNetCloud and
            // microsoftcloudserviceV2 give "Directory (tenant) ID:". ChromeOS, intune, LAPS, eSXi
            // and sccm give "Username:". Every other type gives "Login:". For example, SSH falls
            // through to "Login:".
            if (credType == LS.Enums.CredentialType.AmazonAWS) { 
                
                #line default
                #line hidden
                #line 717 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Caption for AmazonAWS. The same input holds the access key, and the secret key
                // goes into the password field below.
                @__w.Write("\r\n            Access Key:\r\n        ");
                
                #line default
                #line hidden
                #line 719 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            else if (credType == LS.Enums.CredentialType.AzureNetCloud) { 
                
                #line default
                #line hidden
                #line 720 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Caption for AzureNetCloud. The tenant ID is posted under the login field name.
                @__w.Write("\r\n            Directory (tenant) ID:\r\n        ");
                
                #line default
                #line hidden
                #line 722 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            else if (credType == LS.Enums.CredentialType.ChromeOS
                       || credType == LS.Enums.CredentialType.intune
                       || credType == LS.Enums.CredentialType.LAPS
                       || credType == LS.Enums.CredentialType.eSXi
                       || credType == LS.Enums.CredentialType.sccm) { 
                
                #line default
                #line hidden
                #line 725 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Caption for the five types that use a plain username.
                @__w.Write("\r\n            Username:\r\n        ");
                
                #line default
                #line hidden
                #line 727 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            else if (credType == LS.Enums.CredentialType.microsoftcloudserviceV2) { 
                
                #line default
                #line hidden
                #line 728 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // microsoftcloudserviceV2 also stores its tenant ID in the login field.
                @__w.Write("\r\n            Directory (tenant) ID:\r\n        ");
                
                #line default
                #line hidden
                #line 730 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            else { 
                
                #line default
                #line hidden
                #line 731 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Default caption, used by any type not matched above, including Community, whose
                // row is hidden anyway.
                @__w.Write("\r\n            Login:\r\n        ");
                
                #line default
                #line hidden
                #line 733 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            
            #line 734 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Opens the login input. Further attributes are added conditionally before the class
            // attribute.
            @__w.Write(" </td>\r\n    <td><input type=\"text\" autocomplete=\"off\" ");
            
            #line default
            #line hidden
            #line 735 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Reads Credential.CredType rather than the local credType. The two hold the same
            // value here. A Community credential gets a disabled login input, which browsers do
            // not submit.
            if (Credential.CredType == LS.Enums.CredentialType.Community) { 
                
                #line default
                #line hidden
                #line 735 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The disabled attribute is written inside the open input tag.
                @__w.Write("disabled=\"disabled\" ");
                
                #line default
                #line hidden
                #line 737 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 737 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Every login input carries class required. Extra validation classes may follow inside
            // the same attribute value.
            @__w.Write(" class=\"required ");
            
            #line default
            #line hidden
            
            #line 737 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Windows machine credentials add the windowslogin, nospecialsigns and usernamecheck
            // classes, so the client-side validation applies those username rules to the login
            // field.
            if (credType == LS.Enums.CredentialType.WindowsMachine) { 
                
                #line default
                #line hidden
                #line 737 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Extra validation classes appended inside the still-open class attribute.
                @__w.Write("windowslogin nospecialsigns usernamecheck");
                
                #line default
                #line hidden
                
                #line 738 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            
            #line 738 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Ends the class attribute. The input is named login for every type, whatever caption
            // it carries.
            @__w.Write("\" name=\"login\" id=\"login\" value=\"");
            
            #line default
            #line hidden
            #line 740 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The stored username is HTML-encoded into the value attribute.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.Username));
            
            #line default
            #line hidden
            #line 740 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the login input and the row. data-testid input-cred-login is the test
            // selector.
            @__w.Write("\" style=\"width: 300px\" data-testid=\"input-cred-login\"/></td>\r\n</tr>\r\n");
            
            #line default
            #line hidden
            #line 742 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // microsoftcloudserviceV2 gets an authentication-type select. Option 0 is Client
            // secret and option 1 is Certificate thumbprint. Which one is selected depends only on
            // whether CertificateThumbprint is null.
            if (credType == LS.Enums.CredentialType.microsoftcloudserviceV2) { 
                
                #line default
                #line hidden
                #line 743 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the select and option 0. Option 0's tag stays open so that " selected "
                // can be added.
                @__w.Write("    \r\n    <tr class=\"microsoftcloudservice\">  \r\n        <td>Authentication type:</td>\r\n        <td>\r\n            <select id=\"microsoftcloudserviceAuthType\" name=\"microsoftcloudserviceAuthType\" style=\"width: 300px\" data-cy=\"select-authentication-type\">\r\n                <option value=\"0\" ");
                
                #line default
                #line hidden
                #line 748 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // A null thumbprint marks Client secret as selected. Because this test and the
                // next one are opposite, exactly one option is selected.
                if (Credential.CertificateThumbprint == null) {
                    @__w.Write(" selected ");
                }
                
                #line default
                #line hidden
                
                #line 748 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes Client secret and opens Certificate thumbprint.
                @__w.Write(" data-cy=\"select-item-client-secret\">Client secret</option>\r\n                <option value=\"1\" ");
                
                #line default
                #line hidden
                #line 749 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // A non-null thumbprint, even an empty string, marks Certificate thumbprint as
                // selected.
                if (Credential.CertificateThumbprint != null) {
                    @__w.Write(" selected ");
                }
                
                #line default
                #line hidden
                
                #line 749 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the select and its row. The edit script's change handler on this select
                // swaps which secret cells are visible.
                @__w.Write(" data-cy=\"select-item-certificate-thumbprint\">Certificate thumbprint</option>\r\n            </select>\r\n        </td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 752 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 753 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Every type except ChromeOS gets a secret row. ChromeOS uses the JSON key textarea
            // rendered further down instead.
            if (credType != LS.Enums.CredentialType.ChromeOS) { 
                
                #line default
                #line hidden
                #line 754 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the secret row. Its cells depend on the type branch below.
                @__w.Write("\r\n<tr>\r\n    ");
                
                #line default
                #line hidden
                #line 758 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // microsoftcloudserviceV2 writes four cells: two captions and two password inputs,
                // for the thumbprint and the client secret. The display-none class hides the pair
                // that does not match the stored state. Example: with a null thumbprint, the
                // thumbprint caption and input get display-none and the client secret pair is
                // visible. With any thumbprint value it is the other way round.
                if (credType == LS.Enums.CredentialType.microsoftcloudserviceV2) { 
                    
                    #line default
                    #line hidden
                    #line 758 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens the thumbprint caption cell. Its class attribute is completed by the
                    // null check below.
                    @__w.Write("\r\n            <td id=\"cellCertificateThumbprint\" class=\"");
                    
                    #line default
                    #line hidden
                    #line 759 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // A null thumbprint hides the thumbprint caption.
                    if (Credential.CertificateThumbprint == null) {
                        
                        #line default
                        #line hidden
                        #line 759 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Class value written inside the open class attribute.
                        @__w.Write(" display-none ");
                    }
                    
                    #line default
                    #line hidden
                    #line 763 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the thumbprint caption and opens the client secret caption cell.
                    @__w.Write("\">Certificate thumbprint:</td>  \r\n            <td id=\"cellClientSecret\" ");
                    
                    #line default
                    #line hidden
                    #line 764 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // A non-null thumbprint hides the client secret caption. This mirrors the test
                    // at 545.
                    if (Credential.CertificateThumbprint != null) {
                        
                        #line default
                        #line hidden
                        #line 764 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Adds the hiding class directly, since this cell has no class attribute
                        // of its own.
                        @__w.Write(" class=\"display-none\" ");
                    }
                    
                    #line default
                    #line hidden
                    #line 776 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the client secret caption and opens the thumbprint input cell.
                    @__w.Write(">Client secret:</td>\r\n            <td id=\"labelCertificateThumbprint\" class=\"");
                    
                    #line default
                    #line hidden
                    #line 777 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // The thumbprint input cell follows the same rule as its caption: hidden when
                    // the thumbprint is null.
                    if (Credential.CertificateThumbprint == null) {
                        // Hiding class written into the input cell's class attribute.
                        @__w.Write(" display-none ");
                    }
                    
                    #line default
                    #line hidden
                    
                    #line 778 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Thumbprint input with the "*****" placeholder. The input has class required
                    // even while hidden.
                    @__w.Write("\">\r\n                <input type=\"password\" name=\"certificateThumbprint\" id=\"certificateThumbprint\" class=\"required\" value=\"*****\" autocomplete=\"off\" style=\"width: 300px\"/>\r\n            </td>\r\n            <td id=\"labelClientSecret\" ");
                    
                    #line default
                    #line hidden
                    #line 781 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // The client secret input cell is hidden when a thumbprint exists, matching
                    // its caption.
                    if (Credential.CertificateThumbprint != null) {
                        // Adds the hiding class to the client secret input cell.
                        @__w.Write(" class=\"display-none\" ");
                    }
                    
                    #line default
                    #line hidden
                    
                    #line 784 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Writes the client secret input and two show/hide checkboxes. Each checkbox's
                    // inline onchange switches its own input's type between text and password. The
                    // edit script hides these checkbox cells at load and shows one when keyup
                    // fires in its matching input.
                    @__w.Write(">\r\n                <input type=\"password\" name=\"clientSecret\" id=\"clientSecret\" class=\"required\" value=\"*****\" autocomplete=\"off\" style=\"width: 300px\"/>\r\n            </td>\r\n            <td>\r\n                <input type=\"checkbox\" onchange=\"document.getElementById('certificateThumbprint').type = this.checked ? 'text' : 'password'\" class=\"toggleCertificateThumbprintMode\"/>\r\n                <label class=\"toggleCertificateThumbprintMode\">Show Thumbprint</label>\r\n            </td>\r\n            <td>\r\n                <input type=\"checkbox\" onchange=\"document.getElementById('clientSecret').type = this.checked ? 'text' : 'password'\" class=\"toggleClientSecretMode\"/>\r\n                <label class=\"toggleClientSecretMode\">Show Secret</label>\r\n            </td>\r\n    ");
                    
                    #line default
                    #line hidden
                    #line 792 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                else if (credType == LS.Enums.CredentialType.SSH) {
                    
                    #line default
                    #line hidden
                    #line 793 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // SSH credentials choose their secret cell by stored subtype. SSH writes a
                    // required Password input. SSHCertificate writes a Passphrase input without
                    // required. Any other subtype writes no secret cells here, so the row holds
                    // only the toggle cell that follows.
                    if (Credential.SshSubType == LS.Enums.SshCredentialSubType.SSH) {
                        
                        #line default
                        #line hidden
                        #line 798 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Password cell for plain SSH. The input keeps id password so that the
                        // shared toggle and edit handlers find it.
                        @__w.Write("\r\n            <td id=\"cellpassword\">\r\n                Password:\r\n            </td>\r\n            <td>\r\n                <input type=\"password\" name=\"password\" id=\"password\" class=\"required\" value=\"*****\" autocomplete=\"off\" style=\"width: 300px\"/>\r\n            </td>\r\n           ");
                        
                        #line default
                        #line hidden
                        #line 803 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    else if (Credential.SshSubType == LS.Enums.SshCredentialSubType.SSHCertificate) {
                        
                        #line default
                        #line hidden
                        #line 805 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Passphrase cell for certificate-based SSH. Leaving out required lets the
                        // passphrase stay blank.
                        @__w.Write("\r\n            <td id=\"cellpassword\">Passphrase:</td>\r\n            <td>\r\n                <input type=\"password\" name=\"password\" id=\"password\" value=\"*****\" autocomplete=\"off\" style=\"width: 300px\"/>\r\n            </td>\r\n           ");
                        
                        #line default
                        #line hidden
                        #line 808 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    
                    #line default
                    #line hidden
                    #line 810 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                else { 
                    
                    #line default
                    #line hidden
                    #line 811 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Default secret cell for all remaining types. The caption depends on the
                    // type, while the input is always the required password field with the "*****"
                    // placeholder.
                    @__w.Write("\r\n        <td id=\"cellpassword\">\r\n            ");
                    
                    #line default
                    #line hidden
                    #line 813 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Community shows "Community:". The password field then holds the community
                    // string, because the login row is hidden and disabled.
                    if (credType == LS.Enums.CredentialType.Community) { 
                        
                        #line default
                        #line hidden
                        #line 814 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Caption for the community string.
                        @__w.Write("\r\n                Community:\r\n             ");
                        
                        #line default
                        #line hidden
                        #line 816 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    else if (credType == LS.Enums.CredentialType.AmazonAWS) { 
                        
                        #line default
                        #line hidden
                        #line 817 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // AmazonAWS secret key caption. It pairs with the "Access Key:" login
                        // caption above.
                        @__w.Write("\r\n                Secret Key:\r\n            ");
                        
                        #line default
                        #line hidden
                        #line 819 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    else if (credType == LS.Enums.CredentialType.AzureNetCloud) { 
                        
                        #line default
                        #line hidden
                        #line 820 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // AzureNetCloud client secret caption.
                        @__w.Write("\r\n                Client secret:\r\n            ");
                        
                        #line default
                        #line hidden
                        #line 822 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    else { 
                        
                        #line default
                        #line hidden
                        #line 823 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Caption for all other types.
                        @__w.Write("\r\n                Password:\r\n            ");
                        
                        #line default
                        #line hidden
                        #line 825 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    
                    #line default
                    #line hidden
                    
                    #line 826 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Required password input with the "*****" placeholder, shared by every type
                    // that reaches this default branch.
                    @__w.Write("\r\n        </td>\r\n        <td>\r\n            <input type=\"password\" name=\"password\" id=\"password\" class=\"required\" value=\"*****\" autocomplete=\"off\" style=\"width: 300px\"/>\r\n        </td>\r\n   ");
                    
                    #line default
                    #line hidden
                    #line 830 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                
                #line 831 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Writes the togglepassword checkbox, which the edit script binds through the
                // togglePasswordMode class. The script hides this cell until keyup fires in
                // #password.
                @__w.Write("\r\n     \r\n     <td><input type=\"checkbox\" class=\"togglePasswordMode\" id=\"togglepassword\"/>\r\n     <label for=\"togglepassword\" class=\"togglePasswordMode\">\r\n        ");
                
                #line default
                #line hidden
                #line 834 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The toggle label follows the secret caption: "Show Community" for Community,
                // "Show secret" for AzureNetCloud, "Show password" otherwise.
                if (credType == LS.Enums.CredentialType.Community) { 
                    
                    #line default
                    #line hidden
                    #line 835 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Toggle label for Community.
                    @__w.Write("\r\n            Show Community\r\n        ");
                    
                    #line default
                    #line hidden
                    #line 837 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                else if (credType == LS.Enums.CredentialType.AzureNetCloud) { 
                    
                    #line default
                    #line hidden
                    #line 838 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Toggle label for AzureNetCloud.
                    @__w.Write("\r\n            Show secret\r\n        ");
                    
                    #line default
                    #line hidden
                    #line 840 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                else { 
                    
                    #line default
                    #line hidden
                    #line 841 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Default toggle label.
                    @__w.Write("\r\n            Show password\r\n        ");
                    
                    #line default
                    #line hidden
                    #line 843 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                
                #line 844 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the toggle cell and the secret row. It is written in the same
                // non-ChromeOS branch that opened the row.
                @__w.Write("\r\n     </label></td>\r\n</tr>\r\n");
                
                #line default
                #line hidden
                #line 846 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 847 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // intune credentials get an Application ID row. Its input is named intuneAppId and
            // prefilled with IntuneApplicationId.
            if (credType == LS.Enums.CredentialType.intune) { 
                
                #line default
                #line hidden
                #line 848 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The intuneAppId input has class required.
                @__w.Write("    \r\n    <tr class=\"intune\">\r\n        <td><label for=\"intuneAppId\">Application ID:</label></td>\r\n        <td><input type=\"text\" name=\"intuneAppId\" id=\"intuneAppId\" class=\"required\" autocomplete=\"off\" placeholder=\"\" style=\"width: 300px;\" value=\"");
                
                #line default
                #line hidden
                #line 851 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Stored intune application ID, HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.IntuneApplicationId));
                
                #line default
                #line hidden
                #line 851 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the intune row.
                @__w.Write("\"/></td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 853 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 854 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // ChromeOS gets a JSON key textarea with "*****" as its content and a help icon. The
            // edit script gives that icon an image tooltip through the jsonKeyInfoIcon class.
            if (credType == LS.Enums.CredentialType.ChromeOS) { 
                
                #line default
                #line hidden
                #line 855 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The textarea has classes required and json, so the client-side validation checks
                // it as JSON input.
                @__w.Write(" \r\n        <tr class=\"chromeOs\">\r\n            <td style=\"vertical-align: top;\"><label for=\"chromeOsJsonKey\">JSON Key:</label></td>\r\n            <td><textarea name=\"jsonKey\" id=\"jsonKey\" class=\"required json\" rows=\"13\" style=\"width: 300px\" data-cy=\"textarea-field-json-key\">*****</textarea></td>\r\n            <td  style=\"vertical-align:top\"><img class=\"jsonKeyInfoIcon\" width=\"16\" height=\"16\" style=\"float:right;\" align=\"absmiddle\" title=\"\" src=\"");
                
                #line default
                #line hidden
                
                #line 858 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Prefix for the help icon image.
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                #line 858 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the JSON key row.
                @__w.Write("images/unknown16.png\" style=\"cursor: help;\"></td>\r\n        </tr>\r\n    ");
                
                #line default
                #line hidden
                #line 864 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 865 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The credential's Flags value decides which SNMP version checkboxes start checked for
            // Community. Only the values 1 and 2 are compared.
            int nosnmp = Credential.Flags;
            
            #line default
            #line hidden
            #line 866 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Community credentials get the SNMP v1 and v2 checkboxes.
            if (credType == LS.Enums.CredentialType.Community) { 
                
                #line default
                #line hidden
                #line 866 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens a nested table with the v1 checkbox. Its autofocus attribute gives it
                // focus when the form loads.
                @__w.Write("\r\n        <tr>\r\n            <td>&nbsp;</td>\r\n            <td>\r\n                <table>\r\n                    <tr>\r\n                        <td><input type=\"checkbox\" autofocus=\"true\" id=\"usesnmp1\" name=\"usesnmp1\" ");
                
                #line default
                #line hidden
                #line 870 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // v1 is checked unless Flags is 2. Worked values: Flags 0 checks both boxes, Flags
                // 1 checks only v1, Flags 2 checks only v2, and Flags 3 checks both.
                if (nosnmp != 2) { 
                    
                    #line default
                    #line hidden
                    #line 871 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // checked attribute for the v1 box.
                    @__w.Write("checked=\"checked\"");
                    
                    #line default
                    #line hidden
                    #line 872 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 873 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the v1 row and opens the v2 checkbox.
                @__w.Write("/></td>\r\n                        <td><label for=\"usesnmp1\">Use SNMP(v1)</label></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td><input type=\"checkbox\" id=\"usesnmp2\" name=\"usesnmp2\" ");
                
                #line default
                #line hidden
                #line 876 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The condition is true for any value other than 1, since 2 already satisfies
                // nosnmp != 1. So v2 is unchecked only when Flags is 1.
                if (nosnmp == 2 || nosnmp != 1) { 
                    
                    #line default
                    #line hidden
                    #line 877 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // checked attribute for the v2 box.
                    @__w.Write("checked=\"checked\"");
                    
                    #line default
                    #line hidden
                    #line 878 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 879 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the nested table and the SNMP row.
                @__w.Write("/></td>\r\n                        <td><label for=\"usesnmp2\">Use SNMP(v2)</label></td>\r\n                    </tr>\r\n                </table>\r\n            </td>\r\n        </tr>\r\n    ");
                
                #line default
                #line hidden
                #line 883 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 884 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // SNMPv3 credentials get four extra rows: the encryption key (password2), the
            // authentication digest select, the privacy protocol select and the context input. The
            // option values 0 to 5 are what the edit script reads when it decides which password
            // fields are required.
            if (credType == LS.Enums.CredentialType.SNMPv3) { 
                
                #line default
                #line hidden
                #line 885 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Encryption key row with the "*****" placeholder and its own toggle. The edit
                // script makes password2 required whenever the privacy type is not 0.
                @__w.Write("\r\n\r\n    <tr>\r\n        <td><label for=\"password2\">Encryption key:</label></td>\r\n        <td><input type=\"password\" name=\"password2\" id=\"password2\" value=\"*****\" autocomplete=\"off\" style=\"width: 300px\" data-cy=\"input-encryption-key\"/></td>\r\n        <td>\r\n            <input type=\"checkbox\" class=\"togglePasswordMode2\" id=\"togglepassword2\"/>\r\n            <label for=\"togglepassword2\">Show encryption key</label>\r\n        </td>\r\n    </tr>\r\n    <tr class=\"snmpv3items\">  \r\n       <td>Authentication type:</td>\r\n        <td>\r\n            <select id=\"authtype\" name=\"authtype\" style=\"width: 300px\" data-cy=\"select-authentication-type\">\r\n                <option value=\"0\" ");
                
                #line default
                #line hidden
                
                #line 898 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Each digest option gets selected="selected" when it equals the stored
                // AuthenticationDigest. The enum members are matched in the order None, MD5, SHA1,
                // SHA256, SHA384, SHA512 against option values 0 to 5. A digest outside these six
                // leaves every option unselected, and the browser then shows the first one.
                if (Credential.AuthenticationDigest == LS.Enums.AuthenticationDigests.None) { 
                    
                    #line default
                    #line hidden
                    #line 898 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for None.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 899 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 899 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes None and opens MD5 with value 1.
                @__w.Write(" data-cy=\"select-item-none\">None</option>\r\n                <option value=\"1\" ");
                
                #line default
                #line hidden
                
                #line 900 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches the stored digest against MD5.
                if (Credential.AuthenticationDigest == LS.Enums.AuthenticationDigests.MD5) { 
                    
                    #line default
                    #line hidden
                    #line 900 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for MD5.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 901 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 901 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes MD5 and opens SHA1 with value 2.
                @__w.Write(" data-cy=\"select-item-md5\">MD5</option>\r\n                <option value=\"2\" ");
                
                #line default
                #line hidden
                
                #line 902 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against SHA1.
                if (Credential.AuthenticationDigest == LS.Enums.AuthenticationDigests.SHA1) { 
                    
                    #line default
                    #line hidden
                    #line 902 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for SHA1.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 903 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 903 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes SHA1 and opens SHA256 with value 3.
                @__w.Write(" data-cy=\"select-item-sha1\">SHA1</option>\r\n                <option value=\"3\" ");
                
                #line default
                #line hidden
                
                #line 904 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against SHA256.
                if (Credential.AuthenticationDigest == LS.Enums.AuthenticationDigests.SHA256) { 
                    
                    #line default
                    #line hidden
                    #line 904 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for SHA256.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 905 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 905 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes SHA256 and opens SHA384 with value 4.
                @__w.Write(" data-cy=\"select-item-sha256\">SHA256</option>\r\n                <option value=\"4\" ");
                
                #line default
                #line hidden
                
                #line 906 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against SHA384.
                if (Credential.AuthenticationDigest == LS.Enums.AuthenticationDigests.SHA384) { 
                    
                    #line default
                    #line hidden
                    #line 906 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for SHA384.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 907 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 907 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes SHA384 and opens SHA512 with value 5.
                @__w.Write(" data-cy=\"select-item-sha384\">SHA384</option>\r\n                <option value=\"5\" ");
                
                #line default
                #line hidden
                
                #line 908 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against SHA512.
                if (Credential.AuthenticationDigest == LS.Enums.AuthenticationDigests.SHA512) { 
                    
                    #line default
                    #line hidden
                    #line 908 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for SHA512.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 909 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 909 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the digest select and opens the privacy select. The edit script's
                // authtype handler removes required from #password when the digest value is 0.
                @__w.Write(" data-cy=\"select-item-sha512\">SHA512</option>\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    <tr class=\"snmpv3items\">  \r\n       <td>Privacy type:</td>\r\n        <td>\r\n            <select id=\"privacytype\" name=\"privacytype\" style=\"width: 300px\" data-cy=\"select-privacy-type\">\r\n                <option value=\"0\" ");
                
                #line default
                #line hidden
                
                #line 916 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The privacy options follow the same pattern: the stored PrivacyProtocol is
                // matched against None, DES, AES128, AES192, AES256 and TripleDES, mapped to
                // option values 0 to 5.
                if (Credential.PrivacyProtocol == LS.Enums.PrivacyProtocols.None) { 
                    
                    #line default
                    #line hidden
                    #line 916 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for None.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 917 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 917 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes None and opens DES with value 1.
                @__w.Write(" data-cy=\"select-item-none\">None</option>\r\n                <option value=\"1\" ");
                
                #line default
                #line hidden
                
                #line 918 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against DES.
                if (Credential.PrivacyProtocol == LS.Enums.PrivacyProtocols.DES) { 
                    
                    #line default
                    #line hidden
                    #line 918 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for DES.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 919 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 919 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes DES and opens AES 128 with value 2.
                @__w.Write(" data-cy=\"select-item-des\">DES</option>\r\n                <option value=\"2\" ");
                
                #line default
                #line hidden
                
                #line 920 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against AES128.
                if (Credential.PrivacyProtocol == LS.Enums.PrivacyProtocols.AES128) { 
                    
                    #line default
                    #line hidden
                    #line 920 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for AES 128.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 921 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 921 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes AES 128 and opens AES 192 with value 3.
                @__w.Write(" data-cy=\"select-item-aes128\">AES 128</option>\r\n                <option value=\"3\" ");
                
                #line default
                #line hidden
                
                #line 922 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against AES192.
                if (Credential.PrivacyProtocol == LS.Enums.PrivacyProtocols.AES192) { 
                    
                    #line default
                    #line hidden
                    #line 922 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for AES 192.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 923 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 923 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes AES 192 and opens AES 256 with value 4.
                @__w.Write(" data-cy=\"select-item-aes192\">AES 192</option>\r\n                <option value=\"4\" ");
                
                #line default
                #line hidden
                
                #line 924 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against AES256.
                if (Credential.PrivacyProtocol == LS.Enums.PrivacyProtocols.AES256) { 
                    
                    #line default
                    #line hidden
                    #line 924 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for AES 256.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 925 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 925 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes AES 256 and opens Triple DES with value 5.
                @__w.Write(" data-cy=\"select-item-aes256\">AES 256</option>\r\n                <option value=\"5\" ");
                
                #line default
                #line hidden
                
                #line 926 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Matches against TripleDES.
                if (Credential.PrivacyProtocol == LS.Enums.PrivacyProtocols.TripleDES) { 
                    
                    #line default
                    #line hidden
                    #line 926 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker for Triple DES.
                    @__w.Write("selected=\"selected\"");
                    
                    #line default
                    #line hidden
                    
                    #line 927 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 927 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the privacy select and opens the Context row. Its input allows up to 100
                // characters.
                @__w.Write(" data-cy=\"select-item-triple-des\">Triple DES</option>\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    <tr class=\"snmpv3items\">  \r\n        <td>Context:</td>\r\n        <td>\r\n            <input type=\"text\" name=\"context\" id=\"context\" autocomplete=\"off\" style=\"width: 300px\" maxlength=\"100\" value=\"");
                
                #line default
                #line hidden
                #line 933 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Stored SNMP context, HTML-encoded into the value attribute.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.Context));
                
                #line default
                #line hidden
                #line 933 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the context row and the SNMPv3 block.
                @__w.Write("\"/>\r\n        </td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 935 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 936 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // SSH credentials get the private key textarea and the sudo password row. Both rows
            // carry class sshKey, which the subtype radio handler shows or hides.
            if (credType == LS.Enums.CredentialType.SSH) { 
                
                #line default
                #line hidden
                #line 937 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the first sshKey row. Its class attribute is completed by the visibility
                // test below.
                @__w.Write("    \r\n    <tr class=\"sshKey ");
                
                #line default
                #line hidden
                #line 938 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Writes display-none unless the stored subtype is None or SSHCertificate. So a
                // plain SSH credential starts with the key rows hidden, while SSHCertificate and
                // None start with them visible.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.SshSubType != LS.Enums.SshCredentialSubType.None && Credential.SshSubType != LS.Enums.SshCredentialSubType.SSHCertificate ? "display-none" : ""));
                
                #line default
                #line hidden
                
                #line 938 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The key textarea holds "*****" rather than the stored key. It is named sshKey
                // with id sshKeyArea, which is the id the add form's subtype handler clears.
                @__w.Write("\"> \r\n        <td style=\"vertical-align:top\">Private SSH key:</td> \r\n        <td><textarea name=\"sshKey\" id=\"sshKeyArea\" class=\"required\" rows=\"13\" style=\"width: 300px;\" data-cy=\"input-private-ssh-key\">*****</textarea></td> \r\n        <td  style=\"vertical-align:top\"><img class=\"infoIcon\" width=\"16\" height=\"16\" style=\"float:right;\" align=\"absmiddle\" title=\"\" src=\"");
                
                #line default
                #line hidden
                #line 940 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Prefix for the key help icon. The edit script attaches an example-image tooltip
                // to infoIcon.
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                #line 940 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the key row and opens the sudo row, which uses the same visibility class.
                @__w.Write("images/unknown16.png\" style=\"cursor: help;\"></td> \r\n    </tr> \r\n    <tr class=\"sshKey ");
                
                #line default
                #line hidden
                #line 942 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The sudo row follows the same rule as the key row, so the two appear or
                // disappear together.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.SshSubType != LS.Enums.SshCredentialSubType.None && Credential.SshSubType != LS.Enums.SshCredentialSubType.SSHCertificate ? "display-none" : ""));
                
                #line default
                #line hidden
                #line 942 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Sudo password input with the "*****" placeholder and its toggle. The edit script
                // shows the toggle after keyup in #passwordsudo.
                @__w.Write("\"> \r\n        <td><label for=\"passwordsudo\">Sudo Password</label></td> \r\n        <td><input type=\"password\" name=\"passwordsudo\" id=\"passwordsudo\" value=\"*****\" autocomplete=\"off\" style=\"width: 300px\"/></td> \r\n        <td class=\"frmerrorcontainer\"> \r\n            <input type=\"checkbox\" class=\"togglePasswordModeSudo\" id=\"togglepasswordsudo\"/> \r\n            <label for=\"togglepasswordsudo\">Show password</label> \r\n        </td> \r\n        <td> \r\n            <img class=\"infoImageBalloon\" width=\"16\" height=\"16\" style=\"float:right;\" align=\"absmiddle\" title=\"\" src=\"");
                
                #line default
                #line hidden
                
                #line 947 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Prefix for the sudo help icon.
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                #line 947 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The rel text on the help balloon starts with 1, followed by the tooltip text,
                // and closes the SSH block.
                @__w.Write("images/unknown16.png\" rel=\"1Used for sudo after initial connection\" style=\"cursor: help;\"/> \r\n        </td> \r\n \r\n    </tr> \r\n");
                
                #line default
                #line hidden
                #line 949 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 950 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            if (credType == LS.Enums.CredentialType.Airwatch || credType == LS.Enums.CredentialType.eSXi) { 
                
                #line default
                #line hidden
                #line 951 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the apiurl row. The input is named apiurl.
                @__w.Write("    \r\n    <tr class=\"apiurl\">\r\n        <td><label for=\"apiurl\">Server URL:</label></td>\r\n        <td><input type=\"text\" name=\"apiurl\" id=\"apiurl\" class=\"url required\" autocomplete=\"off\" placeholder=\"https://\" style=\"width: 300px;\" value=\"");
                
                #line default
                #line hidden
                #line 954 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Stored API URL, HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.ApiURL));
                
                #line default
                #line hidden
                #line 954 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the apiurl row.
                @__w.Write("\"/></td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 956 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 957 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // eSXi also gets an API key textarea with the "*****" placeholder, written after the
            // URL row rendered above.
            if (credType == LS.Enums.CredentialType.eSXi) { 
                
                #line default
                #line hidden
                #line 958 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The apikey textarea is required and holds the placeholder instead of the stored
                // key.
                @__w.Write("  \r\n    <tr class=\"apikey\">\r\n        <td style=\"vertical-align: top;\"><label for=\"apikey\">API Key:</label></td>\r\n        <td><textarea name=\"apikey\" id=\"apikey\" class=\"required\" rows=\"13\" style=\"width: 300px\">*****</textarea></td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 962 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 963 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // sccm credentials get an SCCM Server input prefilled with SccmServer and a help
            // balloon. This balloon's image src is written as a literal path, not through the
            // prefix.
            if (credType == LS.Enums.CredentialType.sccm) { 
                
                #line default
                #line hidden
                #line 964 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The sccmServer input has class required.
                @__w.Write("    \r\n    <tr class=\"sccmServer\">\r\n        <td><label for=\"sccmServer\">SCCM Server:</label></td>\r\n        <td><input type=\"text\" name=\"sccmServer\" id=\"sccmServer\" class=\"required\" autocomplete=\"off\"  style=\"width: 300px;\" value=\"");
                
                #line default
                #line hidden
                #line 967 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Stored SCCM server, HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.SccmServer));
                
                #line default
                #line hidden
                #line 967 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the sccm row. The balloon text names the accepted address forms.
                @__w.Write("\" data-cy=\"input-sccm-server\"/></td>\r\n        <td><img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help; padding-bottom: 4px;\" src=\"/images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1FQDN, Computer Name or IP address\">\r\n        </td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 970 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 971 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // LAPS credentials get two required rows: Domain Controller (lapsServer) and LAPS GPO
            // Name (lapsGpo).
            if (credType == LS.Enums.CredentialType.LAPS) { 
                
                #line default
                #line hidden
                #line 972 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the domain controller row. Its label carries a title with the long name.
                @__w.Write("    \r\n    <tr class=\"lapsServer\">\r\n        <td><label for=\"lapsServer\" title=\"Active Directory Local Administrator Password Server\">Domain Controller:</label></td>\r\n        <td><input type=\"text\" name=\"lapsServer\" id=\"lapsServer\" class=\"required\" autocomplete=\"off\" style=\"width: 300px;\" value=\"");
                
                #line default
                #line hidden
                #line 975 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Stored LAPS server, HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.LapsServer));
                
                #line default
                #line hidden
                #line 975 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the input and opens the help cell for the domain controller field.
                @__w.Write("\" data-cy=\"input-domain-controller\" /></td>\r\n        <td>\r\n            <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help; padding-bottom: 4px;\" src=\"");
                
                #line default
                #line hidden
                
                #line 977 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Prefix for the LAPS help icon.
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                #line 977 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the help row and opens the GPO name row.
                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1FQDN or IP address\">\r\n        </td>\r\n    </tr>\r\n    <tr class=\"lapsGpo\">\r\n        <td><label for=\"lapsGpo\" title=\"Laps GPO name\">LAPS GPO Name:</label></td>\r\n        <td><input type=\"text\" name=\"lapsGpo\" id=\"lapsGpo\" class=\"required\" autocomplete=\"off\" style=\"width: 300px;\" value=\"");
                
                #line default
                #line hidden
                #line 981 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Stored LAPS GPO name, HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Credential.LapsGpo));
                
                #line default
                #line hidden
                #line 981 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the GPO row and the LAPS block.
                @__w.Write("\" data-cy=\"input-laps-gpo-name\" /></td>\r\n    </tr>\r\n");
                
                #line default
                #line hidden
                #line 983 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden

            // Uses the license fetched at the start of the table. Without feature access, the
            // types listed in the next test get an extra row.
            if (!license.HasAccessToFeatures()) {
                // The type list checked here has eight members: VMware, SqlServer, AmazonAWS,
                // Office365, AzureNetCloud, intune, ChromeOS and eSXi. The warning-icon test at
                // the top lists sccm as well.
                if (credType == LS.Enums.CredentialType.VMware
                || credType == LS.Enums.CredentialType.SqlServer
                || credType == LS.Enums.CredentialType.AmazonAWS
                || credType == LS.Enums.CredentialType.Office365
                || credType == LS.Enums.CredentialType.AzureNetCloud
                || credType == LS.Enums.CredentialType.intune
                || credType == LS.Enums.CredentialType.ChromeOS
                || credType == LS.Enums.CredentialType.eSXi)
                {
                    
                    #line default
                    #line hidden
                    #line 985 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens a two-column cell for the feature error content.
                    @__w.Write("\r\n    <tr>\r\n        <td colspan=\"2\">\r\n        ");
                    
                    #line default
                    #line hidden
                    #line 987 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Runs FeatureError.aspx under the path prefix, passing the integer of
                    // RestrictedFeature.Credentials as the feature query value. The error content
                    // therefore comes from that page rather than from markup written here.
                    Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + (int)LS.Enums.RestrictedFeature.Credentials);
                    
                    #line default
                    #line hidden
                    #line 987 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the feature error row.
                    @__w.Write("\r\n        </td>\r\n    </tr>\r\n");
                    
                    #line default
                    #line hidden
                    #line 990 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
            }
            
            #line default
            #line hidden
            
            #line 990 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the table and opens the hidden credtype input. The posted form uses it to
            // carry the type, since the edit form shows no type selector.
            @__w.Write("\r\n</table>\r\n\r\n<input type=\"hidden\" id=\"credtype\" name=\"credtype\" value=\"");
            
            #line default
            #line hidden
            
            #line 993 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Posts the type as its integer. This reads Credential.CredType, which equals the
            // local credType.
            @__w.Write(System.Web.HttpUtility.HtmlEncode((int)Credential.CredType));
            
            #line default
            #line hidden
            
            #line 993 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the hidden input. This is the last output of the edit form body.
            @__w.Write("\"/>\r\n        \r\n");
            
            #line default
            #line hidden
            
        }
        
        /// <summary>
        /// Creates the "Show password" checkbox, stores it in the ScanSSHLink field and configures
        /// it. addcredfrm adds it first, so its render method reaches it as
        /// parameterContainer.Controls[0]. The add script changes its label text through
        /// label[for="ScanSSHLink"] when the type changes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlScanSSHLink() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 6 "F:\Scanning\Credentials\credentialsactions.aspx"
            
            #line default
            #line hidden
            // A new CheckBox for each page instance. It is assigned to the inherited field before
            // its attributes are set.
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.ScanSSHLink = @__ctrl;
            #line 270 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Applies the page theme's skin for CheckBox, if any, before the explicit attributes
            // and text are set.
            @__ctrl.ApplyStyleSheetSkin(this);
            #line 271 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The togglePasswordMode class links this checkbox to the add script's show/hide
            // handler, which switches #password between text and password inputs.
            @__ctrl.Attributes.Add("class", "togglePasswordMode");
            #line default
            #line hidden
            
            #line 272 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The rel attribute holds "password1". The show/hide handler shown picks its target by
            // class, not by this value.
            @__ctrl.Attributes.Add("rel", "password1");
            
            #line default
            #line hidden
            
            #line 6 "F:\Scanning\Credentials\credentialsactions.aspx"
            // A fixed ID. The add script's label selectors and the #ScanSSHLink style rule rely on
            // it.
            @__ctrl.ID = "ScanSSHLink";
            
            #line default
            #line hidden
            #line 6 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Initial label text. The add script replaces it with "Show community" or "Show
            // secret" for Community and the Azure types, and sets it back for the others.
            @__ctrl.Text = "Show password";
            
            #line default
            #line hidden
            // Returned to __BuildControladdcredfrm, which adds it as the form's first child.
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the "Show thumbprint" checkbox. It is not stored in any field and is reached
        /// only as addcredfrm's second child, parameterContainer.Controls[1].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControl__control2() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            #line 277 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            
            #line default
            #line hidden
            // A new checkbox for each page instance. No field keeps a reference to it.
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            #line 279 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Applies any theme skin before the attributes are set, as for the password toggle.
            @__ctrl.ApplyStyleSheetSkin(this);
            #line 280 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The toggleCertificateThumbprintMode class is matched by the add script's toggle
            // handler, which targets #certificateThumbprint.
            @__ctrl.Attributes.Add("class", "toggleCertificateThumbprintMode");
            #line default
            #line hidden
            
            #line 281 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The rel attribute holds "thumbprint". The handler chooses its target from the class.
            @__ctrl.Attributes.Add("rel", "thumbprint");
            
            #line default
            #line hidden
            #line 282 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Fixed label text. Nothing in the scripts here changes it.
            @__ctrl.Text = "Show thumbprint";
            #line default
            #line hidden
            // Returned to the add form builder, which adds it as the second child.
            return @__ctrl;
        }

        /// <summary>
        /// Builds the add form: a multipart POST form with class frmConfigPopup. It adds the two
        /// toggle checkboxes in a fixed order, password toggle first and thumbprint toggle second,
        /// because __Renderaddcredfrm renders them by index. Swapping the two AddParsedSubObject
        /// calls would place each checkbox in the other's row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdcredfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            
            #line default
            #line hidden
            // The new form is assigned to the inherited addcredfrm field before it is configured.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addcredfrm = @__ctrl;
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The form posts. No action is set here, so the browser posts to the current page
            // address.
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // multipart/form-data encoding is set on the add form. The posted fields are text
            // inputs, selects and textareas.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            #line 354 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // This class is matched by form.frmConfigPopup .scanserverSelect in the add style
            // block, which sets the width of the scanserver selects.
            @__ctrl.Attributes.Add("class", "frmConfigPopup");
            #line default
            #line hidden
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The add script's selector #addcredfrm #__VIEWSTATE relies on this ID.
            @__ctrl.ID = "addcredfrm";
            
            #line default
            #line hidden
            
            #line 269 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Builds the password toggle first.
            System.Web.UI.WebControls.CheckBox @__ctrl1 = this.@__BuildControlScanSSHLink();
            
            #line default
            #line hidden
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The form is cast to IParserAccessor so that children can be added the same way
            // parsed markup would add them.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line default
            #line hidden
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Adding the password toggle first makes it Controls[0] of this form.
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 277 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Builds the thumbprint toggle second.
            System.Web.UI.WebControls.CheckBox @__ctrl2 = this.@__BuildControl__control2();
            
            #line default
            #line hidden
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // A second accessor cast for the same form object.
            global::System.Web.UI.IParserAccessor @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line default
            #line hidden
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The thumbprint toggle becomes Controls[1].
            @__parser1.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // From here on the form's output comes from __Renderaddcredfrm, which places the two
            // children by index.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaddcredfrm));
            #line default
            #line hidden
            // Returned to __BuildControlTree, which adds it as the page's second child, index 1.
            return @__ctrl;
        }

        /// <summary>
        /// Writes the add table addcreddd. The type dropdown is filtered by feature toggles and by
        /// the mapping request values. Every optional row is written hidden with display-none, and
        /// the add script shows the rows that fit the selected type. Scanserver selects are written
        /// only when more than one scan server exists. The feature-error row is always written,
        /// hidden, so the script can reveal it.
        /// </summary>
        private void @__Renderaddcredfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 10 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Fixed table layout with four columns of 150, 300, 25 and 140 pixels. The type
            // caption carries an unlimitedassetswarning icon that starts hidden.
            @__w.Write("\r\n    <div>\r\n        <table id=\"addcreddd\" style=\"width: 650px; table-layout: fixed;\">\r\n            <colgroup>\r\n                <col width=\"150\"/>\r\n                <col width=\"300\"/>\r\n                <col width=\"25\" />\r\n                <col width=\"140\"/>\r\n            </colgroup>\r\n            <tr>\r\n                <td>\r\n                    <span style=\"margin-bottom: 10px;\">Type: \r\n                        <img class=\"unlimitedassetswarning display-none\" alt=\"\" src=\"");
            
            #line default
            #line hidden
            
            #line 18 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Prefix for the warning icon path.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 18 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Closes the warning icon and opens the type select with id type. The add script's
            // change handler is bound to #type.
            @__w.Write("images/Warning16.png\" width=\"16\" height=\"16\" align=\"right\"/>\r\n                    </span>\r\n                </td>                    \r\n                <td>                   \r\n                    <select id=\"type\" data-cy=\"addCredentialTypeSelection\" name=\"type\" ");
            
            #line default
            #line hidden
            
            #line 21 "F:\Scanning\Credentials\credentialsactions.aspx"
            // When the request value to is "Windows" or "uniquewin", the type select is disabled.
            // Browsers do not submit disabled fields, so no type value is posted in that case.
            if (Request["to"] == "Windows" || Request["to"] == "uniquewin") { 
                
                #line default
                #line hidden
                #line 21 "F:\Scanning\Credentials\credentialsactions.aspx"
                // disabled attribute written inside the open select tag.
                @__w.Write(" disabled=\"disabled\" ");
                
                #line default
                #line hidden
                
                #line 21 "F:\Scanning\Credentials\credentialsactions.aspx"
            }
            
            #line default
            #line hidden
            #line 21 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Closes the select tag and begins the options.
            @__w.Write(" style=\"width: 300px;\">\r\n                        ");
            
            #line default
            #line hidden

            #line 286 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Types listed here are removed from the dropdown. With the list empty, the filter at
            // 1565 keeps every type.
            List<LS.Enums.CredentialType> disabledCredentialTypes = new List<LS.Enums.CredentialType>
            {
            };
            
            #line default
            #line hidden
            
            #line 290 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Enum.GetValues returns one entry per enum member, so two members sharing a numeric
            // value give duplicates. Distinct keeps one of them, and then the disabled list is
            // applied.
            IEnumerable<LS.Enums.CredentialType> values = ((LS.Enums.CredentialType[])Enum.GetValues(typeof(LS.Enums.CredentialType))).Distinct().Where(type => !disabledCredentialTypes.Contains(type));
            
            #line default
            #line hidden
            
            #line 292 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Options are sorted by their description text, so the dropdown is alphabetical by
            // display name rather than by numeric value.
            List<LS.Enums.CredentialType> list = values.OrderBy<LS.Enums.CredentialType, string>(x => x.GetDescription()).ToList<LS.Enums.CredentialType>();
            
            #line default
            #line hidden
            
            #line 294 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // mtype values that select the microsoftcloudserviceV2 type in the mapping filter.
            // They are compared against the lowercased s, so "azureAd" in this list cannot equal a
            // lowercased request value.
            List<string> microsoft365Requests = new List<string> { "intunev2", "office365v2", "azureAd" };
            
            #line default
            #line hidden
            
            #line 296 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Types that are always left out of the add dropdown: Airwatch, intune and Office365.
            // Their fields and script branches stay in the page, but no option is written for
            // them.
            List<LS.Enums.CredentialType> featureToggleCredentialTypes = new List<LS.Enums.CredentialType>
                    {
                        LS.Enums.CredentialType.Airwatch,
                        LS.Enums.CredentialType.intune,
                        LS.Enums.CredentialType.Office365
                    };
            
            #line default
            #line hidden
            
            #line 304 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // When the LAPS feature toggle is off, LAPS joins the skipped types. When it is on,
            // LAPS is offered.
            if (!Ralvorix.FeatureToggles.FeatureTogglesProvider.IsLapsEnabled)
                        { featureToggleCredentialTypes.Add(LS.Enums.CredentialType.LAPS); }
            
            #line default
            #line hidden
            #line 306 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes one option per remaining type, in description order.
            foreach (LS.Enums.CredentialType type in list) { 
                
                #line default
                #line hidden
                
                #line 307 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Skipping happens before the mapping filter, so a toggled-off type never appears,
                // whatever mapping is requested.
                if (featureToggleCredentialTypes.Contains(type)) continue;
                
                #line default
                #line hidden
                #line 310 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // With to=mapping, the dropdown is narrowed to the types that suit the mapping
                // kind in mtype.
                if (Request["to"] == "mapping") { 
                    
                    #line default
                    #line hidden
                    
                    #line 315 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Lowercases mtype once. The != "" checks in the filter compare the raw
                    // Request["mtype"], while the equality checks use this lowercased copy.
                    string s = Request["mtype"].ToLowerInvariant();
                    
                    #line default
                    #line hidden
                    
                    #line 316 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // A type is skipped when any clause matches. Examples: mtype "aws" keeps only
                    // AmazonAWS. "dom", "windows", "windowscomputer" or "workgroupordomain" keep
                    // only WindowsMachine and LAPS. "ipaddress" drops AmazonAWS, Office365,
                    // AzureNetCloud, intune, microsoftcloudserviceV2, sccm, eSXi and ChromeOS, but
                    // keeps VMware, Community, SNMPv3, SSH, SqlServer, Oracle and WindowsMachine.
                    // An empty mtype turns off the "other type" clauses, but because "" is not
                    // ipaddress or iprange it still drops VMware, Community, SNMPv3, SSH,
                    // SqlServer and Oracle.
                    if ((s == "dom" || s == "windows" || s == "windowscomputer" || s == "workgroupordomain") && (type != LS.Enums.CredentialType.WindowsMachine && type != LS.Enums.CredentialType.LAPS) || (s == "aws" && type != LS.Enums.CredentialType.AmazonAWS) || (s != "aws" && Request["mtype"] != "" && type == LS.Enums.CredentialType.AmazonAWS) || (s == "office365" && type != LS.Enums.CredentialType.Office365) || (s != "office365" && Request["mtype"] != "" && type == LS.Enums.CredentialType.Office365) || (s == "azure" && type != LS.Enums.CredentialType.AzureNetCloud) || (s != "azure" && Request["mtype"] != "" && type == LS.Enums.CredentialType.AzureNetCloud) || (s == "intune" && type != LS.Enums.CredentialType.intune) || (s != "intune" && Request["mtype"] != "" && type == LS.Enums.CredentialType.intune) || (microsoft365Requests.Contains(s) && type != LS.Enums.CredentialType.microsoftcloudserviceV2) || (!microsoft365Requests.Contains(s) && Request["mtype"] != "" && type == LS.Enums.CredentialType.microsoftcloudserviceV2) || (s == "sccm" && type != LS.Enums.CredentialType.sccm) || (s != "sccm" && Request["mtype"] != "" && type == LS.Enums.CredentialType.sccm) || (s != "ipaddress" && s != "iprange" && (type == LS.Enums.CredentialType.VMware || type == LS.Enums.CredentialType.Community || type == LS.Enums.CredentialType.SNMPv3 || type == LS.Enums.CredentialType.SSH || type == LS.Enums.CredentialType.SqlServer || type == LS.Enums.CredentialType.Oracle)) || ((s == "ipaddress" || s == "iprange") && (type == LS.Enums.CredentialType.eSXi || type == LS.Enums.CredentialType.ChromeOS)))
                    {
                        #line 318 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Leaves out the option for this type and moves on to the next one.
                        continue;
                        #line default
                        #line hidden
                    }
                    
                    #line default
                    #line hidden
                }
                    
                #line 320 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the option tag. A selected attribute may be added next.
                @__w.Write("\r\n                                <option  ");
                
                #line default
                #line hidden
                #line 322 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // WindowsMachine is preselected. If filtering removed it, no option carries
                // selected and the browser shows the first remaining one.
                if (type == LS.Enums.CredentialType.WindowsMachine) { 
                    
                    #line default
                    #line hidden
                    #line 323 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Selection marker written inside the open option tag.
                    @__w.Write(" selected=\"selected\" ");
                    
                    #line default
                    #line hidden
                    
                    #line 324 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 324 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Begins the value attribute.
                @__w.Write("\n                                    value=\"");

                #line default
                #line hidden
                
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The option value is the type's integer. The add script compares this.value with
                // the integers it writes for each type.
                @__w.Write(System.Web.HttpUtility.HtmlEncode((int)type));
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Each option carries an inline background image of its type icon.
                @__w.Write("\" style=\"background-image: url(");
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Prefix for the option icon.
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Literal folder written between the prefix and the icon file name.
                @__w.Write("images/");
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Icon file name for this type.
                @__w.Write(LS.Enums.CredentialTypeMethods.GetIcon(type));
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Ends the inline style. The option gets class credTypeOption and its id attribute
                // is completed next.
                @__w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\" class=\"credTypeOption\" id=\"");
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The id and the data-cy attribute both come from GetDataCyValue, encoded, so the
                // two stay identical for each option.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetDataCyValue(type)));
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens data-cy with the same value as the id.
                @__w.Write("\" data-cy=\"");
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Same GetDataCyValue result as the id.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Enums.CredentialTypeMethods.GetDataCyValue(type)));
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the option's opening tag. Its text follows.
                @__w.Write("\">");
                
                #line default
                #line hidden
                
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The visible option text is the encoded description, the same text the list was
                // sorted by.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription<LS.Enums.CredentialType>(type)));
                
                #line default
                #line hidden
                #line 325 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the option and continues the loop.
                @__w.Write("\r\n                                </option> \r\n                       \r\n                        ");
                
                #line default
                #line hidden
                #line 328 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            
            #line 328 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the select and opens the infoType help icon. The add script later sets its
            // rel to "i||" plus the chosen value.
            @__w.Write("\r\n                    </select>\r\n                </td>\r\n                <td>\r\n                    <img id=\"infoType\" class=\"popup\" width=\"16\" height=\"16\" align=\"absmiddle\" title=\"\" src=\"");
            
            #line default
            #line hidden
            
            #line 333 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Prefix for the help icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 333 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the fixed rows of the add form: name, the SSH subtype radios (SSH checked by
            // default), the Microsoft cloud and Azure application ID rows, the login row with the
            // Windows validation classes, the Microsoft cloud auth select, and the password row.
            // Rows marked display-none stay hidden until the add script shows them.
            @__w.Write("images/unknown16.png\" style=\"cursor: help;\" >\r\n                </td>\r\n            </tr>\r\n            <tr id=\"namerow\">\r\n                <td>Name:</td>\r\n                <td><input type=\"text\" name=\"name\" id=\"name\" data-cy=\"input-cred-name\" class=\"required\" autocomplete=\"off\" style=\"width: 300px\" maxlength=\"100\"/></td>\r\n            </tr>\r\n            <tr id=\"sshSubTypeRow\" class=\"display-none\">\r\n                <td>Select Type:</td>\r\n                <td>\r\n                    <span class=\"inline-block\" style=\"float: none;\"><input type=\"radio\" value=\"");
            
            #line default
            #line hidden
            
            #line 341 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Integer value of the SSH subtype for the first radio.
            @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.SshCredentialSubType.SSH));
            
            #line default
            #line hidden
            #line 341 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The SSH radio is written checked. The add script re-checks #sshRadio each time the
            // type changes.
            @__w.Write("\" class=\"sshSubType\" name=\"sshSubType\" id=\"sshRadio\" checked=\"checked\" style=\"float: left;\"/><label for=\"sshRadio\" style=\"padding-top: 3px;\">SSH</label></span>\r\n                    <span class=\"inline-block\" style=\"float: none;\"><input type=\"radio\" value=\"");
            
            #line default
            #line hidden
            
            #line 342 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Integer value of the SSH Certificate subtype.
            @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.SshCredentialSubType.SSHCertificate));
            
            #line default
            #line hidden
            #line 342 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the radios and writes the next rows, ending inside the password row's last
            // cell, where the toggle checkbox goes.
            @__w.Write("\" class=\"sshSubType\" name=\"sshSubType\" id=\"sshCertificateRadio\" style=\"float: left;\"/><label for=\"sshCertificateRadio\" style=\"padding-top: 3px;\">SSH Certificate</label></span>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"microsoftcloudservice display-none\">\r\n                <td><label for=\"overridingApplicationId\">Application (client) ID:</label></td>\r\n                <td><input type=\"text\" name=\"microsoftcloudserviceAppId\" id=\"appId\" data-cy=\"input-cred-application-id\" class=\"required appId\" autocomplete=\"off\" style=\"width: 300px;\"/></td>\r\n            </tr>\r\n            <tr class=\"azure display-none\">\r\n                <td><label for=\"appId\">Application (client) ID:</label></td>\r\n                <td><input type=\"text\" name=\"appId\" id=\"appId\" class=\"azureRequired\" autocomplete=\"off\" placeholder=\"\" style=\"width: 300px;\" data-cy=\"text-field-application-client-id\"/></td>\r\n            </tr>\r\n            <tr id=\"loginrow\">\r\n                <td><label id=\"loginlabel\" ofr=\"login\">Login:</label></td>\r\n                <td>\r\n                <input type=\"text\" name=\"login\" id=\"login\" data-cy=\"input-cred-login\" class=\"required windowslogin nospecialsigns usernamecheck\" autocomplete=\"off\" style=\"width: 300px\" maxlength=\"500\"/>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"microsoftcloudservice display-none\">  \r\n                <td>Authentication type:</td>\r\n                <td>\r\n                    <select id=\"microsoftcloudserviceAuthType\" name=\"microsoftcloudserviceAuthType\" style=\"width: 300px\" data-cy=\"select-authentication-type\">\r\n                        <option value=\"0\" data-cy=\"select-item-client-secret\">Client secret</option>\r\n                        <option value=\"1\" data-cy=\"select-item-certificate-thumbprint\">Certificate thumbprint</option>\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n            <tr id=\"passwordRow\">  \r\n               <td id=\"cellpassword\">Password:</td>\r\n                <td><input type=\"password\" name=\"password\" id=\"password\" data-cy=\"input-cred-password\" class=\"required\" autocomplete=\"off\" style=\"width: 300px\" maxlength=\"500\"/></td>\r\n                <td></td>\r\n                <td>");
            
            #line default
            #line hidden
            
            #line 369 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Renders the form's first child, the password toggle, into the password row. This
            // depends on ScanSSHLink being added first.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            #line 369 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the certificate thumbprint row, hidden, and opens its last cell for the
            // second toggle.
            @__w.Write("</td>\r\n            </tr>\r\n            <tr id=\"certificateThumbprintRow\" class=\"display-none\">  \r\n                <td id=\"cellCertificateThumbprint\">Certificate thumbprint:</td>\r\n                <td><input type=\"password\" name=\"certificateThumbprint\" id=\"certificateThumbprint\" class=\"required\" autocomplete=\"off\" style=\"width: 300px\" maxlength=\"500\"/>\r\n                <td></td>\r\n                <td>");
            
            #line default
            #line hidden
            
            #line 374 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Renders the form's second child, the thumbprint toggle, into the thumbprint row.
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line default
            #line hidden
            #line 374 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the intune application ID row, hidden, then opens the "Create target for"
            // table that the Microsoft cloud type shows.
            @__w.Write("</td>\r\n            </tr>\r\n            <tr class=\"intune display-none\">\r\n                <td><label for=\"intuneAppId\">Application ID:</label></td>\r\n                <td><input type=\"text\" name=\"intuneAppId\" id=\"intuneAppId\" class=\"intuneRequired\" autocomplete=\"off\" placeholder=\"\" style=\"width: 300px;\"/></td>\r\n            </tr>\r\n        <tr class=\"microsoftcloudservice display-none\">\r\n                <td><label for=\"createMicrosoftCloudServiceTargets\">Create target for:</label></td>\r\n                <td>\r\n                    <table class=\"mcsCreateTargetForTable\">\r\n                        ");
            
            #line default
            #line hidden
            
            #line 382 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The Azure AD target checkbox is written only when its feature toggle is on. The
            // Microsoft 365 and Intune target checkboxes below are written regardless of the
            // toggle.
            if (Ralvorix.FeatureToggles.FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled) {
                
                #line default
                #line hidden
                #line 383 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Checkbox toggleCreateAzureAdTarget. Its label text is written as an encoded
                // literal.
                @__w.Write("\r\n                            <tr>\r\n                                <td><input type=\"checkbox\" data-cy=\"check-create-azuread-target\" id=\"toggleCreateAzureAdTarget\" name=\"toggleCreateAzureAdTarget\" /></td>\r\n                                <td><label for=\"toggleCreateAzureAdTarget\">");
                
                #line default
                #line hidden
                
                #line 385 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // The label text is a fixed string passed through HtmlEncode.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)"));
                
                #line default
                #line hidden
                #line 385 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the Azure AD checkbox row.
                @__w.Write("</label></td>\r\n                            </tr>\n                            ");
                
                #line default
                #line hidden
                
                #line 386 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // A scanserver select for the Azure AD target is written only when there are at
                // least two scan server rows. With one or none, no select is written and no choice
                // is posted.
                if (ScanServers.Rows.Count > 1) {
                    
                    #line default
                    #line hidden
                    #line 387 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens the azureAdScanserverSelect select.
                    @__w.Write("\n                                <tr>\n                                    <td></td>\n                                    <td>\n                                        Scanserver:\n                                        <select class=\"scanserverSelect\" id=\"azureAdScanserverSelect\" name=\"azureAdScanserverSelect\">    \r\n                                            ");
                    
                    #line default
                    #line hidden
                    
                    #line 393 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // One option per scan server row. Value, data-cy and text all come from the
                    // Servername column.
                    foreach (DataRow row in ScanServers.Rows)
                                            {
                                                
                    
                    #line default
                    #line hidden
                    #line 395 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens one option.
                    @__w.Write("\r\n                                                <option value=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 396 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // The server name, encoded, is the posted value.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 396 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens the data-cy attribute, which is prefixed with option-.
                    @__w.Write("\" data-cy=\"option-");
                    
                    #line default
                    #line hidden
                    
                    #line 396 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Same server name inside data-cy.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 396 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option tag.
                    @__w.Write("\">");
                    
                    #line default
                    #line hidden
                    
                    #line 397 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // The same server name as visible text.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 397 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option.
                    @__w.Write("</option>\r\n                                            ");
                    
                    #line default
                    #line hidden
                    
                    #line 398 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 398 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the Azure AD scanserver select and its row.
                @__w.Write("\r\n                                        </select>\r\n                                </td></tr>\r\n                                ");
                
                #line default
                #line hidden
                
                #line 402 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                
                #line 403 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 403 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Microsoft 365 target checkbox, written whenever this form renders.
            @__w.Write("\r\n                        <tr>\r\n                            <td><input type=\"checkbox\" data-cy=\"check-create-office365v2-target\" id=\"toggleCreateOffice365V2Target\" name=\"toggleCreateOffice365V2Target\" /></td>\r\n                            <td><label for=\"toggleCreateOffice365V2Target\">");
            
            #line default
            #line hidden
            
            #line 405 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Fixed label text, encoded.
            @__w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft 365"));
            
            #line default
            #line hidden
            #line 405 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the Microsoft 365 checkbox row.
            @__w.Write("</label></td>                   \r\n                        </tr>\n                        ");
            
            #line default
            #line hidden
            
            #line 406 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Same rule as for Azure AD: at least two scan servers are needed for the Microsoft
            // 365 scanserver select.
            if (ScanServers.Rows.Count > 1) {
                
                #line default
                #line hidden
                #line 407 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens office365V2ScanserverSelect.
                @__w.Write("\n                            <tr>\r\n                                <td ></td>\r\n                                <td>\n                                    Scanserver:\r\n                                    <select class=\"scanserverSelect\" id=\"office365V2ScanserverSelect\" name=\"office365V2ScanserverSelect\">\r\n    \r\n                                        ");
                
                #line default
                #line hidden
                
                #line 414 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // One option per scan server row, taken from the Servername column.
                foreach (DataRow row in ScanServers.Rows)
                                        {
                                        
                    
                    #line default
                    #line hidden
                    #line 416 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens one option.
                    @__w.Write("\r\n                                            <option value=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 417 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Encoded server name as the value.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 417 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens data-cy.
                    @__w.Write("\" data-cy=\"option-");
                    
                    #line default
                    #line hidden
                    
                    #line 417 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Server name in data-cy.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 417 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option tag.
                    @__w.Write("\">");
                    
                    #line default
                    #line hidden
                    
                    #line 418 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Server name as the option text.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 418 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option.
                    @__w.Write("</option>\r\n                                        ");
                    
                    #line default
                    #line hidden
                    
                    #line 419 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 419 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the Microsoft 365 scanserver row.
                @__w.Write("\r\n                                    </select>\r\n                                </td>\n                            </tr>\r\n                        ");
                
                #line default
                #line hidden
                
                #line 423 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 423 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Intune target checkbox, written whenever this form renders.
            @__w.Write("\r\n                        <tr>\r\n                            <td><input type=\"checkbox\" data-cy=\"check-create-intunev2-target\" id=\"toggleCreateIntuneV2Target\" name=\"toggleCreateIntuneV2Target\" /></td>\r\n                            <td><label for=\"toggleCreateIntuneV2Target\">Intune</label></td>\r\n                        </tr>\n                        ");
            
            #line default
            #line hidden
            
            #line 427 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // At least two scan servers are needed for the Intune scanserver select.
            if (ScanServers.Rows.Count > 1) {
                
                #line default
                #line hidden
                #line 428 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens intuneV2scanserverSelect.
                @__w.Write("\n                            <tr>\r\n                                <td ></td>\r\n                                <td>Scanserver:\r\n                                    <select class=\"scanserverSelect\" id=\"intuneV2scanserverSelect\" name=\"intuneV2scanserverSelect\">\r\n    \r\n                                        ");
                
                #line default
                #line hidden
                
                #line 435 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // One option per scan server row.
                foreach (DataRow row in ScanServers.Rows)
                                        {
                                     
                    
                    #line default
                    #line hidden
                    #line 437 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens one option.
                    @__w.Write("\r\n                                            <option value=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 438 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Encoded server name as the value.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 438 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens data-cy.
                    @__w.Write("\" data-cy=\"option-");
                    
                    #line default
                    #line hidden
                    
                    #line 438 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Server name in data-cy.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 438 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option tag.
                    @__w.Write("\">");
                    
                    #line default
                    #line hidden
                    
                    #line 439 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Server name as the option text.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 439 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option.
                    @__w.Write("</option>\r\n                                        ");
                    
                    #line default
                    #line hidden
                    
                    #line 440 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 440 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the Intune scanserver row.
                @__w.Write("\r\n                                    </select>\r\n                                </td>\n                            </tr>\r\n                        ");
                
                #line default
                #line hidden
                
                #line 444 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 444 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the hidden SNMPv3 rows with default options, without the edit form's
            // per-option selection, and the hidden fipsenabled warning icon. The add script
            // removes that icon's hidden class when MD5 (value 1) is chosen on a host where
            // FIPS-only algorithms are enforced.
            @__w.Write("\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"snmpv3items display-none\">\r\n                <td><label for=\"password2\">Encryption key:</label></td>\r\n                <td><input type=\"password\" name=\"password2\" id=\"password2\" autocomplete=\"off\" style=\"width: 300px\" data-cy=\"input-encryption-key\"/></td>\r\n                <td></td>\r\n                <td>\r\n                    <input type=\"checkbox\" class=\"togglePasswordMode2\" id=\"togglepassword2\"/>\r\n                    <label for=\"togglepassword2\">Show encryption key</label>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"snmpv3items display-none\">  \r\n               <td>Authentication type:</td>\r\n                <td>\r\n                    <select id=\"authtype\" name=\"authtype\" style=\"width: 300px\" data-cy=\"select-authentication-type\">\r\n                        <option value=\"0\" data-cy=\"select-item-none\">None</option>\r\n                        <option value=\"1\" data-cy=\"select-item-md5\">MD5</option>\r\n                        <option value=\"2\" data-cy=\"select-item-sha1\">SHA1</option>\r\n                        <option value=\"3\" data-cy=\"select-item-sha256\">SHA256</option>\r\n                        <option value=\"4\" data-cy=\"select-item-sha384\">SHA384</option>\r\n                        <option value=\"5\" data-cy=\"select-item-sha512\">SHA512</option>\r\n                    </select>\r\n                </td>\r\n                <td>\r\n                    <img id=\"fipsenabled\" class=\"infoImageBalloon hidden\" alt=\"\" style=\"cursor: help;\" src=\"");
            
            #line default
            #line hidden
            
            #line 461 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Prefix for the FIPS warning icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 461 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the remaining hidden rows: privacy select, context, the SNMP v1/v2 checkboxes
            // (both checked), the SSH key and sudo rows, the ChromeOS JSON key, the API URL and
            // key, and the SCCM server, ending at the SCCM help icon's src. The key textareas
            // start with a single space.
            @__w.Write("images/Warning16.png\" width=\"16\" height=\"16\" align=\"left\" rel=\"1FIPS is enabled on this server. Authentication Type: MD5 is not a FIPS compliant protocol which may result in a failing scan on a FIPS compliant scanserver!\" />\r\n                </td> \r\n            </tr>\r\n            <tr class=\"snmpv3items display-none\">  \r\n               <td>Privacy type:</td>\r\n                <td>\r\n                    <select id=\"privacytype\" name=\"privacytype\" style=\"width: 300px\" data-cy=\"select-privacy-type\">\r\n                        <option value=\"0\" data-cy=\"select-item-none\">None</option>\r\n                        <option value=\"1\" data-cy=\"select-item-des\">DES</option>\r\n                        <option value=\"2\" data-cy=\"select-item-aes128\">AES 128</option>\r\n                        <option value=\"3\" data-cy=\"select-item-aes192\">AES 192</option>\r\n                        <option value=\"4\" data-cy=\"select-item-aes256\">AES 256</option>\r\n                        <option value=\"5\" data-cy=\"select-item-triple-des\">Triple DES</option>\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"snmpv3items display-none\">  \r\n                <td>Context:</td>\r\n                <td>\r\n                    <input type=\"text\" name=\"context\" id=\"context\" autocomplete=\"off\" style=\"width: 300px\" maxlength=\"100\" data-cy=\"input-context\"/>\r\n                </td>\r\n            </tr>\r\n            <tr class=\"snmpv12items display-none\">\r\n                <td>&nbsp;</td>\r\n                <td>\r\n                    <table>\r\n                        <tr>\r\n                            <td><input type=\"checkbox\" id=\"usesnmp1\" name=\"usesnmp1\" checked=\"checked\"/></td>\r\n                            <td><label for=\"usesnmp1\">Use SNMP(v1)</label></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td><input type=\"checkbox\" id=\"usesnmp2\" name=\"usesnmp2\" checked=\"checked\"/></td>\r\n                            <td><label for=\"usesnmp2\">Use SNMP(v2)</label></td>\r\n                        </tr>\r\n                    </table>\r\n                </td>\r\n            </tr>\r\n             <tr class=\"sshKey display-none\">\r\n                    <td style=\"vertical-align: top;\">Private SSH key:</td>\r\n                    <td><textarea name=\"sshKey\" id=\"sshKey\" class=\"required\" rows=\"13\" style=\"width: 300px\" data-cy=\"input-private-ssh-key\"> </textarea></td>\r\n                 <td style=\"vertical-align: top;\"><img class=\"infoIcon\" width=\"16\" height=\"16\" align=\"absmiddle\" title=\"\" src=\"");
            
            #line default
            #line hidden
            
            #line 512 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Prefix for the SSH key help icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 512 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the key row and opens the sudo row's help icon.
            @__w.Write("images/unknown16.png\" style=\"cursor: help; margin-left: 0px;\"></td>\r\n            </tr>\r\n            <tr class=\"sshKey display-none\">\r\n                <td><label for=\"passwordsudo\">Sudo Password:</label></td>\r\n                <td><input type=\"password\" name=\"passwordsudo\" id=\"passwordsudo\" autocomplete=\"off\" style=\"width: 300px\"/></td>\r\n                <td><img class=\"infoImageBalloon\" width=\"16\" height=\"16\" align=\"absmiddle\" title=\"\" src=\"");
            
            #line default
            #line hidden
            
            #line 514 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Prefix for the sudo help icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 514 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the sudo toggle and the ChromeOS JSON key row up to its help icon.
            @__w.Write("images/unknown16.png\" rel=\"1Used for sudo after initial connection\" style=\"cursor: help;\"/></td>\r\n                <td>\r\n                    <input type=\"checkbox\" class=\"togglePasswordModeSudo\" id=\"togglepasswordsudo\"/>\r\n                    <label for=\"togglepasswordsudo\">Show password</label>                    \r\n                </td>\r\n            </tr>\r\n            <tr class=\"chromeOs display-none\">\r\n                <td style=\"vertical-align: top;\"><label for=\"chromeOsJsonKey\">JSON Key:</label></td>\r\n                <td><textarea name=\"jsonKey\" id=\"jsonKey\" class=\"required json\" rows=\"13\" style=\"width: 300px\" data-cy=\"textarea-field-json-key\"> </textarea></td>\r\n                <td style=\"vertical-align: top;\"><img class=\"jsonKeyInfoIcon\" width=\"16\" height=\"16\" align=\"absmiddle\" title=\"\" src=\"");
            
            #line default
            #line hidden
            
            #line 519 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Prefix for the JSON key help icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 519 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the API URL and key rows and the SCCM server row. These start without
            // required, and the add script adds it when the type needs them.
            @__w.Write("images/unknown16.png\" style=\"cursor: help; margin-left: 0px;\"></td>\r\n            </tr>\r\n            <tr class=\"apiurl display-none\">\r\n                <td><label for=\"apiurl\">Server URL:</label></td>\r\n                <td><input type=\"text\" name=\"apiurl\" id=\"apiurl\" class=\"url\" autocomplete=\"off\" placeholder=\"https://\" style=\"width: 300px;\"/></td>\r\n            </tr>\r\n            <tr class=\"apikey display-none\">\r\n                <td style=\"vertical-align: top;\"><label for=\"apiurlvalue\">API Key:</label></td>\r\n                <td><textarea name=\"apikey\" id=\"apikey\" class=\"required\" rows=\"13\" style=\"width: 300px\"> </textarea></td>\r\n            </tr>\r\n            <tr class=\"sccmServer display-none\">\r\n                <td><label for=\"sccmServerValue\">SCCM Server:</label></td>\r\n                <td><input type=\"text\" name=\"sccmServer\" id=\"sccmServer\" class=\"\" autocomplete=\"off\" style=\"width: 300px;\"  data-cy=\"input-sccm-server\"/></td>\r\n                <td>\r\n                    <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help; padding-bottom: 4px;\" src=\"");
            
            #line default
            #line hidden
            
            #line 529 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Prefix for the SCCM help icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 529 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the LAPS server row up to its help icon.
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1FQDN, Computer Name or IP address\">\r\n                </td>\r\n            </tr>\r\n            <tr class=\"lapsServer display-none\">\r\n                <td><label for=\"lapsServer\" title=\"Active Directory Local Administrator Password Server\">Domain Controller:</label></td>\r\n                <td><input type=\"text\" name=\"lapsServer\" id=\"lapsServer\" class=\"\" autocomplete=\"off\" style=\"width: 300px;\" data-cy=\"input-domain-controller\" /></td>\r\n                <td>\r\n                    <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help; padding-bottom: 4px;\" src=\"");
            
            #line default
            #line hidden
            
            #line 534 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Prefix for the LAPS help icon.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            #line 534 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes the LAPS GPO row. Its required class is also added only by the add script.
            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1FQDN or IP address\">\r\n                </td>\r\n            </tr>\r\n            <tr class=\"lapsGpo display-none\">\r\n                <td><label for=\"lapsGpo\" title=\"Laps GPO name\">LAPS GPO Name:</label></td>\r\n                <td><input type=\"text\" name=\"lapsGpo\" id=\"lapsGpo\" autocomplete=\"off\" style=\"width: 300px;\" data-cy=\"input-laps-gpo-name\" /></td>\r\n            </tr>\r\n            ");
            
            #line default
            #line hidden
            
            #line 539 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // With more than one 64-bit scan server, an o365scanserver select is written in a
            // hidden office365info row. With exactly one, neither this select nor the error row
            // below is written.
            if (Servers64Bit.Count > 1) {
                
                #line default
                #line hidden
                #line 540 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the o365scanserver select.
                @__w.Write("\r\n                <tr class=\"office365info display-none\">\r\n                    <td><label for=\"scanserver\">Scanserver:</label></td>\r\n                    <td>\r\n                        <select id=\"o365scanserver\" name =\"o365scanserver\">\r\n                            ");
                
                #line default
                #line hidden
                
                #line 544 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // One option per entry of Servers64Bit. Each entry is a plain string, not a data
                // row.
                foreach (string s in Servers64Bit)
                                {
                            
                    
                    #line default
                    #line hidden
                    #line 546 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens one option.
                    @__w.Write("\r\n                                <option value=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 547 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Encoded server name as the value.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(s));
                    
                    #line default
                    #line hidden
                    #line 547 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens data-cy.
                    @__w.Write("\" data-cy=\"option-");
                    
                    #line default
                    #line hidden
                    
                    #line 547 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Server name in data-cy.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(s));
                    
                    #line default
                    #line hidden
                    #line 547 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option tag.
                    @__w.Write("\">");
                    
                    #line default
                    #line hidden
                    
                    #line 548 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Server name as the option text.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(s));
                    
                    #line default
                    #line hidden
                    #line 548 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option.
                    @__w.Write("</option>\r\n                            ");
                    
                    #line default
                    #line hidden
                    
                    #line 549 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 549 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the 64-bit scanserver row.
                @__w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n            ");
                
                #line default
                #line hidden
                
                #line 553 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            
            #line 554 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // With no 64-bit scan servers, a hidden office365error row is written. The add
            // script's Office365 branch shows it and hides the name, login and password rows and
            // the OK button.
            if (Servers64Bit.Count == 0) {
                
                #line default
                #line hidden
                #line 555 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // An empty spacer row, followed by the error row.
                @__w.Write("\r\n                <tr><td colspan=\"4\"></td></tr>\r\n                <tr class=\"office365error display-none\">\r\n                    <td colspan=\"4\">\r\n                        <img src=\"");
                
                #line default
                #line hidden
                
                #line 558 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Prefix for the error icon.
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                #line 558 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the error icon and opens the message span.
                @__w.Write("images/Error32.png\" alt=\"error\"/>\r\n                        <span>");
                
                #line default
                #line hidden
                
                #line 559 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Product name written as an encoded literal.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft 365"));
                
                #line default
                #line hidden
                #line 559 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Rest of the message, stating the 64-bit requirement, then the row is closed.
                @__w.Write(" scanning only works when your scanning server is installed on a 64-bit operating system.</span>\r\n                    </td>\r\n                </tr>\r\n            ");
                
                #line default
                #line hidden
                
                #line 562 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            
            #line 563 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The general scanserver select is written only when there are two or more scan server
            // rows. The add script shows its row for intune, ChromeOS, eSXi and sccm.
            if (ScanServers.Rows.Count > 1) {
                
                #line default
                #line hidden
                #line 564 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Opens the scanserver select inside a hidden scanserverinfo row.
                @__w.Write("\r\n                <tr class=\"scanserverinfo display-none\">\r\n                    <td><label for=\"scanserver\">Scanserver:</label></td>\r\n                    <td>\r\n                        <select id=\"scanserver\" name =\"scanserver\">\r\n                            ");
                
                #line default
                #line hidden
                
                #line 568 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // One option per scan server row, from the Servername column.
                foreach (DataRow row in ScanServers.Rows)
                                {
                                
                    
                    #line default
                    #line hidden
                    #line 570 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens one option.
                    @__w.Write("\r\n                                <option value=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 571 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Encoded server name as the value.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 571 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens data-cy.
                    @__w.Write("\" data-cy=\"option-");
                    
                    #line default
                    #line hidden
                    
                    #line 571 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Server name in data-cy.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 571 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option tag.
                    @__w.Write("\">");
                    
                    #line default
                    #line hidden
                    
                    #line 572 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Server name as the option text.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                    
                    #line default
                    #line hidden
                    #line 572 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the option.
                    @__w.Write("</option>\r\n                            ");
                    
                    #line default
                    #line hidden
                    
                    #line 573 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                
                #line default
                #line hidden
                #line 573 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // Closes the scanserver row.
                @__w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n            ");
                
                #line default
                #line hidden
                
                #line 577 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            }
            
            #line default
            #line hidden
            #line 577 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Opens the hidden unlimitedassetswarning row. It shares its class with the icon next
            // to "Type:", so the add script shows or hides both together.
            @__w.Write("\r\n           <tr class=\"unlimitedassetswarning display-none\">\r\n                <td colspan=\"4\">\r\n                    ");
            
            #line default
            #line hidden
            
            #line 580 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // FeatureError.aspx runs on every add-form render, whatever the license. Whether its
            // output is seen depends on the script showing this row.
            Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + (int)LS.Enums.RestrictedFeature.Credentials);
            
            #line default
            #line hidden
            #line 580 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Closes the table and the wrapping div, which ends the add form body.
            @__w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n");
            
            #line default
            #line hidden
            #line 584 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
        }
        
        /// <summary>
        /// Creates the FileUpload control for CSV import, stores it in the FileText field and sets
        /// its size, accept and data-cy attributes. importForm adds it as its single child,
        /// rendered as Controls[0].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FileUpload @__BuildControlFileText() {
            System.Web.UI.WebControls.FileUpload @__ctrl;
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            
            #line default
            #line hidden
            // A new FileUpload for each page instance, assigned to the inherited field.
            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            this.FileText = @__ctrl;
            #line 586 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Applies any theme skin before the explicit attributes.
            @__ctrl.ApplyStyleSheetSkin(this);
            #line default
            #line hidden
            
            #line 587 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Sets the rendered width of the file box to 35 characters.
            @__ctrl.Attributes.Add("size", "35");
            
            #line default
            #line hidden
            
            #line 588 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Asks the browser's file picker to offer .csv files. This does not restrict what a
            // client can send.
            @__ctrl.Attributes.Add("accept", ".csv");
            #line default
            #line hidden
            
            #line 589 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Test selector for the choose-file button.
            @__ctrl.Attributes.Add("data-cy", "credentials-choosefile");
            
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Fixed control ID.
            @__ctrl.ID = "FileText";
            #line default
            #line hidden
            // Returned to the import form builder.
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the import form. It posts multipart data to credentialsactions.aspx with
        /// action=importcredentials, into the upload_target iframe. The file input is its only
        /// child, rendered by index.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlimportForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            
            #line default
            #line hidden
            // The form is assigned to the inherited importForm field. The import script looks it
            // up by the ID importForm.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.importForm = @__ctrl;
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The import script sets onsubmit on this ID, so renaming it breaks the upload
            // handling.
            @__ctrl.ID = "importForm";
            
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The form posts.
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Posting to action=importcredentials means the action-based branches in
            // __Render__control1, which test other action values, write nothing for the import
            // response.
            @__ctrl.Action = "/Scanning/credentials/credentialsactions.aspx?action=importcredentials";
            
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Multipart encoding is needed to carry the uploaded file.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Targeting the iframe keeps the dialog in place. The iframe's body receives the JSON
            // reply that uploadDone parses.
            @__ctrl.Target = "upload_target";
            
            #line default
            #line hidden
            #line 585 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Builds the file input.
            System.Web.UI.WebControls.FileUpload @__ctrl1 = this.@__BuildControlFileText();
            
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Accessor cast used to add the child.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The file input becomes Controls[0] of this form.
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Hands the form's output to __RenderimportForm.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderimportForm));
            #line default
            #line hidden
            // Returned to __BuildControlTree as the page's third child, index 2.
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the import table with the file input, the hidden zero-size upload_target iframe,
        /// and the markup returned by GetCsrfHtml.
        /// </summary>
        private void @__RenderimportForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Opens the table and the cell where the file input goes.
            @__w.Write("\r\n       <div>\r\n           <table>\r\n               <tr>\r\n                   <td style=\"padding-right:10px;\"><label>Import File (CSV) </label></td>\r\n                   <td>");
            
            #line default
            #line hidden
            
            #line 14 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Renders the FileUpload child at this position in the row.
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            #line 14 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Writes the upload_target iframe, sized to zero with no border, so it stays invisible
            // while receiving the upload reply.
            @__w.Write("</td>\r\n               </tr>\r\n               <iframe id=\"upload_target\" name=\"upload_target\" style=\"width:0;height:0;border:0px solid #fff;\"></iframe>\r\n           </table>\r\n       </div>\n       ");
            
            #line default
            #line hidden
            
            #line 42 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Writes whatever GetCsrfHtml returns, unencoded, inside the import form so it is
            // posted with the file.
            @__w.Write(LS.General.GetCsrfHtml());
            
            #line default
            #line hidden
            #line 18 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Trailing whitespace. This ends the import form body.
            @__w.Write("\r\n   ");
            
            #line default
            #line hidden
            
        }
        
        /// <summary>
        /// Sets page options, then builds the three forms in a fixed order and adds them as page
        /// children: edit form at index 0, add form at 1, import form at 2. It then installs
        /// __Render__control1, which renders them by those indexes. Reordering the builder calls
        /// changes which form each action renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.scanning_credentials_credentialsactions_aspx @__ctrl) {
            
            #line 1 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Response text is encoded as UTF-8.
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "F:\Scanning\Credentials\credentialsactions.aspx"
            // View state is turned off for this page.
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Event validation is turned off for this page.
            @__ctrl.EnableEventValidation = false;
            #line default
            #line hidden
            // Culture is set up before any child control is built.
            this.InitializeCulture();
            #line 5 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The edit form is built first.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlfrmEditCredentials();
            
            #line default
            #line hidden
            
            #line 5 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Accessor cast on the page itself, so the forms become page children.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line default
            #line hidden
            
            #line 5 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The edit form becomes page Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The add form is built second.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControladdcredfrm();
            
            #line default
            #line hidden
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Second accessor cast on the page.
            global::System.Web.UI.IParserAccessor @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line default
            #line hidden
            
            #line 9 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The add form becomes page Controls[1].
            @__parser1.AddParsedSubObject(@__ctrl2);
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The import form is built third.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlimportForm();
            
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // Third accessor cast on the page.
            global::System.Web.UI.IParserAccessor @__parser2 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            #line default
            #line hidden
            
            #line 8 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The import form becomes page Controls[2].
            @__parser2.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 1 "F:\Scanning\Credentials\credentialsactions.aspx"
            // The page's own output now comes from __Render__control1, so a form is rendered only
            // where that method asks for it by index.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Renders the page: sets no-cache headers, then, for non-postback requests, picks one
        /// branch by action. editcred writes the edit script and style, then Controls[0]. addcred
        /// writes the add script and style, then Controls[1]. loadimportcredentials writes the
        /// import script, then Controls[2]. Any other action, and every postback, produces no form
        /// output here.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 11 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // The no-cache header is set before any branch, so every response from this page,
            // including empty ones, carries it.
            Response.CacheControl = "no-cache";
            #line 12 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            Response.AddHeader("Pragma", "no-cache");
            #line 13 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // A value of -1 marks the response as already expired.
            Response.Expires = -1;
            
            #line default
            #line hidden
            
            #line 15 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
            // Nothing is rendered on postback. The form-writing branches are all inside this test.
            if (!IsPostBack) { 
                
                #line default
                #line hidden
                
                #line 16 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                // editcred is read from the query string only. The other two actions use the
                // Request indexer, which also looks in form values, cookies and server variables.
                if (Request.QueryString["action"] == "editcred") { 
                    
                    #line default
                    #line hidden
                    #line 17 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Edit-mode script: sets image tooltips for infoIcon and jsonKeyInfoIcon,
                    // fires the privacytype and authtype change events on ready, hides every
                    // show/hide toggle cell, and shows each one on the first keyup in its input.
                    @__w.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\n\r\n        $(\".infoIcon\").tooltip({ \r\n            content: \"<img src='");
                    
                    #line default
                    #line hidden
                    
                    #line 29 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Prefix for the SSH example image in the tooltip.
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 29 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the SSH tooltip and opens the JSON key tooltip.
                    @__w.Write("images/exampleSSH2.png' />\"        \r\n        });\r\n        $(\".jsonKeyInfoIcon\").tooltip({ \r\n            content: \"<img src='");
                    
                    #line default
                    #line hidden
                    
                    #line 32 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Prefix for the JSON key example image.
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 32 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Writes the rest of the ready handler, the toggle hiding and keyup bindings,
                    // and starts the dialog title icon.
                    @__w.Write("images/exampleJSONKey.png' />\"        \r\n        });\n\r\n        $('#privacytype').trigger('change');\r\n        $('#authtype').trigger('change');\r\n    });\r\n    $(\".togglePasswordMode\").closest(\"td\").hide();\r\n    $(\".togglePasswordMode2\").closest(\"td\").hide();\r\n    $(\".togglePasswordModeSudo\").closest(\"td\").hide();\r\n    $(\".toggleCertificateThumbprintMode\").closest(\"td\").hide();\r\n    $(\".toggleClientSecretMode\").closest(\"td\").hide();\r\n    $(\"#chkWinp\").closest(\"span\").hide();\r\n    $(\"#password\").on(\"keyup\", function (event) {\r\n        $(\".togglePasswordMode\").closest(\"td\").show();\r\n    });\r\n    $(\"#password2\").on(\"keyup\", function(event) {\r\n        $(\".togglePasswordMode2\").closest(\"td\").show();\r\n    });\r\n    $(\"#passwordsudo\").on(\"keyup\", function (event) {\r\n        $(\".togglePasswordModeSudo\").closest(\"td\").show();\r\n    });\r\n    $(\"#certificateThumbprint\").on(\"keyup\", function (event) {\r\n        $(\".toggleCertificateThumbprintMode\").closest(\"td\").show();\r\n    });    \r\n    $(\"#clientSecret\").on(\"keyup\", function (event) {\r\n        $(\".toggleClientSecretMode\").closest(\"td\").show();\r\n    });\r\n\r\n    $(\"#ui-dialog-title-DialogLoader\").before(\"<img style='float:left; padding-right:5px;' src='");
                    
                    #line default
                    #line hidden
                    
                    #line 70 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Prefix for the dialog icon.
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 70 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Literal images folder before the icon name.
                    @__w.Write("images/");
                    
                    #line default
                    #line hidden
                    
                    #line 70 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // The dialog title icon is the stored credential's type icon.
                    @__w.Write(LS.Enums.CredentialTypeMethods.GetIcon(Credential.CredType));
                    
                    #line default
                    #line hidden
                    #line 71 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Edit show/hide handler. It swaps the input element for a new text or
                    // password input with the same id and name. It clears the "*****" placeholder
                    // when revealing. When the #type select is absent, it decides required by
                    // reading #labelType ('SNMP(v3)', 'SSH', or 'SSH Certificate' when the
                    // certificate radio is checked). Afterwards it re-fires the privacy and auth
                    // change events so their required rules apply to the new input.
                    @__w.Write("' />\");\r\n\r\n    //Show Hide password\r\n    $(\".togglePasswordMode, .togglePasswordMode2, .togglePasswordModeSudo\").change(function (event) {\r\n        var id = \"\";\r\n        var p = \"\";\r\n\r\n        if (event.currentTarget.getAttribute('class') == 'togglePasswordMode') {\r\n            id = \"password\";\r\n            p = $(\"#password\");\r\n        } else if (event.currentTarget.getAttribute('class') == 'togglePasswordMode2'){\r\n            id = \"password2\";\r\n            p = $(\"#password2\");\r\n        } else {\r\n            id = \"passwordsudo\";\r\n            p = $(\"#passwordsudo\");\r\n        }\r\n\r\n        var text = p.val().replace(/\\'/g, '&#39;');\r\n\r\n        //Password is not always required\r\n        var credType = $('#type').val();\r\n        if (!credType) {\r\n            credType = $('#labelType').html();\r\n            if (credType === 'SSH' && $('#sshCertificateRadio').prop('checked')) {\r\n                credType = 'SSH Certificate';\r\n            }\r\n        }\r\n\r\n        var classLevel = \"\";\r\n        if (credType !== 'SNMP(v3)' && credType !== 'SSH' && credType !== 'SSH Certificate') {\r\n            classLevel = \"class='required'\";\r\n        }\r\n\r\n        if (p.prop(\"type\") == \"password\") {\r\n            if (text == \"*****\") text = \"\";\r\n            p.after(\"<input type='text' \" + classLevel + \" id='\" + id + \"' value='\" + text + \"' name='\" + id + \"' style='width: 300px;'/>\");\r\n            p.remove();\r\n        } else if (p.prop(\"type\") == \"text\") {\r\n            p.after(\"<input type='password' \" + classLevel + \" id='\" + id + \"' value='\" + text + \"' name='\" + id + \"' style='width: 300px;'/>\");\r\n            p.remove();\r\n        } else {\r\n            CustomAlert(\"error showing/hiding password\", \"Error\", \"error\");\r\n        }\r\n\r\n        $('#privacytype').trigger('change');\r\n        $('#authtype').trigger('change');\r\n\r\n        //event.preventDefault();\r\n        ");
                    
                    #line default
                    #line hidden
                    
                    #line 140 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // When the query id is "SNMP", the handler also removes required from the
                    // swapped-in input.
                    if (Request.QueryString["id"] == "SNMP") { 
                        
                        #line default
                        #line hidden
                        #line 141 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // JavaScript written inside the handler body, only for that id.
                        @__w.Write("$(\"#\"+id).removeClass(\"required\");");
                        
                        #line default
                        #line hidden
                    }
                    
                    #line default
                    #line hidden
                    #line 141 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Writes the remaining edit script: clearing "*****" on focus, required rules
                    // for password2 and password by privacy and auth type, initial required
                    // adjustments, length warnings at 100 and 500 characters, SSH subtype
                    // switching, and the Microsoft cloud auth type swap, which resets both secrets
                    // to "*****". Then the edit style block.
                    @__w.Write("\r\n    });\r\n\r\n    $(\"input[type=password]\").focus(function (event) {\r\n        if ($(this).val() == \"*****\") $(this).val(\"\");\r\n    });\r\n\r\n    //Encryption key is obligatory if an privacy type is selected\r\n    $(document).off('change', '#privacytype');\r\n    $(document).on('change', '#privacytype', function () {\r\n        if ($(this).val() == '0') {\r\n            $('#password2').removeClass('required');\r\n        }\r\n        else $('#password2').addClass('required');\r\n    });\r\n\r\n    $(document).off('change', '#authtype');\r\n    $(document).on('change', '#authtype', function () {\r\n        if ($(this).val() == '0') {\r\n            $('#password').removeClass('required');\r\n        }\r\n        else $('#password').addClass('required');\r\n    });\r\n\r\n    //Trigger event right after event handler is bound\r\n    $('#authtype').trigger('change');\r\n    \r\n    //Not all fields are required\r\n    var selectedCred = $('#type').val();\r\n    if (selectedCred == 'SNMP(v3)') {\r\n        $(\"#password\").removeClass('required');\r\n        $(\"#password2\").removeClass('required');\r\n    } else if (selectedCred == 'SSH') {\r\n        $(\"#password\").removeClass('required');\r\n    } else if (selectedCred == 'SSHCertificate') {\r\n        $(\"#password\").removeClass('required');\r\n        $('.sshKey').show();\r\n    }\r\n\r\n    $(document).off(\"keyup change\", '#name');\r\n    $(document).on('keyup change', '#name', function () {\r\n        var currentTarget = $(this);\r\n        var inputLength = currentTarget.val().length;\r\n        $(\".ui-dialog-buttonpane .verror\").remove();\r\n\r\n        if (inputLength >= 100) {\r\n            $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror'><span class='rred'>The allowed max. length of the name is 100 characters.<br /></span><br></div>\");\r\n        }\r\n    });\r\n\r\n    $(document).off(\"keyup change\", '#login, #password');\r\n    $(document).on('keyup change', '#login, #password', function () {\r\n        var currentTarget = $(this);\r\n        var inputLength = currentTarget.val().length;\r\n        $(\".ui-dialog-buttonpane .verror\").remove();\r\n\r\n        if (inputLength >= 500) {\r\n            var fieldname = $(this).closest('td').prev().text();\r\n            fieldname = fieldname.substring(0, fieldname.length - 1).toLowerCase();\r\n            $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror'><span class='rred'>The allowed max. length of the \" + fieldname + \" is 500 characters.<br /></span><br></div>\");\r\n        }\r\n    });\r\n\r\n    $(\".sshSubType\").change(function (event) {\r\n        if (event.currentTarget.value == 1) {\r\n            $(\"#cellpassword\").text(\"Password:\");\r\n            $(\"#password\").addClass(\"required\");\r\n            $('.sshKey').hide();\r\n        } else if (event.currentTarget.value == 2) {\r\n            $(\"#cellpassword\").text(\"Passphrase:\");\r\n            $(\"#password\").removeClass('required');\r\n            $('.sshKey').show();\r\n        }\r\n    });\r\n\r\n    $(\"#microsoftcloudserviceAuthType\").change(function (event) {\r\n        $(\".toggleCertificateThumbprintMode\").closest(\"td\").hide();\r\n        $(\".toggleClientSecretMode\").closest(\"td\").hide();\r\n        if (event.currentTarget.value == 0) {\r\n            $('#cellClientSecret').show();\r\n            $('#labelClientSecret').show();\r\n            $('#cellCertificateThumbprint').hide();\r\n            $('#labelCertificateThumbprint').hide();\r\n        } else if (event.currentTarget.value == 1) {\r\n            $('#cellClientSecret').hide();\r\n            $('#labelClientSecret').hide();\r\n            $('#cellCertificateThumbprint').show();\r\n            $('#labelCertificateThumbprint').show();\r\n        }\r\n        $('#clientSecret').val('*****');\r\n        $('#certificateThumbprint').val('*****');\r\n    });\r\n</script>\r\n\r\n<style> \r\n.ui-tooltip{min-width: 440px;}\r\n#frmEditCredentials{min-width: 480px !important;}\r\n.togglePasswordMode, #ScanSSHLink, .togglePasswordModeSudo, .toggleCertificateThumbprintMode, .toggleClientSecretMode {margin-top: 2px;}\r\n</style>\r\n\r\n ");
                    
                    #line default
                    #line hidden
                    
                    #line 285 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Renders the edit form, page child 0, after its script and style.
                    parameterContainer.Controls[0].RenderControl(__w);
                    
                    #line default
                    #line hidden
                    #line 285 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Trailing whitespace after the edit form.
                    @__w.Write(" \r\n\r\n\r\n");
                    
                    #line default
                    #line hidden
                    
                    #line 287 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                else if ((Request["action"] == "addcred") && (!IsPostBack)) { 
                    
                    #line default
                    #line hidden
                    
                    #line 288 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Add-mode script. In the ready handler it sets the tooltips, turns the
                    // selects into LSSlimSelect widgets, and renames the form's __VIEWSTATE id to
                    // __VIEWSTATE2. After 5 ms it fires a change on #type, so the field setup runs
                    // for the preselected type.
                    @__w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\".infoIcon\").tooltip({\r\n            content: \"<img src='");
                    
                    #line default
                    #line hidden
                    
                    #line 291 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Prefix for the SSH example image.
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 291 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the SSH tooltip and opens the JSON key tooltip.
                    @__w.Write("images/exampleSSH2.png' />\"\r\n        });\r\n        $(\".jsonKeyInfoIcon\").tooltip({\r\n            content: \"<img src='");
                    
                    #line default
                    #line hidden
                    
                    #line 294 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Prefix for the JSON key example image.
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 294 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Writes the LSSlimSelect setup and starts the temporary dialog icon, which
                    // later type changes update through #tmpdialogicon.
                    @__w.Write("images/exampleJSONKey.png' />\"\r\n        });\r\n        $('#addcreddd #type').LSSlimSelect(true, 'width: 300px', true);\n        $('#addcreddd #scanserver').LSSlimSelect();\n        $('#addcreddd #authtype').LSSlimSelect(false);\n        $('#addcreddd #privacytype').LSSlimSelect(false);\n        $('#addcreddd #microsoftcloudserviceAuthType').LSSlimSelect(false);\n        $('#addcreddd #azureAdScanserverSelect').LSSlimSelect();\n        $('#addcreddd #office365V2ScanserverSelect').LSSlimSelect();\n        $('#addcreddd #intuneV2scanserverSelect').LSSlimSelect();\r\n        $('#addcredfrm #__VIEWSTATE').attr('id', '__VIEWSTATE2');\r\n\r\n        setTimeout(function() { $('#type').trigger('change'); }, 5);\r\n    });\r\n    $(\"#ui-dialog-title-DialogLoader\").before(\"<img id='tmpdialogicon' style='float:left; padding-right:5px;' src='");
                    
                    #line default
                    #line hidden
                    
                    #line 310 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Prefix for the default Windows dialog icon.
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 310 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Starts the #type change handler. On every change it clears errors and input
                    // values, resets the selects and SSH radio, shows the base rows, hides the
                    // optional rows and updates the infoType rel, before applying the type
                    // branches.
                    @__w.Write("images/windows16.png' />\");\r\n\r\n    $(document).on('change', '#type', function () {\n        //Remove all errors\r\n        $('#addcreddd').find('*').removeClass('verror');\r\n        $('div.verror').remove();\r\n\r\n        //Remove all previous entries\r\n        $('#addcreddd').find('input:text').val('');\r\n        $('#addcreddd').find('input:password').val('');\r\n        $('#addcreddd').find('textarea').val('');\r\n        $('#authtype').val('0');\r\n        $('#privacytype').val('0');\r\n        $('#microsoftcloudserviceAuthType').val('0');\r\n        $('#sshRadio').prop(\"checked\", true);\r\n        $('.scanserverinfo').hide();\r\n        $('.office365info').hide();\r\n        $('.office365error').hide();\r\n        $('#namerow').show();\r\n        $('#loginrow').show();\r\n        $('#passwordRow').show();\r\n        $('#dialogOK').show();\r\n        $('.apiurl').hide();\r\n        $('.apikey').hide();\r\n        $('.scanserverinfo').hide();\r\n        $('.sccmServer').hide();\r\n        $(\"#sshSubTypeRow\").hide();\r\n\r\n        //Update infoType\r\n        $(\"#infoType\").attr('rel', \"i||\" + this.value);\r\n        $(\"#infoType\").show();\r\n\r\n        if (this.value !== '");
                    
                    #line default
                    #line hidden
                    
                    #line 346 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // The handler compares this.value, a string, with each type's integer written
                    // into quotes. For these four types the login and password captions are left
                    // for their own branches to set.
                    @__w.Write((int)LS.Enums.CredentialType.AmazonAWS);
                    
                    #line default
                    #line hidden
                    #line 346 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Joins the next comparison.
                    @__w.Write("' && this.value !== '");
                    
                    #line default
                    #line hidden
                    
                    #line 346 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // AzureNetCloud integer.
                    @__w.Write((int)LS.Enums.CredentialType.AzureNetCloud);
                    
                    #line default
                    #line hidden
                    #line 346 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Joins the next comparison.
                    @__w.Write("' && this.value !== '");
                    
                    #line default
                    #line hidden
                    
                    #line 346 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // intune integer.
                    @__w.Write((int)LS.Enums.CredentialType.intune);
                    
                    #line default
                    #line hidden
                    #line 347 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Joins the ChromeOS comparison.
                    @__w.Write("'\r\n            && this.value !== '");
                    
                    #line default
                    #line hidden
                    
                    #line 348 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // ChromeOS integer. For any other type the captions go back to "Login:" and
                    // "Password:".
                    @__w.Write((int)LS.Enums.CredentialType.ChromeOS);
                    
                    #line default
                    #line hidden
                    #line 348 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens the Community check.
                    @__w.Write("') {\r\n            $('#loginlabel').html('Login:');\r\n            $('#cellpassword').html('Password:');\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 352 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Community: the login is filled with "Community String" and disabled, the
                    // login row is hidden, the password loses required, the caption becomes
                    // "Community:", and the SNMP v1/v2 row is shown.
                    @__w.Write((int)LS.Enums.CredentialType.Community);
                    
                    #line default
                    #line hidden
                    #line 352 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Writes the Community branch up to the dialog icon path.
                    @__w.Write("') {\r\n            $(\"#NoSnmp\").prop(\"visibility\", false);\r\n\r\n            $(\"#login\").prop(\"value\", \"Community String\");\r\n            $(\"#login\").prop(\"disabled\", true);\r\n            $(\"#password\").removeClass(\"required\");\r\n\r\n            $(\"#tmpdialogicon\").prop(\"src\", \"");
                    
                    #line default
                    #line hidden
                    
                    #line 358 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Prefix for the SNMP icon.
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 358 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the Community branch. The else branch resets the captions, the toggle
                    // label and the icon.
                    @__w.Write("images/SNMP16.png\");\r\n\r\n            $(\"#loginrow\").hide();\r\n\r\n\r\n            $('label[for=\"ScanSSHLink\"]').text(\"Show community\");\r\n\r\n            $(\"#cellpassword\").text(\"Community:\");\r\n\r\n            $('.snmpv12items').show();\r\n\r\n        } else {\r\n            $(\"#cellpassword\").text(\"Password:\");\r\n            $('label[for=\"ScanSSHLink\"]').text(\"Show password\");\r\n            $(\"#tmpdialogicon\").prop(\"src\", \"");
                    
                    #line default
                    #line hidden
                    
                    #line 368 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Prefix for the per-type dialog icon.
                    @__w.Write(LS.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 368 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Outside Community, the icon file name is built from the selected option's
                    // visible text plus "16.png". The login is enabled again, the password becomes
                    // required, and the SNMP v1/v2 row is hidden.
                    @__w.Write("images/\" + $(this).find('option:selected').text() + \"16.png\");\r\n            $(\"#login\").prop(\"disabled\", false);\r\n            $(\"#password\").addClass(\"required\");\r\n            $('.snmpv12items').hide();\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 373 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // SSH integer. Choosing SSH shows the subtype row, which the handler otherwise
                    // hid at its start.
                    @__w.Write((int)LS.Enums.CredentialType.SSH);
                    
                    #line default
                    #line hidden
                    #line 373 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the SSH check and opens the WindowsMachine check.
                    @__w.Write("') {\r\n            $(\"#sshSubTypeRow\").show();\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 377 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // WindowsMachine adds the windowslogin and nospecialsigns classes to #login,
                    // and any other type removes them. usernamecheck is not touched here.
                    @__w.Write((int)LS.Enums.CredentialType.WindowsMachine);
                    
                    #line default
                    #line hidden
                    #line 377 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the Windows check and opens the SNMPv3 check.
                    @__w.Write("') {\r\n            $(\"#login\").addClass(\"windowslogin\");\r\n            $(\"#login\").addClass(\"nospecialsigns\");            \r\n        } else {\r\n            $(\"#login\").removeClass(\"windowslogin\");\r\n            $(\"#login\").removeClass(\"nospecialsigns\");\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 383 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // SNMPv3 shows its rows, re-fires the authtype change event and removes
                    // required from #password. Other types hide the rows and make #password
                    // required.
                    @__w.Write((int)LS.Enums.CredentialType.SNMPv3);
                    
                    #line default
                    #line hidden
                    #line 383 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the SNMPv3 check and opens the second Community check.
                    @__w.Write("') {\r\n            $('.snmpv3items').show();\r\n            $('#authtype').trigger('change');\r\n            $(\"#password\").removeClass('required');\r\n        } else {\r\n            $('.snmpv3items').hide();\r\n            $(\"#password\").addClass('required');  \r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 389 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Second Community check: Community removes required from #password. Other
                    // types add it back unless they are SNMPv3.
                    @__w.Write((int)LS.Enums.CredentialType.Community);
                    
                    #line default
                    #line hidden
                    #line 389 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens the SNMPv3 exception.
                    @__w.Write("') {\r\n            $(\"#password\").removeClass('required');\r\n        } else {\r\n            if (this.value != '");
                    
                    #line default
                    #line hidden
                    
                    #line 392 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // SNMPv3 integer, so the required flag that branch removed is left off.
                    @__w.Write((int)LS.Enums.CredentialType.SNMPv3);
                    
                    #line default
                    #line hidden
                    #line 392 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends that check and starts the caption reset for non-Community types.
                    @__w.Write("') $(\"#password\").addClass('required'); \r\n        }\r\n\r\n        if (this.value != '");
                    
                    #line default
                    #line hidden
                    
                    #line 395 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Community integer. All other types reset the caption to "Password:", and the
                    // key rows are hidden.
                    @__w.Write((int)LS.Enums.CredentialType.Community);
                    
                    #line default
                    #line hidden
                    #line 395 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens the test that skips SNMPv3 and SSH before #password is made required
                    // again.
                    @__w.Write("') $(\"#cellpassword\").text(\"Password:\");\r\n        $('.sshKey').hide();\r\n        if (this.value != '");
                    
                    #line default
                    #line hidden
                    
                    #line 397 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // SNMPv3 integer.
                    @__w.Write((int)LS.Enums.CredentialType.SNMPv3);
                    
                    #line default
                    #line hidden
                    #line 397 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Joins the SSH comparison.
                    @__w.Write("' && this.value != '");
                    
                    #line default
                    #line hidden
                    
                    #line 397 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // SSH integer. For SNMPv3 and SSH the earlier required state of #password is
                    // kept.
                    @__w.Write((int)LS.Enums.CredentialType.SSH);
                    
                    #line default
                    #line hidden
                    #line 397 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens the Airwatch check.
                    @__w.Write("') $(\"#password\").addClass('required');   \r\n        \r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 400 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Airwatch shows the Server URL row and makes it required. Other types hide it
                    // and drop required.
                    @__w.Write((int)LS.Enums.CredentialType.Airwatch);
                    
                    #line default
                    #line hidden
                    #line 400 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the Airwatch check and opens the AzureNetCloud check.
                    @__w.Write("') {\r\n            $('.apiurl').show();\r\n            $('.apiurl input').addClass('required');  \r\n        } else {\r\n            $('.apiurl').hide();\r\n            $('.apiurl input').removeClass('required');\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 406 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // AzureNetCloud sets the tenant ID and client secret captions, shows the azure
                    // row and adds required to its azureRequired input.
                    @__w.Write((int)LS.Enums.CredentialType.AzureNetCloud);
                    
                    #line default
                    #line hidden
                    #line 406 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the Azure check and opens the intune check.
                    @__w.Write("') {\r\n            $('#loginlabel').html('Directory (tenant) ID:');\r\n            $('#cellpassword').html('Client secret:');\r\n            $('label[for=\"ScanSSHLink\"]').text(\"Show secret\");\r\n            $('.azure').show();\r\n            $('.azure .azureRequired').addClass('required');  \r\n        } else {\r\n            $('.azure').hide();\r\n            $('.azure .azureRequired').removeClass('required');\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 414 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // intune sets the Username caption, shows the intune row with a required app
                    // ID, and shows the scanserver row.
                    @__w.Write((int)LS.Enums.CredentialType.intune);
                    
                    #line default
                    #line hidden
                    #line 414 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the intune check and opens the ChromeOS check.
                    @__w.Write("') {\r\n            $('#loginlabel').html('Username:');\r\n            $('#cellpassword').html('Password:');\r\n            $('.intune').show();\r\n            $('.intune .intuneRequired').addClass('required');  \r\n            $('.scanserverinfo').show();\r\n        } else {\r\n            $('.intune').hide();\r\n            $('.intune .intuneRequired').removeClass('required');\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 422 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // ChromeOS hides the password row and shows the JSON key and scanserver rows.
                    // The chromeOsRequired selector it uses matches no element in this form, while
                    // the textarea already has required from its markup.
                    @__w.Write((int)LS.Enums.CredentialType.ChromeOS);
                    
                    #line default
                    #line hidden
                    #line 422 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the ChromeOS check and opens the AmazonAWS check.
                    @__w.Write("') {\r\n            $('#loginlabel').html('Username:');\r\n            $('#passwordRow').hide();\r\n            $('.chromeOs').show();\r\n            $('.chromeOs .chromeOsRequired').addClass('required');  \r\n            $('.scanserverinfo').show();\r\n        } else {\r\n            $('.chromeOs').hide();\r\n            $('.chromeOs .chromeOsRequired').removeClass('required');\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 430 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // AmazonAWS changes only the two captions, to Access Key and Secret Key.
                    @__w.Write((int)LS.Enums.CredentialType.AmazonAWS);
                    
                    #line default
                    #line hidden
                    #line 430 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the AWS check and opens the Office365 check.
                    @__w.Write("') {\r\n            $('#loginlabel').html('Access Key:');\r\n            $('#cellpassword').html('Secret Key:');\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 434 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // The Office365 branch is decided on the server. Its content depends on
                    // Servers64Bit at the time the page renders, not in the browser.
                    @__w.Write((int)LS.Enums.CredentialType.Office365);
                    
                    #line default
                    #line hidden
                    #line 434 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Opens the server-chosen branch inside the script.
                    @__w.Write("') {\r\n            ");
                    
                    #line default
                    #line hidden
                    
                    #line 435 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // With no 64-bit scan servers, the script for Office365 hides the name, login
                    // and password rows and the OK button, and shows the error row. Otherwise it
                    // shows the 64-bit scanserver row.
                    if (Servers64Bit.Count == 0) {
                        
                        #line default
                        #line hidden
                        #line 436 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // JavaScript for the no-64-bit case.
                        @__w.Write("\r\n                $('#namerow').hide();\r\n                $('#loginrow').hide();\r\n                $('#passwordRow').hide();\r\n                $('#dialogOK').hide();\r\n                $('.office365error').show();\r\n            ");
                        
                        #line default
                        #line hidden
                        
                        #line 441 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    else {
                        
                        #line default
                        #line hidden
                        #line 442 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // JavaScript for when at least one 64-bit server exists. With exactly one,
                        // no office365info row was written, so this call finds nothing to show.
                        @__w.Write("\r\n                $('.office365info').show();\r\n            ");
                        
                        #line default
                        #line hidden
                        
                        #line 444 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    
                    #line default
                    #line hidden
                    #line 445 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Closes the Office365 block and adds an else-if for intune.
                    @__w.Write("\r\n        } else if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 446 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // intune integer. This else-if shows the scanserver row again.
                    @__w.Write((int)LS.Enums.CredentialType.intune);
                    
                    #line default
                    #line hidden
                    #line 446 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends that block and opens the eSXi check.
                    @__w.Write("') {\r\n            $('.scanserverinfo').show();\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 449 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // eSXi makes the URL required, shows the URL and API key rows, sets the
                    // Username caption and shows the scanserver row. It has no else, so the URL's
                    // required class is removed only by the Airwatch else branch.
                    @__w.Write((int)LS.Enums.CredentialType.eSXi);
                    
                    #line default
                    #line hidden
                    #line 449 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the eSXi check and opens the sccm check.
                    @__w.Write("') {\r\n            $('#apiurl').addClass('required');\r\n            $('.apiurl').show();\r\n            $('.apikey').show();\r\n            $('#loginlabel').html('Username:');\r\n            $('.scanserverinfo').show();\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 455 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // sccm shows its server row with required, sets the Username caption and shows
                    // the scanserver row. Other types hide that row and drop required.
                    @__w.Write((int)LS.Enums.CredentialType.sccm);
                    
                    #line default
                    #line hidden
                    #line 455 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the sccm check and opens the Microsoft cloud check.
                    @__w.Write("') {\r\n            $('.sccmServer').show();\r\n            $('.sccmServer input').addClass('required');  \r\n            $('#loginlabel').html('Username:');\r\n            $('.scanserverinfo').show();\r\n        } else {\r\n            $('.sccmServer').hide();\r\n            $('.sccmServer input').removeClass('required');\r\n        }\r\n\r\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 463 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // microsoftcloudserviceV2 sets the tenant and secret captions and shows its
                    // rows. Other types hide them and set the secret caption's left padding to
                    // zero.
                    @__w.Write((int)LS.Enums.CredentialType.microsoftcloudserviceV2);
                    
                    #line default
                    #line hidden
                    #line 463 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the Microsoft cloud check and opens the LAPS check.
                    @__w.Write("') {\r\n            $('#loginlabel').html('Directory (tenant) ID:');\r\n            $('#cellpassword').html('Client secret:');\r\n            $('label[for=\"ScanSSHLink\"]').text(\"Show secret\");\r\n            $('.microsoftcloudservice').show();\r\n        } else {\r\n            $('.microsoftcloudservice').hide();\r\n            $('#cellpassword').css({ 'padding-left': '0px' });\r\n        }\n\n        if (this.value === '");
                    
                    #line default
                    #line hidden
                    
                    #line 471 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // LAPS shows both LAPS rows with required and sets the Username caption. Other
                    // types hide them and drop required.
                    @__w.Write((int)LS.Enums.CredentialType.LAPS);
                    
                    #line default
                    #line hidden
                    #line 471 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the LAPS check. Next comes the server-decided license block.
                    @__w.Write("') {\r\n            $('.lapsServer, .lapsGpo').show();\r\n            $('.lapsServer input, .lapsGpo input').addClass('required');\n            $('#loginlabel').html('Username:');\r\n        } else {\r\n            $('.lapsServer, .lapsGpo').hide();\r\n            $('.lapsServer input, .lapsGpo input').removeClass('required');\r\n        }\r\n\r\n        ");
                    
                    #line default
                    #line hidden
                    
                    #line 476 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // The license is fetched again for the script, independently of the edit
                    // form's fetch, because each branch renders separately.
                    LS.License license2 = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
                    
                    #line default
                    #line hidden
                    
                    #line 477 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Without feature access, the script shows the unlimited-assets warning for a
                    // listed set of types and hides it for all others. With access, it always
                    // hides it.
                    if (!license2.HasAccessToFeatures()) { 
                        
                        #line default
                        #line hidden
                        #line 478 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Opens the license-limited type test in the script.
                        @__w.Write("\r\n            if (this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 479 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // VMware integer.
                        @__w.Write((int)LS.Enums.CredentialType.VMware);
                        
                        #line default
                        #line hidden
                        #line 479 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Joins the next comparison.
                        @__w.Write("' ||\r\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 480 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // SqlServer integer.
                        @__w.Write((int)LS.Enums.CredentialType.SqlServer);
                        
                        #line default
                        #line hidden
                        #line 480 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Joins the next comparison.
                        @__w.Write("' ||\r\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 481 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // AmazonAWS integer.
                        @__w.Write((int)LS.Enums.CredentialType.AmazonAWS);
                        
                        #line default
                        #line hidden
                        #line 481 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Opens the Office365 comparison, which also depends on the server count.
                        @__w.Write("' ||\r\n                (this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 482 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Office365 integer.
                        @__w.Write((int)LS.Enums.CredentialType.Office365);
                        
                        #line default
                        #line hidden
                        #line 482 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Opens a quoted copy of the 64-bit server count.
                        @__w.Write("' && '");
                        
                        #line default
                        #line hidden
                        
                        #line 482 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // The server writes its 64-bit server count as a quoted string. Office365
                        // triggers the warning only when that string is not '0'. Example: with 2
                        // servers the test becomes '2' !== '0', which is true.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(Servers64Bit.Count));
                        
                        #line default
                        #line hidden
                        #line 482 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Closes the Office365 clause.
                        @__w.Write("' !== '0') ||\r\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 483 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // microsoftcloudserviceV2 integer.
                        @__w.Write((int)LS.Enums.CredentialType.microsoftcloudserviceV2);
                        
                        #line default
                        #line hidden
                        #line 483 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Joins the next comparison.
                        @__w.Write("' ||\r\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 484 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // AzureNetCloud integer.
                        @__w.Write((int)LS.Enums.CredentialType.AzureNetCloud);
                        
                        #line default
                        #line hidden
                        #line 484 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Joins the next comparison.
                        @__w.Write("' ||\r\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 485 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // intune integer.
                        @__w.Write((int)LS.Enums.CredentialType.intune);
                        
                        #line default
                        #line hidden
                        #line 485 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Joins the next comparison.
                        @__w.Write("' ||\r\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 486 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // ChromeOS integer.
                        @__w.Write((int)LS.Enums.CredentialType.ChromeOS);
                        
                        #line default
                        #line hidden
                        #line 486 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Joins the next comparison.
                        @__w.Write("' ||\r\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 487 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // sccm integer.
                        @__w.Write((int)LS.Enums.CredentialType.sccm);
                        
                        #line default
                        #line hidden
                        #line 487 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Joins the next comparison.
                        @__w.Write("' ||\r\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 488 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // eSXi integer.
                        @__w.Write((int)LS.Enums.CredentialType.eSXi);
                        
                        #line default
                        #line hidden
                        #line 488 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Joins the final comparison.
                        @__w.Write("' ||\n                this.value === '");
                        
                        #line default
                        #line hidden
                        
                        #line 489 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // LAPS integer, the last of the listed types.
                        @__w.Write((int)LS.Enums.CredentialType.LAPS);
                        
                        #line default
                        #line hidden
                        #line 489 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // Shows or hides the warning rows and icon for the listed and unlisted
                        // types.
                        @__w.Write("') {\r\n                $('.unlimitedassetswarning').show();\r\n            } else {\r\n                $('.unlimitedassetswarning').hide();            \r\n            }\r\n        ");
                        
                        #line default
                        #line hidden
                        
                        #line 493 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    } else {
                        
                        #line default
                        #line hidden
                        #line 494 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                        // With feature access the warning is always hidden.
                        @__w.Write("\r\n            $('.unlimitedassetswarning').hide();    \r\n        ");
                        
                        #line default
                        #line hidden
                        
                        #line 496 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    }
                    
                    #line default
                    #line hidden
                    #line 497 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Writes the rest of the add script. The SSH subtype handler clears login,
                    // password, key and sudo values, then switches the caption, required flag and
                    // key rows for values 1 and 2. The Microsoft cloud auth handler swaps the
                    // password and thumbprint rows and clears both. The toggle handler starts here
                    // and picks its target input by the checkbox's class.
                    @__w.Write("\r\n    });\r\n\r\n    $(\".sshSubType\").change(function (event) {\r\n        $('#login').val('');\r\n        $('#password').val('');\r\n        $('#sshKeyArea').val('');\r\n        $('#passwordsudo').val('');\r\n        if (event.currentTarget.value == 1) {\r\n            $(\"#cellpassword\").text(\"Password:\");\r\n            $(\"#password\").addClass(\"required\");\r\n            $('.sshKey').hide();\r\n        } else if (event.currentTarget.value == 2) {\r\n            $(\"#cellpassword\").text(\"Passphrase:\");\r\n            $(\"#password\").removeClass('required');\r\n            $('.sshKey').show();\r\n        }\r\n    });\r\n\r\n    $(\"#microsoftcloudserviceAuthType\").change(function(event) {\r\n        if (event.currentTarget.value == 0) {\r\n            $('#passwordRow').show();\r\n            $('#certificateThumbprintRow').hide();\r\n        } else if (event.currentTarget.value == 1) {\r\n            $('#passwordRow').hide();\r\n            $('#certificateThumbprintRow').show();\r\n        }\r\n        $('#password').val('');\r\n        $('#certificateThumbprint').val('');\r\n    });\r\n\r\n    $(\".togglePasswordMode, .togglePasswordMode2, .togglePasswordModeSudo, .toggleCertificateThumbprintMode\").change(function (event) {\r\n        var id = \"\";\r\n\r\n        if (event.currentTarget.getAttribute('class') == 'togglePasswordMode') \r\n            id = \"password\";\r\n        else if (event.currentTarget.getAttribute('class') == 'togglePasswordMode2')\r\n            id = \"password2\";\r\n        else if (event.currentTarget.getAttribute('class') == 'toggleCertificateThumbprintMode')\r\n            id = \"certificateThumbprint\";\r\n        else\r\n            id = \"passwordsudo\";\r\n\r\n        var text = $(\"#\" + id).val().replace(/\\'/g, '&#39;');\r\n\r\n        //Password is not always required\r\n        var credType = $('#type').val();\r\n        var classLevel = \"\";\r\n        if (credType === '");
                    
                    #line default
                    #line hidden
                    
                    #line 553 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // In the add toggle handler, the swapped-in input gets class required only for
                    // WindowsMachine, Community and Oracle.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.CredentialType.WindowsMachine));
                    
                    #line default
                    #line hidden
                    #line 553 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Joins the next comparison.
                    @__w.Write("' || credType === '");
                    
                    #line default
                    #line hidden
                    
                    #line 553 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Community integer.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.CredentialType.Community));
                    
                    #line default
                    #line hidden
                    #line 553 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Joins the next comparison.
                    @__w.Write("' || credType === '");
                    
                    #line default
                    #line hidden
                    
                    #line 553 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Oracle integer.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode((int)LS.Enums.CredentialType.Oracle));
                    
                    #line default
                    #line hidden
                    #line 553 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the toggle handler. It swaps the input, clears the "*****" placeholder
                    // when revealing, and re-fires the privacy and auth events. Then come the
                    // focus clearing, the password blur binding, the privacytype rule, and the
                    // authtype handler up to its FIPS test.
                    @__w.Write("')\r\n            classLevel = \"class='required'\";\r\n\r\n        if ($(\"#\" + id).prop(\"type\") == \"password\" || $(\"#\" + id).prop(\"type\") == \"password2\") {\r\n            if (text == \"*****\") text = \"\";\r\n            $(\"#\" + id).after(\"<input type='text' \" + classLevel + \" id='\" + id + \"' value='\" + text + \"' name='\" + id + \"' style='width: 300px;'/>\");\r\n            $(\"#\" + id).remove();\r\n        } else if ($(\"#\" + id).prop(\"type\") == \"text\") {\r\n            $(\"#\" + id).after(\"<input type='password'\" + classLevel + \" id='\" + id + \"' value='\" + text + \"' name='\" + id + \"' style='width: 300px;'/>\");\r\n            $(\"#\" + id).remove();\r\n        } else {\r\n            CustomAlert(\"error showing/hiding password\", \"Error\", \"error\");\r\n        }\r\n\r\n        $('#privacytype').trigger('change');\r\n        $('#authtype').trigger('change');\r\n\r\n        //event.preventDefault();\r\n    });\r\n\r\n    $(\"input[type=password]\").focus(function (event) {\r\n        if ($(this).val() == \"*****\") $(this).val(\"\");\r\n    });\r\n\r\n\r\n    $(\"#password\").on(\"blur\", function (event) {\r\n        event.preventDefault();\r\n    });\r\n\r\n    //Encryption key is obligatory if an privacy type is selected\r\n    $(document).off('change', '#privacytype');\r\n    $(document).on('change', '#privacytype', function () {\r\n        if ($(this).val() == '0') {\r\n            $('#password2').removeClass('required');\r\n        }\r\n        else $('#password2').addClass('required');\r\n    });\r\n\r\n    $(document).off('change', '#authtype');\r\n    $(document).on('change', '#authtype', function () {\r\n        if ($(this).val() == '0') {\r\n            $('#password').removeClass('required');\r\n        }\r\n        else $('#password').addClass('required');\n        var fipsEnabled = false;\n        if ('True' === '");
                    
                    #line default
                    #line hidden
                    
                    #line 615 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // CryptoConfig.AllowOnlyFipsAlgorithms is written as True or False, encoded.
                    // The script sets fipsEnabled only when it equals 'True', and shows the
                    // warning when the auth type value is '1' on such a host.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Security.Cryptography.CryptoConfig.AllowOnlyFipsAlgorithms));
                    
                    #line default
                    #line hidden
                    #line 615 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Ends the auth handler and writes the name and field length warnings at 100
                    // and 500 characters, then the add style block, including the scanserver
                    // select width.
                    @__w.Write("') {\n            fipsEnabled = true;\r\n        }\n        if ($(this).val() === '1' && fipsEnabled === true) {\n            $('#fipsenabled').removeClass('hidden');\r\n        }\n        else $('#fipsenabled').addClass('hidden');\r\n    });\r\n\r\n    $(document).off(\"keyup change\", '#name');\r\n    $(document).on('keyup change', '#name', function () {\r\n        var currentTarget = $(this);\r\n        if (currentTarget.val() != '') currentTarget.removeClass('verror');\r\n        var inputLength = currentTarget.val().length;\r\n        $(\".ui-dialog-buttonpane .verror\").remove();\r\n\r\n        if (inputLength >= 100) {\r\n            $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror'><span class='rred'>The allowed max. length of the name is 100 characters.<br /></span><br></div>\");\r\n        }\r\n    });\r\n\r\n    $(document).off(\"keyup change\", '#login, #password');\r\n    $(document).on('keyup change', '#login, #password', function () {\r\n        var currentTarget = $(this);\r\n        var inputLength = currentTarget.val().length;\r\n        $(\".ui-dialog-buttonpane .verror\").remove();\r\n\r\n        if (inputLength >= 500) {\r\n            var fieldname = $(this).closest('td').prev().text();\r\n            fieldname = fieldname.substring(0, fieldname.length - 1).toLowerCase();\r\n            $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror'><span class='rred'>The allowed max. length of the \" + fieldname + \" is 500 characters.<br /></span><br></div>\");\r\n        }\r\n    });\r\n</script>\r\n<style type=\"text/css\">\r\n    .ui-tooltip{min-width: 440px;}\r\n    #add button.btn img {\r\n        float: none;\r\n    }\r\n    #DialogLoader, .appendDialog \r\n    {\r\n        overflow: visible !important;\r\n        height: auto !important;\r\n        max-height: none !important;\r\n        max-width: none !important;\r\n    }\r\n    .togglePasswordMode, #ScanSSHLink, .togglePasswordModeSudo, .toggleCertificateThumbprintMode {margin-top: 2px;}\r\n\r\n    form.frmConfigPopup .scanserverSelect {\r\n        width: 203px\r\n    }\r\n\r\n    .mcsCreateTargetForTable {\r\n        width: max-content\r\n    }\r\n\r\n    .scanserverLabel {\n        float: none;\r\n    }\r\n</style>\r\n\r\n");
                    
                    #line default
                    #line hidden
                    
                    #line 694 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Renders the add form, page child 1, after its script and style.
                    parameterContainer.Controls[1].RenderControl(__w);
                    
                    #line default
                    #line hidden
                    #line 694 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Trailing whitespace after the add form.
                    @__w.Write("\r\n\r\n\r\n");
                    
                    #line default
                    #line hidden
                    
                    #line 696 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                }
                else if ((Request["action"] == "loadimportcredentials") && (!IsPostBack)) { 
                    
                    #line default
                    #line hidden
                    #line 697 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Import script. On submit it rebinds the iframe's load handler to uploadDone.
                    // That function parses the iframe body as JSON with Error and Emsg, and
                    // reports success with the row count in Emsg, or the error text. After a
                    // success it destroys the dialog and calls RefreshCredentials(true). An empty
                    // iframe body does nothing.
                    @__w.Write("\r\n    \r\n        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                document.getElementById('importForm').onsubmit = function () {\r\n                    document.getElementById('importForm').target = 'upload_target'; //'upload_target' is the name of the iframe\r\n                    $(\"#upload_target\").off('load');\r\n                    $(\"#upload_target\").on('load', function () { uploadDone(); });\r\n                };\r\n            });\r\n\r\n            function uploadDone() {\r\n                var ret = frames['upload_target'].document.getElementsByTagName(\"body\")[0].innerHTML;\r\n                var success = false;\r\n\r\n                if (ret != \"\") {\r\n                    var r = $.parseJSON(ret); //Parse JSON\r\n                    if (!r.Error) {\r\n                        success = true;\r\n                        CustomAlert(r.Emsg + \" row\" + (parseInt(r.Emsg) > 1 ? \"s\" : \"\") + \" successfully imported.\", \"Import\", \"info\");\r\n                    } else {\r\n                        success = false;\r\n                        CustomAlert(\"The csv file could not be imported. </br> \" + r.Emsg, \"Import\", \"error\");\r\n                    }\r\n                }\r\n                if (success) {\r\n                    $(\"#DialogLoader\").dialog('destroy');\r\n                    $(\"#DialogLoader\").remove();\r\n                    RefreshCredentials(true);\r\n                }\r\n            }\r\n\r\n        </script>\r\n \r\n    ");
                    
                    #line default
                    #line hidden
                    
                    #line 729 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Renders the import form, page child 2, after its script.
                    parameterContainer.Controls[2].RenderControl(__w);
                    
                    #line default
                    #line hidden
                    #line 730 "F:\Scanning\Credentials\credentialsactions.aspx/base.aspx"
                    // Trailing whitespace after the import form.
                    @__w.Write("   \r\n    \r\n");
                    
                    #line default
                    #line hidden
                    
                }
                
            }
            
        }

        /// <summary>
        /// Page setup entry point. The base setup runs first, then the control tree is built, then
        /// the shared dependencies stored by the first constructor are attached to this instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base setup must run before the tree is built, because the tree relies on the page's
            // base state, for example when it sets the response encoding.
            base.FrameworkInitialize();
            // Builds the three forms and installs the page render delegate on this page object.
            this.@__BuildControlTree(this);
            // Adds the static dependency object. It was filled during construction, which runs
            // before this method.
            this.AddWrappedFileDependencies(global::ASP.scanning_credentials_credentialsactions_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed integer for this page type. It does not depend on instance state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 437068769;
        }
        
        /// <summary>
        /// Passes the request straight to the base page handler, which runs the page life cycle,
        /// including FrameworkInitialize and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591

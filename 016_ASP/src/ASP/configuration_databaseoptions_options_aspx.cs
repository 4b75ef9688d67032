/*
 * Builds and renders a server options page whose output depends on the request: a bare data
 * fragment, a table-size report, an editable settings form, or a query result grid. Each control
 * is built in code, stored in a field and added to a parent in a fixed order. The render methods
 * then write static HTML between those children and reach them by Controls index, so build order
 * and render indexes must stay in step. Client script in the settings form posts the whole form
 * back whenever an input changes. That post carries DELCOMPDAYS and no sqltext, so it takes a path
 * that writes nothing from __Render__control1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Ralvorix.FeatureToggles;

namespace ASP {

/// <summary>
/// Page class for the options page; it also implements IRequiresSessionState, so requests to it get
/// read/write session access.
/// </summary>
public class configuration_databaseoptions_options_aspx : global::Configuration_ScanningMethods_Options, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
    
    /// <summary>
    /// Set once by the first constructor call so the dependency list is built only one time for all
    /// instances.
    /// </summary>
    private static bool __initialized;
    
    /// <summary>
    /// Holds the wrapped dependency list shared by every instance; FrameworkInitialize attaches it
    /// to each request.
    /// </summary>
    private static object __fileDependencies;
    
    [System.Diagnostics.DebuggerNonUserCode()]
    public configuration_databaseoptions_options_aspx() {
        // Virtual path of the page markup, also listed first in the dependencies below.
        this.AppRelativeVirtualPath = "~/configuration/DatabaseOptions/Options.aspx";
        // Only the first instance builds the dependency list; later instances reuse the static
        // value.
        if ((global::ASP.configuration_databaseoptions_options_aspx.__initialized == false)) {
            string[] dependencies = new string [2];
            dependencies[0] = "~/configuration/DatabaseOptions/Options.aspx";
            dependencies[1] = "~/configuration/DatabaseOptions/Options.aspx.cs";
            // Wraps the two app-relative paths, the markup and its code file, so the framework can
            // track changes to both.
            global::ASP.configuration_databaseoptions_options_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
            global::ASP.configuration_databaseoptions_options_aspx.__initialized = true;
        }
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.Literal __BuildControllitData() {
        global::System.Web.UI.WebControls.Literal @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.Literal();
        this.litData = @__ctrl;
        @__ctrl.ID = "litData";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlMAKEACTIVE() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.MAKEACTIVE = @__ctrl;
        // The skin is applied before ID, Text and CssClass are set, so any of those set here
        // override the matching skin values.
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "MAKEACTIVE";
        @__ctrl.Text = "Automatically make non-active assets active when they are rescanned";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlNACOMP() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.NACOMP = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        // The "OR" class hooks this box into the script's change handler, which pairs it with
        // DELCOMP so only one of the two can be checked.
        @__ctrl.CssClass = "OR";
        @__ctrl.ID = "NACOMP";
        @__ctrl.Text = "Set computers to non-active if not seen in the last";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlNACOMPDAYS() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.NACOMPDAYS = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "NACOMPDAYS";
        // "digits required" are class rules read by the jQuery validate call in the page script:
        // the field must be non-empty and all digits before a change is posted.
        @__ctrl.CssClass = "digits required";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlDELCOMP() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.DELCOMP = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        // Paired with NACOMP in checkOrcheckboxes; because its ID contains "DEL", checking it
        // first asks the user to confirm.
        @__ctrl.CssClass = "OR";
        @__ctrl.ID = "DELCOMP";
        @__ctrl.Text = "Permanently delete computers not seen in the last";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlDELCOMPDAYS() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.DELCOMPDAYS = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "DELCOMPDAYS";
        @__ctrl.CssClass = "digits required";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRMADCOMP() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RMADCOMP = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        // ID contains "RM", so checking it triggers the confirm prompt, and once it is checked
        // NAADCOMP is cleared and disabled.
        @__ctrl.CssClass = "OR";
        @__ctrl.ID = "RMADCOMP";
        @__ctrl.Text = "Remove computers not found in on-premises active directory from all tables";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlNAADCOMP() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.NAADCOMP = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "NAADCOMP";
        // The exclusion partner of RMADCOMP; its ID has neither "RM" nor "DEL", so checking it
        // skips the confirm prompt.
        @__ctrl.CssClass = "OR";
        @__ctrl.Text = "Set computers to non-active if not found in on-premises Active Directory";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRMDICOMP() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RMDICOMP = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "RMDICOMP";
        // Paired with NADICOMP; the confirm prompt applies because the ID contains "RM".
        @__ctrl.CssClass = "OR";
        @__ctrl.Text = "Remove computers disabled in on-premises active directory from all tables";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlNADICOMP() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.NADICOMP = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "NADICOMP";
        @__ctrl.CssClass = "OR";
        @__ctrl.Text = "Set computers to non-active if disabled in active directory";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlREFRADCOMP() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.REFRADCOMP = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "REFRADCOMP";
        @__ctrl.Text = "Refresh on-premises Active Directory computer details (OU,description,... )";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlDELSCCMCOMP() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.DELSCCMCOMP = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "DELSCCMCOMP";
        // The checkbox and the DELSCCMCOMPDAYS box after it render side by side and are followed
        // by the "days." label.
        @__ctrl.Text = "Permanently delete SCCM data not scanned by an SCCM scanning target after";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlDELSCCMCOMPDAYS() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.DELSCCMCOMPDAYS = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "DELSCCMCOMPDAYS";
        @__ctrl.CssClass = "digits required";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRemoveDisabledAzureAdDevices() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RemoveDisabledAzureAdDevices = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "RemoveDisabledAzureAdDevices";
        @__ctrl.CssClass = "OR";
        // The Text is assigned as a plain string here, so the server does not evaluate the <%: %>
        // markup inside it at this point.
        @__ctrl.Text = "Remove devices disabled in <%: Constants.MicrosoftEntraIdDisplayName %> from all tables";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlSetDisabledAzureAdDevicesToNonActive() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.SetDisabledAzureAdDevicesToNonActive = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "SetDisabledAzureAdDevicesToNonActive";
        @__ctrl.CssClass = "OR";
        @__ctrl.Text = "Set devices to non-active if disabled in <%: Constants.MicrosoftEntraIdDisplayName %>";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlSetNotFoundAzureAdDevicesToNonActive() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.SetNotFoundAzureAdDevicesToNonActive = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "SetNotFoundAzureAdDevicesToNonActive";
        @__ctrl.CssClass = "OR";
        @__ctrl.Text = "Set devices to non-active if not found in <%: Constants.MicrosoftEntraIdDisplayName %>";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRefreshAzureAdDeviceDetails() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RefreshAzureAdDeviceDetails = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "RefreshAzureAdDeviceDetails";
        @__ctrl.Text = "Refresh <%: Constants.MicrosoftEntraIdDisplayName %> device details (OU,description,... )";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRefreshAzureAdUserDetails() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RefreshAzureAdUserDetails = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "RefreshAzureAdUserDetails";
        @__ctrl.Text = "Refresh <%: Constants.MicrosoftEntraIdDisplayName %> user details (Department, telephone,... )";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRemoveNotFoundAzureAdUsers() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RemoveNotFoundAzureAdUsers = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "RemoveNotFoundAzureAdUsers";
        // This and the other checkboxes without the "OR" class are posted like any other input,
        // but the exclusion script leaves them alone.
        @__ctrl.Text = "Remove <%: Constants.MicrosoftEntraIdDisplayName %> users not found in active directory";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRemoveDisabledAzureAdUsers() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RemoveDisabledAzureAdUsers = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "RemoveDisabledAzureAdUsers";
        @__ctrl.Text = "Remove <%: Constants.MicrosoftEntraIdDisplayName %> users disabled in active directory";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRMADUSER() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RMADUSER = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "RMADUSER";
        @__ctrl.Text = "Remove on-premises active directory users not found in active directory";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlRMDIUSER() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.RMDIUSER = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "RMDIUSER";
        @__ctrl.Text = "Remove active directory users disabled in active directory";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlREFRADUSERS() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.REFRADUSERS = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "REFRADUSERS";
        @__ctrl.Text = "Refresh on-premises Active Directory user details (Department, telephone,... )";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.CheckBox __BuildControlDELHIST() {
        global::System.Web.UI.WebControls.CheckBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
        this.DELHIST = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "DELHIST";
        // Rendered as the lead-in to DELHISTDAYS, with the "days" label written after both.
        @__ctrl.Text = "delete history from all history tables after";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlDELHISTDAYS() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.DELHISTDAYS = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.CssClass = "digits required";
        @__ctrl.ID = "DELHISTDAYS";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlDELEVENTDAYS() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.DELEVENTDAYS = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "DELEVENTDAYS";
        // One of three day counts that have no checkbox; render writes its own label text in front
        // of it.
        @__ctrl.CssClass = "digits required";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlDELSYSLOGDAYS() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.DELSYSLOGDAYS = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "DELSYSLOGDAYS";
        @__ctrl.CssClass = "digits required";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlDELLOGONINFO() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.DELLOGONINFO = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "DELLOGONINFO";
        @__ctrl.CssClass = "digits required";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlListenport() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.Listenport = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "Listenport";
        // "digits" without "required": an empty value passes validation, but any non-empty value
        // must be all digits.
        @__ctrl.CssClass = "digits stylish";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlConcurrentThreads() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.ConcurrentThreads = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "ConcurrentThreads";
        @__ctrl.CssClass = "digits stylish";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.TextBox __BuildControlIPscanThreads() {
        global::System.Web.UI.WebControls.TextBox @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.TextBox();
        this.IPscanThreads = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "IPscanThreads";
        @__ctrl.CssClass = "digits stylish";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmServerOptions() {
        global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
        @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
        this.frmServerOptions = @__ctrl;
        // The ID frmServerOptions is the selector the page script uses to validate, serialize and
        // post this form.
        @__ctrl.ID = "frmServerOptions";
        global::System.Web.UI.WebControls.CheckBox __ctrl1;
        __ctrl1 = this.__BuildControlMAKEACTIVE();
        // Children go in through IParserAccessor, the same path parsed markup uses, so each
        // becomes the next entry in the form's Controls collection.
        System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
        @__parser.AddParsedSubObject(__ctrl1);
        global::System.Web.UI.WebControls.CheckBox __ctrl2;
        __ctrl2 = this.__BuildControlNACOMP();
        @__parser.AddParsedSubObject(__ctrl2);
        global::System.Web.UI.WebControls.TextBox __ctrl3;
        __ctrl3 = this.__BuildControlNACOMPDAYS();
        @__parser.AddParsedSubObject(__ctrl3);
        global::System.Web.UI.WebControls.CheckBox __ctrl4;
        __ctrl4 = this.__BuildControlDELCOMP();
        @__parser.AddParsedSubObject(__ctrl4);
        global::System.Web.UI.WebControls.TextBox __ctrl5;
        __ctrl5 = this.__BuildControlDELCOMPDAYS();
        @__parser.AddParsedSubObject(__ctrl5);
        global::System.Web.UI.WebControls.CheckBox __ctrl6;
        __ctrl6 = this.__BuildControlRMADCOMP();
        @__parser.AddParsedSubObject(__ctrl6);
        global::System.Web.UI.WebControls.CheckBox __ctrl7;
        __ctrl7 = this.__BuildControlNAADCOMP();
        @__parser.AddParsedSubObject(__ctrl7);
        global::System.Web.UI.WebControls.CheckBox __ctrl8;
        __ctrl8 = this.__BuildControlRMDICOMP();
        @__parser.AddParsedSubObject(__ctrl8);
        global::System.Web.UI.WebControls.CheckBox __ctrl9;
        __ctrl9 = this.__BuildControlNADICOMP();
        @__parser.AddParsedSubObject(__ctrl9);
        global::System.Web.UI.WebControls.CheckBox __ctrl10;
        __ctrl10 = this.__BuildControlREFRADCOMP();
        @__parser.AddParsedSubObject(__ctrl10);
        global::System.Web.UI.WebControls.CheckBox __ctrl11;
        __ctrl11 = this.__BuildControlDELSCCMCOMP();
        // Index 11: DELSCCMCOMPDAYS, rendered right after its checkbox at index 10.
        @__parser.AddParsedSubObject(__ctrl11);
        global::System.Web.UI.WebControls.TextBox __ctrl12;
        __ctrl12 = this.__BuildControlDELSCCMCOMPDAYS();
        @__parser.AddParsedSubObject(__ctrl12);
        global::System.Web.UI.WebControls.CheckBox __ctrl13;
        __ctrl13 = this.__BuildControlRemoveDisabledAzureAdDevices();
        // Indexes 12 to 18 are always built and added, even when the feature toggle later hides
        // them from the output.
        @__parser.AddParsedSubObject(__ctrl13);
        global::System.Web.UI.WebControls.CheckBox __ctrl14;
        __ctrl14 = this.__BuildControlSetDisabledAzureAdDevicesToNonActive();
        @__parser.AddParsedSubObject(__ctrl14);
        global::System.Web.UI.WebControls.CheckBox __ctrl15;
        __ctrl15 = this.__BuildControlSetNotFoundAzureAdDevicesToNonActive();
        @__parser.AddParsedSubObject(__ctrl15);
        global::System.Web.UI.WebControls.CheckBox __ctrl16;
        __ctrl16 = this.__BuildControlRefreshAzureAdDeviceDetails();
        @__parser.AddParsedSubObject(__ctrl16);
        global::System.Web.UI.WebControls.CheckBox __ctrl17;
        __ctrl17 = this.__BuildControlRefreshAzureAdUserDetails();
        @__parser.AddParsedSubObject(__ctrl17);
        global::System.Web.UI.WebControls.CheckBox __ctrl18;
        __ctrl18 = this.__BuildControlRemoveNotFoundAzureAdUsers();
        @__parser.AddParsedSubObject(__ctrl18);
        global::System.Web.UI.WebControls.CheckBox __ctrl19;
        __ctrl19 = this.__BuildControlRemoveDisabledAzureAdUsers();
        @__parser.AddParsedSubObject(__ctrl19);
        global::System.Web.UI.WebControls.CheckBox __ctrl20;
        __ctrl20 = this.__BuildControlRMADUSER();
        // Indexes 19 to 21 form the Users fieldset.
        @__parser.AddParsedSubObject(__ctrl20);
        global::System.Web.UI.WebControls.CheckBox __ctrl21;
        __ctrl21 = this.__BuildControlRMDIUSER();
        @__parser.AddParsedSubObject(__ctrl21);
        global::System.Web.UI.WebControls.CheckBox __ctrl22;
        __ctrl22 = this.__BuildControlREFRADUSERS();
        @__parser.AddParsedSubObject(__ctrl22);
        global::System.Web.UI.WebControls.CheckBox __ctrl23;
        __ctrl23 = this.__BuildControlDELHIST();
        @__parser.AddParsedSubObject(__ctrl23);
        global::System.Web.UI.WebControls.TextBox __ctrl24;
        __ctrl24 = this.__BuildControlDELHISTDAYS();
        // Indexes 22 to 26 are the History fieldset: the history checkbox plus four day counts.
        @__parser.AddParsedSubObject(__ctrl24);
        global::System.Web.UI.WebControls.TextBox __ctrl25;
        __ctrl25 = this.__BuildControlDELEVENTDAYS();
        @__parser.AddParsedSubObject(__ctrl25);
        global::System.Web.UI.WebControls.TextBox __ctrl26;
        __ctrl26 = this.__BuildControlDELSYSLOGDAYS();
        @__parser.AddParsedSubObject(__ctrl26);
        global::System.Web.UI.WebControls.TextBox __ctrl27;
        __ctrl27 = this.__BuildControlDELLOGONINFO();
        @__parser.AddParsedSubObject(__ctrl27);
        global::System.Web.UI.WebControls.TextBox __ctrl28;
        __ctrl28 = this.__BuildControlListenport();
        // Indexes 27 to 29 are the service options: listen port, computer threads and IP threads.
        @__parser.AddParsedSubObject(__ctrl28);
        global::System.Web.UI.WebControls.TextBox __ctrl29;
        __ctrl29 = this.__BuildControlConcurrentThreads();
        @__parser.AddParsedSubObject(__ctrl29);
        global::System.Web.UI.WebControls.TextBox __ctrl30;
        __ctrl30 = this.__BuildControlIPscanThreads();
        @__parser.AddParsedSubObject(__ctrl30);
        // A render delegate replaces the default child rendering, so the form writes only what
        // __RenderfrmServerOptions emits, in that method's order.
        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmServerOptions));
        return @__ctrl;
    }
    
    /// <summary>
    /// Writes the four fieldsets as raw HTML and renders each child by index. Any child added,
    /// removed or moved in __BuildControlfrmServerOptions must be matched here, or the wrong
    /// control appears under a label, or the index runs past the collection and throws.
    /// </summary>
    private void __RenderfrmServerOptions(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
        __w.Write("\n            <div>\n                <fieldset>\n                    <legend>Assets</legend>\n                    ");
        // Index 0 is MAKEACTIVE, shown alone at the top of the Assets fieldset.
        parameterContainer.Controls[0].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n\n                    <div style=\"width: 100%\" class=\"stippel\"></div>\n                    ");
        parameterContainer.Controls[1].RenderControl(__w);
        // Checkbox and day box share one row: NACOMP at 1, then NACOMPDAYS at 2, then the literal
        // "days" label.
        parameterContainer.Controls[2].RenderControl(__w);
        __w.Write(" <label>days</label>\n                    <br class=\"clear\"/>\n                    ");
        parameterContainer.Controls[3].RenderControl(__w);
        parameterContainer.Controls[4].RenderControl(__w);
        __w.Write(" <label>days</label>\n                    <br class=\"clear\"/>\n                    <div style=\"width: 100%\" class=\"stippel\"></div>\n                    \n                     <div style=\"width: 100%\" class=\"stippel\"></div>\n                    ");
        parameterContainer.Controls[5].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n                    ");
        parameterContainer.Controls[6].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n                    <div style=\"width: 100%\" class=\"stippel\"></div>\n                    \n                    \n\n                    <div style=\"width: 100%\" class=\"stippel\"></div>\n                    ");
        parameterContainer.Controls[7].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n                    ");
        parameterContainer.Controls[8].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n                    <div style=\"width: 100%\" class=\"stippel\"></div>\n                    ");
        parameterContainer.Controls[9].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n                    <div style=\"width: 100%\" class=\"stippel\"></div>\n                    ");
        parameterContainer.Controls[10].RenderControl(__w);
        parameterContainer.Controls[11].RenderControl(__w);
        __w.Write("<label> days.</label>\n                    <br class=\"clear\"/>\n                    \n                    ");
        // When the toggle is off, indexes 12 to 18 still exist and are posted nowhere, since they
        // are never written to the page; the Users fieldset follows directly.
        if (global::Ralvorix.FeatureToggles.FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled) {
            __w.Write("\n                        <div style=\"width: 100%\" class=\"stippel\"></div>\n                        ");
            // Inside this block the rows are index 12 to 18 in build order, each followed by a
            // clearing break.
            parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("\n                        <br class=\"clear\"/>\n                        ");
            parameterContainer.Controls[13].RenderControl(__w);
            __w.Write("\n                        <br class=\"clear\"/>\n                        ");
            parameterContainer.Controls[14].RenderControl(__w);
            __w.Write("\n                        <br class=\"clear\"/>\n                        ");
            parameterContainer.Controls[15].RenderControl(__w);
            __w.Write("\n                        <br class=\"clear\"/>\n                        ");
            parameterContainer.Controls[16].RenderControl(__w);
            __w.Write("\n                        <br class=\"clear\"/>\n                        ");
            parameterContainer.Controls[17].RenderControl(__w);
            __w.Write("\n                        <br class=\"clear\"/>\n                        ");
            parameterContainer.Controls[18].RenderControl(__w);
            __w.Write("\n                    <br class=\"clear\"/>\n                    ");
        }
        // Closes the Assets fieldset whichever way the toggle went, then opens Users.
        __w.Write("\n\n                </fieldset>\n                <fieldset>\n                    <legend>Users</legend>\n                     ");
        parameterContainer.Controls[19].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n                    ");
        parameterContainer.Controls[20].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n                    ");
        parameterContainer.Controls[21].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\"/>\n\n                </fieldset>\n                <fieldset>\n                    <legend>History</legend>\n                                        ");
        parameterContainer.Controls[22].RenderControl(__w);
        parameterContainer.Controls[23].RenderControl(__w);
        // The following three rows put their label text before the input and "days" after it, the
        // reverse of the checkbox rows.
        __w.Write(" <label>days</label>\n                    <br class=\"clear\"/>\n        \n        \n                    <label>Delete eventlog entries after </label>");
        parameterContainer.Controls[24].RenderControl(__w);
        __w.Write("<label>days</label>\n                    <br class=\"clear\" />\n                    <label>Delete serverlog entries after </label>");
        parameterContainer.Controls[25].RenderControl(__w);
        __w.Write("<label>days</label>\n                    <br class=\"clear\" />\n                    <label>Delete logon information after </label>");
        parameterContainer.Controls[26].RenderControl(__w);
        __w.Write("<label>days</label>\n                    <br class=\"clear\" />\n                </fieldset>\n\n                    \n\n                     <fieldset>\n                    <legend>Service options:</legend>\n\n                    <label>Listen port:</label>\n                    ");
        // Listen port at 27, computer threads at 28, IP threads at 29, each with its label written
        // before it.
        parameterContainer.Controls[27].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\" />\n        \n                    <label>Computer Threads:</label>\n                    ");
        parameterContainer.Controls[28].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\" />\n\n                    <label>IP Threads:</label>\n                    ");
        parameterContainer.Controls[29].RenderControl(__w);
        __w.Write("\n                    <br class=\"clear\" />\n                </fieldset>\n                   \n                    \n\n        \n\n\n                \n\n \n               \n            </div>\n        ");
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.WebControls.GridView __BuildControlgrdresult() {
        global::System.Web.UI.WebControls.GridView @__ctrl;
        @__ctrl = new global::System.Web.UI.WebControls.GridView();
        this.grdresult = @__ctrl;
        @__ctrl.ApplyStyleSheetSkin(this);
        @__ctrl.ID = "grdresult";
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private global::System.Web.UI.HtmlControls.HtmlForm __BuildControl__control2() {
        global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
        @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
        System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
        // Whitespace literals are added as real children here, unlike the settings form, where
        // whitespace is written by the render delegate.
        @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        "));
        global::System.Web.UI.WebControls.GridView __ctrl1;
        __ctrl1 = this.__BuildControlgrdresult();
        @__parser.AddParsedSubObject(__ctrl1);
        @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        "));
        return @__ctrl;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    private void __BuildControlTree(configuration_databaseoptions_options_aspx @__ctrl) {
        @__ctrl.ResponseEncoding = "utf-8";
        // With view state off, control values are not round-tripped in a hidden field; on each
        // request they come only from posted form data or from code that sets them.
        @__ctrl.EnableViewState = false;
        // The settings form is posted by script through $.post with serialized fields rather than
        // a normal postback, and event validation is turned off for this page.
        @__ctrl.EnableEventValidation = false;
        // Called before any control is created, so culture settings are in place for the rest of
        // the build.
        this.InitializeCulture();
        global::System.Web.UI.WebControls.Literal __ctrl1;
        __ctrl1 = this.__BuildControllitData();
        System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
        // litData is added first, so it is Controls[0] of the page.
        @__parser.AddParsedSubObject(__ctrl1);
        global::System.Web.UI.HtmlControls.HtmlForm __ctrl2;
        __ctrl2 = this.__BuildControlfrmServerOptions();
        @__parser.AddParsedSubObject(__ctrl2);
        global::System.Web.UI.HtmlControls.HtmlForm __ctrl3;
        __ctrl3 = this.__BuildControl__control2();
        @__parser.AddParsedSubObject(__ctrl3);
        // The page itself renders through __Render__control1, so none of its three children appear
        // unless that method renders them.
        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
    }
    
    /// <summary>
    /// Chooses one output per request, in this order: litData for action=assetimports, a size table
    /// for action=getsizes, the settings script and form for a first load with neither sqltext nor
    /// DELCOMPDAYS, the result grid for sqltext with at least one row, and otherwise nothing.
    /// </summary>
    private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
        // These cache headers are set before any branch, so every response (fragment, table or
        // form) tells the browser and proxies not to reuse it.
        this.Response.CacheControl = "no-cache";
        this.Response.AddHeader("Pragma", "no-cache");
        // An Expires value of -1 makes the response already expired, which forces a fresh request
        // each time.
        this.Response.Expires = -1;
        // Fragment request: only the litData literal is written, with no script, form or table.
        if ((this.Request["action"] == "assetimports")) {
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\n");
            return ;
        }
        // Size report. It needs Application["IsSqlServer"] to hold a bool; the unboxing cast
        // throws if that entry is null or holds another type.
        if ((this.Request["action"] == "getsizes")) {
            if (((bool)(System.Web.HttpContext.Current.Application["IsSqlServer"]))) {
                __w.Write("\n    <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" class=\"configtable\">\n    <thead>\n  <tr>\n    <th>&nbsp;</th>\n    <th>Table</th>\n    <th>Total Rows</th>\n    <th>Reserved (KB)</th>\n    <th>Data Size (KB)</th>\n    <th>Index Size (KB)</th>\n    <th>Unused Size (KB)</th>\n  </tr>\n  </thead>");
                // Each DsTableSpace row becomes one table row. The indexer names "Table Name",
                // "Total Rows", "Reserved KB", "Data Size", "Index Size" and "Unused Size" must
                // exist as columns, or the DataRow indexer throws.
                foreach (DataRow row in this.DsTableSpace.Rows) {
                    __w.Write("\n  <tr>\n    <td><img src=\"../../images/table.png\" width=\"16\" height=\"16\" /></td>\n    <td>");
                    // Every cell value is HTML-encoded before writing, so table names with markup
                    // characters display as text.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Table Name"]));
                    __w.Write("</td>\n    <td align=\"right\" style=\"text-align:right\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Total Rows"]));
                    __w.Write("</td>\n    <td align=\"right\" style=\"text-align:right\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Reserved KB"]));
                    __w.Write("</td>\n    <td align=\"right\" style=\"text-align:right\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Data Size"]));
                    __w.Write("</td>\n    <td align=\"right\" style=\"text-align:right\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Index Size"]));
                    __w.Write("</td>\n    <td align=\"right\" style=\"text-align:right\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Unused Size"]));
                    __w.Write("</td>\n  </tr>");
                }
                __w.Write("\n</table>\n");
                // Returns so the SQL Server table is never followed by the two-column table below.
                return ;
            }
            // When IsSqlServer is false, the report has only table name and row count, taken from
            // the Size dictionary.
            __w.Write("\n    <table border=\"0\" cellspacing=\"0\" cellpadding=\"2\" class=\"configtable\">\n    <thead>\n  <tr>\n    <th>&nbsp;</th>\n    <th>Table</th>\n    <th>Total Rows</th>\n  </tr>\n  </thead>\n       ");
            // Each entry gives one row: the key is the table name and the long value is its row
            // count, e.g. a key "Assets" with value 1500 writes "Assets" and "1500".
            foreach (KeyValuePair<string, long> row in this.Size) {
                __w.Write("\n           \n             <tr>\n             <td><img src=\"../../images/table.png\" width=\"16\" height=\"16\" /></td>\n             <td>");
                __w.Write(System.Web.HttpUtility.HtmlEncode(row.Key));
                __w.Write("</td>\n             <td>");
                // The long is boxed to object so the object overload of HtmlEncode formats it as
                // text.
                __w.Write(System.Web.HttpUtility.HtmlEncode((object)row.Value));
                __w.Write("</td>\n             </tr>\n           \n       ");
            }
            __w.Write("\n\n</table>\n");
            return ;
        }
        // First load only. A script save post always includes the DELCOMPDAYS field, since the
        // textbox is never disabled, so saves skip this branch. A query request carries sqltext
        // and skips it too.
        if (this.IsPostBack == false && this.Request["sqltext"] == null && this.Request["DELCOMPDAYS"] == null) {
            // The script keeps each pair of "OR" checkboxes exclusive through checkOrcheckboxes
            // and asks for confirmation when an "OR" box whose ID contains "RM" or "DEL" is
            // checked. It validates the form on every input change and, when valid, posts the
            // serialized form to the form's action, alerting the response text on failure.
            __w.Write("\n<script type=\"text/javascript\">\n    $(document).ready(function () {\n        checkOrcheckboxes();\n\n        $(\".OR\").change(function (event) {\n            var id = event.target.id;\n\n            if ($(\"#\" + id).prop(\"checked\")  && (id.indexOf(\"RM\") != -1 || id.indexOf(\"DEL\") != -1)) {\n                if (confirm(\"Are you sure you want to set this value to remove?\")) checkOrcheckboxes();\n                else $(\"#\" + id).prop(\"checked\", false);\n            } else {\n                checkOrcheckboxes();\n            }\n\n        });\n\n        var form = $(\"#frmServerOptions\");\n        form.validate({ errorLabelContainer: \"#FrmValError\" });\n\n        $(\"#frmServerOptions input\").change(function () {\n            form = $(\"#frmServerOptions\");\n            form.validate({ errorLabelContainer: \"#FrmValError\" });\n            var isValid = form.valid();\n            if (isValid) {// Save Dialog\n                $.post($(\"#frmServerOptions\").attr(\"action\"), $(\"#frmServerOptions\").serialize()).fail(function (data) { alert(data.responseText); });\n            }\n        });\n\n\n\n    });\n\n    function checkOrcheckboxes() {\n        $(\"#NACOMP\").prop(\"checked\")  ? Disablechk(\"DELCOMP\") : $(\"#DELCOMP\").prop('disabled', false);\n        $(\"#DELCOMP\").prop(\"checked\") ? Disablechk(\"NACOMP\") : $(\"#NACOMP\").prop('disabled', false);\n\n        $(\"#RMADCOMP\").prop(\"checked\") ? Disablechk(\"NAADCOMP\") : $(\"#NAADCOMP\").prop('disabled', false);\n        $(\"#NAADCOMP\").prop(\"checked\") ? Disablechk(\"RMADCOMP\") : $(\"#RMADCOMP\").prop('disabled', false);\n\n        $(\"#RMDICOMP\").prop(\"checked\") ? Disablechk(\"NADICOMP\") : $(\"#NADICOMP\").prop('disabled', false);\n        $(\"#NADICOMP\").prop(\"checked\") ? Disablechk(\"RMDICOMP\") : $(\"#RMDICOMP\").prop('disabled', false); \n\n        $(\"#RemoveDisabledAzureAdDevices\").prop(\"checked\") ? Disablechk(\"SetDisabledAzureAdDevicesToNonActive\") : $(\"#SetDisabledAzureAdDevicesToNonActive\").prop('disabled', false);\n        $(\"#SetDisabledAzureAdDevicesToNonActive\").prop(\"checked\") ? Disablechk(\"RemoveDisabledAzureAdDevices\") : $(\"#RemoveDisabledAzureAdDevices\").prop('disabled', false);\n        \n        $(\"#RemoveNotFoundAzureAdDevices\").prop(\"checked\") ? Disablechk(\"SetNotFoundAzureAdDevicesToNonActive\") : $(\"#SetNotFoundAzureAdDevicesToNonActive\").prop('disabled', false);\n        $(\"#SetNotFoundAzureAdDevicesToNonActive\").prop(\"checked\") ? Disablechk(\"RemoveNotFoundAzureAdDevices\") : $(\"#RemoveNotFoundAzureAdDevices\").prop('disabled', false);\n        \n    }\n    \n    function Disablechk(id) {\n        $(\"#\" + id).prop(\"checked\", false);\n        $(\"#\" + id).prop('disabled', true);\n    }\n\n\n</script>\n\n\n        ");
            // Controls[1] is frmServerOptions, rendered right after the script that binds to it.
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\n        \n        ");
            return ;
        }
        // Query result: the second form is written only when sqltext was sent and grdresult has
        // rows. With zero rows, the response body from this method is empty.
        if (this.Request["sqltext"] != null && this.grdresult.Rows.Count != 0) {
            // Controls[2] is the unnamed form that holds grdresult.
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\n        \n");
        }
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void FrameworkInitialize() {
        base.FrameworkInitialize();
        this.__BuildControlTree(this);
        // Uses the static list built by the first constructor call; each request attaches the same
        // wrapped list.
        this.AddWrappedFileDependencies(global::ASP.configuration_databaseoptions_options_aspx.__fileDependencies);
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    public override int GetTypeHashCode() {
        return 315424162;
    }
    
    [System.Diagnostics.DebuggerNonUserCode()]
    public override void ProcessRequest(global::System.Web.HttpContext context) {
        base.ProcessRequest(context);
    }
}
}

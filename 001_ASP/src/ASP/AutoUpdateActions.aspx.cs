/*
 * Renders the popup form for setting the auto-update maintenance window, and renders it only for a
 * first (non-postback) request whose "action" parameter is "changemaintenanceperiod" in any letter
 * case. FrameworkInitialize builds the control tree. It creates the form with its own render
 * delegate and adds it as the page's only child. It then routes page rendering through
 * __Render__control1, which wraps that child in a style block and a client script. The form shows
 * a checkbox for each entry in Days, checked from AutoUpdateConfig.Days, plus a time box filled
 * with the configured window start. The script posts the chosen days and time back to this same
 * page as action "getnextoccurrence" and shows the returned next occurrence.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using LS;
using LS.Models.AutoUpdate;

namespace ASP {

/// <summary>
/// Days, AutoUpdateConfig and the frmAutoUpdateMaintenancePeriod field come from the base class,
/// and IRequiresSessionState gives each request read/write session access.
/// </summary>
public class configuration_autoupdate_autoupdateactions_aspx : global::configuration_AutoUpdate_AutoUpdateActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {

    private
    void
    @__BuildControlTree(
        configuration_autoupdate_autoupdateactions_aspx @__ctrl
    ) {
        // With view state off, no control state round-trips in the page's hidden field, so every
        // request renders from current configuration.
        @__ctrl.EnableViewState = false;

        this.InitializeCulture();

    System.Web.UI.HtmlControls.HtmlForm @__ctrl13 = this.__BuildControlfrmAutoUpdateMaintenancePeriod();

        System.Web.UI.IParserAccessor @__parser = (System.Web.UI.IParserAccessor)@__ctrl;

        // The form becomes Controls[0] of the page, the index the page render delegate uses to
        // place it inside the script markup.
        @__parser.AddParsedSubObject(@__ctrl13);

        // Once a render delegate is set, the page renders only through __Render__control1, so the
        // form appears nowhere else.
        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
    }

    private
    void
    @__Render__control1(
        System.Web.UI.HtmlTextWriter @__w,
        System.Web.UI.Control parameterContainer
    ) {

            // Postbacks and any other action value, including the script's own "getnextoccurrence"
            // post, get no markup from this template.
            if (!IsPostBack && string.Equals(Request["action"], "changemaintenanceperiod", StringComparison.InvariantCultureIgnoreCase))
            {
                @__w.Write(@"
    <style type=""text/css"">
        #frmAutoUpdateMaintenancePeriod table {
            margin: 6px;
        }
        #frmAutoUpdateMaintenancePeriod #nextOccurrence {
            padding: 5px;
            box-shadow: 1px 1px 5px #bfbfbf;
            border-radius: 6px;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            $('#autoUpdateTime').LSTimePicker(5);
            getNextOccurrence();
        });

        $(document).off('change', '#frmAutoUpdateMaintenancePeriod input');
        $(document).on('change', '#frmAutoUpdateMaintenancePeriod input', function () {
            getNextOccurrence();
        });

        function getNextOccurrence() {
            $.post('");
                // The application path prefix makes the post target resolve from the site root
                // however deeply the popup is nested.
                @__w.Write(LS.General.PathPrefix());
                // getDays builds one character per checkbox day0..day6, for example Sunday and
                // Wednesday checked gives "1001000". The reply must be JSON with Error, Emsg and
                // ReturnValue, and a non-empty ReturnValue clears any .verror message in the
                // dialog's button pane.
                @__w.Write(@"Configuration/AutoUpdate/AutoUpdateActions.aspx',
                {
                    action: 'getnextoccurrence',
                    days: getDays(),
                    time: $('#autoUpdateTime').val()
                }, function (data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                        $('#nextOccurrence').html('');
                    }
                    else {
                        $('#nextOccurrence').html(data.ReturnValue);
                        if (data.ReturnValue !== '') {
                            $('.ui-dialog-buttonpane .verror').remove();
                        }
                    }
                }).fail(function (xhr) {
                    CustomAlert(xhr.responseText, 'Error', 'error');
                });
        }

        function getDays() {
            var days = '';
            for (let i = 0; i < 7; i++) {
                days += $('#day' + i).prop('checked') ? '1' : '0';
            }
            return days;
        }
    </script>
    ");
    ((System.Web.UI.Control)parameterContainer.Controls[0]).RenderControl(@__w);
                @__w.Write(@"
");

            }

    }

    protected override
    void
    FrameworkInitialize() {
        // Order matters: the base setup runs first, then the control tree and file dependencies,
        // and ValidateInput comes last so that later reads of request collections are validated.
        base.FrameworkInitialize();
        __BuildControlTree(this);
        AddWrappedFileDependencies(__fileDependencies);
        this.Request.ValidateInput();
    }

    private
    global::System.Web.UI.HtmlControls.HtmlForm
    @__BuildControlfrmAutoUpdateMaintenancePeriod() {
        System.Web.UI.HtmlControls.HtmlForm @__ctrl;

        @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

        // Storing the form in the field lets the page's other code reach the same instance that is
        // rendered.
        this.frmAutoUpdateMaintenancePeriod = @__ctrl;

        @__ctrl.ID = "frmAutoUpdateMaintenancePeriod";
        @__ctrl.Method = "post";
        ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
        @__ctrl.Enctype = "multipart/form-data";

        // The form's inner markup is written by this delegate rather than by child controls.
        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmAutoUpdateMaintenancePeriod));

        return @__ctrl;
    }

    private
    void
    @__RenderfrmAutoUpdateMaintenancePeriod(
        System.Web.UI.HtmlTextWriter @__w,
        System.Web.UI.Control parameterContainer
    ) {

        @__w.Write(@"
        <p>
            You can configure the maintenance window here.<br/>
            The maintenance window will be used for automatically updating the software.<br/>
        </p>
        <span>Trigger every</span>
        <table>
            <tr>
                ");
    // Checkbox ids use the numeric day value, so they match getDays' 0..6 loop in any iteration
    // order. The checked state is the character at that index in AutoUpdateConfig.Days, so
    // "0111110" checks Monday to Friday, and each label is the first three letters of the day
    // name, such as "Mon".
    foreach (DayOfWeek day in Days)
    {
        @__w.Write(@"
                    <td>
                        ");
    @__w.Write(new LS.CustomControls.LsCheckBox("day" + (int)day, AutoUpdateConfig.Days[(int)day] == '1', Strings.Left(day.ToString(), 3), true));
    @__w.Write(@"
                    </td>
                    <td>&nbsp;</td><td>&nbsp;</td>
                ");
    }
    @__w.Write(@"
            </tr>
        </table>
        <br/>
        <input type=""text"" style=""position: fixed; left: -9999px;""/>
        <span>At</span>
        <table>
            <tr>
                <td><input type=""text"" class=""timepicker stylish"" style=""width: 50px;"" id=""autoUpdateTime"" name=""autoUpdateTime"" data-testid=""input-au-update-time"" value=""");
    // "HH:mm" gives a 24-hour value, so a window start of 2:05 PM prefills "14:05", the text the
    // time picker and the next-occurrence post read back.
    @__w.Write(System.Web.HttpUtility.HtmlEncode(AutoUpdateConfig.AvailableUpdateInstallationTimeFrameStart.ToString("HH:mm")));
    @__w.Write(@"""/></td>
            </tr>
        </table>
        <br/>
        <span>Next occurrence</span>
        <br/>
        <div style=""margin-top: 10px;"">
            <span id=""nextOccurrence"" data-testid=""text-au-next-occurrence""></span>
        </div>
    ");}

    public override
    int
    GetTypeHashCode() {
        return -91508481;
    }

    public override
    void
    ProcessRequest(
        System.Web.HttpContext context
    ) {
        base.ProcessRequest(context);
    }

    /// <summary>
    /// Both fields are static and shared by every instance of the page.
    /// </summary>
    private static object @__fileDependencies;
    private static bool @__initialized;

    [System.Diagnostics.DebuggerNonUserCode()]
    public configuration_autoupdate_autoupdateactions_aspx() {
        string[] dependencies;
        ((global::System.Web.UI.Page)this).AppRelativeVirtualPath = "~/configuration/AutoUpdate/AutoUpdateActions.aspx";
        // Only the first instance constructed computes the dependency set; later instances reuse
        // the stored value.
        if ((global::ASP.configuration_autoupdate_autoupdateactions_aspx.@__initialized == false)) {
            dependencies = new string[2];
            dependencies[0] = "~/configuration/AutoUpdate/AutoUpdateActions.aspx";
            dependencies[1] = "~/configuration/AutoUpdate/AutoUpdateActions.aspx.cs";
            global::ASP.configuration_autoupdate_autoupdateactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
            global::ASP.configuration_autoupdate_autoupdateactions_aspx.@__initialized = true;
        }
    }
}

}

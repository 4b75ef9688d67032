/*
 * Renders the list of found auto-update versions as a table, or a plain "up to date" message when
 * Updates is empty. Each AutoUpdateVersion gets one row with an icon, its version, its download
 * time in the current user's date format, a status and a changelog link. Only the first row's
 * status can be replaced by AutoUpdateConfig flags, and later rows always show their own Status.
 * The control tree holds no child controls: it disables view state, applies culture and routes
 * rendering through __Render__control1.
 */
using System;
using System.Web;
using System.Web.UI;
using LS.Models.AutoUpdate;
using LS;
using LS.CustomControls;

namespace ASP {

/// <summary>
/// Updates and AutoUpdateConfig come from the base class, and IRequiresSessionState gives the
/// request session access.
/// </summary>
public class configuration_autoupdate_autoupdatesfound_aspx : global::configuration_AutoUpdate_AutoUpdatesFound, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {

    private
    void
    @__BuildControlTree(
        configuration_autoupdate_autoupdatesfound_aspx @__ctrl
    ) {
        @__ctrl.EnableViewState = false;

        this.InitializeCulture();

        @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
    }

    private
    void
    @__Render__control1(
        System.Web.UI.HtmlTextWriter @__w,
        System.Web.UI.Control parameterContainer
    ) {

            // A non-empty list gets the table, and a list with zero entries gets only the message
            // in the else branch.
            if (Updates.Count > 0)
            {
                @__w.Write(@"
    <table id=""autoUpdatesFoundTable"" data-testid=""autoUpdatesFoundTable"" cellspacing=""0"" cellpadding=""0"" class=""configtable"" style=""*table-layout: fixed;"">
        <thead>
            <tr class=""targetssortrow"">
                <th>&nbsp;</th>
                <th>Version&nbsp;<img class=""infoImageBalloon2"" align=""absmiddle"" style=""cursor: help;"" src=""");
                @__w.Write(LS.General.PathPrefix());
                // The header help icon carries its balloon text, including markup, in the rel
                // attribute.
                @__w.Write(@"images\unknown16.png"" width=""14"" height=""14"" rel=""1<p>Information on the changes included in each Ralvorix version can be found in the online changelog. <a href='https://www.ralvorix.com/changelog/?type[0]=on-prem' target='_blank'>View changelog</a></p>""></th>
                <th>Downloaded</th>
                <th>Status</th>
                <th>Changelog</th>
            </tr>
        </thead>
        <tbody>
            ");
    
                    // firstUpdate marks the row that may show a configuration-driven status.
                    var firstUpdate = true;
                    foreach (AutoUpdateVersion update in Updates)
                    {
                        @__w.Write(@"
                <tr>
                    <td>");
    @__w.Write(new LsIconControl("software.png", "", 12));
    @__w.Write("</td>\r\n                    <td class=\"autoUpdateLsVersion\">");
    @__w.Write(System.Web.HttpUtility.HtmlEncode(update.Version));
    @__w.Write("</td>\r\n                    <td>");
    // A version with no download timestamp leaves the Downloaded cell empty.
    @__w.Write(System.Web.HttpUtility.HtmlEncode(update.DownloadTimestamp.HasValue ? update.DownloadTimestamp.Value.ToString(LS.User.Current().DateTimeFormat) : string.Empty));
    @__w.Write("</td>\r\n                    <td>\r\n                        ");

                            var status = string.Empty;
                            // Installing takes precedence: if both flags are set, the first row
                            // shows "Installing update".
                            if (firstUpdate && AutoUpdateConfig.IsAutoUpdateInstalling)
                                status = "Installing update";
                            else if (firstUpdate && AutoUpdateConfig.IsAutoUpdateTriggeredByUser)
                                status = "Triggered by user";
                            else
                                status = update.Status;
                            @__w.Write(HttpUtility.HtmlEncode(status));
                        
    @__w.Write("\r\n                    </td>\r\n                    <td><a href=\"https://www.ralvorix.com/product/changelog/?type[0]=on-prem&search=");
    // The version is appended as the search term of the changelog link.
    @__w.Write(System.Web.HttpUtility.HtmlEncode(update.Version));
    @__w.Write("\" target=\"_blank\">Changes</a></td>\r\n                </tr>\r\n                ");

                        // The flag is cleared after the first row, so the overrides above apply to
                        // that row only.
                        firstUpdate = false;
                    }
                
    @__w.Write("\r\n        </tbody>\r\n    </table>\r\n");

            }
            else
            {
                @__w.Write("\r\n    No update available, your software is up to date.\r\n");
            }
        
    }

    protected override
    void
    FrameworkInitialize() {
        base.FrameworkInitialize();
        // The tree must be built before dependencies are added and ValidateInput is called,
        // matching the order used by the other page.
        __BuildControlTree(this);
        AddWrappedFileDependencies(__fileDependencies);
        this.Request.ValidateInput();
    }

    public override
    int
    GetTypeHashCode() {
        return -1343367297;
    }

    public override
    void
    ProcessRequest(
        System.Web.HttpContext context
    ) {
        base.ProcessRequest(context);
    }

    private static object @__fileDependencies;
    private static bool @__initialized;

    [System.Diagnostics.DebuggerNonUserCode()]
    public configuration_autoupdate_autoupdatesfound_aspx() {
        string[] dependencies;
        ((global::System.Web.UI.Page)this).AppRelativeVirtualPath = "~/configuration/AutoUpdate/AutoUpdatesFound.aspx";
        // The dependency set is computed once by the first instance and then shared through the
        // static field.
        if ((global::ASP.configuration_autoupdate_autoupdatesfound_aspx.@__initialized == false)) {
            dependencies = new string[2];
            dependencies[0] = "~/configuration/AutoUpdate/AutoUpdatesFound.aspx";
            dependencies[1] = "~/configuration/AutoUpdate/AutoUpdatesFound.aspx.cs";
            global::ASP.configuration_autoupdate_autoupdatesfound_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
            global::ASP.configuration_autoupdate_autoupdatesfound_aspx.@__initialized = true;
        }
    }
}

}

/*
 * Code-behind for the deployment schedule actions page. It checks package-execution read
 * permission, then lets LS.CF.ScheduleActions.Load fill every public field the markup reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using LS;
using LS.Enums;

public partial class deployment_ScheduleActions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm Form1;
    public DataTable Schedules;
    public DataTable Packages;
    public DataTable AssetGroups;
    public DataTable Reports;
    public DataTable SelectedAsset;
    public DataTable Configs;
    public DataTable ScanningServers;
    public DataRow CurrentSchedule;
    public DataRow CurrentConfig;
    public DataRow Settings;
    public Dictionary<int, List<string>> SelectedAssets;
    public Dictionary<string, DateTime> Execution;
    public Dictionary<string, DateTime> Executions;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before Load, so no schedule data is queried until this check has returned.
        LS.User.Current().CheckRoleRedirect(Permission.PackageExecutionRead);
        // Out parameters force Load to assign all thirteen fields on every request, replacing any
        // earlier values.
        LS.CF.ScheduleActions.Load(out Schedules, out Packages, out AssetGroups, out Reports, out SelectedAsset, out Configs, out ScanningServers, out CurrentSchedule, out CurrentConfig,
            out Settings, out SelectedAssets, out Execution, out Executions);
    }
}

/*
 * Code-behind for a user control that reports scan status and disk usage. Page_Load requires the
 * ROADMINS role through CheckRoleRedirect, then hands its fields by reference to
 * LS.Widgets.ScanStatus.Load, which sets the server state, the sizes, the bar values, the scan
 * queue table and the warning flags.
 */
using System;
using System.Data;
using System.Web.Profile;
using System.Web.UI;
using ASP;
using LS;
using LS.Enums;
using LS.Widgets;

public class Widgets_scanstatus : BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public bool AssetRecommedation;
    /// <summary>
    /// Starts as "diskblue" and is passed by ref, so Load may keep or replace this default.
    /// </summary>
    public string Barcolor = "diskblue";
    public long Barsize;
    public DataTable DsScanqueue;
    public long Free;
    /// <summary>
    /// Read from the cache and cast when the control is constructed, so it is set before Page_Load
    /// runs.
    /// </summary>
    public License license = (License)LS.Controllers.CacheController.GetFromCache(CacheItem.license);
    public bool Serverdown;
    public long Totalsize;
    public long Used;
    public bool ShowSizeWarning;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.ROADMINS);
        LS.Widgets.ScanStatus.Load(sender, e, ref Serverdown, ref Totalsize,
                                   ref Used, ref Free, ref Barsize, ref Barcolor, ref DsScanqueue, ref AssetRecommedation, ref ShowSizeWarning);
    }

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected new global_asax ApplicationInstance
    {
        get
        {
            return (global_asax)Context.ApplicationInstance;
        }
    }
}

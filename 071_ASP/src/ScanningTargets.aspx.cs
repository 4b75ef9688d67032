/*
 * Page code for the scanning-targets list. On load, CF.ScanningTargets.Load fills the public
 * fields by reference for the markup to read. Helper methods turn stored boolean strings into
 * checked or disabled attribute text. The cached license and a fixed list of feature-gated target
 * types are also exposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.SessionState;
using LS;
using CF = LS.CF;
using LS.Controllers;
using LS.Enums;

public partial class Scanning_ScanningMethods_ScanningTargets : NoViewStatePage, IRequiresSessionState, IReadOnlySessionState
{
    public string Scanserver;
    public DataTable Targets;
    public int enabled;
    public int type;
    public string target;
    public string description;
    public int selected;
    public int page;
    public int amount;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Every field is passed by ref, so whatever values Load assigns are what the page markup
        // later reads.
        CF.ScanningTargets.Load(sender, e, ref Scanserver, ref Targets, ref enabled, ref type, ref target, ref description, ref selected, ref page, ref amount);
    }

    /// <summary>
    /// Yields "checked='checked'" only for strings bool.Parse accepts as true, such as "True" or
    /// "true". Anything else returns an empty string.
    /// </summary>
    public string ConvertChecked(string s)
    {
        if (ConvertBoolean(s))
        {
            return "checked='checked'";
        }

        return "";
    }

    /// <summary>
    /// Inverse of ConvertChecked: any value that does not parse as true, including null or "1",
    /// yields the disabled attribute.
    /// </summary>
    public string ConvertDisabled(string s)
    {
        if (!ConvertBoolean(s))
        {
            return "disabled='disabled'";
        }

        return "";
    }

    /// <summary>
    /// Every parse failure becomes false. For example, null, "" and "yes" each throw inside
    /// bool.Parse and are caught, so no exception ever leaves this method.
    /// </summary>
    public bool ConvertBoolean(string s)
    {
        try
        {
            return bool.Parse(s);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Read from the cache once, when the page instance is constructed.
    /// </summary>
    public License LsLicense = (License)CacheController.GetFromCache(CacheItem.License);
    /// <summary>
    /// Nine target types that the page treats as gated.
    /// </summary>
    public readonly List<ScanningTargetType> FeatureGatedTargets = new List<ScanningTargetType>
    {
        ScanningTargetType.VirtualWindows,
        ScanningTargetType.AdminCredential,
        ScanningTargetType.VCenterServer,
        ScanningTargetType.KubernetesCluster,
        ScanningTargetType.HypervServer,
        ScanningTargetType.SnmpTarget,
        ScanningTargetType.ApplicationMonitoring,
        ScanningTargetType.CloudTarget,
        ScanningTargetType.VirtualSubTarget
    };
}

/*
 * Checks website access and the read-only role, then passes the widget form and every display
 * field by reference to LS.Widgets.AwsOverview.Load, which can assign them all for the markup.
 */
using System;
using System.Collections.Generic;
using LS;
using System.Web.SessionState;
using LS.Enums;
using LS.Models.AWS;

public partial class Widgets_AwsOverview : BaseControl
{
    /// <summary>
    /// Passed by ref to Load, so the lists are whatever Load assigns during Page_Load.
    /// </summary>
    public List<AwsContainer> AwsContainers;
    public List<AwsRegion> AwsRegions;
    
    /// <summary>
    /// Per-resource display switches and layout values; they start false or null and take the
    /// values Load returns.
    /// </summary>
    public bool ShowAvailabilityZones;
    public bool ShowSubnets;
    public bool ShowInstances;
    public bool ShowSecurityGroups;
    public bool ShowVolumes;
    public bool ShowElasticGpus;
    public bool ShowNetworkInterfaces;
    public bool DefaultExpanded;
    public string Height;

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        LS.User.Current().CheckRoleRedirect(Permission.ReadOnly);
        
        // The ref arguments must stay in the same order as Load's parameter list.
        LS.Widgets.AwsOverview.Load(
            sender,
            e,
            ref WidgetForm,
            ref AwsContainers,
            ref AwsRegions,
            ref ShowAvailabilityZones,
            ref ShowSubnets,
            ref ShowInstances,
            ref ShowSecurityGroups,
            ref ShowVolumes,
            ref ShowElasticGpus,
            ref ShowNetworkInterfaces,
            ref DefaultExpanded,
            ref Height
        );
    }
}

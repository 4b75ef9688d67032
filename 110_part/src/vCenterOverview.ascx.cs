/*
 * On page load this widget checks website access, then passes its form and display fields by
 * reference to VCenterOverview.Load, which can fill or change them.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Widgets;
using LS.Models.vCenter;

public partial class Widgets_vCenterOverview : LS.BaseControl
{
    public List<VCenter> Centers;
    public bool Showhosts;
    public bool Showguests;
    public bool Showstorages;
    public bool Shownetworks;
    /// <summary>
    /// Starts true; Load receives it by reference and can overwrite it.
    /// </summary>
    public bool DefaultExpanded = true;
    public string Height;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any widget data is loaded.
        LS.General.CheckWebsiteAccess();

        VCenterOverview.Load(sender, e, ref WidgetForm, ref Centers, ref Showhosts, ref Showguests, ref Shownetworks, ref Showstorages, ref DefaultExpanded, ref Height);
    }
}

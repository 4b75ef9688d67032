/*
 * Renders an AWS overview widget as an HTML fragment: a hidden settings panel with cascading
 * checkboxes, a height field and a save button, followed by a collapsible tree of regions,
 * containers, availability zones, subnets, instances and each instance's security groups, volumes,
 * elastic GPUs and network interfaces. The constructor records the page's file dependencies once
 * in static fields. FrameworkInitialize then builds a page with one child, a form holding the save
 * button, registers those dependencies and turns on request validation. Rendering runs through two
 * delegates: the page delegate writes no-cache headers and a jQuery script scoped by TabControlID
 * and then renders the form, whose delegate writes the panel and the tree.
 */
using System.Linq;

namespace ASP
{
    
    /// <summary>
    /// Page handler for ~/Widgets/AwsOverview.aspx. It gets its data and settings (TabControlID,
    /// the Show* flags, DefaultExpanded, Height, AwsRegions, AwsContainers) from the
    /// Widgets_AwsOverview base class, and it builds no markup through server controls except the
    /// form and the save button; every other tag is written as literal text by the two render
    /// methods.
    /// </summary>
    public class widgets_awsoverview_aspx : Widgets_AwsOverview, System.Web.IHttpHandler
    {
        /// <summary>
        /// Static flag shared by every instance of this page type in the application domain. Once
        /// the first constructor sets it, later instances skip rebuilding the dependency list and
        /// reuse the static value below.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped list of the .aspx and .aspx.cs paths. It is built once by the constructor and
        /// handed to AddWrappedFileDependencies on each request in FrameworkInitialize, so it must
        /// be set before FrameworkInitialize runs.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the page's virtual path on every instance, then, only while the static flag is
        /// still false, builds the two-entry dependency array, wraps it and stores it statically.
        /// The flag is set after the assignment, so a reader that sees true also finds the stored
        /// list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_awsoverview_aspx()
        {
            // Set on every construction, unlike the dependency list, because it is instance state
            // of the page rather than shared static state.
            this.AppRelativeVirtualPath = "~/Widgets/AwsOverview.aspx";
            // First-use guard: after one instance has run this block, the wrapped dependencies are
            // shared and not recomputed for later requests.
            if ((ASP.widgets_awsoverview_aspx.@__initialized == false))
            {
                string[] @__fileDependencies = new string[2];
                @__fileDependencies[0] = "~/Widgets/AwsOverview.aspx";
                @__fileDependencies[1] = "~/Widgets/AwsOverview.aspx.cs";
                // GetWrappedFileDependencies turns the two virtual paths into the form that
                // AddWrappedFileDependencies accepts later; the local array is discarded and only
                // the wrapped object is kept.
                ASP.widgets_awsoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(@__fileDependencies);
                ASP.widgets_awsoverview_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Creates the save button, assigns it to the inherited save field so code in the base
        /// class can reach it, and returns it for the form to adopt as a child. It is called only
        /// from the form builder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlsave()
        {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            // Applies the page's stylesheet theme skin to the button before the explicit CssClass,
            // ID and Text below, so those later assignments take precedence over any skin values
            // for the same properties.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            // The ID "save" is what the postback uses to find this button and raise its events;
            // renaming it breaks that link to any handler in the base class.
            @__ctrl.ID = "save";
            @__ctrl.Text = "Save Settings";
            return @__ctrl;
        }

        /// <summary>
        /// Creates the form, stores it in the inherited WidgetForm field, adds the save button as
        /// its only parsed child and replaces the form's default child rendering with
        /// __RenderWidgetForm. Because the button is added first, it sits at index 0 of the form's
        /// Controls, which the render method relies on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            // The HTML target attribute makes the browser load the form's post response in a
            // window or frame named frmwidget instead of replacing the page that hosts the widget.
            @__ctrl.Target = "frmwidget";
            System.Web.UI.WebControls.Button @__ctrl1;
            @__ctrl1 = this.@__BuildControlsave();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adding the button through the parser accessor puts it in the form's Controls
            // collection; __RenderWidgetForm later renders Controls[0], so adding any other child
            // ahead of it would render the wrong control in the panel.
            @__parser.AddParsedSubObject(@__ctrl1);
            // With a render delegate set, the form calls __RenderWidgetForm with itself as
            // parameterContainer, so all inner markup comes from that method and the button
            // appears only where the method renders it explicitly.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the form's inner HTML: the settings panel, then a scrollable container holding
        /// either a feature error page, an empty-state message or the resource tree. Every element
        /// id ends with TabControlID, so several widgets on one page keep distinct ids and the
        /// script from __Render__control1 can target each widget's elements alone.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // The settings panel is written with display: none, so it starts hidden; its id,
            // awsEditPanel plus TabControlID, is the handle for showing it per widget.
            @__w.Write("\n        <div class=\"editpanel\" style=\"display: none; padding: 4px;\" id=\"awsEditPanel");
            @__w.Write(TabControlID);
            @__w.Write("\">\n            <table width=\"100%\" style=\"margin-left: -3px;\">\n                <tr>\n                    <td width=\"30\">\n                        <input type=\"checkbox\" name=\"showavailabilityzones\" ");
            // The checked attribute is written only when the flag is true. An unchecked checkbox
            // sends no value when the form is posted, so the field name showavailabilityzones
            // appears in the post only for a checked box.
            if (ShowAvailabilityZones) {
                @__w.Write("checked=\"checked\"\n                            ");
            }
            // The id gets the TabControlID suffix and the label below uses the same string in its
            // for attribute, so clicking the label toggles this widget's checkbox and not one in
            // another widget.
            @__w.Write(" id=\"showavailabilityzones");
            @__w.Write(TabControlID);
            @__w.Write("\" /></td>\n                    <td colspan=\"3\">\n                        <label for=\"showavailabilityzones");
            @__w.Write(TabControlID);
            @__w.Write("\">\n                            <img alt=\"\" src=\"");
            // The result of LS.General.PathPrefix() is written in front of every icon and link
            // path in this page, while the spacer and connector images (blank.png, ar*.gif) use
            // bare relative paths.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/web.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Show Availability Zones</label></td>\n                </tr>\n                <tr>\n                    <td width=\"30\">\n                        <input type=\"checkbox\" name=\"showsubnets\" ");
            // Same pattern as the availability zone box. The blank and ar3 images before the label
            // indent this option one level under Show Availability Zones, matching the cascade the
            // script enforces.
            if (ShowSubnets) {
                @__w.Write("checked=\"checked\"\n                            ");
            }
            @__w.Write(" id=\"showsubnets");
            @__w.Write(TabControlID);
            @__w.Write("\" /></td>\n                    <td> \n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                        <label for=\"showsubnets");
            @__w.Write(TabControlID);
            @__w.Write("\">\n                            <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/network16.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Show Subnets\n                        </label>\n                    </td>\n                </tr>\n                <tr>\n                    <td width=\"30\">\n                        <input type=\"checkbox\" name=\"showinstances\" ");
            // Indented further than Show Subnets; the client script enables or disables this box
            // when Show Subnets or Show Availability Zones changes.
            if (ShowInstances) {
                @__w.Write("checked=\"checked\"\n                            ");
            }
            @__w.Write(" id=\"showinstances");
            @__w.Write(TabControlID);
            @__w.Write("\" /></td>\n                    <td> \n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                        <label for=\"showinstances");
            @__w.Write(TabControlID);
            @__w.Write("\">\n                            <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/aws_instance16.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Show Instances</label>\n                    </td>\n                </tr>\n                <tr>\n                    <td width=\"30\">\n                        <input type=\"checkbox\" name=\"showsecuritygroups\" ");
            // This box and the next three (volumes, elastic GPUs, network interfaces) share the
            // same indentation and are switched together by the instances, subnets and zones
            // handlers in the script.
            if (ShowSecurityGroups) {
                @__w.Write("checked=\"checked\"\n                            ");
            }
            @__w.Write(" id=\"showsecuritygroups");
            @__w.Write(TabControlID);
            @__w.Write("\" /></td>\n                    <td> \n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                        <label for=\"showsecuritygroups");
            @__w.Write(TabControlID);
            @__w.Write("\">\n                            <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/security.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Show Security Groups</label></td>\n                </tr>\n                <tr>\n                    <td width=\"30\">\n                        <input type=\"checkbox\" name=\"showvolumes\" ");
            if (ShowVolumes) {
                @__w.Write("checked=\"checked\"\n                            ");
            }
            @__w.Write(" id=\"showvolumes");
            @__w.Write(TabControlID);
            @__w.Write("\" /></td>\n                    <td> \n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                        <label for=\"showvolumes");
            @__w.Write(TabControlID);
            @__w.Write("\">\n                            <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/diskpartition.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Show Volumes</label></td>\n                </tr>\n                <tr>\n                    <td width=\"30\">\n                        <input type=\"checkbox\" name=\"showelasticgpus\" ");
            if (ShowElasticGpus) {
                @__w.Write("checked=\"checked\"\n                            ");
            }
            @__w.Write(" id=\"showelasticgpus");
            @__w.Write(TabControlID);
            @__w.Write("\" /></td>\n                    <td> \n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                        <label for=\"showelasticgpus");
            @__w.Write(TabControlID);
            @__w.Write("\">\n                            <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/elastic16.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Show Elastic GPUs</label></td>\n                </tr>\n                <tr>\n                    <td width=\"30\">\n                        <input type=\"checkbox\" name=\"shownetworkinterfaces\" ");
            if (ShowNetworkInterfaces) {
                @__w.Write("checked=\"checked\"\n                            ");
            }
            @__w.Write(" id=\"shownetworkinterfaces");
            @__w.Write(TabControlID);
            @__w.Write("\" /></td>\n                    <td> \n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/blank.png\" width=\"16\" height=\"16\" />\n                        <img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                        <label for=\"shownetworkinterfaces");
            @__w.Write(TabControlID);
            @__w.Write("\">\n                            <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/network.gif\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Show Network Interfaces</label></td>\n                </tr>\n                <tr>\n                    <td></td>\n                    <td></td>\n                </tr>\n                <tr>\n                    <td></td>\n                    <td></td>\n                </tr>\n                <tr>\n                    <td width=\"30\"><input type=\"checkbox\" name=\"defaultexpanded\" ");
            // Unlike the Show* boxes, this one is not part of any cascade in the script; it only
            // decides at render time whether tree toggles start collapsed or expanded.
            if (DefaultExpanded) {
                @__w.Write("checked=\"checked\"");
            }
            @__w.Write(" id=\"defaultexpanded");
            @__w.Write(TabControlID);
            @__w.Write("\" /></td>\n                    <td><label for=\"defaultexpanded");
            @__w.Write(TabControlID);
            @__w.Write("\">Expanded by default</label></td>\n                </tr>\n            </table>\n            <table>\n                <tr>\n                    <td>\n                        <label for=\"awsheight");
            @__w.Write(TabControlID);
            @__w.Write("\">Height:</label></td>\n                    <td>\n                        <input id=\"awsheight");
            @__w.Write(TabControlID);
            @__w.Write("\" name=\"awsheight\" value=\"");
            // The field shows "auto" when Height is null or empty and otherwise Height as given,
            // HTML-encoded so quotes or angle brackets in it become entities inside the value
            // attribute. Example: Height "250" gives value="250"; Height null gives value="auto".
            @__w.Write(System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(Height) ? "auto" : Height));
            @__w.Write("\" class=\"stylish\" style=\"width: 50px;\" />&nbsp;(auto/px)</td>\n                </tr>\n            </table>\n            <br />\n            ");
            // Here parameterContainer is the form, and Controls[0] is the save button added in
            // __BuildControlWidgetForm, so the button renders at the bottom of the settings panel
            // instead of elsewhere in the form.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n        </div>\n        <div style=\"margin-left: 5px; overflow: auto; height: ");
            // Adds the px unit unless Height is exactly "auto". Example: "auto" gives height:
            // auto; and "250" gives height: 250px;. The comparison is case-sensitive, so "Auto"
            // would become Autopx.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Height == "auto" ? Height : (Height + "px")));
            // The container id, awscontainers plus TabControlID, is the root every delegated
            // handler in __Render__control1 is scoped to; changing it here without changing the
            // script leaves the toggles and Show all link inert.
            @__w.Write(";\" id=\"awscontainers");
            @__w.Write(TabControlID);
            @__w.Write("\">\n            ");

            // The license object is read from the cache on each render and cast to LS.License; it
            // decides whether the tree is drawn at all.
            LS.License license = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

            if (!license.HasAccessToFeatures())
            {
                // Without feature access, FeatureError.aspx is executed with the integer value of
                // the AWS feature enum as its feature query value, and no tree or empty-state
                // message is written.
                Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + (int)LS.Enums.RalvorixFeature.AWS);
            }
            else if (AwsContainers.Count == 0)
            {
                // Shown when access is granted but the base class supplies no containers;
                // AwsRegions is not consulted in this case.
                @__w.Write("\n                        No Aws Containers scanned yet.  \n            ");
            }
            else
            {
                // The link starts in the state that matches DefaultExpanded: when the tree is
                // expanded it offers Hide all, otherwise Show all. The script swaps the class and
                // text on each click, so the initial class must match the initial state.
                if (DefaultExpanded)
                {
                    @__w.Write("\n                <a href=\"#\" class=\"hideallawsdata\" style=\"float: right; margin-right: 10px;\">Hide all</a>\n                ");
                }
                else
                {
                    @__w.Write("\n                <a href=\"#\" class=\"showallawsdata\" style=\"float: right; margin-right: 10px;\">Show all</a>\n                ");
                }
                @__w.Write("\n            <br class=\"clear\" />\n                ");
                // Each region gets a div.awsregion containing its toggle icon, region icon, report
                // link and an inner div for its containers. The script's show and hide act on that
                // inner div as the direct child of .awsregion.
                foreach (var awsregion in AwsRegions)
                {
                    @__w.Write("\n                        <div class=\"awsregion\">\n                            ");
                    // The data-collapsed value the script reads must agree with the icon: "0" with
                    // collapse.gif when expanded, "1" with expand.gif when collapsed. The same
                    // pairing is repeated for every collapsible node below.
                    if (DefaultExpanded)
                    {
                        @__w.Write("\n                                <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"0\">\n                            ");
                    }
                    else
                    {
                        @__w.Write("\n                                <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"1\">\n                            ");
                    }
                    @__w.Write("\n                            <img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/");
                    // Region-specific icon file name taken from awsregion.Icon and placed under
                    // images/; it is HTML-encoded but not URL-encoded.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsregion.Icon));
                    @__w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\">\n                            <a href=\"");
                    @__w.Write(LS.General.PathPrefix());
                    // Links to the report with the region code written twice, once at the end of
                    // the title text and once as the @AwsRegion parameter; the fixed title words
                    // are already %20-escaped in the literal.
                    @__w.Write("Report/report.aspx?det=web50getinstancesbyawsregion&title=All%20instances%20in%20AWS%20Region%20");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsregion.Region));
                    @__w.Write("&@AwsRegion=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsregion.Region));
                    @__w.Write("\">\n                                ");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsregion.Name));
                    @__w.Write("\n                            </a>\n                            <div style=\"margin-left: 2px; ");
                    // Only the region's inner div is hidden when DefaultExpanded is false. Deeper
                    // levels are written visible and are hidden only because this ancestor is.
                    if (!DefaultExpanded)
                    {
                        @__w.Write("display: none;");
                    }
                    @__w.Write("\">\n                                ");

                    // Selects the containers whose RegionCode equals this region's Code; a
                    // container matching no region in AwsRegions is never drawn. ToList fixes the
                    // set so the count and the loop see the same items.
                    var awsContainers = AwsContainers.Where(x => x.RegionCode == awsregion.Code).ToList();
                    var awsContainerCount = awsContainers.Count;
                    // Position of the current container within its region, from 1 up to
                    // awsContainerCount; it decides whether this container is the last one in the
                    // region.
                    var awsContainerCountSoFar = 0;
                    foreach (var awsContainer in awsContainers)
                    {
                        awsContainerCountSoFar++;
                        @__w.Write("\n                                    <div class=\"awscontainer\">\n                                    <img src=\"images/blank.png\" width=\"32\" height=\"16\"/>");
                        // Example with three containers: positions 1 and 2 get ar1 and position 3
                        // gets ar3. The same position test later feeds the container column of
                        // every descendant row.
                        if (awsContainerCountSoFar < awsContainerCount)
                        {
                            @__w.Write("<img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                        }
                        else
                        {
                            @__w.Write("<img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                        }
                        // A container gets a toggle only when it has subnets; otherwise the
                        // ar2_small image takes the toggle's place, so leaf rows stay the same
                        // width.
                        if (awsContainer.AwsSubnets.Count > 0)
                        {
                            if (DefaultExpanded)
                            {
                                @__w.Write("\n                                                <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"0\">\n                                            ");
                            }
                            else
                            {
                                @__w.Write("\n                                                <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"1\">\n                                        ");
                            }
                        }
                        else
                        {
                            @__w.Write("\n                                            <img src=\"images/ar2_small.gif\" width=\"9\" height=\"9\"/>");
                        }
                        @__w.Write("\n                                        <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/aws_vpc16.png\" width=\"16\" height=\"16\" align=\"absbottom\">\n                                        <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("asset.aspx?AssetID=");
                        // The asset id appears both in the link and in rel alongside class popup;
                        // the link text is the HTML-encoded asset name.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(awsContainer.AssetId));
                        @__w.Write("\" class=\"popup\" rel=\"");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(awsContainer.AssetId));
                        @__w.Write("\">\n                                            ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(awsContainer.AssetName));
                        @__w.Write("\n                                        </a>\n                                        ");

                        // Per-container state for zone grouping: the zone of the previous subnet,
                        // the 1-based number of the current zone group, the number of distinct
                        // zones, and the position of the subnet within its zone group.
                        var awsAvailabilityZone = "";
                        var currentAwsAvailabilityZoneNr = 0;
                        // Distinct zone count. Example: subnets in zones a, a, b give 2, so zone
                        // group 1 gets ar1 and zone group 2 gets ar3.
                        var awsAvailabilityZoneCount = awsContainer.AwsSubnets.Select(subnet => subnet.AvailabilityZone).Distinct().Count();
                        var awsSubnetCountSoFar = 0;
                        // Sorting by AvailabilityZone makes subnets of one zone contiguous; the
                        // zone-change test below depends on that, since an unsorted list could
                        // show the same zone twice and push the zone number past the distinct
                        // count.
                        foreach (var awsSubnet in awsContainer.AwsSubnets.OrderBy(subnet => subnet.AvailabilityZone).ToList())
                        {
                            awsSubnetCountSoFar++;
                            // A div.awsavailabilityzone is written for every subnet when this flag
                            // is set, but it gets content only for the first subnet of each zone
                            // group, so the other subnets get an empty div.
                            if (ShowAvailabilityZones)
                            {
                                @__w.Write("\n                                                <div class=\"awsavailabilityzone\">\n                                                ");
                                // A new zone group starts. The subnet counter, already incremented
                                // above, is reset to 1 because this subnet is the first in its
                                // group. Trace for zones a, a, b: subnet 1 sets zone 1; subnet 2
                                // stays in zone 1 with counter 2; subnet 3 sets zone 2 with
                                // counter 1.
                                if (awsSubnet.AvailabilityZone != awsAvailabilityZone)
                                {
                                    awsSubnetCountSoFar = 1;
                                    currentAwsAvailabilityZoneNr++;
                                    awsAvailabilityZone = awsSubnet.AvailabilityZone;
                                    // The container column: 32 blank plus a 16-wide ar4 when
                                    // containers follow in the region, otherwise one 48-wide
                                    // blank, so both cases occupy 48 pixels.
                                    if (awsContainerCountSoFar < awsContainerCount)
                                    {
                                        @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\"/><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                    }
                                    else
                                    {
                                        @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\"/>");
                                    }
                                    @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\"/>");
                                    // Last-zone test on the 1-based zone number: with 2 zones,
                                    // zone 1 gets ar1 and zone 2 gets ar3.
                                    if (currentAwsAvailabilityZoneNr < awsAvailabilityZoneCount)
                                    {
                                        @__w.Write("<img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                    }
                                    else
                                    {
                                        @__w.Write("<img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                    }
                                    @__w.Write("\n                                                        <img src=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    @__w.Write("images/web.png\" width=\"16\" height=\"16\" align=\"absbottom\">\n                                                        <a href=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    // Zone report link; the zone string is used in the title, as
                                    // the @AwsAvailabilityZone parameter and as the link text.
                                    @__w.Write("Report/report.aspx?det=web50getassetsbyawsavailibilityzone&title=All%20assets%20with%20AWS%20availibility%20zone%20");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsSubnet.AvailabilityZone));
                                    @__w.Write("&@AwsAvailabilityZone=");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsSubnet.AvailabilityZone));
                                    @__w.Write("\">");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsSubnet.AvailabilityZone));
                                    @__w.Write("</a>\n                                                    ");
                                }
                                @__w.Write("\n                                                </div>\n                                            ");
                            }
                            // Within this file, the subnet row and everything beneath it
                            // (instances and their four sections) depend only on this flag;
                            // ShowInstances and the four section flags are used only to set the
                            // checkbox states in the panel.
                            if (ShowSubnets)
                            {
                                // These three flags are computed once per subnet and reused by
                                // every instance and detail row below, so each ancestor column is
                                // drawn the same way down the whole subnet branch.
                                var hasMoreContainers = awsContainerCountSoFar < awsContainerCount;
                                var hasMoreAvailabilityZones = currentAwsAvailabilityZoneNr < awsAvailabilityZoneCount;
                                // Trace for zones a, a, b: subnet 1 has counter 1 of 2 in zone a,
                                // so true; subnet 2 has 2 of 2, so false; subnet 3 has 1 of 1 in
                                // zone b, so false. The count is recomputed for every subnet by
                                // scanning the container's subnets.
                                var hasMoreSubnetsInZone = awsSubnetCountSoFar < awsContainer.AwsSubnets.Count(subnet => subnet.AvailabilityZone == awsSubnet.AvailabilityZone);

                                @__w.Write("\n                                                <div class=\"awssubnet\">\n                                                    ");
                                if (hasMoreContainers)
                                {
                                    @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\"/><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                }
                                else
                                {
                                    @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\"/>");
                                }
                                // The zone column: 35 blank plus a 16-wide ar4 while more zone
                                // groups follow, otherwise a 51-wide blank, so both cases are 51
                                // pixels wide.
                                if (hasMoreAvailabilityZones)
                                {
                                    @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\"/><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                }
                                else
                                {
                                    @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\"/>");
                                }
                                // The subnet's own column: 23 blank and then ar1 if another subnet
                                // follows in the same zone, ar3 if this is the last one in its
                                // zone.
                                if (hasMoreSubnetsInZone)
                                {
                                    @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\"/><img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                }
                                else
                                {
                                    @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\"/><img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                }
                                // A subnet gets a toggle only when it has instances; the toggle
                                // sits inside div.awssubnet, whose direct child divs are the
                                // instance rows the script shows and hides.
                                if (awsSubnet.AwsInstances.Count > 0)
                                {
                                    if (DefaultExpanded)
                                    {
                                        @__w.Write("\n                                                            <img src=\"");
                                        @__w.Write(LS.General.PathPrefix());
                                        @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"0\">\n                                                        ");
                                    }
                                    else
                                    {
                                        @__w.Write("\n                                                            <img src=\"");
                                        @__w.Write(LS.General.PathPrefix());
                                        @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"1\">\n                                                    ");
                                    }
                                }
                                else
                                {
                                    @__w.Write("\n                                                        <img src=\"images/ar2_small.gif\" width=\"9\" height=\"9\"/>");
                                }
                                @__w.Write("\n                                                    <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/network16.png\" width=\"16\" height=\"16\" align=\"absbottom\">\n                                                    ");
                                // The subnet id is written as plain encoded text, with no link,
                                // unlike regions, zones and instances.
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(awsSubnet.SubnetId));
                                @__w.Write("\n                                                    ");

                                // Position of the instance within the subnet, from 1 up; it
                                // decides the instance's own marker and whether the instance
                                // column continues down into the detail rows of later instances.
                                int awsAssetCountSoFar = 0;
                                foreach (var awsInstance in awsSubnet.AwsInstances)
                                {
                                    awsAssetCountSoFar++;
                                    // For any position from 1 to Count, exactly one of these two
                                    // flags is true; the elastic GPU and network interface rows
                                    // test isLastInstance first and hasMoreInstances second.
                                    var hasMoreInstances = awsAssetCountSoFar < awsSubnet.AwsInstances.Count;
                                    var isLastInstance = awsAssetCountSoFar == awsSubnet.AwsInstances.Count;

                                    @__w.Write("\n                                                        <div class=\"awsinstance\">\n                                                            ");
                                    // The instance row repeats the container and zone columns from
                                    // the subnet flags so its connectors line up under the subnet
                                    // row's.
                                    if (hasMoreContainers)
                                    {
                                        @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                    }
                                    else
                                    {
                                        @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\"/>");
                                    }
                                    if (hasMoreAvailabilityZones)
                                    {
                                        @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                    }
                                    else
                                    {
                                        @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                    }
                                    if (hasMoreSubnetsInZone)
                                    {
                                        // Subnet column for an instance row: 23 blank, ar4 and 35
                                        // blank when more subnets follow in the zone, else a
                                        // single blank of 74, which equals 23 + 16 + 35.
                                        @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" /><img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                    }
                                    else
                                    {
                                        @__w.Write("<img src=\"images/blank.png\" width=\"74\" height=\"16\" />");
                                    }
                                    // The instance's own marker: ar1 when another instance follows
                                    // in this subnet, ar3 for the last one.
                                    if (hasMoreInstances)
                                    {
                                        @__w.Write("<img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                    }
                                    else
                                    {
                                        @__w.Write("<img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                    }
                                    // An instance is collapsible when any of its four child lists
                                    // is non-empty; with all four empty it gets the ar2_small
                                    // placeholder and no detail sections follow.
                                    if (awsInstance.AwsInstanceSecurityGroups.Count > 0 || awsInstance.AwsVolumes.Count > 0 || awsInstance.AwsElasticGpus.Count > 0 || awsInstance.AwsNetworkInterfaces.Count > 0)
                                    {
                                        if (DefaultExpanded)
                                        {
                                            @__w.Write("\n                                                                    <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"0\">\n                                                                ");
                                        }
                                        else
                                        {
                                            @__w.Write("\n                                                                    <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"1\">\n                                                            ");
                                        }
                                    }
                                    else
                                    {
                                        @__w.Write("\n                                                                <img src=\"images/ar2_small.gif\" width=\"9\" height=\"9\"/>");
                                    }
                                    // Unlike the other icons, aws_instance16.png is written with a
                                    // bare relative path, without the PathPrefix result.
                                    @__w.Write("\n                                                            <img src=\"images/aws_instance16.png\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                            <a href=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    @__w.Write("asset.aspx?AssetId=");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsInstance.AssetId));
                                    @__w.Write("\" class=\"popup\" rel=\"");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsInstance.AssetId));
                                    @__w.Write("\">");
                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(awsInstance.AssetName));
                                    @__w.Write("</a>\n                                                            ");

                                    // Security group section, written first among the four. Its
                                    // header row repeats the ancestor columns, then a marker that
                                    // is ar1 when volumes, elastic GPUs or network interfaces
                                    // follow and ar3 when it is the last section, then a toggle
                                    // and the group count.
                                    if (awsInstance.AwsInstanceSecurityGroups.Count > 0)
                                    {
                                        @__w.Write("\n                                                                <div class=\"awsSecurityGroup\">\n                                                                    ");
                                        if (hasMoreContainers)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\"/><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\"/>");
                                        }
                                        // When zones continue, the spacer width before ar4 here
                                        // depends on hasMoreContainers as well: 32 when containers
                                        // follow and 35 when they do not.
                                        if (hasMoreAvailabilityZones)
                                        {
                                            if (hasMoreContainers)
                                            {
                                                @__w.Write("\t<img src=\"images/blank.png\" width=\"32\" height=\"16\"/>");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\"/>");
                                            }
                                            @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                        }
                                        if (hasMoreSubnetsInZone)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" align=\"absbottom\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        // The instance column: a spacer, whose width depends on
                                        // hasMoreSubnetsInZone, plus ar4 when more instances
                                        // follow, or only a spacer when this is the last instance.
                                        if (hasMoreInstances)
                                        {
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"58\" height=\"16\" />");
                                            }
                                            @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"52\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"74\" height=\"16\" />");
                                            }
                                        }
                                        @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" /><img src=\"images/blank.png\" width=\"19\" height=\"16\" align=\"absbottom\" />");
                                        // Decides whether the section connector continues below
                                        // this header: ar1 while a later section exists for the
                                        // instance, ar3 when security groups are the only section.
                                        if (awsInstance.AwsVolumes.Count > 0 || awsInstance.AwsElasticGpus.Count > 0 || awsInstance.AwsNetworkInterfaces.Count > 0)
                                        {
                                            @__w.Write("<img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        if (DefaultExpanded)
                                        {
                                            @__w.Write("\n                                                                        <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"0\">\n                                                                    ");
                                        }
                                        else
                                        {
                                            @__w.Write("\n                                                                        <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"1\">");
                                        }
                                        // The header label ends with the number of security group
                                        // entries, written through the HtmlEncode overload that
                                        // takes an object.
                                        @__w.Write("\n                                                                        <img src=\"images/Security.png\" width=\"16\" height=\"16\" align=\"absbottom\" />    \n                                                                    Security Groups (");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(awsInstance.AwsInstanceSecurityGroups.Count));
                                        @__w.Write(")\n                                                                    ");

                                        int awsInstanceSecurityGroupCount = 0;
                                        // One detail row per entry in AwsInstanceSecurityGroups;
                                        // each row links every AwsSecurityGroups item it contains,
                                        // so one row can hold several links or none.
                                        foreach (var awsInstanceSecurityGroup in awsInstance.AwsInstanceSecurityGroups)
                                        {
                                            awsInstanceSecurityGroupCount++;
                                            @__w.Write("\n                                                                        <div class=\"awsSecurityGroupDetail\">\n                                                                            ");
                                            if (hasMoreContainers)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\" />");
                                            }
                                            if (hasMoreAvailabilityZones)
                                            {
                                                if (hasMoreContainers)
                                                {
                                                    @__w.Write("\t<img src=\"images/blank.png\" width=\"32\" height=\"16\"/>");
                                                }
                                                else
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\"/>");
                                                }
                                                @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                            }
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                            }
                                            if (hasMoreInstances)
                                            {
                                                if (hasMoreSubnetsInZone)
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" align=\"absbottom\" />");
                                                }
                                                else
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" align=\"absbottom\" />");
                                                }
                                                @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                if (hasMoreSubnetsInZone)
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"52\" height=\"16\" />");
                                                }
                                                else
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"39\" height=\"16\" />");
                                                }
                                            }
                                            @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            // Section connector in a detail row: when no later
                                            // section exists, a 35-wide blank fills the space that
                                            // 19 blank plus a 16-wide ar4 occupy otherwise (19 +
                                            // 16 = 35).
                                            if (awsInstance.AwsVolumes.Count == 0 && awsInstance.AwsElasticGpus.Count == 0 && awsInstance.AwsNetworkInterfaces.Count == 0)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"19\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" />\n                                                                            ");
                                            // Example with three entries: rows 1 and 2 get ar1 and
                                            // row 3 gets ar3, marking the last detail row of the
                                            // section.
                                            if (awsInstanceSecurityGroupCount < awsInstance.AwsInstanceSecurityGroups.Count)
                                            {
                                                @__w.Write("\n                                                                               <img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                            ");
                                            }
                                            else
                                            {
                                                @__w.Write("\n                                                                               <img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                            ");
                                            }
                                            @__w.Write(" \n                                                                            <img src=\"images/ar2_small.gif\" width=\"9\" height=\"9\"/> \n                                                                            ");
                                            foreach (var awssecgroup in awsInstanceSecurityGroup.AwsSecurityGroups)
                                            {
                                                @__w.Write("\n                                                                               <a href=\"");
                                                @__w.Write(LS.General.PathPrefix());
                                                // The title text uses GroupId while the
                                                // @AWSSecurityGroupId parameter uses
                                                // AwsSecurityGroupId; the link text is GroupId
                                                // again.
                                                @__w.Write("Report/report.aspx?det=web50getassetsbyawssecuritygroupid&title=All%20assets%20with%20security%20group ");
                                                @__w.Write(System.Web.HttpUtility.HtmlEncode(awssecgroup.GroupId));
                                                @__w.Write("&@AWSSecurityGroupId=");
                                                @__w.Write(System.Web.HttpUtility.HtmlEncode(awssecgroup.AwsSecurityGroupId));
                                                @__w.Write("\">");
                                                @__w.Write(System.Web.HttpUtility.HtmlEncode(awssecgroup.GroupId));
                                                @__w.Write("</a>\n                                                                               ");
                                            }
                                            @__w.Write("\n                                                                        </div>\n                                                                    ");
                                        }
                                        @__w.Write("\n                                                                </div>\n                                                            ");
                                    }

                                    // Volume section, written after security groups; it has the
                                    // same row layout, with its own header, toggle and count.
                                    if (awsInstance.AwsVolumes.Count > 0)
                                    {
                                        @__w.Write("\n                                                                <div class=\"awsVolume\">\n                                                                    ");
                                        if (hasMoreContainers)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\"/><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\"/>");
                                        }
                                        if (hasMoreAvailabilityZones)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                        }
                                        if (hasMoreSubnetsInZone)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" align=\"absbottom\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        if (hasMoreInstances)
                                        {
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"58\" height=\"16\" />");
                                            }
                                            @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"52\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"74\" height=\"16\" />");
                                            }
                                        }
                                        @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" /><img src=\"images/blank.png\" width=\"19\" height=\"16\" align=\"absbottom\" />");
                                        // Volumes are followed only by elastic GPUs and network
                                        // interfaces, so only those two lists decide between ar1
                                        // and ar3 here.
                                        if (awsInstance.AwsElasticGpus.Count > 0 || awsInstance.AwsNetworkInterfaces.Count > 0)
                                        {
                                            @__w.Write("<img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        if (DefaultExpanded)
                                        {
                                            @__w.Write("\n                                                                        <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"0\">\n                                                                    ");
                                        }
                                        else
                                        {
                                            @__w.Write("\n                                                                        <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"1\">\n                                                                    ");
                                        }
                                        @__w.Write("\n                                                                    <img src=\"images/diskpartition.png\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                    Volumes (");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(awsInstance.AwsVolumes.Count));
                                        @__w.Write(")\n                                                                    ");

                                        // Position of the volume within the instance's volumes,
                                        // used below for the ar1 or ar3 marker on each volume row.
                                        int awsVolumeCount = 0;
                                        foreach (var awsVolume in awsInstance.AwsVolumes)
                                        {
                                            awsVolumeCount++;
                                            @__w.Write("\n                                                                        <div class=\"awsVolumeDetail\">\n                                                                            ");
                                            if (hasMoreContainers)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\" />");
                                            }
                                            if (hasMoreAvailabilityZones)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                            }
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                            }
                                            if (hasMoreInstances)
                                            {
                                                if (hasMoreSubnetsInZone)
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" align=\"absbottom\" />");
                                                }
                                                else
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" align=\"absbottom\" />");
                                                }
                                                @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                if (hasMoreSubnetsInZone)
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"52\" height=\"16\" />");
                                                }
                                                else
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"39\" height=\"16\" />");
                                                }
                                            }
                                            @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            // The section column stays open (19 blank plus ar4)
                                            // while elastic GPU or network interface sections
                                            // follow; otherwise a 35-wide blank keeps the width.
                                            if (awsInstance.AwsElasticGpus.Count == 0 && awsInstance.AwsNetworkInterfaces.Count == 0)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"19\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" />\n                                                                            ");
                                            if (awsVolumeCount < awsInstance.AwsVolumes.Count)
                                            {
                                                @__w.Write("\n                                                                                <img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                            ");
                                            }
                                            else
                                            {
                                                @__w.Write("\n                                                                                <img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                            ");
                                            }
                                            @__w.Write(" \n                                                                            <img src=\"images/ar2_small.gif\" width=\"9\" height=\"9\"/>\n                                                                            ");
                                            // Each volume row shows only the encoded VolumeId,
                                            // without a link.
                                            @__w.Write(System.Web.HttpUtility.HtmlEncode(awsVolume.VolumeId));
                                            @__w.Write("\n                                                                        </div>\n                                                                    ");
                                        }
                                        @__w.Write("\n                                                                </div>\n                                                            ");
                                    }

                                    // Elastic GPU section; its header gets ar1 only when network
                                    // interfaces follow, since that is the last possible section.
                                    if (awsInstance.AwsElasticGpus.Count > 0)
                                    {
                                        @__w.Write("\n                                                                <div class=\"awsElasticGpu\">\n                                                                    ");
                                        if (hasMoreContainers)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\"/><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\"/>");
                                        }
                                        if (hasMoreAvailabilityZones)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                        }
                                        if (hasMoreSubnetsInZone)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" align=\"absbottom\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        if (hasMoreInstances)
                                        {
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"58\" height=\"16\" />");
                                            }
                                            @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"52\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"74\" height=\"16\" />");
                                            }
                                        }
                                        @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" /><img src=\"images/blank.png\" width=\"19\" height=\"16\" align=\"absbottom\" />");
                                        // Network interfaces are the only section that can follow
                                        // elastic GPUs, so their count alone picks ar1 or ar3.
                                        if (awsInstance.AwsNetworkInterfaces.Count > 0)
                                        {
                                            @__w.Write("<img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        if (DefaultExpanded)
                                        {
                                            @__w.Write("\n                                                                        <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"0\">\n                                                                    ");
                                        }
                                        else
                                        {
                                            @__w.Write("\n                                                                        <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"1\">\n                                                                    ");
                                        }
                                        @__w.Write(" \n                                                                    <img src=\"images/elastic16.png\" width=\"16\" height=\"16\" align=\"absbottom\" />       \n                                                                    Elastic GPUs (");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(awsInstance.AwsElasticGpus.Count));
                                        @__w.Write(")  \n                                                                    ");

                                        int awsElasticGpuCount = 0;
                                        foreach (var awsElasticGpu in awsInstance.AwsElasticGpus)
                                        {
                                            awsElasticGpuCount++;
                                            @__w.Write("\n                                                                        <div class=\"awsElasticGpuDetail\">\n                                                                            ");
                                            if (hasMoreContainers)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\" />");
                                            }
                                            if (hasMoreAvailabilityZones)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                            }
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"74\" height=\"16\" />");
                                            }
                                            // In elastic GPU rows the instance column is tested
                                            // for the last instance first: a 16-wide blank for the
                                            // last instance, ar4 (after 35 blank when more subnets
                                            // follow in the zone) otherwise.
                                            if (isLastInstance)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else if (hasMoreInstances)
                                            {
                                                if (hasMoreSubnetsInZone)
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                                }
                                                @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" />");
                                            }
                                            @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                            // Section connector for GPU rows: ar4 when network
                                            // interfaces follow, a 16-wide blank when they do not.
                                            if (awsInstance.AwsNetworkInterfaces.Count == 0)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" />\n                                                                            ");
                                            // Example with two elastic GPUs: the first row gets
                                            // ar1 and the second gets ar3.
                                            if (awsElasticGpuCount < awsInstance.AwsElasticGpus.Count)
                                            {
                                                @__w.Write("\n                                                                                <img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                            ");
                                            }
                                            else
                                            {
                                                @__w.Write("\n                                                                                <img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                            ");
                                            }
                                            @__w.Write("    \n                                                                            <img src=\"images/ar2_small.gif\" width=\"9\" height=\"9\"/>\n                                                                            ");
                                            @__w.Write(System.Web.HttpUtility.HtmlEncode(awsElasticGpu.ElasticGpuId));
                                            @__w.Write("\n                                                                        </div>\n                                                                    ");
                                        }
                                        @__w.Write("\n                                                                </div>\n                                                            ");
                                    }

                                    // Network interface section, the last of the four; its header
                                    // marker is ar3 whenever it is written, because no section
                                    // follows it.
                                    if (awsInstance.AwsNetworkInterfaces.Count > 0)
                                    {
                                        @__w.Write("\n                                                                <div class=\"awsnetworkinterface\">\n                                                                    ");
                                        if (hasMoreContainers)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\" />");
                                        }
                                        if (hasMoreAvailabilityZones)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                        }
                                        if (hasMoreSubnetsInZone)
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        else
                                        {
                                            @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                        }
                                        // The instance column on the header: for the last instance
                                        // a blank of 52 or 39 depending on hasMoreSubnetsInZone,
                                        // otherwise a spacer of 35 or 23 followed by ar4.
                                        if (isLastInstance)
                                        {
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"52\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"39\" height=\"16\" />");
                                            }
                                        }
                                        else
                                        {
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" />");
                                            }
                                            @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                        }
                                        // The ar3 marker here is unconditional, unlike the other
                                        // three section headers.
                                        @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" /><img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                    ");
                                        if (DefaultExpanded)
                                        {
                                            @__w.Write("\n                                                                        <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"0\">\n                                                                    ");
                                        }
                                        else
                                        {
                                            @__w.Write("\n                                                                        <img src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" class=\"collapseawsregion\" data-collapsed=\"1\">\n                                                                    ");
                                        }
                                        @__w.Write("\n                                                                    <img src=\"images/Network.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />    \n                                                                    Network Interfaces (");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(awsInstance.AwsNetworkInterfaces.Count));
                                        @__w.Write(")  \n                                                                    ");

                                        int awsNetworkInterfaceCount = 0;
                                        // One row per network interface, showing its encoded
                                        // NetworkInterfaceId; the count drives the ar1 or ar3
                                        // marker.
                                        foreach (var awsNetworkInterface in awsInstance.AwsNetworkInterfaces)
                                        {
                                            awsNetworkInterfaceCount++;
                                            @__w.Write("\n                                                                        <div class=\"awsNetworkInterfaceDetail\">\n                                                                            ");
                                            if (hasMoreContainers)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"32\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"48\" height=\"16\" />");
                                            }
                                            if (hasMoreAvailabilityZones)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"51\" height=\"16\" />");
                                            }
                                            if (hasMoreSubnetsInZone)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"23\" height=\"16\" /><img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"74\" height=\"16\" />");
                                            }
                                            // Same instance-column rule as the elastic GPU rows:
                                            // the last-instance check comes first, so the final
                                            // else branch is reached only when neither flag is
                                            // true.
                                            if (isLastInstance)
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else if (hasMoreInstances)
                                            {
                                                if (hasMoreSubnetsInZone)
                                                {
                                                    @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />");
                                                }
                                                @__w.Write("<img src=\"images/ar4.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />");
                                            }
                                            else
                                            {
                                                @__w.Write("<img src=\"images/blank.png\" width=\"16\" height=\"16\" />");
                                            }
                                            // No section follows network interfaces, so these rows
                                            // get fixed 35 and 44 blanks where the other sections
                                            // put a conditional section connector.
                                            @__w.Write("<img src=\"images/blank.png\" width=\"35\" height=\"16\" />\n                                                                            <img src=\"images/blank.png\" width=\"44\" height=\"16\" />\n                                                                            ");
                                            if (awsNetworkInterfaceCount < awsInstance.AwsNetworkInterfaces.Count)
                                            {
                                                @__w.Write("\n                                                                                <img src=\"images/ar1.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                            ");
                                            }
                                            else
                                            {
                                                @__w.Write("\n                                                                                <img src=\"images/ar3.gif\" width=\"16\" height=\"16\" align=\"absbottom\" />\n                                                                            ");
                                            }
                                            @__w.Write("  \n                                                                            <img src=\"images/ar2_small.gif\" width=\"9\" height=\"9\"/>\n                                                                            ");
                                            @__w.Write(System.Web.HttpUtility.HtmlEncode(awsNetworkInterface.NetworkInterfaceId));
                                            @__w.Write("\n                                                                        </div>\n                                                                    ");
                                        }
                                        @__w.Write("\n                                                                </div>\n                                                            ");
                                    }
                                    // Closes div.awsinstance; its detail section divs are nested
                                    // inside it, so hiding the subnet's child divs also hides
                                    // every section of its instances.
                                    @__w.Write("\n                                                        </div>\n                                                     ");
                                }
                                // Closes div.awssubnet, which holds its instance rows as direct
                                // child divs for the subnet toggle to act on.
                                @__w.Write("\n                                                </div>\n                                            ");
                            }
                        }
                        // Closes div.awscontainer, whose direct child divs are the zone and subnet
                        // rows that the container's toggle shows and hides.
                        @__w.Write("\n                                    </div>\n                                 ");
                    }
                    // Closes the region's inner div and then div.awsregion; these closing tags
                    // must stay in step with the opening writes, or the script's '> div' lookups
                    // reach the wrong elements.
                    @__w.Write("       \n                                </div>\n                        </div>                    \n                ");
                }
            }
            // Closes the awscontainers div opened before the license check, so it is written
            // whichever of the three branches ran.
            @__w.Write("\n        </div>\n    ");
        }
        
        /// <summary>
        /// Configures the page (UTF-8 response encoding, no view state, no event validation),
        /// applies culture, adds the form as the page's parsed child and sets the page's render
        /// delegate. The form is added before rendering so it sits at Controls[0] of the page,
        /// which __Render__control1 renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.widgets_awsoverview_aspx @__ctrl)
        {
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state and event validation off, the save postback relies on the posted
            // field values and the control id alone; the page keeps no round-tripped control
            // state.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before the form and button are created, so any culture it
            // sets is in place while the controls are built.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The page receives the form as a parsed child; __Render__control1 later reaches it as
            // parameterContainer.Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on the page's output is produced only by __Render__control1, which writes
            // the script and then renders the form.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes no-cache headers, the client script for this widget and a dragbox-content wrapper
        /// around the form. The script is written before the form, but since it uses delegated
        /// handlers on document, it also works for elements added after it.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // The three settings together ask browsers and proxies not to cache the response;
            // Expires = -1 marks it as already expired, so each load of the widget fetches fresh
            // output.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // Each handler is first removed with off and then bound with on, using the same event
            // and selector. If the widget is rendered into the same document again, this keeps one
            // handler per selector instead of one more per render.
            @__w.Write("\n\n<script type=\"text/javascript\">\n    $(document).off('click', '#awscontainers");
            @__w.Write(TabControlID);
            @__w.Write(" .collapseawsregion');\n    $(document).on('click', '#awscontainers");
            @__w.Write(TabControlID);
            // Clicking a toggle reads its own data-collapsed, then applies the same state to every
            // toggle in its parent's subtree, showing or hiding each one's direct child divs.
            // Example: clicking a collapsed region icon ("1") expands the region and every nested
            // level and sets all their icons to "0".
            @__w.Write(" .collapseawsregion', function (e) {\n        var collapsed = $(this).attr('data-collapsed') === '1';\n        $(this).parent().find('.collapseawsregion').each(function () {\n            if (collapsed) {\n                $(this).parent().find('> div').show();\n                $(this).attr('data-collapsed', '0');\n                $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');\n            } else {\n                $(this).parent().find('> div').hide();\n                $(this).attr('data-collapsed', '1');\n                $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif');\n            }\n        });\n    });\n\n    $(document).off('dblclick', '#awscontainers");
            @__w.Write(TabControlID);
            // The double-click handler runs the same logic as the click handler; a double click
            // also fires click events, so both handlers run during it.
            @__w.Write(" .collapseawsregion');\n    $(document).on('dblclick', '#awscontainers");
            @__w.Write(TabControlID);
            @__w.Write(" .collapseawsregion', function (e) {\n        var collapsed = $(this).attr('data-collapsed') === '1';\n        $(this).parent().find('.collapseawsregion').each(function () {\n            if (collapsed) {\n                $(this).parent().find('> div').show();\n                $(this).attr('data-collapsed', '0');\n                $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');\n            } else {\n                $(this).parent().find('> div').hide();\n                $(this).attr('data-collapsed', '1');\n                $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif');\n            }\n        });\n    });\n    \n    $(document).off('click', '#awscontainers");
            @__w.Write(TabControlID);
            @__w.Write(" .showallawsdata');\n    $(document).on('click', '#awscontainers");
            @__w.Write(TabControlID);
            // The link's parent is the awscontainers div, so this shows each region's inner div,
            // marks every toggle as expanded and turns the link into Hide all by swapping its
            // class, which routes the next click to the other handler.
            @__w.Write(" .showallawsdata', function (e) {\n        e.preventDefault();\n        var parent = $(this).parent();\n        parent.find('.awsregion').find('> div').show();\n        parent.find('.collapseawsregion').attr('data-collapsed', '0').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');\n        $(this).attr('class', 'hideallawsdata');\n        $(this).html('Hide all');\n    });\n\n    $(document).off('click', '#awscontainers");
            @__w.Write(TabControlID);
            @__w.Write(" .hideallawsdata');\n    $(document).on('click', '#awscontainers");
            @__w.Write(TabControlID);
            // Mirror of Show all: it hides only the region-level inner divs, which also hides all
            // nested rows, sets every toggle to "1" and expand.gif, and swaps the link back to
            // Show all.
            @__w.Write(" .hideallawsdata', function (e) {\n        e.preventDefault();\n        var parent = $(this).parent();\n        parent.find('.awsregion').find('> div').hide();\n        parent.find('.collapseawsregion').attr('data-collapsed', '1').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            // Cascade rules for the settings checkboxes: unchecking a level unchecks and disables
            // every level beneath it, and checking it re-checks and re-enables them. Disabled
            // inputs are not submitted with a form, so lower options drop out of the post when a
            // parent is off.
            @__w.Write("images/expand.gif');\n        $(this).attr('class', 'showallawsdata');\n        $(this).html('Show all');\n    });\n\n    $(document).off('change', '#showavailabilityzones");
            @__w.Write(TabControlID);
            @__w.Write("');\n    $(document).on('change', '#showavailabilityzones");
            @__w.Write(TabControlID);
            // Checking Show Availability Zones turns every lower option back on, not just the next
            // level, so earlier individual choices are not restored.
            @__w.Write("', function () {\n        if ($(this).prop('checked')) {\n            $('#showsubnets");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showinstances");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showsecuritygroups");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showvolumes");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showelasticgpus");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#shownetworkinterfaces");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n        }\n        else {\n            $('#showsubnets");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showinstances");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showsecuritygroups");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showvolumes");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showelasticgpus");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#shownetworkinterfaces");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n        }\n    });\n\n    $(document).off('change', '#showsubnets");
            @__w.Write(TabControlID);
            // The subnet handler cascades to instances and the four instance sections, but not
            // upward to availability zones.
            @__w.Write("');\n    $(document).on('change', '#showsubnets");
            @__w.Write(TabControlID);
            @__w.Write("', function () {\n        if ($(this).prop('checked')) {\n            $('#showinstances");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showsecuritygroups");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showvolumes");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showelasticgpus");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#shownetworkinterfaces");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n        } else {\n            $('#showinstances");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showsecuritygroups");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showvolumes");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showelasticgpus");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#shownetworkinterfaces");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n        }\n    });\n\n    $(document).off('change', '#showinstances");
            @__w.Write(TabControlID);
            // The instance handler cascades only to the four instance section boxes; those four
            // have no handlers of their own.
            @__w.Write("');\n    $(document).on('change', '#showinstances");
            @__w.Write(TabControlID);
            @__w.Write("', function () {\n        if ($(this).prop('checked')) {\n            $('#showsecuritygroups");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showvolumes");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#showelasticgpus");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n            $('#shownetworkinterfaces");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', true).removeAttr('disabled');\n        } else {\n            $('#showsecuritygroups");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showvolumes");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#showelasticgpus");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n            $('#shownetworkinterfaces");
            @__w.Write(TabControlID);
            @__w.Write("').prop('checked', false).attr('disabled', 'disabled');\n        }\n    });\n</script>\n\n<div class=\"dragbox-content\">\n    ");
            // Here parameterContainer is the page and Controls[0] is the form added in
            // __BuildControlTree; rendering it runs __RenderWidgetForm inside the dragbox-content
            // div.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n</div>\n");
        }
        
        /// <summary>
        /// The page calls this early in processing. Order matters: base initialization first, then
        /// the control tree, then the dependencies the constructor stored statically, then request
        /// input validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Registers the .aspx and .aspx.cs paths stored by the constructor as file
            // dependencies of this response.
            this.AddWrappedFileDependencies(ASP.widgets_awsoverview_aspx.@__fileDependencies);
            // HttpRequest.ValidateInput marks the form, query string and cookie collections for
            // validation, so dangerous-looking input raises an exception when the base class or
            // this page reads those values later.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed integer constant, so every instance of this page type reports the same
        /// value; it is not computed from the control tree.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return -549701645;
        }
        
        /// <summary>
        /// IHttpHandler entry point; it passes the request straight to the base page, whose
        /// processing calls FrameworkInitialize and the render delegates above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}

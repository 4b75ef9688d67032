/*
 * Renders the main navigation bar as one HTML list of drop-down menus. Render writes the raw list
 * markup and, for each top-level item, a NavBarLinkControl followed by a NavBarMenuBoxControl from
 * one of the Build methods. A menu box holds frames of link controls. A frame with a FlyoutId is
 * paired with the link list stored under the same key in the box's FlyoutLists. The static Create
 * methods at the end turn ViewModel rows and model objects into links with encoded query strings
 * and row counts. Which items appear depends on the current user's roles, the feature toggles, the
 * helpdesk setup row and how many rows ViewModel.ScanServers holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS;
using LS.CustomControls;
using LS.CustomControls.NavBar;
using LS.Enums;
using Ralvorix.FeatureToggles;
using LS.Models.Cloud;
using LS.Models.Exchange;
using LS.Models.Office365;

namespace ASP
{
    /// <summary>
    /// Navigation bar control that draws all of its output in Render. Every menu is rebuilt from
    /// ViewModel and the current user on each request, and no child controls are kept between
    /// requests.
    /// </summary>
    public class mainmaster_navbar_aspx : MainMaster_NavBar
	{
        /// <summary>
        /// Turns view state off in the constructor, before any page lifecycle step runs. Nothing
        /// built for the menus is saved into the page's view state, so each request rebuilds the
        /// whole bar from fresh data.
        /// </summary>
        public mainmaster_navbar_aspx()
        {
            EnableViewState = false;
        }

        /// <summary>
        /// Writes the whole navigation bar straight to the writer, in a fixed order: dashboard,
        /// assets, reports, software and scanning always appear. Helpdesk, knowledge base,
        /// calendar, deployment, configuration and risk insights are conditional. The community
        /// menu and a spacer item come last. Each menu object is passed to writer.Write right after
        /// its top-level link, so the box renders inside the same list item as its heading.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // The stylesheet URL is built from the site path prefix plus the web version as a
            // query string. A different version gives a different URL for the same file.
            writer.Write("\n\n<link rel=\"stylesheet\" type=\"text/css\" href=\"");
            writer.Write(General.PathPrefix());
            writer.Write("css/NavBar.css.aspx?");
            // The version string is HTML-encoded because it lands inside a double-quoted href
            // attribute.
            writer.Write(HttpUtility.HtmlEncode(General.GetWebversion(false)));
            writer.Write("\" />\n\n<ul class=\"navmenu\" style=\"margin-left: 14px; margin-top: 14px; width: 9999px;\" id=\"mainlsmenu\">\n    <li class=\"maindropdown\" data-type=\"dashboard\" data-cy=\"dashboard-button\">\n        ");
            writer.Write(new NavBarLinkControl("dashboard-sm.png", "Dashboard", General.PathPrefix() + "Default.aspx", false, false));
            writer.Write("\n        ");
            writer.Write(BuildDashboardMenu());

            writer.Write("\n    </li>\n    <li class=\"maindropdown\" data-type=\"assets\" data-cy=\"assets-button\">\n        ");
            writer.Write(new NavBarLinkControl("asset-sm.png", "Assets", General.PathPrefix() + "Assets.aspx", false, false));
            writer.Write("\n        ");
            writer.Write(BuildAssetsMenu());

            writer.Write("\n    </li>\n    <li class=\"maindropdown\" data-type=\"reports\" data-cy=\"reports-button\">\n        ");
            writer.Write(new NavBarLinkControl("reports-sm.png", "Reports", General.PathPrefix() + "Report/report.aspx?det=all", false, false));
            writer.Write("\n        ");
            writer.Write(BuildReportsMenu());

            writer.Write("\n    </li>\n\n    <li class=\"maindropdown\" data-cy=\"software-button\">\n        ");
            writer.Write(new NavBarLinkControl("apps-sm.png", "Software", General.PathPrefix() + "Software/report.aspx?det=web50windowssoftware&title=Windows%20Software", false, false));
            writer.Write("\n        ");
            writer.Write(BuildSoftwareMenu());

            writer.Write("\n    </li>\n\n    <li class=\"maindropdown\" id=\"scanningMenuItem\" data-cy=\"scanning-button\">\n        ");
            // The scanning heading links to the scanning-methods page only for users with the
            // Scanning role. Everyone else gets the scanned-in-last-7-days report.
            writer.Write(new NavBarLinkControl("scanning-sm.png", "Scanning", General.PathPrefix() + "Scanning/" + (LS.User.Current().IsInRole(Permission.Scanning) ? "ScanningMethods/" : "report.aspx?det=web50scannedinlast7days&title=Scanned+in+last+7+days"), false, false));
            writer.Write("\n        ");
            writer.Write(BuildScanningMenu());
            writer.Write("\n    </li>\n\n        ");

            // Reads the first row of the application-wide "hdsetup" table. Application["hdsetup"]
            // must hold a DataTable with at least one row and a boolean disablehelpdesk column,
            // otherwise the cast or the row index throws. The helpdesk menu is written only when
            // that flag is false.
            if (!(bool)((DataTable)Application["hdsetup"]).Rows[0]["disablehelpdesk"])
            {
                RenderHelpdeskMenu(writer);
            }

            // The knowledge-base item is always written. When knowledge base is off and the user
            // lacks the Configuration role, it gets an inline display:none instead of being left
            // out.
            writer.Write("\n            <li class=\"maindropdown\" id=\"kbmenuli\" data-cy=\"knowledgebase-button\" ");
            if (!ViewModel.IsKbEnabled && !LS.User.Current().IsInRole(Permission.Configuration))
            {
                writer.Write("style=\"display: none;\"");
            }
            writer.Write(">\n            ");
            // Server.Execute runs the knowledge-base actions page with action=kbmenuli. That page
            // writes the item's contents to the current response, not through the writer
            // parameter.
            Server.Execute(General.PathPrefix() + "Knowledgebase/KnowledgebasePageActions.aspx?action=kbmenuli");
            writer.Write("\n            </li>\n    ");

            // The calendar menu needs both checks: the user must be an agent and must hold
            // ViewCalendar.
            if (LS.User.Current().IsAgent() && LS.User.Current().IsInRole(Permission.ViewCalendar))
            {
                writer.Write("\n        <li class=\"maindropdown\" data-cy=\"calendar-button\">\n            ");
                writer.Write(new NavBarLinkControl("calendar-sm.png", Translate("Calendar"), General.PathPrefix() + "Calendar/Default.aspx", false, false));
                writer.Write("\n            ");
                writer.Write(BuildCalendarMenu());
                writer.Write("\n        </li>\n    ");
            }

            if (LS.User.Current().IsInRole(Permission.Deployment))
            {
                writer.Write("\n        <li class=\"maindropdown\" data-cy=\"deployment-button\">\n            ");
                writer.Write(new NavBarLinkControl("deployment-sm.png", "Deployment", General.PathPrefix() + "deployment/", false, false));
                writer.Write("\n            ");
                writer.Write(BuildDeploymentMenu());
                writer.Write("\n        </li>\n    ");
            }

            // The Configuration role controls two top-level items here: the configuration menu and
            // the risk-insights link beside it. BuildRiskInsightsLink is therefore only reached
            // for users with that role.
            if (LS.User.Current().IsInRole(Permission.Configuration))
            {
                writer.Write("\n        <li class=\"maindropdown\" id=\"configMenuItem\" data-cy=\"configuration-button\">\n            ");
                // Inside this branch the role test in the ternary is already true, so the heading
                // points at the Configuration root.
                writer.Write(new NavBarLinkControl("configuration-sm.png", "Configuration", General.PathPrefix() + "Configuration/" + (LS.User.Current().IsInRole(Permission.Configuration) ? "" : "MainPage/"), false, false));
                writer.Write("\n            ");
                writer.Write(BuildConfigurationMenu());
                writer.Write("\n        </li>\n\n        <li class=\"maindropdown\" data-cy=\"security_insights-button\">\n            ");
                writer.Write(BuildRiskInsightsLink());
                writer.Write("\n        </li>\n    ");
            }

            writer.Write("\n\n    <li class=\"maindropdown\" data-cy=\"community-button\">\n        ");
            // The community heading is the only top-level link given true as its fourth argument.
            // The same position is true on the external links below that open in a new tab.
            writer.Write(new NavBarLinkControl("community-sm.png", "Community", "https://community.ralvorix.com", true, false));
            writer.Write("\n        ");
            writer.Write(BuildCommunityMenu());
            writer.Write("\n    </li>\n    <li>\n        <div style=\"width: 80px;\">&nbsp;</div>\n    </li>\n</ul>\n");
        }

        /// <summary>
        /// Builds one untitled frame with a link for every row of ViewModel.DsTabs, converted by
        /// CreateTabLink. An empty table gives a frame with no links.
        /// </summary>
        private NavBarMenuBoxControl BuildDashboardMenu()
        {
            return new NavBarMenuBoxControl
            {
                MenuTitle = "Dashboard",
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        // AsEnumerable plus Select keeps the table's row order. The menu lists
                        // tabs in the order the data source returned them.
                        Links = ViewModel.DsTabs.AsEnumerable().Select(CreateTabLink).ToList()
                    }
                }
            };
        }

        /// <summary>
        /// Builds the assets menu. It holds fixed action frames, frames gated by permission or
        /// flag, and six flyout frames whose link lists are built from ViewModel tables. The OT
        /// link is set up first because its class, badge and target all depend on the same two
        /// inputs.
        /// </summary>
        private NavBarMenuBoxControl BuildAssetsMenu()
        {
            NavBarFrameLinkControl otAssetsLink = new NavBarFrameLinkControl();
            otAssetsLink.Text = "OT assets";
            otAssetsLink.Image = "ot12.png";
            // With the OT sync toggle on, the link is marked new and points at a local device-type
            // report. With it off, it points at the cloud OT page when an OT install exists, else
            // at "#".
            otAssetsLink.IsNew = FeatureTogglesProvider.IsSyncOtDataToClassicEnabled;
            // SetCloudInfo stores the OT cloud-info id in Rel. The class is "cloudInfo LocalInfo"
            // when sync is on and plain "cloudInfo" when it is off, so the two cases can be told
            // apart by CSS class.
            SetCloudInfo(otAssetsLink, CloudInfoType.Ot.Id, "cloudInfo" + (FeatureTogglesProvider.IsSyncOtDataToClassicEnabled ? " LocalInfo" : string.Empty));
            otAssetsLink.Link = FeatureTogglesProvider.IsSyncOtDataToClassicEnabled
                ? General.PathPrefix() + "Report/report.aspx?det=Web50getdevicebytype&title=All%20OT%20assets&@devicetype=296"
                : ViewModel.HasOtInstall ? CloudInfoType.Ot.GetCloudUrl(ViewModel.CloudSiteName) : "#";

            // Frame order here is display order. Each CreateAssetFlyoutFrame id must match a key
            // in FlyoutLists below. For example, "domainsMenu" pairs the domains frame, whose
            // count comes from Dsdomains.Rows.Count, with the domain links built from the same
            // table. Keep ids and keys in step.
            return new NavBarMenuBoxControl
            {
                MenuTitle = "Assets",
                MinimumListHeight = 440,
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        // Every link in this frame sits under the EditAssets permission set on the
                        // frame itself. The no-location link also carries the count stored at
                        // Reportamounts[7].
                        Text = "Assets",
                        Permission = Permission.EditAssets,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "New asset", Link = General.PathPrefix() + "editasset.aspx?new=1", Image = "addtab.png" },
                            new NavBarFrameLinkControl { Text = "New location", Link = General.PathPrefix() + "Map.aspx?new=1", Image = "addloc.png" },
                            new NavBarFrameLinkControl { Text = "Assets without a location", Link = General.PathPrefix() + "Report/report.aspx?det=web50nolocation&title=Assets%20without%20a%20location", Image = "report.png", AmountOfRowsInReport = ViewModel.Reportamounts[7] },
                            new NavBarFrameLinkControl { Text = "Import assets", Link = General.PathPrefix() + "AssetsImport.aspx", Image = "runreport.png" },
                            new NavBarFrameLinkControl { Text = "Editing mode", Link = General.PathPrefix() + "Assets.aspx?edit=1", Image = "edit.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Operational technology",
                        Permission = Permission.Configuration,
                        SpecialRequirements = FeatureTogglesProvider.IsCloudAwarenessEnabled,
                        Links = new List<NavBarFrameLinkControl> { otAssetsLink }
                    },
                    CreateAssetFlyoutFrame("domainsMenu", "Domains & workgroups", ViewModel.Dsdomains.Rows.Count),
                    CreateAssetFlyoutFrame("assetTypesMenu", "Asset types", ViewModel.Dsdevices.Rows.Count),
                    new NavBarFrameControl
                    {
                        Text = "LsAgent",
                        Permission = Permission.LsAgent,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "LsAgent assets", Image = "lsagent_asset16.png", Link = General.PathPrefix() + "Assets/Echo/EchoAssets.aspx" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Asset Radar",
                        Permission = Permission.Scanning,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Asset Radar assets", Image = "magnifier.png", Link = General.PathPrefix() + "Report/report.aspx?det=web50repallassetsdetectedbyassetradar&title=Assets%3a+detected+by+Asset+Radar" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "SCCM",
                        Permission = Permission.Scanning,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "SCCM assets", Image = "Sccm16.png", Link = General.PathPrefix() + "Report/report.aspx?det=web50SccmAssets&title=SCCM+assets" }
                        }
                    },
                    CreateAssetFlyoutFrame("assetGroupsMenu", "Asset groups", ViewModel.Dsassetgroups.Rows.Count),
                    CreateAssetFlyoutFrame("dynGroupsMenu", "Dynamic groups", ViewModel.DsassetgroupsDynamic.Rows.Count),
                    CreateAssetFlyoutFrame("ipLocationsMenu", "IP locations", ViewModel.Dsiplocation.Rows.Count),
                    CreateAssetFlyoutFrame("assetStatesMenu", "Asset states", ViewModel.DsStates.Rows.Count)
                },
                FlyoutLists = new Dictionary<string, List<NavBarFrameLinkControl>>
                {
                    { "domainsMenu", ViewModel.Dsdomains.AsEnumerable().Select(CreateDomainLink).ToList() },
                    { "assetTypesMenu", ViewModel.Dsdevices.AsEnumerable().Select(CreateAssetTypeLink).ToList() },
                    { "assetGroupsMenu", ViewModel.Dsassetgroups.AsEnumerable().Select(CreateAssetGroupLink).ToList() },
                    { "dynGroupsMenu", ViewModel.DsassetgroupsDynamic.AsEnumerable().Select(CreateDynamicGroupLink).ToList() },
                    { "ipLocationsMenu", ViewModel.Dsiplocation.AsEnumerable().Select(CreateIpLocationLink).ToList() },
                    { "assetStatesMenu", ViewModel.DsStates.AsEnumerable().Select(CreateAssetStateLink).ToList() }
                }
            };
        }

        /// <summary>
        /// Builds the reports menu: a fixed action frame, then two flyout frames for changes by
        /// type and for all saved reports. The frame counts come from the same ViewModel tables
        /// that fill their flyouts.
        /// </summary>
        private NavBarMenuBoxControl BuildReportsMenu()
        {
            return new NavBarMenuBoxControl
            {
                MenuTitle = "Reports",
                MinimumListHeight = 500,
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        // Individual links here carry their own permission, mostly EditReports.
                        // The configuration history and external download entries carry none, so
                        // they are not tied to a role.
                        Text = "Reports",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Create new report", Link = General.PathPrefix() + "Report/editreport.aspx", Image = "report_add.png", Permission = Permission.EditReports },
                            new NavBarFrameLinkControl { Text = "Download more reports", Link = "https://www.ralvorix.com/report/", Image = "Download-icon.png", OpenInNewTab = true },
                            new NavBarFrameLinkControl { Text = "Database documentation", Link = General.PathPrefix() + "Report/DatabaseDocumentation.aspx", Image = "database-info.png", Permission = Permission.EditReports },
                            new NavBarFrameLinkControl { Text = "Configuration history", Link = General.PathPrefix() + "Report/history.aspx", Image = "history.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Changes by type",
                        AmountOfRowsInReport = ViewModel.Dschanges.Rows.Count,
                        FlyoutId = "changesByTypeMenu",
                        FlyoutWidth = 240
                    },
                    new NavBarFrameControl
                    {
                        Text = "All reports",
                        AmountOfRowsInReport = ViewModel.Dsreports.Rows.Count,
                        FlyoutId = "allReportsMenu",
                        FlyoutWidth = 500
                    }
                },
                FlyoutLists = new Dictionary<string, List<NavBarFrameLinkControl>>
                {
                    { "changesByTypeMenu", ViewModel.Dschanges.AsEnumerable().Select(CreateChangeTypeLink).ToList() },
                    {
                        "allReportsMenu",
                        new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "All reports", Image = "repsm.gif", Link = General.PathPrefix() + "Report/report.aspx?det=all" }
                        }.Concat(ViewModel.Dsreports.AsEnumerable().Select(CreateReportLink).ToList()).ToList()
                    }
                }
            };
        }

        /// <summary>
        /// Builds the software menu with one frame per platform or product area. License editing
        /// and compliance links repeat per area, each gated by the same EditLicenses or
        /// LicenseCompliance permission. The two model-driven frames at the end are flyouts that
        /// only qualify when their lists are non-empty.
        /// </summary>
        private NavBarMenuBoxControl BuildSoftwareMenu()
        {
            return new NavBarMenuBoxControl
            {
                MenuTitle = "Software",
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        // Links without a Permission in this and the following frames have no role
                        // attached. Links that carry one are tied to that role one by one, not
                        // through the frame.
                        Text = "Windows",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Windows software", Link = General.PathPrefix() + "Software/report.aspx?det=web50windowssoftware&title=Windows%20software", Image = "software.png" },
                            new NavBarFrameLinkControl { Text = "Edit purchased licenses", Link = General.PathPrefix() + "Software/licenses/softwarelicenses.aspx", Image = "editlicense.png", Permission = Permission.EditLicenses },
                            new NavBarFrameLinkControl { Text = "License compliance", Link = General.PathPrefix() + "Software/licenses/licensecalc.aspx", Image = "license.png", Permission = Permission.LicenseCompliance },
                            new NavBarFrameLinkControl { Text = "Authorization", Link = General.PathPrefix() + "Software/Authorization", Image = "activexsoft.png", Permission = Permission.Configuration }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Linux",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Linux software", Link = General.PathPrefix() + "Software/report.aspx?det=web50linuxsoftwaretotal&title=Linux%20Software", Image = "disc-blue-linux.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Apple Mac",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Apple Mac software", Link = General.PathPrefix() + "Software/report.aspx?det=web50macsoftwaretotal&title=Apple%20Mac%20Software", Image = "disc-blue-mac.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "License keys",
                        Permission = Permission.ViewLicenseKeys,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Scanned license keys", Link = General.PathPrefix() + "Software/report.aspx?det=web50scannedlicensekeys&title=Scanned%20License%20Keys", Image = "key.png" },
                            new NavBarFrameLinkControl { Text = "License key settings", Link = General.PathPrefix() + "Software/ProductKeys", Image = "application_key.png", Permission = Permission.LicenseKeySettings }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Anti-virus",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Scanned anti-virus", Link = General.PathPrefix() + "Software/report.aspx?det=web50scannedantivirus&title=Scanned%20Anti-virus", Image = "tick-shield.png" },
                            new NavBarFrameLinkControl { Text = "Anti-virus settings", Link = General.PathPrefix() + "Software/Antivirus", Image = "shield.png", Permission = Permission.Configuration }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Operating systems",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Scanned OS", Link = General.PathPrefix() + "Software/report.aspx?det=web50scannedos&title=Scanned%20OS", Image = "Windows16.png" },
                            new NavBarFrameLinkControl { Text = "Edit purchased licenses", Link = General.PathPrefix() + "Software/licenses/windowslicenses.aspx", Image = "editlicense.png", Permission = Permission.EditLicenses },
                            new NavBarFrameLinkControl { Text = "License compliance", Link = General.PathPrefix() + "Software/licenses/licensecalcOS.aspx", Image = "license.png", Permission = Permission.LicenseCompliance }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "SQL servers",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Scanned SQL servers", Link = General.PathPrefix() + "Software/report.aspx?det=web50scannedqlservers&title=Scanned%20SQL%20Servers", Image = "sqlserver16.png" },
                            new NavBarFrameLinkControl { Text = "Edit purchased licenses", Link = General.PathPrefix() + "Software/licenses/sqllicenses.aspx", Image = "editlicense.png", Permission = Permission.EditLicenses },
                            new NavBarFrameLinkControl { Text = "License compliance", Link = General.PathPrefix() + "Software/licenses/licensecalcSQL.aspx", Image = "license.png", Permission = Permission.LicenseCompliance }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Microsoft 365 organizations",
                        AmountOfRowsInReport = ViewModel.Office365Organizations.Count,
                        FlyoutId = "o365OrganizationsMenu",
                        SpecialRequirements = ViewModel.Office365Organizations.Count > 0
                    },
                    new NavBarFrameControl
                    {
                        Text = "Exchange servers",
                        AmountOfRowsInReport = ViewModel.ExchangeServers.Count,
                        FlyoutId = "exchangeServersMenu",
                        SpecialRequirements = ViewModel.ExchangeServers.Count > 0
                    }
                },
                FlyoutLists = new Dictionary<string, List<NavBarFrameLinkControl>>
                {
                    { "o365OrganizationsMenu", ViewModel.Office365Organizations.Select(CreateOffice365OrganizationLink).ToList() },
                    { "exchangeServersMenu", ViewModel.ExchangeServers.Select(CreateExchangeServerLink).ToList() }
                }
            };
        }

        /// <summary>
        /// Builds the scanning menu. It switches between direct links and per-server flyouts
        /// depending on how many scan servers exist. With exactly one server, the direct "Scanning
        /// targets" and "Asset Radar" entries qualify. With more than one, the flyout frames
        /// qualify instead, and each of them lists every server.
        /// </summary>
        private NavBarMenuBoxControl BuildScanningMenu()
        {
            NavBarFrameControl scanningOptionsFrame = new NavBarFrameControl();
            scanningOptionsFrame.Text = "Scanning options";
            scanningOptionsFrame.Permission = Permission.ScanningCredentials;
            // && binds tighter than ||, so this reads (Scanning role and exactly one server) or
            // ScanningCredentials role. Example: a user with Scanning but not ScanningCredentials
            // on a two-server install gets false. The same user with one server gets true.
            scanningOptionsFrame.SpecialRequirements = LS.User.Current().IsInRole(Permission.Scanning) && ViewModel.ScanServers.Rows.Count == 1 || LS.User.Current().IsInRole(Permission.ScanningCredentials);
            scanningOptionsFrame.Links = new List<NavBarFrameLinkControl>
            {
                new NavBarFrameLinkControl { Text = "Scanning targets", Link = General.PathPrefix() + "Scanning/ScanningMethods/", Image = "magnifier.png", Permission = Permission.Scanning, SpecialRequirements = ViewModel.ScanServers.Rows.Count == 1 },
                new NavBarFrameLinkControl { Text = "Scanning credentials", Link = General.PathPrefix() + "Scanning/Credentials/", Image = "key.png" }
            };

            // Row 0 is read before the menu is built, so ViewModel.ScanServers must hold at least
            // one row or this line throws. The name is URL-encoded once and reused in both the
            // title and the @server parameter. A name like "SRV 01" becomes "SRV+01".
            string firstServerName = HttpUtility.UrlEncode(ViewModel.ScanServers.Rows[0]["Servername"].ToString());

            return new NavBarMenuBoxControl
            {
                MenuTitle = "Scanning",
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        // This frame and the two Asset Radar flyout frames below share the rule
                        // Rows.Count > 1. The single-server "Asset Radar" frame uses Rows.Count ==
                        // 1, so for any count above zero exactly one of the two styles qualifies.
                        Text = "Scanning targets",
                        AmountOfRowsInReport = ViewModel.ScanServers.Rows.Count,
                        FlyoutId = "scanningTargetsMenu",
                        Permission = Permission.Scanning,
                        SpecialRequirements = ViewModel.ScanServers.Rows.Count > 1
                    },
                    scanningOptionsFrame,
                    new NavBarFrameControl
                    {
                        Text = "Data selection",
                        Permission = Permission.ScanningDataSelection,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "File & registry scanning", Link = General.PathPrefix() + "Scanning/CustomScanning", Image = "magnifier_zoom_in.png" },
                            new NavBarFrameLinkControl { Text = "Scanned item interval", Link = General.PathPrefix() + "Scanning/Itemwaittime", Image = "lastseen.png" },
                            new NavBarFrameLinkControl { Text = "Performance scanning", Link = General.PathPrefix() + "Scanning/PerformanceScanning", Image = "performance.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Custom OID scanning",
                        Permission = Permission.ScanningDataSelection,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "OID scanning targets", Link = General.PathPrefix() + "Scanning/CustomOidScanning", Image = "node-design.png" },
                            new NavBarFrameLinkControl { Text = "MIB importer", Link = General.PathPrefix() + "Scanning/CustomOidScanning/MibBrowser.aspx", Image = "node.png" },
                            new NavBarFrameLinkControl { Text = "MIB library", Link = General.PathPrefix() + "Scanning/CustomOidScanning/OidExplorer.aspx", Image = "nodes.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Asset Radar compatibility & settings",
                        AmountOfRowsInReport = ViewModel.ScanServers.Rows.Count,
                        FlyoutId = "assetRadarMenu",
                        Permission = Permission.Scanning,
                        SpecialRequirements = ViewModel.ScanServers.Rows.Count > 1
                    },
                    new NavBarFrameControl
                    {
                        Text = "Asset Radar logs",
                        AmountOfRowsInReport = ViewModel.ScanServers.Rows.Count,
                        FlyoutId = "assetRadarLogsMenu",
                        Permission = Permission.Scanning,
                        SpecialRequirements = ViewModel.ScanServers.Rows.Count > 1
                    },
                    new NavBarFrameControl
                    {
                        Text = "Asset Radar",
                        Permission = Permission.Scanning,
                        SpecialRequirements = ViewModel.ScanServers.Rows.Count == 1,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Compatibility & settings", Link = General.PathPrefix() + "Scanning/AssetRadar/", Image = "magnifier.png" },
                            new NavBarFrameLinkControl
                            {
                                Text = "Asset Radar logs",
                                Link = General.PathPrefix() + "Scanning/report.aspx?det=web50AssetRadarLogForServer&title=Asset+Radar+Log+For+Server+" + firstServerName + "+&@server=" + firstServerName,
                                Image = "report.png"
                            }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "LsAgent",
                        Permission = Permission.LsAgent,
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "LsAgent scanning", Link = General.PathPrefix() + "Scanning/Echo/", Image = "lsagent16.png" },
                            new NavBarFrameLinkControl { Text = "Relay configuration", Link = General.PathPrefix() + "Scanning/Echo/RelayConfiguration.aspx", Image = "lsagent_gear16.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Scanning status",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Scanning queue", Link = General.PathPrefix() + "Scanning/ScanningQueue/", Image = "queue.png", Permission = Permission.Scanning },
                            new NavBarFrameLinkControl { Text = "Scanned in last 7 days", Link = General.PathPrefix() + "Scanning/report.aspx?det=web50scannedinlast7days&title=Scanned+in+last+7+days", Image = "report.png", AmountOfRowsInReport = ViewModel.Reportamounts[0] },
                            new NavBarFrameLinkControl { Text = "Scanned in last 24 hours", Link = General.PathPrefix() + "Scanning/report.aspx?det=web50scannedinlast24hours&title=Scanned+in+last+24+hours", Image = "report.png", AmountOfRowsInReport = ViewModel.Reportamounts[1] }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Scanning issues",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Never scanned OS", Link = General.PathPrefix() + "Scanning/report.aspx?det=web50neverscannedOS&title=Never+scanned+OS", Image = "bugsmall.png", AmountOfRowsInReport = ViewModel.Reportamounts[2] },
                            new NavBarFrameLinkControl { Text = "DNS errors", Link = General.PathPrefix() + "Scanning/report.aspx?det=web50dnserrors&title=DNS+errors", Image = "bugsmall.png", AmountOfRowsInReport = ViewModel.Reportamounts[3] },
                            new NavBarFrameLinkControl { Text = "Access denied issues", Link = General.PathPrefix() + "Scanning/report.aspx?det=web50accessdeniederrors&title=Access+denied+issues", Image = "bugsmall.png", AmountOfRowsInReport = ViewModel.Reportamounts[4] },
                            new NavBarFrameLinkControl { Text = "Offline or firewall issues", Link = General.PathPrefix() + "Scanning/report.aspx?det=web50offlineorfirewalled&title=Offline+or+firewall+issues", Image = "bugsmall.png", AmountOfRowsInReport = ViewModel.Reportamounts[5] },
                            new NavBarFrameLinkControl { Text = "Other scanning issues", Link = General.PathPrefix() + "Scanning/report.aspx?det=web50otherscanningerrors&title=Other+scanning+issues", Image = "bugsmall.png", AmountOfRowsInReport = ViewModel.Reportamounts[6] }
                        }
                    }
                },
                FlyoutLists = new Dictionary<string, List<NavBarFrameLinkControl>>
                {
                    { "scanningTargetsMenu", ViewModel.ScanServers.AsEnumerable().Select(CreateScanningTargetLink).ToList() },
                    {
                        "assetRadarMenu",
                        new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "All scanservers", Image = "magnifier.png", Link = General.PathPrefix() + "Scanning/AssetRadar/Default.aspx" }
                        }.Concat(ViewModel.ScanServers.AsEnumerable().Select(CreateAssetRadarLink).ToList()).ToList()
                    },
                    {
                        "assetRadarLogsMenu",
                        new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "All scanservers", Image = "report.png", Link = General.PathPrefix() + "Scanning/report.aspx?det=web50AssetRadarLogForAllServers&title=Asset+Radar+Log+For+All+Servers+&@server=All+Scanservers" }
                        }.Concat(ViewModel.ScanServers.AsEnumerable().Select(CreateAssetRadarLogLink).ToList()).ToList()
                    }
                }
            };
        }

        /// <summary>
        /// Writes the helpdesk item directly to the writer instead of returning a box, because it
        /// has to open and close its own list item. It snapshots the last-viewed keys and the
        /// user's tab dictionary, then builds search, action, last-viewed and tab frames. A fixed
        /// "New Tab" link is appended after the user's tabs.
        /// </summary>
        private void RenderHelpdeskMenu(HtmlTextWriter writer)
        {
            // The keys of ViewModel.LastTickets are copied into an array. Its length drives the
            // flyout count and the minimum list height, and the flyout links are built from it in
            // the same key order.
            object[] lastTicketIds = new object[ViewModel.LastTickets.Keys.Count];
            ViewModel.LastTickets.Keys.CopyTo(lastTicketIds, 0);

            Dictionary<int, DataRow> tabs;
            // Only the read of the Tabs reference happens under the user's TabsLock. The
            // dictionary is enumerated later, outside the lock.
            lock (LS.User.Current().TabsLock)
            {
                tabs = LS.User.Current().Tabs;
            }

            writer.Write("\n            <li class=\"maindropdown\" data-cy=\"helpdesk-button\">\n                ");
            writer.Write(new NavBarLinkControl("help-sm.png", Translate("Helpdesk"), General.PathPrefix() + "helpdesk/", false, false));
            writer.Write("\n                ");

            // The go-to link gets a fixed control ID and no Link value, unlike the other helpdesk
            // links.
            NavBarFrameLinkControl goToTicketLink = new NavBarFrameLinkControl();
            ((Control)goToTicketLink).ID = "gototicket";
            goToTicketLink.Text = TranslateCapitalized("Go To Ticket");
            goToTicketLink.Image = "layout--arrow.png";

            // MinimumListHeight is -1 when there are no last-viewed entries and 270 otherwise.
            // Example: three recent entries give 270 and a last-viewed count of 3.
            NavBarMenuBoxControl helpdeskMenu = new NavBarMenuBoxControl
            {
                MenuTitle = "Helpdesk",
                MinimumListHeight = lastTicketIds.Length == 0 ? -1 : 270,
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        Text = TranslateCapitalized("Helpdesk Search"),
                        SearchId = "ticketsearchinmenu",
                        SearchLabelId = "ticketsearcherrinmenu"
                    },
                    new NavBarFrameControl
                    {
                        Text = Translate("Helpdesk"),
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl
                            {
                                // The new-entry link reads the int stored under "newticket" in the
                                // user's SessionObjects. That key must exist and hold a boxed int,
                                // or the cast throws.
                                Text = TranslateCapitalized("New Ticket"),
                                Link = General.PathPrefix() + "helpdesk/NewTicket.aspx?tid=" + (int)((Dictionary<string, object>)LS.User.Current().SessionObjects)["newticket"],
                                Image = "startnew16.png"
                            },
                            goToTicketLink
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = TranslateCapitalized("Last Viewed Tickets"),
                        FlyoutId = "lastViewedTickets",
                        AmountOfRowsInReport = lastTicketIds.Length,
                        SpecialRequirements = ViewModel.LastTickets.Count > 0
                    },
                    new NavBarFrameControl
                    {
                        Text = TranslateCapitalized("View Tickets"),
                        Links = tabs.Select(CreateTicketTabLink).ToList().Concat(new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl
                            {
                                // The "New Tab" link always sits after every user tab, because it
                                // is concatenated to the end of the list built by CreateTabLink.
                                Text = TranslateCapitalized("New Tab"),
                                Link = General.PathPrefix() + "helpdesk/Tickets.aspx?newtab=1",
                                Image = "plus.png"
                            }
                        }).ToList()
                    }
                },
                FlyoutLists = new Dictionary<string, List<NavBarFrameLinkControl>>
                {
                    {
                        "lastViewedTickets",
                        lastTicketIds.Select(ticketId => new NavBarFrameLinkControl
                        {
                            Text = "#" + ticketId + ": " + ((string[])ViewModel.LastTickets[ticketId])[1],
                            Link = General.PathPrefix() + "helpdesk/ticket.aspx?tid=" + ticketId,
                            Image = "../helpdesk/icons/" + ((string[])ViewModel.LastTickets[ticketId])[0]
                        }).ToList()
                    }
                }
            };

            // Each LastTickets value is read as a string array: index 0 is an icon file name under
            // the helpdesk icons folder, and index 1 is the text shown after "#id: ". Both indexes
            // must exist for every key.
            writer.Write(helpdeskMenu);
            writer.Write("\n            </li>\n        ");
        }

        /// <summary>
        /// Builds a single-frame calendar menu with day, week, month and list views. A new-event
        /// link is gated by EditCalendar. The box is set to auto width, and all labels pass through
        /// TranslateCapitalized.
        /// </summary>
        private NavBarMenuBoxControl BuildCalendarMenu()
        {
            return new NavBarMenuBoxControl
            {
                MenuTitle = "Calendar",
                HasAutoWidth = true,
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = TranslateCapitalized("Today"), Link = General.PathPrefix() + "Calendar/Default.aspx?view=agendaDay", Image = "calendar_view_day.png" },
                            new NavBarFrameLinkControl { Text = TranslateCapitalized("This week"), Link = General.PathPrefix() + "Calendar/Default.aspx?view=agendaWeek", Image = "calendar_view_month.png" },
                            new NavBarFrameLinkControl { Text = TranslateCapitalized("This month"), Link = General.PathPrefix() + "Calendar/Default.aspx?view=month", Image = "calendar_view_month.png" },
                            new NavBarFrameLinkControl { Text = TranslateCapitalized("Agenda"), Link = General.PathPrefix() + "Calendar/Default.aspx?view=list", Image = "cal.png" },
                            new NavBarFrameLinkControl { Text = TranslateCapitalized("New event"), Link = General.PathPrefix() + "Calendar/Default.aspx?new=1", Image = "cal_add.png", Permission = Permission.EditCalendar }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Builds the deployment menu. The single-server logs link and the per-server logs flyout
        /// are both always built. Which one qualifies depends on whether ScanServers has exactly
        /// one row or more than one.
        /// </summary>
        private NavBarMenuBoxControl BuildDeploymentMenu()
        {
            return new NavBarMenuBoxControl
            {
                MenuTitle = "Deployment",
                MinimumListHeight = ViewModel.ScanServers.Rows.Count > 1 ? 270 : -1,
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        // The direct "Deployment logs" link reads ScanServers.Rows[0] even when
                        // several servers exist, because it is built before its
                        // SpecialRequirements is checked. At least one row is required. DataRow
                        // lookup by "ServerName" ignores case, so it reads the same column the
                        // flyout reads as "Servername".
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Deployment packages", Link = General.PathPrefix() + "deployment/", Image = "package.png" },
                            new NavBarFrameLinkControl { Text = "Scheduled deployments", Link = General.PathPrefix() + "deployment/deploymentSchedules.aspx", Image = "clock_yellow.png" },
                            new NavBarFrameLinkControl { Text = "Security options", Link = General.PathPrefix() + "deployment/packageshares.aspx", Image = "lock.png" },
                            new NavBarFrameLinkControl
                            {
                                Text = "Deployment logs",
                                Link = General.PathPrefix() + "Report/report.aspx?det=web50deploymentLogs&title="
                                    + HttpUtility.UrlEncode("Deployment logs: " + ViewModel.ScanServers.Rows[0]["ServerName"])
                                    + "&@Servername=" + HttpUtility.UrlEncode(ViewModel.ScanServers.Rows[0]["ServerName"].ToString()),
                                Image = "serverlog.png",
                                SpecialRequirements = ViewModel.ScanServers.Rows.Count == 1
                            }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Deployment logs",
                        AmountOfRowsInReport = ViewModel.ScanServers.Rows.Count,
                        SpecialRequirements = ViewModel.ScanServers.Rows.Count > 1,
                        FlyoutId = "deploymentLogsMenu"
                    }
                },
                FlyoutLists = new Dictionary<string, List<NavBarFrameLinkControl>>
                {
                    { "deploymentLogsMenu", ViewModel.ScanServers.AsEnumerable().Select(CreateDeploymentLogLink).ToList() }
                }
            };
        }

        /// <summary>
        /// Builds the configuration menu. License, SSO, MFA, integrations and public API links are
        /// prepared first, because they need class, cloud-id or toggle settings that an inline
        /// initializer does not cover. They are then placed into frames. Server options, server
        /// logs and e-mail alerts each appear either as a direct single-server link or as a
        /// per-server flyout.
        /// </summary>
        private NavBarMenuBoxControl BuildConfigurationMenu()
        {
            NavBarFrameLinkControl licenseLink = new NavBarFrameLinkControl();
            licenseLink.Text = "Your Ralvorix license";
            licenseLink.Link = General.PathPrefix() + "Configuration/";
            licenseLink.Image = "license_key.png";
            ((LsControl)licenseLink).CypressAttribute = "configuration-yourralvorixlicense";

            // SSO and MFA links come from CreateCloudLink, so both point at "#" when no cloud site
            // name is set. Each only qualifies when cloud awareness is enabled.
            NavBarFrameLinkControl ssoLink = CreateCloudLink("SSO settings", "lock_login.png", CloudInfoType.Sso);
            ssoLink.SpecialRequirements = FeatureTogglesProvider.IsCloudAwarenessEnabled;

            NavBarFrameLinkControl mfaLink = CreateCloudLink("MFA settings", "lock_login.png", CloudInfoType.Mfa);
            mfaLink.SpecialRequirements = FeatureTogglesProvider.IsCloudAwarenessEnabled;

            NavBarFrameLinkControl integrationsLink = new NavBarFrameLinkControl();
            integrationsLink.Text = "Integrations";
            integrationsLink.Image = "cloudcomp16_orange.png";
            integrationsLink.IsNew = FeatureTogglesProvider.IsIntegrationsPageEnabled;
            // Like the OT and risk links, integrations gets "cloudInfo LocalInfo" when
            // CloudSiteName is null or empty. Its target comes from General.GetIntegrationUrl with
            // the same site name.
            SetCloudInfo(integrationsLink, CloudInfoType.Integrations.Id, "cloudInfo" + (string.IsNullOrEmpty(ViewModel.CloudSiteName) ? " LocalInfo" : string.Empty));
            integrationsLink.Link = General.GetIntegrationUrl(ViewModel.CloudSiteName);

            NavBarFrameLinkControl publicApiLink = CreateCloudLink("Public API", "cloudcomp16_orange.png", CloudInfoType.PublicApi);

            return new NavBarMenuBoxControl
            {
                MenuTitle = "Configuration",
                MinimumListHeight = ViewModel.ScanServers.Rows.Count > 1 ? 270 : -1,
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        // The update link sends the lowest service version and the web version as
                        // query values, so the target page receives both numbers.
                        Text = "Installation settings",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            licenseLink,
                            new NavBarFrameLinkControl { Text = LS.Utility.Constants.CloudPlatformMenuItem, Link = General.PathPrefix() + "Configuration/LinkWithCloudSite", Image = "Cloud-Scanning-Icon-48x48.png" },
                            new NavBarFrameLinkControl { Text = "Get latest software", Link = "https://www.ralvorix.com/update.aspx?s=" + General.GetLowestServiceVersion() + "&ws=" + General.GetWebversion(false), Image = "update.png", OpenInNewTab = true },
                            new NavBarFrameLinkControl { Text = "Auto-update", Link = General.PathPrefix() + "Configuration/AutoUpdate/Default.aspx", Image = "refresh.png", IsNew = true, IsNewText = "Beta", SpecialRequirements = General.ShowAutoUpdate() }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Security settings",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "User access & roles", Link = General.PathPrefix() + "Configuration/HelpdeskUsers/", Image = "user2.png" },
                            new NavBarFrameLinkControl { Text = "Website settings", Link = General.PathPrefix() + "Configuration/WebUsers/", Image = "page_white_world.png" },
                            new NavBarFrameLinkControl { Text = "Privacy settings", Link = General.PathPrefix() + "Configuration/PrivacyOptions/", Image = "shield.png" },
                            ssoLink,
                            mfaLink
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Integrations & API",
                        SpecialRequirements = FeatureTogglesProvider.IsCloudAwarenessEnabled,
                        Links = new List<NavBarFrameLinkControl> { integrationsLink, publicApiLink }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Scanning setup",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "General", Link = General.PathPrefix() + "Configuration/ScanningSetupGeneral/", Image = "setup.png", SpecialRequirements = FeatureTogglesProvider.IsProductivityDisplaysEnabled },
                            new NavBarFrameLinkControl { Text = "Server options", Link = General.PathPrefix() + "Configuration/ServerOptions/", Image = "server.png", SpecialRequirements = ViewModel.ScanServers.Rows.Count == 1 },
                            new NavBarFrameLinkControl { Text = "Server log", Link = General.PathPrefix() + "Configuration/ServerLog/", Image = "serverlog.png", SpecialRequirements = ViewModel.ScanServers.Rows.Count == 1 },
                            new NavBarFrameLinkControl { Text = "Database tables", Link = General.PathPrefix() + "Configuration/DatabaseOptions/", Image = "database.png", Permission = Permission.DatabaseOptions },
                            new NavBarFrameLinkControl
                            {
                                Text = "Discovery Hub Links",
                                Link = General.PathPrefix() + "Configuration/HubLinkOverview/",
                                Image = "link16.png",
                                SpecialRequirements = FeatureTogglesProvider.IsSyncOtDataToClassicEnabled && !cloudConfigurationController.GetHasCloudConfiguration()
                            }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Server options",
                        AmountOfRowsInReport = ViewModel.ScanServers.Rows.Count,
                        SpecialRequirements = ViewModel.ScanServers.Rows.Count > 1,
                        FlyoutId = "serverOptionsMenu"
                    },
                    new NavBarFrameControl
                    {
                        Text = "Server logs",
                        AmountOfRowsInReport = ViewModel.ScanServers.Rows.Count,
                        SpecialRequirements = ViewModel.ScanServers.Rows.Count > 1,
                        FlyoutId = "serverLogsMenu"
                    },
                    new NavBarFrameControl
                    {
                        Text = "Asset management",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Asset groups", Link = General.PathPrefix() + "configuration/AssetGroups/", Image = "tag_green.png" },
                            new NavBarFrameLinkControl { Text = "Asset pages", Link = General.PathPrefix() + "configuration/AssetPages/", Image = "page_white_wrench.png" },
                            new NavBarFrameLinkControl { Text = "User pages", Link = General.PathPrefix() + "configuration/UserPages/", Image = "user.png" },
                            new NavBarFrameLinkControl { Text = "Asset mapping", Link = General.PathPrefix() + "configuration/AssetMapping/", Image = "mapping.png" },
                            new NavBarFrameLinkControl { Text = "Relational mapping", Link = General.PathPrefix() + "configuration/RelationalMapping/", Image = "relationalmapping.png" },
                            new NavBarFrameLinkControl { Text = "Widgets", Link = General.PathPrefix() + "configuration/Widgets/", Image = "widget.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "Reports & alerts",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Report options", Link = General.PathPrefix() + "configuration/Reports/", Image = "alertreport.png" },
                            new NavBarFrameLinkControl { Text = "E-mail alerts", Link = General.PathPrefix() + "configuration/Emailalerts/", Image = "email_error.png", SpecialRequirements = ViewModel.ScanServers.Rows.Count == 1 },
                            new NavBarFrameLinkControl { Text = "In-app notifications", Link = General.PathPrefix() + "configuration/Notifications/", Image = "bell_bright.png" }
                        }
                    },
                    new NavBarFrameControl
                    {
                        Text = "E-mail alerts",
                        AmountOfRowsInReport = ViewModel.ScanServers.Rows.Count,
                        SpecialRequirements = ViewModel.ScanServers.Rows.Count > 1,
                        FlyoutId = "emailAlertsMenu"
                    },
                    new NavBarFrameControl
                    {
                        Text = "Helpdesk settings",
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "News page", Link = General.PathPrefix() + "Configuration/MainPage/", Image = "bank--pencil.png" },
                            new NavBarFrameLinkControl { Text = "General settings", Link = General.PathPrefix() + "Configuration/HelpdeskSetup/", Image = "setup.png" },
                            new NavBarFrameLinkControl { Text = "E-mail settings", Link = General.PathPrefix() + "Configuration/HelpdeskEmail/", Image = "email_edit.png" },
                            new NavBarFrameLinkControl { Text = "Ticket content", Link = General.PathPrefix() + "Configuration/TicketContent/", Image = "layout.png" },
                            new NavBarFrameLinkControl { Text = "Look & feel", Link = General.PathPrefix() + "Configuration/HelpdeskLook/", Image = "palette.png" },
                            new NavBarFrameLinkControl { Text = "Ticket API", Link = General.PathPrefix() + "Configuration/Api/HelpdeskApi.aspx", Image = "multigear.png" },
                            new NavBarFrameLinkControl { Text = "Import tickets", Link = General.PathPrefix() + "Configuration/TicketTransfer/TicketTransfer.aspx", Image = "link-comp.png" },
                            new NavBarFrameLinkControl { Text = "Translations", Link = General.PathPrefix() + "Configuration/Translations/Translations.aspx", Image = "translate.png" }
                        }
                    }
                },
                FlyoutLists = new Dictionary<string, List<NavBarFrameLinkControl>>
                {
                    { "serverOptionsMenu", ViewModel.ScanServers.AsEnumerable().Select(CreateServerOptionsLink).ToList() },
                    { "serverLogsMenu", ViewModel.ScanServers.AsEnumerable().Select(CreateServerLogLink).ToList() },
                    { "emailAlertsMenu", ViewModel.ScanServers.AsEnumerable().Select(CreateEmailAlertsLink).ToList() }
                }
            };
        }

        /// <summary>
        /// Builds the risk-insights top-level link. Its target and its qualifying rule both depend
        /// on whether a cloud site name is set and on the risk-insights toggle.
        /// </summary>
        private NavBarLinkControl BuildRiskInsightsLink()
        {
            NavBarLinkControl riskInsightsLink = new NavBarLinkControl();
            riskInsightsLink.Text = "Risk insights";
            riskInsightsLink.Image = "security-sm.png";
            riskInsightsLink.IsNew = FeatureTogglesProvider.IsRiskInsightsDashboardEnabled;
            // The class gains " LocalInfo" only when no cloud site name is set, matching the
            // branch below that keeps the link local.
            SetCloudInfo(riskInsightsLink, CloudInfoType.SecurityInsights.Id, "cloudInfo" + (string.IsNullOrEmpty(ViewModel.CloudSiteName) ? " LocalInfo" : string.Empty));
            // With no cloud site, the link goes to local dashboard tab -10 when
            // ShowRiskInsightsPage is true, else to "#". With a cloud site, it goes to the cloud
            // security-insights URL.
            riskInsightsLink.Link = string.IsNullOrEmpty(ViewModel.CloudSiteName)
                ? (ViewModel.ShowRiskInsightsPage ? General.PathPrefix() + "Default.aspx?tabID=-10" : "#")
                : CloudInfoType.SecurityInsights.GetCloudUrl(ViewModel.CloudSiteName);
            // Two alternatives. With the dashboard toggle off, cloud awareness on and the
            // Configuration role, it qualifies. With the toggle on, only the RiskInsights role
            // counts. Example: toggle on, user has Configuration but not RiskInsights, so false.
            riskInsightsLink.SpecialRequirements =
                !FeatureTogglesProvider.IsRiskInsightsDashboardEnabled && FeatureTogglesProvider.IsCloudAwarenessEnabled && LS.User.Current().IsInRole(Permission.Configuration)
                || FeatureTogglesProvider.IsRiskInsightsDashboardEnabled && LS.User.Current().IsInRole(Permission.RiskInsights);
            return riskInsightsLink;
        }

        /// <summary>
        /// Static because it uses no ViewModel or user state: a fixed list of external community
        /// links, each set to open in a new tab.
        /// </summary>
        private static NavBarMenuBoxControl BuildCommunityMenu()
        {
            return new NavBarMenuBoxControl
            {
                MenuTitle = "Community",
                HasAutoWidth = true,
                Frames = new List<NavBarFrameControl>
                {
                    new NavBarFrameControl
                    {
                        Links = new List<NavBarFrameLinkControl>
                        {
                            new NavBarFrameLinkControl { Text = "Custom actions", Link = "https://community.ralvorix.com/t5/forums/filteredbylabelpage/board-id/Ralvorix_General_Forum/label-name/custom%20actions", Image = "community2.png", OpenInNewTab = true },
                            new NavBarFrameLinkControl { Text = "Forum", Link = "https://community.ralvorix.com", Image = "community2.png", OpenInNewTab = true },
                            new NavBarFrameLinkControl { Text = "Installer packages", Link = "https://community.ralvorix.com/t5/forums/filteredbylabelpage/board-id/DeploymentPackages/label-name/share(d)%20packages", Image = "community2.png", OpenInNewTab = true },
                            new NavBarFrameLinkControl { Text = "Knowledge base", Link = "https://community.ralvorix.com/t5/knowledge-base/ct-p/KB_Main/", Image = "community2.png", OpenInNewTab = true },
                            new NavBarFrameLinkControl { Text = "Report library", Link = "https://www.ralvorix.com/report/", Image = "community2.png", OpenInNewTab = true }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Makes a cloud-flagged link with class "cloudInfo" and the cloud-info id in Rel. Its
        /// target is the cloud URL for that type, or "#" when ViewModel.CloudSiteName is null or
        /// empty.
        /// </summary>
        private NavBarFrameLinkControl CreateCloudLink(string text, string image, CloudInfoType cloudInfoType)
        {
            NavBarFrameLinkControl link = new NavBarFrameLinkControl();
            link.Text = text;
            link.Image = image;
            link.IsCloud = true;
            SetCloudInfo(link, cloudInfoType.Id, "cloudInfo");
            link.Link = string.IsNullOrEmpty(ViewModel.CloudSiteName) ? "#" : cloudInfoType.GetCloudUrl(ViewModel.CloudSiteName);
            return link;
        }

        /// <summary>
        /// Shared by the OT, integrations, risk and cloud links. The numeric cloud-info id is
        /// written as a string into Rel, and the given CSS class replaces Class.
        /// </summary>
        private static void SetCloudInfo(LsControl control, int cloudInfoId, string cssClass)
        {
            control.Rel = cloudInfoId.ToString();
            control.Class = cssClass;
        }

        /// <summary>
        /// Creates a flyout-only asset frame with the "assetMenuItem" CSS class. The cast to
        /// WebControl is only there to reach CssClass. The caller must pass the same flyoutId it
        /// uses as the key in the box's FlyoutLists.
        /// </summary>
        private static NavBarFrameControl CreateAssetFlyoutFrame(string flyoutId, string text, int amountOfRows)
        {
            NavBarFrameControl frame = new NavBarFrameControl();
            frame.FlyoutId = flyoutId;
            ((System.Web.UI.WebControls.WebControl)frame).CssClass = "assetMenuItem";
            frame.Text = text;
            frame.AmountOfRowsInReport = amountOfRows;
            return frame;
        }

        /// <summary>
        /// Looks up the text through Tr.Do with no output encoding and no format arguments.
        /// </summary>
        private static string Translate(string text)
        {
            return Tr.Do(text, Tr.TranslationEncoding.None, new object[0]);
        }

        /// <summary>
        /// Keeps the translation unchanged for German. For every other language it lowercases the
        /// translation with invariant rules before passing it to Strings.UCaseFirst, so capitals
        /// inside the translated text are not kept.
        /// </summary>
        private static string TranslateCapitalized(string text)
        {
            return LS.User.Current().Lang == Language.German
                ? Translate(text)
                : Strings.UCaseFirst(Translate(text).ToLowerInvariant());
        }

        /// <summary>
        /// Picks the icon from two columns. A global tab with a negative TabID gets
        /// widget_orange.png, a global tab with TabID 0 or above gets widget.png, and a non-global
        /// tab gets application-detail.png. DataRow lookup ignores case, so "TabID" and "tabid"
        /// read the same column.
        /// </summary>
        private static NavBarFrameLinkControl CreateTabLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("tabname"),
                Image = row.Field<bool>("GlobalTabs") ? (row.Field<int>("TabID") < 0 ? "widget_orange.png" : "widget.png") : "application-detail.png",
                Link = General.PathPrefix() + "Default.aspx?tabid=" + row.Field<int>("tabid")
            };
        }

        private static NavBarFrameLinkControl CreateDomainLink(DataRow row)
        {
            string domain = row.Field<string>("domain");
            return new NavBarFrameLinkControl
            {
                Text = General.MakeTextok(domain),
                Image = "domain.gif",
                Link = General.PathPrefix() + "Report/report.aspx?det=Web50getdomain&@domain=" + HttpUtility.UrlEncode(domain) + "&title=Computers+in+" + HttpUtility.UrlEncode(domain),
                AmountOfRowsInReport = row.Field<int>("Total")
            };
        }

        private static NavBarFrameLinkControl CreateAssetTypeLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("AssetTypename"),
                Image = row.Field<string>("Assettypeicon16"),
                Link = General.PathPrefix() + "Report/report.aspx?det=Web50getdevicebytype&title=All+" + row.Field<string>("AssetTypename").Replace(' ', '+') + "+assets&@devicetype=" + row.Field<int>("AssetType"),
                AmountOfRowsInReport = row.Field<int>("Total")
            };
        }

        /// <summary>
        /// The group id goes into the query as an int, and only the group name is URL-encoded for
        /// the title. Total supplies the count.
        /// </summary>
        private static NavBarFrameLinkControl CreateAssetGroupLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("assetgroup"),
                Image = "tag_green.png",
                Link = General.PathPrefix() + "Report/report.aspx?det=web50getassetgroups&@assetgroupid=" + row.Field<int>("assetgroupid") + "&title=Assets+in+" + HttpUtility.UrlEncode(row.Field<string>("assetgroup")),
                AmountOfRowsInReport = row.Field<int>("Total")
            };
        }

        /// <summary>
        /// Same shape as CreateAssetGroupLink but uses the dynamicGroup report and sets no row
        /// count. The dynamic-groups flyout entries show no totals.
        /// </summary>
        private static NavBarFrameLinkControl CreateDynamicGroupLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("assetgroup"),
                Image = "tag_green.png",
                Link = General.PathPrefix() + "Report/report.aspx?det=dynamicGroup&@assetgroupid=" + row.Field<int>("assetgroupid") + "&title=Assets+in+" + HttpUtility.UrlEncode(row.Field<string>("assetgroup"))
            };
        }

        private static NavBarFrameLinkControl CreateIpLocationLink(DataRow row)
        {
            string ipLocation = row.Field<string>("iplocation");
            return new NavBarFrameLinkControl
            {
                Text = string.IsNullOrEmpty(ipLocation) ? "Undefined" : ipLocation,
                Image = "network.gif",
                Link = General.PathPrefix() + "Report/report.aspx?det=web50get1IPlocation&@iplocation=" + HttpUtility.UrlEncode(ipLocation) + "&title=Assets+in+IP+location+" + (string.IsNullOrEmpty(ipLocation) ? "Undefined" : HttpUtility.UrlEncode(ipLocation)),
                AmountOfRowsInReport = row.Field<int>("Total")
            };
        }

        private static NavBarFrameLinkControl CreateAssetStateLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("Statename"),
                Image = "tag_purple.png",
                Link = General.PathPrefix() + "Report/report.aspx?det=Web50getdevicebystate&title=All+" + HttpUtility.UrlEncode(row.Field<string>("Statename")) + "+assets&@state=" + row.Field<int>("State"),
                AmountOfRowsInReport = row.Field<int>("Total")
            };
        }

        /// <summary>
        /// Each change-type link keeps its link even when its count is empty. The entry whose
        /// display text equals "Software", compared case-insensitively, is marked as the default
        /// selection.
        /// </summary>
        private static NavBarFrameLinkControl CreateChangeTypeLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Image = "report.png",
                Text = row.Field<string>("display"),
                Link = General.PathPrefix() + "Report/report.aspx?det=changes&page=" + row.Field<string>("display"),
                KeepEmptyRowsLink = true,
                DefaultSelected = string.Equals(row.Field<string>("display"), "Software", StringComparison.InvariantCultureIgnoreCase)
            };
        }

        /// <summary>
        /// A null Total column becomes a count of 0 instead of throwing. Both the report query name
        /// and the title are URL-encoded, and the link is kept even for empty reports.
        /// </summary>
        private static NavBarFrameLinkControl CreateReportLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Image = "repsm.gif",
                Text = row.Field<string>("reporttitle"),
                AmountOfRowsInReport = row.Field<int?>("Total") ?? 0,
                Link = General.PathPrefix() + "Report/report.aspx?det=" + HttpUtility.UrlEncode(row.Field<string>("Reportquery")) + "&title=" + HttpUtility.UrlEncode(row.Field<string>("reporttitle")),
                KeepEmptyRowsLink = true
            };
        }

        /// <summary>
        /// The tenant id is converted to a string and URL-encoded as the tenantid parameter. The
        /// display name becomes the text.
        /// </summary>
        private static NavBarFrameLinkControl CreateOffice365OrganizationLink(Office365Organization organization)
        {
            return new NavBarFrameLinkControl
            {
                Text = organization.Displayname,
                Image = "office365_16.png",
                Link = General.PathPrefix() + "Software/OrganizationOffice365.aspx?tenantid=" + HttpUtility.UrlEncode(organization.TenantId.ToString())
            };
        }

        /// <summary>
        /// AssetId is appended as-is, and the maindet and subdet values are fixed, so every server
        /// link opens the same asset page section.
        /// </summary>
        private static NavBarFrameLinkControl CreateExchangeServerLink(ExchangeServer server)
        {
            return new NavBarFrameLinkControl
            {
                Text = server.Name,
                Image = "exchange16.png",
                Link = General.PathPrefix() + "AssetExchange.aspx?assetid=" + server.AssetId + "&maindet=exchange&subdet=server"
            };
        }

        /// <summary>
        /// One link per scan server, opening the scanning-methods page with the encoded server name
        /// as the server parameter.
        /// </summary>
        private static NavBarFrameLinkControl CreateScanningTargetLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("Servername"),
                Image = "magnifier.png",
                Link = General.PathPrefix() + "Scanning/ScanningMethods/Default.aspx?server=" + HttpUtility.UrlEncode(row.Field<string>("Servername"))
            };
        }

        /// <summary>
        /// Same pattern as CreateScanningTargetLink, pointing at the Asset Radar page for that
        /// server.
        /// </summary>
        private static NavBarFrameLinkControl CreateAssetRadarLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("Servername"),
                Image = "magnifier.png",
                Link = General.PathPrefix() + "Scanning/AssetRadar/Default.aspx?server=" + HttpUtility.UrlEncode(row.Field<string>("Servername"))
            };
        }

        private static NavBarFrameLinkControl CreateAssetRadarLogLink(DataRow row)
        {
            string serverName = HttpUtility.UrlEncode(row.Field<string>("Servername"));
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("Servername"),
                Image = "report.png",
                Link = General.PathPrefix() + "Scanning/report.aspx?det=web50AssetRadarLogForServer&title=Asset+Radar+Log+For+Server+" + serverName + "+&@server=" + serverName
            };
        }

        /// <summary>
        /// A title of "0" is shown as the translated "New tab". A filterid that is empty gets
        /// bookmark.png without reaching int.Parse. A parsed filter id above zero gets
        /// book-open-bookmark.png. The dictionary key is the fid parameter.
        /// </summary>
        private static NavBarFrameLinkControl CreateTicketTabLink(KeyValuePair<int, DataRow> tab)
        {
            string filterId = tab.Value["filterid"].ToString();
            return new NavBarFrameLinkControl
            {
                Text = tab.Value["title"].ToString() == "0" ? Translate("New tab") : tab.Value["title"].ToString(),
                Link = General.PathPrefix() + "helpdesk/Tickets.aspx?fid=" + tab.Key,
                Image = filterId != "" && int.Parse(filterId) > 0 ? "book-open-bookmark.png" : "bookmark.png"
            };
        }

        /// <summary>
        /// Builds the same logs URL as the single-server link in BuildDeploymentMenu, but for every
        /// ScanServers row. The "Deployment logs: name" title and the server name are each
        /// URL-encoded.
        /// </summary>
        private static NavBarFrameLinkControl CreateDeploymentLogLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("Servername"),
                Image = "serverlog.png",
                Link = General.PathPrefix() + "Report/report.aspx?det=web50deploymentLogs&title=" + HttpUtility.UrlEncode("Deployment logs: " + row.Field<string>("Servername")) + "&@Servername=" + HttpUtility.UrlEncode(row.Field<string>("Servername"))
            };
        }

        /// <summary>
        /// Opens server options for one scan server, with its encoded name as the server parameter.
        /// </summary>
        private static NavBarFrameLinkControl CreateServerOptionsLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("Servername"),
                Image = "server.png",
                Link = General.PathPrefix() + "Configuration/ServerOptions/Default.aspx?server=" + HttpUtility.UrlEncode(row.Field<string>("Servername"))
            };
        }

        /// <summary>
        /// Opens the server log for one scan server, with its encoded name as the server parameter.
        /// </summary>
        private static NavBarFrameLinkControl CreateServerLogLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("Servername"),
                Image = "serverlog.png",
                Link = General.PathPrefix() + "Configuration/ServerLog/Default.aspx?server=" + HttpUtility.UrlEncode(row.Field<string>("Servername"))
            };
        }

        /// <summary>
        /// Opens e-mail alert settings for one scan server. Used only in the multi-server flyout,
        /// while the single-server case uses the direct link in the reports and alerts frame.
        /// </summary>
        private static NavBarFrameLinkControl CreateEmailAlertsLink(DataRow row)
        {
            return new NavBarFrameLinkControl
            {
                Text = row.Field<string>("Servername"),
                Image = "email_error.png",
                Link = General.PathPrefix() + "Configuration/Emailalerts/Default.aspx?server=" + HttpUtility.UrlEncode(row.Field<string>("Servername"))
            };
        }
    }
}

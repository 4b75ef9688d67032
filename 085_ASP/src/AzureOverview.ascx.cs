/*
 * Renders an Azure overview widget as a nested tree of subscriptions, resource groups, virtual
 * machines, networks, disks and security groups, and their children. It also builds a matching
 * tree of checkboxes that choose which branches appear. On each load, the host page's XML state is
 * first overwritten from posted form values when a save is requested, then read back into
 * Settings. Every tree-building method reads Settings, so Settings must be filled before any of
 * them runs. Resource groups are fetched once, grouped by subscription and passed down a chain of
 * Configure methods, each returning a one-element list that holds a counted container node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Controllers.Azure;
using LS.Models;
using LS.Models.Azure;
using LS.Models.WidgetBuilder;
using LS.Widgets;

public partial class Widgets_AzureOverview : BaseControl
{
    /// <summary>
    /// Joined with a Name constant below, this forms checkbox names such as "showVirtualMachines",
    /// which are the same keys SaveConfiguration reads from the request and writes as state
    /// elements; renaming either side breaks the round trip between the settings form and stored
    /// state.
    /// </summary>
    private const string CheckboxNamePrefix = "show";

    /// <summary>
    /// Each entity uses three constants: a Name used as the node name and checkbox suffix, an Image
    /// used as the icon path and a Text used as the display label.
    /// </summary>
    private const string ResourceGroupName = "ResourceGroups";
    private const string ResourceGroupImage = "azureResourceGroup.png";
    private const string ResourceGroupText = "Resource Groups";

    private const string SubscriptionName = "Subscriptions";
    private const string SubscriptionImage = "subscription.png";
    private const string SubscriptionText = "Subscriptions";

    private const string VirtualMachineName = "VirtualMachines";
    private const string VirtualMachineImage = "azureVm.png";
    private const string VirtualMachineText = "Virtual Machines";

    private const string NetworkInterfaceImage = "azureNetworkInterface.png";
    private const string NetworkInterfaceText = "Network Interfaces";
    private const string NetworkInterfaceName = "NetworkInterfaces";

    private const string DiskImage = "azureDisk.png";
    private const string DiskText = "Disks";

    private const string SecurityGroupImage = "networkSecurityGroup.png";
    private const string SecurityGroupText = "Network Security Groups";

    private const string ExtensionImage = "azureExtension.png";
    private const string ExtensionText = "Extensions";

    private const string NetworkText = "Virtual Networks";
    private const string NetworkImage = "azureVirtualNetwork.png";
    private const string NetworkName = "Networks";

    private const string ResourceGroupDiskName = "ResourceGroupDisks";
    private const string SecurityGroupName = "SecurityGroups";
    private const string VirtualMachineDiskName = "VirtualMachineDisks";
    private const string ExtensionName = "Extensions";

    private const string SubnetImage = "azureSubnet.png";
    private const string SubnetName = "Subnets";
    private const string SubnetText = "Subnets";

    private const string SecurityRuleImage = "azureSecurityRule.png";
    private const string SecurityRuleName = "SecurityRules";
    private const string SecurityRuleText = "Security Rules";

    /// <summary>
    /// Report name, title and parameter attached to each extension leaf; ConfigureSimplePrintItems
    /// fills the title's {0} with that extension's name.
    /// </summary>
    private const string ExtensionReportName = "web50AzureVirtualMachineExtension";
    private const string ExtensionReportTitle = "Azure: Virtual Machines with extension {0}";
    private const string ExtensionReportVariable = "@ExtensionName";

    /// <summary>
    /// Report attached to the top subscriptions container, which passes no report variable.
    /// </summary>
    private const string AllSubscriptionsReportName = "web50repAzureResourcesForSubscriptions";
    private const string AllSubscriptionsReportTitle = "Azure: Asset resources for subscriptions";

    private const string SubscriptionReportName = "web50AzureResourcesForSubscription";
    private const string SubscriptionReportTitle = "Azure: Asset resources for subscription {0}";
    private const string SubscriptionReportVariable = "@SubscriptionId";

    private const string ResourceGroupsForSubscriptionReportName = "web50AzureResourceGroup";
    private const string ResourceGroupsForSubscriptionReportTitle = "Azure: Asset resources for subscription {0}";
    private const string ResourceGroupsForSubscriptionReportVariable = "@SubscriptionId";

    private const string VirtualMachinesForResourceGroupReportName = "web50AzureVirtualMachine";
    private const string VirtualMachinesForResourceGroupReportTitle = "Azure: Virtual Machines for Resource Group {0}";
    private const string VirtualMachinesForResourceGroupReportVariable = "@ResourceGroupId";

    /// <summary>
    /// Recreated on every Page_Load over a new repository and queried once per load for all
    /// resource groups.
    /// </summary>
    private AzureController _azureController;



    /// <summary>
    /// Display tree rebuilt on every load; it is empty until Page_Load runs, and stays empty when
    /// subscriptions are switched off.
    /// </summary>
    public List<DisplayPrintItem> DisplayPrintItems = new List<DisplayPrintItem>();


    /// <summary>
    /// Checkbox tree for the settings form, rebuilt after Settings on each load so every IsChecked
    /// reflects stored state.
    /// </summary>
    public List<ConfigurationPrintItem> ConfigPrintItems = new List<ConfigurationPrintItem>();

    /// <summary>
    /// Holds the initializer's default until Page_Load replaces it with GetSettings; every
    /// Configure method reads it for visibility and expansion.
    /// </summary>
    public AzureWidgetSettings Settings = new AzureWidgetSettings();

    public WidgetBuilder WidgetBuilder;

    protected void Page_Load(object sender, EventArgs e)
    {
        _azureController = new AzureController(new LS.DAL.AzureRepository());
        WidgetBuilder = new WidgetBuilder();
        // The widget's state lives on the page handler rather than on this control, so the current
        // handler is cast to BaseControl; a handler of any other type throws InvalidCastException
        // here.
        var baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
        // Pointing the settings form at the page's own action sends the save back through this
        // same Page_Load.
        widgetForm.Action = baseControl.FormAction;

        // Saving comes before GetSettings, so a just-submitted form is written and read back in
        // the same request, and the tree already shows the new choices.
        if (baseControl.IsSaveState())
        {
            SaveConfiguration(baseControl);
        }

        // Builds a dictionary keyed by SubscriptionId. For example, six groups spread over two
        // subscriptions give two keys whose lists hold six groups in total. Subscription nodes
        // follow the dictionary's enumeration order.
        var resourceGroupsPerSubscription = _azureController.GetResourceGroupsWithSubData()
            .GroupBy(group => group.SubscriptionId).ToDictionary(x => x.Key, x => x.ToList());

        // Must run before the two Configure calls below, because they read Settings.
        Settings = GetSettings(baseControl);

        DisplayPrintItems = ConfigureSubscriptionPrintItems(resourceGroupsPerSubscription);
        ConfigPrintItems = ConfigureConfigurationPrintItems();
    }

    private void SaveConfiguration(BaseControl bc)
    {
        // Replaces any earlier state entirely, so a setting that is not written in this request is
        // lost rather than merged.
        bc.State = new System.Xml.Linq.XElement("state", "");

        // A checked HTML checkbox without a value attribute posts "on", and an unchecked one posts
        // nothing, so a missing key stores false; a save with no form fields therefore switches
        // every branch off.
        bc.State.Add(new System.Xml.Linq.XElement("showSubscriptions", (Request["showSubscriptions"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showResourceGroups", (Request["showResourceGroups"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showVirtualMachines", (Request["showVirtualMachines"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showNetworkInterfaces", (Request["showNetworkInterfaces"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showVirtualMachineDisks", (Request["showVirtualMachineDisks"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showExtensions", (Request["showExtensions"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showNetworks", (Request["showNetworks"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showResourceGroupDisks", (Request["showResourceGroupDisks"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showSecurityGroups", (Request["showSecurityGroups"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showSecurityRules", (Request["showSecurityRules"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("showSubnets", (Request["showSubnets"] == "on")));
        bc.State.Add(new System.Xml.Linq.XElement("defaultexpanded", (Request["defaultexpanded"] == "on")));

        // Stays 0 when height is absent or not an integer, because TryParse writes 0 on failure.
        var test = 0;

        if (!string.IsNullOrEmpty(Request["height"]))
        {
            int.TryParse(Request["height"], out test);
        }

        // Only heights above 100 are kept. For example, "250" stores "250", while "80", "abc" or
        // an empty value store "auto".
        bc.State.Add(new System.Xml.Linq.XElement("height", test > 100 ? test.ToString() : "auto"));

        // Persists the rebuilt element; GetSettings reloads it with LoadState.
        bc.SaveState();
    }

    private AzureWidgetSettings GetSettings(BaseControl bc)
    {
        // Reloads state so that values saved earlier in this request are seen.
        bc.LoadState();

        // With no stored state, the settings class's own defaults apply instead of the per-element
        // defaults below.
        if (bc.State != null)
        {
            // Each missing element defaults to true, so state that lacks an element still shows
            // that branch. Present values go through bool.Parse, which throws on text other than
            // true or false. A height of "auto", or no height, maps to 0; otherwise int.Parse
            // reads the stored number.
            return new AzureWidgetSettings
            {
                DefaultExpanded = bc.State.Element("defaultexpanded") != null ? bool.Parse(bc.State.Element("defaultexpanded").Value) : true,
                Height = bc.State.Element("height") != null && bc.State.Element("height").Value != "auto" ? int.Parse(bc.State.Element("height").Value) : 0,
                ShowExtension = bc.State.Element("showExtensions") != null ? bool.Parse(bc.State.Element("showExtensions").Value) : true,
                ShowNetwork = bc.State.Element("showNetworks") != null ? bool.Parse(bc.State.Element("showNetworks").Value) : true,
                ShowNetworkInterface = bc.State.Element("showNetworkInterfaces") != null ? bool.Parse(bc.State.Element("showNetworkInterfaces").Value) : true,
                ShowResourceGroup = bc.State.Element("showResourceGroups") != null ? bool.Parse(bc.State.Element("showResourceGroups").Value) : true,
                ShowResourceGroupDisk = bc.State.Element("showResourceGroupDisks") != null ? bool.Parse(bc.State.Element("showResourceGroupDisks").Value) : true,
                ShowSecurityGroup = bc.State.Element("showSecurityGroups") != null ? bool.Parse(bc.State.Element("showSecurityGroups").Value) : true,
                ShowSubscription = bc.State.Element("showSubscriptions") != null ? bool.Parse(bc.State.Element("showSubscriptions").Value) : true,
                ShowVirtualMachine = bc.State.Element("showVirtualMachines") != null ? bool.Parse(bc.State.Element("showVirtualMachines").Value) : true,
                ShowVirtualMachineDisk = bc.State.Element("showVirtualMachineDisks") != null ? bool.Parse(bc.State.Element("showVirtualMachineDisks").Value) : true,
                ShowSecurityRule = bc.State.Element("showSecurityRules") != null ? bool.Parse(bc.State.Element("showSecurityRules").Value) : true,
                ShowSubnet = bc.State.Element("showSubnets") != null ? bool.Parse(bc.State.Element("showSubnets").Value) : true
            };
        }

        return new AzureWidgetSettings();
    }

    /// <summary>
    /// Builds one counted container whose children are plain leaves, one per name. For example,
    /// three disk names give a "Disks (3)" node with three leaves. Only the leaves carry the
    /// optional report fields. The result is a one-element list so callers can AddRange it like the
    /// other builders.
    /// </summary>
    private List<DisplayPrintItem> ConfigureSimplePrintItems(List<string> itemNames, string collectionText, string collectionName, string iconPath, string reportName = null, string reportTitle = null, string reportVariable = null)
    {
        var toReturn = new List<DisplayPrintItem>();

        var children = new List<DisplayPrintItem>();

        foreach (var item in itemNames)
        {
            var itemReportTitle = reportTitle;

            // Only titles containing {0} are formatted per item: ExtensionReportTitle for an
            // extension named X becomes "Azure: Virtual Machines with extension X". Other titles
            // pass through unchanged, and a null title stays null.
            if (!string.IsNullOrWhiteSpace(reportTitle) && reportTitle.Contains("{0}"))
            {
                itemReportTitle = string.Format(reportTitle, item);
            }

            children.Add(new DisplayPrintItem()
            {
                Text = item,
                IconPath = iconPath,
                Show = Settings.DefaultExpanded,
                IsToggleOpen = Settings.DefaultExpanded,
                ReportName = reportName,
                ReportTitle = itemReportTitle,
                ReportVariable = reportVariable
            });
        }

        // The count comes from the input list, so duplicate names are counted and listed
        // separately.
        toReturn.Add(new DisplayPrintItem()
        {
            Name = collectionName,
            Text = string.Format("{0} ({1})", collectionText, itemNames.Count),
            IconPath = iconPath,
            Show = Settings.DefaultExpanded,
            Children = children,
            IsToggleOpen = Settings.DefaultExpanded
        });

        return toReturn;
    }

    /// <summary>
    /// Top of the display tree: one node per subscription key, each holding its resource-group
    /// branch, all wrapped in a single container that shows the subscription count.
    /// </summary>
    public List<DisplayPrintItem> ConfigureSubscriptionPrintItems(Dictionary<string, List<ResourceGroup>> resourceGroupsPerSubscription)
    {
        var toReturn = new List<DisplayPrintItem>();

        var children = new List<DisplayPrintItem>();

        foreach (var item in resourceGroupsPerSubscription)
        {
            // Switching resource groups off leaves subscription nodes with no children, which
            // hides everything beneath them, since every deeper branch is built from resource
            // groups.
            var resourceGroups = Settings.ShowResourceGroup ? ConfigureResourceGroupPrintItems(item.Value) : new List<DisplayPrintItem>();

            // When the dictionary comes from Page_Load, item.Value.First().SubscriptionId equals
            // item.Key because of the grouping; the empty-string fallback covers only an empty
            // list, which that grouping does not produce.
            children.Add(new DisplayPrintItem()
            {
                Name = SubscriptionName,
                Text = item.Key,
                IconPath = SubscriptionImage,
                Show = Settings.DefaultExpanded,
                Children = resourceGroups,
                IsToggleOpen = Settings.DefaultExpanded,
                ReportTitle = string.Format(SubscriptionReportTitle, item.Value.Count > 0 ? item.Value.First().SubscriptionId : string.Empty),
                ReportName = SubscriptionReportName,
                ReportVariable = SubscriptionReportVariable
            });
        }

        // Subscription children are built even when subscriptions are hidden, but then an empty
        // list is returned and nothing is displayed. This container's Show is fixed to true, while
        // the other nodes follow DefaultExpanded.
        if (Settings.ShowSubscription)
        {
            toReturn.Add(new DisplayPrintItem()
            {
                Name = "SubscriptionsContainer",
                Text = string.Format("{0} ({1})", SubscriptionText, resourceGroupsPerSubscription.Count),
                IconPath = SubscriptionImage,
                Show = true,
                Children = children,
                IsToggleOpen = Settings.DefaultExpanded,
                ReportName = AllSubscriptionsReportName,
                ReportTitle = AllSubscriptionsReportTitle
            });
        }

        return toReturn;
    }

    public List<DisplayPrintItem> ConfigureResourceGroupPrintItems(List<ResourceGroup> resourceGroups)
    {
        var toReturn = new List<DisplayPrintItem>();

        var children = new List<DisplayPrintItem>();

        foreach (var resourceGroup in resourceGroups)
        {
            var metaChildren = new List<DisplayPrintItem>();

            // Gives each VM a back-reference to its group before the VM nodes are built;
            // ConfigureVirtualMachinePrintItems reads First().ResourceGroup.Name for its report
            // title, so this line must stay ahead of that call.
            resourceGroup.VirtualMachines.ForEach(x => x.ResourceGroup = resourceGroup);

            // A branch is added only when it is non-empty and enabled, so an empty category gets
            // no "(0)" container; the order of these checks is the display order under a resource
            // group.
            if (resourceGroup.VirtualMachines.Count > 0 && Settings.ShowVirtualMachine)
            {
                metaChildren.AddRange(ConfigureVirtualMachinePrintItems(resourceGroup.VirtualMachines));
            }

            if (resourceGroup.Networks.Count > 0 && Settings.ShowNetwork)
            {
                metaChildren.AddRange(ConfigureNetworkPrintItems(resourceGroup.Networks));
            }

            if (resourceGroup.Disks.Count > 0 && Settings.ShowResourceGroupDisk)
            {
                // Resource-group disks use ResourceGroupDiskName, distinct from VM data disks, so
                // the two disk checkboxes toggle separately.
                metaChildren.AddRange(ConfigureSimplePrintItems(resourceGroup.Disks.Select(x => x.Name).ToList(), DiskText, ResourceGroupDiskName, DiskImage));
            }

            if (resourceGroup.NetworkSecurityGroups.Count > 0 && Settings.ShowSecurityGroup)
            {
                metaChildren.AddRange(ConfigureSecurityGroupPrintItems(resourceGroup.NetworkSecurityGroups));
            }

            children.Add(new DisplayPrintItem()
            {
                Name = ResourceGroupName,
                Text = resourceGroup.Name,
                IconPath = ResourceGroupImage,
                Show = Settings.DefaultExpanded,
                Children = metaChildren,
                IsToggleOpen = Settings.DefaultExpanded,
                IsAsset = true,
                AssetId = resourceGroup.AssetId
            });
        }

        // The report value is the first group's SubscriptionId, which relies on every group in the
        // list sharing one subscription, as the Page_Load grouping gives. With an empty list, the
        // title gets an empty name and ReportValue is null.
        toReturn.Add(new DisplayPrintItem()
        {
            Name = "ResourceGroupsContainer",
            Text = string.Format("{0} ({1})", ResourceGroupText, resourceGroups.Count),
            IconPath = ResourceGroupImage,
            Show = Settings.DefaultExpanded,
            Children = children,
            IsToggleOpen = Settings.DefaultExpanded,
            ReportName = ResourceGroupsForSubscriptionReportName,
            ReportTitle = string.Format(ResourceGroupsForSubscriptionReportTitle, resourceGroups.Count > 0 ? resourceGroups.First().SubscriptionId : string.Empty),
            ReportVariable = ResourceGroupsForSubscriptionReportVariable,
            ReportValue = resourceGroups.Count > 0 ? resourceGroups.First().SubscriptionId : null
        });

        return toReturn;
    }

    public List<DisplayPrintItem> ConfigureVirtualMachinePrintItems(List<AzureVirtualMachine> virtualMachines)
    {
        var toReturn = new List<DisplayPrintItem>();

        var children = new List<DisplayPrintItem>();

        foreach (var virtualMachine in virtualMachines)
        {
            var metaChildren = new List<DisplayPrintItem>();

            if (virtualMachine.NetworkInterfaces.Count > 0 && Settings.ShowNetworkInterface)
            {
                metaChildren.AddRange(ConfigureSimplePrintItems(virtualMachine.NetworkInterfaces.Select(x => x.Name).ToList(), NetworkInterfaceText, NetworkInterfaceName, NetworkInterfaceImage));
            }

            if (virtualMachine.DataDisks.Count > 0 && Settings.ShowVirtualMachineDisk)
            {
                // Data-disk names are read through each entry's Disk, so an entry with a null Disk
                // throws NullReferenceException here.
                metaChildren.AddRange(ConfigureSimplePrintItems(virtualMachine.DataDisks.Select(x => x.Disk.Name).ToList(), DiskText, VirtualMachineDiskName, DiskImage));
            }

            if (virtualMachine.Extensions.Count > 0 && Settings.ShowExtension)
            {
                // Extensions are the only leaves given a report; each leaf's title is filled with
                // its own name, and the report takes @ExtensionName as its parameter.
                metaChildren.AddRange(ConfigureSimplePrintItems(virtualMachine.Extensions.Select(x => x.Name).ToList(), "Extensions", "Extensions", ExtensionImage, ExtensionReportName, ExtensionReportTitle, ExtensionReportVariable));
            }

            children.Add(new DisplayPrintItem()
            {
                Name = VirtualMachineName,
                Text = virtualMachine.Name,
                IconPath = VirtualMachineImage,
                Show = Settings.DefaultExpanded,
                Children = metaChildren,
                IsToggleOpen = Settings.DefaultExpanded,
                IsAsset = true,
                AssetId = virtualMachine.AssetId
            });
        }

        // Title and value come from the first VM, which relies on all VMs in the list sharing one
        // resource group, as they do when called per group from ConfigureResourceGroupPrintItems,
        // and on its ResourceGroup back-reference being set.
        toReturn.Add(new DisplayPrintItem()
        {
            Name = "VirtualMachinesContainer",
            Text = string.Format("{0} ({1})", VirtualMachineText, virtualMachines.Count),
            IconPath = VirtualMachineImage,
            Show = Settings.DefaultExpanded,
            Children = children,
            IsToggleOpen = Settings.DefaultExpanded,
            ReportName = VirtualMachinesForResourceGroupReportName,
            ReportTitle = string.Format(VirtualMachinesForResourceGroupReportTitle, virtualMachines.Count > 0 ? virtualMachines.First().ResourceGroup.Name : string.Empty),
            ReportVariable = VirtualMachinesForResourceGroupReportVariable,
            ReportValue = virtualMachines.Count > 0 ? virtualMachines.First().ResourceGroupId.ToString() : null
        });

        return toReturn;
    }

    /// <summary>
    /// The shape is groups container, then a group, then "Security Rules (n)", then rule leaves.
    /// When rules are shown, a group with no rules still gets a "Security Rules (0)" container.
    /// </summary>
    private List<DisplayPrintItem> ConfigureSecurityGroupPrintItems(List<NetworkSecurityGroup> securityGroups)
    {
        var toReturn = new List<DisplayPrintItem>();

        var children = new List<DisplayPrintItem>();

        foreach (var securityGroup in securityGroups)
        {
            children.Add(new DisplayPrintItem()
            {
                Name = SecurityGroupName,
                Text = securityGroup.Name,
                IconPath = SecurityGroupImage,
                Show = Settings.DefaultExpanded,
                IsToggleOpen = Settings.DefaultExpanded,
                Children = Settings.ShowSecurityRule ? ConfigureSimplePrintItems(securityGroup.SecurityRules.Select(subnet => subnet.Name).ToList(), SecurityRuleText, SecurityRuleName, SecurityRuleImage) : new List<DisplayPrintItem>()
            });
        }

        toReturn.Add(new DisplayPrintItem()
        {
            Name = SecurityGroupName,
            Text = string.Format("{0} ({1})", SecurityGroupText, securityGroups.Count),
            Children = children,
            IconPath = SecurityGroupImage,
            Show = Settings.DefaultExpanded,
            IsToggleOpen = Settings.DefaultExpanded
        });

        return toReturn;
    }

    /// <summary>
    /// Same shape as security groups: a networks container, then a network, then "Subnets (n)",
    /// then subnet leaves, with a "(0)" container for a network without subnets while subnets are
    /// shown.
    /// </summary>
    private List<DisplayPrintItem> ConfigureNetworkPrintItems(List<Network> networks)
    {
        var toReturn = new List<DisplayPrintItem>();

        var children = new List<DisplayPrintItem>();

        foreach (var network in networks)
        {
            children.Add(new DisplayPrintItem()
            {
                Name = NetworkName,
                Text = network.Name,
                IconPath = NetworkImage,
                Show = Settings.DefaultExpanded,
                IsToggleOpen = Settings.DefaultExpanded,
                Children = Settings.ShowSubnet ? ConfigureSimplePrintItems(network.Subnets.Select(subnet => subnet.Name).ToList(), "Subnets", "Subnets", SubnetImage) : new List<DisplayPrintItem>()
            });
        }

        toReturn.Add(new DisplayPrintItem()
        {
            Text = string.Format("{0} ({1})", NetworkText, networks.Count),
            Children = children,
            IconPath = NetworkImage,
            Show = Settings.DefaultExpanded,
            IsToggleOpen = Settings.DefaultExpanded
        });

        return toReturn;
    }

    /// <summary>
    /// Builds a checkbox tree that mirrors the display hierarchy: subscriptions, then resource
    /// groups, then VMs, networks, disks and security groups, then their children. Each IsChecked
    /// comes from the current Settings, and each Name matches a key that SaveConfiguration reads,
    /// so posting this form stores exactly these toggles; defaultexpanded and height are not part
    /// of this tree.
    /// </summary>
    public List<ConfigurationPrintItem> ConfigureConfigurationPrintItems()
    {
        var toReturn = new List<ConfigurationPrintItem>();

        //virtual machine children
        var virtualMachineChildren = new List<ConfigurationPrintItem>
        {
            new ConfigurationPrintItem
                {
                    // "showNetworkInterfaces", formed here, is the request key SaveConfiguration
                    // checks; VM disks and extensions follow the same pattern.
                    Name = CheckboxNamePrefix + NetworkInterfaceName, Text = NetworkInterfaceText, IconPath = NetworkInterfaceImage,
                    IsChecked = Settings.ShowNetworkInterface
                },
            new ConfigurationPrintItem
                {
                    Name = CheckboxNamePrefix + VirtualMachineDiskName, Text = DiskText, IconPath = DiskImage, IsChecked = Settings.ShowVirtualMachineDisk
                },
            new ConfigurationPrintItem
                {
                    Name = CheckboxNamePrefix + ExtensionName, Text = "Extensions", IconPath = ExtensionImage, IsChecked = Settings.ShowExtension
                },
        };

        //network children
        var networkChildren = new List<ConfigurationPrintItem>
        {
            new ConfigurationPrintItem
            {
                Name = CheckboxNamePrefix + SubnetName, Text = "Subnets", IconPath = SubnetImage, IsChecked = Settings.ShowSubnet
            }
        };

        //security group children
        var securityGroupChildren = new List<ConfigurationPrintItem>()
        {
            new ConfigurationPrintItem
            {
                Name = CheckboxNamePrefix + SecurityRuleName, Text = SecurityRuleText, IconPath = SecurityRuleImage, IsChecked = Settings.ShowSecurityRule
            }
        };

        //resource group children
        var resourceGroupChildren = new List<ConfigurationPrintItem>
        {
            new ConfigurationPrintItem
            {
                // Unchecking virtual machines hides the VM branch; its child toggles keep their
                // stored values and take effect again once VMs are re-enabled.
                Name = CheckboxNamePrefix + VirtualMachineName, Text = VirtualMachineText, IconPath = VirtualMachineImage, Children = virtualMachineChildren,
                IsChecked = Settings.ShowVirtualMachine
            },
            new ConfigurationPrintItem
                {
                    Name = CheckboxNamePrefix + NetworkName, Text = NetworkText, IconPath = NetworkImage, IsChecked = Settings.ShowNetwork, Children = networkChildren
                },
            new ConfigurationPrintItem
                {
                    Name = CheckboxNamePrefix + ResourceGroupDiskName, Text = DiskText, IconPath = DiskImage, IsChecked = Settings.ShowResourceGroupDisk
                },
            new ConfigurationPrintItem
            {
                Name = CheckboxNamePrefix + SecurityGroupName, Text = SecurityGroupText, IconPath = SecurityGroupImage, IsChecked = Settings.ShowSecurityGroup, Children = securityGroupChildren
            }
        };

        //subscription children
        var subscriptionChildren = new List<ConfigurationPrintItem>
        {
            new ConfigurationPrintItem
            {
                // Resource groups form the only child of subscriptions, matching
                // ConfigureSubscriptionPrintItems, where every deeper branch hangs off resource
                // groups.
                Name = CheckboxNamePrefix + ResourceGroupName, Text = ResourceGroupText, IconPath = ResourceGroupImage, Children = resourceGroupChildren, IsChecked = Settings.ShowResourceGroup
            }
        };

        //general azure global item
        toReturn.Add(new ConfigurationPrintItem
        {
            Name = CheckboxNamePrefix + SubscriptionName, Text = SubscriptionText, IconPath = SubscriptionImage, Children = subscriptionChildren, IsChecked = Settings.ShowSubscription
        });

        return toReturn;
    }
}

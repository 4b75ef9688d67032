/*
 * Renders an Azure resource group's asset page as hand-built HTML tables, one section for each
 * non-empty collection: virtual machines, network interfaces, disks, network security groups and
 * virtual networks. Every section follows the same call order: WriteSectionStart,
 * WriteColumnsStart, header cells, then either the feature error or the data rows, then
 * WriteSectionEnd, which closes the tables the first two opened. Interfaces, security groups and
 * networks follow each parent row with a hidden nested details row, built by WriteDetailsStart and
 * WriteDetailsEnd. The cell helpers HTML-encode their values, except WriteLastCell, whose callers
 * must pass content that is already encoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS;
using LS.Models.Azure;

namespace AssetSections
{
    public class AzureResourceGroupPage : Assets_AssetSections_AzureResourceGroup
    {
        /// <summary>
        /// Passed as the feature value in the FeatureError.aspx query string when the license check
        /// fails.
        /// </summary>
        private const int AzureFeatureId = 22;

        /// <summary>
        /// Left without its closing '&gt;' so that callers can append more attributes first.
        /// WriteSectionStart appends only "&gt;", while WriteDetailsStart appends a colspan and
        /// then "&gt;".
        /// </summary>
        private const string SectionHeaderCell =
            "<td width=\"50%\" valign=\"middle\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;white-space: nowrap\"";

        /// <summary>
        /// Turns view state off, applies the page culture and calls Request.ValidateInput before
        /// any request data is read, so later reads of form, query string and cookie values are
        /// validated.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            EnableViewState = false;
            InitializeCulture();
            Request.ValidateInput();
        }

        /// <summary>
        /// Output comes only from these writes and any Server.Execute output; base.Render is never
        /// called. A section is skipped entirely when its collection is empty, so a group with no
        /// resources produces only the style block.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("\n\n<style>\n    .titleIcon {\n        margin-right: 5px;\n    }\n</style>\n\n");

            if (AzureVMs.Count > 0)
            {
                RenderVirtualMachines(writer);
            }
            if (NetworkInterfaces.Count > 0)
            {
                RenderNetworkInterfaces(writer);
            }
            if (Disks.Count > 0)
            {
                RenderDisks(writer);
            }
            if (NetworkSecurityGroups.Count > 0)
            {
                RenderNetworkSecurityGroups(writer);
            }
            if (Networks.Count > 0)
            {
                RenderNetworks(writer);
            }
        }

        private void RenderVirtualMachines(HtmlTextWriter writer)
        {
            WriteSectionStart(writer, "azureVm.png", "Azure Virtual Machines", false);
            WriteColumnsStart(writer);
            WriteBlankHeaderCell(writer);
            WriteHeaderCells(writer, "Name", "OS", "Memory", "Processor Cores", "Region", "Tags");
            writer.Write("</tr>\n");

            // The license check comes after the header row, so the column titles still show and
            // only the rows are replaced by the feature error.
            if (!License.HasAccessToFeatures())
            {
                WriteFeatureError(writer);
            }
            else
            {
                int index = 0;
                foreach (AzureVirtualMachine vm in AzureVMs)
                {
                    // Writes the row tag inline rather than through WriteRowStart, with the same
                    // striping: rows 0, 2, 4 and so on get class "ne".
                    writer.Write(index % 2 == 0 ? "<tr class=\"ne\">\n" : "<tr>\n");
                    WriteIconCell(writer, "azureVm.png");
                    // Encoded once and reused for both the popup rel attribute and the AssetID
                    // query value.
                    string assetId = Encode(vm.AssetId);
                    writer.Write("<td class=\"lef\" style=\"white-space: nowrap\"><a class=\"popup\" rel=\"" + assetId +
                                 "\" href=\"" + General.PathPrefix() + "asset.aspx?AssetID=" + assetId + "\">" +
                                 Encode(vm.Name) + "</a></td>\n");
                    WriteCell(writer, vm.OsName);
                    // Converts megabytes to gigabytes by dividing by 1024, so 2048 MB shows as "2
                    // GB"; a zero or negative value shows as "0 GB".
                    WriteCell(writer, Encode(vm.MemoryInMb > 0 ? vm.MemoryInMb / 1024 : 0) + " GB");
                    WriteCell(writer, vm.NumberOfCores);
                    WriteCell(writer, vm.Region);
                    WriteTagsCell(writer, vm.TagsCollection);
                    writer.Write("</tr>\n");
                    index++;
                }
            }

            WriteSectionEnd(writer);
        }

        /// <summary>
        /// Each interface gets a collapsible row, then a hidden details row that lists its IP
        /// configurations in a nested table.
        /// </summary>
        private void RenderNetworkInterfaces(HtmlTextWriter writer)
        {
            WriteSectionStart(writer, "azureNetworkInterface.png", "Azure Network Interfaces", true);
            WriteColumnsStart(writer);
            // There are two blank header cells because each row starts with both a toggle cell and
            // an icon cell.
            WriteBlankHeaderCell(writer);
            WriteBlankHeaderCell(writer);
            WriteHeaderCells(writer, "Name", "MAC Address", "Primary", "Accelerated Networking Enabled",
                "IP Forwarding Enabled", "Internal DNS Name Label", "Internal Domain Name Suffix", "Internal FQDN",
                "DNS Servers", "Applied DNS Servers", "Region", "Tags");
            writer.Write("</tr>\n");

            if (!License.HasAccessToFeatures())
            {
                WriteFeatureError(writer);
            }
            else
            {
                int index = 0;
                // OrderBy on a bool places false before true, so non-primary interfaces are listed
                // ahead of the primary one.
                foreach (NetworkInterface networkInterface in NetworkInterfaces.OrderBy(x => x.IsPrimaryNetworkInterface))
                {
                    // The trailing space in "collapsableRow " keeps the two classes apart; even
                    // rows get "collapsableRow ne" and odd rows get "collapsableRow ".
                    WriteRowStart(writer, "collapsableRow ", index);
                    WriteToggleCell(writer);
                    WriteIconCell(writer, "azureNetworkInterface.png");
                    WriteCell(writer, networkInterface.Name);
                    WriteCell(writer, networkInterface.MacAddress);
                    WriteCell(writer, networkInterface.IsPrimaryNetworkInterface);
                    WriteCell(writer, networkInterface.IsAcceleratedNetworkingEnabled);
                    WriteCell(writer, networkInterface.IsIpForwardingEnabled);
                    WriteCell(writer, networkInterface.InternalDnsNameLabel);
                    WriteCell(writer, networkInterface.InternalDomainNameSuffix);
                    WriteCell(writer, networkInterface.InternalFqdn);
                    WriteCell(writer, networkInterface.DnsServers);
                    WriteCell(writer, networkInterface.AppliedDnsServers);
                    WriteCell(writer, networkInterface.Region);
                    WriteTagsCell(writer, networkInterface.TagsCollection);
                    writer.Write("</tr>\n");

                    WriteDetailsStart(writer, "azureIpConfiguration.png", "IP Configurations");
                    // Only one blank cell is needed here, since detail rows have an icon cell but
                    // no toggle.
                    WriteBlankHeaderCell(writer);
                    WriteHeaderCells(writer, "Name", "Primary", "Private Ip Address", "Private Ip Address Version",
                        "Private Ip Allocation Method", "Public Ip Address", "Public Ip Address Version",
                        "Public Ip Allocation Method", "FQDN", "Reverse FQDN", "Leaf Domain Label",
                        "Idle Timeout In Minutes", "Has Assigned Load Balancer");
                    writer.Write("</tr>\n");

                    // The nested striping restarts at 0 for each interface.
                    int configurationIndex = 0;
                    // OrderByDescending on IsPrimary lists the primary configuration first.
                    foreach (NetworkInterfaceIpConfiguration configuration in networkInterface.IpConfigurations.OrderByDescending(x => x.IsPrimary))
                    {
                        WriteRowStart(writer, string.Empty, configurationIndex);
                        WriteIconCell(writer, "azureIpConfiguration.png");
                        WriteCell(writer, configuration.Name);
                        WriteCell(writer, configuration.IsPrimary);
                        WriteCell(writer, configuration.PrivateIpAddress);
                        WriteCell(writer, configuration.PrivateIpAddressVersion);
                        WriteCell(writer, configuration.PrivateIpAllocationMethod);
                        WriteCell(writer, configuration.PublicIpAddress);
                        WriteCell(writer, configuration.PublicIpAddressVersion);
                        WriteCell(writer, configuration.PublicIpAllocationMethod);
                        WriteCell(writer, configuration.Fqdn);
                        WriteCell(writer, configuration.ReverseFqdn);
                        WriteCell(writer, configuration.LeafDomainLabel);
                        WriteCell(writer, configuration.IdleTimeoutInMinutes);
                        // The last column goes through WriteLastCell so that it takes the
                        // remaining width. It is encoded here because WriteLastCell does not
                        // encode.
                        WriteLastCell(writer, Encode(configuration.HasAssignedLoadBalancer));
                        writer.Write("</tr>\n");
                        configurationIndex++;
                    }

                    WriteDetailsEnd(writer);
                    index++;
                }
            }

            WriteSectionEnd(writer);
        }

        private void RenderDisks(HtmlTextWriter writer)
        {
            WriteSectionStart(writer, "azureDisk.png", "Azure Disks", false);
            // Computed once so the header and every row agree on the column count. If any disk has
            // a creation source type, every row gets that cell, left empty for disks without one.
            bool showCreationSource = Disks.Any(x => !string.IsNullOrEmpty(x.CreationSourceType));

            WriteColumnsStart(writer);
            WriteBlankHeaderCell(writer);
            List<string> columns = new List<string> { "Name", "OS Type", "Size", "Time Created", "Creation Method", "Storage Account Type" };
            if (showCreationSource)
            {
                columns.Add("Creation Source Type");
            }
            columns.Add("Region");
            columns.Add("Tags");
            WriteHeaderCells(writer, columns.ToArray());
            writer.Write("</tr>\n");

            if (!License.HasAccessToFeatures())
            {
                WriteFeatureError(writer);
            }
            else
            {
                int index = 0;
                foreach (Disk disk in Disks)
                {
                    WriteRowStart(writer, string.Empty, index);
                    WriteIconCell(writer, "azureDisk.png");
                    WriteCell(writer, disk.Name);
                    WriteCell(writer, disk.OsType);
                    WriteCell(writer, Encode(disk.DiskSizeGb) + " GB");
                    WriteCell(writer, disk.TimeCreated);
                    WriteCell(writer, disk.CreationMethod);
                    WriteCell(writer, disk.StorageAccountType);
                    if (showCreationSource)
                    {
                        WriteCell(writer, disk.CreationSourceType);
                    }
                    WriteCell(writer, disk.Region);
                    WriteTagsCell(writer, disk.TagsCollection);
                    writer.Write("</tr>\n");
                    index++;
                }
            }

            WriteSectionEnd(writer);
        }

        private void RenderNetworkSecurityGroups(HtmlTextWriter writer)
        {
            WriteSectionStart(writer, "networkSecurityGroup.png", "Azure Network Security Groups", true);
            WriteColumnsStart(writer);
            WriteBlankHeaderCell(writer);
            // This 16-pixel blank cell sits above the toggle column, and the blank cell before it
            // sits above the icon column.
            writer.Write("<td valign=\"middle\" class=\"tblcell\" width=\"16\">&nbsp;</td>\n");
            WriteHeaderCells(writer, "Name", "Region", "Tags");
            writer.Write("</tr>\n");

            if (!License.HasAccessToFeatures())
            {
                WriteFeatureError(writer);
            }
            else
            {
                int index = 0;
                foreach (NetworkSecurityGroup group in NetworkSecurityGroups)
                {
                    WriteRowStart(writer, "collapsableRow ", index);
                    WriteToggleCell(writer);
                    WriteIconCell(writer, "networkSecurityGroup.png");
                    WriteCell(writer, group.Name);
                    WriteCell(writer, group.Region);
                    WriteTagsCell(writer, group.TagsCollection);
                    writer.Write("</tr>\n");

                    WriteDetailsStart(writer, "azureSecurityRule.png", "Security Rules");
                    WriteBlankHeaderCell(writer);
                    WriteHeaderCells(writer, "Priority", "Name", "Description", "Direction", "RuleType", "Access",
                        "Protocol", "Destination Port Range", "Source Port Range", "Destination Address Prefix",
                        "Source Address Prefix");
                    writer.Write("</tr>\n");

                    int ruleIndex = 0;
                    // Rules are grouped by Direction and then sorted by Priority within each
                    // direction.
                    foreach (SecurityRule rule in group.SecurityRules.OrderBy(x => x.Direction).ThenBy(x => x.Priority))
                    {
                        WriteRowStart(writer, string.Empty, ruleIndex);
                        WriteIconCell(writer, "azureSecurityRule.png");
                        WriteCell(writer, rule.Priority);
                        WriteCell(writer, rule.Name);
                        WriteCell(writer, rule.Description);
                        WriteCell(writer, rule.Direction);
                        WriteCell(writer, rule.RuleType);
                        WriteCell(writer, rule.Access);
                        WriteCell(writer, rule.Protocol);
                        WriteCell(writer, rule.DestinationPortRange);
                        WriteCell(writer, rule.SourcePortRange);
                        WriteCell(writer, rule.DestinationAddressPrefix);
                        WriteLastCell(writer, Encode(rule.SourceAddressPrefix));
                        writer.Write("</tr>\n");
                        ruleIndex++;
                    }

                    WriteDetailsEnd(writer);
                    index++;
                }
            }

            WriteSectionEnd(writer);
        }

        private void RenderNetworks(HtmlTextWriter writer)
        {
            WriteSectionStart(writer, "azureVirtualNetwork.png", "Azure Virtual Networks", true);
            WriteColumnsStart(writer);
            WriteBlankHeaderCell(writer);
            WriteBlankHeaderCell(writer);
            WriteHeaderCells(writer, "Name", "DDOS Protection Enabled", "VM Protection Enabled", "Region", "Tags");
            writer.Write("</tr>\n");

            if (!License.HasAccessToFeatures())
            {
                WriteFeatureError(writer);
            }
            else
            {
                int index = 0;
                foreach (Network network in Networks)
                {
                    WriteRowStart(writer, "collapsableRow ", index);
                    WriteToggleCell(writer);
                    WriteIconCell(writer, "azureVirtualNetwork.png");
                    WriteCell(writer, network.Name);
                    WriteCell(writer, network.IsDdosProtectionEnabled);
                    WriteCell(writer, network.IsVmProtectionEnabled);
                    WriteCell(writer, network.Region);
                    WriteTagsCell(writer, network.TagsCollection);
                    writer.Write("</tr>\n");

                    // The subnets are written in their collection order, with no sorting.
                    WriteDetailsStart(writer, "azureSubnet.png", "Subnets");
                    WriteBlankHeaderCell(writer);
                    WriteHeaderCells(writer, "Name", "Address Prefix", "Region");
                    writer.Write("</tr>\n");

                    int subnetIndex = 0;
                    foreach (Subnet subnet in network.Subnets)
                    {
                        WriteRowStart(writer, string.Empty, subnetIndex);
                        WriteIconCell(writer, "azureSubnet.png");
                        WriteCell(writer, subnet.Name);
                        WriteCell(writer, subnet.AddressPrefix);
                        WriteLastCell(writer, Encode(subnet.Region));
                        writer.Write("</tr>\n");
                        subnetIndex++;
                    }

                    WriteDetailsEnd(writer);
                    index++;
                }
            }

            WriteSectionEnd(writer);
        }

        /// <summary>
        /// Opens the outer section table and writes its title row. The outer table and row are left
        /// open for WriteColumnsStart and are closed by WriteSectionEnd.
        /// </summary>
        private void WriteSectionStart(HtmlTextWriter writer, string icon, string title, bool withShowAll)
        {
            writer.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n<tr>\n");
            writer.Write(SectionHeaderCell + ">\n");
            writer.Write("<img src=\"" + General.PathPrefix() + "images/" + icon +
                         "\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" class=\"titleIcon\"/>\n");
            writer.Write("<strong>" + title + "</strong>\n");
            // The "Show all" link is written only when withShowAll is set and the license check
            // passes. Without access no rows exist, so there would be nothing to expand.
            if (withShowAll && License.HasAccessToFeatures())
            {
                writer.Write("<a data-expanded=\"0\" class=\"toggleAllBtn showdetails\" style=\"margin-left: 3px;\">\n");
                writer.Write("<img src=\"" + General.PathPrefix() + "images/expand.gif\" alt=\"\" width=\"9\" height=\"9\"/>&nbsp;\n");
                writer.Write("<span>Show all</span>\n</a>\n");
            }
            writer.Write("</td>\n</tr>\n");
        }

        /// <summary>
        /// Opens the inner table inside a new outer row and starts the header row with class "sml".
        /// Callers write the header cells and then close that row themselves.
        /// </summary>
        private static void WriteColumnsStart(HtmlTextWriter writer)
        {
            writer.Write("<tr>\n<td valign=\"top\">\n<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n<tr class=\"sml\">\n");
        }

        /// <summary>
        /// Closes the inner table, the outer cell and row, and the outer table opened by
        /// WriteSectionStart, in that order.
        /// </summary>
        private static void WriteSectionEnd(HtmlTextWriter writer)
        {
            writer.Write("\n</table>\n</td>\n</tr>\n</table>\n<br/>\n");
        }

        /// <summary>
        /// Closes the inner table that was opened for the rows and puts the executed
        /// FeatureError.aspx output in a separate table. It then opens a fresh table so that the
        /// "&lt;/table&gt;" in WriteSectionEnd still has a table to close.
        /// </summary>
        private void WriteFeatureError(HtmlTextWriter writer)
        {
            writer.Write("\n</table>\n<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n<tr>\n<td>\n");
            // Server.Execute runs the other page in the current request and writes its output to
            // the current response.
            Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + AzureFeatureId);
            writer.Write("\n</td>\n</tr>\n</table>\n<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n");
        }

        /// <summary>
        /// Starts a row hidden with display:none that skips the first column and uses colspan 100
        /// to span every column of the parent table. A nested table with its own title row goes
        /// inside it. The final "sml" row is left open for the caller's header cells.
        /// </summary>
        private void WriteDetailsStart(HtmlTextWriter writer, string icon, string title)
        {
            writer.Write("<tr style=\"display: none;\">\n<td></td>\n<td colspan=\"100\" style=\"padding: 0\">\n");
            writer.Write("<table width=\"100%\" style=\"border-spacing: 0\">\n<tr>\n");
            writer.Write(SectionHeaderCell + " colspan=\"100\">\n");
            writer.Write("<img src=\"" + General.PathPrefix() + "images/" + icon +
                         "\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" class=\"titleIcon\"/>\n");
            writer.Write("<strong>" + title + "</strong>\n</td>\n</tr>\n<tr class=\"sml\">\n");
        }

        /// <summary>
        /// Closes the nested table, cell and hidden row opened by WriteDetailsStart.
        /// </summary>
        private static void WriteDetailsEnd(HtmlTextWriter writer)
        {
            writer.Write("\n</table>\n</td>\n</tr>\n");
        }

        private static void WriteBlankHeaderCell(HtmlTextWriter writer)
        {
            writer.Write("<td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n");
        }

        /// <summary>
        /// Only the last title gets width 100% so it takes the leftover space. For example, with
        /// three titles only index 2 gets the width, and all the others size to their content. The
        /// titles are written without encoding.
        /// </summary>
        private static void WriteHeaderCells(HtmlTextWriter writer, params string[] titles)
        {
            for (int index = 0; index < titles.Length; index++)
            {
                string width = index == titles.Length - 1 ? " width=\"100%\"" : string.Empty;
                writer.Write("<td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\"" + width + ">" + titles[index] + "</td>\n");
            }
        }

        /// <summary>
        /// Appends "ne" to cssClass for even indexes. With an empty cssClass, odd rows get an empty
        /// class attribute.
        /// </summary>
        private static void WriteRowStart(HtmlTextWriter writer, string cssClass, int index)
        {
            writer.Write("<tr class=\"" + cssClass + (index % 2 == 0 ? "ne" : string.Empty) + "\">\n");
        }

        private static void WriteIconCell(HtmlTextWriter writer, string icon)
        {
            writer.Write("<td class=\"lef\"><img src=\"" + General.PathPrefix() + "images/" + icon +
                         "\" alt=\"\" width=\"16\" height=\"16\" /></td>\n");
        }

        /// <summary>
        /// The image carries class "toggleBtn" and data-expanded="0" as its starting state.
        /// </summary>
        private static void WriteToggleCell(HtmlTextWriter writer)
        {
            writer.Write("<td class=\"lef\"><img src=\"" + General.PathPrefix() +
                         "images/expand.gif\" alt=\"\" width=\"9\" height=\"9\" class=\"toggleBtn\" data-expanded=\"0\"/></td>\n");
        }

        /// <summary>
        /// Accepts any object and HTML-encodes it, so bools, numbers and strings can all be passed
        /// directly.
        /// </summary>
        private static void WriteCell(HtmlTextWriter writer, object value)
        {
            writer.Write("<td class=\"lef\" style=\"white-space: nowrap\">" + Encode(value) + "</td>\n");
        }

        /// <summary>
        /// Writes content as given, and callers must encode it first. Every row ends with this cell
        /// so that its width matches the last header's width of 100%.
        /// </summary>
        private static void WriteLastCell(HtmlTextWriter writer, string encodedContent)
        {
            writer.Write("<td class=\"lef\" style=\"white-space: nowrap\" width=\"100%\">" + encodedContent + "</td>\n");
        }

        /// <summary>
        /// Joins each pair as "key: value", separated by Environment.NewLine, and encodes the
        /// result. For example, {env: prod} and {team: ops} become "env: prod" and "team: ops" on
        /// separate lines. An empty collection gives an empty cell.
        /// </summary>
        private static void WriteTagsCell(HtmlTextWriter writer, IEnumerable<KeyValuePair<string, string>> tags)
        {
            string text = string.Join(Environment.NewLine, tags.Select(tagPair => tagPair.Key + ": " + tagPair.Value));
            WriteLastCell(writer, Encode(text));
        }

        /// <summary>
        /// Wraps HttpUtility.HtmlEncode(object), which converts the value to a string and escapes
        /// characters such as &lt;, &gt; and &amp;.
        /// </summary>
        private static string Encode(object value)
        {
            return HttpUtility.HtmlEncode(value);
        }
    }
}

/*
 * Builds the AWS overview widget's data. The display flags and the height come from
 * TreeWidget.Settings. Containers, instances and subnets are then each read with one query, and
 * every instance gets its elastic GPUs, network interfaces, volumes and security groups with one
 * more query apiece. Instances are attached to subnets, and subnets to containers, by matching ids
 * in memory, so an instance or subnet whose parent id matches nothing appears under no parent. The
 * region list is derived from the containers last, so AwsContainers must be loaded before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using LS.DAL;
using LS.Models.AWS;

namespace LS.Widgets
{
    /// <summary>
    /// The AWS overview widget: the scanned VPCs (tblAWSContainer) by region, each with its subnets by availability zone,
    /// their instances and the instances' security groups, volumes, elastic GPUs and network interfaces. Its settings:
    /// which levels to show (showavailabilityzones, showsubnets, showinstances, showsecuritygroups, showvolumes,
    /// showelasticgpus, shownetworkinterfaces), the trees expanded at first (defaultexpanded) and the height (awsheight:
    /// pixels or auto).
    /// </summary>
    public static class AwsOverview
    {
        /// <summary>
        /// The setting names passed to TreeWidget.Settings; Load reads each of them back through
        /// the lookup that call returns.
        /// </summary>
        private static readonly string[] Levels = { "showavailabilityzones", "showsubnets", "showinstances", "showsecuritygroups", "showvolumes", "showelasticgpus", "shownetworkinterfaces", "defaultexpanded" };

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref List<AwsContainer> AwsContainers, ref List<AwsRegion> AwsRegions,
            ref bool ShowAvailabilityZones, ref bool ShowSubnets, ref bool ShowInstances, ref bool ShowSecurityGroups, ref bool ShowVolumes,
            ref bool ShowElasticGpus, ref bool ShowNetworkInterfaces, ref bool DefaultExpanded, ref string Height)
        {
            var page = (BaseControl)sender;
            WidgetForm.Action = page.FormAction;
            // shown answers, for one of the names in Levels, whether that part of the tree is
            // switched on; Height is filled from the awsheight setting by the same call.
            Func<string, bool> shown = TreeWidget.Settings(page, Levels, "awsheight", out Height);
            ShowAvailabilityZones = shown("showavailabilityzones");
            ShowSubnets = shown("showsubnets");
            ShowInstances = shown("showinstances");
            ShowSecurityGroups = shown("showsecuritygroups");
            ShowVolumes = shown("showvolumes");
            ShowElasticGpus = shown("showelasticgpus");
            ShowNetworkInterfaces = shown("shownetworkinterfaces");
            DefaultExpanded = shown("defaultexpanded");

            AwsContainers = RowMapper.MapAll<AwsContainer>(DB.ExecuteDataset(@"SELECT tblAWSContainer.*, tblAWSContainer.Region AS RegionCode, tblAssets.AssetName
                FROM tblAWSContainer INNER JOIN tblAssets ON tblAssets.AssetID = tblAWSContainer.AssetId ORDER BY tblAssets.AssetName"));
            List<AwsInstance> instances = RowMapper.MapAll<AwsInstance>(DB.ExecuteDataset(@"SELECT tblAWSInstance.*, tblAssets.AssetName
                FROM tblAWSInstance INNER JOIN tblAssets ON tblAssets.AssetID = tblAWSInstance.AssetId ORDER BY tblAssets.AssetName"));
            List<AwsSubnet> subnets = RowMapper.MapAll<AwsSubnet>(DB.ExecuteDataset("SELECT * FROM tblAWSSubnet ORDER BY SubnetId"));
            // Four queries run for every instance, so the number of round trips grows with the
            // number of instances.
            foreach (AwsInstance instance in instances)
            {
                instance.AwsElasticGpus = RowMapper.MapAll<AwsElasticGpu>(Details("tblAWSElasticGpu", instance.AwsInstanceId));
                instance.AwsNetworkInterfaces = RowMapper.MapAll<AwsNetworkInterface>(Details("tblAWSNetworkInterface", instance.AwsInstanceId));
                instance.AwsVolumes = RowMapper.MapAll<AwsVolume>(Details("tblAWSVolume", instance.AwsInstanceId));
                // Each security group row becomes its own AwsInstanceSecurityGroup holding just
                // that one group, in GroupId order.
                instance.AwsInstanceSecurityGroups = RowMapper.MapAll<AwsSecurityGroup>(DB.ExecuteDataset(@"SELECT tblAWSSecurityGroup.AWSSecurityGroupId, tblAWSSecurityGroup.GroupId
                    FROM tblAWSInstanceSecurityGroup INNER JOIN tblAWSSecurityGroup ON tblAWSSecurityGroup.AWSSecurityGroupId = tblAWSInstanceSecurityGroup.AWSSecurityGroupId
                    WHERE tblAWSInstanceSecurityGroup.AWSInstanceId = @id ORDER BY tblAWSSecurityGroup.GroupId", DB.NewDBParameter("@id", instance.AwsInstanceId)))
                    .Select(group => new AwsInstanceSecurityGroup { AwsSecurityGroups = { group } }).ToList();
            }
            // Instances keep the AssetName order of their query inside each subnet, because Where
            // preserves the source order.
            foreach (AwsSubnet subnet in subnets)
                subnet.AwsInstances = instances.Where(instance => instance.AwsSubnetId == subnet.AwsSubnetId).ToList();
            foreach (AwsContainer container in AwsContainers)
                container.AwsSubnets = subnets.Where(subnet => subnet.AwsContainerId == container.AwsContainerId).ToList();
            // There is one region per distinct RegionCode, with a null code folded into "" so that
            // all containers without a region share one entry. Code, Region and Name are all the
            // code itself. For example, containers in eu-west-1, us-east-1 and eu-west-1 give two
            // regions, ordered eu-west-1 then us-east-1.
            AwsRegions = AwsContainers.Select(container => container.RegionCode ?? "").Distinct().OrderBy(code => code)
                .Select(code => new AwsRegion { Code = code, Region = code, Name = code, Icon = "aws.png" }).ToList();
        }

        private static DataTable Details(string table, int instanceId)
        {
            return DB.ExecuteDataset("SELECT * FROM " + table + " WHERE AWSInstanceId = @id", DB.NewDBParameter("@id", instanceId));
        }
    }
}

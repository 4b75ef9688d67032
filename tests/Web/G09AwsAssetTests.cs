/*
 * Checks the AWS pages of an instance asset and a VPC asset against rows the constructor writes
 * straight into the database. xUnit creates a new instance of the class for each fact, so every
 * test gets fresh rows from the constructor, and Dispose deletes them afterwards. Insert returns
 * each new key so that later rows can point at earlier ones, which fixes the order of the inserts.
 * Each fact fetches pages through Page, which fails on any status but 200, and then looks for
 * headings, links and stored values in the HTML. The instance's own details are shown, while its
 * tags, security groups and network, and the VPC's lists, show the licence notice and none of the
 * stored values.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>An AWS instance's and VPC's pages (G09): Asset/Aws/AwsConfig.aspx inside ~/Asset/Aws/Aws.master with its sections, and the VPC's summary.</summary>
    [Collection("Web")]
    public class G09AwsAssetTests : IDisposable
    {
        /// <summary>
        /// Shared site handed in through the "Web" collection; its Database receives every insert
        /// and delete below.
        /// </summary>
        private readonly WebConsole site;
        /// <summary>
        /// Keys of the rows the constructor inserts, kept so that Dispose removes exactly those
        /// rows and no others.
        /// </summary>
        private readonly int vpcAsset, instanceAsset, container, subnet, instance, group, ami;

        public G09AwsAssetTests(WebConsole site)
        {
            this.site = site;
            // Both assets come first because the container, the instance and the MAC row refer to
            // their AssetIDs.
            vpcAsset = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('VPC-G09C', 'VPC-G09C', -1)");
            instanceAsset = Insert("AssetID", "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('EC2-G09C', 'EC2-G09C', -1, '10.9.3.1')");
            container = Insert("AWSContainerId", "INSERT INTO tblAWSContainer (AssetId, VpcId) VALUES (@p0, 'vpc-g09c')", vpcAsset);
            subnet = Insert("AWSSubnetId", "INSERT INTO tblAWSSubnet (SubnetId, AWSContainerId, AvailabilityZone) VALUES ('subnet-g09c', @p0, 'eu-west-1a')", container);
            ami = Insert("AWSAmiId", "INSERT INTO tblAWSAmi (ImageId) VALUES ('ami-g09c')");
            // The instance row needs the keys of four earlier rows, so it can only be written
            // after the asset, container, AMI and subnet exist.
            instance = Insert("AWSInstanceId", "INSERT INTO tblAWSInstance (AssetId, AWSContainerId, InstanceId, InstanceType, AWSAmiId, AWSSubnetId) VALUES (@p0, @p1, 'i-g09c', 't3.g09c', @p2, @p3)",
                instanceAsset, container, ami, subnet);
            group = Insert("AWSSecurityGroupId", "INSERT INTO tblAWSSecurityGroup (GroupId, Name, AWSContainerId) VALUES ('sg-g09c', 'web-g09c', @p0)", container);
            // The remaining rows keep no key of their own: Dispose finds them through the
            // instance, group or asset key they hold.
            Sql.Execute(site.Database, "INSERT INTO tblAWSInstanceSecurityGroup (AWSInstanceId, AWSSecurityGroupId) VALUES (@p0, @p1)", instance, group);
            Sql.Execute(site.Database, "INSERT INTO tblAWSSecurityGroupPermission (AWSSecurityGroupId, IpProtocol, FromPort, ToPort) VALUES (@p0, 'tcp', 443, 443)", group);
            Sql.Execute(site.Database, "INSERT INTO tblAWSTag (AWSInstanceId, Name, Value) VALUES (@p0, 'env', 'tag-g09c')", instance);
            Sql.Execute(site.Database, "INSERT INTO tblassetMacAddress (AssetID, Mac) VALUES (@p0, '0A:09:0C:00:00:01')", instanceAsset);
        }

        /// <summary>
        /// Runs the insert, then reads back the new row's key as the largest value of key in the
        /// same table, so it assumes the row just written holds that largest key.
        /// </summary>
        private int Insert(string key, string sql, params object[] values)
        {
            Sql.Execute(site.Database, sql, values);
            // Takes the table name from the SQL itself: for "INSERT INTO tblAWSSubnet (...)" the
            // group is tblAWSSubnet, giving SELECT MAX(AWSSubnetId) FROM tblAWSSubnet.
            string table = System.Text.RegularExpressions.Regex.Match(sql, @"INSERT INTO (\w+)").Groups[1].Value;
            return Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(" + key + ") FROM " + table));
        }

        /// <summary>
        /// Fetches url with the client from G12Client.Admin, fails the test unless the status is
        /// 200, and returns the body; the client is disposed after each call.
        /// </summary>
        private string Page(string url)
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                HttpResponseMessage response = client.GetAsync(url).Result;
                Assert.Equal(200, (int)response.StatusCode);
                return response.Content.ReadAsStringAsync().Result;
            }
        }

        [Fact]
        public void An_instances_details_show_its_stored_rows_inside_the_aws_master()
        {
            // The expected menu link writes its ampersand as &amp;, as it stands in the HTML
            // markup.
            string page = Page("Asset/Aws/awsconfig.aspx?maindet=awsinstance&subdet=awsAMI&long=1&showAws=1&AssetID=" + instanceAsset);
            Assert.Contains("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsSecurityGroups", page);
            Assert.Contains("<strong>AMI</strong>", page);
            Assert.Contains("ami-g09c", page);
            // The AMI section must give the stored image id under its heading, not the label "AWS
            // Ami Id".
            Assert.DoesNotContain("AWS Ami Id", page);
            // The instance information section is asked for without maindet, and the instance type
            // from the stored row must still appear.
            page = Page("Asset/Aws/AwsConfig.aspx?subdet=awsInstanceInformation&long=1&showAws=1&AssetID=" + instanceAsset);
            Assert.Contains("<strong>Instance</strong>", page);
            Assert.Contains("t3.g09c", page);
            Assert.Contains("EC2-G09C", Page("Assets/AssetSections/AwsEc2Instance.aspx?AssetID=" + instanceAsset));
        }

        [Fact]
        public void An_instances_tags_security_groups_and_network_stand_behind_the_licence()
        {
            foreach (string section in new[] { "Tags", "Security Groups", "Network" })
            {
                // Builds each subdet by dropping spaces, so "Security Groups" becomes
                // subdet=awsSecurityGroups, and likewise awsTags and awsNetwork.
                string page = Page("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&showAws=1&subdet=aws" + section.Replace(" ", "") + "&AssetID=" + instanceAsset);
                Assert.Contains("<strong>" + section + "</strong>", page);
                Assert.Contains("because of your license type", page);
                // Each section must hide all three stored values (tag, group id, MAC address), not
                // only its own, since the notice stands in place of the rows.
                Assert.DoesNotContain("tag-g09c", page);
                Assert.DoesNotContain("sg-g09c", page);
                Assert.DoesNotContain("0A:09:0C:00:00:01", page);
            }
        }

        [Fact]
        public void A_vpcs_summary_shows_its_subnets_security_groups_and_instances_behind_the_licence()
        {
            string page = Page("Asset/Aws/SummarySections/AwsEc2VPC.aspx?AssetId=" + vpcAsset);
            Assert.Contains("<strong>Subnets</strong>", page);
            Assert.Contains("<strong>Security Groups</strong>", page);
            Assert.Contains("<strong>Instances</strong>", page);
            // Exactly three notices are expected, one for each of the three sections the summary
            // lists.
            Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(page, "because of your license type").Count);
            Assert.DoesNotContain("subnet-g09c", page);
            Assert.DoesNotContain("EC2-G09C", page);
        }

        /// <summary>
        /// Deletes referring rows before the rows they point at: links, permissions, tags and MACs
        /// first, then the group and instance, then AMI and subnet, the container, and last the two
        /// assets.
        /// </summary>
        public void Dispose()
        {
            Sql.Execute(site.Database, "DELETE FROM tblassetMacAddress WHERE AssetID = @p0", instanceAsset);
            Sql.Execute(site.Database, "DELETE FROM tblAWSTag WHERE AWSInstanceId = @p0", instance);
            Sql.Execute(site.Database, "DELETE FROM tblAWSSecurityGroupPermission WHERE AWSSecurityGroupId = @p0", group);
            Sql.Execute(site.Database, "DELETE FROM tblAWSInstanceSecurityGroup WHERE AWSInstanceId = @p0", instance);
            Sql.Execute(site.Database, "DELETE FROM tblAWSSecurityGroup WHERE AWSSecurityGroupId = @p0", group);
            Sql.Execute(site.Database, "DELETE FROM tblAWSInstance WHERE AWSInstanceId = @p0", instance);
            Sql.Execute(site.Database, "DELETE FROM tblAWSAmi WHERE AWSAmiId = @p0", ami);
            Sql.Execute(site.Database, "DELETE FROM tblAWSSubnet WHERE AWSSubnetId = @p0", subnet);
            Sql.Execute(site.Database, "DELETE FROM tblAWSContainer WHERE AWSContainerId = @p0", container);
            Sql.Execute(site.Database, "DELETE FROM tblAssets WHERE AssetID IN (@p0, @p1)", vpcAsset, instanceAsset);
        }
    }
}

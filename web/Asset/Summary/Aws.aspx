<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Aws.aspx.cs" Inherits="Asset_Summary_Aws" %>
<% if(DsAwsContainer != null || DsAwsInstance!= null) { %>
    <table width="100%" border="0" cellpadding="3" cellspacing="1" style="border-collapse: collapse">
        <%=AssetPageActions.MakeSummaryHeaderRow("AWS", false, 2 ,"", "", "", "") %>
        <% if (DsAwsContainer != null) { 
            var container = DsAwsContainer;  %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "EC2 ID", Data = container.VpcId, Icon = "aws_vpc16.png"}) %>
            <% 
                if (!string.IsNullOrEmpty(container.State))
                {
                    var ec2icon = "";
                    if (Strings.LCase(container.State).Equals("available"))
                    {
                        ec2icon = "s1_16.png";
                    }
                    else if (Strings.LCase(container.State).Equals("pending"))
                    {
                        ec2icon = "s2_16.png";
                    }
                    else
                    {
                        ec2icon = "s0_16.png";
                    } %>
                    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow {Title = "VPC state", Data = container.State, Icon = ec2icon}) %>
            <%}%>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Default VPC", Data = DsAwsContainer.IsDefault ? "yes" : "no", Icon="aws_vpc16.png"}) %>
        <% } %>

        <% if(DsAwsInstance != null) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Instance ID", Data = DsAwsInstance.InstanceId.ToString(), Icon = "aws_instance16.png" }) %>
            <% 
                var instanceStateIcon = "";
                if (Strings.LCase(DsAwsInstance.State).Equals("running"))
                {
                    instanceStateIcon = "s1_16.png";
                }
                else if (Strings.LCase(DsAwsInstance.State).Equals("shutting-down") ||
                    Strings.LCase(DsAwsInstance.State).Equals("terminated") ||
                    Strings.LCase(DsAwsInstance.State).Equals("stopping") ||
                    Strings.LCase(DsAwsInstance.State).Equals("stopped"))
                {
                    instanceStateIcon = "s2_16.png";
                }
                else
                {
                    instanceStateIcon = "s0_16.png";
                }
            %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Instance state", Data = DsAwsInstance.State.ToString(), Icon = instanceStateIcon}) %>

            <% var instace = DsAwsInstance; %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Instance type", Data = instace.InstanceType, Icon = "modeloverview.png" }) %>
            <%
                if (instace.AwsAmi != null)
                { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow {Title = "AMI image ID", Data = (instace.AwsAmi == null) ? string.Empty : instace.AwsAmi.ImageId,
                    Url = (instace.AwsAmi == null) ? string.Empty : General.PathPrefix() +"Report/report.aspx?det=Web50getassetsbyamiid&title=All%20assets%20with%20AMI%20Image%20ID%20"+HttpUtility.HtmlEncode(instace.AwsAmi.ImageId)+"&@AWSAmiId=" + HttpUtility.HtmlEncode(instace.AwsAmiId), 
                    Icon = "aws_ami16.png" }) %>
            <% }
                var platform = Strings.LCase(instace.Platform);
                var platformIcon = "";
                if (platform.Equals("windows"))
                {
                    platformIcon = "os.png";
                }
                else if (platform.Equals("linux"))
                {
                    platformIcon = "linux16.png";
                }
                else
                {
                    platformIcon = "aws16.png";
                } %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Platform", Data = instace.Platform, Icon = platformIcon }) %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Architecture", Data=instace.Architecture, Icon = "homepage.gif" }) %>
            <% if(!string.IsNullOrEmpty(instace.Kernel)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Kernel ID", Data = instace.Kernel, Icon = "kernel16.png" }) %>
            <% } %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Core count", Data = instace.CoreCount.ToString(), Icon = "core16.png" }) %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Threads per core", Data = instace.ThreadsPerCore.ToString(), Icon = "core16.png" }) %>
            <% if (instace.AwsElasticGpus.Count() > 0) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Elastic GPU", Data = instace.AwsElasticGpus[0].ElasticGpuId, Icon = "elastic16.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Elastic GPU type", Data = instace.AwsElasticGpus[0].Type, Icon = "elastic16.png" }) %>
                <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Elastic GPU state", Data = instace.AwsElasticGpus[0].State, Icon = "elastic16.png" }) %>
            <% } %>
            <% if (instace.AwsProductCodes.Count() > 0) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Product code", Data = instace.AwsProductCodes[0].ProductCodeId, Icon = "aws16.png" }) %>
                <% if (!string.IsNullOrEmpty(instace.AwsProductCodes[0].ProductCodeType)) { %>
                    <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Product type", Data = instace.AwsProductCodes[0].ProductCodeType, Icon = "aws16.png" }) %>
                <% } %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.CpuCredits)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="CPU credits", Data = instace.CpuCredits, Icon= "aws16.png" }) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.Environment)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Environment", Data = instace.Environment, Icon = "environment.png" }) %>
            <% } %>
            <% if (!string.IsNullOrEmpty(instace.Hypervisor)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Hypervisor", Data = instace.Hypervisor, Icon = "monitor16.png" }) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.InstanceProfileArn)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Instance profile ARN", Data = instace.InstanceProfileArn, Icon = "aws_instance16.png" }) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.InstanceProfileId)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Instance profile ID", Data = instace.InstanceProfileId, Icon = "aws_instance16.png" }) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.KeyPairName)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Key pair name", Data = instace.KeyPairName, Icon = "aws_instance16.png" }) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.PublicDnsName)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Public DNS name", Data = instace.PublicDnsName, Icon = "DNS1_16.png" }) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.PublicIpAddress)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Public IP address", Data = instace.PublicIpAddress, Icon = "bullet.gif"}) %>
            <% } %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Root device name", Data=instace.RootDeviceName, Icon = "devices.png"}) %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Root device type", Data = instace.RootDeviceType, Icon = "devices.png"}) %>
            <% if(!string.IsNullOrEmpty(instace.VirtualizationType)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Virtualization type", Data = instace.VirtualizationType, Icon = "virtual.png"}) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.GroupName)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Group name", Data = instace.GroupName, Icon = "group.png" }) %>
            <% } %>
            <% if(!string.IsNullOrEmpty(instace.LifeCycle)) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow{Title="Life cycle", Data = instace.LifeCycle, Icon = "cycle.png"}) %>
            <% } %>
        <% } %>
    </table>
    <br/>

    
    <% if(DsAwsInstance != null) { %>
        <table id="awsLocationDataTemp">
            <tbody>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow
                {
                    Title = "VPC ID",
                    Data = DsAwsInstance.AwsContainer.VpcId,
                    Class = "popup",
                    Rel = DsAwsInstance.AwsContainer.AssetId.ToString(),
                    Url = General.PathPrefix() + "Asset.aspx?AssetID=" + DsAwsInstance.AwsContainer.AssetId,
                })%>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Region", Data = DsAwsInstance.Region, Url = General.PathPrefix() + "Report/report.aspx?det=web50getassetsbyawsregion&title=All%20assets%20with%20AWS%20Region%20" + HttpUtility.UrlEncode(DsAwsInstance.Region) + "&@AwsRegion=" + HttpUtility.UrlEncode(DsAwsInstance.Region) })%>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Availability zone", Data = DsAwsInstance.AvailabilityZone, Url = General.PathPrefix() + "Report/report.aspx?det=web50getassetsbyawsavailibilityzone&title=All%20assets%20with%20AWS%20availibility%20zone%20" + HttpUtility.UrlEncode(DsAwsInstance.AvailabilityZone) + "&@AwsAvailabilityZone=" + HttpUtility.UrlEncode(DsAwsInstance.AvailabilityZone) })%>
                <% if(DsAwsInstance.AwsSubnet != null) { %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Subnet", Data = DsAwsInstance.AwsSubnet.SubnetId }) %>
                <% } %>
                <% if(DsAwsInstance.AwsHost != null) { %>
                <%=AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Host", Data = DsAwsInstance.AwsHost.HostId, Url = General.PathPrefix() + "Report/report.aspx?det=web50getassetsbyawshostid&title=All%20assets%20with%20host%20" + HttpUtility.UrlEncode(DsAwsInstance.AwsHost.HostId) + "&@AwsHostId="+DsAwsInstance.AwsHostId })%>
                <% } %>
            </tbody>
       </table>
    <% } %>
<% } %>

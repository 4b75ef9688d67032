<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Azure.aspx.cs" Inherits="Asset_Summary_Azure" %>
<% if(AzureVirtualMachine != null || ResourceGroup != null) { %>
    <table width="100%" border="0" cellpadding="3" cellspacing="1" style="border-collapse: collapse">
          <%=AssetPageActions.MakeSummaryHeaderRow("Azure", false, 2 ,"", "", "", "") %>
          <% if(AzureVirtualMachine != null){ %>
          <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Subscription ID", Data = AzureVirtualMachine.ResourceGroup.SubscriptionId ,Icon = "subscription.png" })%>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Resource group", Data = AzureVirtualMachine.ResourceGroup.Name , Icon = "azureResourceGroup.png", Rel = AzureVirtualMachine.ResourceGroup.AssetId.ToString(), Url = General.PathPrefix() + "asset.aspx?AssetID=" + AzureVirtualMachine.ResourceGroup.AssetId,Class = "popup" })%>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Size", Data = AzureVirtualMachine.Size ,Icon = "azureVm.png",}) %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Max. number of disks", Data = AzureVirtualMachine.MaxDataDiskCount.ToString() ,Icon = "azureDisk.png" })%>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Local SSD", Data = AzureVirtualMachine.ResourceDiskSizeInMb/1024 + "GB" ,Icon = "azureDisk.png"}) %>
            <% if (AzureVirtualMachine.Subnet != null && AzureVirtualMachine.Subnet.Network != null) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Virtual network", Data = AzureVirtualMachine.Subnet.Network.Name ,Icon = "azureVirtualNetwork.png"}) %>
            <% } %>
            <% if (AzureVirtualMachine.Subnet != null) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Subnet", Data = AzureVirtualMachine.Subnet.AddressPrefix ,Icon = "azureSubnet.png"}) %>
            <% } %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Region", Data = AzureVirtualMachine.Region ,Icon = "azureGlobe.png"})%>
            <%
                var vmTags = AzureVirtualMachine.TagsCollection.Select((tagPair) => tagPair.Key + ": " + tagPair.Value.ToString());
                var vmTagsText = string.Join(Environment.NewLine, vmTags);
                %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Tags", Data = !string.IsNullOrWhiteSpace(vmTagsText) ? vmTagsText : "No Tags", Icon = "tag_red.png" })%>
        <%
    }
%>
    <% if (ResourceGroup != null) { %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Subscription ID", Data = ResourceGroup.SubscriptionId ,Icon = "subscription.png" })%>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Region", Data = ResourceGroup.Region ,Icon = "azureGlobe.png"})%>
            <%
                var rgTags = ResourceGroup.TagsCollection.Select((tagPair) => tagPair.Key + ": " + tagPair.Value.ToString());
                var rgTagsText = string.Join(Environment.NewLine, rgTags);
                %>
            <%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Tags", Data = !string.IsNullOrWhiteSpace(rgTagsText) ? rgTagsText : "No Tags", Icon = "tag_red.png" }) %>
        <%
    }
%>
    </table>
    <br/>
<% } %>

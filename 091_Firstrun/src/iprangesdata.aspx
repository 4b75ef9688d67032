<%@page language="C#" culture="auto" enableViewState="false" codefile="IpRangesData.aspx.cs" inherits="Firstrun_IpRangesData" %>
<% foreach (var networkInterface in NetworkInterfaces) { %>
<% if (networkInterface.NetUse.IsNotNullOrEmpty()) { %>
            <div class="NetUseRange">
                <input type="hidden" value="<%=networkInterface.NetUse%>" />
            </div>
        <%} %>
        <div class="firstRunRange">
            <% if (networkInterface.IpAdress.IsNotNullOrEmpty()) { %>
            <input type="hidden" name="scanWidgetIpAdress" value="<%=networkInterface.IpAdress%>">
            <input type="hidden" name="scanWidgetSubnetMask" value="<%=networkInterface.SubnetMask%>">
            <input type="hidden" name="scanWidgetAssetName" value="<%=networkInterface.AssetName%>">
        <% } else if (networkInterface.IpRange.IsNotNullOrEmpty()) { %>
            <input type="hidden" name="scanWidgetIpRange" value="<%=networkInterface.IpRange%>">
            <input type="hidden" name="scanWidgetIpAdressRanges" value="<%=networkInterface.Description%>">
        <% } %>
        </div>
    <%} %>

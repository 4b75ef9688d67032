<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SccmNetworkAdapterInfo.aspx.cs" Inherits="Asset_SCCM_SummarySections_sccmnetworkadapterinfo" %>

<table width="100%" border="0" cellpadding="3" cellspacing="1" style="border-collapse: collapse">

<%
    int counter = 1;
    if (sccmAssetInfo.SccmNetworkAdapters.Count > 0)
    {
%>
    <tr>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">Index</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">IP Address</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">IP Subnet</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">MAC Address</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">Service Name</td>
        <td class="tblcell">&nbsp;</td>
    </tr>
    <%

        foreach (var networkAdapter in sccmAssetInfo.SccmNetworkAdapters)
        {
    %>
    <tr <%
            if (counter % 2 == 0)
            {
    %>class="ne"
        <%
            } %>>
        <td align="left" class="stippel">
            <span><%=Server.HtmlEncode(networkAdapter.Index.ToString()) %></span>
        </td>

        <td align="left" class="stippel">
            <span><%=Server.HtmlEncode(networkAdapter.IpAddress)%></span>
        </td>

        <td align="left" class="stippel">
            <span><%=Server.HtmlEncode(networkAdapter.IpSubnet) %></span>
        </td>

        <td align="left" class="stippel">
            <span><%=Server.HtmlEncode(networkAdapter.MacAddress) %></span>
        </td>

        <td align="left" class="stippel">
            <span><%=Server.HtmlEncode(networkAdapter.ServiceName) %></span>
        </td>
    </tr>
    <%
            counter++;
        
        }
    }
    else
    {
    %>
    <tr>
        <td>
            <br />
            &nbsp;No information found<br />
        </td>
    </tr>
    <%
    }
    %>
</table>

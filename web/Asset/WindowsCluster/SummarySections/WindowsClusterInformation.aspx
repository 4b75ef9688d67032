<%@ Page Language="C#" AutoEventWireup="true" MaintainScrollPositionOnPostback="false" CodeBehind="WindowsClusterInformation.aspx.cs"
    Inherits="Asset_WindowsCluster_WindowsClusterInformation" Debug="true" Trace="false" Title="" EnableViewState="false" %>

<%
    if (!Licence.HasAccessToFeatures())
    {
        %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td>
                <%Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.Feature.WindowsCluster); %>
            </td>
        </tr>
    </table>
    <%
        return;
    }
%>

<% if (windowsCluster != null)
{ %>
    <tr>
        <td>
            <table border="0" cellpadding="2" cellspacing="0">
                <thead>
                    <tr align="left">
                        <td></td>
                        <td align="right" valign="top"><strong>Name:</strong></td>
                        <td align="left" class="stippel"><%= Server.HtmlEncode(windowsCluster.Name) %></td>
                        <td align="center" valign="top" bgcolor="#FFFFFF" class="stipleft">
                    </tr>
                    <tr>
                        <td></td>
                        <td align="right" valign="top"><strong>FQDN:</strong></td>
                        <td align="left" class="stippel"><%= Server.HtmlEncode(windowsCluster.Fqdn) %></td>
                        <td align="center" valign="top" bgcolor="#FFFFFF" class="stipleft">
                    </tr>
                    <% if (!string.IsNullOrEmpty(windowsCluster.IpAddress)) { %>
                    <tr>
                        <td></td>
                        <td align="right" valign="top" align><strong>IP address:</strong></td>
                        <td align="left" class="stippel"><%= Server.HtmlEncode(windowsCluster.IpAddress) %></td>
                        <td align="center" valign="top" bgcolor="#FFFFFF" class="stipleft"></td>
                    </tr>
                    <% } %>
                </thead>
            </table>
            <br />
        </td>
    </tr>
    <% } %>
    <% if (dataTable != null && dataTable.Rows.Count > 0)
{ %>
    <tr>
        <td valign="top">
            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                <thead>
                    <tr class="sml">
                        <td valign="middle" class="tblcell"></td>
                        <% foreach (System.Data.DataColumn col in dataTable.Columns)
{ %>
                        <td valign="middle" class="tblcell" style="white-space: nowrap"><%=Server.HtmlEncode(Strings.UCaseFirst(Strings.LCase(Strings.CamelCaseSplit(col.Caption))))%></td>
                        <% } %>

                        <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                    </tr>
                </thead>
                <tbody>
                <% int count1 = 1;
object cell;
int i;
int l = 0; %>
                <% foreach (System.Data.DataRow row in dataTable.Rows)
{ %>
                <tr <% if ((count1 % 2 == 0)){ %>class="ne"
                    <% } %>>
                    <td width="16" valign="top" class="stippel">
                        <img src="<%=Server.HtmlEncode(imagePath) %>" width="16" height="16" />
                        <% i=0; %>
                    </td>
                    <% foreach (System.Data.DataColumn col in dataTable.Columns)
{ i++; cell = row[col.ColumnName];  %>

                    <% if (urlColumns.Contains(Strings.LCase(col.Caption)))
                       { %>

                    <td class="lef" style="white-space: nowrap">
                        <% if (!string.IsNullOrEmpty(urlDetails[l].ToString()))
                           { %>
                            <a class="popup" rel="<%=Server.HtmlEncode(urlDetails[l]) %>" href="<% Response.Write(LS.General.PathPrefix()); %>asset.aspx?AssetID=<%=Server.HtmlEncode(urlDetails[l]) %>">
                                <%=Server.HtmlEncode(cell.ToString()) %>
                            </a>
                        <% }
                           else
                           {%>
                                <%=Server.HtmlEncode(cell.ToString()) %>
                        <% } %>
                    </td>

                    <% l++;
                       }
                       else
                       { %>
                    <td valign="top" <% if (i != 1){ %>class="cll"
                        align="left" <%}else{%>class="lef"
                        <% } %>style="max-width: 200px;white-space: nowrap">
                        <%
                switch (col.DataType.Name)
                {
                    case "DateTime":
        %>
                        <%= Server.HtmlEncode(((DateTime)cell).ToString(LS.User.Current().DateTimeFormat)) %>
                        <%
                            break;
                        case "Boolean":
                            %><%= Server.HtmlEncode(String.IsNullOrEmpty(cell.ToString()) ? "no" : (bool)cell ? "yes" : "no") %>
                        <%
                            break;
                        case "Int32":
                            %>
                            <%= Server.HtmlEncode(cell.ToString())%>
                            <%
                            break;
                        default:
                            %>
                            <%= Server.HtmlEncode(cell.ToString())%>
                            <%
                            break;
                    }%>
                    </td>
                    <% } %>

                    <% } %>
                    <td class="lef" style="white-space: nowrap">&nbsp;</td>
                </tr>
                <% count1++;
                } %>
                </tbody>
            </table>
        </td>
    </tr>
    <% }
else
{ %>
    <tr>
        <td>
            <br />
            &nbsp;No information found<br />
            <br />
        </td>
    </tr>
    <% } %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Asset_VMwareWorkspaceOneUEM_VMwareWorkspaceOneUEMDeviceDetails"
    CodeBehind="VMwareWorkspaceOneUEMDeviceDetails.aspx.cs" MasterPageFile="~/asset.master" EnableViewState="false" %>

<%@ Import Namespace="System.Linq" %>

<asp:Content ID="Content1" ContentPlaceHolderID="assethead" runat="Server"></asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="Server">
    <%
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Allow);
    %>

    <table width="100%" border="0" cellspacing="0" cellpadding="0">
        <% if (!License.HasAccessToFeatures())
           { %>
        <tr>
            <td>
                <% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.Feature.VMwareWorkspaceOneUEMData); %>
            </td>
        </tr>
        <% }
           else if (VMwareWorkspaceOneUEMDevice != null)
           { %>
        <tr>
            <td>
                <table width="100%" border="0" cellpadding="2" cellspacing="0">
                    <%
                    var deviceProperties = typeof(LS.Models.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemDevice).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
                    //Exclude the keys, it is used for fetching the lookups to get the value to display.
                    var exclusionList = new List<string>()
                            {
                                "airwatchdeviceid",
                                "airwatchorganizationgroupid",
                                "airwatchuserid",
                                "assetid",                                
                            };
                    int counter = 1;

                    foreach (var property in deviceProperties.OrderBy(x => x.Name))
                    {
                        if (property.GetValue(VMwareWorkspaceOneUEMDevice) != null && !string.IsNullOrEmpty(property.GetValue(VMwareWorkspaceOneUEMDevice).ToString())
                            &&
                           !exclusionList.Contains(property.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture)))
                        {
                            if (property.PropertyType != typeof(DateTime)
                             || ((property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?)) && (DateTime)property.GetValue(VMwareWorkspaceOneUEMDevice) != DateTime.MinValue)
                             )
                            {
                                if (property.PropertyType == typeof(int) && (int)property.GetValue(VMwareWorkspaceOneUEMDevice) <= 0)
                                {
                                    continue;
                                }

                    %>
                    <tr <% if (counter % 2 == 0)
                           { %>
                        class="ne" <% } %>>
                        <td align="right" valign="top" class="stippel" width="24" style="white-space: nowrap">&nbsp;&nbsp;&nbsp;</td>
                        <%  if (string.Equals(property.Name, "Imei", StringComparison.InvariantCultureIgnoreCase))
                            { %>
                            <td align="right" valign="top" class="stippel" style="white-space: nowrap"><b><%: property.Name.ToUpperInvariant() %>:&nbsp;</b></td>
                        <%  }
                            else if (string.Equals(property.Name, "isDeviceDNDEnabled", StringComparison.InvariantCultureIgnoreCase))
                            { %>
                            <td align="right" valign="top" class="stippel" style="white-space: nowrap"><b>Is Device DND Enabled:&nbsp;</b></td>
                        <%  }
                            else
                            { %>
                            <td align="right" valign="top" class="stippel" style="white-space: nowrap"><b><%: LS.Strings.CamelCaseSplit(property.Name) %>:&nbsp;</b></td>
                        <%  } %>
                        <td valign="top" class="stippel" style="white-space: nowrap">
                            <% if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
                               { %>
                            <%: ((DateTime)property.GetValue(VMwareWorkspaceOneUEMDevice)).ToString(LS.User.Current().DateTimeFormat) %>
                            <% }
                               else if (property.PropertyType == typeof(Boolean) || property.PropertyType == typeof(Boolean?))
                               {
                                   if (property.GetValue(VMwareWorkspaceOneUEMDevice).ToString().Equals("True"))
                                   { %>Yes<%}
                    else
                    { %>No<%}
                        }
                        else if (property.Name.ToLowerInvariant() == "organizationgroup")
                        { %>
                                <a href=" <%= LS.General.PathPrefix() %>Report/report.aspx?det=Web50VMwareWorkspaceOneUEMDevicesInOrganizationGroup&title=VMwareWorkspaceOneUEM%20assets%20in%20organization%20group:%20<%=System.Web.HttpUtility.UrlEncode(property.GetValue(VMwareWorkspaceOneUEMDevice).ToString()) %>&@groupid=<%:System.Web.HttpUtility.UrlEncode(VMwareWorkspaceOneUEMDevice.AirWatchOrganizationGroupId.ToString()) %>">
		                            <%: property.GetValue(VMwareWorkspaceOneUEMDevice).ToString() %></a>
                            <%
                        }
                        else
                        { %>
                            <%: property.GetValue(VMwareWorkspaceOneUEMDevice).ToString() %>
                            <%  } %>
                        </td>
                        <td valign="top" class="stippel" width="100%">&nbsp;</td>
                    </tr>
                    <%
                            counter++;
                }
            }
        }
                    %>
                </table>
            </td>
        </tr>
        <% } %>
    </table>

    <% if (VMwareWorkspaceOneUEMDevice == null && License.HasAccessToFeatures())
        { %>
    <div style="padding: 10px;">No information found.</div>
    <% } %>
</asp:Content>

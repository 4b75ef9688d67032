<%@ Page Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" CodeBehind="configvmwareserver.aspx.cs" Inherits="Configvmwareserver" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" ContentType="text/html" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Globalization" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Models.vCenter" %>
<asp:Content ID="Content1" ContentPlaceHolderID="assethead" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" runat="server">
    <%
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewInventory);
        int ri = 1;
    %>
    <table width="100%" border="0" cellspacing="0" cellpadding="0">
        <tr>
            <td>
                <table width="100%" border="0" cellpadding="0" cellspacing="0" class="compmenu" style="border-bottom: 1px solid #CCCCCC;">
                    <tr>
                        <td>
                            <table border="0" cellpadding="1" cellspacing="0">
                                <tr>
                                    <td valign="middle">
                                        <span class="small">
                                            <img src="<%=LS.General.PathPrefix()%>images/vmware16.png" width="16" height="16" hspace="2" align="absbottom" />

                                        </span>
                                        <a href="<%=LS.General.PathPrefix()%>configvmwareserver.aspx?AssetID=<%=HttpUtility.UrlEncode(Request["assetid"])%>&amp;subdet=Vmwareserver&amp;long=1" class="<%=LS.General.getSubclass("Vmwareserver")%>">ESXi server</a>
                                    </td>
                                    <td valign="middle">
                                        <span class="small">
                                            <img src="<%=LS.General.PathPrefix()%>images/systemproduct.png" width="16" height="16" hspace="2" align="absbottom" />

                                        </span>
                                        <a href="<%=LS.General.PathPrefix()%>configvmwareserver.aspx?AssetID=<%=HttpUtility.UrlEncode(Request["assetid"])%>&amp;subdet=Productinfo&amp;long=1" class="<%=LS.General.getSubclass("Productinfo")%>">Product info</a>
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
        <%if (!((global::assetmaster)Master).license.HasAccessToFeatures())
          {
        %>
            <tr>
                <td>
                    <%Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.Modules.vCenter); %>
                </td>
            </tr>
        <%
            }
            else
            {
              // Esxi
              if (EsxiMachine != null && Request["subdet"] == "Vmwareserver")
              {
        %>                  
                <tr>
                    <td>
                        <table width="100%" border="0" cellpadding="2" cellspacing="0" >
                            <%
                                var properties = typeof(Esxi).GetProperties(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                                var ignoredProperties = new List<string> { "id", "datacenterid", "datastoreid", "assetid", "vmwareid", "assettype", "datastoreclusterid", "numguests", "internalkey", "esxiclusterid" };
                                foreach (var property in properties.OrderBy(x => x.Name))
                                {
                                    if (property.GetValue(EsxiMachine, null) == null || string.IsNullOrEmpty(property.GetValue(EsxiMachine, null).ToString())
                                      || ignoredProperties.Contains(property.Name.ToLower(CultureInfo.InvariantCulture)))
                                        continue;
                                    var isMbSize = property.Name.ToLower().EndsWith("mb");
                            %>
                                    <tr <%if (ri % 2 == 0){%>class="ne"<%}%>>
                                        <td align="right" valign="top" class="stippel" width="24" style="white-space: nowrap">&nbsp;&nbsp;&nbsp;</td>
                                        <td align="right" valign="top" class="stippel" style="white-space: nowrap"><b><%=HttpUtility.HtmlEncode(isMbSize ? Strings.CamelCaseSplit(property.Name.Substring(0, property.Name.Length - 2)) : Strings.CamelCaseSplit(property.Name))%>:&nbsp;</b></td>
                                        <td valign="top" class="stippel" style="white-space: nowrap">
                                        
                                            <%if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
                                              {%>
                                                <%=HttpUtility.HtmlEncode(((DateTime)property.GetValue(EsxiMachine, null)).ToString(LS.User.Current().DateTimeFormat)) %>
                                            <%}
                                              else if (property.Name.ToLower() == "hostmaxvirtualdiskcapacity" || property.Name.ToLower() == "memorysize")
                                              {%>
                                                <%=HttpUtility.HtmlEncode(General.ConvertSizeToHumanReadableFormat(property.GetValue(EsxiMachine, null).ToString(), true)) %>
                                            <%}
                                              else if (property.PropertyType == typeof(Boolean) || property.PropertyType == typeof(Boolean?))
                                              {%>
                                                <%=HttpUtility.HtmlEncode((bool)property.GetValue(EsxiMachine, null) ? "yes" : "no")%>
                                            <%}
                                              else
                                              {%>
                                                <%=HttpUtility.HtmlEncode(property.GetValue(EsxiMachine, null).ToString()) %>
                                            <%} %>
                                        </td>
                                        <td valign="top" class="stippel" width="100%">&nbsp;</td>
                                    </tr>
                                    <%ri++;
                                }%>
                        </table>
                    </td>
                </tr>
        <%
              }
              // ProductInfo
              if (EsxiMachine != null && Request["subdet"] == "Productinfo" && ProductInfo != null)
              {
            %>
                <tr>
                    <td>
                        <table width="100%" border="0" cellpadding="2" cellspacing="0" >
                            <%
                                var properties = typeof(VmwareProductInfo).GetProperties(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                                var ignoredProperties = new List<string> { "id", "vcenterid" };
                                foreach (var property in properties.OrderBy(x => x.Name))
                                {
                                    if (property.GetValue(ProductInfo, null) == null || string.IsNullOrEmpty(property.GetValue(ProductInfo, null).ToString())
                                        || ignoredProperties.Contains(property.Name.ToLower(CultureInfo.InvariantCulture)))
                                        continue;
                                    var isMbSize = property.Name.ToLower().EndsWith("mb");
                            %>
                                    <tr <%if (ri % 2 == 0){%>class="ne"<%}%>>
                                        <td align="right" valign="top" class="stippel" width="24" style="white-space: nowrap">&nbsp;&nbsp;&nbsp;</td>
                                        <td align="right" valign="top" class="stippel" style="white-space: nowrap"><b><%=HttpUtility.HtmlEncode(isMbSize ? Strings.CamelCaseSplit(property.Name.Substring(0, property.Name.Length - 2)) : Strings.CamelCaseSplit(property.Name))%>:&nbsp;</b></td>
                                        <td valign="top" class="stippel" style="white-space: nowrap">
                                        
                                            <%if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
                                              {%>
                                                <%=HttpUtility.HtmlEncode(((DateTime)property.GetValue(ProductInfo, null)).ToString(LS.User.Current().DateTimeFormat))%>
                                            <%}
                                              else if (property.PropertyType == typeof(Boolean) || property.PropertyType == typeof(Boolean?))
                                              {%>
                                                <%=HttpUtility.HtmlEncode((bool)property.GetValue(ProductInfo, null) ? "yes" : "no")%>
                                            <%}
                                              else
                                              {%>
                                                <%=HttpUtility.HtmlEncode(property.GetValue(ProductInfo, null).ToString()) %>
                                            <%} %>
                                        </td>
                                        <td valign="top" class="stippel" width="100%">&nbsp;</td>
                                    </tr>
                                    <%ri++;
                                }%>
                        </table>
                    </td>
                </tr>
                <% } // eof ProductInfo
                %>
            <%
            }
        %>
    </table>
    <%-- No results --%>
    <%if (((assetmaster)Master).license.HasAccessToFeatures() && ((EsxiMachine == null && Request["subdet"] == "Vmwareserver") || (ProductInfo == null && Request["subdet"] == "Productinfo")))
      {%>
        <div style="padding: 10px;">No information found.</div>
    <%}%>
</asp:Content>

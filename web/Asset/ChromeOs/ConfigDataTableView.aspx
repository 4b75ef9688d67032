<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" Inherits="Asset_ChromeOs_ConfigDataTableView" EnableViewState="False"  %>
    <asp:Content ID="Content1" ContentPlaceHolderID="assethead" Runat="Server">
    </asp:Content>
    <asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" Runat="Server">
        <table width="100%" border="0" cellpadding="2" cellspacing="0">
            <% if (!Licence.HasAccessToFeatures()) { %>
            <tr>
                <td>
                    <table width="100%" border="0" cellpadding="2" cellspacing="0">
                        <tr>
                            <td>
                                <%Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)LS.Enums.Feature.FullReports); %>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <% } else if (DataList != null) { %>
            <tr>
                <td>
                    <table width="100%" border="0" cellpadding="2" cellspacing="0">
                        <tr>
                            <% foreach (string column in ShownColumns.Values)
                               { %>
                            <th align="left" class="stippel" style="white-space: nowrap;">
                                <b><% = System.Web.HttpUtility.HtmlEncode(column) %> </b>
                            </th>
                            <% } %>
                        </tr>
                        <% int row = 1;
                           foreach (object dataObject in DataList) { %>
                            <tr <% if (row % 2 == 0) { %>class="ne"<% } %>>
                                <% foreach (KeyValuePair<string, string> shownColumn in ShownColumns) { 
                                       object value = dataObject.GetType().GetProperty(shownColumn.Key).GetValue(dataObject, null);
                                       string valueString = System.Web.HttpUtility.HtmlEncode(value);
                                       System.Type propertyType = dataObject.GetType().GetProperty(shownColumn.Key).PropertyType;
                                       if (propertyType == typeof(DateTime) || propertyType == typeof(DateTime?)) 
                                       { %>
                                        <td align="left" valign="top" class="stippel" style="white-space: nowrap;"><%=System.Web.HttpUtility.HtmlEncode(((DateTime) value).ToString(LS.User.Current().DateTimeFormat)) %></td>
                                        <% } else if (propertyType == typeof(bool) || propertyType == typeof(Nullable<bool>)) 
                                        { %>
                                        <td align="left" valign="top" class="stippel" style="white-space: nowrap;"><%=System.Web.HttpUtility.HtmlEncode((bool) (value) ? "yes" : "no")%></td>
                                        <% } else if (propertyType == typeof(long) || propertyType == typeof(Nullable<long>)
                                                      || propertyType == typeof(int) || propertyType == typeof(Nullable<int>)) 
                                        {
                                           if (MemoryColumns.Contains(shownColumn.Key.ToLowerInvariant()))
                                           {%>
                                              <td align="left" valign="top" class="stippel" style="white-space: nowrap;"><%=System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(value.ToString(), true)) %></td>
                                           <%}
                                           else
                                           {%>
                                              <td align="left" valign="top" class="stippel" style="white-space: nowrap;"><%=value.ToString() %></td>
                                           <%}
                                        } else 
                                        {%>
                                        <td align="left" valign="top" class="stippel" style="white-space: nowrap;"><%=System.Web.HttpUtility.HtmlEncode(value ?? "") %></td>
                                        <% } %>
                                    <% } %>
                                <td valign="top" class="stippel" width="100%">&nbsp;</td>
                            </tr>
                            <% row++;
                           }%>
                    </table>
                </td>
            </tr>
            <% }
               else{ %>
            <tr>
                <td>
                    <br />
                    &nbsp;<asp:Label ID="lblError" runat="server" />No information found.<br />
                    <br />
                </td>
            </tr>
            <% } %>
        </table>
    </asp:Content>

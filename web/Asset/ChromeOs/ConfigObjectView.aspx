<%@ Page Language="C#" AutoEventWireup="true" Inherits="Asset_ChromeOs_ConfigDataTableRowView" EnableViewState="False" CodeBehind="~/Asset/ChromeOs/ConfigDataTableRowView.aspx.cs"  %>
<%@ Import Namespace="System.Reflection" %>
<%@ Import Namespace="LS.Models.ChromeOs" %>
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
<% } else if (Data != null) { %>
    <tr>
        <td>
            <table width="100%" border="0" cellpadding="2" cellspacing="0">
                <%
                int row = 1;
                foreach (PropertyInfo property in Properties)
                {
                if (!ExcludedColumns.Contains(property.Name.ToLowerInvariant())) {
                    object value = property.GetValue(Data, null);
                    if(value != null  && !string.IsNullOrEmpty(value.ToString())) {%>
                            <tr <% if (row % 2 == 0) { %>class="ne"<% } %>>
                                <td align="right" valign="top" class="stippel" style="white-space: nowrap; padding-left: 24px;"><b><% = System.Web.HttpUtility.HtmlEncode(LS.Strings.CamelCaseSplit(property.Name)) %>:&nbsp;</b></td>
                                <td valign="top" class="stippel" style="white-space: nowrap">
                                    <%if (property.Name.ToLowerInvariant() == "status") {%>
                                        <a href="<%=General.PathPrefix()%>Report/report.aspx?det=web50getbychromeosstatus&title=All%20Chrome%20OS%20assets%20with%20the%20status%20<%=System.Web.HttpUtility.HtmlEncode(value)%>&@status=<%=System.Web.HttpUtility.HtmlEncode(value)%>"><%=System.Web.HttpUtility.HtmlEncode(value)%></a>
                                    <%} else if (property.Name.ToLowerInvariant() == "osversion") {%>
                                        <a href="<%=General.PathPrefix()%>Report/report.aspx?det=web50getbychromeososversion&title=All%20Chrome%20OS%20assets%20with%20OS%20version%20<%=System.Web.HttpUtility.HtmlEncode(value)%>&@version=<%=System.Web.HttpUtility.HtmlEncode(value)%>"><%=System.Web.HttpUtility.HtmlEncode(value)%></a>
                                    <%} else if (property.Name.ToLowerInvariant() == "orgunitpath") {%>
                                        <a href="<%=General.PathPrefix()%>Report/report.aspx?det=web50getbychromeosou&title=<%=System.Web.HttpUtility.HtmlEncode(value)%>&@ou=<%=System.Web.HttpUtility.HtmlEncode(value)%>"><%=System.Web.HttpUtility.HtmlEncode(value)%></a>
                                    <%} else if (property.Name.ToLowerInvariant() == "annotateduser") { 
                                        ChromeOsEntity chromeOsEntity = (ChromeOsEntity)(Data);
                                        string username = chromeOsEntity.Username;
                                        string userdomain = chromeOsEntity.Userdomain;
                                        string displayname = chromeOsEntity.Displayname;
                                        if (!string.IsNullOrEmpty(userdomain) && !string.IsNullOrEmpty(username)) { %>
                                            <a href="<%=General.PathPrefix()%>user.aspx?username=<%=System.Web.HttpUtility.UrlEncode(username)%>&amp;userdomain=<%=System.Web.HttpUtility.UrlEncode(userdomain)%>" class="popup" rel="u||<%=System.Web.HttpUtility.UrlEncode(userdomain)%>||<%=System.Web.HttpUtility.UrlEncode(username)%>" style="color: #0084B4;">
                                                <% if (!string.IsNullOrEmpty(displayname)) { %>
                                                <%=System.Web.HttpUtility.HtmlEncode(displayname)%>
                                                <% } else { %>
                                                <%=System.Web.HttpUtility.HtmlEncode(userdomain) + "\\" + System.Web.HttpUtility.HtmlEncode(username)%>
                                                <% } %>
                                            </a>
                                            <%} else { %>
                                            <%=System.Web.HttpUtility.HtmlEncode(value) %>
                                            <% } %>
                                    <%} else if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(Nullable<DateTime>)) { %>
                                        <%=System.Web.HttpUtility.HtmlEncode(((DateTime) value).ToString(LS.User.Current().DateTimeFormat)) %>
                                    <%} else if (property.PropertyType == typeof(bool) || property.PropertyType == typeof(Nullable<bool>)) { %>
                                        <%=System.Web.HttpUtility.HtmlEncode((bool) (value) ? "yes" : "no")%>
                                    <%} else if (property.PropertyType == typeof(long) || property.PropertyType == typeof(Nullable<long>)) { %>
                                       <%if (MemoryColumns.Contains(property.Name.ToLowerInvariant()))
                                           {%>
                                              <%=System.Web.HttpUtility.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(value.ToString(), true)) %>
                                           <%}
                                           else
                                           {%>
                                              <%=System.Web.HttpUtility.HtmlEncode(value.ToString()) %>
                                           <%}%>
                                    <%} else { %>
                                        <%=System.Web.HttpUtility.HtmlEncode(property.GetValue(Data, null)) %>
                                    <% } %>
                                </td>
                                <td valign="top" class="stippel" width="100%">&nbsp;</td>
                            </tr>
                            <% row++;
                        }
                    }
                }%>
            </table>
        </td>
    </tr>
<% } else { %>
    <tr>
        <td>
            <br />
            &nbsp;No information found.<br />
            <br />
        </td>
    </tr>
<% } %>

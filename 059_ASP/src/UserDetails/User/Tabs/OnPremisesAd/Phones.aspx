<%@ Page Language="C#" EnableViewState="false"  Culture="auto" UICulture="auto" AutoEventWireup="true" CodeBehind="Phones.aspx.cs" Inherits="User_Tabs_OnPremisesAd_Phones" %>
<%@ Import namespace="LsfApi" %>
<%@ Import namespace="LS" %>
<%@ Import namespace="LS.Api.Models" %>
<%@ Import namespace="LS.Api.Responses" %>
<%@ Import namespace="LS.Enums" %>
<%@ Import namespace="LS.Models.ActiveDirectory" %>
<%@ Import namespace="LS.Extensions" %>
<%@ Import namespace="LS.v5.LS.User" %>
<%@ Import Namespace="System.Web" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Globalization" %>
<%@ Import Namespace="System.IO" %>

<div data-parent-id="<%:_UserDetailsConfig.ParentTabId%>" data-id="<%:_UserDetailsConfig.Id%>" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%= LS.General.PathPrefix() %>images/<%: OnPremisesAdUserDataType.Phones.GetIcon() %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        Active Directory Phone Information
        <span id="lastuserscan" class="lastuserscan">
            <%  if(AdUser?.LastChanged != null) { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%:AdUser.LastChanged.Value.ToString(User.Current().DateTimeFormat)%>
            <% } %>
        </span>
    </div>
    <% if (UserPhoneData.Rows.Count > 0)
       {     %>
        <div class="inline-block">
            <table width="100%" border="0" cellpadding="2" cellspacing="0" class="tabTable">
                <%foreach (var prop in PhoneTypes) { %>
                    <%// Only display if LDAP data exist or data is fetched from API%>
                    <% if ((UserPhoneData.Rows.Count <= 0 || string.IsNullOrEmpty(UserPhoneData.Rows[0][prop.Item1].ToString())) && !PhoneList.Any(x => x.TypeId == (int)prop.Item2)) continue;%>
                    <tr>
                        <td width="95" align="right" valign="top" style="white-space: nowrap;"><strong><%:prop.Item2.GetDescription()%>(s):</strong>&nbsp;</td>
                        <td align="left" class="stippel">
                            <%--Check L-Site Agent Data--%>
                            <%if (UserPhoneData.Rows.Count > 0 && !string.IsNullOrEmpty(UserPhoneData.Rows[0][prop.Item1].ToString()))
                                {%>
                                    <%= CallToType.Contains(prop.Item2) ? MakeCallTo(UserPhoneData.Rows[0][prop.Item1].ToString()) : HttpUtility.HtmlEncode(UserPhoneData.Rows[0][prop.Item1]) %>
                                    <br/>
                            <%} %>
                            <%--Check Web API Data--%>
                            <%foreach (var item in PhoneList.Where(x => x.TypeId == (int)prop.Item2))
                            {%>
                                <%= CallToType.Contains(prop.Item2) ? MakeCallTo(item.Value) : HttpUtility.HtmlEncode(item.Value) %>
                                    <br/>  
                            <%} %>
                        </td>
                    </tr>
                <%} %>
                <% if (UserPhoneData.Rows.Count > 0 && !string.IsNullOrEmpty(UserPhoneData.Rows[0]["Info"].ToString()))
                    {%>
                    <tr>
                        <td width="95" align="right" valign="top"><strong>Notes:</strong>&nbsp;</td>
                        <td align="left" class="stippel" style="word-break:break-all;max-width:500px;"><%:UserPhoneData.Rows[0]["Info"]%></td>
                    </tr>
                <%} %>
            </table>
        </div>
    <%} %>
    
</div>

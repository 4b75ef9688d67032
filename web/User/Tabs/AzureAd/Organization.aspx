<%@ Page Language="C#" CodeBehind="Organization.aspx.cs" Inherits="User_Tabs_AzureAd_Organization" %>

<%
    var feature = (License)Controllers.CacheController.GetFromCache(Enums.CacheItem.License);

    if (!(feature.HasAccessToFeatures()))
    {
        Server.Execute(General.PathPrefix() + "FeatureError.aspx?assetpage=1&feature=" + (int)Enums.Feature.AzureAd);
    }
    if (AzureAdUser == null)
    {
%>
<div data-parent-id="2" data-id="7" class="userdataTab">
    <div style="margin: 10px;">Azure AD information not found for this user.</div>
</div>
<%
    return;
    }
%>


<div data-parent-id="2" data-id="7" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img alt="" width="16" height="16" hspace="1" align="absbottom" src="<%=General.PathPrefix()%>images/<%: OnPremisesAdUserDataType.OrganizationInformation.GetIcon()%>" />&nbsp;
        <%: AzureAdUser.Type.GetDisplayName(Enums.DisplayName.Short) %> Organization Information
        <%= AzureAdUser.LastChanged.HasValue ?
            "<span id=\"lastuserscan\" class=\"lastuserscan\">" +
                "&nbsp;-&nbsp;" +
                "Last scan attempt:&nbsp;" +
                HttpUtility.HtmlEncode(AzureAdUser.LastChanged.Value.ToString(User.Current().DateTimeFormat)) +
            "</span>" : ""%>
    </div>

    <%
        var hasInfo = false;
        
    if (AzureAdUserTenantId != Guid.Empty)
    {
    var microSoft = new Office365Licensing(new AzureAdRepository());

    var currentLicense = (License)CacheController.GetFromCache(CacheItem.License);
    var functionInfo = new PowerShellFunctionInfoManager(General.PathPrefix()).GetScriptFunctionInfoFromPath("SRV-Get-SelectedAzureSubscriptionDetails.ps1", currentLicense.LicenseKey);
    var functionFileInfo = new PowerShellFunctionFileInfo(functionInfo);

    var json = microSoft.Application.GetAzureActiveDirectoryTenantSubscriptionInformation(functionFileInfo, CacheController.GetAzureAdDataPath(), General.FullPathToRunScript, AzureAdUserTenantId.ToString(), new[] { AzureAdUser.Id.StringAzureId });
    if (!string.IsNullOrEmpty(json) && !json.StartsWith("ERROR"))
    {
    hasInfo = true;
    %>
    <p style="padding: 5px;">
        License information for tenant <b><%: AzureAdUserTenantId.ToString() %></b> and user <b><%: AzureAdUser.Id.StringAzureId %></b>
        <iframe frameborder="0" style="padding-top: 5px; padding-right:40px;  width: 90%; height: 512px;" seamless="true" src="<%=General.PathPrefix() + "GridView.aspx?p=" + Server.UrlEncode(json)%>"></iframe>
    </p>
    <%
        }
    }
    if (!hasInfo)
    {
    %>
    <div style="margin: 10px;">No data found.</div>
    <%
        }
    %>
    <br class="clear"/>
</div>

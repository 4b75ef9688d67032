<%@ Page Language="C#" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" Inherits="WidgetsAzureAdUserDepartments" %>
<%@ Import Namespace="LS.Models.AzureAd.Widgets" %>
<script type="text/javascript">
    $(document).off('click', '#azureAdUserDepartments<%= TabControlID %> .azureAdUserDepartmentWidgetExpander');
    $(document).on('click', '#azureAdUserDepartments<%= TabControlID %> .azureAdUserDepartmentWidgetExpander', function () {
        $(this).next('table').toggle();
    });
</script>
<div class="dragbox-content" id="azureAdUserDepartments<%= TabControlID %>" style="max-height: 300px; overflow-y: auto;">
<% if (ViewModel.AzureAdTenantUserDepartmentAmounts.Count == 0) { %>
    <div>No Microsoft Entra ID (Azure Active Directory) User Departments.</div>
<% } %>
<% foreach (AzureAdUserDepartmentTenantInfo tenant in ViewModel.AzureAdTenantUserDepartmentAmounts) {
       string tenantParams = "&amp;@TenantId=" + HttpUtility.UrlEncode(tenant.TenantId.ToString()); %>
    <div class="bigt"><img src="<%= LS.General.PathPrefix() %>images/azureAd.png" width="16" height="16" />
        <%= HttpUtility.HtmlEncode(tenant.TenantName) %> - <%= tenant.TenantId %> (<%= tenant.UserDepartmentAmountsPerCompanyName.Sum(company => company.Enabled) %>/<%= tenant.UserDepartmentAmountsPerCompanyName.Sum(company => company.Total) %> enabled)</div>
    <% foreach (AzureAdUserDepartmentAmountPerCompany company in tenant.UserDepartmentAmountsPerCompanyName) {
           string companyLabel = company.CompanyName == "" ? "(Blank company)" : company.CompanyName;
           string companyParams = tenantParams + "&amp;@CompanyName=" + HttpUtility.UrlEncode(company.CompanyName); %>
    <div style="margin-left: 20px;">
        <span class="azureAdUserDepartmentWidgetExpander"><img src="<%= LS.General.PathPrefix() %>images/expand.gif" width="9" height="9" /> <img src="<%= LS.General.PathPrefix() %>images/company.png" width="16" height="16" /></span>
        <a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50GetAzureAdUsersByTenantIdAndCompanyName&amp;title=<%= HttpUtility.UrlEncode("Users in company " + companyLabel) %><%= companyParams %>"><%= HttpUtility.HtmlEncode(companyLabel) %></a>
        <span class="lg">(<%= company.Enabled %>/<%= company.Total %> enabled)</span>
        <table style="display: none; margin-left: 20px;">
        <% foreach (AzureAdUserDepartmentAmountPerDepartment department in company.UserDepartmentAmountsPerDepartmentName) {
               string departmentLabel = department.DepartmentName == "" ? "(Blank department)" : department.DepartmentName; %>
            <tr><td><img src="<%= LS.General.PathPrefix() %>images/department.png" width="16" height="16" /></td>
                <td><a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50GetAzureAdUsersByTenantIdAndCompanyNameAndDepartment&amp;title=<%= HttpUtility.UrlEncode("Users in department " + departmentLabel) %><%= companyParams %>&amp;@Department=<%= HttpUtility.UrlEncode(department.DepartmentName) %>"><%= HttpUtility.HtmlEncode(departmentLabel) %> (<%= department.Enabled %>/<%= department.Total %> enabled)</a></td></tr>
        <% } %>
        </table>
    </div>
    <% } %>
<% } %>
</div>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebsiteAccessGroups.aspx.cs" Inherits="configuration_WebsiteAccessGroups" EnableViewState="false" %>
<% var m = ViewModel; %>
<div class="fakeWebsiteAccessGroupsHeader" data-sort="<%: m.Sort %>" data-order="<%: m.Order %>" data-page="<%: m.Page %>" data-includewebsiteaccess="<%: m.IncludeWebsiteAccess ? "1" : "0" %>" data-roleid="">
    <table class="configtable">
        <thead>
            <tr class="websiteAccessGroupsSortrow">
                <th width="16"><input type="checkbox" class="websiteAccessGroupsSelectAll" /></th>
                <th rel="name">Name</th>
                <th rel="found">Found in AD</th>
                <th width="16"></th>
            </tr>
            <tr>
                <th></th>
                <th><input type="text" class="websiteAccessGroupsNameFilter" value="<%: m.NameFilter %>" /></th>
                <th><select class="websiteAccessGroupsFoundFilter">
                    <option value="-1" <%= m.FoundFilter == "-1" ? "selected=\"selected\"" : "" %>>All</option>
                    <option value="1" <%= m.FoundFilter == "1" ? "selected=\"selected\"" : "" %>>Yes</option>
                    <option value="0" <%= m.FoundFilter == "0" ? "selected=\"selected\"" : "" %>>No</option>
                </select></th>
                <th></th>
            </tr>
        </thead>
    </table>
</div>
<input type="hidden" class="selectedAccesGroups" name="groups" value="" />
<table class="configtable websiteAccessGroupsTable">
    <tbody>
    <% foreach (System.Data.DataRow row in m.Groups.Rows) { %>
        <tr data-groupid="<%: row["GroupId"] %>">
            <td width="16"><input type="checkbox" class="websiteAccessGroupsCheckbox" /></td>
            <td><%: row["Name"] %><% if (Convert.ToBoolean(row["Custom"])) { %> (custom)<% } %></td>
            <td><%: Convert.ToBoolean(row["Found"]) ? "Yes" : "No" %></td>
            <td width="16"><% if (m.IncludeWebsiteAccess) { %><a href="#" class="deleteWebsiteAccessGroup"><img src="<%= LS.General.PathPrefix() %>images/delete.png" alt="" /></a><% } %></td>
        </tr>
    <% } %>
    </tbody>
</table>
<div>
    <% if (m.Page > 0) { %><a href="#" class="prevAccessGroupsPage">&lt; Previous</a><% } %>
    <%: m.Amount == 0 ? (m.IncludeWebsiteAccess ? "No groups: everyone has access." : "No groups found.") : (m.Page * LS.Models.ViewModels.WebsiteAccessGroupsViewModel.PageSize + 1) + " - " + (m.Page * LS.Models.ViewModels.WebsiteAccessGroupsViewModel.PageSize + m.Groups.Rows.Count) + " of " + m.Amount %>
    <% if (m.Amount > (m.Page + 1) * LS.Models.ViewModels.WebsiteAccessGroupsViewModel.PageSize) { %><a href="#" class="nextAccessGroupsPage">Next &gt;</a><% } %>
</div>

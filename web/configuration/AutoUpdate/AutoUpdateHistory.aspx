<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AutoUpdateHistory.aspx.cs" Inherits="configuration_AutoUpdate_AutoUpdateHistory" EnableViewState="false"
    validateRequest="true"  %>

<%@ Import namespace="System.Text"%>
<%@ Import namespace="LS.CustomControls"%>
<%@ Import namespace="LS.Enums"%>
<%@ Import namespace="LS.Utility"%>

<script type="text/javascript">
    <% if (ViewModel.Any)
       { %>
        $(document).ready(function () {
            $('#autoUpdateHistoryFilter<%=ViewModel.Filter.Selected %>').focus();
            if ($('#autoUpdateHistoryFilter<%=ViewModel.Filter.Selected %>').get(0) != undefined) {
                if ($('#autoUpdateHistoryFilter<%=ViewModel.Filter.Selected %>').get(0).setSelectionRange) {
                    var len = $('#autoUpdateHistoryFilter<%=ViewModel.Filter.Selected %>').val().length * 2;
                    $('#autoUpdateHistoryFilter<%=ViewModel.Filter.Selected %>').get(0).setSelectionRange(len, len);
                } else {
                    $('#autoUpdateHistoryFilter<%=ViewModel.Filter.Selected %>').val($('#autoUpdateHistoryFilter<%=ViewModel.Filter.Selected %>').val());
                }
            }

            <% if(ViewModel.Filter.Page > 0) { %>
                $('.prevhistorypage').removeClass('notshown');
            <% } else { %>
                $('.prevhistorypage').addClass('notshown');
            <% } %>
            $('.historyshown').html('<%= ViewModel.Filter.Page * 10 + 1 %> - <%= ViewModel.Filter.Page * 10 + ViewModel.History.Count() %> of <%= ViewModel.Amount %> shown');
            <% if(ViewModel.Amount > ViewModel.Filter.Page * 10 + ViewModel.History.Count()) { %>
                $('.nexthistorypage').removeClass('notshown');
            <% } else { %>
                $('.nexthistorypage').addClass('notshown');
            <% } %>
            <% if(ConfigurationManager.AppSettings[AppSettings.ShowAllAutoUpdateHistory] != "1" || ViewModel.Amount < 11) { %>
                $('.historyshown').parent().hide();
            <% } else { %>
                $('.historyshown').parent().show();
            <% } %>

            $('#autoUpdateHistoryFilter1').LSSlimSelect(false, 'width: 175px;');
            $('#autoUpdateHistoryFilter5').LSSlimSelect(false, 'width: 175px;');
        });
    <% } %>
</script>

<% if (ViewModel.Any) { %>
    <table id="autoUpdateHistoryTable" data-testid="autoUpdateHistoryTable" cellspacing="0" cellpadding="0" class="configtable" style="*table-layout: fixed;">
        <thead>
            <tr class="targetssortrow">
                <th>&nbsp;</th>
                <th>Description</th>
                <th>Version</th>
                <th>Installation date</th>
                <% if(ViewModel.Servers.Count() > 1) { %>
                    <th>Server</th>
                <% } %>
                <th>Status</th>
            </tr>
            <tr>
                <th>&nbsp;</th>
                <th><input type="text" id="autoUpdateHistoryFilter3" class="filtercol" rel="3" value="<%=System.Web.HttpUtility.HtmlEncode(ViewModel.Filter.Description) %>"/></th>
                <th><input type="text" id="autoUpdateHistoryFilter2" class="filtercol" rel="2" value="<%=System.Web.HttpUtility.HtmlEncode(ViewModel.Filter.Version) %>"/></th>
                <th>&nbsp;</th>
                <% if(ViewModel.Servers.Count() > 1) { %>
                    <th>
                        <select rel="1" id="autoUpdateHistoryFilter1">
                            <option value="">All</option>
                            <% foreach (var server in ViewModel.Servers) { %>
                                <option value="<%= System.Web.HttpUtility.HtmlEncode(server) %>" <%= String.Equals(server, ViewModel.Filter.ScanServer, StringComparison.InvariantCultureIgnoreCase) ? "selected=\"selected\"" : ""  %>><%= System.Web.HttpUtility.HtmlEncode(server) %></option>
                            <% } %>
                        </select>
                    </th>
                <% } %>
                <th>
                    <select rel="5" id="autoUpdateHistoryFilter5">
                        <option value="">All</option>
                        <% foreach (var options in Statuses) { %>
                            <option value="<%= System.Web.HttpUtility.HtmlEncode(options.Id) %>" <%= options.Id == ViewModel.Filter.Status ? "selected=\"selected\"" : ""  %> style="color: <%= options.Color %>;"><%= System.Web.HttpUtility.HtmlEncode(options.Name) %></option>
                        <% } %>
                    </select>
                </th>
            </tr>
        </thead>
        <tbody>
            <% foreach (var log in ViewModel.History) {%>
                <tr>
                    <td><%= new LsIconControl(log.Status.GetIcon(), "", 12) %></td>
                    <td><div class="autoUpdateDescription" title="<%= System.Web.HttpUtility.HtmlEncode(log.Description) %>"><%= System.Web.HttpUtility.HtmlEncode(log.Description) %></div></td>
                    <td><%= System.Web.HttpUtility.HtmlEncode(log.Version) %></td>
                    <td><%= System.Web.HttpUtility.HtmlEncode((log.InstallationDate.ToString(LS.User.Current().DateTimeFormat))) %></td>
                    <% if(ViewModel.Servers.Count() > 1) { %>
                        <td><%= System.Web.HttpUtility.HtmlEncode(log.ScanServer) %></td>
                    <% } %>
                    <td style="color: <%= log.Status.GetColor() %>;">
                        <%= System.Web.HttpUtility.HtmlEncode(log.Status.GetDescription()) %>
                    </td>
                </tr>
            <% } %>
        </tbody>
    </table>
<% } else { %>
    No auto-updates have been installed yet.
<% } %>

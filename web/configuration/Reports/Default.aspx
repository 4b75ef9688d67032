<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_Dashboard_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>Alert reports | Configuration</title>
    <script type="text/javascript">
        var actions = '<%= LS.General.PathPrefix() %>configuration/Reports/Dashboardactions.aspx';
        function answer(data) {
            data = JSON.parse(data);
            if (data.Error) { CustomAlert(data.Emsg, 'Error', 'error'); return false; }
            return true;
        }
        $(document).on('click', '.addpage', function (e) {
            e.preventDefault();
            StandardDialog(actions + '?action=addpage', 'Add page', function (data) { if (answer(data)) location.reload(); });
        });
        $(document).on('click', '.deletepage', function (e) {
            e.preventDefault();
            $.post(actions + '?action=deletepage', { id: $(this).attr('data-id') }, function (data) { if (answer(data)) location.reload(); });
        });
        $(document).on('click', '.showdetails', function (e) {
            e.preventDefault();
            var details = $(this).closest('.dashboardpage').find('.details');
            if (details.is(':empty')) details.load(actions + '?action=showdashboarddetails&id=' + details.attr('data-id'));
            else details.empty();
        });
        $(document).on('click', '.addrep', function (e) {
            e.preventDefault();
            var list = $(this).parent().next('ul').prop('id').split('_');
            StandardDialog(actions + '?action=addreport&id=' + list[1] + '&priority=' + list[0].substring(4), 'Add report', function (data) {
                if (answer(data)) $('.details[data-id=' + list[1] + ']').empty().load(actions + '?action=showdashboarddetails&id=' + list[1]);
            });
        });
        $(document).on('change', '.showcolor', function () {
            $.post(actions + '?action=showcolor', { id: $(this).prop('id'), value: $(this).is(':checked') }, answer);
        });
        $(document).on('click', '.removerep', function (e) {
            e.preventDefault();
            var li = $(this).closest('li');
            $.post(actions + '?action=removerep', { id: li.prop('id').split('_')[0] }, function (data) { if (answer(data)) li.remove(); });
        });
        $(document).on('click', '.up, .down', function (e) {
            e.preventDefault();
            var li = $(this).closest('li');
            if ($(this).hasClass('up')) li.insertBefore(li.prev('li:not(.dummy)')); else li.insertAfter(li.next('li:not(.dummy)'));
            li.parent().trigger('sortupdate');
        });
        $(document).on('click', '#saverefresh', function (e) {
            e.preventDefault();
            $.post(actions + '?action=saverefresh', { refresh: $('#refresh').val() }, answer);
        });
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Alert reports</div>
    <div class="content">
        <label for="refresh">Reload the alert report widget every</label>
        <input type="text" id="refresh" class="number" style="width: 40px;" value="<%= Advancedsettings.Rows.Count > 0 ? Advancedsettings.Rows[0]["Refresh"] : -1 %>" /> minutes (-1: never)
        <a href="#" class="btn" id="saverefresh">Save</a>
        <br /><br />
        <a href="#" class="btn addpage">Add page</a>
        <% foreach (System.Data.DataRow pageRow in Pages.Rows) {
               System.Data.DataRow[] count = Reportpages.Select("PageID = " + pageRow["PageID"]); %>
        <div class="dashboardpage">
            <img src="<%= LS.General.PathPrefix() %>images/<%: pageRow["PageImage"] %>" width="16" height="16" />
            <span class="bigt"><%: pageRow["PageName"] %></span> <span class="lg">(<%= count.Length > 0 ? count[0]["Total"] : 0 %> reports)</span>
            <a href="#" class="showdetails">Details</a> <a href="#" class="deletepage" data-id="<%= pageRow["PageID"] %>">Delete</a>
            <div class="details" data-id="<%= pageRow["PageID"] %>"></div>
        </div>
        <% } %>
    </div>
</asp:Content>

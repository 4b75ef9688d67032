<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_Widgets_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>Widgets | Configuration</title>
    <script type="text/javascript">
        $(document).ready(function () {
            $("#navigationLeft a#widgets").addClass("active");
        });
        $(document).on('click', '.addwidget', function (e) {
            e.preventDefault();
            StandardDialog($(this).attr('href'), $(this).attr('rel'), function (data) {
                data = JSON.parse(data);
                if (data.Error) { CustomAlert(data.Emsg, 'Error', 'error'); return false; }
                location.reload();
            });
        });
        $(document).on('click', '.deletewidget', function (e) {
            e.preventDefault();
            var id = $(this).attr('data-id');
            CustomConfirmdialog('Are you sure you want to delete this widget?', function (ok) {
                if (!ok) return;
                $.post('<%= LS.General.PathPrefix() %>configuration/Widgets/WidgetActions.aspx?action=deletewidget', { id: id }, function (data) {
                    data = JSON.parse(data);
                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error'); else location.reload();
                });
            });
        });
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Widgets</div>
    <div class="content">
        <table class="configtable" id="standardwidgets">
            <tr><th></th><th>Widget</th><th>Page</th><th>Categories</th></tr>
            <% foreach (System.Data.DataRow row in StandardWidgets.Rows) { %>
            <tr>
                <td><img src="<%= LS.General.PathPrefix() + row["Icon"] %>" width="16" height="16" title="<%: getFileName(row["Icon"].ToString()) %>" /></td>
                <td><%: row["Controlname"] %></td>
                <td><%: row["URL"] %></td>
                <td><%: string.Join(", ", GetWidgetCategories((int)row["Category"])) %></td>
            </tr>
            <% } %>
        </table>
        <br />
        <div class="configbartop">Custom widgets</div>
        <a class="btn addwidget" rel="Add widget" href="<%= LS.General.PathPrefix() %>configuration/Widgets/WidgetActions.aspx?action=addwidget">Add widget</a>
        <table class="configtable" id="customwidgets">
            <tr><th></th><th>Widget</th><th>Page</th><th></th></tr>
            <% foreach (System.Data.DataRow row in Widgets.Rows) { %>
            <tr>
                <td><img src="<%= LS.General.PathPrefix() + row["Icon"] %>" width="16" height="16" title="<%: getFileName(row["Icon"].ToString()) %>" /></td>
                <td><%: row["Controlname"] %></td>
                <td><%: row["URL"] %></td>
                <td><a href="#" class="deletewidget" data-id="<%= row["ControlID"] %>">Delete</a></td>
            </tr>
            <% } %>
        </table>
    </div>
</asp:Content>

<%@ Page Language="C#" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" Inherits="Controls_chart" %>
<%@ Import Namespace="LS" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text("<%= Tr.Do("Chart", Tr.TranslationEncoding.Backslash) %><% if (ViewModel.Title != "") { %>: <%= HttpUtility.JavaScriptStringEncode(ViewModel.Title) %><% } %>");
        <% if (ViewModel.Error == "" && ViewModel.Values.Count > 0) { %>
        new Chart(document.getElementById('chart<%= TabControlID %>').getContext('2d'), {
            type: '<%= ViewModel.Charttype.SelectedValue == "column" ? "bar" : "pie" %>',
            data: {
                labels: [<%= string.Join(",", ViewModel.Labels.ConvertAll(label => "\"" + HttpUtility.JavaScriptStringEncode(label) + "\"")) %>],
                datasets: [{ label: "<%= HttpUtility.JavaScriptStringEncode(ViewModel.Title) %>", data: [<%= string.Join(",", ViewModel.Values) %>], backgroundColor: graphLineColors }]
            },
            options: { responsive: true, maintainAspectRatio: false, plugins: { legend: { display: <%= ViewModel.ChkShowlegend.Checked ? "true" : "false" %>, position: '<%= ViewModel.Drplegendposition.SelectedValue %>' } } }
        });
        <% } %>
    });
</script>
<form id="WidgetForm" runat="server" target="frmwidget">
<div class="dragbox-content">
    <div class="editpanel" style="display: none">
        <table width="100%">
            <tr><td><%= Tr.Do("Chart") %>:</td><td><asp:RadioButtonList ID="charttype" runat="server" RepeatColumns="2"></asp:RadioButtonList></td></tr>
            <tr><td><%= Tr.Do("Report") %>:</td><td><asp:DropDownList ID="report" runat="server" style="width: 260px"></asp:DropDownList></td></tr>
            <tr><td><%= Tr.Do("Show top") %>:</td><td><asp:TextBox ID="txtshowtop" runat="server" CssClass="number" Width="50px"></asp:TextBox></td></tr>
            <tr><td><%= Tr.Do("Height") %>:</td><td><asp:TextBox ID="txtheight" runat="server" CssClass="number" Width="50px"></asp:TextBox> px</td></tr>
            <tr><td></td><td><asp:CheckBox ID="chkdatatable" runat="server" /></td></tr>
            <tr><td></td><td><asp:CheckBox ID="chkShowlegend" runat="server" /> <asp:DropDownList ID="drplegendposition" runat="server"></asp:DropDownList></td></tr>
            <tr><td></td><td><asp:Button ID="save" runat="server" CssClass="widgetssavebutton" /></td></tr>
        </table>
    </div>
    <% if (ViewModel.Error != "") { %>
    <span class="rred"><%= HttpUtility.HtmlEncode(ViewModel.Error) %></span>
    <% } else { %>
    <div style="height: <%= ViewModel.Height %>px;"><canvas id="chart<%= TabControlID %>"></canvas></div>
    <% } %>
    <asp:DataGrid ID="tabledata" runat="server" CssClass="reporttable" Width="100%"></asp:DataGrid>
</div>
</form>

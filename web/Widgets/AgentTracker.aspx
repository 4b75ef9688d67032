<%@ Page Language="C#" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" Inherits="Widgets_AgentTracker" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text("<%= Tr.Do("Agent tracker", Tr.TranslationEncoding.Backslash) %>: <%= HttpUtility.JavaScriptStringEncode(ViewModel.Title) %>");
        <% if (ViewModel.Error == "") { %>
        new Chart(document.getElementById('agentTracker<%= TabControlID %>').getContext('2d'), {
            type: '<%= ViewModel.ChartType.SelectedValue == "line" ? "line" : "bar" %>',
            data: {
                labels: [<%= string.Join(",", ViewModel.Labels.ConvertAll(label => "'" + label + "'")) %>],
                datasets: [<% for (int i = 0; i < ViewModel.Series.Count; i++) { %>{ label: "<%= HttpUtility.JavaScriptStringEncode(ViewModel.Series[i].Key) %>", data: [<%= string.Join(",", ViewModel.Series[i].Value) %>], borderColor: graphLineColors[<%= i %>], backgroundColor: graphLineColors[<%= i %>], fill: false }, <% } %>]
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
            <tr><td><%= Tr.Do("Team") %>:</td><td><asp:DropDownList ID="Selectteams" runat="server"></asp:DropDownList></td></tr>
            <tr><td><%= Tr.Do("Agent") %>:</td><td><asp:DropDownList ID="selectagent" runat="server"></asp:DropDownList> <asp:DropDownList ID="selectagent2" runat="server"></asp:DropDownList></td></tr>
            <tr><td><%= Tr.Do("Report") %>:</td><td><asp:DropDownList ID="selectreport" runat="server"></asp:DropDownList></td></tr>
            <tr><td><%= Tr.Do("Time Range") %>:</td><td><input type="radio" id="rangeTypeAT1" name="rangeTypeAT" value="1" runat="server"/> <select id="rangeselect" runat="server"></select></td></tr>
            <tr><td></td><td><input type="radio" id="rangeTypeAT2" name="rangeTypeAT" value="2" runat="server"/> <asp:TextBox ID="txtrange1" runat="server" Width="90px"></asp:TextBox> - <asp:TextBox ID="txtrange2" runat="server" Width="90px"></asp:TextBox></td></tr>
            <tr><td><%= Tr.Do("Chart") %>:</td><td><asp:RadioButtonList ID="charttype" runat="server" RepeatColumns="2"></asp:RadioButtonList></td></tr>
            <tr><td></td><td><asp:CheckBox ID="chkagentdata" runat="server" /></td></tr>
            <tr><td></td><td><asp:CheckBox ID="chkdatatable" runat="server" /></td></tr>
            <tr><td></td><td><asp:CheckBox ID="chkShowlegend" runat="server" /> <asp:DropDownList ID="drplegendposition" runat="server"></asp:DropDownList></td></tr>
            <tr><td></td><td><asp:Button ID="save" runat="server" CssClass="widgetssavebutton" /></td></tr>
        </table>
    </div>
    <% if (ViewModel.Error != "") { %>
    <span class="rred"><%= HttpUtility.HtmlEncode(ViewModel.Error) %></span>
    <% } else { %>
    <div style="height: 200px;"><canvas id="agentTracker<%= TabControlID %>"></canvas></div>
    <% if (ViewModel.ChkDatatable.Checked) { %>
    <table class="reporttable agenttrackerdata" width="100%">
        <tr><th></th><% foreach (var series in ViewModel.Series) { %><th><%= HttpUtility.HtmlEncode(series.Key) %></th><% } %></tr>
        <% for (int i = 0; i < ViewModel.Labels.Count; i++) { %>
        <tr><td><%= ViewModel.Labels[i] %></td><% foreach (var series in ViewModel.Series) { %><td><%= series.Value[i] %></td><% } %></tr>
        <% } %>
    </table>
    <% } } %>
</div>
</form>

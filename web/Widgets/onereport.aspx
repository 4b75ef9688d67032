<%@ Page Language="C#" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" Inherits="Widgets_onereport" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="LS" %>
<script type="text/javascript">
    $('#WTitle<%= TabControlID %>').text("<%= HttpUtility.JavaScriptStringEncode(title) %> (<%= count %>)");
</script>
<form id="WidgetForm" runat="server" target="frmwidget">
<div class="dragbox-content" style="padding: 0;">
    <div class="editpanel" style="display: none">
        <table border="0" cellspacing="2" cellpadding="2">
            <tr><td><%= Tr.Do("Report") %>:</td><td><asp:DropDownList ID="report" runat="server"></asp:DropDownList></td></tr>
            <tr><td><%= Tr.Do("Height") %>:</td><td><asp:TextBox ID="txtheight" runat="server"></asp:TextBox></td></tr>
            <tr><td><%= Tr.Do("Limit results") %>:</td><td><asp:TextBox ID="txtTop" runat="server"></asp:TextBox></td></tr>
            <tr><td>&nbsp;</td><td><asp:Button ID="save" runat="server" CssClass="widgetssavebutton"></asp:Button></td></tr>
        </table>
    </div>
    <% if (errormessage != "") { %><p style="color: red; margin-left: 15px"><%= HttpUtility.HtmlEncode(errormessage) %></p><% } else { %>
    <div style="overflow: auto;<% if (height != "") { %> height: <%= height %>px;<% } %>">
        <table class="reporttable" cellpadding="0" cellspacing="0" width="100%">
            <thead><tr><% foreach (DataColumn column in result.Columns) if (column.ColumnName != "AssetID" && column.ColumnName != "thestate") { %><th><%= HttpUtility.HtmlEncode(column.ColumnName) %></th><% } %></tr></thead>
            <tbody>
            <% foreach (DataRow row in result.Rows) { %>
                <tr<% if (hasthestate && row["thestate"].ToString() != "1") { %> class="lgr"<% } %>>
                <% foreach (DataColumn column in result.Columns) if (column.ColumnName != "AssetID" && column.ColumnName != "thestate") { string text = row[column] is DateTime ? ((DateTime)row[column]).ToString(LS.User.Current().DateTimeFormat) : row[column].ToString(); %>
                    <td><% if (hasassetid) { %><a href="<%= General.PathPrefix() %>asset.aspx?AssetID=<%= row["AssetID"] %>"><%= HttpUtility.HtmlEncode(text) %></a><% } else { %><%= HttpUtility.HtmlEncode(text) %><% } %></td>
                <% } %>
                </tr>
            <% } %>
            </tbody>
        </table>
    </div>
    <% } %>
</div>
</form>

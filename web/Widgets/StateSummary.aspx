<%@ Page Language="C#" Inherits="Widgets_StateSummary" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Data" %>
<script type="text/javascript">
    $('#WTitle<%= TabControlID %>', window.top.document).text(" <%= HttpUtility.JavaScriptStringEncode(title) %>");
    $(document).off('change', '#statesummary<%= TabControlID %> .statechoice');
    $(document).on('change', '#statesummary<%= TabControlID %> .statechoice', function () {
        var excluded = [];
        $('#statesummary<%= TabControlID %> .statechoice:not(:checked)').each(function () { excluded.push($(this).val()); });
        $('#statesummary<%= TabControlID %> input[name$=excludestates]').val(excluded.join('~'));
    });
</script>
<div class="dragbox-content" id="statesummary<%= TabControlID %>">
    <form id="WidgetForm" runat="server">
        <div class="editpanel" style="display: none; padding: 4px;">
            <%= LS.Tr.Do("Report") %>: <asp:DropDownList ID="report" runat="server" /><br />
            <% foreach (DataRow state in allstates.Rows) { %>
            <label><input type="checkbox" class="statechoice" value="<%= state["ticketstateid"] %>" <% if (("~" + statesstr + "~").Contains("~" + state["ticketstateid"] + "~")) { %>checked="checked"<% } %> /> <%: state["statename"] %></label><br />
            <% } %>
            <asp:HiddenField ID="excludestates" runat="server" />
            <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />
        </div>
    </form>
    <table class="widget2table" width="100%" cellpadding="1" cellspacing="0">
        <tr><th></th><% foreach (DataRow state in states.Rows) { %><th><%: state["statename"] %></th><% } %><th><%= LS.Tr.Do("Total") %></th></tr>
        <% foreach (DataRow row in result.Rows) { %>
        <tr><td><%: row["name"] %></td><% foreach (DataRow state in states.Rows) { %><td align="right"><%= row[state["statename"].ToString()] %></td><% } %><td align="right"><b><%= row["Total"] %></b></td></tr>
        <% } %>
    </table>
</div>
<%= AutoRefresh(300) %>

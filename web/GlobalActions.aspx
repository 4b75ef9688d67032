<%@ Assembly Name="HtmlAgilityPack" %>
<%@ Page Language="c#" Trace="False" CompilerOptions="/optimize+" CodeBehind="GlobalActions.aspx.cs" Inherits="GlobalActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" ValidateRequest="false" %>

<% if (Request["action"] == "shortcutinfo") { %>
    <script type="text/javascript">
        $(document).ready(function () {
            $('#shortcutinfofrm').closest('.ui-dialog').find('#dialogCancel').remove();
        });
    </script>
    <form id="shortcutinfofrm">
        <b style="float: left; margin-left: 35px; margin-bottom: 10px;"><%= LS.Tr.Do("Keyboard shortcuts") %>:</b><br class="clear"/>
        <table class="configtable" style="margin-left: 50px;">
            <thead><tr><th><%= LS.Tr.Do("Key") %></th><th><%= LS.Tr.Do("Purpose") %></th></tr></thead>
            <tbody>
                <%
                    lock (LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.Shortcuts))
                    {
                        foreach (LS.Models.Helpdesk.HDShortcut shortcut in LS.Controllers.Helpdesk.HDShortcutController.GetClonedCachedShortcuts().Values)
                        {
                            if ((shortcut.ShortcutID == 3 || shortcut.ShortcutID == 10) && !LS.User.Current().IsAgent())
                                continue;

                            %>
                            <tr><td style="text-align: center;"><%= shortcut.Key %></td><td><%: shortcut.GetEffectTranslation() %><%: shortcut.ShortcutID == 9 || shortcut.ShortcutID == 10 ? " *" : "" %></td></tr>
                            <%
                        }
                    }
                %>
                <tr><td style="text-align: center;">Ctrl + Enter</td><td><%= LS.Tr.Do("Send note") %> **</td></tr>
            </tbody>
        </table>
        <br class="clear"/>
        <br />
        <i style="font-size: 11px; margin-left: 50px;">* <%= LS.Tr.Do("Only work on single ticket page") %></i>
        <br/>
        <i style="font-size: 11px; margin-left: 50px;">** <%= LS.Tr.Do("Only works on single ticket and new ticket pages") %></i>
    </form>
<% } %>

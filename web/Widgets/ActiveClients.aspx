<%@ Page Language="C#" Inherits="Widgets_ActiveClients" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<script runat="server">

</script>

<div class="dragbox-content">
    <script type="text/javascript">
        $(document).ready(function () {

            if ($('#agentsTbl<%=TabControlID%>').children().length == 0) {
                $("#agentsearch<%=TabControlID%>").parent().hide();
                $('#agentsTbl<%=TabControlID%>').append('<tr><td>' + htmlEncode('<%=LS.Tr.Do("No users active", LS.Tr.TranslationEncoding.JavaScriptEncoded)%>') + '.<\/td><\/tr>');
            }

            $("#agentsearch<%=TabControlID%>").on("keyup", function () {
                var search = $('#agentsearch<%=TabControlID%>').val();
                if (search == '') $("#agentsTbl<%=TabControlID%> tbody tr").show();
                else {
                    $("#agentsTbl<%=TabControlID%> tbody tr").hide();
                    $("#agentsTbl<%=TabControlID%> tbody tr td:nth-child(2):Contains('" + search + "')").parent().show();
                    $("#agentsTbl<%=TabControlID%> tbody tr td:nth-child(3):Contains('" + search + "')").parent().show();
                }
            });

            $('#WTitle<%= TabControlID %>', window.top.document).text('<%=LS.Tr.Do("Active users", LS.Tr.TranslationEncoding.JavaScriptEncoded) %>');
        })
        
    </script>
    <div style="margin:5px;">
        <span style="margin-right: 5px;"><%=LS.Tr.Do("Search", Tr.TranslationEncoding.HTMLEncoded )%> </span><input id="agentsearch<%=TabControlID%>" type="text" style="width: 202px;"/>
    </div>
    <div class="lijntje"></div>
    <table id="agentsTbl<%= TabControlID %>" style="width: 100%; margin-top:5px;">
        <% foreach(System.Data.DataRow client in this.ActiveClients.Rows) { %>
            <tr>
                <td><img src="<%= LS.General.PathPrefix() %>Thumbnail.aspx?user=<%= HttpUtility.UrlEncode(client["username"].ToString()) %>&amp;domain=<%= HttpUtility.UrlEncode(client["userdomain"].ToString()) %>&amp;size=20&amp;file=<%= client["img"] + LS.WS.HelpdeskActions.GetUserImageVersion("", client["userdomain"].ToString(), client["username"].ToString()) %>" alt="" width="20" height="20" hspace="6" style="margin: 0px;" class="avatar"></td>
                <td class="stippel" style="width: 100%;">
                    <% if(LS.User.Current().IsInRole(LS.Enums.Permission.LT) && !(client["username"].ToString() == "Unauthenticated" && client["userdomain"].ToString() == "..")) { %>
                        <a class="popup clientname" rel="u||<%=client["userdomain"] %>||<%=client["username"] %>" style="margin-left: 10px; color: #0084B4;" href="<%= LS.General.PathPrefix() %>user.aspx?username=<%=client["username"]%>&amp;userdomain=<%=client["userdomain"]%>"><%=client["name"] %></a>
                    <% } else { %>
                        <span style="color: #0084B4; cursor: pointer; margin-left: 10px;" class="popup" rel="hdu||<%=client["userid"]%>" href="#"><%=client["name"]%></span>
                    <% } %>
                </td>
            </tr>    
        <% } %>
    </table>
    <%= AutoRefresh(50) %>
</div>

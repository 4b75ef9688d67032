<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ActiveAgents.aspx.cs" Inherits="Widgets_ActiveAgents" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<div class="dragbox-content">
    <script type="text/javascript">
        $(document).ready(function() {

            if ($('#agentsTbl<%=TabControlID%>').children().length == 0) {
                $("#agentsearch<%=TabControlID%>").parent().hide();
                $('#agentsTbl<%=TabControlID%>').append('<tr><td><%=LS.Tr.Do("No other agents in your team(s) active", LS.Tr.TranslationEncoding.JavaScript)%>.<\/td><\/tr>');
            }

            $("#agentsearch<%=TabControlID%>").on("keyup", function() {
                var search = $('#agentsearch<%=TabControlID%>').val();
                if (search == '') $("#agentsTbl<%=TabControlID%> tbody tr").show();
                else {
                    $("#agentsTbl<%=TabControlID%> tbody tr").hide();
                    $("#agentsTbl<%=TabControlID%> tbody tr td:nth-child(2):Contains('" + search + "')").parent().show();
                    $("#agentsTbl<%=TabControlID%> tbody tr td:nth-child(3):Contains('" + search + "')").parent().show();
                }
            });

            $('#WTitle<%=TabControlID%>', window.top.document).text('<%=LS.Tr.Do("Active agents", LS.Tr.TranslationEncoding.JavaScript)%>');
        });
        
    </script>
    <div style="margin:5px;">
        <span style="margin-right: 5px;"><%=LS.Tr.Do("Search", LS.Tr.TranslationEncoding.Html)%> </span><input id="agentsearch<%=TabControlID%>" type="text" style="width: 202px;"/>
    </div>
    <div class="lijntje"></div>
    <table id="agentsTbl<%=TabControlID%>" style="width: 100%; margin-top:5px;">
        <% foreach (System.Data.DataRow agent in ActiveAgents.Rows) { %>
            <tr>
                <td><img src="<%=LS.General.PathPrefix()%>Thumbnail.aspx?user=<%=HttpUtility.UrlEncode(agent["username"].ToString())%>&amp;domain=<%=HttpUtility.UrlEncode(agent["userdomain"].ToString())%>&amp;size=20&amp;file=<%=HttpUtility.UrlEncode(agent["img"].ToString())%><%=LS.WS.HelpdeskActions.GetUserImageVersion("", agent["userdomain"].ToString(), agent["username"].ToString())%>" alt="" width="20" height="20" hspace="6" style="margin: 0px;" class="avatar"></td>
                <td class="stippel" style="width: 100%;">
                    <% if (LS.User.Current().IsInRole(LS.Enums.Permission.ReadOnly) && (agent["username"].ToString() != "Unauthenticated" || agent["userdomain"].ToString() != "..")) { %>
                        <a class="popup clientname" rel="u||<%=HttpUtility.HtmlAttributeEncode(agent["userdomain"].ToString())%>||<%=HttpUtility.HtmlAttributeEncode(agent["username"].ToString())%>" style="margin-left: 10px; color: #0084B4;" href="<%=LS.General.PathPrefix()%>user.aspx?username=<%=HttpUtility.UrlEncode(agent["username"].ToString())%>&amp;userdomain=<%=HttpUtility.UrlEncode(agent["userdomain"].ToString())%>"><%=HttpUtility.HtmlEncode(agent["name"].ToString())%></a>
                    <% } else { %>
                        <span style="font-weight: bold; cursor: pointer; margin-left: 10px;" class="popup" rel="hdu||<%=HttpUtility.HtmlAttributeEncode(agent["userid"].ToString())%>" href="#"><%=HttpUtility.HtmlEncode(agent["name"].ToString())%></span>
                    <% } %>
                </td>
            </tr>    
        <% } %>
    </table>
    <%=AutoRefresh(50)%>
</div>

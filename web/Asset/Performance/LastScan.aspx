<%@ Page Language="C#" EnableViewState="false" Inherits="Asset_Performance_LastScan" CodeBehind="LastScan.aspx.cs" %>

<table width="100%" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td class="mhead">
            <table width="100%" cellspacing="0" cellpadding="0" border="0">
                <tbody>
                <tr>
                    <td>
                        <% 
                            if (LastScan != null)
                            { %>
                            Last scan attempt:&nbsp;<%=Server.HtmlEncode(LastScan.Value.ToString(LS.User.Current().DateTimeFormat))%>
                        <% } %>                       
                    </td>
                </tr>
                </tbody>
            </table>
        </td>
    </tr>
</table>

<%@ Page Language="C#" AutoEventWireup="false" ContentType="text/html" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %>
<%@ import Namespace="LS" %>

<% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View); %>

<table width="100%" border="0" cellspacing="1" cellpadding="0">
    <tr>
        <td>
            <table width="100%" border="0" cellspacing="0" cellpadding="0">
                <tr>
                    <td>
                        <table border="0" cellspacing="0" cellpadding="0">
                            <tr>
                                <td valign="top">
                                    <img src="<%= General.PathPrefix() %>images/report.png" width="48" height="48" hspace="4" />
                                </td>
                                <td>
                                    <table border="0" cellspacing="2" cellpadding="0">
                                        <tr>
                                            <td class="lijntje">
                                                <font size="4"><b>
                                                                   <%: Request["AssetID"] %>
                                                                   <% Server.Execute("incdescription.aspx?" + Request.ServerVariables["QUERY_STRING"]); %></b></font>
                                            </td>
                                        </tr>
                                        <tr>
                                            <td class="bigt">
                                                Configuration report
                                            </td>
                                        </tr>
                                    </table>
                                </td>
                            </tr>
                        </table>
                    </td>
                </tr>
            </table>
            <% Server.Execute("inc-comptitel.aspx?" + Request.ServerVariables["QUERY_STRING"]); %>
        </td>
    </tr>
</table>

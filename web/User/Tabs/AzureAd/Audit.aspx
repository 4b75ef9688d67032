<%@ Page Language="C#" CodeBehind="Audit.aspx.cs" Inherits="User_Tabs_AzureAd_Audit" %>

<div data-parent-id="2" data-id="6" class="userdataTab">
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px; margin-top: -1px;">
        <img src="<%=General.PathPrefix()%>images/<%: OnPremisesAdUserDataType.AuditInformation.GetIcon() %>" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;
        <%: "Microsoft Entra ID (Azure Active Directory)" %> Audit Information
        <span id="lastuserscan" class="lastuserscan">
            <%if (AzureAdUser != null && AzureAdUser.LastChanged != null)
                { %>
                &nbsp;-&nbsp;
                Last scan attempt:&nbsp;<%: AzureAdUser.LastChanged.Value.ToString(User.Current().DateTimeFormat) %>
            <%
                } %>
        </span>
    </div>
    <% if (AzureAdUser == null || AzureAdUser.AuditLog.Count == 0)
        { %>
            <div style="margin: 10px;">No data found.</div>
    <% }
        else
        { %>
            <div class="inline-block">
                <table width="100%" cellspacing="0" cellpadding="2" border="0">
                    <tr>
                        <td width="100%" align="right" valign="middle" colspan="6"><div align="left"><img src="<%= General.PathPrefix()%>images/auditlogentries.png" alt="" width="16" height="16" hspace="2" border="0" align="absmiddle" /><strong>Audit logging history</strong></div></td>
                    </tr>
                    <% int u = 0;
                       foreach (var e in AzureAdUser.AuditLog)
                        {
                    %>
                    <tr style="background: <%= u % 2 == 0 ? "none" : "#eeeeea" %>;">
                        <td align="left" valign="middle">&#8226; &nbsp;<%: e.ActivityDateTime.ToString(User.Current().DateTimeFormat)%></td>
                        <td align="left" valign="middle">&nbsp;</td>
                        <td align="left" valign="middle"><%: e.Category%></td>
                        <td align="left" valign="middle">&nbsp;</td>
                        <td align="left" valign="middle"><%: e.ActivityDisplayName%><% if (e.TargetResources != null && e.TargetResources.Count > 0)
                                { %>
                                </a>
                                &nbsp;
                                &nbsp;
                                <%}
                                else
                                { %>
                                &nbsp;
                                <% } %>
                        </td>
                        <td align="left" valign="middle">
                            <% if (e.TargetResources != null)
                                { %>
                                <%=e.TargetResources.Count%>
                                <%= (e.TargetResources.Count == 1) ? "resource" : "resources" %>
                                <% } %>
                        </td>
                    </tr>
                    <% u++;
                        } %>
                </table>
            </div>
        <% } %>
    <br class="clear" />
</div>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="KeyboardLayouts.aspx.cs" Inherits="Asset_Summary_KeyboardLayouts" EnableViewState="false" %>
<%
    if (KeyboardLayouts.Any())
    {
%>
    <td width="90" align="right" valign="top"><strong>Keyboard:</strong>&nbsp;</td>
    <td align="left" class="stippel">
        <%
            foreach (var k in KeyboardLayouts)
            {
        %>
            <img align="absbottom" alt="" height="16" src="<%=General.PathPrefix()%>images/keyboard.png" width="16" />&nbsp;
            <%=Server.HtmlEncode(k.DisplayName + " (" + k.Variant + ")")%><a href="https://kbdlayout.info/<%=Server.UrlEncode(k.FileName)%>" target="_blank"><img src="<%=General.PathPrefix()%>images/link.gif" alt="link" width="26" height="12"/></a>
            <br />
        <%
            }
        %>
    </td>
<%
    }
%>

<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Asset/Aws/Aws.master" Inherits="Asset_Aws_AwsConfig" EnableViewState="false" %>
<asp:Content ID="AwsContentBody" ContentPlaceHolderID="AwsContent" runat="Server">
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <% if (sectionName != null) { %>
        <tr>
            <td width="50%" valign="middle" class="compmenu" style="border-bottom: 1px solid #CCCCCC; white-space: nowrap;">
                <img src="<%= imagePath %>" alt="" width="16" height="16" hspace="1" align="absbottom" />
                <strong><%: sectionName %></strong>
            </td>
        </tr>
        <% } %><% Server.Execute(sectionPath); %>
    </table>
    <br />
</asp:Content>

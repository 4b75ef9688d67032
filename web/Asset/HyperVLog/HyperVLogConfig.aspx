<%@ Page Title="" Language="C#" MasterPageFile="~/Asset/HyperVLog/HyperVLog.master"
    AutoEventWireup="true" CodeBehind="HyperVLogConfig.aspx.cs" Inherits="Asset_HyperVLog_HyperVLogConfig" EnableViewState="false" %>

<asp:Content ContentPlaceHolderID="HyperVLogContent" runat="server">

    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <% Server.Execute(lastScanRowPath); %><% Server.Execute(sectionPath); %>
    </table>
    <br />
</asp:Content>

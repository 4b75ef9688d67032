<%@ Page Language="C#" MasterPageFile="Reports.master" AutoEventWireup="true" Inherits="reporttest" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title><%: ViewModel.Title %></title>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <iframe id="reportframe" src="<%= LS.General.PathPrefix() %>ReportInsert.aspx?<%: Request.QueryString %>" style="border: none; width: calc(100% - <%: LS.General.GetNavigationLeftWidth() + 10 %>px); height: 90vh; margin-left: <%: LS.General.GetNavigationLeftWidth() + 5 %>px;"></iframe>
</asp:Content>

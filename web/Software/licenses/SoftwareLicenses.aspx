<%@ Page Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" Inherits="Software_licenses_SoftwareLicenses" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>Software licenses | Software</title>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <table class="configtable" id="tbllicenses">
        <thead><tr><th>License</th></tr></thead>
        <tbody>
        <% foreach (System.Data.DataRow dr in TblLicenses.Rows) { %>
            <tr id="<%= dr["LicenseID"] %>"><td><%= HttpUtility.HtmlEncode(dr["Name"]) %></td></tr>
        <% } %>
        </tbody>
    </table>
</asp:Content>

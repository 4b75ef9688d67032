<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_LicenseSaveKey" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<form id="form1" runat="server" class="frmConfigPopup">
    <asp:TextBox ID="licensekey" runat="server" TextMode="MultiLine" Columns="70" Rows="10" CssClass="required" spellcheck="false" />
</form>

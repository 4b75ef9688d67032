<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProductKeysActions.aspx.cs" Inherits="Configuration_ProductKeys_ProductKeysActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><%
    Response.CacheControl = "no-cache";
    if (!IsPostBack && Request["action"] == "frmaddproductkey") { %><form id="Form1" runat="server" class="frmConfigPopup">
    <label style="width:100px;">Product:</label><asp:TextBox ID="Product" runat="server" CssClass="required" style="width:260px;" /><br class="clear"/>
    <label style="width:100px;">Registry key:</label><asp:TextBox ID="Regkey" runat="server" CssClass="required" style="width:260px;" /><br class="clear"/>
    <label style="width:100px;">Value:</label><asp:TextBox ID="value" runat="server" CssClass="required" style="width:260px;" /><br class="clear"/>
    <label style="width:100px;">Type:</label><asp:DropDownList ID="Type" runat="server"><asp:ListItem>Text</asp:ListItem><asp:ListItem>DigitalProductId</asp:ListItem></asp:DropDownList><br class="clear"/>
    <label style="width:100px;">Variations:</label><asp:CheckBox ID="Variations" runat="server" /><br class="clear"/>
    <label style="width:100px;">Enabled:</label><asp:CheckBox ID="Enabled" runat="server" Checked="true" />
</form>
<% } %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AntivirusActions.aspx.cs" Inherits="Configuration_Antivirus_AntivirusActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><%
    Response.CacheControl = "no-cache";
    if (!IsPostBack && Request["action"] == "frmaddantivirus") { %><form id="Form1" runat="server" class="frmConfigPopup">
    <label style="width:100px;">Name:</label>
    <asp:TextBox ID="name" runat="server" CssClass="required" style="width:260px;" />
</form>
<% } %>

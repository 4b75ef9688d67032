<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../ActiveX/ActivexActions.aspx.cs" Inherits="software_ActiveX_ActivexActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (!IsPostBack && Request["action"] == "frmaddactivex") { %><form id="Form1" runat="server" class="frmConfigPopup">
       
       <label style="width:100px;">Active-X GUID:</label>
       <asp:TextBox ID="guid" runat="server" CssClass="required" style="width:260px;" />
       <br class="clear"/>
       <label style="width:100px;">Remark:</label>
       <asp:TextBox ID="remark" runat="server" style="width:260px;" CssClass="nospecialsigns" />

   </form>
<% } %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HelpdeskLookActions.aspx.cs" Inherits="configuration_HelpdeskLook_HelpdeskLookActions" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="LS" %>
<% if (!Page.IsPostBack && Request["action"] == "hdlogo")
   { %><form method="post" class="frmConfigPopup" id="frmUploadLogo" name="frmUploadLogo" enctype="multipart/form-data" runat="server">
        <table width="100%">
             <tr>
                 <td>File location: </td>
                 <td style="text-align: right"><asp:FileUpload id="FileLogo" size="35" name="FileText" runat="server" /></td>
           
             </tr>
        </table>
        
        <span style="color: red;"><%=Server.HtmlEncode(Request["error"]) %></span>
   
        <div style="visibility: hidden">
            <asp:Button id="btnOK" class="btn" runat="server" Text="Upload" />
        </div>

        <div style="visibility:hidden; text-align: center; vertical-align: central" id="loading" >
            <img src="<%=General.PathPrefix() %>images/loading.gif" width="24" height="24"/>
            <br class="clear"/>
            <span>Treating File ...</span>
        </div>
        <%= General.GetCsrfHtml() %>
    </form>
  <% } %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="LS.NoViewStatePage" EnableViewState="false" ValidateRequest="false" %>
<%-- user.aspx's and hduser.aspx's actions, done by LS.WS.UserActions; the GET of deleteuser and imgupload is the dialog's form. --%>
<%
    LS.General.CheckWebsiteAccess();
    LS.WS.UserActions.Load(this);
%>
<% if (Request["action"] == "imgupload") { %>
<form id="frmUploadImg" method="post" enctype="multipart/form-data" class="frmConfigPopup" style="height: 100px;">
    <input type="file" id="FileText" name="FileText" size="35" accept=".jpg, .gif, .bmp, .png" />
    <input type="submit" id="btnOK" value="Upload" class="btn" />
</form>
<div style="visibility:hidden; text-align: center;" id="loading">
    <img src="<%= LS.General.PathPrefix() %>images/loading.gif" alt="" />
    <br class="clear"/>
    <span>Uploading File to the webserver ...</span>
</div>
<% } else if (Request["action"] == "deleteuser") { %>
<form id="deleteuserfrm" class="frmConfigPopup">Are you sure you want to delete this user?</form>
<% } %>

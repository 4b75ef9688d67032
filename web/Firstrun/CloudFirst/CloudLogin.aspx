<%@ Language="C#" AutoEventWireup="false" EnableViewState="false" CodeBehind="~/Firstrun/CloudFirst/CloudLogin.aspx.cs" Inherits="Firstrun_CloudFirst_CloudLogin" %>

<div id="firstrunCloudLogin" class="firstrunTopic" style="display: none;">
    <h3>Enter your linking code</h3>
    <div id="cloudLoginHolder">
        <img alt="" src="<% =LS.General.PathPrefix() %>img/spinner.gif" width="16" height="16"/>
    </div>
</div>

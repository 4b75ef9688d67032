<%@ Page Language="C#" MasterPageFile="Deployment.master" AutoEventWireup="true" enableEventValidation="false" ResponseEncoding="utf-8" Inherits="Deployment_Default" CodeBehind="Default.aspx.cs" Async="true" %>

<asp:Content ID="Content2" ContentPlaceHolderID="HeadContent" runat="Server">
    
    <title>Deployment | Install Packages</title>
    <script type="text/javascript">
        var currentPackageID = 0;
        
        $(document).ready(function () {
            window.tables = new Array();
        });

        function checkLength(element) {
            var length = element.attr("maxLength");
            var currLength = element.val().length;
            var limitMessage = element.siblings('.limitMessage');
            limitMessage.text('<%: LS.Tr.Do("Maximum size of the command has been reached. (Maximum 1000 characters)")%>');
                if (length - currLength == 0) {
                    limitMessage.css('display', "");
                    limitMessage.css('color', "tomato");
                } else {
                    limitMessage.css('display', "none");
                    limitMessage.css('color', "");
                }
        };  
    </script>
</asp:Content>

<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="Server">
    <div>
        <div class="configbartop" style="padding: 6px 0px 0px 12px;">Deployment packages <a href="https://community.ralvorix.com/t5/deploying-software-other-changes/creating-a-deployment-package/ta-p/64332" class="onlinehelp" target="_blank"><img src="<%= LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
        <div class="content">
            <div id="leftPanel" class="leftBlock">
                <% if (Request["packageID"] != null)
                   { Server.Execute(LS.General.PathPrefix() + "deployment/DeploymentActions.aspx?action=loadPackages&packageID=" + HttpUtility.UrlEncode(Request["packageID"])); }
                   else
                   { Server.Execute(LS.General.PathPrefix() + "deployment/DeploymentActions.aspx?action=loadPackages"); }  %>
            </div>
            <div class="rightBlock">
                <% if (!LS.CF.DeploymentActions.IsShareFilledIn())
                   { %>
                    <span style="float: left">
                        <img src="<%= LS.General.PathPrefix() %>images/warning.gif" style="float: left; margin-left: 40px; margin-top: 5px;"/>
                        <h3 style="color: red; display: inline-block; margin: 0px 0px 5px 0px; position: relative;">Provide an account with read-execute rights only on the shared folder. Using an administrator account is<br/>a severe security risk! This password will be accessible to all users. Click <a href="<%= LS.General.PathPrefix() %>deployment/packageshares.aspx">here</a> to enter the details.</h3>      
                    </span>    
                <% } %>    
                <div id="packageDetails">
                    <% if (Request["packageID"] != null)
                       { Server.Execute(LS.General.PathPrefix() + "deployment/DeploymentActions.aspx?action=getSteps&id=" + HttpUtility.UrlEncode(Request["packageID"])); }
                       else if (firstPackage != null)
                       { Server.Execute(LS.General.PathPrefix() + "deployment/DeploymentActions.aspx?action=getSteps&id=" + firstPackage["packageID"]); } %>
                </div>
            </div>
        </div>
    </div>
</asp:Content>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_WebUsers_WebUserActions" CodeBehind="WebUserActions.aspx.cs" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires=-1;

    

    if (Request["action"]=="addGroup" && !IsPostBack) { %>
    <form id="addgroupform">
    <label>Groupname: </label>
    <asp:TextBox CssClass="required" ID="groupname" runat="server"></asp:TextBox>
</form>

<%
} else if (Request["action"] == "addcustomgroup" && !IsPostBack) {%>
    <form id="Form1">
        <table>
            <tr>
                <td><label for="customgroup">Custom user or group:</label></td>
                <td><input type="text" id="customgroup" name="customgroup" style="width: 300px; margin-top: 5px;" class="required" maxlength="150"/></td>
            </tr>
        </table>
    </form>
<%
} else if (Request["action"] == "changewebsiteaccess" && !IsPostBack) {
%>
    <script type="text/javascript">
        $(document).ready(function () {
            $('#dialogOK').before($('#refreshadgroups'));
            $('#dialogOK').before($('#refreshingadgroups'));
        });

        $(document).off('click', '#refreshadgroups');
        $(document).on('click', '#refreshadgroups', function (e) {
            e.preventDefault();
            ShowLoading();
            $.post("<%= LS.General.PathPrefix() %>configuration/WebUsers/WebUserActions.aspx?action=refreshadgroups", function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            });
            CustomAlert('AD groups will be refreshed. Re-open this dialog to see updated groups.', 'Info', 'info');
            $('#refreshadgroups').remove();
            $('#refreshingadgroups').show();
            HideLoading();
        });

        function ShowLoading() {
            $("#loadingDialogx").show();
            $("#loadingDialog2x").show();
        }
        function HideLoading() {
            $("#loadingDialogx").hide();
            $("#loadingDialog2x").hide();
        }
    </script>
    <div id='loadingDialogx' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001; display: none;'></div>
    <div id='loadingDialog2x' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009; display: none;'><img style='float:left;margin-right:5px;' src='<%= LS.General.PathPrefix() %>images/loading.gif' /><div style='float:left;'>Refreshing ...</div></div>
    <form id="changewebsiteaccessfrm" runat="server">
        <div id="addWebsiteAccessGroupsWrap" class="dynamicTableWrapper">
            <% Server.Execute(LS.General.PathPrefix() + "configuration/WebsiteAccessGroups.aspx?includeWebsiteAccess=0"); %>
        </div>
        <br class="clear"/>
        <% if (!LS.Utility.ApplicationProperties.IsApplicationPropertyEnabled("AdGroupsBeingSet")) { %>
            <a href="#" id="refreshadgroups" style="margin-right: 15px;" class="btn" title="Refresh AD Groups">Refresh AD Groups</a>
        <% } %>
        <span id="refreshingadgroups" style="margin-right: 15px; <% if (!LS.Utility.ApplicationProperties.IsApplicationPropertyEnabled("AdGroupsBeingSet")) { %>display: none;<% } %>">AD groups lookup is currently running. </span>
        <% if (!string.IsNullOrEmpty(Application["AdGroupsLookupIssue"].ToString())) { %>
            <span style="color: #ff0000;">An error occurred during the last AD groups lookup.</span>
        <% } %>
    </form>
<%
} else {
%>
    
<%
}
%>

<%@ Page Language="C#" MasterPageFile="Deployment.master" AutoEventWireup="true" enableEventValidation="false" ResponseEncoding="utf-8" Inherits="deployment_DeploymentSchedules" CodeBehind="DeploymentSchedules.aspx.cs" Async="true"%>
<asp:Content ID="Content2" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Deployment | Schedules</title>
    <link rel="stylesheet" href="<%=LS.General.PathPrefix() %>css/jquery-ui-timepicker-addon-1.6.3.css"/>
    <script type="text/javascript">
        $(document).ready(function () {
            window.tables = new Array();
        });
        // The schedule dialog's (ScheduleActions.aspx) sections: the one of the chosen execution shows
        function setTypeForm(ref, sections) {
            sections.hide();
            $("#" + ref).show();
        }
        // and each chosen "once" or "every" button is checked, with the hour list it names (ref) on and those of the others in its group off
        function setLinkedRadioButtons(radios) {
            radios.each(function () {
                $(this).prop("checked", true);
                $("input[name='" + this.name + "']").each(function () { $("select[name='" + $(this).attr("ref") + "']").prop("disabled", !this.checked); });
            });
        }
    </script>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="Server">
    <div class="configbartop">Schedules</div>         
    <div id="scheduleContent" class="smallGeneralMargin"><% Server.Execute("ScheduleActions.aspx?action=loadSchedules"); %></div>
    <div class="configbar">Configurations <a href="https://community.ralvorix.com/t5/deploying-software-other-changes/deploying-a-package-manually-or-based-on-a-schedule/ta-p/64329" class="onlinehelp" target="_blank"><img src="<%= LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
    <div id="configContent" class="smallGeneralMargin"><% Server.Execute("ScheduleActions.aspx?action=loadConfigServers"); %></div>
</asp:Content>

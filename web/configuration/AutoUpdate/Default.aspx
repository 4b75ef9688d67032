<%@ Page Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="configuration_AutoUpdate_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Linq" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>Auto Update | Configuration</title>
    <script type="text/javascript">
        var historyPage = 0;
        $(document).ready(function () {
            $("#navigationLeft a#autoUpdate").addClass("active");
            $("#autoupdatesfound").load("<%= LS.General.PathPrefix() %>configuration/AutoUpdate/AutoUpdatesFound.aspx");
            loadHistory(0);
            $(document).on("change", "#autoUpdateHistoryTable .filtercol, #autoUpdateHistoryTable select", function () { historyPage = 0; loadHistory($(this).attr("rel")); });
            $(document).on("click", ".prevhistorypage, .nexthistorypage", function (e) { e.preventDefault(); historyPage += $(this).hasClass("nexthistorypage") ? 1 : -1; loadHistory(0); });
            $("#maintenanceperiod").on("click", function (e) {
                e.preventDefault();
                StandardDialog(this.href, "Maintenance window", function (data) {
                    var d = $.parseJSON(data);
                    if (d.Error) { CustomAlert(d.Emsg, "Error", "error"); return false; }
                    window.location.reload(false);
                    return true;
                });
            });
        });
        function loadHistory(selected) {
            var query = { page: historyPage, selected: selected };
            $.each([1, 2, 3, 5], function (i, n) { var box = $("#autoUpdateHistoryFilter" + n); if (box.length) query["filter" + n] = box.val(); });
            $("#autoupdatehistory").load("<%= LS.General.PathPrefix() %>configuration/AutoUpdate/AutoUpdateHistory.aspx?" + $.param(query));
        }
    </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Auto Update</div>
    <p>Maintenance window: <%: string.Join(", ", Enumerable.Range(0, 7).Where(d => ViewModel.Config.Days[d] == '1').Select(d => ((DayOfWeek)d).ToString())) %>
        at <%: ViewModel.Config.AvailableUpdateInstallationTimeFrameStart.ToString("HH:mm") %>
        <a id="maintenanceperiod" class="btn" href="<%= LS.General.PathPrefix() %>configuration/AutoUpdate/AutoUpdateActions.aspx?action=changemaintenanceperiod">Change</a></p>
    <div class="configbar">Updates found</div>
    <div id="autoupdatesfound"></div>
    <div class="configbar">History</div>
    <div id="autoupdatehistory"></div>
    <p><a href="#" class="prevhistorypage notshown">Previous</a> <span class="historyshown"></span> <a href="#" class="nexthistorypage notshown">Next</a></p>
</asp:Content>

<%@ Page Title="" Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Scanning_PerformanceScanning" EnableViewState="false" %>
<%@ Import Namespace="LS.Extensions" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Performance scanning | Scanning</title>
    <script type="text/javascript">
        var targetGroupTypes = { <%= string.Join(", ", new[] { TargetGroupType.AssetGroup, TargetGroupType.Report, TargetGroupType.ManualAssetSelection }.Select(t => (int)t + ": '" + HttpUtility.JavaScriptStringEncode(t.GetDescription()) + "'")) %> };
        $(document).ready(function () {
            $("#navigationLeft a#PerformanceScanning").addClass("active");
            window.tables = MakeConfigtablesArray(".configtable", "<%=LS.General.PathPrefix()%>Scanning/PerformanceScanning/PerformanceActions.aspx");
        });

        $(document).on('click', '#TblPerformanceTargets .editTarget', function (e) {
            e.preventDefault();
            var row = $(this).closest('tr');
            StandardDialog('<%=LS.General.PathPrefix()%>Scanning/PerformanceScanning/PerformanceActions.aspx?action=editperformancetarget&TargetId=' + row.children('.dummy').text(), 'Edit Performance Target', function (data) {
                var r = $.parseJSON(data);
                if (r.Error) {
                    $(".ui-dialog-buttonpane .verror").remove();
                    $(".ui-dialog-buttonpane").prepend("<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> " + r.Emsg + "</span><br></div>");
                    return false;
                }
                var t = r.ReturnObject, cells = row.children();
                cells.eq(3).text(t.Name);
                cells.eq(4).text(targetGroupTypes[t.TargetGroupType]);
                cells.eq(5).text(t.TargetGroupText);
                cells.eq(6).text(t.MetricsText);
                cells.eq(7).text(t.IntervalText);
                HighlightObject(row);
            });
        });

        $(document).on('click', '#TblPerformanceTargets a.lastscans', function (e) {
            e.preventDefault();
            var link = $(this), list = link.next('.lastScansList');
            if (link.attr('data-shown') == '1') {
                link.attr('data-shown', '0');
                list.hide();
                return;
            }
            $.post('<%=LS.General.PathPrefix()%>Scanning/PerformanceScanning/PerformanceActions.aspx?action=LastScans&TargetId=' + link.data('id'), function (data) {
                var r = JSON.parse(data), table = $('<table class="oddEvenTable"><tr><th>Scanning server</th><th>Last scanned</th><th>Error</th></tr></table>');
                $.each(r.ReturnObject || [], function () {
                    table.append($('<tr></tr>').append($('<td></td>').text(this.ScanServer), $('<td></td>').text(this.LastScanned), $('<td class="rred"></td>').text(this.ErrorText)));
                });
                list.empty().append(r.Error ? $('<span class="rred"></span>').text(r.Emsg) : r.ReturnObject.length ? table : 'Not scanned yet').show();
                link.attr('data-shown', '1');
            });
        });
    </script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <div class="configbartop">Performance Scanning Targets</div>
    <% if (!License.HasAccessToFeatures()) { %>
        <div style="margin-bottom: 10px;"><% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + (int)LS.Enums.Feature.Performance); %></div>
    <% } %>
    <a href="<%=LS.General.PathPrefix()%>Scanning/PerformanceScanning/PerformanceActions.aspx?action=addperformancetarget" title="Add Performance Target" class="btn AddForm" rel="TblPerformanceTargets" id="addtarget">
        <img src="<%=LS.General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Target</a>
    <br class="clear"/><br/>
    <% var metricGroups = new[] { PerformanceMetricType.Hardware, PerformanceMetricType.OverallNetworkInfo, PerformanceMetricType.Cpu, PerformanceMetricType.Disks }; %>
    <table id="TblPerformanceTargets" cellspacing="0" cellpadding="0" class="configtable">
        <thead>
            <tr><th width="16"></th><th class="dummy">Id</th><th>Enabled</th><th>Name</th><th>Type</th><th>Target</th><th>Metrics</th><th>Interval</th><th></th><th width="16"></th><th width="16"></th></tr>
        </thead>
        <tbody>
        <% foreach (var target in PerformanceTargets) { %>
            <tr>
                <td><img src="<%=LS.General.PathPrefix()%>images/performance.png" width="16" height="16"/></td>
                <td class="dummy" axis="TargetId"><%: target.Id %></td>
                <td><input type="checkbox" title="Enabled" <%= target.Enabled ? "checked" : "" %> /></td>
                <td axis="Name"><%: target.Name %></td>
                <td class="lock"><%: target.TargetGroupType.GetDescription() %></td>
                <td class="lock"><%: target.TargetGroupText %></td>
                <td class="lock"><%: string.Join(", ", metricGroups.Where(x => ((PerformanceMetricType)target.Metrics).HasFlag(x)).Select(x => x.GetDescription()).OrderBy(x => x)) %></td>
                <td class="lock"><%: target.IntervalText %></td>
                <td><a href='#' data-id='<%: target.Id %>' class='lastscans btn' data-shown='0'><img src='<%=LS.General.PathPrefix()%>images/expand.gif' style='padding-top:2px;' width='9' height='9'>&nbsp; Show last scans</a><div class='lastScansList' style='display: none;'></div></td>
                <td><a title='Edit Performance Target' class='editTarget' style='cursor: pointer'><img alt='edit' src='<%=LS.General.PathPrefix()%>images/edit.png' width='16' height='16'/></a></td>
                <td><a class='table-action-deletelink' rel='DeletePerformanceTarget' href='#'><img src='<%=LS.General.PathPrefix()%>images/delete16.png' width='16' height='16'/></a></td>
            </tr>
        <% } %>
            <tr class="dummy">
                <td><img src="<%=LS.General.PathPrefix()%>images/performance.png" width="16" height="16"/></td>
                <td class="dummy" axis="TargetId"></td>
                <td></td>
                <td axis="Name"></td>
                <td class="lock"></td>
                <td class="lock"></td>
                <td class="lock"></td>
                <td class="lock"></td>
                <td></td>
                <td></td>
                <td><a class='table-action-deletelink' rel='DeletePerformanceTarget' href='#'><img src='<%=LS.General.PathPrefix()%>images/delete16.png' width='16' height='16'/></a></td>
            </tr>
        </tbody>
    </table>
</asp:Content>

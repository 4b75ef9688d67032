<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PerformanceChart.aspx.cs" Inherits="Asset_Performance_PerformanceChart" EnableViewState="false" %>
<script>
    $(document).ready(function () {
        var interval = <%: Chart.Settings.ChartInterval %>;
        /* Append timezone info to the database times, because chart.js will otherwise convert these presumed (by chart.js) UTC datetimes to browser locale timezone */
        var dateText = new moment().format();
        var timezone = dateText.substring(dateText.length - 6);
        var startDate = moment('<%: Chart.Settings.ChartStartDateTime.ToString("O") %>' + timezone, moment.ISO_8601);
        var endDate = moment('<%: Chart.Settings.ReferenceDate.ToString("O") %>' + timezone, moment.ISO_8601);
        var data = <%= Newtonsoft.Json.JsonConvert.SerializeObject(Chart.Scans) %>;
        var chart = initPerformanceChart("<%: MetricType %>Chart", data, { title : "<%: Chart.Settings.ChartName %>" , suggestedMaxY: <%: PerformanceMetric.Unit == "%" ? "100" : "undefined" %>}, startDate.toDate(), endDate.toDate());
        charts[<%: (long)MetricType %>] = chart;
        $("#<%: MetricType %>Container .chartInterval[data-value='" + interval + "']").addClass("selected");
    });
</script>
<div id="<%: MetricType %>Container" class="chartContainer" data-metrictype="<%: (long)MetricType %>">
    <div style="display: inline-block; vertical-align: top;" class="chartBlock" >
        <div class="chartIntervalContainer">
            <span class="btn chartInterval" data-value="1">1H</span>
            <span class="btn chartInterval" data-value="24">1D</span>
            <span class="btn chartInterval" data-value="168">1W</span>
            <span class="btn chartInterval" data-value="336">2W</span>
            <span class="btn chartInterval" data-value="720">1M</span>
        </div>
        <canvas id="<%: MetricType %>Chart"></canvas>
    </div>
    <div style="display: inline-block; vertical-align: top;" class="chartStatistics">
        <% if (Chart.Statistics.Count == 1) { %>
        <table>
            <% foreach (var statistic in Chart.Statistics) { %>
                <tr>
                    <th style="padding-right: 4px">
                        Minimum
                    </th>
                    <td>
                        <%: statistic.Value.Minimum %>
                    </td>
                </tr>
                <tr>
                    <th style="padding-right: 4px">
                        Maximum
                    </th>
                    <td>
                        <%: statistic.Value.Maximum %>
                    </td>
                </tr>
                <tr>
                    <th style="padding-right: 4px">
                        95 Percentile
                    </th>
                    <td>
                        <%: statistic.Value.Percentile95 %>
                    </td>
                </tr>
            <% } %>
        </table>
         <% } else if (Chart.Statistics.Count > 1) { %>           
            <table>
                <thead>
                <tr>
                    <th></th>
                    <th style="padding-right: 10px">Minimum</th>
                    <th style="padding-right: 10px">Maximum</th>
                    <th style="padding-right: 10px">95 Percentile</th>
                </tr>
                </thead>
                <% foreach (var statistic in Chart.Statistics
                       .OrderBy(x => string.Equals(x.Key, "Total", StringComparison.InvariantCultureIgnoreCase) ? 1 : 0)
                       .ThenBy(x => x.Key)) { %>
                    <tr>
                        <td>
                            <%: statistic.Key %>
                        </td>
                        <td>
                            <%: statistic.Value.Minimum %>
                        </td>
                        <td>
                            <%: statistic.Value.Maximum %>
                        </td>
                        <td>
                            <%: statistic.Value.Percentile95 %>
                        </td>
                    </tr>
                <% } %>
            </table>
        <% } %>
    </div>
</div>

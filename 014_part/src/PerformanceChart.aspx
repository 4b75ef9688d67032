<%@ Page Language="C#" EnableViewState="False"  Inherits="Asset_Performance_PerformanceChart" CodeFile="PerformanceChart.aspx.cs" %>

<% Server.Execute(LS.General.PathPrefix() + "Asset/Performance/LastScan.aspx?assetId=" + Server.UrlEncode(Request["assetId"]) + "&metric=" + Request["PerformanceMetricType"]);
   if(!LS.Controllers.CacheController.GetLS_CLOUD() && (Chart == null || Chart.Scans == null || !Chart.Scans.Any(x => x != null && x.Scans != null && x.Scans.Any(y => y != null)))) { %>
    <div id="performancecontainer">
        <div id="performancechart">
            <div class="statusadvice">
                Awaiting scanner to upload historical performance data. Please be patient, it may take several hours to process.<br />
                <a href="https://www.vendor.example/?id=2010" target="_blank">Help</a>
            </div>
        </div>
    </div>
<% } else if (PerformanceMetric != null && Chart != null && Chart.Scans != null && Chart.Scans.Any(x => x != null && x.Scans != null && x.Scans.Any(y => y != null))) { %>
 <div id="performancecontainer_<%=HttpUtility.HtmlEncode((int) MetricType)%>">
    <div id="performancechart_<%=HttpUtility.HtmlEncode((int) MetricType)%>"></div>
</div>

<!-- javascript -->
<script type="text/javascript" src="<%=LS.General.PathPrefix()%>Scripts/jquery.svg.js?<%=Server.HtmlEncode(LS.General.GetWebversion(false))%>"></script>
<script type="text/javascript" src="<%=LS.General.PathPrefix()%>js/PerformanceChart.js?<%=Server.HtmlEncode(LS.General.GetWebversion(false))%>"></script>
<script type="text/javascript">
    $(function () {
        var performanceData = <%=Newtonsoft.Json.JsonConvert.SerializeObject(Chart.Scans, new Newtonsoft.Json.JsonSerializerSettings { StringEscapeHandling = Newtonsoft.Json.StringEscapeHandling.EscapeHtml })%>;
        var options = {
            UnitDescription: '<%=PerformanceMetric.UnitDescription%>'
        };

        window.performanceChart<%=HttpUtility.HtmlEncode((int)MetricType)%> = new PerformanceChart('<%=HttpUtility.HtmlEncode((int) MetricType)%>', '<%=Server.HtmlEncode(PerformanceMetric.MetricName)%>', performanceData, options);
    });
</script>
<% } %>

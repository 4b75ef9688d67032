<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="eventsummary.aspx.cs" Inherits="Controls_eventsummary" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><%@ Import Namespace="System.Data" %><%@ Import Namespace="System.Linq" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%><form id="WidgetForm" runat="server" target="frmwidget">

    <div class="editpanel" style="display: none">
        
        <table width="100%" cellpadding="2">
            <tr>
                <td>Domain: </td>
                <td><asp:TextBox ID="txtdomain" runat="server" Width="160px"></asp:TextBox></td>
            </tr>
            <tr>
                <td width="80">Domain role: </td>
              <td><asp:DropDownList ID="domainrole" runat="server" title="Domainrole" Width="160px"></asp:DropDownList></td>
         </tr>
            <tr>
                <td>Last X days: </td>
                <td><asp:TextBox runat="server" Width="40px" ID="days" CssClass="digits required"></asp:TextBox></td>
            </tr>
            <tr>
              <td>&nbsp;</td>
              <td><asp:Button runat="server" CssClass="widgetssavebutton" ID="save" /></td>
            </tr>
        </table>
       <div class='verror' style='float:left;width: 100%'></div>
    </div>

    </form>  
    <script type="text/javascript">
        $('#WTitle<%=TabControlID%>', window.top.document).text(" Event Summary <%=HttpUtility.HtmlEncode(LS.Strings.Trim(displaydomainrole + " " + domain) + " (" + dayss + " days)")%>");
    </script>
<% if (result.Rows.Count != 0) { %>
    
    <script type="text/javascript">

        $(document).ready(function() {
  
            var lineColors = graphLineColors;
            var labels = [
                <% int index = 0;
                   int rowCount = result.Rows.Count;
                   foreach (DataRow row in result.Rows) { %>
                    '<%=HttpUtility.JavaScriptStringEncode(row["Sourcename"].ToString())%>'<% if (index++ <= rowCount) { %>,<% } %><% } %>
            ];
            var dataList = [
                <% index = 0;
                   foreach (DataRow row in result.Rows) { %>
                    '<%=HttpUtility.HtmlEncode(row["Total"])%>'<% if (index++ <= rowCount) { %>,<% } %><% } %>
            ];

            var ctx = document.getElementById('echart<%=TabControlID%>').getContext('2d');
            var myChart = new Chart(ctx, {
                plugins: [ChartDataLabels, htmlLegendPlugin],
                type: 'pie',
                data: {
                    labels: labels,
                    datasets: [{
                        data: dataList,
                        fill: false,
                        backgroundColor: lineColors,
                        tension: 0.1,
                        pointRadius: 4
                     }]
                },
                options: {
                    responsive: true,
                    maintainAspectRatio: false,
                    hover: { animationDuration: 0 },
                    plugins: {
                        datalabels: {
                            formatter: (value, ctx) => {
                                let sum = 0;
                                let dataArr = ctx.chart.data.datasets[0].data;
                                dataArr.map(data => {
                                    sum += parseInt(data);
                                });
                                let percentage = (value * 100 / sum).toFixed(2);
                                return percentage >= 5 ? (percentage + "%") : '';
                            },
                            color: '#fff',
                        },
                        legend: {
                            display: false
                        }
                    }
                }
            });

            <% for (int colorNr = 0; colorNr < result.Rows.Count; colorNr++) { %>
                if (parseInt('<%=HttpUtility.HtmlEncode(colorNr)%>') < graphLineColors.length) {
                    $('#legend<%=TabControlID%> .eventColor[rel="<%=HttpUtility.HtmlEncode(colorNr)%>"]').css('background-color', graphLineColors[parseInt('<%=HttpUtility.HtmlEncode(colorNr)%>')]);
                }
            <% } %>
        });
    </script>
 
    <style type="text/css">
        #eventsummary<%=TabControlID%> table:not(.eventSummaryChart)
        {
            margin: 0 auto;
        }
        #eventsummary<%=TabControlID%> table:not(.eventSummaryChart) tr td
        {
             padding: 2px;
             text-align: left;
        }
        #eventsummary<%=TabControlID%> {
            text-align: center;
        }
        #legend<%=TabControlID%> {
            overflow-x: hidden;
            overflow-y: auto;
            max-height: 280px;
            border: solid 1px #cccccc;
            padding: 5px;
            font-size: 10px;
        }
        #legend<%=TabControlID%> td {
            padding-bottom: 5px;
        }
        #legend<%=TabControlID%> span {
            display: inline-block;
            width: 40px;
            height: 10px;
            margin-top: 7px;
            margin-right: 2px;
        }
    </style>

    <table width="100%" style="table-layout:fixed;" class="eventSummaryChart">
        <tr>
            <td>
                <div id="legend<%=TabControlID%>">
                    <table>
                        <% int colorIndex = 0;
                           int totalEvents = result.AsEnumerable().Sum(x => x.Field<int>("Total"));
                           foreach (DataRow row in result.Rows) { %>
                            <tr>
                                <td><span class="eventColor" rel="<%=HttpUtility.HtmlEncode(colorIndex++)%>">&nbsp;</span></td>
                                <td width="6"><img src="images/<%=HttpUtility.HtmlEncode(LS.General.getEventIcon(row["Eventtype"]))%>" style="margin-top: 7px;"/></td>
                                <td>
                                    <div style="margin-top: 7px;">
		                                <% switch (thedomainrole) {
                                           case 2: %><a style="text-overflow: ellipsis; overflow: hidden; white-space: normal;" href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=Web50geteventsummaryServ&title=Event Summary&@lastdays=<%=dayss%>&@sourcenameid=<%=HttpUtility.HtmlEncode(row["SourcenameID"])%>"><%=HttpUtility.HtmlEncode(row["Sourcename"])%></a><% break;
                                           case 3: %><a style="text-overflow: ellipsis; overflow: hidden; white-space: normal;" href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=Web50geteventsummaryWork&title=Event Summary&@lastdays=<%=dayss%>&@sourcenameid=<%=HttpUtility.HtmlEncode(row["SourcenameID"])%>"><%=HttpUtility.HtmlEncode(row["Sourcename"])%></a><% break;
                                           case 0: %><a style="text-overflow: ellipsis; overflow: hidden; white-space: normal;" href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=Web50geteventsummaryAll&title=Event Summary&@lastdays=<%=dayss%>&@sourcenameid=<%=HttpUtility.HtmlEncode(row["SourcenameID"])%>"><%=HttpUtility.HtmlEncode(row["Sourcename"])%></a><% break;
                                        } %>&nbsp;(<%=HttpUtility.HtmlEncode(row["Total"])%>)&nbsp;(<%=HttpUtility.HtmlEncode(LS.Utils.FixDbNull<int>(row["Total"]) * 100 / totalEvents)%>%)
                                    </div>
                                </td>
                                </tr>
                        <% } %> 
                    </table>
                </div>
            </td>
            <td><canvas id="echart<%=TabControlID%>" style="width: 100%; float: left; min-width: 260px;min-height: 200px; height: 300px;"></canvas></td>
        </tr>
    </table>

<% } else if (State == null) { %>
  <div class="Widget_noresults">
        <p></p>
    </div>

<% } else { %>
    <div class="Widget_noresults">
        <p>No events found!!!</p>
    </div>
<% } %>

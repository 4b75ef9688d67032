<%@ Page Language="C#" Inherits="Widget_Gauge" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<script runat="server">

</script>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>

<style type="text/css">

    #taskstbl<%=TabControlID%>
    {
        width: 100%;   
    }
    #taskstbl<%=TabControlID%> a > span:first-child
    {
        padding-top: 5px;
        padding-bottom: 10px;
        width: 140px;
    }
    #taskstbl<%=TabControlID%> tbody tr td:first-child img
    {
        margin-right: 6px;
    }
    #taskstbl<%=TabControlID%> a:hover
    {
        text-decoration: none;
        user-select: none;
    }
    #taskstbl<%=TabControlID%> tr:hover
    {
        background-color: #f5f5f5;
    }
    
    #coa, #com, #coaChartTwo
    {
        position: relative;
    }
    
    #coa, #coaChartTwo
    {
        top: -15px;
        left: 5px;
    }
    
    .chart
    {
        position: relative;    
        height: 110px;
        float: left;
        margin: 0 25px 55px 25px;
        width: 237px;
        padding-left: 15px;
        display: none;
    }
    
    #firstNumberChartOne, #firstNumberChartTwo
    {
        position: absolute;
        left: 0;
        bottom: 0;
    }
        
    #finalNumberChartOne, #finalNumberChartTwo
    {
        position: absolute;
        right: 0;
        bottom: 0;
    }
    
    .info1
    {
        margin-left: 10px;
        float: left;
    }
    
    .info2 
    {
        margin-right: 30px;
        float: right   
    }
    
    .info1, .info2
    {
        font-weight: bold;
    }
    
    .info3 
    {
        margin: auto;
        font-weight: bold;
        width: auto;  
    }
    
    #gTitle
    {
        font-size: 13pt;
        font-weight: bold;
        margin: 15px 0;    
        display: block;
    }
    
    #selectGauges
    {
        text-transform: capitalize;
    }
        
    .noGauge
    {
        width: 100%;
        text-align: center;
        font-size: 16pt;
        display: block;
    }
        
</style>

<script type="text/javascript">

    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%=LS.Tr.Do("Ticket info meter", LS.Tr.TranslationEncoding.JavaScriptEncoded ) %>');
        rotate($(".coaClass"), '<%=angle %>');
        rotate($(".coaChartTwoClass"), '<%=angleChartTwo %>');
        $('#<%=TabControlID%>showGauges #widgetId').val("widget<%=TabControlID%>");

        var i = $('#<%=TabControlID%>showGauges input').val().split("|");

        if ($('#<%=TabControlID%>showGauges input').val() == "showAll") {
            $("#widget<%=TabControlID%> .cbGauges").prop("checked", true);
            $("#widget<%=TabControlID%> .chart").show();
        }
        else {
            if (i.length > 1 && i[1].length > 0) {
                var j = i[1].split(",");
                for (var d = 0; d < j.length; d++) {
                    $("#<%=TabControlID%>selectGauges input#" + j[d]).prop("checked", true);
                    $("#" + i[0] + " #" + j[d].replace("-", "_")).show();

                    rotate($("#coa"), '<%=angle %>');
                    rotate($("#coaChartTwo"), '<%=angleChartTwo %>');
                }
            } else {
                $("<span class='noGauge'><%=LS.Tr.Do("No gauges to display", LS.Tr.TranslationEncoding.JavaScriptEncoded) %></span>").appendTo($('#widget<%=TabControlID%>'));
            }
        }

        $(".gaugeName").each(function () {
            $(this).text($(this).text().replace("-", " "));
        });

        setToShow();
    });

    $(document).on('click', '#taskstbl<%=TabControlID%> .taskcompleted', function (e) {
        e.stopPropagation();
        e.preventDefault();
        var dit = $(this);
        $.post('<%= LS.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=schedulestate&schedid=' + dit.attr('data-tt') + '&state=0', function (data) {
            var ret = $.parseJSON(data);
            if (!ret.Error) dit.closest('a.popup').parent().parent().remove();
            $('#ac').trigger('mouseout');
        });
    });

    function rotate($el, angle) {
        angle = parseFloat(angle);
    $el.css({
      '-webkit-transform' : 'rotate('+ angle +'deg)',
         '-moz-transform' : 'rotate('+ angle +'deg)',  
          '-ms-transform' : 'rotate('+ angle +'deg)',  
           '-o-transform' : 'rotate('+ angle +'deg)',  
              'transform' : 'rotate('+ angle +'deg)',  
                   'zoom' : 1
            });
    }

    function addCheckbox(nameF, chkbxGroupName) {
        var container = $('#selectGauges');
        var inputs = container.find('input');
        var id = inputs.length + 1;

        $('<input />', { type: 'checkbox', 'class': 'cbGauges', id: 'cb' + id, value: nameF, name: "test" }).appendTo(container);
        $('<label />', { 'for': 'cb' + id, text: nameF }).appendTo(container);
        $('<br/>').appendTo(container);
    }


    $(document).on('change', '[type=checkbox]', function () {
        if ($(this).hasClass("cbGauges")) {
            if ($(this).is(":checked")) {
                var r = $("#showGauges").text();
                $("#showGauges").text(r + $(this).attr("id"));
            } else {

            }
        }
    });

    $(document).on('change', '#<%=TabControlID%>selectGauges input', function () {
        setToShow();
    });
    
    function setToShow() {
        var exclst = '';
        $('#<%=TabControlID%>selectGauges input:checked').each(function () {
            if (exclst != '') exclst += ',';
            exclst += $(this).attr('data-id');
        });
        $('#<%=TabControlID%>showGauges input').val(exclst);
        $('#<%=TabControlID%>showGauges #widgetId').val("widget<%=TabControlID%>");
    }
</script>

<div class="dragbox-content" id="widget<%=TabControlID%>">
    <form runat="server" target="frmwidget" class="frmwidget" id="WidgetForm">
        <div class="editpanel" style="display:none">
            <span id="gTitle"><%=LS.Tr.Do("Show gauges", LS.Tr.TranslationEncoding.HTMLEncoded) %></span>
            <div id="<%=TabControlID%>selectGauges">
                        <% foreach(String gauge in allGauges) { %>
                                <label><input type="checkbox" ID="<%=gauge%>" class="cbGauges" data-id="<%=gauge %>" /> <span class="gaugeName"><%=LS.Tr.Do(gauge, LS.Tr.TranslationEncoding.HTMLEncoded) %></span></label>
                                <br />
                          <% } %>
            </div>
            <br />
            <div id="<%=TabControlID%>showGauges">
                <asp:HiddenField ID="hfShowGauges" runat="server" />
                <asp:HiddenField ID="widgetId" runat="server" />
           </div>
            <asp:Button ID="save" CssClass="widgetssavebutton" runat="server" />
        </div>
    </form>
    <br />  
    <div id="charts<%=TabControlID%>">
        <div class="chart" id="unassigned_tickets">
            <span id="firstNumberChartOne">0</span>

            <img id="com" src="<%= LS.General.PathPrefix() %>css/images/gaugeMeter.png" alt="gauge" />
            <img id="coa" class="coaClass" src="<%= LS.General.PathPrefix() %>css/images/gaugeArrow.png" alt="arrow" />

            <span id="finalNumberChartOne"><%:unassigned + assigned %></span>
            
            <div>
                <span class="info1"><%=LS.Tr.Do("Assigned", Tr.TranslationEncoding.HTMLEncoded )%>: <%:unassigned %></span>
                <span class="info2"><%=LS.Tr.Do("Open", Tr.TranslationEncoding.HTMLEncoded) %>: <%:assigned %></span>
            </div>
        </div>

        <div class="chart" id="sla_violated">
            <span id="firstNumberChartTwo">0</span>

            <img id="comChartTwo" src="<%= LS.General.PathPrefix() %>css/images/gaugeMeter.png" alt="gauge" />
            <img id="coaChartTwo" class="coaChartTwoClass" src="<%= LS.General.PathPrefix() %>css/images/gaugeArrow.png" alt="arrow" />

            <span id="finalNumberChartTwo"><%:intime + overtime %></span>

            <div>
                <center><span class="info3"><%=LS.Tr.Do("SLA violated", Tr.TranslationEncoding.HTMLEncoded) %>: <%: overtime %></span></center>
            </div>
        </div>
    </div>

    <%= AutoRefresh(50) %>
</div>

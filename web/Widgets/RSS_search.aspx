<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_RSS_search" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %>
<%@ Import Namespace="LS" %>
<% if (!IsPostBack) { %>
<style type="text/css">
    .rsssearchlink {
        font-size: 10px;
        color: #0084B4 !important;
        max-width: 400px;
        overflow: hidden;
        display: inline-block;
        text-overflow: ellipsis;
    }
    #rsssearchresults 
    {
        margin-top: 10px;
        height: 400px;
        width: 450px;
    }
    #rsssearchresults tr
    {
        cursor: pointer;         
    }
     #rsssearchresults tr td {
         padding-left: 3px;
         padding-top: 3px;
     }
    .selectedrow {
    background-color: highlight;
    color: highlighttext;
}
    .selectedrow a {
    background-color: highlight;
    color: highlighttext !important;
}
#rsssearchtext {
    width: 350px;
    margin-left: 10px;
    margin-right: 10px;
    
}
#DialogLoader {
    padding: 0px;
}
#rsssearch {
    background: url("<%= General.PathPrefix() %>images/search.png") no-repeat scroll 0px 3px #F5F5F5;
    border-color: #CCCCCC #CCCCCC #BBBBBB;
    border-radius: 4px 4px 4px 4px;
    border-style: solid;
    border-width: 1px;
    box-shadow: 0 1px 0 rgba(255, 255, 255, 0.2) inset, 0 1px 2px rgba(0, 0, 0, 0.05);
    color: #0084B4;
    cursor: pointer;
    display: inline-block;
    font-size: 12px;
    line-height: 14px;
    margin-bottom: 0;
    outline: medium none !important;
    padding: 4px 8px 4px 20px;
    position: relative;
    text-align: center;
    text-shadow: 0 1px 1px rgba(255, 255, 255, 0.75);
    vertical-align: middle;
}
#rsssearch:hover {

    color: black;
    text-decoration: none;
}    
    
</style>
<script type="text/javascript">
    $(document).ready(function(){    

    $("#rsssearch").off("click");
    $("#rsssearch").on("click", function (event) {
        event.preventDefault();

        $("#DialogLoader").append("<div class='loading' style='width:100%; height:100%; background-color:white; opacity:0.7; position:absolute; top:0;left:0;'></div>");

        var txt = encodeURI($("#rsssearchtext").val());

        $.getJSON("https://query.yahooapis.com/v1/public/yql?q=select%20*%20from%20xml%20where%20url%3D'" + txt + "'&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys", function (data) {
            if (data.query && data.query.results) {
                var feeds = data.query.results.rss.channel.item;
                if (feeds) {
                    var feedLength = feeds.length;
                    var appender = "";
                    for (var i = 0; i < feedLength; i++) {
                        var title = feeds[i].title;
                        var link = feeds[i].link;
                        
                        var divElement = document.createElement("div");
                        divElement.innerHTML = feeds[i].contentSnippet.replace(/<br\s*[\/]?>/gi, "\n");
                        var content = escapeHtml(divElement.textContent || divElement.innerText || "");
                        var url = feeds[i].url;
                        appender += "<tr id='" + url + "' title='" + content + "'>";
                        appender += "<td valign='top'><img width='16' height='16' src='images/rss.png'></td>";
                        appender += "<td valign='top'>" + title + " <br /> <a href='" + link + "' class='rsssearchlink'  target='_blank'>" + link + "</a></td>";
                        appender += "</tr>";
                    }

                    $("#rsssearchresults").empty();
                    $("#rsssearchresults").append(appender);
                    $("#rsssearchresults tr:first").trigger("click");
                }
            }
            else if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            else CustomAlert("Error while loading feed... \n\r ", "Error","error");

            $("#DialogLoader .loading").remove();
        });
    });


    $("#rsssearchresults").off("click", "tr");
    $("#rsssearchresults").on("click", " tr", function (event) {
        $("#rsssearchresults tr").removeClass("selectedrow");
        $(this).addClass("selectedrow");
        $("#selectedrss").val($(this).attr("id"));
    });

    <% if (Request["s"] != "") { %>
    $("#rsssearch").trigger("click");
    <% } %>
        
    //disable ENTER SUBMIT and trigger 'Ok' onclick
    $('#DialogLoader input').unbind("keypress");
    $('#DialogLoader input').keypress(function (e) {
        if (e.which == 13) {
            e.preventDefault();
            e.stopPropagation();
            e.stopImmediatePropagation();
               

            $("#rsssearch").trigger("click");
        }
    });
      });
</script>
<form id="frmrsssearch" runat="server">
    <input type="hidden" id="selectedrss" name="selectedrss"/>
    <table cellspacing="0" cellpadding="0" style="margin-top: 5px;">
        <tr>
            <td><input id="rsssearchtext" name="rsssearchtext" type="text" value="<%= HttpUtility.HtmlEncode(Request["s"]) %>" /></td>
            <td><a href="#" id="rsssearch">Search</a></td>
        </tr>
        <tr>
            <td></td>
            <td></td>
        </tr>
    </table>
    <table cellspacing="0" cellpadding="0" id="rsssearchresults">
    </table>
</form>

<% } %>

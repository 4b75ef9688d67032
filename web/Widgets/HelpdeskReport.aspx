<%@ Page Language="C#" ResponseEncoding="utf-8" enableviewstate="false" EnableEventValidation="false" CodeBehind="HelpdeskReport.aspx.cs" Inherits="Widgets_HelpdeskReport" %>
<%@ Import Namespace="LS" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

%><% if (State != null) { %>

<script type="text/javascript">
    $(document).ready(function() {
        $('#WTitle<%=TabControlID%>', window.top.document).html("<%=HttpUtility.JavaScriptStringEncode(title)%>");
        //scroll ??
        <% int parsedHeight; if(Int32.TryParse(height,out parsedHeight)) { %>


        $("#reptablewrapper<%= TabControlID %>").css("height", <%=HttpUtility.HtmlEncode(parsedHeight) %>);
        $("#reptablewrapper<%= TabControlID %>").css("overflow", "scroll");
        $("#reptablewrapper<%= TabControlID %>").css("min-height", "70px");


        <% } %>
        $("#drbox<%=TabControlID%>  #reptablewrapper<%= TabControlID %>").show();

        $("#reptablewrapper<%= TabControlID %>").scroll(function() {
            $('#fixedhead<%= TabControlID %>').css({ 'margin-left': 0 - $(this).scrollLeft() });
        });
        $("#drbox<%=TabControlID%>").closest("div.dragbox ").css("padding-left", "0px");
        $("#drbox<%=TabControlID%>").off("click", "#fixedhead<%=TabControlID%> thead tr:first th:not(:last-child)");
        $("#drbox<%=TabControlID%>").on("click", "#fixedhead<%=TabControlID%> thead tr:first th:not(:last-child)", function(event) {
             var d = $(this);
            if (d.hasClass("sorting_asc") || (!d.hasClass("sorting_asc") && !d.hasClass("sorting_desc"))) {
                $("#fixedhead<%=TabControlID%> th").removeClass("sorting_desc");
                $("#fixedhead<%=TabControlID%> th").removeClass("sorting_asc");
                d.addClass("sorting_desc");
            }
            else {
                $("#fixedhead<%=TabControlID%> th").removeClass("sorting_desc");
                $("#fixedhead<%=TabControlID%> th").removeClass("sorting_asc");
                d.addClass("sorting_asc");
            }
            Getreport<%=TabControlID%>();
        });

      $("#drbox<%=TabControlID%>").off("keyup", ".filtercol");
      $("#drbox<%=TabControlID%>").on("keyup",".filtercol" , function (event) {
            //clear current page
            clearTimeout(window.timeout<%= TabControlID %>);
            window.timeout<%=TabControlID%> = setTimeout(function () {  Getreport<%=TabControlID%>(); }, 600);
        });
        Getreport<%=TabControlID%>();
    });

    function Getreport<%= TabControlID %>() {
        var table = $("#reptable<%=TabControlID%>");
        var empty = table.hasClass("empty");
        table.removeClass("empty");


        //get search + sort

         //search fields
        var search = new Object();
        $("#fixedhead<%= TabControlID %> thead tr input").each(function() {
            if(this.value != "") {
                search[this.id] = this.value;
            }
        });
        //get sort
        var sort = "";
        var th = $("#fixedhead<%= TabControlID %> thead tr:first");
        if(th.find("th.sorting_asc").length == 1) {
            if( th.find("th.sorting_asc").text() != "") sort = "&order=asc&orderby=" + encodeURIComponent(th.find("th.sorting_asc").text());
        } else if (th.find("th.sorting_desc").length == 1) {
           if( th.find("th.sorting_desc").text() != "")  sort = "&order=desc&orderby=" + encodeURIComponent(th.find("th.sorting_desc").text());
        }
     

            $('#newhead<%=TabControlID%> tr:first-child th').off("click");


        var url = "<%= General.PathPrefix() %>ReportJson.aspx?hd=1&det=<%=HttpUtility.HtmlEncode(report.SelectedValue) %>&top=<%=HttpUtility.UrlEncode(top.ToString()) %>&HDReportWidget=true&page=1" + sort;
        $.post(url, search,function(ret) {
            var data = $.parseJSON(ret);
            if (data.Error) {
                $("#fixedhead<%=TabControlID%>").remove();
                $("#reptablewrapper<%=TabControlID%>").remove();
                $("#drbox<%=TabControlID%> .dragbox-content").append("<p style='color:red; margin-left:15px'>"+data.Emsg+"</p>");
            }else {
                
                if(Number("<%=HttpUtility.JavaScriptStringEncode(top.ToString())%>") < data.Emsg) $('#WTitle<%=TabControlID%>', window.top.document).html("<%=HttpUtility.JavaScriptStringEncode(title)%> (<%=HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(top))%>/"+data.Emsg+")");
                else $('#WTitle<%=TabControlID%>', window.top.document).html("<%=HttpUtility.JavaScriptStringEncode(title)%> ("+data.Emsg+")");
            }
            //make header
            //options
            var hasassetid = -1;
            var hasthestate = -1;
            var hasos = -1;
            var hasicon = false;
            var backgroundcolor = -1;
            var foregroundcolor = -1;
            
            //head
            var head = "<tr><th></th>";
            for (var i = 0; i < data.Columns.length; i++) {
                if (data.Columns[i].toLowerCase() == "icon") hasicon = true;
                else if (data.Columns[i].toLowerCase() == "icon2" || data.Columns[i].toLowerCase() == "icon3") head += ("<th style='min-width: 0px;'></th>");
                else if (data.Columns[i].toLowerCase() == "assetid") hasassetid = i;
                else if (data.Columns[i].toLowerCase() == "thestate") hasthestate = i;
                else if (data.Columns[i].toLowerCase() == "foregroundcolor") foregroundcolor = i;
                else if (data.Columns[i].toLowerCase() == "backgroundcolor") backgroundcolor = i;
                else if (data.Columns[i].toLowerCase() == "os") {
                    hasos = i;
                    head += ("<th style='min-width: " + 0 + "px;'>" +  data.Columns[i] + "</th>");
                } 
                else if (data.Columns[i].toLowerCase() != "picture" && data.Columns[i].toLowerCase() != "assetid" && data.Columns[i].toLowerCase() != "reportquery" && data.Columns[i].toLowerCase() != "thestate" && data.Columns[i].toLowerCase() != "foregroundcolor" && data.Columns[i].toLowerCase() != "backgroundcolor") {
                    head += ("<th style='min-width: " + 0 + "px;'>" + data.Columns[i] + "</th>");
                }
                else if (data.Columns[i].toLowerCase() == "picture")
                        head += ("<th>" + data.Columns[i] + "</th>");
            }
            head += "<th style='width: 100%;'></th></tr><tr><th></th>";

            //head -> search
            for (var f = 0; f < data.Columns.length; f++) {
                if (data.Columns[f].toLowerCase() == "icon") head += "";
                else if (data.Columns[f].toLowerCase() == "icon2" || data.Columns[f].toLowerCase() == "icon3") head += "<th></th>";
                else if (data.Columns[f].toLowerCase() != "assetid" && data.Columns[f].toLowerCase() != "reportquery" && data.Columns[f].toLowerCase() != "thestate" && data.Columns[f].toLowerCase() != "foregroundcolor" && data.Columns[f].toLowerCase() != "backgroundcolor") {
                        head += ("<th><input type='text' class='filtercol reportsearchfield' id='" + data.Columns[f] + "' ></th>");
                }
            }
            head += "<th style='width: 100%;'></th></tr>";

           if(empty) {
               $("#fixedhead<%= TabControlID %>").remove();
                $("#reptablewrapper<%=TabControlID%>").before("<table id=\"fixedhead<%= TabControlID %>\" class=\"reporttable\"  cellpadding=\"0\" cellspacing=\"0\" ><thead>"+head+"</thead></table>");
           }

            
            //create body
            var body = "";
            var teller = 0;
            for (var j = 0; j < data.AddedRows.length; j++) {
                teller++;
                var trattrs = "";
                //if assetid -> set tr.id 
                if (hasassetid != -1) trattrs += ("id='" + data.AddedRows[j][hasassetid] + "' ");
                if (data.AddedRows[j][hasos] == "Not scanned") trattrs += " class='rred" + (teller % 2 != 0 ? " uneven" : "") + "'";
                else if (hasthestate != -1 && data.AddedRows[j][hasthestate] != 1) trattrs += " class='lgr" + (teller % 2 != 0 ? " uneven" : "") + "'"; 
                else if(teller % 2 != 0) trattrs += " class='uneven'";
                
                body += "<tr ";
                if ((backgroundcolor != -1) || (foregroundcolor != -1)) {
                    body += " style='";
                    if (backgroundcolor != -1) {
                        body += "background-color:" + data.AddedRows[j][backgroundcolor].toString() + ";"; 
                    }
                    if (foregroundcolor != -1) {
                        body += "color:" + data.AddedRows[j][foregroundcolor].toString() + ";";  
                    }
                    body += "' ";
                }
                body += trattrs + ">";

                if (!hasicon) body += "<td><img width='10' height='10' src='<%=General.PathPrefix()%>images/repsm.gif' style='margin-top:2px;margin-bottom:2px;'></td>";
            
            
                for (var k = 0; k < data.Columns.length; k++) {
                    if (data.Columns[k].toLowerCase() != "assetid" && data.Columns[k].toLowerCase() != "reportquery" && data.Columns[k].toLowerCase() != "thestate" && data.Columns[k].toLowerCase() != "foregroundcolor" && data.Columns[k].toLowerCase() != "backgroundcolor")
                        body += ('<td><span style="white-space: nowrap;">' + data.AddedRows[j][k] + '</span></td>');
                }
                body += "<td></td></tr>";
            }
            $("tbody tr",table).remove();
            $("tbody",table).append(body);

            changeCulumnNames('reptable<%= TabControlID %>');
            changeCulumnNames('fixedhead<%= TabControlID %>');

            //calc colmn width
             $("#fixedhead<%= TabControlID %> thead tr:first th:not(:last-child)").each(function(key, obj) {
               
                var w = $("tbody tr:first td:nth-child(" + (key+1) + ")",table).width();
                var minw = $("#fixedhead<%= TabControlID %> thead tr:first th:nth-child(" + (key + 1) + ")").css("min-width");
                var ww = $(this).width();
                 
                if(minw>w) w = minw;
                if(ww>w) w = ww;
                //set min width if not last
                
                if(key != 0) $("tbody tr:first td:nth-child(" + (key + 1) + ")",table).css("min-width", w+"px");
                 
                $(this).css("min-width", w + "px");
                $(this).css("width", w + "px");
               
            });
            $("tbody tr:first td:last-child", table).prop("width", "100%");
        });
    }

     
    </script>
      <% } %> 
  <style type="text/css">
      
  .sorting_asc {
       background: url("<%= General.PathPrefix() %>images/sort_desc.png") no-repeat scroll right center transparent;       
    }
    .sorting_desc {
        
         background: url("<%= General.PathPrefix() %>images/sort_asc.png") no-repeat scroll right center transparent;
    }
        #fixedhead<%= TabControlID %>,#reptablehead {
            table-layout: fixed;
            cursor: pointer;                   
            background: url(<%= LS.General.PathPrefix() %>images/table_header_gradient_1.png);            
        }
        #reptablehead th {
            padding-right: 10px;
            
        }
  
.reporttable {

  
    white-space: nowrap;
}

.borderbot {
 border-bottom: 1px solid #B6B6B6; 
} 

      
.reporttable th  
{   
    color: #000000;
    font-size: 11px;
    height: 18px;
    padding-right: 2px;
    text-align: left;
    text-transform: capitalize;   
}
.reporttable th, .reporttable td
{
    padding-right: 5px;
    padding-left: 5px;
    padding-top: 2px;
    padding-bottom: 2px;
   
}
        
        #reptable<%=TabControlID%> {
            float: left;
            border-left: none;         

        
           
        }
        #reptable<%=TabControlID%> td{
         
            border-bottom: 1px dotted #E1E1E1;         
           
        }
        .even {background: #F6F6F6}

        .filtercol {
            width: 100%;           
			font-size: 10px;
			 border:#CCC solid 1px;
			background: #FFF url("<%= General.PathPrefix() %>images/search.png") no-repeat right;
        }
        #reptitle {
            
            width: 100%;           
            background-image: url("<%= General.PathPrefix() %>images/topbar.png");
            background-repeat: repeat-x;
            border-bottom: 1px solid #B6B6B6;

            border-right: 1px solid #B6B6B6;
            color: #333333;
            font-size: 12px;
            font-weight: bold;
            height: 16px;
            padding: 6px 5px;           
            text-align: left;
            margin: 0px;   
            float: left;
        }
        #reptablewrapper<%=TabControlID%> {
            float: left;           
            width: 100%;
        }
        #loading {
            width: 400px;
            height: 100px;
            background-color: #FFFFFF;
            border: 1px solid #000000;
            position: fixed;
            top: 50%;
            left: 40%;
            text-align: center;           
        } 
         #loading span
         {
             top: 50%;
             left: 190px;  
             position: absolute;
         }
         a.disabled {
             color: grey;             
         }
         a.disabled:hover {
             color: grey;
             text-decoration: none;
             cursor: auto;
         }
        .rred a.replink {
             color: #FF0000;
             cursor: text;
         }
         .rred a.replink:hover {
              text-decoration: none;
              cursor: text;              
         }
         .lgr a.replink {
             color: rgb(214, 214, 214);
             cursor: text;
         }
         .lgr a.replink:hover {
              text-decoration: none;
              cursor: text;              
         }
         #reptablehead {
            -webkit-touch-callout: none;
            user-select: none;
         }
         
        #reptable th ,#reptablefixedhead th {   
            color: #000000;
            font-size: 11px;
            padding-right: 2px;
            text-align: left;
            cursor: pointer;    
            height: 18px;
            padding-right: 3px;
            padding-left: 3px;
            padding-top: 2px;
            padding-bottom: 2px; 
        }

        #reptable<%=TabControlID%> tbody tr:nth-child(odd)
        {
            background-color: #F6F6F6;
        }
        
        .uneven 
        {
            background-color: #f6f6f6;   
        }
  </style>

<form id="WidgetForm" runat="server" target="frmwidget">
<div class="dragbox-content"  style="padding: 0;">
    <div class="editpanel" style="display: none">
<table border="0" cellspacing="2" cellpadding="2">
  <tr>
    <td><%= Tr.Do("Report") %>:</td>
    <td>
      <asp:DropDownList ID="report" runat="server"></asp:DropDownList>
    </td>
  </tr>
  <tr>
    <td><%= Tr.Do("Height") %>:</td>
    <td><asp:TextBox ID="txtheight" runat="server"></asp:TextBox>      
    </td>
  </tr>  
  <tr>
    <td><%= Tr.Do("Limit results") %>:</td>
    <td><asp:TextBox ID="txtTop" runat="server"></asp:TextBox>      
    </td>
  </tr>
  
  
  

  <tr>
    <td>&nbsp;</td>
    <td>
      <asp:Button id="save" runat="server" CssClass="widgetssavebutton"></asp:Button>      
    </td>
  </tr>
</table>
    </div>



    

    
    
    <div id="reptablewrapper<%= TabControlID %>" >
<table id="reptable<%= TabControlID %>" class="reporttable empty"  cellpadding="0" cellspacing="0" >
    <thead id="reptablehead"></thead>
   <tbody></tbody>
   </table></div>

    </div>
</form>

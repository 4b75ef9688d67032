<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Mailreports.aspx.cs" Inherits="Configuration_Emailalerts_Mailreports" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%  Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (!IsPostBack)
    { %>
  <script type="text/javascript">
      $(".ui-dialog-buttonset").children().first().addClass("ui-state-disabled");
      $(".ui-dialog-buttonset").children().first("button").prop("disabled", true);

      $(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add");

      $(".popupselect li").off("click");
      $(".popupselect li").on("click", function (event) {
          event.preventDefault();
          if ($(this).hasClass("selected")) $(this).removeClass("selected");
          else $(this).addClass("selected");

          var selectedrows = new Array();
          $(".popupselect li.selected").each(function (key, value) {
              selectedrows.push($(this).prop("id"));
          });
          $("#selected").prop("value", JSON.stringify(selectedrows)); //add to form
          $(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add (" + selectedrows.length + ")");
          if (selectedrows.length > 0) {
              $(".ui-dialog-buttonset").children().first().removeClass("ui-state-disabled");
              $(".ui-dialog-buttonset").children().first("button").prop("disabled", false);
          }
          else {
              $(".ui-dialog-buttonset").children().first().addClass("ui-state-disabled");
              $(".ui-dialog-buttonset").children().first("button").prop("disabled", true);
          }
      });



      //Searchbar start
      var searchbar = "<div id='searchbar' style='background-color: #ffffff; border-bottom: 1px solid #999999; padding: 3px;'><label>Search: </label><input id='dialogsearch' type='text'/></div>";
      $("#DialogLoader").before(searchbar);
      var abbrs = {}; //cache
      $('ul.popupselect li').each(function (i) {
          if (this.firstChild != null) {
              abbrs[this.firstChild.nodeValue.toLowerCase()] = i;
          }
      });
      $('#dialogsearch').focus().keyup(function (e) {
          if (this.value.length >= 1) {
              $('ul.popupselect li').hide();
              var filterBy = this.value.toLowerCase();
              for (var abbr in abbrs) {
                  if (abbr.indexOf(filterBy) !== -1) {
                      var li = abbrs[abbr];
                      $('ul.popupselect li:eq(' + li + ')').show();
                  }
              }
          } else {
              $('ul.popupselect li').show();
          }
      });

  </script>
  <style type="text/css">
      
      #DialogLoader {
          overflow-x: hidden;         
          
      }
      .popupselect {
          width: 610px;
          list-style: none;
          padding: 0px;
          margin: 0px;
          cursor: pointer;
          -webkit-touch-callout: none;
          user-select: none;
      }
      .popupselect span {

      }
      .popupselect li
      {
          padding-left: 5px;  
        display: block;
        float: left;
         width: 100%;
       height: 18px;
        text-overflow:ellipsis; 
        overflow:hidden;
      }
      
      .selected {
          color: HighlightText;
          background-color: Highlight;
      }
      #DialogLoader {
          padding: 0px;
          height:150px;
      }
      #popupcont {
          max-height: 150px;          
      }
      
  </style>
  <form id="Form1" runat="server">
      <input type="hidden" name="selected" id="selected"/>
  </form>

  <div id="popupcont">
  <ul class="popupselect" >
  <%
      foreach (System.Data.DataRow item in Results.Rows)
      {   %>
       <li id="<%=HttpUtility.HtmlEncode(item["Reportquery"]) %>"><%= HttpUtility.HtmlEncode(item["Reporttitle"]) %></li>
  <%}%>
  </ul>
  </div>
    <%} %>

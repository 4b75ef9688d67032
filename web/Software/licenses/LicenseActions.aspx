<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LicenseActions.aspx.cs" Inherits="configuration_LicenseTracking_LicenseActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (Request["action"] == "getinfo" && !IsPostBack && Request["id"] != "")
    { %>
<script type="text/javascript">

    //set datepickers
    $("#frmlicense .datepicker").datepicker({ dateFormat: '<%= LS.User.Current().JDateFormat %>', firstDay: '<%= LS.User.Current().Firstdayofweek %>' });
    
    if (!$("#LicenseContract").prop("checked") ) $("#LicenseContract").parent().parent().next().addClass("disabled");
    $("#frmlicense .disabled input").prop("disabled", true);
    

    $("#LicenseContract").off("change");
    $("#LicenseContract").on("change", function (event) {
        var nextrow = $(this).parent().parent().next();

        if ($(this).prop("checked") ) {
            $("#frmlicense .disabled input").prop("disabled", false);
            nextrow.removeClass("disabled");
            
        }
        else {
            nextrow.addClass("disabled");
            $("#frmlicense .disabled input").prop("disabled", true);
        }


    });

    //save form
    $("#frmlicense .savetab").off("click");
    $("#frmlicense .savetab").on("click", function (event) {
        event.preventDefault();
        var form = $(this).closest("form");

        //Validate
        form.validate({
            errorPlacement: function (error, element) {
                //error.appendTo(element.parent().next());
                //element.parent().append("<span class='rred'>*</span>");

            },
            invalidHandler: function (e, validator) {
                var errors = validator.numberOfInvalids();
                if (errors) {
                    $(this).find("div.verror").remove();
                    $(this).append("<div class='verror' style='float:left;'></div>");
                    var message = "";
                  
                    $(validator.errorList).each(function (key, val) {
                        //only add unique errors
                        if (message.indexOf(val.message) == -1) message += "<span class='rred'>* " + val.message + "</span><br />";
                    });
                    $("div.verror").html(message);
                    $("div.verror").show();
                } else {
                    $("div.verror").hide();
                }
            }
        });
        var isValid = form.valid();


        if (isValid) {
            $("div.verror").remove();
            // Save Dialog
            $.post("<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getinfo&id=<%= int.Parse(Request["id"]) %>", form.serialize(), function (data) {
                data = JSON.parse(data);
                if (!data.Error) {
                        $("#savetabtext").html("saved");
                        $("#savetabtext").show();
                        $("#savetabtext").fadeToggle("slow", "linear");
                    $("#frmlicense").load("<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getinfo&id=<%= int.Parse(Request["id"]) %>");
                    } else {
                        CustomAlert(data.Emsg, "", "error");
                    }
            });
        }
        
    });
</script>
<style type="text/css">
    .disabled {
        font-style: italic;
        color: grey;
    }
    .tabform input[type="date"],.tabform [type="text"]{
        width: 100%;
    }
    .tabform select {
        width: 100%;
    }
    .infotext {
        color: grey;
        float: right;
    }
    #DialogLoader {
        overflow: hidden;
        
    }

</style>




    <form id="frmlicense" runat="server" class="tabform">
        <table>
            <thead>
                <tr>
                    <th></th>
                    <th></th>
                    
                </tr>

            </thead>
            <tbody>
            <tr>
                <td width="160">Price per license: </td>
              <td><input class="required tempCurrency stylish" type="text" id="Priceperlicense" name="Priceperlicense" style="width:100px" value="<%= FormatCurrency(Dtresults.Rows[0]["Priceperlicense"].ToString(), currentsymbol) %>" />
              <%: currentsymbol %></td>
             
            </tr>
            <tr>
                <td>License type: </td>
                <td>
                    <select id="LicenseType" name="LicenseType">
                    <% foreach (System.Data.DataRow licenseTypeRow in Licensetypes.Rows) { %>
                        <option value="<%: licenseTypeRow["LicenseType"] %>" 
                            <% if (Dtresults.Rows[0]["LicenseType"].ToString() == licenseTypeRow["LicenseType"].ToString()) { %>selected="selected"<% } %>>
                            <%: licenseTypeRow["LicenseTypeName"] %></option>
  
                    <% } %>
                    </select>
                </td>
              
            </tr>
             <tr>
                <td width="160">License type comments: </td>
                <td><textarea name="LicenseTypeComments" class="stylish" cols="30" rows="3" id="LicenseTypeComments" style="width:320px"><%: Dtresults.Rows[0]["LicenseTypeComments"] %></textarea></td>
               
            </tr>
            <tr>
                <td><label for="LicenseContract">License contract: </label></td>
                <td><input type="checkbox" id="LicenseContract" name="LicenseContract" <% if (bool.Parse(Dtresults.Rows[0]["LicenseContract"].ToString())) { %> checked="checked" <% } %> /></td>
              
            </tr>
            <tr>
                <td>License expiration: </td>
                <td><input class="datepicker stylish"  type="text" id="LicenseExpiration" value="<% try { %><%= LS.CF.LicenseActions.FormatDateTime(Dtresults.Rows[0]["LicenseExpiration"].ToString()) %><% } catch (Exception) { } %>" name="LicenseExpiration" /></td>
                
            </tr>
            <tr>
              <td>License contact: </td>
              <td><input type="text" id="LicenseContact" class="stylish" value="<%: Dtresults.Rows[0]["LicenseContact"] %>" name="LicenseContact" /></td>
            </tr>           
            <tr>
                <td>License owner: </td>
                <td><input type="text" id="LicenseOwner" class="stylish" value="<%: Dtresults.Rows[0]["LicenseOwner"] %>" name="LicenseOwner" /></td>
               
            </tr>
            <tr>
              <td>Comments: </td>
              <td><textarea name="Comments" cols="30" class="stylish" rows="4" id="Comments" style="width:320px"><%: Dtresults.Rows[0]["Comments"] %></textarea></td>
            </tr> 
            <tr>
                <td><span class="infotext" id="savetabtext"></span></td>
                <td><input style="float: right" class="btn savetab" type="button" name="Save" value="Save"/></td>
               
            </tr>
            
            
            
            
            

            </tbody>
        </table>

        
        
    </form>


<% }
   else if (Request["action"] == "getsoftware" && Request["id"] != "")
   { %>
  <script type="text/javascript">

      window.tables["editsoftware"] = MakeConfigtablesArray("#editsoftware", "LicenseActions.aspx")["editsoftware"];

      $("[rel='editsoftware']").off("click");
      $("[rel='editsoftware']").on("click",  function (event) {
          event.preventDefault();
          var r = "";
          StandardDialog($(this).attr('href'), "Add software", function (data) {
              r = $.parseJSON(data);
              if (r.Error) {
                  $(".ui-dialog-buttonpane .verror").remove();
                  $(".ui-dialog-buttonpane").append("<div style='float: right; margin-top:30px; margin-left:-30px;' class='verror'><span class='rred' style='margin-left:-30px;'>Error while saving:<br /> " + r.Emsg + "</span><br></div>");
                  return false;
              } else if (r.Emsg != "") {
                  CustomAlert(r.Emsg, 'Info', 'error');
              }
              AddtoTable(window.tables['editsoftware'], r);
              return true;
          }, undefined, undefined, undefined, undefined);

      });


      

  </script>
  <style type="text/css">
      .ui-dialog .ui-dialog-content {
          overflow: hidden;
      }
      
  </style>

   <a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addsoftware&id=<%= int.Parse(Request["id"]) %>" title="Add software" class="AddForm btn" rel="editsoftware"><img width="10" height="10" src="<%= LS.General.PathPrefix() %>images/plus.png" style="padding-top:2px"/>&nbsp;Add software</a>
   <img class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1<b>It is possible to use wildcards in order to automatically select all or some versions / software. Example: </b><ul><li>if you want all versions you can insert a '%' for the version number.</li><li>If you want to select all software starting with 'Microsoft .NET', then you can insert 'Microsoft .NET%' as the software name.</li>"/>
   <br class="clear" />
   <br/>
        <table id="editsoftware" class="configtable" style="table-layout: auto;">
                <col width="16" />
                <col width="150" />
                
                <col width="150" />
                <col width="16" />

            <thead><tr>
                  <th width="16" style="width: 16px;"></th>
                  <th>Software</th>
                  <th class="dummy"></th>
                  <th>Version</th>
                  <th width="16" style="width: 16px;"></th>
            
            </tr>
            </thead>
            <tbody>
                <% foreach (System.Data.DataRow softwareRow in Dtresults.Rows) { %>          
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>images/software.png" width="16" height="16"/></td>
                    <td axis="softwareName"><%: softwareRow["softwareName"] %></td>
                    <td axis="LicenseSubID" class="dummy"><%: softwareRow["LicenseSubID"] %></td>
                    <td axis="softwareVersion"><%: softwareRow["softwareVersion"] %></td>
                     <td style="text-align: center;"><a href="#" rel="delsoftware" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
                  <% } %>
                <tr class="dummy">
                    <td style="width: 16px;"><img src="<%= LS.General.PathPrefix() %>images/software.png" width="16" height="16"/></td>
                    <td axis="softwareName">gfhgfhfghgfh</td>
                    <td axis="LicenseSubID" class="dummy">fghfghfghfgh</td>
                    <td axis="softwareVersion">fghfghfh</td>
                     <td style="text-align: center;width: 16px;"><a href="#" rel="delsoftware" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>

            </tbody>
        </table>

     

<% }
   else if (Request["action"] == "getdocs" && Request["id"] != "")
   { %>
  <script type="text/javascript">
      window.tables["docstable"] = MakeConfigtablesArray("#docstable", "LicenseActions.aspx")["docstable"];

      $("#addocd").off("click");
      $("#addocd").on("click", function (event) {
          event.preventDefault();
          StandardDialog($("#addocd").attr("href"), "Upload file", AddDoc);
      });


      function AddDoc(data) {
          var json = JSON.parse(data);
          //ADD to GUI
          if (!json.Error) {
              AddtoTable(window.tables["docstable"], json);
          } else {
              $('.verror').html('');
              if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class="rred">' + json.Emsg + '</span>');
              else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class="verror" style="float: left;" data-cy="errormessage"><span class="rred">' + json.Emsg + '</span><br></div>');
              return false;
          }
      }

  </script>
    <style type="text/css">
        #frfileupload iframe {
            border: none;
            width: 100%;
            height: 150px;
            overflow: hidden;
            
        }
      
      
    </style>
  
   <a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=adddoc&id=<%= int.Parse(Request["id"]) %>" id="addocd" title="add doc" class="btn" rel="docstable"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add document</a>
    <br class="clear" /><br />
        <table id="docstable" class="configtable" style="width: 100%;">
                <col width="2%" />
                <col width="150" />
                <col />
                <col width="2%" />
            <thead><tr>
                 <th width="18"></th>
                  <th>Document</th>
                  <th class="dummy"></th>
                  <th>Comments</th>
                  <th width="18"></th>
                    
            </tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow docRow in Dtresults.Rows) { %>          
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16"/></td>
                    <td><a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getdocfile&id=<%: docRow["Doclink"] %>"><%: docRow["Docname"] %></a></td>
                    <td axis="LicensesubdocID" class="dummy"><%: docRow["Doclink"] %></td>
                    <td axis="Comments"><%: docRow["Comments"] %></td>
                    <td style="text-align: center;"><a href="#" rel="deldoc" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                <% } %>
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/file.png"  width="16" height="16"/></td>
                    <td></td>
                    <td axis="LicensesubdocID" class="dummy"></td>
                    <td axis="Comments"></td>
                    <td style="text-align: center;"><a href="#" rel="deldoc" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  

            </tbody>
        </table>

<div id="frfileupload">
<iframe scrolling="no"></iframe>
</div>
  

<% }
   else if (Request["action"] == "getorders" && Request["id"] != "")
   { %>
  <script type="text/javascript">

      window.tables["orderstable"] = MakeConfigtablesArray("#orderstable", "LicenseActions.aspx")["orderstable"];

      
  </script>

   <a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addorder&id=<%= int.Parse(Request["id"]) %>" title="add order" class="AddForm btn" rel="orderstable"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add order</a>
      <br class="clear" />
   <br/>

        <table id="orderstable" class="configtable">
                <col width="16" />

                <col width="60" />
                <col width="60" />
                <col width="60" />
                <col width="60" />
                <col width="60" />
                <col width="60" />

                <col width="16" />
            <thead><tr>
                  <th width="16"></th>
                  <th>Order date</th>
                  <th>#Licenses</th>
                  <th>Price (<%: currentsymbol %>)</th>
                  <th>Order nr</th>
                  <th>Comments</th>
                  <th>License key</th>
                  <th class="dummy"></th>
                  <th width="16"></th>
                    
            </tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow orderRow in Dtresults.Rows) { %>          
                <tr>
                    
                    <td><img src="<%= LS.General.PathPrefix() %>images/page_edit.png" width="16" height="16"/></td>
                    <td axis="Orderdate" class="date"><%= LS.CF.LicenseActions.FormatDateTime(orderRow["Orderdate"].ToString()) %></td>
                    <td axis="Nrlicenses" class="digits"><%= orderRow["Nrlicenses"] %></td>
                    <td axis="Priceperlicense" class="tempCurrency"><%= FormatCurrency(orderRow["Priceperlicense"].ToString(), currentsymbol) %></td>
                    <td axis="Ordernumber"><%: orderRow["Ordernumber"] %></td>
                    <td axis="Comments"><%: orderRow["Comments"] %></td>
                    <td axis="Licensekey"><%: orderRow["Licensekey"] %></td>
                    <td class="dummy" axis="LicensesuborderID"><%: orderRow["LicensesuborderID"] %></td>
                    <td style="text-align: center;"><a href="#" rel="delorder" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  <% } %>
                  
                <tr class="dummy">
                     <td><img src="<%= LS.General.PathPrefix() %>images/page_edit.png" width="16" height="16"/></td>
                    <td axis="Orderdate" class="date"></td>
                    <td axis="Nrlicenses" class="digits"></td>
                    <td axis="Priceperlicense" class="tempCurrency"></td>
                    <td axis="Ordernumber"></td>
                    <td axis="Comments"></td>
                    <td axis="Licensekey"></td>
                    <td class="dummy" axis="LicensesuborderID"></td>
                    <td style="text-align: center;"><a href="#" rel="delorder" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  

            </tbody>
        </table>

 <% }
   else if (Request["action"] == "addsoftware" && !IsPostBack)
   { %>
  
  <script type="text/javascript">
      
      $(".ui-dialog-buttonset").children().first().addClass("ui-state-disabled");
      $(".ui-dialog-buttonset").children().first("button").prop("disabled", true);

      $(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add");

      var customAddedSoftware = new Array();

      var table = $('#addsofttable').dataTable({
          "bSortCellsTop": true,
          "bProcessing": true,
          "bServerSide": true,
          "sAjaxSource": "LicenseActions.aspx?action=getsoftwarelist&id=<%= int.Parse(Request["id"]) %>",
          "bScrollInfinite": true,
          "bScrollCollapse": true,
          "width": 720,
          "bAutoWidth": false, //speed boost
          "bDeferRender": true, //speed boost
          "sScrollY": $("#tblsoftwrap").height()-55,
          "iDisplayLength": 80,
          "fnInfoCallback": function (oSettings, iStart, iEnd, iMax, iTotal, sPre) {
              window.itotal = iTotal;
              $("#ui-dialog-title-DialogLoader").html("Add software (" + iTotal + ")");

              return "Results: " + iTotal;
          },
          "fnInitComplete": function(oSettings, json) {

              $("#addsofttable.selecttable tbody thead tr:first-child td:nth-child(2)").trigger('click');
              
              $(document).off("click", "#addsofttable.selecttable tbody tr");
              $(document).on("click","#addsofttable.selecttable tbody tr", function (event) {
                  if ($(this).children(":first").hasClass("dataTables_empty")) return false;
                  if (!$(this).hasClass("selectedrow")) {
                      $(this).addClass("selectedrow");
                      $(this).find('.chksoft').prop('checked', true);
                  }
                  else {
                      $(this).removeClass("selectedrow");
                      $(this).find('.chksoft').prop('checked', false);
                  }

                  handleSoftwareAddSelection();
              });

              $(document).on('click', '#chkallsoft', function() {
                  if($(this).prop('checked')) {
                      if($('#search_1').val() == '' && $('#search_2').val() == '' && $('#search_3').val() == '' && $('#addsofttable.selecttable tbody tr').length > 30) {
                          $(this).prop('checked', false);
                          CustomAlert('Too much software in the list!', 'Info', 'info');
                      }
                      else $('#addsofttable.selecttable tbody tr').each(function() {
                          if(!$(this).hasClass('selectedrow')) $(this).trigger('click');
                      });
                  }
                  else {
                      $('#addsofttable.selecttable tbody tr').each(function() {
                          if($(this).hasClass('selectedrow')) $(this).trigger('click');
                      });
                  }
              });
          },
          "fnDrawCallback": function() {
              for (var i = customAddedSoftware.length - 1; i > -1; i--) {
                  addCustomSoftwareItem(customAddedSoftware[i]);
              }
              if ($('#addsofttable tbody tr').length > 1) {
                  $('#addsofttable .dataTables_empty').parent().remove();
              }
              $('#addsofttable_wrapper .dataTables_scrollBody').css('height', '345px');
              $('#chkallsoft').prop('checked', false);
              handleSoftwareAddSelection();
          },
          "aoColumns": [
              { "sWidth": "20px" },
              { "sWidth": "300px" },
              { "sWidth": "200px" },
              { "sWidth": "100px" },
              { "sWidth": "50px",sClass: "alignRight" },
              null
          ]
      });

      $(".colsearch").on("keyup", function (parameters) {
          table.fnFilter(this.value, $(this).parent().index());
      });

      $(document).ready(function () {
          $(".ui-dialog-buttonset").before($(".customlicense"));
      });

      $('.customlicense').off("click");
      $('.customlicense').on('click', function () {
          //event.preventDefault();
          StandardAppendDialog("<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addnewsoftlicense", "Add new software", function (data) {
              data = jQuery.parseJSON(data.split('<')[0]);
              if (data.Error) {
                  $('.appendDialog').parent().find('.ui-dialog-buttonpane .verror').remove();
                  $('.appendDialog').parent().find('.ui-dialog-buttonpane').append("<div style='float: left;width: 230px;' class='verror' data-cy='errormessage'><span class='rred'>" + data.Emsg + "</span><br></div>");
                  return false;
              }
              else {
                  //var obj = jQuery.parseJSON(data.split('<')[0]);
                  customAddedSoftware.push(data.AddedRows[0]);
                  addCustomSoftwareItem(data.AddedRows[0], true);
                  handleSoftwareAddSelection();
              } 
          });

      });

      function handleSoftwareAddSelection() {
          //put selected items in array
          var selectedrows = new Array();
          $("#addsofttable tr.selectedrow").each(function (key, value) {
              selectedrows.push([$(value).find("td:nth-child(2)").text(), $(value).find("td:nth-child(4)").text()]);
          });
          $("#selected").prop("value", JSON.stringify(selectedrows));
                
          $(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add (" + selectedrows.length + ")");
          if (selectedrows.length > 0) {
              $(".ui-dialog-buttonset").children().first().removeClass("ui-state-disabled");
              $(".ui-dialog-buttonset").children().first("button").prop("disabled", false);
          }
          else {
              $(".ui-dialog-buttonset").children().first().addClass("ui-state-disabled");
              $(".ui-dialog-buttonset").children().first("button").prop("disabled", true);
          }
      }

      function addCustomSoftwareItem(item, isnew) {
          var parent = $('#addsofttable_wrapper .dataTable');
          var search1Matches = parent.find('#search_1').val() === '' || item[0].indexOf(parent.find('#search_1').val()) > -1;
          var search2Matches = parent.find('#search_2').val() === '' || item[1].indexOf(parent.find('#search_2').val()) > -1;
          var search3Matches = parent.find('#search_3').val() === '' || item[2].indexOf(parent.find('#search_3').val()) > -1;
          if (search1Matches && search2Matches && search3Matches) {
              var classname = $("#addsofttable tbody tr").first().hasClass('even') ? 'odd' : 'even';
              $("#addsofttable tbody tr").first().before('<tr id="'+item[0]+'" class="' + classname + (isnew ? ' selectedrow' : '') + '"><td class="sorting_1"><input type="checkbox" class="chksoft" ' + (isnew ? 'checked="checked"': '') + '></td><td class=" ">'+item[0]+'</td><td class=" "></td><td class=" ">'+item[1]+'</td><td style="text-align:right" class=" ">0</td><td class=""></td></tr>');
              if(isnew) $('#addsofttable .dataTables_empty').parent().remove();
          }
      }

  </script>
  <style type="text/css">
      .dataTables_filter {
          display: none;
      }
      #DialogLoader {
          padding: 0px;
        
      }
      #addsofttable td {
          overflow: hidden;
          white-space: nowrap;
          text-overflow: ellipsis;
      }
      #addsofttable {
          table-layout: fixed;
           
      }
       .alignRight { text-align: right; }
    
    #customlicense{
           background: #0571A6;
            border-color: #045A8B;
            color: #FFFFFF !important;
            border-radius: 3px 3px 3px 3px;
            border-style: solid;
            border-width: 1px;
            cursor: pointer;
            font-size: 12px;
            font-weight:bold;
            margin: 4px;
            overflow: visible;
            padding: 4.8px 8px;
            vertical-align: top;
            width: auto;
            margin-top: 0;
            font-family: Arial,sans-serif;
            text-decoration: none;
            text-shadow: none;  
            float:left !important;
            position:absolute;
     }
       #customlicense:hover{
           background: #0571A6;
            border-color: #045A8B;
            color: #FFFFFF !important;
            border-radius: 3px 3px 3px 3px;
            border-style: solid;
            border-width: 1px;
            cursor: pointer;
            font-size: 12px;
     }

      
  </style>

  

<form id="Form1" runat="server">
    <input type="hidden" name="selected" id="selected" />
</form>
    <div id="tblsoftwrap" style="height: 400px; width: 700px; overflow: hidden;">
    <table id="addsofttable" class="selecttable">
    <thead>

        <tr>
            <th>&nbsp;</th>
            <th>Software</th>
            <th>Publisher</th>
            <th>Version</th>
            <th>Total</th>
             <th></th>
        </tr>
        <tr>
            <th><input style="text-align: left;" type="checkbox" id="chkallsoft" style="width: 100%" /></th>
            <th><input type="text" id="search_1" class="colsearch" data-testid="input-colsearch-search_1" style="width: 100%" /></th>
            <th><input type="text" id="search_2" class="colsearch" data-testid="input-colsearch-search_2" style="width: 100%" /></th>
            <th><input type="text" id="search_3" class="colsearch" data-testid="input-colsearch-search_3" style="width: 100%" /></th>
            <th></th>
            <th></th>
        </tr>
    </thead>
    <tbody>


       </tbody>
       </table>
    </div>
    <div><a style="float: left" id="customlicense" class="customlicense btn" >Add Software to list</a></div>
     <input type="hidden" autofocus="true" />
  <% }
   else if (Request["action"] == "addnewsoftlicense" && !IsPostBack)
   { %>
    <form>
        <table>
            <tbody>
                <tr>
                    <td>Name</td>
                    <td><input type="text" style="width:300px;margin-left:20px;" class="required" name="name"/></td>
                </tr>
                <tr>
                    <td>Version</td>
                    <td><input type="text" style="width:300px;margin-left:20px;" class="required" name="version"/></td>
                </tr>
            </tbody>
        </table>
    </form>
<% }
   else if (Request["action"] == "addorder" && !IsPostBack)
   { %>    
  
  
          <script type="text/javascript">

              //set datepickers
              $(".datepicker").datepicker({ dateFormat: '<%= LS.User.Current().JDateFormat %>', firstDay: '<%= LS.User.Current().Firstdayofweek %>' });
              
          </script>
  <form id="Form2" runat="server" class="frmConfigPopup">
      
      <%
          string licenseType = "";
          if (Request["to"] == "sql")
          {
              licenseType = LS.DB.ExecuteDataset("SELECT LicenseType FROM tblSqlLicenses WHERE LicenseID=@id", LS.DB.NewDBParameter("@id", Request["id"])).Rows[0][0].ToString();
          }
      %>
      <table>
          <tr>
              <td>
                  <label># 
                        <% if (Request["to"] != "sql") { %> Licenses: <% }
                           else if (Request["type"] == "server") { %> Servers: <% }
                           else
                           {
                               switch (licenseType)
                               {
                                   case "2": %> Processors:<% break;
                                   case "3": %> Cores:<% break;
                                   case "4": %> CALs:<% break;
                                   default: %> Months:<% break;
                               }
                           } %>
                  </label>
                </td>
              <td><input type="text" class="digits" id="Nrlicenses" name="Nrlicenses" value="1" /></td>
             
          </tr>
          <tr>
              <td>
                  <label>
                      <% if (Request["to"] != "sql") { %>License price: <% }
                         else if (Request["type"] == "server") { %>Price / Server: <% }
                         else
                         { %>Price /
                         <% switch (licenseType)
                            {
                                case "2": %>processor:<% break;
                                case "3": %>core:<% break;
                                case "4": %>CAL:<% break;
                                case "5": %>month:<% break;
                                default: %>developer:<% break;
                            }
                         } %> 
                  </label>
              </td>
              <td><input type="text" class="tempCurrency required" id="Text1" name="Priceperlicense" value="0" /></td>
              <td></td>
          </tr>
      <tr>
              <td><label>Order Date: </label></td>
              <td> <input class="datepicker" type="text" id="Orderdate" name="Orderdate" value="<%= LS.CF.LicenseActions.FormatDateTime(DateTime.Now.ToString()) %>" /></td>
           
          </tr>
          <tr>
              <td> <label>Order number: </label></td>
              <td> <input type="text" id="Ordernumber" name="Ordernumber" /></td>
             
          </tr>
          <tr>
              <td><label>Comment: </label></td>
              <td>  <input type="text" id="Text3" name="Comments" /></td>
             
          </tr>
          <% if (Request["to"] != "sql") { %>
          <tr>
              <td> <label>License key: </label></td>
              <td>  <input type="text" id="Licensekey" name="Licensekey" /></td>
             
          </tr>
            <% } %>
      </table>

  </form>
  
     <% }
   else if (Request["action"] == "adddoc" && !IsPostBack)
   { %><form id="Form3" runat="server" method="post" enctype="multipart/form-data" class="frmConfigPopup">
     <table width="100%">
         <tr>
             <td>File location: </td>
             <td style="text-align: right"><asp:FileUpload ID="fileupload" runat="server" Width="100%" name="fileupload" /></td>
           
         </tr>
         <tr>
             <td>Document name:</td>
             <td><asp:TextBox ID="docname" runat="server" Width="100%" class="nospecialsigns" /></td>
         </tr>
         <tr>
             <td>Comment:</td>
             <td> <asp:TextBox ID="doccomment" runat="server" Width="100%" class="nospecialsigns" /></td>
         </tr>
     </table>
       
        
   <span style="color: red;"><%: Request["error"] %></span>
   
   <div style="visibility: hidden">
    <asp:Button ID="btnOK" runat="server" Text="Upload" class="btn" />
    </div>


<div style="visibility:hidden; text-align: center; vertical-align: central" id="loading" >
    <img src="<%= LS.General.PathPrefix() %>images/loading.gif" width="16" height="16"/>
    <br class="clear"/>
    <span>Uploading File to the webserver ...</span>
</div>
 </form>
 

  <% }
   else if (Request["action"] == "addos" && !IsPostBack)
   { %>
  
  <script type="text/javascript">

      var customAddedOS = new Array();

      var table = $('#addsofttable').dataTable({
          "bScrollInfinite": true,
          "bScrollCollapse": true,
          "width": 620,
          "bSort": false,
          "bAutoWidth": false, //speed boost
          "bDeferRender": true, //speed boost
          //"bStateSave": true, //cookie for saving state
          "sScrollY": $("#tblsoftwrap").height() - 15,
          "iDisplayLength": 80,
          "fnInfoCallback": function (oSettings, iStart, iEnd, iMax, iTotal, sPre) {
              window.itotal = iTotal;
              $("#ui-dialog-title-DialogLoader").html("Add software (" + iTotal + ")");
              return "Results: " + iTotal;
          },
          "fnInitComplete": function (oSettings, json) {

              $(".ui-dialog-buttonset").children().first("button").addClass("ui-state-disabled");
              $(".ui-dialog-buttonset").children().first("button").prop("disabled", true);
              $(".ui-dialog-buttonset").children().first("button").find("span").text("Add");

              $(document).off("click", "#addsofttable.selecttable tbody tr");
              $(document).on("click", "#addsofttable.selecttable tbody tr", function (event) {
                  if ($(this).children(":first").hasClass("dataTables_empty")) return false;
                  if (!$(this).hasClass("selectedrow")) {
                      $(this).addClass("selectedrow");
                      $(this).find('.chkos').prop('checked', true);
                  }
                  else {
                      $(this).removeClass("selectedrow");
                      $(this).find('.chkos').prop('checked', false);
                  }
                  
                  handleOSAddSelection();
              });

              $(document).on('click', '#chkallos', function () {
                  if ($(this).prop('checked')) {
                      if ($('#search_1').val() == '' && $('#addsofttable.selecttable tbody tr').length > 30) {
                          $(this).prop('checked', false);
                          CustomAlert('Too much software in the list!', 'Info', 'info');
                      }
                      else $('#addsofttable.selecttable tbody tr').each(function () {
                          if (!$(this).hasClass('selectedrow')) $(this).trigger('click');
                      });
                  }
                  else {
                      $('#addsofttable.selecttable tbody tr').each(function () {
                          if ($(this).hasClass('selectedrow')) $(this).trigger('click');
                      });
                  }
              });
          },
          "fnDrawCallback": function() {
              for (var i = customAddedOS.length - 1; i > -1; i--) {
                  addCustomOSItem(customAddedOS[i]);
              }
              if ($('#tblsoftwrap tbody tr').length > 1) {
                $('#tblsoftwrap .dataTables_empty').parent().remove();
              }
              $('#addsofttable_wrapper .dataTables_scrollBody').css('height', '345px');
              $('#chkallos').prop('checked', false);
              $('#addsofttable .chkos').prop('checked', false);
              $('#addsofttable tr').removeClass('selectedrow');
              handleOSAddSelection();
          },
          "aoColumns": [
              { "sWidth": "20px" },
              { "sWidth": "621px" },
              { "sWidth": "50px",sClass: "alignRight" }
          ]
      });
      $(".colsearch").on("keyup", function (parameters) {
          table.fnFilter(this.value, $(this).parent().index());
      });
      $(document).ready(function () {
          $(".ui-dialog-buttonset").before($(".customlicense"));
      });

      $(".customlicense").off("click");
      $(".customlicense").on('click', function () {
          //event.preventDefault();
          $(".dataTables_scrollBody").css('height', '380px');
          
          StandardAppendDialog("<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addnewos", "Add new OS", function (data) {
              var obj = jQuery.parseJSON(data.split('<')[0]);
              customAddedOS.push(obj.AddedRows[0]);
              addCustomOSItem(obj.AddedRows[0], true);
              handleOSAddSelection();
          });

      });

      function handleOSAddSelection() {
          //put selected items in array
          var selectedrows = new Array();
          $("#addsofttable tr.selectedrow").each(function (key, value) {
              selectedrows.push($(value).find("td:nth-child(2)").html());
          });
          $("#selected").prop("value", JSON.stringify(selectedrows));

          if (selectedrows.length != 0) {
              $(".ui-dialog-buttonset").children().first("button").prop("disabled", false);
              $(".ui-dialog-buttonset").children().first("button").removeClass("ui-state-disabled");
              $(".ui-dialog-buttonset").children().first("button").find("span").text("Add (" + selectedrows.length + ")");
          }
          else {
              $(".ui-dialog-buttonset").children().first("button").addClass("ui-state-disabled");
              $(".ui-dialog-buttonset").children().first("button").prop("disabled", true);
              $(".ui-dialog-buttonset").children().first("button").find("span").text("Add");
          }
      }

      function addCustomOSItem(item, isnew) {
          var parent = $('#addsofttable_wrapper .dataTable');
          var search1Matches = parent.find('#search_1').val() === '' || item[0].indexOf(parent.find('#search_1').val()) > -1;
          if (search1Matches) {
              var classname = $("#addsofttable tbody tr").first().hasClass('even') ? 'odd' : 'even';
              $("#addsofttable tbody tr").first().before('<tr class="' + classname + (isnew ? ' selectedrow' : '') + '"><td class=" "><input type="checkbox" class="chkos" ' + (isnew ? 'checked="checked"': '') + '></td><td class=" ">'+item[0]+'</td><td style="text-align:right" class=" ">0</td></tr>');
              if(isnew) $('#tblsoftwrap .dataTables_empty').parent().remove();
          }
      }
  </script>
  <style type="text/css">
      #addsofttable_filter {
          display: none;
      }
      .colsearch {
          background: url("<%= LS.General.PathPrefix() %>images/search.png") no-repeat scroll right center #FFFFFF;
    border: 1px solid #CCCCCC;
    font-size: 10px;
      }
            #addsofttable td {
          overflow: hidden;
          white-space: nowrap;
          text-overflow: ellipsis;
      }
      #addsofttable {
          /*table-layout: fixed;*/
           
      }
            #DialogLoader {
          padding: 0px;
                overflow: hidden;
        
      }
     #customlicenses{
           background: #0571A6 !important;
            border-color: #045A8B !important;
            color: #FFFFFF !important;
            border-radius: 3px 3px 3px 3px;
            border-style: solid;
            border-width: 1px;
            cursor: pointer;
            font-size: 12px;
            font-weight:bold;
            margin: 4px;
            overflow: visible;
            padding: 4.8px 8px;
            vertical-align: top;
            width: auto;
            margin-top: 0;
            font-family: Arial,sans-serif;
            text-decoration: none;
            text-shadow: none;  
            float:left !important;
            position:absolute;
     }
       #customlicenses:hover{
           background: #0571A6;
            border-color: #045A8B;
            color: #FFFFFF !important;
            border-radius: 3px 3px 3px 3px;
            border-style: solid;
            border-width: 1px;
            cursor: pointer;
            font-size: 12px;
     }
     .alignRight { text-align: right; }

  </style>

  

<form id="Form4" runat="server">
    <input type="hidden" name="selected" id="selected" />
</form>

    <div id="tblsoftwrap" style="height: 400px; width: 700px; overflow: hidden;">
    <table cellpadding="1" cellspacing="1" class="selecttable" id="addsofttable">
    <thead>
        <tr>
            <th>&nbsp;</th>
            <th>Operating System</th>
            <th class="alignRight">Total</th>
        </tr>
        <tr>
            <th width="20"><input style="text-align: left;" type="checkbox" id="chkallos" style="width: 100%"/></th>
            <th width="625"><input type="text" id="search_1" class="colsearch" data-testid="input-colsearch-search_1" style="width: 625px;" /></th>
            <th></th>
        </tr>
    </thead>
    <tbody>
        <%
            System.Data.DataTable osTable;
            if (Request["id"] == "-1")
            {
                osTable = LS.DB.ExecuteDataset("SELECT     RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE (tblOperatingsystem.OtherTypeDescription, ''))) AS OS, COUNT(tblOperatingsystem.OSID) AS Total FROM         tblOperatingsystem INNER JOIN tblAssets ON tblOperatingsystem.AssetID = tblAssets.AssetID INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE     (tblAssetCustom.State = 1) AND (RTRIM(LTRIM(COALESCE(Caption, '') + ' ' + COALESCE(OtherTypeDescription, ''))) NOT IN (SELECT OS FROM tblOsLicenses)) GROUP BY RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE (tblOperatingsystem.OtherTypeDescription, ''))) order by Total desc");
            }
            else
            {
                osTable = LS.DB.ExecuteDataset("SELECT     RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE (tblOperatingsystem.OtherTypeDescription, ''))) AS OS, COUNT(tblOperatingsystem.OSID) AS Total FROM         tblOperatingsystem INNER JOIN tblAssets ON tblOperatingsystem.AssetID = tblAssets.AssetID INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE     (tblAssetCustom.State = 1) AND (RTRIM(LTRIM(COALESCE(Caption, '') + ' ' + COALESCE(OtherTypeDescription,''))) NOT IN (SELECT OS FROM tblOssubLicenses WHERE OSLicenseidID=@id)) GROUP BY RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE (tblOperatingsystem.OtherTypeDescription, ''))) order by Total desc", LS.DB.NewDBParameter("@id", int.Parse(Request["id"])));
            }
            foreach (System.Data.DataRow osRow in osTable.Rows)
            { %>
           <tr>
               <td><input type="checkbox" class="chkos"/></td>
               <td><%: osRow["OS"] %> </td>
               <td style="text-align:right"><%: osRow["Total"] %></td>
           </tr>
  
           <% } %>


       </tbody>
       </table>
       
       </div>
       <div><a style="float: left" id="customlicenses" class="customlicense btn" >Add Operating system to list</a></div>
       <input type="hidden" autofocus="true" />
  <% }
   else if (Request["action"] == "addnewos" && !IsPostBack)
   { %>
    <form> Operating system  <input type="text" style="width:300px;margin-left:20px;" class="required" name="addOS"/></form>
  

  <% }
   else if (Request["action"] == "getosinfo" && !IsPostBack && Request["id"] != "")
   { %>
<script type="text/javascript">
    //save form
    $(".savetabOS").off("click");
    $(".savetabOS").on("click", function (event) {
        event.preventDefault();
        var form = $(this).closest("form");

        //Validate
        form.validate({
            errorPlacement: function (error, element) {
                //error.appendTo(element.parent().next());
                //element.parent().append("<span class='rred'>*</span>");

            },
            invalidHandler: function (e, validator) {
                var errors = validator.numberOfInvalids();
                if (errors) {
                    $(this).find("div.verror").remove();
                    $(this).append("<div class='verror' style='float:left;'></div>");
                    var message = "";
                   
                    $(validator.errorList).each(function (key, val) {
                        //only add unique errors
                        if (message.indexOf(val.message) == -1) message += "<span class='rred'>* " + val.message + "</span><br />";
                    });
                    $("div.verror").html(message);
                    $("div.verror").show();
                } else {
                    $("div.verror").hide();
                }
            }
        });
        var isValid = form.valid();
        if (isValid) {
            $("div.verror").remove();
            // Save Dialog
            $.post("<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getosinfo&id=<%= int.Parse(Request["id"]) %>", form.serialize(), function (data) {
                data = JSON.parse(data);
                if (!data.Error) {
                    $("#saveostabtext").html("saved");
                    $("#saveostabtext").show();
                    $("#saveostabtext").fadeToggle("slow", "linear");
                    $("#frmos").load("<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getosinfo&id=<%= int.Parse(Request["id"]) %>");
                } else {
                    CustomAlert(data.Emsg, "", "error");
                }
                
            });
        }
        
    });

    


</script>
<style type="text/css">
    .disabled {
        font-style: italic;
        color: grey;
    }

    .tabform input[type="date"],.tabform input[type="text"]{
        width: 100%;
    }
    .tabform select {
        width: 100%;
    }


</style>

    


    <form id="frmos" runat="server" class="tabform">
        <table>
            <thead>
                <tr>
                    <th></th>
                    <th></th>
                  
                </tr>

            </thead>
            <tbody>
            <tr>
                <td width="120">Price per license: </td>
              <td><input type="text" class="required tempCurrency stylish" id="Priceperlicense" name="Priceperlicense" style="width:100px"  value="<%= FormatCurrency(Dtresults.Rows[0]["Priceperlicense"].ToString(), currentsymbol) %>" /> <%: currentsymbol %></td>
             
            </tr>
            <tr>
                <td>License contact: </td>
                <td><input type="text" class="stylish" id="LicenseContact" value="<%: Dtresults.Rows[0]["LicenseContact"] %>" name="LicenseContact" /></td>
               
            </tr>           
            <tr>
                <td>License owner: </td>
                <td><input type="text" class="stylish" id="LicenseOwner" value="<%: Dtresults.Rows[0]["LicenseOwner"] %>" name="LicenseOwner" /></td>
            
            </tr>
            <tr>
              <td>Comments: </td>
              <td><textarea name="Comments" cols="30" class="stylish" rows="4" id="Comments" style="width:300px"><%: Dtresults.Rows[0]["Comments"] %></textarea></td>
             
            </tr> 
            <tr>
                <td><span class="infotext" id="saveostabtext"></span></td>
                <td><input style="float: right" class="savetabOS btn" type="button" name="Save" value="Save"/></td>
               
            </tr>
            </tbody>
        </table>

        
      
    </form>


    <% }
   else if (Request["action"] == "getossoftware" && Request["id"] != "")
   { %>
  <script type="text/javascript">

      window.tables["ossoftware"] = MakeConfigtablesArray("#ossoftware", "LicenseActions.aspx")["ossoftware"];

      $("[rel='ossoftware']").off("click");
      $("[rel='ossoftware']").on("click", function (event) {
          event.preventDefault();
          var r = "";

          StandardDialog($(this).attr('href'), "Add operating system", function (data) {
              r = $.parseJSON(data);
              if (r.Error) {
                  $(".ui-dialog-buttonpane .verror").remove();
                  $(".ui-dialog-buttonpane").append("<div style='float: right; margin-top:30px; margin-left:-30px;' class='verror'><span class='rred' style='margin-left:-30px;'>Error while saving:<br /> " + r.Emsg + "</span><br></div>");
                  return false;
              } else if (r.Emsg != "") {
                  CustomAlert(r.Emsg, 'Info', 'error');
              }

              AddtoTable(window.tables['ossoftware'], r);
              return true;
          }, undefined, undefined, undefined, undefined);

      });

  </script>

   <a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addos&id=<%= int.Parse(Request["id"]) %>" title="add software" class="AddForm btn" rel="ossoftware">   <img width="10" height="10" src="<%= LS.General.PathPrefix() %>images/plus.png" style="padding-top:2px"/>&nbsp;Add Operating System</a>
      <br class="clear" />
   <br/>
        <table id="ossoftware" class="configtable">
                       <col width="16" />
                <col width="350" />
                
              
                <col width="16" />
            <thead><tr>
                       <th width="16"></th>
                  <th>Operating System</th>
                  <th class="dummy"></th>
                  <th width="16"></th>
            
            </tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow osRow in Dtresults.Rows) { %>          
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>images/os.png" width="16" height="16"/></td>
                    <td axis="OS"><%: osRow["OS"] %></td>
                    <td axis="OSLicensesubid" class="dummy"><%: osRow["OSLicensesubid"] %></td>
                     <td style="text-align: center;"><a href="#" rel="delossoftware" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  <% } %>
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/os.png" width="16" height="16"/></td>
                    <td axis="OS"></td>
                    <td axis="OSLicensesubid" class="dummy"></td>
             
                     <td style="text-align: center;"><a href="#" rel="delossoftware" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>

            </tbody>
        </table>
<% }
   else if (Request["action"] == "getosorders" && Request["id"] != "")
   { %>
  <script type="text/javascript">

      window.tables["osorderstable"] = MakeConfigtablesArray("#osorderstable", "LicenseActions.aspx")["osorderstable"];

  </script>

   <a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addorder&to=os&id=<%= int.Parse(Request["id"]) %>" title="add order" class="AddForm btn" rel="osorderstable"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add order</a>
      <br class="clear" />
   <br/>
        <table id="osorderstable" class="configtable">
                       <col width="16" />
                <col width="50" />
                <col width="50" />
                <col width="50" />
                <col width="50" />
                <col width="50" />
                <col width="50" />

                <col width="16" />
            <thead><tr>
                  <th width="16"></th>
                  <th>Order date</th>
                  <th>#Licenses</th>
                  <th>Price (<%: currentsymbol %>)</th>
                  <th>Order nr</th>
                  <th>Comments</th>
                  <th>License key</th>
                  <th class="dummy"></th>
                  <th width="16"></th>
                    
            </tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow orderRow in Dtresults.Rows) { %>          
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>images/page_edit.png" width="16" height="16"></td>
                    <td axis="Orderdate" class="date"><%= LS.CF.LicenseActions.FormatDateTime(orderRow["Orderdate"].ToString()) %></td>
                    <td axis="Nrlicenses" class="digits"><%= orderRow["Nrlicenses"] %></td>
                    <td axis="Priceperlicense" class="tempCurrency"><%= FormatCurrency(orderRow["Priceperlicense"].ToString(), currentsymbol) %></td>
                    <td axis="Ordernumber"><%: orderRow["Ordernumber"] %></td>
                    <td axis="Comments"><%: orderRow["Comments"] %></td>
                    <td axis="Licensekey"><%: orderRow["Licensekey"] %></td>
                    <td class="dummy" axis="OSLicensesuborderid"><%: orderRow["OSLicensesuborderid"] %></td>
                    <td style="text-align: center;"><a href="#" rel="delosorder" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  <% } %>
                  
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/page_edit.png" width="16" height="16"></td>
                    <td axis="Orderdate" class="date"></td>
                    <td axis="Nrlicenses" class="digits"></td>
                    <td axis="Priceperlicense" class="tempCurrency"></td>
                    <td axis="Ordernumber"></td>
                    <td axis="Comments"></td>
                    <td axis="Licensekey"></td>
                    <td class="dummy" axis="OSLicensesuborderid"></td>
                    <td style="text-align: center;"><a href="#" rel="delosorder" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  

            </tbody>
        </table>
<% }
   else if (Request["action"] == "getosdocs" && Request["id"] != "")
   { %>
  <script type="text/javascript">
      window.tables["docstableos"] = MakeConfigtablesArray("#docstableos", "LicenseActions.aspx")["docstableos"];

      $("#addocdos").off("click");
      $("#addocdos").on("click", function (event) {
          event.preventDefault();
          StandardDialog($("#addocdos").attr("href"), "Upload file", AddDoc);
      });

      function AddDoc(data) {
          var json = JSON.parse(data);
          //ADD to GUI
          if (!json.Error) {
              AddtoTable(window.tables["docstableos"], json);
          } else {
              $('.verror').html('');
              if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class="rred">' + json.Emsg + '</span>');
              else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class="verror" style="float: left;" data-cy="errormessage"><span class="rred">' + json.Emsg + '</span><br></div>');
              return false;
          }
      }

  </script>
    <style type="text/css">
        #frfileuploados iframe {
            border: none;
            width: 100%;
            height: 150px;
            overflow: hidden;
            
        }
      
      
    </style>
  
   <a class="btn" href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=adddoc&to=os&id=<%= int.Parse(Request["id"]) %>" id="addocdos" title="add doc" rel="docstableos"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Document</a>
   <br class="clear"/> <br />
        <table id="docstableos" class="configtable" style="width: 100%">
                <col width="2%" />
                <col width="150" />
                <col width="20%"/>
                <col width="2%" />
            <thead><tr>
                 <th width="18"></th>
                  <th>document</th>
                  <th class="dummy"></th>
                  <th>Comments</th>
                  <th width="18"></th>
            </tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow docRow in Dtresults.Rows) { %>          
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16"/></td>
                    <td><a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getosdocfile&id=<%: docRow["Doclink"] %>"><%: docRow["Docname"] %></a></td>
                    <td axis="LicensesubdocID" class="dummy"><%: docRow["Doclink"] %></td>
                    <td axis="Comments"><%: docRow["Comments"] %></td>
                    <td style="text-align: center;"><a href="#" rel="delosdoc" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                <% } %>
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16"/></td>
                    <td></td>
                    <td axis="LicensesubdocID" class="dummy"></td>
                    <td axis="Comments"></td>
                    <td style="text-align: center;"><a href="#" rel="delosdoc" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
            </tbody>
        </table>

<div id="frfileuploados">
<iframe ></iframe>
</div>

<% }
   else if (Request["action"] == "addsqllicense" && !IsPostBack)
   { %>
  
  <script type="text/javascript">
      //$(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add");
  </script>
  <style type="text/css">
      #DialogLoader {
        padding: 0px;
      }      
  </style>

<form id="Form5" runat="server">
    <div id="tblsqlwrap" style="height: 25px; width: 250px;">
        <table id="addsqllicensetable" style="margin: 10px;">
            <tr>
                <td style="white-space: nowrap;"><label>Group name: </label></td>
                <td> <input class="required" type="text" id="Text4" name="selected" class="nospecialsigns"/></td>
            </tr>
        </table> 
    </div>
</form>
  
   <% }
   else if (Request["action"] == "getsqlinfo" && !IsPostBack && Request["id"] != "")
   { %>
<script type="text/javascript">
    
    $(".datepicker").datepicker({ dateFormat: '<%= LS.User.Current().JDateFormat %>', firstDay: '<%= LS.User.Current().Firstdayofweek %>' });

    //save form
    $(document).off('click', '.savetabSql');
    $(document).on('click', '.savetabSql', function (event) {
        event.preventDefault();
        var form = $(this).closest("form");

        //Validate
        form.validate({
            errorPlacement: function (error, element) {
                //error.appendTo(element.parent().next());
                //element.parent().append("<span class='rred'>*</span>");

            },
            invalidHandler: function (e, validator) {
                var errors = validator.numberOfInvalids();
                if (errors) {
                    $(this).find("div.verror").remove();
                    $(this).append("<div class='verror' style='float:left;'></div>");
                    var message = "";
                  
                    $(validator.errorList).each(function (key, val) {
                        //only add unique errors
                        if (message.indexOf(val.message) == -1) message += "<span class='rred'>* " + val.message + "</span><br />";
                    });
                    $("div.verror").html(message);
                    $("div.verror").show();
                } else {
                    $("div.verror").hide();
                }
            }
        });
        var isValid = form.valid();
        if (isValid) {
            $("div.verror").remove();
            // Save Dialog
            $.post("<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getsqlinfo&id=<%= int.Parse(Request["id"]) %>", form.serialize(), function (data) {
                data = JSON.parse(data);
                if (!data.Error) {
                    $("#savesqltabtext").html("saved");
                    $("#savesqltabtext").show();
                    $("#savesqltabtext").fadeToggle("slow", "linear");
                    $("#Form6").load("<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getsqlinfo&id=<%= int.Parse(Request["id"]) %>");
                } else {
                    CustomAlert(data.Emsg, "", "error");
                }
            });
        }
        
    });
    
    $(document).on('change', '#LicenseTypeSQL', function() {
        var type = '';
        switch($(this).val()) {
        case '2':
            type = 'Processor';
            break;
        case '3':
            type = 'Core';
            break;
        case '4':
            type = 'CAL';
            EnableInput($('#SharedCALs'));
            break;
        case '5':
            type = 'Month';
            EnableInput($('#LicenseExpirationSQL'));
            DisableInput($('#NrOfTerms'));
            EnableInput($('#PricePerTerm'));
            break;
        default :
            type = 'Server';
            DisableInput($('#NrOfTerms'));
            DisableInput($('#PricePerTerm'));
            break;      
        }
        
        if($(this).val() != '4') {
            DisableInput($('#SharedCALs'));
        }
        if($(this).val() != '5') {
            DisableInput($('#LicenseExpirationSQL'));
        }
        if($(this).val() != '1' && $(this).val() != '5') {
            EnableInput($('#NrOfTerms'));
            EnableInput($('#PricePerTerm'));
        }
        
        if($(this).val() == '4' || $(this).val() == '1') {
            EnableInput($('#PriceperlicenseSQL'));
        }
        else {
            DisableInput($('#PriceperlicenseSQL'));
        }

        if(($(this).val() == '4' && $('#SharedCALs').prop('checked')) || $(this).val() == '1') {   
            $('#lblNrOfTerms').html('# ' + type + 's:');
        }
        else {
            $('#lblNrOfTerms').html(type + 's per server:');
        }
        
        $('#lblPricePerTerm').html('Price / ' + type + ':');
    });
    
    $(document).off('change', '#SharedCALs');
    $(document).on('change', '#SharedCALs', function (event) {
        var nextrow = $(this).parent().parent().next();

        if ($(this).prop("checked")) {
            $('#lblNrOfTerms').html('# CALs');
        }
        else {
            $('#lblNrOfTerms').html('CALs per server');
        }
    });
    
    function DisableInput(object) {
        object.attr('disabled', 'disabled');
        object.parent().parent().addClass('disabled');
    }
    
    function EnableInput(object) {
        object.removeAttr('disabled');
        object.parent().parent().removeClass('disabled');
    }

</script>
<style type="text/css">
    .disabled {
        font-style: italic;
        color: grey;
    }

    .tabform input[type="date"],.tabform input[type="text"]{
        width: 100%;
    }
    .tabform select {
        width: 100%;
    }


</style>




    <form id="Form6" runat="server" class="tabform">
        <table>
            <thead>
                <tr>
                    <th></th>
                    <th></th>
                  
                </tr>

            </thead>
            <tbody>
                <tr <% if (Dtresults.Rows[0]["LicenseType"].ToString() != "4" && Dtresults.Rows[0]["LicenseType"].ToString() != "1") { %>class="disabled"<% } %>>
                    <td width="120">Price / Server</td>
                    <td><input type="text" id="PriceperlicenseSQL" class="required tempCurrency stylish" name="PriceperlicenseSQL" style="width:100px"  value="<%= FormatCurrency(Dtresults.Rows[0]["PricePerServer"].ToString(), currentsymbol) %>" <% if (Dtresults.Rows[0]["LicenseType"].ToString() != "4" && Dtresults.Rows[0]["LicenseType"].ToString() != "1") { %>disabled="disabled"<% } %>/> <%: currentsymbol %></td>
                </tr>
                <tr>
                    <td>License type: </td>
                    <td>
                        <select id="LicenseTypeSQL" name="LicenseTypeSQL">
                        <% foreach (System.Data.DataRow licenseTypeRow in Licensetypes.Rows) { %>
                            <option class="typeOption" value="<%: HttpUtility.UrlEncode(licenseTypeRow["LicenseType"].ToString()) %>" 
                                <% if (Dtresults.Rows[0]["LicenseType"].ToString() == licenseTypeRow["LicenseType"].ToString()) { %>selected="selected"<% } %>>
                                <%: licenseTypeRow["LicenseTypeName"] %></option>
                        <% } %>
                        </select>
                    </td>
              
                </tr>
                 <tr>
                    <td width="160">License type comments: </td>
                    <td><textarea name="LicenseTypeComments"  class="stylish" cols="30" rows="3" id="LicenseTypeComments" style="width:320px"><%: Dtresults.Rows[0]["LicenseTypeComments"] %></textarea></td>
               
                </tr>
                <tr <% if (Dtresults.Rows[0]["LicenseType"].ToString() != "4") { %>class="disabled"<% } %>>
                    <td>Servers share CALs: </td>
                    <td><input type="checkbox" id="SharedCALs" name="SharedCALs" <% if (bool.Parse(Dtresults.Rows[0]["SharedCAL"].ToString())) { %> checked="checked" <% } %><% if (Dtresults.Rows[0]["LicenseType"].ToString() != "4") { %>disabled="disabled"<% } %>/></td>
                </tr>
                <tr <% if (Dtresults.Rows[0]["LicenseType"].ToString() == "1" || Dtresults.Rows[0]["LicenseType"].ToString() == "5") { %>class="disabled"<% } %>>
                    <td width="120" id="lblNrOfTerms">
                        <% switch (Dtresults.Rows[0]["LicenseType"].ToString())
                           {
                               case "2": %>Processors per server:<% break;
                               case "3": %>Cores per server:<% break;
                               case "4":
                                   if (bool.Parse(Dtresults.Rows[0]["SharedCAL"].ToString())) { %># CALs:<% }
                                   else { %>CALs per server:<% }
                                   break;
                               case "5": %># Months:<% break;
                               default: %># Developers:<% break;
                           } %>
                    </td>
                  <td><input type="text" id="NrOfTerms" class="required number stylish" name="NrOfTerms" style="width:60px"  value="<%= Dtresults.Rows[0]["NrOfTerms"] %>" <% if (Dtresults.Rows[0]["LicenseType"].ToString() == "1" || Dtresults.Rows[0]["LicenseType"].ToString() == "5") { %>disabled="disabled"<% } %>/></td>
             
                </tr>
                <tr <% if (Dtresults.Rows[0]["LicenseType"].ToString() == "1") { %>class="disabled"<% } %>>
                    <td width="120" id="lblPricePerTerm">
                        Price / <% switch (Dtresults.Rows[0]["LicenseType"].ToString())
                                   {
                                       case "2": %>Processor<% break;
                                       case "3": %>Core<% break;
                                       case "4": %>CAL<% break;
                                       case "5": %>Month<% break;
                                       default: %>Server<% break;
                                   } %>:
                    </td>
                  <td><input type="text" id="PricePerTerm" class="required tempCurrency stylish" name="PricePerTerm" style="width:100px"  value="<%= FormatCurrency(Dtresults.Rows[0]["PricePerTerm"].ToString(), currentsymbol) %>" <% if (Dtresults.Rows[0]["LicenseType"].ToString() == "1") { %>disabled="disabled"<% } %>/> <%: currentsymbol %></td>
             
                </tr>
                <tr <% if (Dtresults.Rows[0]["LicenseType"].ToString() != "5") { %>class="disabled"<% } %>>
                    <td>License expiration: </td>
                    <td><input class="datepicker required stylish" type="text" id="LicenseExpirationSQL" value="<% try { %><%= LS.CF.LicenseActions.FormatDateTime(Dtresults.Rows[0]["LicenseExpiration"].ToString()) %><% } catch (Exception) { } %>" name="LicenseExpirationSQL" <% if (Dtresults.Rows[0]["LicenseType"].ToString() != "5") { %>disabled="disabled"<% } %>/></td>
                
                </tr>
                <tr>
                    <td>License contact: </td>
                    <td><input type="text" id="Text5" class="stylish" value="<%: Dtresults.Rows[0]["LicenseContact"] %>" name="LicenseContact" /></td>
               
                </tr>           
                <tr>
                    <td>License owner: </td>
                    <td><input type="text" id="Text6" class="stylish" value="<%: Dtresults.Rows[0]["LicenseOwner"] %>" name="LicenseOwner" /></td>
            
                </tr>
                <tr>
                  <td>Comments: </td>
                  <td><textarea name="Comments" cols="30" class="stylish" rows="4" id="Textarea2" style="width:320px"><%: Dtresults.Rows[0]["Comments"] %></textarea></td>
             
                </tr> 
                <tr>
                    <td><span class="infotext" id="savesqltabtext"></span></td>
                    <td><input style="float: right" class="savetabSql btn" type="button" name="Save" value="Save"/></td>
               
                </tr>
            </tbody>
        </table>

        
      
    </form>


    <% }
   else if (Request["action"] == "getsqldocs" && Request["id"] != "")
   { %>
  <script type="text/javascript">
      window.tables["docstablesql"] = MakeConfigtablesArray("#docstablesql", "LicenseActions.aspx")["docstablesql"];

      $(document).off('click', '#addsqldoc');
      $(document).on('click', '#addsqldoc', function (event) {
          event.preventDefault();
          StandardDialog($("#addsqldoc").attr("href"), "Upload file", AddDoc);
      });

      function AddDoc(data) {
          var json = JSON.parse(data);
          //ADD to GUI
          if (!json.Error) {
              AddtoTable(window.tables["docstablesql"], json);
          } else {
              $('.verror').html('');
              if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class="rred">' + json.Emsg + '</span>');
              else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class="verror" style="float: left;" data-cy="errormessage"><span class="rred">' + json.Emsg + '</span><br></div>');
              return false;
          }
      }

  </script>
    <style type="text/css">
        #frfileuploadsql iframe {
            border: none;
            width: 100%;
            height: 150px;
            overflow: hidden;
        }
    </style>
  
   <a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=adddoc&id=<%= int.Parse(Request["id"]) %>&to=sql" id="addsqldoc" title="add doc" class="btn" rel="docstablesql"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add document</a>
    <br class="clear" /><br />
        <table id="docstablesql" class="configtable" style="width: 100%">
                <col width="2%" />
                <col width="150" />
                <col width="20%"/>
                <col width="2%" />
            <thead><tr>
                 <th width="18"></th>
                  <th>Document</th>
                  <th class="dummy"></th>
                  <th>Comments</th>
                  <th width="18"></th>
                    
            </tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow docRow in Dtresults.Rows) { %>          
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16"/></td>
                    <td><a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getsqldocfile&id=<%: docRow["Doclink"] %>"><%: docRow["Docname"] %></a></td>
                    <td axis="LicensedocID" class="dummy"><%: docRow["Doclink"] %></td>
                    <td axis="Comments"><%: docRow["Comments"] %></td>
                    <td style="text-align: center;"><a href="#" rel="delsqldoc" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                <% } %>
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16"/></td>
                    <td></td>
                    <td axis="LicensedocID" class="dummy"></td>
                    <td axis="Comments"></td>
                    <td style="text-align: center;"><a href="#" rel="delsqldoc" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  

            </tbody>
        </table>

<div id="frfileuploadsql">
<iframe></iframe>
</div>
  

<% }
   else if (Request["action"] == "getsqlorders" && Request["id"] != "")
   { %>
  <script type="text/javascript">

      window.tables["sqlorderstable"] = MakeConfigtablesArray("#sqlorderstable", "LicenseActions.aspx")["sqlorderstable"];
      window.tables["sqlserverorderstable"] = MakeConfigtablesArray("#sqlserverorderstable", "LicenseActions.aspx")["sqlserverorderstable"];

  </script>
  
  <%
      string licenseType = LS.DB.ExecuteDataset("SELECT LicenseType FROM tblSqlLicenses WHERE LicenseID=@id", LS.DB.NewDBParameter("@id", Request["id"])).Rows[0][0].ToString();
      if (licenseType != "1")
      { %><a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addorder&to=sql&id=<%= int.Parse(Request["id"]) %>"title="add order" class="AddForm btn" rel="sqlorderstable" style="margin-right: 10px;"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add order</a><% }
      if (licenseType == "1" || licenseType == "4")
      { %><a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addorder&to=sql&type=server&id=<%= int.Parse(Request["id"]) %>" title="add order" class="AddForm btn" rel="sqlserverorderstable"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add server order</a><% } %>
      
        <br class="clear" />
        <br/>

        <table id="sqlserverorderstable" class="configtable">
                <col width="16" />

                <col width="50" />
                <col width="50" />
                <col width="50" />
                <col width="50" />
                <col width="50" />

                <col width="16" />
            <thead><tr>
                  <th width="16"></th>
                  <th class="dummy"></th>
                  <th>Order date</th>
                  <th>#Servers</th>
                  <th>Price/Server (<%: currentsymbol %>)</th>
                  <th>Order nr</th>
                  <th>Comments</th>
                  <th class="dummy"></th>
                  <th width="16"></th>
                    
            </tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow orderRow in Dtresults.Rows)
                   {
                       if (bool.Parse(orderRow["ServerOrder"].ToString()))
                       { %>         
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>images/page_edit.png" width="16" height="16"></td>
                    <td class="dummy" axis="serverorder">1</td>
                    <td axis="Orderdate" class="date"><%= LS.CF.LicenseActions.FormatDateTime(orderRow["Orderdate"].ToString()) %></td>
                    <td axis="Nrlicenses" class="digits"><%: orderRow["Nrlicenses"] %></td>
                    <td axis="Priceperlicense" class="tempCurrency"><%= FormatCurrency(orderRow["Priceperlicense"].ToString(), currentsymbol) %></td>
                    <td axis="Ordernumber"><%: orderRow["Ordernumber"] %></td>
                    <td axis="Comments"><%: orderRow["Comments"] %></td>
                    <td class="dummy" axis="Licenseorderid"><%: orderRow["Licenseorderid"] %></td>
                    <td style="text-align: center;"><a href="#" rel="delsqlorder" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  <% }
                   } %>  
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/page_edit.png" width="16" height="16"></td>
                    <td class="dummy" axis="serverorder"></td>
                    <td axis="Orderdate" class="date"></td>
                    <td axis="Nrlicenses" class="digits"></td>
                    <td axis="Priceperlicense" class="tempCurrency"></td>
                    <td axis="Ordernumber"></td>
                    <td axis="Comments"></td>
                    <td class="dummy" axis="Licenseorderid"></td>
                    <td style="text-align: center;"><a href="#" rel="delsqlorder" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
                  

            </tbody>
        </table>
        
        <br class="clear" />
        <br/>
        
        <table id="sqlorderstable" class="configtable">
                <col width="16" />

                <col width="50" />
                <col width="50" />
                <col width="50" />
                <col width="50" />
                <col width="50" />

                <col width="16" />
            <thead><tr>
                  <th width="16"></th>
                  <th class="dummy"></th>
                  <th>Order date</th>
                  <th>
                      <% switch (licenseType)
                         {
                             case "2": %>#Processors<% break;
                             case "3": %>#Cores<% break;
                             case "4": %>#CALs<% break;
                             case "5": %>#Months<% break;
                             default: %>#Developers<% break;
                         } %>
                  </th>
                  <th>Price/<% switch (licenseType)
                               {
                                   case "2": %>processor<% break;
                                   case "3": %>core<% break;
                                   case "4": %>CAL<% break;
                                   case "5": %>month<% break;
                                   default: %>developer<% break;
                               } %>
                   (<%: currentsymbol %>)</th>
                  <th>Order nr</th>
                  <th>Comments</th>
                  <th class="dummy"></th>
                  <th width="16"></th>
                    
            </tr></thead>
            <tbody>
                <% foreach (System.Data.DataRow orderRow in Dtresults.Rows)
                   {
                       if (!bool.Parse(orderRow["ServerOrder"].ToString()))
                       { %>      
                <tr>
                    <td><img src="<%= LS.General.PathPrefix() %>images/page_edit.png" width="16" height="16"></td>
                    <td class="dummy" axis="serverorder">0</td>
                    <td axis="Orderdate" class="date"><%= LS.CF.LicenseActions.FormatDateTime(orderRow["Orderdate"].ToString()) %></td>
                    <td axis="Nrlicenses" class="digits"><%: orderRow["Nrlicenses"] %></td>
                    <td axis="Priceperlicense" class="tempCurrency"><%= FormatCurrency(orderRow["Priceperlicense"].ToString(), currentsymbol) %></td>
                    <td axis="Ordernumber"><%: orderRow["Ordernumber"] %></td>
                    <td axis="Comments"><%: orderRow["Comments"] %></td>
                    <td class="dummy" axis="Licenseorderid"><%: orderRow["Licenseorderid"] %></td>
                    <td style="text-align: center;"><a href="#" rel="delsqlorder" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                <% }
                   } %>
                  
                <tr class="dummy">
                    <td><img src="<%= LS.General.PathPrefix() %>images/page_edit.png" width="16" height="16"></td>
                    <td class="dummy" axis="serverorder"></td>
                    <td axis="Orderdate" class="date"></td>
                    <td axis="Nrlicenses" class="digits"></td>
                    <td axis="Priceperlicense" class="tempCurrency"></td>
                    <td axis="Ordernumber"></td>
                    <td axis="Comments"></td>
                    <td class="dummy" axis="Licenseorderid"></td>
                    <td style="text-align: center;"><a href="#" rel="delsqlorder" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  

            </tbody>
        </table>

<% }
   else if (Request["action"] == "getsqlservers" && Request["id"] != "")
   { %>
  <script type="text/javascript">

      window.tables["editsservers"] = MakeConfigtablesArray("#editsservers", "LicenseActions.aspx")["editsservers"];

  </script>
  <style type="text/css">
      .ui-dialog .ui-dialog-content {
          overflow: hidden;
      }
      
  </style>

   <a href="<%= LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addsqlserver&id=<%= int.Parse(Request["id"]) %>" title="add server" class="AddForm btn" rel="editsservers"><img width="10" height="10" src="<%= LS.General.PathPrefix() %>images/plus.png" style="padding-top:2px"/>&nbsp;Add server</a>
   <img class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1<b>It is possible to use wildcards in order to automatically select a complete group of servers. As an example, if you want all 'SQL Express' editions independent of their release year you could input '%express%' for the server name and '%%' as assetname in order to select all assets."/>
   <br class="clear" />
   <br/>
        <table id="editsservers" class="configtable" width="500">
                <col width="16" />
                <col width="200" />

                <col width="150" />
                <col width="16" />

            <thead><tr>
                  <th width="16" style="width: 16px;"></th>
                  <th>Name</th>
                  <th class="dummy"></th>
                  <th>Asset</th>
                  <th width="16" style="width: 16px;"></th>
            
            </tr>
            </thead>
            <tbody>
                <% if (Dtresults.Rows.Count > 0)
                   {
                       foreach (System.Data.DataRow serverRow in Dtresults.Rows)
                       { %>          
                <tr>
                    <td style="width: 16px;"><img src="<%= LS.General.PathPrefix() %>images/sqlserver16.png" width="16" height="16"/></td>
                    <td axis="Name"><%: serverRow["Name"] %></td>
                    <td axis="SubServerID" class="dummy"><%: serverRow["SubServerID"] %></td>
                    <td axis="AssetName"><%: serverRow["AssetName"] %></td>
                    <td style="text-align: center;width: 16px;"><a href="#" rel="delsqlserver" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>
                  <% }
                   } %>
                <tr class="dummy">
                    <td style="width: 16px;"><img src="<%= LS.General.PathPrefix() %>images/sqlserver16.png" width="16" height="16"/></td>
                    <td axis="Name">gfhgfhfghgfh</td>
                    <td axis="SubServerID" class="dummy">fghfghfghfgh</td>
                    <td axis="AssetName">fghfghfghfgh</td>
                    <td style="text-align: center;width: 16px;"><a href="#" rel="delsqlserver" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                </tr>

            </tbody>
        </table>

     

<% }
   else if (Request["action"] == "addsqlserver" && !IsPostBack)
   { %>
  
  <script type="text/javascript">
      
      $(".ui-dialog-buttonset").children().first().addClass("ui-state-disabled");
      $(".ui-dialog-buttonset").children().first("button").attr("disabled", "disabled");

      $(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add");
      
     
      var table = $('#addsqlservertable').dataTable({
          "bSortCellsTop": true,
          "bProcessing": true,
          "bServerSide": true,
          "sAjaxSource": "LicenseActions.aspx?action=getsqllicenseslist&id=<%= int.Parse(Request["id"]) %>",
          "bScrollInfinite": true,
          "bScrollCollapse": true,
          "width": 375,
          "bAutoWidth": false, //speed boost
          "bDeferRender": true, //speed boost
          //"bStateSave": true, //cookie for saving state
          "sScrollY": $("#tblserverwrap").height()-55,
          "iDisplayLength": 80,
          "fnInfoCallback": function (oSettings, iStart, iEnd, iMax, iTotal, sPre) {
              window.itotal = iTotal;
              $("#ui-dialog-title-DialogLoader").html("Add servers (" + iTotal + ")");

              return "Results: " + iTotal;
          },
          "fnInitComplete": function(oSettings, json) {
             
              
              $(document).off('click', '#addsqlservertable.selecttable tbody tr');
              $(document).on('click', '#addsqlservertable.selecttable tbody tr', function (event) {
                  if ($(this).children(":first").hasClass("dataTables_empty")) return false;
                  if (!$(this).hasClass("selectedrow")) {
                      $(this).addClass("selectedrow");
                      $(this).find('.chksqlserv').prop('checked', true);
                  }
                  else {
                      $(this).removeClass("selectedrow");
                      $(this).find('.chksqlserv').prop('checked', false);
                  }
                  //put selected items in array
                  var selectedrows = new Array();
                  $("#addsqlservertable tr.selectedrow").each(function (key, value) {
                      selectedrows.push([$(value).find("td:nth-child(2)").html(), $(value).find("td:nth-child(3)").html(), $(value).find("td:nth-child(4)").html(), $(this).attr('id')]);
                  });
                  $("#selected").attr("value", JSON.stringify(selectedrows));
                

                  $(".ui-dialog-buttonset").children().first().find(".ui-button-text").html("Add (" + selectedrows.length + ")");
                  if (selectedrows.length > 0) {
                      $(".ui-dialog-buttonset").children().first().removeClass("ui-state-disabled");
                      $(".ui-dialog-buttonset").children().first("button").removeAttr("disabled");
                  }
                  else {
                      $(".ui-dialog-buttonset").children().first().addClass("ui-state-disabled");
                      $(".ui-dialog-buttonset").children().first("button").attr("disabled", "disabled");
                  }
          
              });
              
              $(document).on('click', '#chkallsqlserv', function () {
                  if ($(this).prop('checked')) {
                      $('#addsqlservertable.selecttable tbody tr').each(function () {
                          if (!$(this).hasClass('selectedrow')) $(this).trigger('click');
                      });
                  }
                  else {
                      $('#addsqlservertable.selecttable tbody tr').each(function () {
                          if ($(this).hasClass('selectedrow')) $(this).trigger('click');
                      });
                  }
              });
          },
          "aoColumns": [
              { "sWidth": "20px" },
              { "sWidth": "100px" },
              { "sWidth": "150px" },
              { "sWidth": "100px" },
              { "sWidth": "5px",sClass: "alignCenter"}
          ]
   
          
          
      });
      $(document).on('keyup', '.colsearch', function (parameters) {
          table.fnFilter(this.value, $(this).parent().index());
          $('#chkallsqlserv').prop('checked', false);
      });

  </script>
  <style type="text/css">
      .dataTables_filter {
          display: none;
      }
      #DialogLoader {
          padding: 0px;
        
      }
      #addsofttable td {
          overflow: hidden;
          white-space: nowrap;
          text-overflow: ellipsis;
      }
      #addsofttable {
          table-layout: fixed;
           
      }
       .alignCenter { text-align: center; }

      
  </style>

  

<form id="Form7" runat="server">
    <input type="hidden" name="selected" id="selected" />
</form>
    <div id="tblserverwrap" style="height: 400px; width: 700px;">
    <table id="addsqlservertable" class="selecttable">
    <thead>

        <tr>
            <th>&nbsp;</th>
            <th>Name</th>
            <th>Edition</th>
            <th>Asset</th>
            <th></th>
        </tr>
        <tr>
            <th><input style="text-align: left; float: left;" type="checkbox" id="chkallsqlserv" style="width: 100%"/></th>
            <th><input type="text" id="Text8" class="colsearch" data-testid="input-colsearch-text8" style="width: 100%"/></th>
            <th><input type="text" id="Text9" class="colsearch" data-testid="input-colsearch-text9" style="width: 100%"/></th>
            <th><input type="text" id="Text10" class="colsearch" data-testid="input-colsearch-text10" style="width: 100%"/></th>
            <th></th>
        </tr>
    </thead>
    <tbody>


       </tbody>
       </table>
       </div>
        <input type="hidden" autofocus="true" />
  
   <% } %>

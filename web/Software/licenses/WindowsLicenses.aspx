<%@ Page Title="" Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" CodeBehind="WindowsLicenses.aspx.cs"
    Inherits="Software_licenses_WindowsLicenses" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Software License Tracking | Software</title>
    <script type="text/javascript">
    
    window.tables = new Array();
    $(document).ready(function () {
        $("#navigationLeft a.licensetrackOS").addClass("active");
        $(document).off('click', 'td.date');
        $(document).on('click', 'td.date', function () {
            var element = $(this);
            element.find('label').remove();
            setTimeout(function () {
                element.find('label').remove();
                element.find('input').off('blur');
                element.find('input').attr('type', 'text').attr('id', 'tempdatepicker').addClass('datepicker').datepicker({ dateFormat: '<%= LS.User.Current().JDateFormat %>', onSelect: function () { element.find('input').submit(); }, firstDay: '<%= LS.User.Current().Firstdayofweek %>' });
                element.find('input').datepicker('show');
            }, 50);
        });

        $("#OSdetails").css("width", ($("#contentSite").width() - $(".tblscroll").width() - 30) + "px");

        $('#TabOS_information a').attr('href', $('#TabOS_information a').attr('href') + '&id=' + $('#tbloslicenses tbody tr:first-child td:nth-child(3)').html());

        window.selectedtabos = -1;
        //set menu act
        $("#navigationLeft a.licensetrack").addClass("active");

        window.tables = MakeConfigtablesArray(".configtable", "LicenseActions.aspx");

      
        /* BEGIN OS LICENSES */
        //TABS
        var tabsos = $("#OSdetails").tabs({
            ajaxOptions: {
                error: function (xhr, status, index, anchor) {

                }
            },
            selected: window.selectedtabos,
            cache: false,
            spinner: "loading details...",
            select: function (event, ui) {

                window.selectedtabos = ui.index;
            },
            load: function (event, ui) {
                $(".ui-tabs-hide").empty();
            } //Clear tab after deselect! post form ID fix
        });




        //Tabs - load
        $(document).on("click", "#tbloslicenses tbody tr td:not(:last-child)", function (event) {


            $("#tbloslicenses .selectedrow").removeClass("selectedrow");
            $(this).parent().addClass("selectedrow");
            var id = $(this).parent().find("td[axis='LicenseidID']").html();

            $("#OSdetails ul li:nth-child(1) a").prop("href", "LicenseActions.aspx?action=getosinfo&id=" + id);
            $("#OSdetails ul li:nth-child(2) a").prop("href", "LicenseActions.aspx?action=getossoftware&id=" + id);
            $("#OSdetails ul li:nth-child(3) a").prop("href", "LicenseActions.aspx?action=getosorders&id=" + id);
            $("#OSdetails ul li:nth-child(4) a").prop("href", "LicenseActions.aspx?action=getosdocs&id=" + id);


            if (window.selectedtabos == -1) window.selectedtabos = 0;

            tabsos.tabs("option", "active", window.selectedtabos);
            tabsos.tabs("load", window.selectedtabos);
            tabsos.tabs("refresh");

            var title = $(this).closest("tr").find("td[axis='softwareName']").text();
            if ($(this).closest("tr").find("td[axis='softwareName']").find("form").length == 1) title = $(this).closest("tr").find("td[axis='softwareName']").find("input").val();

            $("#Osdetailstitle").text(title);

        });

        $("#OSdetails").css("display", "");

        $(window).resize(function () {
            $("#OSdetails").css("width", ($("#contentSite").width() - $(".tblscroll").width() - 30) + "px");
        });

        $('#tbloslicenses tbody tr:first-child td:first-child').click();

        $(document).on("click", ".addlicenses", function (event) {
            event.preventDefault();
            var r = "";
            
            StandardDialog($(this).attr('href'), "Add license", function (data) {
                r = $.parseJSON(data);
                if (r.Error) {
                    $(".ui-dialog-buttonpane .verror").remove();
                    $(".ui-dialog-buttonpane").append("<div style='float: right; margin-top:30px;' class='verror'><span class='rred' style='margin-left:-30px'>Error while saving:<br /> " + r.Emsg + "</span><br></div>");
                    return false;
                }else if(r.Emsg != ""){
                    CustomAlert(r.Emsg, 'Info', 'error');
                }
                
                AddtoTable(window.tables['tbloslicenses'], r);
                return true;
            }, undefined, undefined, undefined, undefined);

        });


        });
    
</script>
<style type="text/css">
        
    .ui-tabs {
        min-height: 300px; /*FLASH TAB FIX*/
        
        width: 530px;
        float: left;
        overflow: auto;
    }
    .ui-tabs .configtable 
    {
        table-layout: fixed;
   
    }
    .ui-tabs .configtable td {
        overflow: hidden;
        text-overflow: ellipsis;
        white-space: nowrap;   
    }
     .ui-tabs .configtable th 
     {
          overflow: hidden;
        text-overflow: ellipsis;
        white-space: nowrap;   
     }
    
    
    #editlicenses tr td img {
        cursor: pointer;
    }   
    #tbloslicenses tr td img {
        cursor: pointer;
    } 
    #tblsqllicenses tr td img {
        cursor: pointer;
    } 
    .selectedrow {
        background-color: HighLight;
        color: HighLightText;
    } 
    #licensetitle {
        height: 25px;
        margin: 0px;       
        white-space: nowrap;
        padding: 0px;
    } 
    #Osdetailstitle {
       height: 25px;
        margin: 0px;      
          padding: 0px; 
        white-space: nowrap;
    }
    .tblscroll 
    {
        
        margin-top: 48px;
        height: 450px;
         width: 306px;
        overflow-y: scroll;
        overflow-x: hidden;
        float: left;        
        border-top: 1px solid #B6B6B6;
        border-bottom: 1px solid #B6B6B6;
        background-image: url("<%=LS.General.PathPrefix() %>images/arrowup.png");
        background-repeat: no-repeat;
   
        
    }
    .tblscroll table 
    {
       border: none;       
       overflow: hidden;
       table-layout: fixed;           
    }      
    .tblscroll table th
    {
        border-top: 0px;
    }      
        
        .tblscroll table td
    {        
        overflow: hidden;
        text-overflow: ellipsis;
        white-space: nowrap;   
    }
    /*TABS*/
    
    .content .ui-tabs {
        border: none;
   
        padding: 0px;
    }    
    .content .ui-tabs-panel {
        padding: 6px;
        overflow-y: auto;
        height: 439px;
        border: none;
        border-top: 1px solid #B6B6B6;
        border-bottom: 1px solid #B6B6B6;
        border-bottom-right-radius: 0px;
        border-bottom-left-radius: 0px;
             border-bottom-left-radius: 0px;
        border-bottom-right-radius: 0px;
    }    
    .content .ui-widget-header 
    {
        background: none;
        border: none;       
    }
    .content .ui-widget-header li{
        height: 18px;
    }
     .content .ui-widget-header li a
     {
         padding: 2px;
         padding-left: 5px;
         padding-right: 5px;
          height: 5px;
         font-style: normal;
         font-weight: normal;
     }    
     
     .ui-tabs-nav li a
     {
        outline:none;
     } 
     
     .content table tr th, .content table tr td
     {
        white-space: nowrap;   
     }
     #contentSite 
     {
        padding-left: 0px!important;  
        padding-bottom: 0px;
        margin-bottom: 0px;
     }
     
     .dataTables_scrollBody
     {
         overflow-y:scroll;
         height: 380px;
    }
</style>

</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    
<div style="padding-left: 10px;">
    <div class="configbar" style="height: 21px;">Windows Operating System Licenses <a href="https://help.example/managing-licenses/managing-operating-system-licenses" class="onlinehelp" target="_blank"><img src="<%=LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>    
    <div class="content">
        <div style="position: absolute;margin: 0 0 0 10px;">
           <a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addos&id=-1" title="add License" class="btn AddForm addlicenses" rel="tbloslicenses"><img src="<%=LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px;"/>&nbsp;Add new License</a> &nbsp;  <a href="<%=LS.General.PathPrefix() %>software/licenses/licensecalcOS.aspx" title="License report" class="btn" ><img src="<%=LS.General.PathPrefix() %>images/license.png" width="16" height="16" />&nbsp;License report</a>
         </div>
           <div class="tblscroll">
            <table id="tbloslicenses" width="290" cellspacing="0" cellpadding="0" class="configtable editabletable selectable">
                    <thead>
                        <tr>
                            <th width="16"></th>
                            <th width="213">License name</th>
                            <th class="dummy"></th>
                            <th width="16"></th>
                        </tr>
                    </thead>
                    <tbody>
        <% foreach (System.Data.DataRow dr in Tbloslicenses.Rows)
        { %>
            <tr>
                <td width="16"><img src="<%=LS.General.PathPrefix() %>images/license.png" width="16" height="16" alt=""/></td>
                <td class="required" axis="softwareName"><%=HttpUtility.HtmlEncode(dr["OS"])%></td>
                <td class="dummy" axis="LicenseidID"><%=HttpUtility.HtmlEncode(dr["OSLicenseidID"])%></td>
                <td style="text-align: center;" width="16"><a href="#" rel="delosLicense" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix() %>images/delete16.png" width="16" height="16" alt=""/></a></td>
            </tr>
        <% } %>

            <tr class="dummy">
                <td width="16"><img src="<%=LS.General.PathPrefix() %>images/license.png" width="16" height="16" alt=""/></td>
                <td class="required" axis="softwareName"></td>
                <td class="dummy" axis="LicenseidID"></td>
                <td style="text-align: center;" width="16"><a href="#" rel="delosLicense" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix() %>images/delete16.png" width="16" height="16" alt=""/></a></td>
            </tr>

            </tbody>
            </table>
        
            </div>
        
    <div id="OSdetails" style="display: none;" class="ui-tabs">
        <h3 id="Osdetailstitle"></h3>
        <ul>
            <li id="TabOS_information"><a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getosinfo">Information</a></li>
            <li id="Li2"><a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getossoftware">Operating Systems</a></li>
            <li id="Li3"><a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getosorders">Orders</a></li>
            <li id="Li4"><a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getosdocs">Docs</a></li>
        </ul>
    </div>     
        
        

    
    <br  class="clear"/>
    </div>
    <br  class="clear"/>

</div>
</asp:Content>

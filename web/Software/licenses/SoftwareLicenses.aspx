<%@ Page Title="" Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" CodeBehind="SoftwareLicenses.aspx.cs"
    Inherits="Software_licenses_SoftwareLicenses" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Software licenses | Software</title>
    <script type="text/javascript">
    
    window.tables = new Array();
    $(document).ready(function () {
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

        $("#Licensedetails").css("width", ($("#contentSite").width() - $(".tblscroll").width() - 30) + "px");

        $('#Tab_information a').attr('href', $('#Tab_information a').attr('href') + '&id=' + $('#tbllicenses tbody tr:first-child td:nth-child(3)').html());

        window.selectedtab = -1;
        //set menu act
        $("#navigationLeft a.licensetrack").addClass("active");

        window.tables = MakeConfigtablesArray(".configtable", "LicenseActions.aspx");

      
        /* BEGIN SOFTWARE LICENSES */
        //TABS
        var tabs = $("#Licensedetails").tabs({
            ajaxOptions: {
                error: function (xhr, status, index, anchor) {

                }
            },
            selected: window.selectedtab,
            cache: false,
            spinner: "loading details...",
            select: function (event, ui) {

                window.selectedtab = ui.index;
            },
            load: function (event, ui) {
                $(".ui-tabs-hide").empty();
            } //Clear tab after deselect! post form ID fix
        });




        //Tabs - load
        $(document).on("click", "#tbllicenses tbody tr td:not(:last-child)", function (event) {


            $("#tbllicenses .selectedrow").removeClass("selectedrow");
            $(this).parent().addClass("selectedrow");
            var id = $(this).parent().find("td[axis='LicenseidID']").html();

            $("#Licensedetails ul li:nth-child(1) a").prop("href", "LicenseActions.aspx?action=getinfo&id=" + id);
            $("#Licensedetails ul li:nth-child(2) a").prop("href", "LicenseActions.aspx?action=getsoftware&id=" + id);
            $("#Licensedetails ul li:nth-child(3) a").prop("href", "LicenseActions.aspx?action=getorders&id=" + id);
            $("#Licensedetails ul li:nth-child(4) a").prop("href", "LicenseActions.aspx?action=getdocs&id=" + id);


            if (window.selectedtab == -1) window.selectedtab = 0;

            tabs.tabs("option", "active", window.selectedtab);
            tabs.tabs("load", window.selectedtab);
            tabs.tabs("refresh");

            var title = $(this).closest("tr").find("td[axis='softwareName']").text();
            if ($(this).closest("tr").find("td[axis='softwareName']").find("form").length == 1) title = $(this).closest("tr").find("td[axis='softwareName']").find("input").val();

            $("#licensetitle").text(title);

        });

        $("#Licensedetails").css("display", "");

        $(window).resize(function () {
            $("#Licensedetails").css("width", ($("#contentSite").width() - $(".tblscroll").width() - 30) + "px");
        });

        $('#tbllicenses tbody tr:first-child td:first-child').click();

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
                
                AddtoTable(window.tables['tbllicenses'], r);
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
    #tbllicenses tr td img {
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
    #licensetitle {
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
    <div class="configbar" style="height: 21px;">Software Licenses</div>    
    <div class="content">
        <div style="position: absolute;margin: 0 0 0 10px;">
           <a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=addsqllicense&id=-1" title="add License" class="btn AddForm addlicenses" rel="tbllicenses"><img src="<%=LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px;"/>&nbsp;Add new License</a> &nbsp;  <a href="<%=LS.General.PathPrefix() %>software/licenses/licensecalc.aspx" title="License report" class="btn" ><img src="<%=LS.General.PathPrefix() %>images/license.png" width="16" height="16" />&nbsp;License report</a>
         </div>
           <div class="tblscroll">
            <table id="tbllicenses" width="290" cellspacing="0" cellpadding="0" class="configtable editabletable selectable">
                    <thead>
                        <tr>
                            <th width="16"></th>
                            <th width="213">License name</th>
                            <th class="dummy"></th>
                        </tr>
                    </thead>
                    <tbody>
        <% foreach (System.Data.DataRow dr in TblLicenses.Rows)
        { %>
            <tr>
                <td width="16"><img src="<%=LS.General.PathPrefix() %>images/license.png" width="16" height="16" alt=""/></td>
                <td class="required" axis="softwareName"><%=HttpUtility.HtmlEncode(dr["Name"])%></td>
                <td class="dummy" axis="LicenseidID"><%=HttpUtility.HtmlEncode(dr["LicenseID"])%></td>
            </tr>
        <% } %>

            <tr class="dummy">
                <td width="16"><img src="<%=LS.General.PathPrefix() %>images/license.png" width="16" height="16" alt=""/></td>
                <td class="required" axis="softwareName"></td>
                <td class="dummy" axis="LicenseidID"></td>
            </tr>

            </tbody>
            </table>
        
            </div>
        
    <div id="Licensedetails" style="display: none;" class="ui-tabs">
        <h3 id="licensetitle"></h3>
        <ul>
            <li id="Tab_information"><a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getinfo">Information</a></li>
            <li id="Li2"><a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getsoftware">Software</a></li>
            <li id="Li3"><a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getorders">Orders</a></li>
            <li id="Li4"><a href="<%=LS.General.PathPrefix() %>Software/licenses/LicenseActions.aspx?action=getdocs">Docs</a></li>
        </ul>
    </div>     
        
        

    
    <br  class="clear"/>
    </div>
    <br  class="clear"/>

</div>
</asp:Content>

<%@ Page Title="" Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Software_Authorization_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="server">
      <% LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SoftwareApproval); %>  
  <title>Software Authorization | Software</title>
    
    <script type="text/javascript">

        $(document).ready(function () {
            window.save = undefined;
            var height = $(window).height() - 185;
            $("#softtablewrap").height(height);
            //set menu act
            $("#navigationLeft a#author").addClass("active");
            var table = $("#tblsoftware").dataTable({
                "sDom": '<"top"ilp>rt',
                "bSortCellsTop": true,
                "bProcessing": true,
                "iDisplayLength": 100,
                "bServerSide": true,
                "sAjaxSource": "AuthorActions.aspx?action=getsoftware",
                "bScrollCollapse": false,
                "aaSorting": [[3, "desc"]],
                "aLengthMenu": [[100, 250, 1000, -1], [100, 250, 1000, "All"]],
                "fnServerParams": function (aoData) { aoData.push({ "name": "save", "value": window.save }); },
                "fnRowCallback": function (nRow, aData, iDisplayIndex, iDisplayIndexFull) {
                    //Other links
                    $(nRow).off('click', "a.approvedaction"); //clear fix
                    $(nRow).on('click', "a.approvedaction", function (event) {
                        event.preventDefault();
                        var from = this;
                        var row = $(this).closest("tr").get(0);
                        var ret = { "val": this.rel, "rowid": row.id };
                        $.post(from.href, ret, function (data) {
                            $(from).parent().html(data);
                        }, "json").fail(function (xhr, status, error) {
                            alert(xhr.responseText);
                        });
                    });
                }, "fnInitComplete": function () {
                    $("#tblsoftware_next").before("<span class='paginate_enabled_next' id='dtpagenr'> </span>");


                }, "fnInfoCallback": function (oSettings, iStart, iEnd, iMax, iTotal, sPre) {
                    window.itotal = iTotal;
                    var page = Math.ceil(oSettings._iDisplayStart / oSettings._iDisplayLength) + 1;
                    if (page == "1") $("#dtpagenr").text(" ");
                    else $("#dtpagenr").text(page);

                    $("#dtpagenr").prop("class", "paginate_enabled_next");


                    $("#tblsoftware_previous").html('<img width="12" height="12" align="middle" style=" margin-left: -1px; margin-right: 5px;" src="<%= LS.General.PathPrefix() %>css/images/back_enabled.png">&nbsp;Previous');
                    $("#tblsoftware_next").html('Next&nbsp;<img width="12" height="12" align="middle" style="margin-right: -1px; margin-left: 5px;" src="<%= LS.General.PathPrefix() %>css/images/forward_enabled.png">');
                    $("#tblsoftware_previous").addClass('prevbtn');
                    $("#tblsoftware_next").addClass('nextbtn');

                    return "Showing " + iStart + " to " + iEnd + " of " + iTotal;
                }
            });
            $(".colsearch").on("keyup", function (parameters) { table.fnFilter(this.value, $(this).parent().index()); });
            $(".colsearchselect").on("change", function (parameters) { table.fnFilter(this.value, $(this).parent().index()); });

            $(".ADNResults").on("click", function (event) {
                event.preventDefault();
                var adn = this.rel;

                CustomConfirmdialog("Are you sure you want to " + adn + " " + window.itotal + " items?", function (data) {
                    if (data) {
                        window.save = adn;
                        table.fnFilter($("#tblsoftware_filter input").val() != undefined ? $("#tblsoftware_filter input").val() : "");
                        window.save = undefined;
                    }
                });
            });

            window.tables = MakeConfigtablesArray("#edittblSafeguid", "ActivexActions.aspx", undefined, undefined, function (id, method, returnValues, row) {
                if (method == "insert")
                    $(row).attr("id", returnValues[1]);

            }, undefined, {"bUsesStringAsId": true});
            $('#edittblSafeguid').before($('#edittblSafeguid_info'));
            $('#edittblSafeguid_info').css('margin-bottom', '5px').after('<br class="clear"/>');
        });           //end doc ready
 
    </script>
    <style type="text/css">
        #dtpagenr 
        {
            width: 20px;            
            width: 20px;            
        }
        #tblsoftware_info {
            padding-top: 10px;
        }
        #tblsoftware_previous, #tblsoftware_next {
            text-decoration: none;
           -moz-border-bottom-colors: none;
            -moz-border-left-colors: none;
            -moz-border-right-colors: none;
            -moz-border-top-colors: none;
            background-color: #F5F5F5;
            background-image: -moz-linear-gradient(center top , #FFFFFF, #E6E6E6);
            background-repeat: repeat-x;
            border-color: #CCCCCC #CCCCCC #BBBBBB;
            border-image: none;
            border-radius: 4px 4px 4px 4px;
            border-style: solid;
            border-width: 1px;
            box-shadow: 0 1px 0 rgba(255, 255, 255, 0.2) inset, 0 1px 2px rgba(0, 0, 0, 0.05);
            cursor: pointer;
            display: inline-block;
            font-size: 12px;
            line-height: 14px;
            margin-bottom: 0;
            outline: medium none !important;
            padding: 4px 5px 3px 6px;
            position: relative;
            text-align: center;
            text-shadow: 0 1px 1px rgba(255, 255, 255, 0.75);
            vertical-align: middle;
            white-space: nowrap;
            font-weight: bold;
            margin-top: -4px;
        }
    
        #tblsoftware_previous img, #tblsoftware_next img {
            margin-top: -9px;
        }
    
        #tblsoftware_previous:hover, #tblsoftware_next:hover {
            background-color: #E6E6E6;
            -moz-transition: background-position 0.1s linear 0s;
            background-color: #E6E6E6;
            background-position: 0 -15px;
            color: #333333;
            text-decoration: none;
        }
    
        #tblsoftware_previous.disabled, #tblsoftware_next.disabled {
            background-color: #E6E6E6;
            background-image: none;
            box-shadow: none;
            cursor: default;
            opacity: 0.65;
            color: #808080;
        }
    
        #tblsoftware_previous.disabled:hover, #tblsoftware_next.disabled:hover {
            color: #555;
            cursor: default;
        }

        #tblsoftware_previous.disabled, #tblsoftware_next.disabled {
            background-color: #E6E6E6;
            background-image: none;
            box-shadow: none;
            cursor: default;
            opacity: 0.65;
            color: #808080;
        }
    
        #tblsoftware_previous.disabled:hover, #tblsoftware_next.disabled:hover {
            color: #555;
            cursor: default;
        }

        .paginate_enabled_previous, .paginate_enabled_next {
            color: #111111 !important;
            height: auto;
        }

    .paginate_enabled_previous, .paginate_enabled_next {
        color: #111111 !important;
        height: auto;
    }


    .dataTables_processing {
        background-color: white;
        border: 1px solid #DDDDDD;
        color: #999999;
        font-size: 14px;
        height: 30px;
        width: 250px;   
        position: fixed;
        margin-left: -125px;
        margin-top: -15px;
        padding: 14px 0 2px;    
        text-align: center;
        top: 50%;
        left: 50%;
    
    }
    .dataTables_info
    {
        float: left;  
    
    }
    .dataTables_paginate {
          float: right;
        margin-right: 30%;   
    }
    .dataTables_info {
        display: block;
        visibility: visible;
    }
    .dataTables_length 
    {
        float: right;  
    }
    #tblsoftware_wrapper {
        margin-top: 10px;
    }
    #tblsoftware_wrapper div.top {
        width: 90%;
        float: left;
        padding-bottom: 5px;
    }
    #tblsoftware {
        border-top: none;
    }
    #tblsoftware tr td:nth-child(5){ 

        padding-left: 45px;
    }#tblsoftware tr td:nth-child(4){

         text-align: right;
    }
    .dataTables_filter {
        display: none;
    }
    #tblsoftware {
        border: none;
    }
    #contentSite {
        padding-bottom: 0px;
        margin-bottom: 0px;
    }
    #tblsoftware_paginate > span:not(.paginate_enabled_next) {
        margin: 0px 10px;
    }
    #tblsoftware_paginate > span a {
        margin: 0px 5px;
        text-decoration: none;
    }
    #tblsoftware_paginate > span a.current {
        font-weight: bold;
        color: #000000;
        cursor: default;
    }
    #tblsoftware_paginate > span a:not(.current):hover {
        cursor: pointer;
    }
    </style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="server">
     <div class="configbartop">Software Authorization <a href="https://help.example/software-authorization" class="onlinehelp" target="_blank"><img src="<%= LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
    <div class="content">
        <% if (!HasCloudConfiguration) {
               Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=" + 0 + "&static=" + LS.Models.InfoBlocks.StaticInfoBlock.SoftwareNormalization.InfoBlockId);
           } %>
        <div id="softtablewrap">
            <a class="btn ADNResults" rel="approve" href="#"><img src="<%= LS.General.PathPrefix() %>images/ok.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Approve all results</a>&nbsp;&nbsp;
            <a class="btn ADNResults" rel="unwanted" href="#"><img src="../../images/orange.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Set all results to unwanted</a>&nbsp;&nbsp;
            <a class="btn ADNResults" rel="deny" href="#"><img src="../../images/nok.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Deny all results</a>&nbsp;&nbsp;
            <a class="btn ADNResults" rel="unrate" href="#"><img src="<%= LS.General.PathPrefix() %>images/neutral.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Unrate all results</a>
            <br class="clear"/>
        <table class="configtable" id="tblsoftware" width="90%">
            <thead>
                <tr>
                    <th class="lock" title="OSType" width="16">OS</th>
                    <th title="softwareName" width="500">Name</th>
                    <th title="SoftwarePublisher" width="200">Publisher</th>
                    <th class="lock" title="total" width="30" style="horiz-align: right;">Computer count</th>
                    <th class="lock" title="Approved" width="16" style="horiz-align: center;">Approved</th>
                  
                </tr>
                <tr>
                    <th></th>
                    <th><input type="text" id="search_1" class="colsearch" data-testid="input-colsearch-search_1" style="width: 100%" /></th>
                    <th><input type="text" id="search_2" class="colsearch" data-testid="input-colsearch-search_2" style="width: 100%" /></th>
                    <th></th>
                    <th width="16"><select class="colsearchselect" data-testid="select-colsearchselect">
                        <option></option>
                        <option value="approved">Approved</option>
                        <option value="unwanted">Unwanted</option>
                        <option value="denied">Denied</option>
                        <option value="neutral">Neutral</option>
                    </select></th>
                   
                </tr>
            </thead>
            <tbody>
            </tbody>
            <tfoot>
            </tfoot>
        </table>
        </div>
    </div>
    <br class="clear"/>
    <br class="clear"/>
    <div class="clear"></div>
          
    <div class="configbar">Allowed Active-X Controls <a href="https://help.example/software-authorization" class="onlinehelp" target="_blank"><img src="<%= LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
    <div class="content">
        This information is used in the "IE: unauthorized ActiveX control" report.<br /><br />

        <a href="<%= LS.General.PathPrefix() %>Software/Authorization/ActivexActions.aspx?action=frmaddactivex" class="btn AddForm" title="Add allowed active-X" rel="edittblSafeguid"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add allowed Active-X</a><br />

            
        <br class="clear"/>

        <table id="edittblSafeguid" cellspacing="0" cellpadding="0" class="configtable">
            <thead>
                <tr>
                    <th width="16">&nbsp;</th>
                    <th>Active-X GUID</th>
                    <th>Remark</th>
                    <th width="16"></th>
                </tr>
            </thead>
            <tbody>
                <% System.Data.DataTable safeGuids = LS.DB.ExecuteDataset("SELECT * FROM tblSafeguids", new System.Data.IDbDataParameter[0]);
                   foreach (System.Data.DataRow safeGuid in safeGuids.Rows) { %>
                <tr id="<%= System.Web.HttpUtility.HtmlEncode(safeGuid["guid"].ToString()) %>">
                  <td ><img src="<%= LS.General.PathPrefix() %>images/activex.png" width="16" height="16" /></td>
                    <td class="required" axis="guid"><%= System.Web.HttpUtility.HtmlEncode(safeGuid["guid"].ToString()) %></td>
                    <td axis="Remark"><%= System.Web.HttpUtility.HtmlEncode(safeGuid["Remark"].ToString()) %></td>

                    <td style="text-align: center;"><a href="#" rel="deltblSafeguid" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
                <% } %>
                <tr class="dummy">
                  <td><img src="<%= LS.General.PathPrefix() %>images/activex.png" width="16" height="16" /></td>
                    <td class="required" axis="guid"></td>
                     <td axis="Remark"></td>
                    <td style="text-align: center;"><a href="#" rel="deltblSafeguid" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
            </tbody>
        </table>
    </div>

    <br class="clear"/>
    <br class="clear"/>
</asp:Content>

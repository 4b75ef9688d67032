<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TicketTransfer.aspx.cs" Inherits="configuration_TicketTransfer_TicketTransfer" MasterPageFile="../Config.master"%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="Server">
        <title>Import Tickets | Configuration</title>
    <style>
         .standardTable tr:nth-child(even) {
             background: none repeat scroll 0 0 #F6F6F6;
         }
    </style>
    <script type="text/javascript">
            var importFile;
            var ready = false;
            
            $(document).ready(function() {
                $("#navigationLeft a#tickettransfer").addClass("active");
            });

            $(document).on('change', '#importFileInput', function (event) {
                importFile = event.target.files;
                ready = true;
                $('#importBtn').removeClass('disabled');
            });

            $(document).on('click', "#importBtn", function () {
                if (ready) {
                    var data = new FormData();
                    data.append("importFile", importFile[0]);
                    $('#frfileupload').contents().find('#loading').css("visibility", "visible");
                    ready = false;
                    $('#importBtn').addClass('disabled');

                    $.ajax({
                        url: '<%=LS.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=importtickets',
                        type: 'POST',
                        data: data,
                        cache: true,
                        dataType: 'json',
                        processData: false,
                        contentType: false,
                        beforeSend: function () {
                            ready = false;
                            $("#importInfo").hide("slide", { direction: 'up' }, 600, function () {
                                $("#loading").show("fade");
                            });
                        },
                        success: function (data) {
                            $("#errormessage").remove();
                            if (!data.error) {
                                $("#messageIcon").attr("src", "<%=LS.General.PathPrefix() %>images/evinformation.png");
                                $("#messageblock").append($("<span/>", { id: "errormessage", text: "The ticket import was successful." }));
                                $("#importInfo").show("slide", { direction: 'up' }, 1000);
                                $("#successCount").html(data.success).parent().parent().show();
                                $("#failCount").html(data.failure).parent().parent().hide();
                                $('#rowErrors').hide();

                            } else {
                                $("#messageIcon").attr("src", "<%=LS.General.PathPrefix() %>images/everror.png");
                                $("#messageblock").append($("<span/>", { id: "errormessage", text: data.message }).css("color", "red"));
                                $("#successCount").html(data.success).parent().parent().hide();
                                $("#failCount").html(data.failure).parent().parent().show();

                                var table = $("#rowErrors");
                                table.find("tbody").empty();

                                if (data.rowerrors.length != 0) {
                                    $.each(data.rowerrors, function (index, rowError) {
                                        var row = $("<tr/>");
                                        row.append($("<td/>").text(rowError.rowNumber).css("padding-left", "5px"));
                                        row.append($("<td/>").text(rowError.message).css("color", "red"));
                                        table.append(row);

                                    });
                                    table.show();
                                } else {
                                    table.hide();
                                }
                                timeout = window.setTimeout(function () {
                                    $("#loading").hide("fade", function () {
                                        $("#importInfo").show("slide", { direction: 'up' }, 600, function () { });
                                    });
                                }, 700);

                            }
                            $("#loading").hide();
                            setTimeout(function () { if ($("#loading").css('display') != 'none') $("#loading").hide(); resetForm(); }, 1000);
                        },
                        error: function (data, error) {
                            $("#loading").hide();
                            setTimeout(function () { if ($("#loading").css('display') != 'none') $("#loading").hide(); resetForm(); }, 1000);
                        }
                    });
                }
            });
            
            function resetForm() {
                resetFormElement($('#importFileInput'));
            }
    </script>
</asp:Content> 
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Import Tickets</div>
            <div>
                <a href="<%=LS.General.PathPrefix() %>templates\ImportTickets.xlsx"><img width="16" height="16" align="absbottom" src="<%=LS.General.PathPrefix() %>images/page_excel.png"/> Download Import Template</a>
            </div>
            <div class="lijntje" style="margin: 15px 0; width: 615px"></div>
            <div style="width:600px;background:#ffffd5;padding:7px;color:#262626;line-height:20px;border-radius: 3px;">
                <table>
                    <tr>
                        <td valign="top"><img style="width: 16px; height: 16px;" alt="" align="absbottom" src="<%=LS.General.PathPrefix() %>images/lightbulb.png" /></td>
                        <td valign="top">
                            Consecutive rows with the same value for the OLD_TICKET_ID column will be imported as notes of a single ticket.
                            <br /><br />
                            The date format used in your .CSV must be the same one configured in the upper right corner of the web console, followed by the time. If your date format is <%: LS.User.Current().DateFormat.Replace("'", "") %> for instance, a correct date entry would be <%: DateTime.Now.ToString(LS.User.Current().DateFormat + " hh:mm") %>.
                            <br /><br />
                            Users and agents can be added using either their domain + username combination or e-mail address.
                            <br /><br />
                            If your tickets have CC users, submit their e-mail addresses in the CCUsers column, separating multiple users with '|'.
                            <br /><br />
                            If you've set up more custom fields for your tickets than indicated in the import template, add each field as a column at the end of the template's column list. Make sure to use the exact field name as configured under Configuration\Ticket Content in the web console.
                            <br /><br />
                            If your tickets have attached files, place these files in the following website folder prior to importing your .CSV: <%: HttpRuntime.AppDomainAppPath %>helpdesk\ticketimportfiles. Within your .CSV file, submit the file names in the Attachments column, separating multiple attachments with '|'.
                            <br /><br />
                            It is advised not to actively use the helpdesk while importing data.
                        </td>
                    </tr>
                </table>
            </div>
            <div class="lijntje" style="margin: 15px 0; width: 615px"></div>
            <div style="padding:6px; background: rgb(248, 248, 248); border: 1px solid rgb(189, 189, 189); border-radius: 3px;width: 600px; margin-bottom: 15px">
                <table style="width: 100%">
                     <tr>
                         <td style="vertical-align: top"><div style="width:96px;background: white;height: 21px;padding: 5px;border: 1px solid rgb(189, 189, 189);border-radius: 3px;"><span style="position: relative; top: 3px;"><%= Tr.Do("File location") %>:</span></div></td>
                         <td><input type="file" accept=".csv" id="importFileInput" name="importFileInput" style="width:470px; border: 1px solid rgb(189, 189, 189); padding: 5px; border-radius: 4px; background: white;"/></td>
                     </tr>
                     <tr>
                         <td>&nbsp;</td>
                         <td>
                            <label style="margin-left: 15px;">Only .CSV files are accepted.</label>
                            <input style="float: right;" type="button" id="importBtn" value="Import" class="btn disabled"/>
                         </td>
                     </tr>
                </table>
            </div>
            <div style="display:none; text-align: center; vertical-align: central; margin:10px; width: 600px;" id="loading" >
                <img src="<%=LS.General.PathPrefix() %>images/loading.gif" width="24" height="24"/>
                <br class="clear"/>
                <span><%= Tr.Do("Treating File") %> ...</span>
            </div>
            <div style="display: none" id="importInfo">
                    <div id="messageblock" style="border: 1px solid rgb(189, 189, 189); border-radius: 4px; background: rgb(248, 248, 248); margin-bottom: 5px; padding:10px;width: 592px;">
                        <img src="<%=LS.General.PathPrefix() %>images/evinformation.png" style="vertical-align: middle" id="messageIcon" width="16" height="16"/>
                    </div>
                    <div style="background: rgb(248, 248, 248); padding: 10px; border-radius: 3px; border: 1px solid rgb(189, 189, 189);width: 592px;">
                        <div style="background: white; padding: 5px; border-radius: 3px; margin-bottom: 5px; border: 1px solid rgb(158, 158, 158); display: inline-block;">
                            <table>
                            <tbody>
                                <tr>
                                    <td><img src="/images/s1.png" width="10" height="10"></td>
                                    <td><span>Successful Imports:</span></td>
                                    <td><span id="successCount"></span></td>
                                </tr>
                                
                                <tr>
                                    <td><img src="/images/s2.png" width="10" height="10"></td>
                                    <td><span>Errors:</span></td>
                                    <td><span id="failCount"></span></td>
                                </tr>
                            </tbody>
                            </table>
                        </div>
                        <table id="rowErrors" class="standardTable configtable" style="white-space: normal; float: inherit; width: 591px;">
                            <thead>
                                <tr>
                                    <th style="width: 25px">Row</th>
                                    <th>Message</th>
                                </tr>
                            </thead>
                            <tbody></tbody>
                        </table>
                    </div>    
            </div>                 
</asp:Content>

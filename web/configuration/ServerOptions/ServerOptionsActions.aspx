<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ServerOptionsActions.aspx.cs" Inherits="configuration_ServerOptions_ServerOptionsActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %><% if (Request["action"] == "checkwarrantyprerequisites" && !IsPostBack) {
       if (ServiceDown) { %>
        <script type="text/javascript">
            $(document).ready(function () {
                CustomAlert('Scanserver <%: ServerName %> is down.', 'Warning', 'warning');
                $('.ui-dialog .ui-dialog-buttonset #dialogCancel').trigger('click');
            });
        </script>
    <% } else { %>
        <script type="text/javascript">
            var checkWarrantyPrerequisiteResultsTimeout;

            $(document).ready(function () {
                $('.ui-dialog .ui-dialog-buttonset #dialogOK').addClass('ui-state-disabled').attr('disabled', 'disabled');
                <% if (WarrantyTracker != null) { %>
                    $('.ui-dialog .ui-dialog-buttonset #dialogOK').hide();
                    $('.ui-dialog .ui-dialog-buttonset #dialogOK').after('<button id="confirmButton" class="ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only" role="button">Yes</button>');
                    $('.ui-dialog .ui-dialog-buttonset #dialogCancel span').text('No');
                <% } else { %>
                    startWarrantyPrerequisiteChecks();
                <% } %>
            });

            $(document).off('click', '.ui-dialog .ui-dialog-buttonset #confirmButton');
            $(document).on('click', '.ui-dialog .ui-dialog-buttonset #confirmButton', function (e) {
                e.preventDefault();
                $('#warrantyServerConfirmPane').hide();
                $('#warrantyPrerequisitesPane').show();
                $('.ui-dialog .ui-dialog-buttonset #dialogCancel span').text('Cancel');
                $(this).hide();
                $('.ui-dialog .ui-dialog-buttonset #dialogOK').show();
                startWarrantyPrerequisiteChecks();
            });

            function startWarrantyPrerequisiteChecks() {
                $.post('<%= LS.General.PathPrefix() %>configuration/ServerOptions/ServerOptionsActions.aspx?action=startwarrantyprerequisitechecks', { servername: '<%: ServerName %>' }, function (data) {
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                    }
                    else {
                        checkWarrantyPrerequisiteResultsTimeout = setTimeout(function () { checkWarrantyPrerequisiteResults(); }, 5000);
                    }
                });
            }

            function checkWarrantyPrerequisiteResults() {
                $.post('<%= LS.General.PathPrefix() %>configuration/ServerOptions/ServerOptionsActions.aspx?action=checkwarrantyprerequisiteresults', { servername: '<%: ServerName %>' }, function (data) {
                    data = JSON.parse(data);
                    if (!data.Error) {
                        if ($('#checkWarrantyPrerequisitesForm').length > 0) {
                            if (data.ReturnValue === '0') {
                                $('#checkWarrantyPrerequisitesForm .prerequisiteVerifying').hide();
                                $('#checkWarrantyPrerequisitesForm .prerequisiteSuccess').show();
                                $('#checkWarrantyPrerequisitesForm #warrantyPrerequisiteSuccess').show();
                                $('.ui-dialog .ui-dialog-buttonset #dialogOK').removeClass('ui-state-disabled').removeAttr('disabled');
                            }
                            else if (data.ReturnValue === '1') {
                                $('#checkWarrantyPrerequisitesForm .prerequisiteVerifying').hide();
                                $('#checkWarrantyPrerequisitesForm .prerequisiteFailure').show();
                                $('#checkWarrantyPrerequisitesForm #warrantyPrerequisiteError').show();
                            }
                            else {
                                checkWarrantyPrerequisiteResultsTimeout = setTimeout(function () { checkWarrantyPrerequisiteResults(); }, 5000);
                            }
                        }
                    }
                    else {
                        CustomAlert(data.Emsg, 'Error', 'error');
                    }
                });
            }
        </script>
        <form id="checkWarrantyPrerequisitesForm" runat="server" class="frmConfigPopup" style="width: 470px;">
            <% if (WarrantyTracker != null) { %>
                <div id="warrantyServerConfirmPane">
                    Are you sure you want to change the scanserver tracking warranty to <b><%: ServerName %></b> (currently done by <b><%: WarrantyTracker.ServerName %></b>)? This requires <b><%: ServerName %></b> to have an Internet connection to the manufacturer warranty source locations.
                </div>
            <% } %>
            <div id="warrantyPrerequisitesPane" <% if (WarrantyTracker != null) { %>style="display: none;"<% } %>>
                <div id="warrantyPrerequisiteError" style="color: #ff0000; font-weight: bold; display: none;">
                    <p>
                        Scanserver <b><%: ServerName %></b> has no internet connection for warranty scanning.
                    </p>
                    <% if (WarrantyTracker != null) { %>
                        <p>
                            Keeping the current <b><%: WarrantyTracker.ServerName %></b> as the scanning server to track warranty.
                        </p>
                    <% } %>
                </div>
                <p id="warrantyPrerequisiteSuccess" style="color: #43A047; font-weight: bold; display: none;">
                    Scanserver <b><%: ServerName %></b> can connect to the online manufacturer warranty source.
                </p>
                <table cellspacing="0" cellpadding="0" style="margin-left: -19px; width: 500px;">
                    <tbody>
                        <tr class="ne">
                            <td style="padding: 10px 20px; width: 100%;">
                                <b>Checking Internet connection</b>
                            </td>
                            <td style="padding: 10px;">
                                <img alt="" width="16" height="16" src="<%= LS.General.PathPrefix() %>img/spinner.gif" class="prerequisiteVerifying"/>
                                <img alt="" width="16" height="16" src="<%= LS.General.PathPrefix() %>images/check-circle.png" class="prerequisiteSuccess" style="display: none;"/>
                                <img alt="" width="16" height="16" src="<%= LS.General.PathPrefix() %>images/cross-circle.png" class="prerequisiteFailure" style="display: none;"/>
                            </td>
                        </tr>
                    </tbody>
                </table>
            </div>
        </form>
    <% }
   } %>

<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" CodeBehind="PrerequisitesCheck.aspx.cs" Inherits="Prerequisites_PrerequisitesCheck" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Enums" %>
<%@ Import Namespace="LS.Models" %>
<% if (!IsPostBack && Request["action"] == "checkprerequisites") { %>
    <script type="text/javascript">
        var checkPrerequisiteResultsTimeout;
        var originalPrerequisitesTitle = '';

        $(document).ready(function () {
            $('.ui-dialog .ui-dialog-buttonset #dialogOK').addClass('ui-state-disabled').attr('disabled', 'disabled');
            <% if (!string.IsNullOrEmpty(ViewModel.CurrentServer)) { %>
                $('.ui-dialog .ui-dialog-buttonset #dialogOK').hide();
                $('.ui-dialog .ui-dialog-buttonset #dialogOK').after('<button id="confirmButton" class="ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only" role="button">Yes</button>');
                $('.ui-dialog .ui-dialog-buttonset #dialogCancel span').text('No');
            <% } else if (ViewModel.HasPreCheck) { %>
                    showPreCheck();
                <% } else { %>
                    startPrerequisiteChecks();
                <% } %>
        });

        $(document).off('click', '.ui-dialog .ui-dialog-buttonset #confirmButton');
        $(document).on('click', '.ui-dialog .ui-dialog-buttonset #confirmButton', function (e) {
            e.preventDefault();
            $('#serverConfirmPane').hide();
            $('.ui-dialog .ui-dialog-buttonset #dialogCancel span').text('Cancel');
            $(this).hide();
            <% if (ViewModel.HasPreCheck) { %>
                showPreCheck();
            <% } else { %>
                startPrerequisiteChecks();
            <% } %>
        });

        $(document).off('click', '.ui-dialog .ui-dialog-buttonset #preCheckConfirmButton');
        $(document).on('click', '.ui-dialog .ui-dialog-buttonset #preCheckConfirmButton', function (e) {
            $('#preCheckPane').hide();
            $(this).hide();
            $('.ui-dialog .ui-dialog-titlebar .ui-dialog-title').text(originalPrerequisitesTitle);
            startPrerequisiteChecks();
        });

        $(document).off('change', '#prerequisitesPreCheckCheckbox');
        $(document).on('change', '#prerequisitesPreCheckCheckbox', function () {
            if ($(this).prop('checked')) $('.ui-dialog .ui-dialog-buttonset #preCheckConfirmButton').removeClass('ui-state-disabled').removeAttr('disabled');
            else $('.ui-dialog .ui-dialog-buttonset #preCheckConfirmButton').addClass('ui-state-disabled').attr('disabled', 'disabled');
        });

        function showPreCheck() {
            originalPrerequisitesTitle = $('.ui-dialog .ui-dialog-titlebar .ui-dialog-title').text();
            $('.ui-dialog .ui-dialog-titlebar .ui-dialog-title').text('<%: "Credential-free Device Recognition" %> opt-in disclaimer');
            $('.ui-dialog .ui-dialog-buttonset #dialogOK').hide();
            $('#preCheckPane').show();
            $('.ui-dialog .ui-dialog-buttonset #dialogOK').after('<button id="preCheckConfirmButton" class="ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only ui-state-disabled" role="button" disabled="disabled"><span class="ui-button-text">OK</span></button>');
        }

        function startPrerequisiteChecks() {
            $('#prerequisitesPane').show();
            $('.ui-dialog .ui-dialog-buttonset #dialogOK').show();
            $.post('<%= General.PathPrefix() %>Prerequisites/PrerequisitesCheck.aspx?action=start', { servername: '<%: ViewModel.ServerName %>', type: '<%: (int)ViewModel.Type %>' }, function (data) {
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
                else {
                    checkPrerequisiteResultsTimeout = setTimeout(function () { checkPrerequisiteResults(); }, 5000);
                }
            });
        }
        function checkPrerequisiteResults() {
            if (window.classic === '1' || window.classicOption === '1') return;
            clearTimeout(checkPrerequisiteResultsTimeout);
            $.post('<%= General.PathPrefix() %>Prerequisites/PrerequisitesCheck.aspx?action=checkresults', { servername: '<%: ViewModel.ServerName %>', type: '<%: (int)ViewModel.Type %>' }, function (data) {
                data = JSON.parse(data);
                if (!data.Error) {
                    if ($('#checkPrerequisitesForm').length > 0) {

                        if (data.ReturnValues.ServerRunning !== undefined && data.ReturnValues.ServerRunning !== '') {
                            if (data.ReturnValues.ServerRunning === '0') {
                                $('#checkPrerequisitesForm .prerequisiteFailureDescriptionServiceDown').prev().hide();
                                $('#checkPrerequisitesForm .prerequisiteFailureDescriptionServiceDown').show();
                            }
                            else {
                                $('#checkPrerequisitesForm .prerequisiteFailureDescriptionServiceDown').prev().show();
                                $('#checkPrerequisitesForm .prerequisiteFailureDescriptionServiceDown').hide();
                            }
                        }

                        var success = 0;
                        var failure = 0;
                        var startTimeout = 0;
                        for (var i = 0; i < data.AddedRows.length; i++) {
                            if (data.AddedRows[i][1] !== '-1') {
                                var tableRow = $('#checkPrerequisitesForm table tr#prerequisite' + data.AddedRows[i][0]);
                                if (tableRow.length > 0) {
                                    startTimeout += 800;
                                    if (data.AddedRows[i][1] === '0') {
                                        setTimeout(setSuccess, startTimeout, tableRow, '<%: ViewModel.ServerName %>');
                                        success++;
                                    }
                                    else if (data.AddedRows[i][1] === '1') {
                                        setTimeout(setFailure, startTimeout, tableRow, '<%: ViewModel.ServerName %>');
                                        failure++;
                                    }
                                }
                                else {
                                    success++;
                                }
                            }
                        }

                        checkPrerequisiteResultsTimeout = setTimeout(finishPrerequisiteChecks, startTimeout, success, failure, data.AddedRows.length, '<%: ViewModel.ServerName %>');


                        if (data.ReturnValue === '0') {
                            $('#checkPrerequisitesForm .prerequisiteVerifying').hide();
                            $('#checkPrerequisitesForm .prerequisiteSuccess').show();
                            $('#checkPrerequisitesForm #prerequisitesSuccess').show();
                            $('.ui-dialog .ui-dialog-buttonset #dialogOK').removeClass('ui-state-disabled').removeAttr('disabled');
                        }
                        else if (data.ReturnValue === '1') {
                            $('#checkPrerequisitesForm .prerequisiteVerifying').hide();
                            $('#checkPrerequisitesForm .prerequisiteFailure').show();
                            $('#checkPrerequisitesForm #prerequisitesError').show();
                        }
                        else {
                            checkPrerequisiteResultsTimeout = setTimeout(function () { checkPrerequisiteResults(); }, 5000);
                        }
                    }
                }
                else {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
            });
        }

        function setSuccess(tableRow, serverName) {
            tableRow.find('.prerequisiteSuccess').show();
            tableRow.find('.prerequisiteFailure').hide();
            tableRow.find('.prerequisiteVerifying').hide();
        }

        function setFailure(tableRow, serverName) {
            tableRow.find('.prerequisiteSuccess').hide();
            tableRow.find('.prerequisiteFailure').show();
            tableRow.find('.prerequisiteVerifying').hide();
            tableRow.next().show();
        }

        function finishPrerequisiteChecks(success, failure, length, serverName) {
            if (success === length) {
                $('#checkPrerequisitesForm #prerequisitesError').hide();
                $('#checkPrerequisitesForm #prerequisitesSuccess').show();
                $('.ui-dialog .ui-dialog-buttonset #dialogOK').removeClass('ui-state-disabled');
                $('.ui-dialog .ui-dialog-buttonset #dialogOK').prop('disabled', false);
                $('#checkPrerequisitesForm #prerequisiteInfo').hide();
            }
            else if (failure + success === length) {
                $('#checkPrerequisitesForm #prerequisitesSuccess').hide();
                $('#checkPrerequisitesForm #prerequisitesError').show();
                $('#checkPrerequisitesForm #prerequisiteInfo').hide();
            }
            else {
                setTimeout(function () { checkPrerequisiteResults(); }, 5000);
            }
        }
    </script>
<form id="checkPrerequisitesForm" runat="server" class="frmConfigPopup" style="width: 480px; user-select: none;">
    <% if (!string.IsNullOrEmpty(ViewModel.CurrentServer)) { %>
        <div id="serverConfirmPane">
            <% switch (ViewModel.Type) { 
                    case PrerequisitesType.CredentialFreeDeviceRecognition: %>
                        Are you sure you want to change the scanserver for <%: "Credential-free Device Recognition" %> to <b><%: ViewModel.ServerName %></b> (currently done by <b><%: ViewModel.CurrentServer %></b>)? This requires <b><%: ViewModel.ServerName %></b> to have an Internet connection and be able to contact Ralvorix's API.
                        <% break;
                    case PrerequisitesType.WarrantyScanner: %>
                        Are you sure you want to change the scanserver tracking warranty to <b><%: ViewModel.ServerName %></b> (currently done by <b><%: ViewModel.CurrentServer %></b>)? This requires <b><%: ViewModel.ServerName %></b> to have an Internet connection to the manufacturer warranty source locations.
                        <% break;
                } %>
        </div>
    <% } %>
    <% if (ViewModel.HasPreCheck) { %>
        <div id="preCheckPane" <% if (!string.IsNullOrEmpty(ViewModel.CurrentServer)) { %>style="display: none;"<% } %>>
            <% switch (ViewModel.Type) { 
                    case PrerequisitesType.CredentialFreeDeviceRecognition: %>
                        <table style="margin-left: -7px;">
                            <body>
                                <tr>
                                    <td style="vertical-align: top;">
                                        <input type="checkbox" id="prerequisitesPreCheckCheckbox" />
                                    </td>
                                    <td>
                                        <label for="prerequisitesPreCheckCheckbox">
                                                I hereby agree on behalf of the legal entity that I represent, which is the Licensee of the Ralvorix Product, to enable the transmission of Device Fingerprints to Ralvorix and its affiliates.
                                        </label>
                                    </td>
                                </tr>
                            </body>
                        </table>
                        <br class="clear"/>
                        <div>
                            By checking the box above, Licensee indicates that it has read, understood, and agrees to the following:
                        </div>
                        <ul>
                            <li>
                                Device Fingerprints (meaning a set of information elements obtained through network protocols used to identify Assets) are transmitted to Ralvorix.
                            </li>
                            <li>
                                Licensee hereby grants Ralvorix a non-exclusive, royalty-free, worldwide, sublicensable, transferable, license to (i) use Licensee’s Device Fingerprints to provide and improve certain Product features and functionalities (including without limitation, to provide credential-free device recognition  functionality) and (ii) aggregate Device Fingerprints into Aggregate Data for which Licensee grants Ralvorix a non-exclusive, royalty-free, perpetual, worldwide, sublicensable, transferable, license to use said Aggregate Data at Ralvorix’s discretion.
                            </li>
                            <li>
                                Licensee is free not to provide consent in which case certain Product features and functionalities may be limited.
                            </li>
                            <li>
                                Licensee may withdraw its consent for the future, by updating its Product settings. 
                            </li>
                        </ul>
                        <div>
                            You acknowledge that you have the authority to validly bind the legal entity that you represent (i.e. the Licensee) to the above obligations, and that these obligations are in addition to the Ralvorix Terms of Use that Licensee has accepted (accessible via <a href="https://www.ralvorix.com/terms-of-use/" target="_blank">https://www.ralvorix.com/terms-of-use/</a>), or any specific agreement between Licensee and Ralvorix.
                        </div>
                        <br class="clear"/>
                        <% break;
                } %>
        </div>
    <% } %>

    <div id="prerequisitesPane" <% if (!string.IsNullOrEmpty(ViewModel.CurrentServer) || ViewModel.HasPreCheck) { %>style="display: none;"<% } %>>
        <p id="prerequisiteInfo">Checks are being run to determine if your Ralvorix installation can perform <%: "Credential-free Device Recognition" %>. Please wait. This may take a few moments.</p>
        <div id="prerequisitesError" style="color: #ff0000; font-weight: bold; display: none;">
            <% switch (ViewModel.Type) { 
                    case PrerequisitesType.CredentialFreeDeviceRecognition: %>
                        <p>
                            Scanserver <b><%: ViewModel.ServerName %></b> cannot connect to the Ralvorix API.
                        </p>
                        <% if (!string.IsNullOrEmpty(ViewModel.CurrentServer)) { %>
                            <p>
                                Keeping <b><%: ViewModel.CurrentServer %></b> as the scanserver for <%: "Credential-free Device Recognition" %>.
                            </p>
                        <% } %>
                        <% break;
                    case PrerequisitesType.WarrantyScanner: %>
                        <p>
                            Scanserver <b><%: ViewModel.ServerName %></b> has no internet connection for warranty scanning.
                        </p>
                        <% if (!string.IsNullOrEmpty(ViewModel.CurrentServer)) { %>
                            <p>
                                Keeping the current <b><%: ViewModel.CurrentServer %></b> as the scanning server to track warranty.
                            </p>
                        <% } %>
                        <% break;
                } %>
        </div>
        <p id="prerequisitesSuccess" style="color: #43A047; font-weight: bold; display: none;">
            <% switch (ViewModel.Type) { 
                    case PrerequisitesType.CredentialFreeDeviceRecognition: %>
                        Scanserver <b><%: ViewModel.ServerName %></b> can connect to the Ralvorix API.
                        <% break;
                    case PrerequisitesType.WarrantyScanner: %>
                        Scanserver <b><%: ViewModel.ServerName %></b> can connect to the online manufacturer warranty source.
                        <% break;
                } %>
                
        </p>
        <table cellspacing="0" cellpadding="0" style="margin-left: -19px; width: 515px;">
            <tbody>
                <% int classNE = 1; %>
                <% foreach (PrerequisiteObject prerequisite in ViewModel.PrerequisitesList) { %>
                    <tr id="prerequisite<%: prerequisite.Number %>" <% if ((++classNE) % 2 == 0) { %>class="ne"<% } %>>
                        <td style="padding: 10px 20px; width: 400px;">
                            <b><%: prerequisite.Name %></b>
                        </td>
                        <td style="padding: 10px;">
                            <img alt="" width="16" height="16" src="<%= General.PathPrefix() %>img/spinner.gif" class="prerequisiteVerifying"/>
                            <img alt="" width="16" height="16" src="<%= General.PathPrefix() %>images/check-circle.png" class="prerequisiteSuccess" style="display: none;"/>
                            <img alt="" width="16" height="16" src="<%= General.PathPrefix() %>images/cross-circle.png" class="prerequisiteFailure" style="display: none;"/>
                        </td>
                        <td style="padding: 10px 20px 10px 10px;">
                            <img class="infoType popup" style="cursor: help;" src="<%= General.PathPrefix() %>images/unknown16.png" rel="prereq||<%: (int)ViewModel.Type %>||<%: prerequisite.Number %>" width="16" height="16">
                        </td>
                    </tr>
                    <tr class="prerequisiteFailure<% if (classNE % 2 == 0) { %> ne<% } %>" style="display: none;">
                        <td colspan="3" style="color: #ff0000; padding: 0px 20px 10px 20px; margin-top: -5px;">
                            <div class="prerequisiteFailureDescription"><%=prerequisite.ErrorMessage %></div>
                            <% if (!string.IsNullOrEmpty(prerequisite.AlternateErrorMessage)) { %>
                                <% string prerequisiteFailureDescriptionClass = "prerequisiteFailureDescriptionServiceDown"; %>
                                <div class="<%: prerequisiteFailureDescriptionClass %>" style="display: none;"><%=prerequisite.AlternateErrorMessage %></div>
                            <% } %>
                        </td>
                    </tr>
                <% } %>
            </tbody>
        </table>
    </div>
</form>
<% } %>

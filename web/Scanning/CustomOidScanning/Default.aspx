<%@ Page Title="" Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Scanning_CustomOidScanning_Default" EnableViewState="false" ValidateRequest="true" %>

<asp:Content ID="HeadContent" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Custom OID scanning | Scanning</title>
    <style type="text/css">
        .filtercol {        
            font-size: 10px;
            border:#CCC solid 1px;
            background: #FFF url("<%= LS.General.PathPrefix()%>images/search.png") no-repeat right;
        }
        #snmpoidtbl input {
            height: 22px;
            font-size: 14px;
        }
        #snmpoidtbl thead input, #snmpoidtbl thead select {
            width: 100%;
        }
        #snmpoidtbl th {
            white-space: nowrap;
        }
        #snmpoidtbl td {
            vertical-align: top;
            padding-top: 4px;
        }
        #snmpoidtbl .targetdescription, #snmpoidtbl .targettarget, #snmpoidtbl .targetmanufacturer, #snmpoidtbl .targetmodel, .oidmappinslist a label {
            max-width: 250px;
            text-overflow: ellipsis;
            overflow: hidden;
        }
        .oidmappinslist a label {
            display: block;
            margin-right: 3px;
            max-width: 300px;
        }
        .oidmappinslist a * {
            float: left;
        }
        #snmpoidtbl {
            border-collapse: collapse;
        }
        #snmpoidtbl > tbody > tr:nth-child(2n + 1) {
            background-color: #F0F0F0;
        }
        #snmpoidtbl > tbody > tr:nth-child(2n) {
            background-color: #FFFFFF;
        }
        .targetmappedoids {
            margin: 5px;
            min-width: 320px;
        }
        #targetmappedoids {
            width: 100%;
        }
        th.sortableth {
            cursor: pointer;
        }
        .notshown {
            visibility: hidden;
        }
        .disabledbutton {
            pointer-events: none;
            opacity: 0.4;
        }
    </style>
    <script type="text/javascript">

        function featureAllowed() {
            <%if (!License.HasAccessToFeatures()) { %>
            CustomAlert("This feature is disabled for your license type.", "Warning", "warning");
            <% } else { %> return true; <% } %>
        }
        var reloadingTargets;

        $(document).ready(function () {
            $("#navigationLeft a#CustomOidScanning").addClass("active");
            setTargetsPaging();

            <%if (!License.HasAccessToFeatures()) { %>
            $("#legacyDiv").addClass("disabledbutton");
            <%} %>
        });

        $(document).on('keyup', '#snmpoidtbl input', function() {
            clearTimeout(reloadingTargets);
            var filtercol = $(this);
            $('#snmpoidtbl').attr('data-page', '0');
            reloadingTargets = setTimeout(function() {
                ReloadTargets(filtercol);
            }, 700);
        });

        $(document).on('change', '#snmpoidtbl select', function() {
            clearTimeout(reloadingTargets);
            $('#snmpoidtbl').attr('data-page', '0');
            ReloadTargets();
        });

        $(document).on('click', '#snmpoidtbl thead th.sortableth', function () {
            var index = $(this).index();
            if(parseInt($('#snmpoidtbl').attr('data-sort')) === index) {
                $('#snmpoidtbl').attr('data-order', $('#snmpoidtbl').attr('data-order') === 'ASC' ? 'DESC' : 'ASC');
            } else {
                $('#snmpoidtbl').attr('data-sort', index);
                $('#snmpoidtbl').attr('data-order', 'ASC');
            }
            clearTimeout(reloadingTargets);
            ReloadTargets();
        });

        $(document).on('click', '#snmpoidtbl .deletetarget', function (e) {
            e.preventDefault();
            var element = $(this);
            var reload = $('#snmpoidtbl tbody tr').length > 99 || $('#snmpoidtbl tbody tr').length === 1;
            if (featureAllowed()) {
                CustomConfirmdialog('All the scanned data will be lost, are you sure you want to delete this target?', function (data) {
                    if (data) {
                        $.post(element.attr('href'), '', function () {
                            if(reload) {
                                clearTimeout(reloadingTargets);
                                ReloadTargets();
                            }
                            else element.closest('tr').remove();
                        });
                    }
                    else return false;
                });
            }
        });



        $(document).on('click', '#addtarget', function (e) {
            e.preventDefault();
            var element = $(this);
            if (featureAllowed()) {
                StandardDialog(element.attr('href'), "Add Custom OID Scanning Target", function (data) {
                    var r = $.parseJSON(data);
                    if (r.Error) {
                        $(".ui-dialog-buttonpane .verror").remove();
                        $(".ui-dialog-buttonpane").prepend("<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while saving:<br /> " + r.Emsg + "</span><br></div>");
                        return false;
                    } else {
                        clearTimeout(reloadingTargets);
                        ReloadTargets();
                    }
                });
            }
        });




        $(document).on('click', '.edittarget', function (e) {
            e.preventDefault();
            var element = $(this);
            if (featureAllowed()) {
                StandardDialog(element.attr('href'), "Edit Custom OID Scanning Target",function (data) {
                    var r = $.parseJSON(data);
                    if (r.Error) {
                        $(".ui-dialog-buttonpane .verror").remove();
                        $(".ui-dialog-buttonpane").prepend("<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while saving:<br /> " + r.Emsg + "</span><br></div>");
                        return false;
                    } else {
                        clearTimeout(reloadingTargets);
                        ReloadTargets();
                    }
                });
            }
        });

        $(document).on('click', '#exportBtn', function (e) {
            e.preventDefault();
            var element = $(this);
            var targetList = new Array();
            $('#snmpoidtbl .targetchk:checked').each(function () { targetList.push($(this).attr('value')); });
            if (featureAllowed()) {
                StandardDialog(element.attr('href') + "&targets=" + targetList.join(','), "Export OID Scanning Targets", function (data) {
                    var r = $.parseJSON(data);
                    if (r.Error) {
                        $(".ui-dialog-buttonpane .verror").remove();
                        $(".ui-dialog-buttonpane").prepend("<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while exporting:<br /> " + r.Emsg + "</span><br></div>");
                        return false;
                    } else {
                        window.location="<%=LS.General.PathPrefix()%>Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=ExportOIDXml"; 
                    }
                }, 'Export' );
            }
        });

        function ReloadTargets(input) {
            ShowLoading();
            var openmappings = '';
            $('#snmpoidtbl tbody tr .showmappings[data-expanded="1"]').each(function () {
                if (openmappings != '') openmappings += ',';
                openmappings += $(this).closest('tr').attr('data-tid');
            });

            $('#oidtargetswrapper').load('<%=LS.General.PathPrefix()%>Scanning/CustomOidScanning/OidTargets.aspx',
                {
                    targettypefilter: $('#targettypefilter').val(), targetfilter: $('#targetfilter').val(), manufacturerfilter: $('#manufacturerfilter').val(),
                    modelfilter: $('#modelfilter').val(), oidfilter: $('#oidfilter').val(), enabledfilter: $('#enabledfilter').val(),
                    deleteonrescanfilter: $('#deleteonrescanfilter').val(), descriptionfilter: $('#descriptionfilter').val(),
                    selected: input === undefined ? '' : input.attr('id'), sort: $('#snmpoidtbl').attr('data-sort'), order: $('#snmpoidtbl').attr('data-order'),
                    page: $('#snmpoidtbl').attr('data-page'), mappingsopen: openmappings
                },
                function () {
                    setTargetsPaging();
                    HideLoading();
                    if($('#hideallmappings').html() != undefined) {
                        $('#hideallmappings').attr('title', 'Show All Mappings');
                        $('#hideallmappings').html('<img src="<%= LS.General.PathPrefix() %>images/expand.gif" width="9" height="9" style="padding-top:2px"/>&nbsp;Show All Mappings');
                        $('#hideallmappings').attr('id', 'showallmappings');
                    }
                });
        }

        function ShowLoading() {
            $("#loadingDialog").show();
            $("#loadingDialog2").show();
        }
        function HideLoading() {
            $("#loadingDialog").hide();
            $("#loadingDialog2").hide();
        }

        $(document).on('click', '.showmappings', function (e) {
            e.preventDefault();
            var element = $(this);
            if (featureAllowed()) {
                if (element.attr('data-expanded') === '1') {
                    element.next().html('');
                    element.attr('data-expanded', '0');
                    element.html(
                        '<img width="9" height="9" src="<%= LS.General.PathPrefix() %>images/expand.gif" style="padding-top:1px"/>&nbsp;Show mappings');
                } else {
                    element.next().load(element.attr('href'),
                        function() {
                            element.attr('data-expanded', '1');
                            element.html(
                                '<img width="9" height="9" src="<%= LS.General.PathPrefix() %>images/collapse.gif" style="padding-top:1px"/>&nbsp;Hide mappings');
                        });

                }
            }

        });

        $(document).on('click', '#showallmappings', function (e) {
            e.preventDefault();
            $(this).prop('disabled', true);
            if (featureAllowed()) {
                $('.showmappings').each(function () {
                    if ($(this).attr('data-expanded') === '0') $(this).trigger('click');
                });
                $(this).attr('title', 'Hide All Mappings');
                $(this).html('<img src="<%= LS.General.PathPrefix() %>images/collapse.gif" width="9" height="9" style="padding-top:2px"/>&nbsp;Hide All Mappings');
                $(this).attr('id', 'hideallmappings');
                $(this).prop('disabled', false);
            }
        });

        $(document).on('click', '#hideallmappings', function (e) {
            e.preventDefault();
            $(this).prop('disabled', true);
            $('.showmappings').each(function () {
                if ($(this).attr('data-expanded') === '1') $(this).trigger('click');
            });
            $(this).attr('title', 'Show All Mappings');
            $(this).html('<img src="<%= LS.General.PathPrefix() %>images/expand.gif" width="9" height="9" style="padding-top:2px"/>&nbsp;Show All Mappings');
            $(this).attr('id', 'showallmappings');
            $(this).prop('disabled', false);
        });

        $(document).on('change', '.targetenabled', function () {
            if (featureAllowed()) {
                $.post(
                    '<%=LS.General.PathPrefix()%>Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=TargetEnabled&tid=' +
                    $(this).attr('data-tid') +
                    '&enabled=' +
                    ($(this).prop('checked') ? '1' : '0'));
            }
        });

        $(document).on('change', '.targetdeleteonrescan', function () {
            if (featureAllowed()) {
                $.post('<%=LS.General.PathPrefix()%>Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=TargetDeleteOnRescan&tid=' + $(this).attr('data-tid') + '&delete=' + ($(this).prop('checked') ? '1' : '0'));
            }
        });

        function setTargetsPaging() {
            var targetsCount = parseInt($('#snmpoidtbl').attr('data-count'));
            var page = parseInt($('#snmpoidtbl').attr('data-page'));
            if(targetsCount < 101) $('#oidtargetspaging').hide();
            else {
                if (page > 0) $('.prevtargetpage').removeClass('notshown');
                else $('.prevtargetpage').addClass('notshown');

                if (page * 100 + 100 < targetsCount) $('.nexttargettpage').removeClass('notshown');
                else $('.nexttargettpage').addClass('notshown');

                $('.targetsshown').html((page * 100 + 1) + ' - ' + (page * 100 + $('#snmpoidtbl tbody tr').length) + ' of ' + targetsCount + ' shown');

                $('#oidtargetspaging').show();
            }
        }

        $(document).on('click', '.prevtargetpage', function () {
            $('.prevtargetpage').addClass('notshown');
            $('.nexttargettpage').addClass('notshown');
            $('#snmpoidtbl').attr('data-page', parseInt($('#snmpoidtbl').attr('data-page')) - 1);
            clearTimeout(reloadingTargets);
            ReloadTargets();
        });

        $(document).on('click', '.nexttargettpage', function () {
            $('.prevtargetpage').addClass('notshown');
            $('.nexttargettpage').addClass('notshown');
            $('#snmpoidtbl').attr('data-page', parseInt($('#snmpoidtbl').attr('data-page')) + 1);
            clearTimeout(reloadingTargets);
            ReloadTargets();
        });

        $(document).on('click', '#deltargets', function (e) {
            e.preventDefault();
            var element = $(this);
            var tel = 0;
            var tmprow = new Array();
            if (featureAllowed()) {
                $("#snmpoidtbl tbody tr input.targetchk:checked").each(function (key) {
                    tmprow.push(this.value);
                    tel++;
                });
                var reload = $('#snmpoidtbl tbody tr').length > 99 || tmprow.length === $('#snmpoidtbl tbody tr').length;
                if(tel === 0) {
                    CustomAlert("No targets selected.", "Error", "warning");
                    return false;
                } else {
                    var deleteText = '';
                    if (tel === 1) {
                        deleteText = 'All the scanned data will be lost, are you sure you want to delete this target?'
                    } else {
                        deleteText = 'All the scanned data will be lost, are you sure you want to delete these ' + tel + ' targets?'
                    }
                    CustomConfirmdialog(deleteText, function (data) {
                        if (data) {
                            $.post(element.attr('href'), { targets: tmprow }, function (data) {
                                var r = $.parseJSON(data);
                                if(r.Error) CustomAlert(r.Emsg, 'Error', 'error');
                                else {
                                    if(reload) {
                                        clearTimeout(reloadingTargets);
                                        ReloadTargets();
                                    } else {
                                        $("#snmpoidtbl tbody tr input.targetchk:checked").each(function (key) {
                                            $(this).closest('tr').remove();
                                        });
                                    }
                                }
                            });
                        }
                        else return false;
                    });
                }
            }
        });

        $(document).on('click', '#chkallsnmptargets', function () {
            if (featureAllowed()) {
                $('#snmpoidtbl .targetchk').prop('checked', $(this).prop('checked'));
            }
        });

        $(document).on('click', '#addNewOIDGroup', function (e) {
            e.preventDefault();
            StandardAppendDialog('<%= LS.General.PathPrefix() %>configuration/Assetgroups/AssetgroupsActions.aspx?action=frmAddGroup', 'Add Assetgroup', function (data) {
                var obj = jQuery.parseJSON(data);
                if (!obj.Error) {
                    $('#typeselection').append('<option selected="selected" value="' + obj.AddedRows[0][2] + '" title="' + obj.AddedRows[0][0] + '">' + obj.AddedRows[0][0] + '</option>');
                    $('#typeselectiontd #typeselection').LSSlimSelect();
                    $('#frmEditCustomOidScanningTarget').parent().parent().parent().find(".ui-dialog-buttonset button:first-child").removeClass("ui-state-disabled");
                    $('#frmEditCustomOidScanningTarget').parent().parent().parent().find(".ui-dialog-buttonset button:first-child").prop("disabled", false);
                } else {
                    $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parents(".ui-dialog").first().find(".ui-dialog-buttonpane .verror").remove();
                    $('#DialogLoaderAppend' + window.numberOfAppendDialogs).parents(".ui-dialog").first().find(".ui-dialog-buttonpane").append("<div class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> " + obj.Emsg + "</span><br></div>");
                    return false;
                }
            });
        });

        $(document).on('click', '#importBtn', function (e) {
            e.preventDefault();
            var element = $(this);
            var targetList = new Array();
            $('#snmpoidtbl .targetchk:checked').each(function() { targetList.push($(this).attr('value')); });
            if (featureAllowed()) {
                StandardDialog(element.attr('href'), "Import OID Scanning Targets", function (data) {
                    var r = $.parseJSON(data);
                    if (r.Error) {
                        $(".ui-dialog-buttonpane .verror").remove();
                        $(".ui-dialog-buttonpane")
                            .prepend(
                                "<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while importing:<br /> " +
                                r.Emsg +
                                "</span><br></div>");
                        return false;
                    } else {
                        clearTimeout(reloadingTargets);
                        ReloadTargets();
                    }
                }, 'Import' );
            }
        });
    </script>
</asp:Content>

<asp:Content ID="MainContent" ContentPlaceHolderID="MainContent" Runat="Server">
    <div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001; display: none;'></div>
    <div id='loadingDialog2' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009; display: none;'><img style='float:left;margin-right:5px;' src='<%=LS.General.PathPrefix()%>images/loading.gif' width="24" height="24"/><div style='float:left;'>Processing ...</div></div>
    
    <div class="configbartop">OID Scanning Targets
        <a href="https://www.vendor.example/knowledgebase/scanning-oids/" class="onlinehelp" target="_blank">
                    <img src="<%=LS.General.PathPrefix()%>images/linkext.png" width="15" height="10" style="padding-right: 2px;" />Online Help</a>
    </div>
    <% if (!License.HasAccessToFeatures()) { %> 
        <div style="margin-bottom: 10px;">
            <% Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + 8); %>
        </div>
    <% } %>


    <div id="legacyDiv">
            <a href="<%=LS.General.PathPrefix()%>Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=AddTarget" title="Add SNMP Custom OID Scanning Target" class="btn AddForm" id="addtarget">

            <img src="<%=LS.General.PathPrefix()%>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Target
        </a>
        &nbsp;
        <a href="<%=LS.General.PathPrefix()%>Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=DeleteTargets" title="Delete SNMP Custom OID Scanning Targets" class="btn AddForm" id="deltargets">
            <img src="<%=LS.General.PathPrefix()%>images/delete.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Delete Targets
        </a>
        &nbsp;
        <a href="#" title="Show All Mappings" class="btn" id="showallmappings" style="display:inline-block;">
            <img src="<%= LS.General.PathPrefix()%>images/expand.gif" width="9" height="9" style="padding-top:2px"/>&nbsp;Show All Mappings
        </a>
        &nbsp;
        <a class="btn" title="Import OID Scanning Targets" href="<%=LS.General.PathPrefix()%>Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=LoadImportOIDs"  id="importBtn" style="margin-left: 5px">
            <img src="<%=LS.General.PathPrefix()%>images/import.png" width="13" height="13"/><span>&nbsp;Import</span>
        </a>
        &nbsp;
        <a class="btn" title="Export Selected OID Scanning Targets" href="<%=LS.General.PathPrefix()%>Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=ExportOIDs" class="btn" id="exportBtn" style="margin-left: 5px"><img src="<%=LS.General.PathPrefix()%>images/export.png" width="13" height="13"/><span>&nbsp;Export</span></a>
        <br class="clear"/>
        <div style="float: left; margin-top: 5px;" id="oidtargetspaging">
            <a class="prevtargetpage notshown prevbtn" href="#" style="float: left; font-weight: bold; margin-right: 7px; margin-top: 8px;">
                <img width="12" height="12" align="middle" src="<%=LS.General.PathPrefix()%>css/images/back_enabled.png" style="margin-left: -1px; margin-right: 5px;"/>
                Previous
            </a>
            <p class="targetsshown" style="font-weight: bold; float: left;"></p>
            <a class="nexttargettpage nextbtn notshown" style="float: left; font-weight: bold; margin-left: 7px; margin-top: 8px;" href="#">
                Next
                <img width="12" height="12" align="middle" src="<%=LS.General.PathPrefix()%>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
            </a>
        </div>
        <br class="clear"/>
        <br/>
        <div id="oidtargetswrapper">
            <% Server.Execute(LS.General.PathPrefix() + "Scanning/CustomOidScanning/OidTargets.aspx"); %>
        </div>
    </div>

</asp:Content>

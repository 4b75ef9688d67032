<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="configuration_HelpdeskUsers_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <title>User Access & Roles | Configuration</title>
    <link rel="stylesheet" media="screen" type="text/css" href="<%= LS.General.PathPrefix() %>css/colorpicker/colorpicker.css" />
    <script type="text/javascript" src="<%= LS.General.PathPrefix() %>js/colorpickerv2.js"></script>
    <link type="text/css" rel="stylesheet" href="<%= LS.General.PathPrefix() %>css/WebsiteAccessGroups.css.aspx?<%: LS.General.GetWebversion(false) %>"/>
    <script type="text/javascript" src="<%= LS.General.PathPrefix() %>js/WebsiteAccessGroups.js.aspx?<%: LS.General.GetWebversion(false) %>"></script>
    <style type="text/css">
        .ellipsis 
        {
            width: 75px; text-overflow: ellipsis; overflow: hidden; white-space: no-wrap;   
        }
        .colorSelect 
        {
            width: 23px;   
            cursor: pointer;
        }
        #tblusers .changepass, #tblclients .changepass
        {
            cursor: pointer;
        }
        .filtercol 
        {
            background: url("<%= LS.General.PathPrefix() %>images/search.png") no-repeat scroll right center #FFFFFF;
            border: 1px solid #CCCCCC;
            font-size: 10px;
            width: 98%;   
        }
        .notshown 
        {
            visibility: hidden;   
        }
        .validateemailrequest 
        {
            cursor: pointer;   
        }

        #tblusers .uname {
            max-width: 270px;
            text-overflow: ellipsis;
            overflow: hidden;
            word-break: break-all;
        }
        #tblteams .teamtypes {
            max-width: 1000px;
            text-overflow: ellipsis;
            overflow: hidden;
            word-break: break-all;
            
        }
        #agentholder tbody tr.selected {
            background-color: #DDEEFF !important;
        }
        .standardTable tr:nth-child(even) {
            background: none repeat scroll 0 0 #F6F6F6;
        }
    </style>
    <script type="text/javascript">
        var userpage = 0;
        var usersort = 0;
        var userorder = "asc";
        var importFile;
        var ready = false;

        $(document).ready(function () {
            
            $("#navigationLeft a#hdusers").addClass("active");
            
            if ($('#tblusers tbody').children().length > 1)
                $('.agentsshown').html('1-' + ($('#tblusers tbody').children().length - 1) + ' of ' + $('#countagents').html() + ' shown');
            else $('.agentsshown').html();
            if (parseInt($('#countagents').html()) > parseInt($('#tblusers tbody').children().length - 1)) $('.nextagentpage').removeClass('notshown');
            $('#licenseinfo').html('Agent licenses used: ' + $('#activeagents').html() + ( $('#agentlicenses').html() != 'inf' ? (' of ' + $('#agentlicenses').html()) : ''));
                
            UserConfigTables();
                
            $('.changeteams').each(function () {
                var element = $(this);
                var ulwidth = 0;
                element.find('ul li').each(function () {
                    ulwidth += $(this).width();
                });
                element.find('ul').css('width', ulwidth + 15 + 'px');
            });

            if ($.trim($('#awaitingapprovalhidden').html()) != '') {
                $('#waitingforapproval').html('<img width="16" height="16" align="absbottom" src="/images/evinformation.png">&nbsp;The following users are awaiting E-mail approval:' + $('#awaitingapprovalhidden').html() + '<br/><br class="clear"/>');
            }

            $(document).on('click', '.colorSelect', function () {
                addColorpicker($(this));
                $(this).click();
            });

            $('.colorSelect').each(function () {
                addColorpicker($(this));
            });

            $(document).off('click', '.addusers');
            $(document).on('click', '.addusers', function (event) {
                event.preventDefault();
                $("#userscsv iframe").attr("src", $(".addusers").attr("href"));
                $('#userscsv iframe').contents().find('#btnOK').css("display", "none");
                $('#userscsv iframe').contents().find('#type').val($(this).data('type'));
                $("#userscsv").dialog('open');
            });

            $('#selectalltickets').prop('ckecked', false);

            $(document).on('click', '.defaultpermission', function () {
                $(".defaultpermission").each(function () {
                        this.checked = false;
                });
                this.checked = true;
                $.post("<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=defaultpermission&id=" + $(this).closest('tr').find('.permissionid').html(), function (data) {});
            });
        });
        // END DOC READY
        
        function addColorpicker(element) {
            initiateColorpicker(element, function (colpkr) {
                $.post("<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=" + element.data('type') + "&id=" + element.data('id'), { "color": rgb2hex(element.css('backgroundColor')) }, function (data) {
                    if (element.data('type') == 'teamcolor') {
                        data = JSON.parse(data);
                        if (!data.Error) {
                            $('#tblusers tbody tr .changeteams span').each(function () {
                                var rr = $(this).clone();
                                rr.find('img').remove();
                                if (rr.html() == data.AddedRows[0][0] || rr.html() == '&nbsp;' + data.AddedRows[0][0]) { $(this).css('color', data.AddedRows[0][1]); }
                            });
                        }
                    }
                    $(colpkr).fadeOut(500);
                    return false;
                });
            });
        }

        $(document).on('click', '.agentactivity', function (e) {
            var element = $(this);
            $.post("<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=agentactivity&id=" + element.data('id') + "&active=" + (element.prop('checked') ? "1" : "0"), function (data) {
                var json = JSON.parse(data);
                if (json.Emsg != '') {
                    if (element.prop('checked')) element.prop('checked', false);
                    else element.prop('checked', true);
                    CustomAlert(json.Emsg, 'Error', 'error');
                }
                else if (element.prop('checked')) $('#activeagents').html(parseInt($('#activeagents').html()) + 1);
                else $('#activeagents').html(parseInt($('#activeagents').html()) - 1);
                if(json.Emsg == '') RefreshUsers();
                $('#licenseinfo').html('Agent licenses used: '  + $('#activeagents').html() + ($('#agentlicenses').html() != 'inf' ? (' of ' + $('#agentlicenses').html()) : ''));
            });
        });

        $(document).on('click', '.promote', function (e) {
            e.preventDefault();
            var row = $(this).parent().parent();
            var active = row.find().is(":checked");
            var isAgent = $(this).attr('data-agent') == 1;
            if (isAgent) {
                CustomConfirmdialog('Are you sure?', function(data) {
                    if (data) {
                        continuePromotion(row, isAgent, active, '', '');
                    }
                    else return false;
                });
            } else {
                StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=selectteams&type=promote&uid=' + row.find("td[axis='userid']").html(), 'Make agent', function(ret) {
                    ret = JSON.parse(ret);
                    if (ret.Error) {
                        var width = Math.round($("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").width() - 155);
                        $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane .verror").remove();
                        $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").prepend("<div style='float: left;width: " + width + "px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> " + ret.Emsg + "</span><br/></div>");
                        return false;
                    } else continuePromotion(row, isAgent, active, ret.AddedRows[0][0], ret.AddedRows[0][1]);
                });
            }
        });

        function continuePromotion(row, agent, active, teams, leaders) {
            $.post("<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changeuserrole&id=" + row.find("td[axis='userid']").html() + "&toagent=" + (agent ? "0" : "1"), { teams: teams, leaders: leaders },
                    function (response) {
                        var data = JSON.parse(response);
                        if (!data.Error) {
                            if (agent) {
                                if (active) {
                                    $('#activeagents').html(parseInt($('#activeagents').html()) - 1);
                                    $('#licenseinfo').html('Agent Licenses used: '  + $('#activeagents').html() + ($('#agentlicenses').html() != 'inf' ? (' of ' + $('#agentlicenses').html()) : ''));
                                }
                            }
                            else if(data.Emsg != 'True'){
                                CustomAlert('Agent set to inactive due to insufficient agent licenses.', 'Set to inactive', 'error');
                            }
                            RefreshUsers();
                        } else {
                            CustomAlert(data.Emsg, 'Error', 'error');
                        }
                    }
                );
        }
        
        function UserConfigTables() {
            window.tables = MakeConfigtablesArray(".configtable", "HelpdeskusersActions.aspx", '{"bDestroy": true}', '', function (data) {
                var items = '';
                try { items = data.split('||'); } catch (ex) { }
                if (data === 'tblusers' || data === 'tblpermissions' || items[0] === 'tblpermissions') {
                    RefreshUsers();
                    $('#permissionfilter option').filter(function () { return $(this).html() === items[1]; }).html(items[2]);
                }
                else if (data.action === 'delpermission') {
                    $('#tblusers tbody tr').each(function () {
                        $(this).find('.permissionselect option[value="' + data.permissionid + '"]').remove();
                    });
                    $(this).find('#permissionfilter option[value="' + data.permissionid + '"]').remove();
                }   

                items = '';
                try { items = data.split('||'); } catch (ex) { }
                if (items[0] == 'tblteams') {
                    $('#tblusers tbody tr .changeteams span').each(function () {
                        var rr = $(this).clone();
                        rr.find('img').remove();
                        if (rr.html() == items[1] || rr.html() == '&nbsp;' + items[1]) { $(this).html(items[2]); }
                    });
                }

                if (data.action == 'deluser') setTimeout(function () { $('#tblusers').show(); }, 1);
            });
        }

        $(document).on('click', '.prevagentpage', function(e) {
            e.preventDefault();
            userpage--;
            RefreshUsers();
        });
        $(document).on('click', '.nextagentpage', function(e) {
            e.preventDefault();
            userpage++;
            RefreshUsers();
        });

        $(document).on('click', '.agentsort', function() {
            if ($(this).hasClass('sorting_desc')) {
                $(this).removeClass('sorting_desc');
                userorder = 'asc';
            }
            else if ($(this).hasClass('sorting_asc')) {
                $(this).removeClass('sorting_asc');
                userorder = 'desc';
            }
            $(this).addClass('sorting_' + userorder);
            usersort = $(this).index();
            RefreshUsers();
        });

        $(document).on('keyup', '#tblusers .filtercol', function() {
            clearTimeout(window.timeout);
            userpage = 0;
            window.timeout = setTimeout(function () { RefreshUsers(); }, 1000);
        });

        $(document).on('change', '#tblusers .selectfilter, checkfilter', function () {
            clearTimeout(window.timeout);
            userpage = 0;
            window.timeout = setTimeout(function () { RefreshUsers(); }, 1000);
        });
       

        function RefreshUsers() {
            ShowLoading();
            var activefilter = $(document.activeElement);
            var filter = '&name=' + encodeURI($('#namefilter').val()) + '&email=' + encodeURI($('#emailfilter').val()) + "&username=" + encodeURI($('#usernamefilter').val()) + "&role=" + encodeURI($('#permissionfilter').val()) + "&team=" + encodeURI($('#teamfilter').val()) + "&active=" + encodeURI($('#activefilter').val()) + "&function=" + encodeURI($('#functionfilter').val());
            $('#agentholder').load('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/CurrentUsers.aspx?page=' + userpage + '&sort=' + usersort + '&order=' + userorder + filter, function () {

                $('.agentsshown').html(1 + userpage * 100 + '-' + (userpage * 100 + ($('#tblusers tbody').children().length - 1)) + ' of ' + $('#countagents').html() + ' shown');
                if (parseInt($('#countagents').html()) > (userpage * 100 + ($('#tblusers tbody').children().length - 1))) $('.nextagentpage').removeClass('notshown');
                else $('.nextagentpage').addClass('notshown');
                if (userpage == 0) $('.prevagentpage').addClass('notshown');
                else $('.prevagentpage').removeClass('notshown');
                UserConfigTables();
                $('#tblusers').show();

                $('#licenseinfo').html('Agent licenses used: '  + $('#activeagents').html() + ($('#agentlicenses').html() != 'inf' ? (' of ' + $('#agentlicenses').html()) : ''));
                
                $('#' + activefilter.attr('id')).focus();
                if ($('#' + activefilter.attr('id')).get(0) != undefined) {
                    try{
                        if ($('#' + activefilter.attr('id')).get(0).setSelectionRange) {
                            var len = $('#' + activefilter.attr('id')).val().length * 2;
                            $('#' + activefilter.attr('id')).get(0).setSelectionRange(len, len);
                        } else {
                            $('#' + activefilter.attr('id')).val($('#' + activefilter.attr('id')).val());
                        }
                    } catch (eee) { }
                }
                
                HideLoading();
                
                $('.changeteams').each(function () {
                    var element = $(this);
                    var ulwidth = 0;
                    element.find('ul li').each(function () {
                        ulwidth += $(this).width();
                    });
                    element.find('ul').css('width', ulwidth + 15 + 'px');
                });
                if ($.trim($('#awaitingapprovalhidden').html()) != '') {
                    $('#waitingforapproval').html('<img width="16" height="16" align="absbottom" src="/images/evinformation.png">&nbsp;The following users are awaiting E-mail approval:' + $('#awaitingapprovalhidden').html() + '<br/><br class="clear"/>');
                } else {
                    $('#waitingforapproval').html('');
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

    $(document).on('click', '.changeteams', function (e) {
        e.preventDefault();
        var element = $(this).parent();
        var row = element.parent();
        StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changeteams&id=' + row.find("td[axis='userid']").html(), 'Change Teams', function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                var width = Math.round($("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").width() - 155);
                $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane .verror").remove();
                $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").prepend("<div style='float: left;width: " + width + "px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> " + data.Emsg + "</span><br/></div>");
                return false;
            }
            else {
                element.find('a').html(data.AddedRows[0][0]);
                element.effect("highlight", 1500);
                var ulwidth = 0;
                element.find('a ul li').each(function () {
                    ulwidth += $(this).width();
                });
                element.find('a ul').css('width', ulwidth + 15 + 'px');
            }
        });
    });

    $(document).on('click', '.changepermission', function (e) {
        e.preventDefault();
        var element = $(this).parent();

        StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changepermission&id=' + element.parent().find("td[axis='permissionid']").html(), 'Change Role', function (data) {
            data = JSON.parse(data);
            if (!data.Error) {
                var perid = element.parent().find('td:nth-child(3)').html();
                element.parent().find('td:nth-child(2)').html(data.AddedRows[0][0]);
                element.parent().effect("highlight", 2000);
                $('.permissionselect').each(function () {
                    $(this).find('option[value="' + perid + '"]').html(data.AddedRows[0][0]);
                });
                $('#permissionfilter option[value="' + perid + '"]').html(data.AddedRows[0][0]);
            }
        });
    });
    
    
    $(document).on('change', '#functionfilter', function(e) {
        userpage = 0;
        RefreshUsers();
    });

    $(document).on('click', '.copyfromagent', function (e) {
        e.preventDefault();
        var element = $(this).parent().parent();
        StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=copyfromagent&id=' + element.find('td:nth-child(2)').html(), 'Copy agent configuration', function (data) {
            data = JSON.parse(data);
            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
            else RefreshUsers();
        });
    });

    $(document).on('click', '.transferfromagent', function (e) {
        e.preventDefault();
        var element = $(this).parent().parent();
        StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=transferfromagent&id=' + element.find('td:nth-child(2)').html(), 'Transfer agent\'s data', function (data) {
            data = JSON.parse(data);
            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
        });
    });
    
    $(document).on('click', '.transferfromuser', function (e) {
        e.preventDefault();
        var element = $(this).parent().parent();
        StandardDialog('<%= LS.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=transferfromuser&single=1&id=' + element.find('td:nth-child(2)').html(), 'Transfer user\'s data', function (data) {
            data = JSON.parse(data);
            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
        });
    });

    $(document).on('click', '.validateemailrequest', function () {
        var email = $(this).attr('data-email');
        var uid = $(this).attr('data-uid');
        CustomConfirmdialog('This AD user requested an email-address (' + ($(this).attr('title')) + '), which is already in use by a non-AD user.</br>Do you want to merge the non-AD user with the AD user?', function (data) {
            if(data == '3') {}
            else if (data) {
                $.post('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=validateemailrequest', { userid: uid, email: email }, function () {
                    RefreshUsers();
                });
            }
            else {
                $.post('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=deleteemailrequest', { userid: uid }, function () {
                    RefreshUsers();
                });  
            };
        }, '1', 'Verify later');
    });

    $(document).on('click', '.editclientdata', function (e) {
        e.preventDefault();
        var element = $(this);
        StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=editclientdata&id=' + element.attr('rel'), 'Edit user', function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                var width = Math.round($("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").width() - 155);
                $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane .verror").remove();
                $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").prepend("<div style='float: left;width: " + width + "px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> " + data.Emsg + "</span><br/></div>");
                return false;
            }
            else {
                if (element.parent().parent().find('td:nth-child(3) a').length == 0) element.parent().parent().find('td:nth-child(3)').html('<a  href="<%= LS.General.PathPrefix() %>hduser.aspx?uid=' + element.attr('rel') + '" class="popup clientname" rel="hdu||' + element.attr('rel') + '">' + data.AddedRows[0][0] + '</a>');
                else element.parent().parent().find('td:nth-child(3) a').html(data.AddedRows[0][0]);
                element.parent().parent().find('td:nth-child(4)').html(data.AddedRows[0][1]);
                element.parent().parent().effect('highlight', 700);
            }
        });
    });

    $(document).on('click', '.editagentdata', function (e) {
        e.preventDefault();
        var element = $(this);
        StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=editclientdata&id=' + element.attr('rel'), 'Edit user', function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                var width = Math.round($("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").width() - 155);
                $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane .verror").remove();
                $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").prepend("<div style='float: left;width: " + width + "px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> " + data.Emsg + "</span><br/></div>");
                return false;
            }
            else {
                if(element.parent().parent().find('td:nth-child(3) a').length > 0){
                    element.parent().parent().find('td:nth-child(3) a').html(data.AddedRows[0][0]);
                }else{
                    element.parent().parent().find('td:nth-child(3) span').html(data.AddedRows[0][0]);
                }
                element.parent().parent().find('td:nth-child(4)').html(data.AddedRows[0][1]);
                element.parent().parent().effect('highlight', 700);
                
                if(data.AddedRows.length > 1) {
                    element.parent().parent().find('.changeteams').html(data.AddedRows[1][0]);
                    var ulwidth = 0;
                    element.parent().parent().find('.changeteams').find('a ul li').each(function() {
                        ulwidth += $(this).width();
                    });
                    element.parent().parent().find('.changeteams').find('a ul').css('width', ulwidth + 15 + 'px');
                    element.parent().parent().find('.changeteams').effect('highlight', 700);
                }
            }
        });
    });
    var timeOut;
    $(document).on('keyup', "#websiteAccess", function () {
        window.clearTimeout(timeOut);
        timeOut = window.setTimeout(function() {
            var value = $("#websiteAccess").val();
            $.post("<%= LS.General.PathPrefix() %>configuration/helpdeskusers/HelpdeskUsersActions.aspx?action=editWebsiteAccess", { value: value });
        }, 500); 
    });

    $(document).on('change', "#websiteAccess", function () {
        var value = $(this).val();
        if(value == "") {
            $(this).val("Access to everyone");
        }
    });

        $(document).on('click', '.mergewithaduser', function(e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('<%= LS.General.PathPrefix() %>helpdesk/HelpdeskActions.aspx?action=mergewithaduser&single=1&id=' + element.attr('rel'), 'Merge with Active Directory user', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    var width = Math.round($("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").width() - 155);
                    $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane .verror").remove();
                    $("div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane").prepend("<div style='float: left;width: " + width + "px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> " + data.Emsg + "</span><br/></div>");
                    return false;
                }
                else {
                    RefreshUsers();
                }
            });
        });

        $(document).on('click', '#agentholder tbody tr td:first-child', function () {
            if($(this).parent().hasClass('selected')) $(this).parent().removeClass('selected');
            else {
                $('#agentholder tbody tr').removeClass('selected');
                $(this).parent().addClass('selected'); 
            }
        });

        $(document).on('click', '#showoldwebroles', function(e) {
            e.preventDefault();
            StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=oldwebroles', 'Old webroles (5.x)', 3);
        });

        $(document).on('click', '.changemembers', function (e) {
            e.preventDefault();
            var element = $(this).parent();

            StandardDialog('<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changemembers&id=' + element.parent().find("td[axis='permissionid']").html(), 'Change Windows Groups for ' + element.prev().prev().prev().text(), function (dat) {
                dat = JSON.parse(dat);
                if (!dat.Error) {
                    element.prev().html(dat.AddedRows[0][0]);
                    element.parent().effect("highlight", 2000);
                    if(dat.Emsg === "1") $('.groupsoverride').show();
                    else $('.groupsoverride').hide();
                }
                else {
                    $('.verror').html('');
                    if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class="rred">' + dat.Emsg + '</span>');
                    else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class="verror" style="float: left;" data-cy="errormessage"><span class="rred">' + dat.Emsg + '</span><br></div>');
                    return false;
                }
            });
        });

        /* user import */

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
                    url: '<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addcsvusers',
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
                            $("#messageIcon").attr("src", "<%= LS.General.PathPrefix() %>images/evinformation.png");
                            $("#messageblock").append($("<span/>", { id: "errormessage", text: "The user import was successful." }));
                            $("#importInfo").show("slide", { direction: 'up' }, 1000);
                            $("#successCount").html(data.success).parent().parent().show();
                            $("#failCount").html(data.failure).parent().parent().hide();
                            $('#rowErrors').hide();
                            setTimeout(RefreshUsers, 1500);
                        } else {
                            $("#messageIcon").attr("src", "<%= LS.General.PathPrefix() %>images/everror.png");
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
                                    $("#importInfo").show("slide", { direction: 'up' }, 600, function () {
                                        ready = true;
                                    });
                                });
                            }, 700);
                        }
                        setTimeout(function () { if ($("#loading").css('display') != 'none') $("#loading").hide(); resetForm(); }, 1000);
                    },
                    error: function (data, error) {
                        $("#loading").hide();
                        CustomAlert(error, 'Error', 'error');
                        setTimeout(function () { if ($("#loading").css('display') != 'none') $("#loading").hide(); resetForm(); }, 1000);
                    }
                });
            }
        });

        function resetForm() {
            resetFormElement($('#importFileInput'));
        }

        $(document).on('click', '.delteam', function (e) {
            e.preventDefault();
            var element = $(this);
            StandardDialog('<%= LS.General.PathPrefix() %>configuration/TicketContent/TicketContentActions.aspx?action=delteam&id=' + element.parent().parent().find('[axis="teamid"]').html(), 'Delete team', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    $(".ui-dialog-buttonpane .verror").remove();
                    $(".ui-dialog-buttonpane").prepend("<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'><br /> " + data.Emsg + "</span><br></div>");
                    return false;
                }
                else {
                    $('#tblteams').dataTable().fnDeleteRow(element.parent().parent().get(0));
                }
            });
        });
    </script>
</asp:Content>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001; display: none;'></div>
    <div id='loadingDialog2' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009; display: none;'><img style='float:left;margin-right:5px;' src='<%= LS.General.PathPrefix() %>images/loading.gif' width="24" height="24"/><div style='float:left;'>Processing ...</div></div>
    <div class="configblock" style="margin-top: 0px;">
        <div class="configbartop">Helpdesk teams</div> 
        <div class="content" style="margin-bottom: 10px;">
            <% Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=0&static=" + LS.Models.InfoBlocks.StaticInfoBlock.TeamleaderPermissions.InfoBlockId); %>
            <a href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addteam" rel="tblteams" class="btn AddForm" title="Add Team"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Team</a>
            <img align="absmiddle" class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1Agent teams can encompass different ticket types and are used to divide agents into well defined groups. This allows for only displaying the appropriate tickets to the appropriate agents."/>
            <br /><br/>
            <table class="configtable" id="tblteams">
                <thead>
                    <tr>
                        <th width="16">&nbsp;</th>
                        <th>Teamname</th>
                        <th class="dummy">&nbsp;</th>
                        <th>Color</th>
                        <th>Ticket types</th>
                        <th width="16">&nbsp;</th>
                        <th width="16">&nbsp;</th>
                    </tr>
                </thead>
                <tbody>
                    <%
                        string typeNames = "";
                        for (int i = 0; i < DsTeams.Rows.Count; i++)
                        {
                            typeNames += (typeNames == "" ? "" : ", ") + DsTeams.Rows[i]["typename"];
                            if (i == DsTeams.Rows.Count - 1 || DsTeams.Rows[i + 1]["teamid"].ToString() != DsTeams.Rows[i]["teamid"].ToString())
                            { %>
                            <tr>
                                <td><img src="<%= LS.General.PathPrefix() %>images/group.png" width="16" height="16" /></td>
                                <td axis="teamname"><%: DsTeams.Rows[i]["teamname"] %></td>
                                <td class="lock dummy" axis="teamid"><%: DsTeams.Rows[i]["teamid"] %></td>
                                <td class="lock"><input type="text" data-type="teamcolor" data-id="<%: DsTeams.Rows[i]["teamid"] %>" class="colorSelect stylish" style="background-color: <%: DsTeams.Rows[i]["color"] %>; color: <%: DsTeams.Rows[i]["color"] %>;"/></td>
                                <td class="lock teamtypes" title="<%: typeNames %>"><%: typeNames %></td>
                                <td class="lock"><a href="#" class="alteritemlanguages" data-type="agentteam" data-id="<%: DsTeams.Rows[i]["teamid"] %>"><img alt="lang" src="<%= LS.General.PathPrefix() %>images/translate.png" width="16" height="16"/></a></td>
                                <td style="text-align: center;" class="lock"><a href="#" class="delteam"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                            </tr>
                        <%
                                typeNames = "";
                            }
                        } %>
                        <tr class="dummy">
                            <td><img src="<%= LS.General.PathPrefix() %>images/group.png" width="16" height="16" /></td>
                            <td axis="teamname"></td>
                            <td class="lock dummy" axis="teamid"></td>
                            <td class="lock"></td>
                            <td class="lock teamtypes"></td>
                            <td class="lock"></td>
                            <td style="text-align: center;" class="lock"><a href="#" class="delteam"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                        </tr>
                </tbody>
            </table>
        </div>
    </div>

    <div class="configblock" style="margin-top: 0px;"> 
        <div class="configbar">User Roles</div> 
        <div class="content" style="margin-bottom: 10px;">
            <a href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addpermission" rel="tblpermissions" class="btn AddForm" title="Add Role"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Role</a>
            <% if (OldWebroles.Rows.Count > 0) { %>
                &nbsp;<a href="#" id="showoldwebroles" class="btn"><img src="<%= LS.General.PathPrefix() %>images/page_white_world.png" width="14" height="14"/>&nbsp;Show version 5.x configuration</a>   
            <% } %>
            &nbsp;<img align="absmiddle" class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1Agent permissions can be used to restrict certain actions from certain agents. When an agent gets a permission where everything is selected he'll be able to do everything an agent can do. If an agent does not have a permission assigned or has a permission assigned with some boxes unchecked he won't be able to perform all actions."/>
            <br/><br/>
            <div class="groupsoverride" style="color: #ff0000; <% if (!LS.Controllers.WebroleController.GetCachedWebRoles().Any(x => x.Value.Members.Count > 0)) { %>display: none;<% } %>"><img src="<%= LS.General.PathPrefix() %>images/warning.gif" width="16" height="16" align="absbottom"/>&nbsp;<b>Windows groups & users on role level override roles set for individual users.</b><br /><br /></div>
            <table class="configtable" id="tblpermissions">
                <thead>
                    <tr>
                        <th width="16"></th>
                        <th>Name</th>
                        <th class="dummy">&nbsp;</th>
                        <th>Windows Groups</th>
                        
                        <th width="16"></th>
                        <th width="16"></th>
                        <th width="16">&nbsp;</th>
                    </tr>
                </thead>
                <tbody>
                    <% foreach (var role in DsRoles) { %>
                        <tr>
                            <td><img alt="" src="<%= LS.General.PathPrefix() %>images/traffic-light.png" width="16" height="16"/></td>
                            <td axis="name"><%: role.Value.Name %></td>
                            <td class="lock dummy permissionid" axis="permissionid"><%: role.Value.RoleID %></td>
                            
                            <td class="lock" title="<%: string.Join(", ", role.Value.Members) %>">
                                <% for (int j = 0; j < role.Value.Members.Count; j++)
                                   {
                                       if (j > 0) { %>, <% }
                                       if (j > 2)
                                       { %>
                                        ...<%
                                           break;
                                       } %><%: role.Value.Members[j] %>   
                                <% } %>
                            </td>
                            <td><a title="Change groups" href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changemembers" class="changemembers"><img src="<%= LS.General.PathPrefix() %>images/page_white_world.png" width="16" height="16"/></a></td>
                            <td><a title="Edit permissions" href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changepermission" class="changepermission"><img src="<%= LS.General.PathPrefix() %>images/edit.png" width="16" height="16"/></a></td>
                            <td style="text-align: center;" class="lock"><a href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx" rel="delpermission" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                        </tr>
                    <% } %>
                        <tr class="dummy">
                            <td><img alt="" src="<%= LS.General.PathPrefix() %>images/traffic-light.png" width="16" height="16"/></td>
                            <td axis="name"></td>
                            <td class="lock dummy permissionid" axis="permissionid"></td>
                            
                            <td class="lock"></td>
                            <td><a title="Change members" href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changemembers" class="changemembers"><img src="<%= LS.General.PathPrefix() %>images/page_white_world.png" width="16" height="16"/></a></td>
                            <td><a title="Edit permissions" href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changepermission" class="changepermission"><img src="<%= LS.General.PathPrefix() %>images/edit.png" width="16" height="16"/></a></td>
                            <td style="text-align: center;" class="lock"><a href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx" rel="delpermission" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" width="16" height="16"/></a></td>
                        </tr>
                </tbody>
            </table>
        </div>
    </div>

    <div class="config">    
        <div id="ScanServerBlock">
            <div class="configblock"> 
               <div class="configbar"><div style="float: left; width: 100px;">Users</div></div>
               <% if (hasdemotickets) Server.Execute(LS.General.PathPrefix() + "configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=deletedemodatadisplay&config=1"); %>
                <span style="color: #3300FF; margin: 10px 0px 0px 7px;">
                    <img width="16" height="16" align="absbottom" src="<%= LS.General.PathPrefix() %>images/warning.gif">
                    Users will have to login again for their changed roles or team memberships to take effect.
                </span>
                <br />
                <br class="clear"/>
                <% if (!HasCloudConfiguration) Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=0&static=" + LS.Models.InfoBlocks.StaticInfoBlock.SingleSignOn.InfoBlockId); %>
                <div class="scanblockcontent">   
                    <div id="waitingforapproval"></div>
                    <a href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient" rel="tblusers" class="btn AddForm" title="Add user"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add User</a> &nbsp;
                        <% if (LS.NetUtil.IsInDomain()) { %><a href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addadclients" rel="tblusers" class="btn AddForm" title="Add users"><img alt="" src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add AD User</a>&nbsp;<% } %>
                        <a href="<%= LS.General.PathPrefix() %>configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addlocalclients" rel="tblusers" class="btn AddForm" title="Add user"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Local User</a>&nbsp;
                        <img alt="" align="absmiddle" class="infoImageBalloon" style="cursor: help;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1Other than agents, normal users don't have to be users from Active Directory. They can be people who only E-mail to the helpdesk and don't use the web console. They will however need an Active Directory entry if they want to use the web console.<br/>Users are automatically added to the database (given that option is enabled in the helpdesk setup) when they send their first E-mail to create a ticket or when they are mentioned as a carbon copy (CC) in in an incoming mail.<br/>In case a user doesn't have an Active Directory account some extra data can be added, similar to what an Active Directory user has, for example a user image.<br/>Normal users can be promoted to agents at any time."/>
                    <br/>
                    <br/>
                    <div style="float: left; width: 1267px">
                        <a class="prevagentpage notshown prevbtn" href="#" style="float: left; font-weight: bold; margin-right: 7px; margin-top: 7px;">
                            <img width="12" height="12" align="middle" src="<%= LS.General.PathPrefix() %>css/images/back_enabled.png" style="margin-left: -1px; margin-right: 5px;"/>
                                Previous
                        </a>
                        <p class="agentsshown" style="font-weight: bold; float: left;"></p>
                        <a class="nextagentpage nextbtn notshown" style="float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;" href="#">
                            Next
                            <img width="12" height="12" align="middle" src="<%= LS.General.PathPrefix() %>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
                        </a>
                        <label for="functionfilter" style="margin-left: 30px; margin-right: 10px; margin-top: 7px;"><strong>Show</strong></label>
                        <select class="selectfilter" id="functionfilter" style="margin-right: 7px; margin-top: 7px;">
                            <option <% if (Request["function"] == "1") { %>selected<% } %> value="1">All</option>
                            <option <% if (Request["function"] == "2") { %>selected<% } %> value="2">Agents</option>
                            <option <% if (Request["function"] == "3") { %>selected<% } %> value="3">Users With Permissions</option>
                            <option <% if (Request["function"] == "4") { %>selected<% } %> value="4">Normal Users</option>
                        </select>
                        <div id="licenseinfo" style="font-weight: bold; float: right;margin-top: 12px;"></div>
                    </div>
                    <br class="clear"/>
                    <br/>
                    
                    <div id="agentholder">
                        <% Server.Execute(LS.General.PathPrefix() + "configuration/HelpdeskUsers/CurrentUsers.aspx?page=0&sort=0&order=asc"); %>
                    </div>
                    <br class="clear"/>
                    <br/>
                    <div style="float: left; margin-top: 5px;">
                        <a class="prevagentpage notshown prevbtn" href="#" style="float: left; font-weight: bold; margin-right: 7px; margin-top: 7px;">
                            <img width="12" height="12" align="middle" src="<%= LS.General.PathPrefix() %>css/images/back_enabled.png" style="margin-left: -1px; margin-right: 5px;"/>
                                Previous
                        </a>
                        <p class="agentsshown" style="font-weight: bold; float: left;"></p>
                        <a class="nextagentpage nextbtn notshown" style="float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;" href="#">
                            Next
                            <img width="12" height="12" align="middle" src="<%= LS.General.PathPrefix() %>css/images/forward_enabled.png" style="margin-right: -1px; margin-left: 5px;"/>
                        </a>
                    </div>
                </div>
            </div>
        </div>
    </div>
    
    <div class="config">    
        <div id="ScanServerBlock">
            <div class="configblock"> 
                <div class="configbar"><div style="float: left; width: 100px;">Import Users</div></div>
                <div>
                    <a href="<%= LS.General.PathPrefix() %>templates/clients.xlsx"><img width="16" height="16" align="absbottom" src="<%= LS.General.PathPrefix() %>images/page_excel.png"/> Download Import Template</a>
                </div>
                <div class="lijntje" style="margin: 15px 0; width: 615px"></div>
                <% Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=0&static=" + LS.Models.InfoBlocks.StaticInfoBlock.UserImport.InfoBlockId); %>
            <div class="lijntje" style="margin: 5px 0px 15px 0px; width: 615px"></div>
                <div style="padding:6px; background: rgb(248, 248, 248); border: 1px solid rgb(189, 189, 189); border-radius: 3px;width: 600px; margin-bottom: 15px">
                    <table style="width: 100%">
                         <tr>
                             <td style="vertical-align: top"><div style="width:96px;background: white;height: 21px;padding: 5px;border: 1px solid rgb(189, 189, 189);border-radius: 3px;"><span style="position: relative; top: 3px;"><%= LS.Tr.Do("File location", LS.Tr.TranslationEncoding.Html) %>:</span></div></td>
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
                    <img src="<%= LS.General.PathPrefix() %>images/loading.gif" width="24" height="24"/>
                    <br class="clear"/>
                    <span><%= LS.Tr.Do("Treating File", LS.Tr.TranslationEncoding.Html) %> ...</span>
                </div>
                <div style="display: none" id="importInfo">
                        <div id="messageblock" style="border: 1px solid rgb(189, 189, 189); border-radius: 4px; background: rgb(248, 248, 248); margin-bottom: 5px; padding:10px;width: 592px;">
                            <img src="<%= LS.General.PathPrefix() %>images/evinformation.png" style="vertical-align: middle" id="messageIcon" width="16" height="16"/>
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
            </div>
        <div/>
    <div/>
</asp:Content>

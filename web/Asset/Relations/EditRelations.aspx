<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Asset_Relations_EditRelations" CodeBehind="EditRelations.aspx.cs" %>
<%@ Import Namespace="LS.Models.Assets" %>

    <style type="text/css">
        .startdateinput, .enddateinput {
            width: 92px;
            display: none;
        }

        .relationDataDiv {
            top: 21px;
        }

        <% if (LS.General.GetIEBrowserMode().Contains("Chrome")) { %>
            .relationDataDiv {
                top: 18px;
            }
        <% } %>
    </style>
    <script type="text/javascript">
        var newRelationCounter = 0;

        $(document).ready(function () {
            $('#addAssetRelationStartDate').bind("paste", function (e) {
                e.preventDefault();
            });
            $('#addUserRelationStartDate').bind("paste", function (e) {
                e.preventDefault();
            });
            $(".startdateinput").bind("paste", function (e) {
                e.preventDefault();
            });
            $(".enddateinput").bind("paste", function (e) {
                e.preventDefault();
            });

            $("#assetRelations").css("margin-top", (($("#customfieldstable1").height() - 480) < 30 ? 30 : ($("#customfieldstable1").height() - 480)) + "px");
            $("#relationspacer").css("margin-top", (($("#customfieldstable1").height() - 530) < -20 ? -20 : ($("#customfieldstable1").height() - 530)) + "px");

            $(".startdateinput").hide();
            $(document).on('click', '.startdate', function() {
                $(this).contents().filter(function(){
                    return (this.nodeType === 3);
                }).remove();
                $(this).find(".startdateinput").show();
                $(this).find(".startdateinput").datepicker({
                    dateFormat: '<%= LS.User.Current().JDateFormat %>',
                    firstDay: '<%= LS.User.Current().Firstdayofweek %>',
                    onSelect: function (dateText, inst) {
                        $(this).parent().contents().filter(function(){
                            return (this.nodeType === 3);
                        }).remove();
                        $(this).parent().append($(this).val());
                        $(this).attr('data-lastval', $(this).val());
                        $(this).attr('value', $(this).val());
                        $(this).hide();
                    }
                });
                $(this).find(".startdateinput").datepicker('show');
            });

            $(".enddateinput").hide();
            $(document).on('click', '.enddate', function () {
                $(this).contents().filter(function(){
                    return (this.nodeType === 3);
                }).remove();
                $(this).find(".enddateinput").show();
                $(this).find(".enddateinput").datepicker({
                    dateFormat: '<%= LS.User.Current().JDateFormat %>',
                    firstDay: '<%= LS.User.Current().Firstdayofweek %>',
                    onSelect: function (dateText, inst) {
                        $(this).parent().contents().filter(function(){
                            return (this.nodeType === 3);
                        }).remove();
                        $(this).parent().append($(this).val());
                        $(this).attr('data-lastval', $(this).val());
                        $(this).attr('value', $(this).val());
                        $(this).hide();
                    }
                });
                $(this).find(".enddateinput").datepicker('show');
            });

                $(document).on('focusout', '.startdateinput', function() {
                var focusoutel = $(this);
                setTimeout(function() {
                    if(focusoutel.css('display') != 'none') {
                        focusoutel.val(focusoutel.attr('data-lastval'));
                        focusoutel.parent().append(focusoutel.attr('data-lastval'));
                        focusoutel.hide();
                    }
                }, 100);
            });

            $(document).on('focusout', '.enddateinput', function() {
                var focusoutel = $(this);
                setTimeout(function() {
                    if (focusoutel.css('display') != 'none') {
                        if (focusoutel.val() === '') {
                            focusoutel.attr('data-lastval', '');
                        }
                        focusoutel.val(focusoutel.attr('data-lastval'));
                        focusoutel.parent().append(focusoutel.attr('data-lastval'));
                        focusoutel.attr('value', focusoutel.val());
                        focusoutel.hide();
                    }
                }, 100);
            });
        });
            
        $(document).on('click', '.deleteAssetRelation', function(ee) {
            ee.preventDefault();
            var addID  = ($(this).attr('href') != '#') ? $(this).attr('href') : $(this).attr('rel');
            $('#removeAssetRelations').val($('#removeAssetRelations').val() + ',' + addID);
            $(this).parent().parent().nextAll().each(function() {
                if ($(this).hasClass('ne')) $(this).removeClass('ne');
                else $(this).addClass('ne');
            });
            $(this).parent().parent().remove();
        });
            
        $(document).on('click', '.deleteUserRelation', function(ee) {
            ee.preventDefault();
            var addID = ($(this).attr('href') != '#') ? $(this).attr('href') : $(this).attr('rel');
            $('#removeUserRelations').val($('#removeUserRelations').val() + ',' + addID);
            $(this).parent().parent().nextAll().each(function() {
                if ($(this).hasClass('even')) $(this).removeClass('even');
                else $(this).addClass('even');
            });
            $(this).parent().parent().remove();
        });

        $(document).on('click', '#addAssetRelationButton', function(ee) {
            ee.preventDefault();

            var startDate = $('#addAssetRelationStartDate').datepicker("getDate");
            var endDate = $('#addAssetRelationEndDate').datepicker("getDate");

            if ($('#addAssetRelationEndDate').val() !== '' && startDate > endDate) CustomAlert('Please select an end date that is later than the start date.');
            else if ($('#addAssetRelationChildSelect').val() === '-1' && $('#addAssetRelationParentSelect').val() === '-1') CustomAlert('Please select a related asset.');
            else {
                var teller;
                if ($('#assetRelationsTable tbody tr:last-child').hasClass('ne')) teller = 1;
                else teller = 0;
                var child = $('#addAssetRelationChildSelect').val() === '-1';

                var parentAsset = child ? $('#addAssetRelationParentSelect').val() : '0';
                var childAsset = child ? '0' : $('#addAssetRelationChildSelect').val();
                var relationType = $('#addAssetRelationTypeSelect').val();
                var date = $.datepicker.formatDate('<%= LS.User.Current().JDateFormat %>', startDate);
                if ($('#addAssetRelationStartDate').val() === '') date = $.datepicker.formatDate('<%= LS.User.Current().JDateFormat %>', new Date());
                var date2 = $.datepicker.formatDate('<%= LS.User.Current().JDateFormat %>', endDate);
                addAssetRelation(parentAsset, childAsset, relationType, teller, child, date, date2);
                   
            }
        });

        function newRelDatePicker() {
            $(".newstartdateasset").datepicker({ 
                dateFormat: '<%= LS.User.Current().JDateFormat %>',
                firstDay: '<%= LS.User.Current().Firstdayofweek %>',
                onSelect: function (dateText, inst) {
                    var dateel = $(this);
                    var newuserrels = $('#newAssetRelations').val().split(',');
                    var newval = '';
                    for(var i = 0; i < newuserrels.length; i++) {
                        var splitteduserrel = newuserrels[i].split(';');
                        if(dateel.attr('rel') === splitteduserrel[0].substring(1)) newval+= (newval === '' ? '' : ',') + splitteduserrel[0] + ';' + splitteduserrel[1] + ";" + splitteduserrel[2] + ";" + splitteduserrel[3] + ';' + dateel.val() + ';' + splitteduserrel[5];
                        else newval += (newval === '' ? '' : ',') + newuserrels[i];
                    }
                    $('#newAssetRelations').val(newval);
                    $(this).parent().contents().filter(function(){
                        return (this.nodeType === 3);
                    }).remove();
                    $(this).parent().append($(this).val());
                    $(this).attr('data-lastval', $(this).val());
                    $(this).hide();
                }
            });
            $(".newstartdateuser").datepicker({ 
                dateFormat: '<%= LS.User.Current().JDateFormat %>',
                firstDay: '<%= LS.User.Current().Firstdayofweek %>',
                onSelect: function (dateText, inst) {
                    var dateel = $(this);
                    var newuserrels = $('#newUserRelations').val().split('#');
                    var newval = '';
                    for(var i = 0; i < newuserrels.length; i++) {
                        var splitteduserrel = newuserrels[i].split(';');
                        if(dateel.attr('rel') === splitteduserrel[0].substring(1)) newval+= (newval === '' ? '' : '#') + splitteduserrel[0] + ';' + splitteduserrel[1] + ";" + splitteduserrel[2] + ";" + splitteduserrel[3] + ';' + dateel.val() + ';' + splitteduserrel[5] + ';' + splitteduserrel[6];
                        else newval += (newval === '' ? '' : '#') + newuserrels[i];
                    }
                    $('#newUserRelations').val(newval);
                    $(this).parent().contents().filter(function(){
                        return (this.nodeType === 3);
                    }).remove();
                    $(this).parent().append($(this).val());
                    $(this).attr('data-lastval', $(this).val());
                    $(this).hide();
                }
            });
            $(".newenddateasset").datepicker({ 
                dateFormat: '<%= LS.User.Current().JDateFormat %>',
                firstDay: '<%= LS.User.Current().Firstdayofweek %>',
                onSelect: function (dateText, inst) {
                    var dateel = $(this);
                    var newuserrels = $('#newAssetRelations').val().split(',');
                    var newval = '';
                    for(var i = 0; i < newuserrels.length; i++) {
                        var splitteduserrel = newuserrels[i].split(';');
                        if(dateel.attr('rel') === splitteduserrel[0].substring(1)) newval+= (newval === '' ? '' : ',') + splitteduserrel[0] + ';' + splitteduserrel[1] + ";" + splitteduserrel[2] + ";" + splitteduserrel[3] + ';' + splitteduserrel[4] + ";" + dateel.val();
                        else newval += (newval === '' ? '' : ',') + newuserrels[i];
                    }
                    $('#newAssetRelations').val(newval);
                    $(this).parent().contents().filter(function(){
                        return (this.nodeType === 3);
                    }).remove();
                    $(this).parent().append($(this).val());
                    $(this).attr('data-lastval', $(this).val());
                    $(this).hide();
                }
            });
            $(".newenddateuser").datepicker({ 
                dateFormat: '<%= LS.User.Current().JDateFormat %>',
                firstDay: '<%= LS.User.Current().Firstdayofweek %>',
                onSelect: function (dateText, inst) {
                    var dateel = $(this);
                    var newuserrels = $('#newUserRelations').val().split('#');
                    var newval = '';
                    for(var i = 0; i < newuserrels.length; i++) {
                        var splitteduserrel = newuserrels[i].split(';');
                        if(dateel.attr('rel') === splitteduserrel[0].substring(1)) newval+= (newval === '' ? '' : '#') + splitteduserrel[0] + ';' + splitteduserrel[1] + ";" + splitteduserrel[2] + ";" + splitteduserrel[3] + ';' + splitteduserrel[4] + ';' + dateel.val() + ';' + splitteduserrel[6];
                        else newval += (newval === '' ? '' : '#') + newuserrels[i];
                    }
                    $('#newUserRelations').val(newval);
                    $(this).parent().contents().filter(function(){
                        return (this.nodeType === 3);
                    }).remove();
                    $(this).parent().append($(this).val());
                    $(this).attr('data-lastval', $(this).val());
                    $(this).hide();
                }
            });
            $(".newstartdateasset, .newstartdateuser, .newenddateasset, .newenddateuser").hide();
        }

        function addAssetRelation(parentAsset, childAsset, relationType, teller, child, date, date2) {
            $('#newAssetRelations').val($('#newAssetRelations').val() + ($('#newAssetRelations').val() == '' ? '' : ',' ) + 'n' + newRelationCounter + ';' + parentAsset + ';' + childAsset + ';' + relationType + ';' + date + ';' + date2);

            var tr = '<tr ' + (((teller++ % 2) == 0) ? 'class="ne"' : '') + '>';
            tr += '<td width="20" align="center" class="stippel">' + (child ? '<img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/hand-point.png"/>' : ('<img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/' + $('#addAssetRelationHiddenIcon').val() + '"\/>')) + '<\/td>';

            tr += '<td class="lef editablefield startdate" align="left" style="white-space: nowrap;">';
            tr += '<input rel="' + newRelationCounter + '" class="startdateinput stylish newstartdateasset" type="text" value="' + date + '" data-lastval="' + date + '">' + date + '</td>';

            tr += '<td class="lef editablefield enddate" align="left" style="white-space: nowrap;">';
            tr += '<input rel="' + newRelationCounter + '" class="enddateinput stylish newenddateasset" type="text" value="' + date2 + '" data-lastval="' + date2 + '">' + date2 + '</td>';

            tr += '<td class="lef">' + (child ? 'This asset' : ('<a style="white-space: normal;" class="popup" rel="' + $('#addAssetRelationChildSelect').val() + '" href="<%= LS.General.PathPrefix() %>asset.aspx?assetid=' + $('#addAssetRelationChildSelect').val() + '">' + ($("#addAssetRelationChildSelect option:selected").html().length > 22 ? $("#addAssetRelationChildSelect option:selected").html().substr(0, 20) + "..." : $("#addAssetRelationChildSelect option:selected").html()) + '<\/a>')) + '<\/td>';
            tr += '<td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;"><img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/' + $('#addAssetRelationTypeSelect option:selected').data('icon') + '"/></td>';
            tr += '<td class="lef">' + $('<div/>').text($('#addAssetRelationTypeSelect option:selected').text()).html() + '<input name="commentsn' + newRelationCounter + '" id="commentsn' + newRelationCounter + '" type="hidden" value="' + $('<div/>').text($('#addAssetRelationComment').val()).html().replace(/"/g, '&quot;') + '"/></td>';
            tr += '<td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">' + (child ? ('<img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/' + $('#addAssetRelationHiddenIcon').val() + '"/>') : '<img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/hand-point.png"/>') + '<\/td>';
            tr += '<td class="lef">' + (child ? ('<a style="white-space: normal;" class="popup" rel="' + $('#addAssetRelationParentSelect').val() + '" href="<%= LS.General.PathPrefix() %>asset.aspx?assetid=' + $('#addAssetRelationParentSelect').val() + '">' + ($("#addAssetRelationParentSelect option:selected").html().length > 22 ? $("#addAssetRelationParentSelect option:selected").html().substr(0, 20) + "..." : $("#addAssetRelationParentSelect option:selected").html()) + '<\/a>') : 'This asset') + '<\/td>';
            tr += '<td class="lef changeComment editablefield" title="click to alter">' + $('<div/>').text($('#addAssetRelationComment').val()).html() + '</td>';
            tr += '<td class="lef" style="white-space: normal;"><a class="deleteAssetRelation" href="#" rel="n' + (newRelationCounter++) + '"><img width="16" height="16" alt="" src="<%= LS.General.PathPrefix() %>images/delete16.png"><\/a><\/td>';
            tr += '<\/tr>';

            $('#assetRelationsTable tbody').append(tr);

            $('#addAssetRelationChildSelect').val('-1');
            $('#addAssetRelationChildSelect option').each(function() {
                if ($(this).val() != '-1' && $(this).val() != '0') $(this).remove();
            });
            $('#addAssetRelationParentSelect').val('-1');
            $('#addAssetRelationParentSelect option').each(function() {
                if ($(this).val() != '-1' && $(this).val() != '0') $(this).remove();
            });

            $('#addAssetRelationComment').val('');

            $('#noAssetRelations').css('display', 'none');
            newRelDatePicker();
        }
            
        $(document).on('click', '#addUserRelationButton', function(ee) {
            ee.preventDefault();

            var startDate = $('#addUserRelationdate').datepicker("getDate");
            var endDate = $('#addUserRelationdate2').datepicker("getDate");

            if ($('#addUserRelationdate2').val() !== '' && startDate > endDate) CustomAlert('Please select an end date that is later than the start date.');
            else if ($('#addUserRelationParentSelect').val() === '-1') CustomAlert('Please select a user.');
            else {
                var teller;
                if ($('#userRelationsTable tbody tr:last-child').hasClass('ne')) teller = 1;
                else teller = 0;

                var date = $.datepicker.formatDate('<%= LS.User.Current().JDateFormat %>', startDate);
                if ($('#addUserRelationdate').val() === '') date = $.datepicker.formatDate('<%= LS.User.Current().JDateFormat %>', new Date());
                var date2 = $.datepicker.formatDate('<%= LS.User.Current().JDateFormat %>', endDate);

                $('#newUserRelations').val($('#newUserRelations').val() + ($('#newUserRelations').val() === '' ? '' : '#' ) + 'n' + newRelationCounter + ';' + $('#addUserRelationParentSelect').val() + ';' + $('#addUserRelationHiddenDomain').val() + ';' + $('#addUserRelationTypeSelect').val() + ';' + date + ';' + date2 + ';' + $('#addUserRelationHiddenType').val());

                var tr = '<tr ' + (((teller++ % 2) === 0) ? 'class="ne"' : '') + '>';

                tr += '<td class="lef editablefield startdate" align="left" style="white-space: nowrap; ">';
                tr += '<input rel="' + newRelationCounter + '" class="startdateinput stylish newstartdateuser" type="text" value="' + date + '" data-lastval="' + date + '">' + date + '</td>';

                tr += '<td class="lef editablefield enddate" align="left" style="white-space: nowrap; ">';
                tr += '<input rel="' + newRelationCounter + '" class="enddateinput stylish newenddateuser" type="text" value="' + date2 + '" data-lastval="' + date2 + '">' + date2 + '</td>';

                tr += '<td width="20" align="center" class="stippel"><img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/' + $('#addUserRelationTypeSelect option:selected').data('icon') + '"/><\/td>';
                tr += '<td class="lef">' + $('<div/>').text($('#addUserRelationTypeSelect option:selected').text()).html() + '<input name="usercommentsn' + newRelationCounter + '" id="usercommentsn' + newRelationCounter + '" type="hidden" value="' + $('<div/>').text($('#addUserRelationComment').val()).html().replace(/"/g, '&quot;') + '"/><\/td>';

                tr += '<td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;"><img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/';
                switch ($('#addUserRelationHiddenType').val()) {
                    case '<%: (int)AssetUserRelation.UserType.User %>':
                        tr += 'users.png';
                        break;
                    case '<%: (int)AssetUserRelation.UserType.Ou %>':
                        tr += 'ou.gif';
                        break;
                    case '<%: (int)AssetUserRelation.UserType.AdGroup %>':
                        tr += 'user2.png';
                        break;
                    case '<%: (int)AssetUserRelation.UserType.LocalUser %>':
                        tr += 'user.png';
                        break;
                    case '<%: (int)AssetUserRelation.UserType.AzureAdUser %>':
                        tr += 'azureAd16.png';
                        break;
                }
                tr += '"/><\/td>';

                tr += '<td class="lef"><div class="relationSelectionLink">';
                switch ($('#addUserRelationHiddenType').val()) {
                    case '<%: (int)AssetUserRelation.UserType.User %>':
                        if (!($('#addUserRelationHiddenDomain').val() === ".." && $('#addUserRelationParentSelect').val() == "Unauthenticated")) {
                            tr += '<a class="popup" rel="u||' + encodeURIComponent($('#addUserRelationHiddenDomain').val()) + '||' + encodeURIComponent($('#addUserRelationParentSelect').val()) + '" style="white-space: normal; color: #0084B4;" href="<%= LS.General.PathPrefix() %>user.aspx?username=' + $('#addUserRelationParentSelect').val() + '&amp;userdomain=' + $('#addUserRelationHiddenDomain').val() + '">' + ($('#addUserRelationParentSelect option:selected').text().length > 22 ? $('#addUserRelationParentSelect option:selected').text().substr(0, 20) + '...' : $('#addUserRelationParentSelect option:selected').text()) + '<\/a>';
                        } else {
                            tr += '<span>Built-in Admin</span>';
                        }
                        break;
                    case '<%: (int)AssetUserRelation.UserType.Ou %>':
                        tr += '<a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50findusersbyOU&title=' + encodeURIComponent($('#addUserRelationParentSelect').val()) + '&@OU=' + encodeURIComponent($('#addUserRelationParentSelect').val()) + '" title="' + $('#addUserRelationParentSelect').val() + '">' + $('#addUserRelationParentSelect').val() + '<\/a>';
                        break;
                    case '<%: (int)AssetUserRelation.UserType.AdGroup %>':
                        tr += '<a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50usersbyadgroup&title=' + encodeURIComponent($('#addUserRelationParentSelect option:selected').text()) + '&@id=' + encodeURIComponent($('#addUserRelationParentSelect').val()) + '" title="' + $('#addUserRelationParentSelect option:selected').text() + '">' + $('#addUserRelationParentSelect option:selected').text() + '<\/a>';
                        break;
                    case '<%: (int)AssetUserRelation.UserType.LocalUser %>':
                        var fullName = $('#addUserRelationHiddenDomain').val() + '\\' + $('#addUserRelationParentSelect').val()
                        tr += '<a class="popup" rel="u||' + encodeURIComponent($('#addUserRelationHiddenDomain').val()) + '||' + encodeURIComponent($('#addUserRelationParentSelect').val()) + '" style="white-space: normal; color: #0084B4;" href="<%= LS.General.PathPrefix() %>user.aspx?username=' + $('#addUserRelationParentSelect').val() + '&amp;userdomain=' + $('#addUserRelationHiddenDomain').val() + '">' + (fullName.length > 22 ? fullName.substr(0, 20) + '...' : fullName) + '<\/a>';
                        break;
                    case '<%: (int)AssetUserRelation.UserType.AzureAdUser %>':
                        var displayName = $('#addUserRelationParentSelect option:selected').text();
                        tr += '<a class="popup" rel="upn||' + $('#addUserRelationParentSelect').val() + '" style="white-space: normal; color: #0084B4;" href="<%= LS.General.PathPrefix() %>user.aspx?upn=' + $('#addUserRelationParentSelect').val() + '">' + displayName + '<\/a>';
                        break;
                }
                
                tr += '<\/div><\/td>';
                tr += '<td class="lef changeComment editablefield" title="click to alter">' + $('<div/>').text($('#addUserRelationComment').val()).html() + '</td>';
                tr += '<td class="lef" style="white-space: nowrap"><a style="white-space: normal;" class="deleteUserRelation" href="#" rel="n' + (newRelationCounter++) + '"><img width="16" height="16" alt="" src="<%= LS.General.PathPrefix() %>images/delete16.png"><\/a><\/td>';
                tr += '<\/tr>';
                    
                $('#userRelationsTable tbody').append(tr);

                $('#addUserRelationParentSelect').val('-1');
                $('#addUserRelationParentSelect option').each(function() {
                    if ($(this).val() != '-1' && $(this).val() != '0') $(this).remove();
                });

                $('#addUserRelationComment').val('');
                    
                $('#noUserRelations').css('display', 'none');
                newRelDatePicker();
            }
        });

        $(document).on('change', '#addAssetRelationChildSelect', function(ee) {
            if ($('#addAssetRelationChildSelect').val() === '0') {
                $('#addAssetRelationChildSelect').val('-1');
                if ($('#addAssetRelationParentSelect').val() != '-1') {
                    alert('There is already a parent asset selected!');
                } else {
                    StandardAppendDialog('<%= LS.General.PathPrefix() %>AssetActions.aspx?action=selectasset&type=relation', 'Select asset', function(data) {
                        var dat = JSON.parse(data);
                        if(dat[0] === '<%: Request["AssetID"] %>') {
                            CustomAlert('An asset can\'t be in a relation with itself', 'Error', 'error');
                        }
                        else {
                            $('#addAssetRelationHiddenIcon').val(dat[2]);
                            $('#addAssetRelationChildSelect').prepend('<option value="' + dat[0] + '">' + dat[1] + '<\/option>');
                            $('#addAssetRelationChildSelect').val(dat[0]);
                        }
                    }, '900px');
                }
            }
        });

        $(document).on('change', '#addAssetRelationParentSelect', function(ee) {
            if ($('#addAssetRelationParentSelect').val() === '0') {
                $('#addAssetRelationParentSelect').val('-1');
                if ($('#addAssetRelationChildSelect').val() != '-1') {
                    alert('There is already a related asset selected!');
                } else {
                    StandardAppendDialog('<%= LS.General.PathPrefix() %>AssetActions.aspx?action=selectasset&type=relation', 'Select asset', function(data) {
                        var dat = JSON.parse(data);
                        if(dat[0] === '<%: Request["AssetID"] %>') {
                            CustomAlert('An asset can\'t be in a relation with itself', 'Error', 'error');
                        }
                        else {
                            $('#addAssetRelationHiddenIcon').val(dat[2]);
                            $('#addAssetRelationParentSelect').prepend('<option value="' + dat[0] + '">' + dat[1] + '<\/option>');
                            $('#addAssetRelationParentSelect').val(dat[0]);
                        }
                    },'900px');
                }
            }
        });

        $(document).on('change', '#addUserRelationParentSelect', function(ee) {
            if ($('#addUserRelationParentSelect').val() === '0') {
                $('#addUserRelationParentSelect').val('-1');
                StandardAppendDialog('<%= LS.General.PathPrefix() %>AssetActions.aspx?action=selectuser&relations=1', 'Select user, OU or AD group', function (data) {
                    var dat = JSON.parse(data);
                    $('#addUserRelationHiddenType').val(dat[0]);
                    var selectedOptionValue;
                    switch (dat[0]) {
                        case '<%: (int)AssetUserRelation.UserType.User %>':
                            $('#addUserRelationHiddenDomain').val(dat[3]);
                            selectedOptionValue = escapeHtml(dat[1]);
                            $('#addUserRelationParentSelect').prepend('<option value="' + selectedOptionValue + '">' + escapeHtml(dat[2]) + '<\/option>');
                            break;
                        case '<%: (int)AssetUserRelation.UserType.Ou %>':
                            selectedOptionValue = escapeHtml(dat[1]);
                            $('#addUserRelationParentSelect').prepend('<option value="' + selectedOptionValue + '">' + escapeHtml(dat[1]) + '<\/option>');
                            break;
                        case '<%: (int)AssetUserRelation.UserType.AdGroup %>':
                            selectedOptionValue = escapeHtml(dat[1]);
                            $('#addUserRelationParentSelect').prepend('<option value="' + selectedOptionValue + '">' + escapeHtml(dat[2]) + '<\/option>');
                            break;
                        case '<%: (int)AssetUserRelation.UserType.LocalUser %>':
                            $('#addUserRelationHiddenDomain').val(dat[1]);
                            selectedOptionValue = escapeHtml(dat[2]);
                            $('#addUserRelationParentSelect').prepend('<option value="' + selectedOptionValue + '">' + escapeHtml(dat[1] + '\\' + dat[2]) + '<\/option>');
                            break;
                        case '<%: (int)AssetUserRelation.UserType.AzureAdUser %>':
                            selectedOptionValue = escapeHtml(dat[1]);
                            $('#addUserRelationParentSelect').prepend('<option value="' + selectedOptionValue + '">' + escapeHtml(dat[2]) + '<\/option>');
                            break;
                    }
                    $('#addUserRelationParentSelect').val(selectedOptionValue);
                });
            }
        });

        var commentsID = 0;
        $(".changeComment").prop("title", "click to edit");
   
        $(document).on('click', '.changeComment', function(e) {
            if(commentsID != $(this).next().children('a').attr('rel')) {
                commentsID = $(this).next().children('a').attr('rel');
                $('#tempInput').remove();
                $('#yellowlabel').remove();
                var commentWidth = parseInt($(this).width()) + 2;
                $(this).append('<textarea type="text" id="tempInput" data-relid="' + commentsID + '" style="" rows="5" cols="20">' + $.trim($(this).html()) + '</textarea>');
                $('#tempInput').focus();
                var tmpStr = $('#tempInput').val();
                $('#tempInput').val('');
                $('#tempInput').val(tmpStr);
                $(this).append('<label id="yellowlabel" class="tooltip" style="position: fixed; top: ' + ($(this).offset().top - parseInt($(window).scrollTop()) + 100) + 'px; left: ' + ($(this).offset().left - parseInt($('html').scrollLeft())) + 'px;">Press \'Enter\' to insert</label>');

                $('#tempInput').css('width', commentWidth + 'px');
                $('#tempInput').css("position", "fixed");
                $('#tempInput').css("top", ($(this).offset().top - parseInt($(window).scrollTop())) + 'px');
                $('#tempInput').css("left", ($(this).offset().left- parseInt($('html').scrollLeft())) + 'px');     
            }  
        });

        $(window).scroll(function() {

            try {
                $('#tempInput').remove();
                $('#yellowlabel').remove();
            } catch(e) {

            } 
               
            commentsID = 0;
        });

        $(document).on('focusout', '#tempInput', function() {
            try {
                $('#tempInput').remove();
                $('#yellowlabel').remove();
            } catch(e) {

            } 
            commentsID = 0;
        });
            
        $(document).on('keyup', '#tempInput', function(e) {
            if (e.keyCode == 13) {
                e.preventDefault();
                if($(this).parent().parent().parent().parent().attr('id') === 'assetRelationsTable') {
                    $('#comments' + $(this).data('relid')).val($('<div/>').text($('#tempInput').val()).html());
                }
                else $('#usercomments' + $(this).data('relid')).val($('<div/>').text($('#tempInput').val()).html());
                $(this).parent().html($('<div/>').text($('#tempInput').val()).html());
            }
            commentsID = 0;
        });

        $(document).on('click', '#tempInput', function (e) {
            e.stopPropagation();
        });
    </script>

    <%  int teller = 0; %>

    <div id="relationspacer"style="float:left;">
        <strong id="assetRelationstitle" style="margin-left: 10px;">
            <img src="<%= LS.General.PathPrefix() %>images/assetrelation.png" alt="" width="16" height="16" hspace="1" align="absbottom" /> Asset Relations
        </strong>
    </div>
    <div id="assetRelations" style="margin-left: 10px; margin-bottom: 15px; margin-top: -15px; position: relative; height: 205px; margin-top: 5px;">
        <br class="clearfix"/>
        <table style="border-top: 1px solid grey; border-left: 1px solid grey; border-right: 1px solid grey; background-color: white; position: absolute; width: 911px; top: 0px; border-collapse:collapse;">
            <thead>
                <tr class="sml">
                    <td valign="middle" class="tblcell"><div style="width: 14px;">&nbsp;</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"> <div style="width: 70px; padding-left: 22px;">Start Date</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"> <div style="width: 70px; padding-left: 22px;">End Date</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"> <div style="width: 128px; padding-left: 22px;">Asset</div></td>
                    <td valign="middle" class="tblcell"><div style="width: 14px;">&nbsp;</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 128px; padding-left: 21px;">Type</div></td>
                    <td valign="middle" class="tblcell"><div style="width: 14px;">&nbsp;</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 129px; padding-left: 19px;">Asset</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 161px;">Comments</div></td>
                    <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                </tr>
            </thead>    
        </table>
                    
        <div class="relationDataDiv" style="position: absolute; width: 909px; height: 115px; overflow-y: scroll; border-bottom: 1px solid grey; border-right: 1px solid grey; border-left: 1px solid grey; background-color: white;">
                        
            <table id="assetRelationsTable" border="0" cellpadding="2" cellspacing="0" style="width: 693px; margin-top: -20px;">
                    <thead>
                        <tr class="sml">
                            <td width="16" valign="middle" class="tblcellleft">&nbsp;</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"> <div style="width: 70px; padding-left: 22px;">Start Date</div></td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"> <div style="width: 70px; padding-left: 22px;">End Date</div></td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"> <div style="width: 125px; padding-left: 25px;">Asset</div></td>
                            <td width="16" valign="middle" class="tblcellleft">&nbsp;</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 125px; padding-left: 24px;">Type</div></td>
                            <td width="16" valign="middle" class="tblcellleft">&nbsp;</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 125px; padding-left: 23px;">Asset</div></td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 134px;">Comments</div></td>
                            <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                        </tr>
                    </thead>
                    <tbody>
                        <% if (AssetRelationsChildren.Count == 0 && AssetRelationsParents.Count == 0) { %>
                            <tr id="noAssetRelations" style="margin-left:20px"><td></td><td>No asset relations yet.</td></tr>
                        <% } else { %>
                                <% foreach (AssetRelation ar in AssetRelationsChildren) { %>
                                <tr <% if (teller % 2 == 0) { %>class="ne" <% } %>>
                                    <td><img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/hand-point.png"/></td>
                                    <td class="editablefield startdate">
                                        <input class="startdateinput stylish" type="text" id="startdateasset<%: ar.RelationId %>" name="startdateasset<%: ar.RelationId %>" value="<%: ar.StartDate != null ? ar.StartDate.Value.ToString(LS.User.Current().DateFormat) : "" %>" />
                                        <%: ar.StartDate != null ? ar.StartDate.Value.ToString(LS.User.Current().DateFormat) : "" %>
                                    </td>
                                    <td class="editablefield enddate">
                                        <input class="enddateinput stylish" type="text" id="enddateasset<%: ar.RelationId %>" name="enddateasset<%: ar.RelationId %>" value="<%: ar.EndDate != null ? ar.EndDate.Value.ToString(LS.User.Current().DateFormat) : "" %>" />
                                        <%: ar.EndDate != null ? ar.EndDate.Value.ToString(LS.User.Current().DateFormat) : "" %>
                                    </td>
                                    <td>
                                        This asset
                                        <input id="comments<%: ar.RelationId %>" name="comments<%: ar.RelationId %>" value="<%: ar.Comments %>" type="hidden"/>
                                    </td>
                                    <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">
                                        <img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/<%= String.IsNullOrWhiteSpace(ar.Type.RelationTypeIcon16) ? "link.png" : ar.Type.RelationTypeIcon16 %>"/>
                                    </td>
                                    <td class="lef"><%: ar.Type.Name %></td>
                                    <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">
                                        <img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/<%= ar.IconChild %>"/>
                                    </td>
                                    <td class="lef">
                                        <a style="white-space: normal;" class="popup" rel="<%: ar.ChildAssetId %>" href="<%= LS.General.PathPrefix() %>asset.aspx?assetid=<%: ar.ChildAssetId %>"><%: ar.ChildAssetName.Length > 22 ? ar.ChildAssetName.Substring(0, 20) + "..." : ar.ChildAssetName %></a>
                                    </td>
                                    <td class="lef changeComment editablefield" title="click to alter"><%: ar.Comments %></td>
                                    <td class="lef" style="white-space: nowrap">
                                        <a style="white-space: normal;" class="deleteAssetRelation" href="<%: ar.RelationId %>" rel="<%: ar.RelationId %>">
                                            <img width="16" height="16" alt="" src="<%= LS.General.PathPrefix() %>images/delete16.png">
                                        </a>
                                    </td>
                                </tr>
     
                                <% teller++; %>
                            <% } %>
                            <% foreach (AssetRelation ar in AssetRelationsParents) { %>
                                <tr <% if (teller % 2 == 0) { %>class="ne" <% } %>>
                                    <td width="20" align="center" class="stippel">
                                        <img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/hand-point.png"/>
                                    </td>
                                    <td class="editablefield startdate">
                                        <input class="startdateinput stylish" type="text" id="startdateasset<%: ar.RelationId %>" name="startdateasset<%: ar.RelationId %>" value="<%: ar.StartDate != null ? ar.StartDate.Value.ToString(LS.User.Current().DateFormat) : "" %>" />
                                        <%: ar.StartDate != null ? ar.StartDate.Value.ToString(LS.User.Current().DateFormat) : "" %>
                                    </td>
                                    <td class="editablefield enddate">
                                        <input class="enddateinput stylish" type="text" id="enddateasset<%: ar.RelationId %>" name="enddateasset<%: ar.RelationId %>" value="<%: ar.EndDate != null ? ar.EndDate.Value.ToString(LS.User.Current().DateFormat) : "" %>" />
                                        <%: ar.EndDate != null ? ar.EndDate.Value.ToString(LS.User.Current().DateFormat) : "" %>
                                    </td>      
                                    <td class="lef">
                                        This asset
                                        <input id="comments<%: ar.RelationId %>" name="comments<%: ar.RelationId %>" value="<%: ar.Comments %>" type="hidden"/>
                                    </td>
                                    <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">
                                        <img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/<%= ar.Type.RelationTypeIcon16 %>"/>
                                    </td>
                                    <td class="lef"><%: ar.Type.Name %></td>
                                    <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">
                                        <img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/<%= ar.IconParent %>"/>
                                    </td>
                                    <td class="lef">
                                        <a style="white-space: normal;" class="popup" rel="<%: ar.ParentAssetId %>" href="<%= LS.General.PathPrefix() %>asset.aspx?assetid=<%: ar.ParentAssetId %>"><%: ar.ParentAssetName.Length > 22 ? ar.ParentAssetName.Substring(0, 20) + "..." : ar.ParentAssetName %></a>
                                    </td>
                                    <td class="lef changeComment editablefield" title="click to alter"><%: ar.Comments %></td>
                                    <td class="lef" style="white-space: nowrap">
                                        <a class="deleteAssetRelation" href="<%: ar.RelationId %>" rel="<%: ar.RelationId %>">
                                            <img width="16" height="16" alt="" src="<%= LS.General.PathPrefix() %>images/delete16.png">
                                        </a>
                                    </td>
                                </tr>
                                <% teller++; %>
                            <% } %>
                        <% } %>
                </tbody>
            </table> 
        </div>

        <div style="position: absolute; top: 140px; width: 912px;">
            <div id="addAssetRelation" style="margin-top: 5px;">
                           
                <input id="addAssetRelationStartDate" class="datepicker stylish" type="text" style=" font-size: 12px; width: 92px; margin-left: 16px; vertical-align: top;"/>
                <input id="addAssetRelationEndDate" class="datepicker stylish" type="text" style=" font-size: 12px; width: 92px; margin-left: 7px; vertical-align: top;"/>
                <select id="addAssetRelationChildSelect" style="font-size: 12px; width: 156px; margin-left: 5px; vertical-align: top;" class="stylish">
                    <option value="-1">This asset</option>
                    <option value="0">Select asset...</option>
                </select>
                <select id="addAssetRelationTypeSelect" style="font-size: 12px; width: 156px; margin-left: 16px; vertical-align: top;" class="stylish">
                    <% foreach (AssetRelationType art in AssetRelationTypes) { %>
                        <option value="<%: art.RelationTypeId %>" data-icon="<%: art.RelationTypeIcon16 %>"><%: art.Name %></option>
                    <% } %> 
                </select>
                <select id="addAssetRelationParentSelect" style="margin-left: 18px; font-size: 12px; width: 150px; vertical-align: top;" class="stylish">
                    <option value="-1">This asset</option>
                    <option value="0">Select asset...</option>
                </select>
                <textarea rows="4" cols="13" id="addAssetRelationComment" class="stylish" style="margin-left: 10px; width: 110px;"></textarea>
                <input id="addAssetRelationHiddenIcon" type="hidden" />
                <a id="addAssetRelationButton" class="btn" href="#" style="float: right;">Add</a>
            </div>
                   
            <input id="newAssetRelations" name="newAssetRelations" type="hidden"/>
            <input id="removeAssetRelations" name="removeAssetRelations" type="hidden"/>
        </div>
    </div>
                
    <strong style="margin-left: 10px;">
        <img src="<%= LS.General.PathPrefix() %>images/assetuserrelation.png" alt="" width="16" height="16" hspace="1" align="absbottom" /> User / OU / AD group Relations
    </strong>

    <div id="userRelations" style="margin-left: 10px; margin-bottom: 15px; position: relative; height: 215px; margin-top: 5px;">
                
        <table style="border-top: 1px solid grey; border-left: 1px solid grey; border-right: 1px solid grey; background-color: white; position: absolute; width: 911px; top: 0px; border-collapse:collapse;">
            <thead>
                <tr class="sml">
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 70px; padding-left: 25px;">Start Date</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 70px; padding-left: 25px;">End Date</div></td>
                    <td valign="middle" class="tblcell"><div style="width: 14px;">&nbsp;</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 128px; padding-left: 25px;">Type</div></td>
                    <td valign="middle" class="tblcell"><div style="width: 14px;">&nbsp;</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 129px; padding-left: 25px;">User / OU / AD group</div></td>
                    <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 295px;">Comments</div></td>
                    <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                </tr>
            </thead>    
        </table>

        <div class="relationDataDiv" style="position: absolute; width: 909px; height: 115px; overflow-y: scroll; border-bottom: 1px solid grey; border-right: 1px solid grey; border-left: 1px solid grey; background-color: white;">

            <table id="userRelationsTable" border="0" cellpadding="2" cellspacing="0" style="width: 892px; margin-top: -20px;">
                    <thead>
                        <tr class="sml">
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 70px; padding-left: 25px;">Start Date</div></td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 70px; padding-left: 25px;">End Date</div></td>
                            <td width="16" valign="middle" class="tblcellleft">&nbsp;</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 128px; padding-left: 25px;">Type</div></td>
                            <td width="16" valign="middle" class="tblcellleft">&nbsp;</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 129px; padding-left: 25px;">User / OU / AD group</div></td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap;"><div style="width: 271px; padding-left: 25px;">Comments</div></td>
                            <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                        </tr>
                    </thead>
                    <tbody>
                        <% if (UserRelations.Count == 0) { %>
                            <tr id="noUserRelations" style="margin-left:20px"><td></td><td></td><td></td><td>No user / OU relations yet.</td></tr>
                        <% } else { %>
                            <% foreach (AssetUserRelation ur in UserRelations) { %>
      
                                <tr <% if (teller % 2 == 0) { %>class="ne" <% } %>>    
                                    <td align="left" class="lef editablefield startdate" style="white-space: nowrap; ">
                                        <input class="startdateinput stylish" type="text" id="startdate<%: ur.RelationId %>" name="startdate<%: ur.RelationId %>" value="<%: ur.StartDate != null ? ur.StartDate.Value.ToString(LS.User.Current().DateFormat) : "" %>" />
                                        <%: ur.StartDate != null ? ur.StartDate.Value.ToString(LS.User.Current().DateFormat) : "" %>
                                    </td>
                                    <td align="left" class="lef editablefield enddate" style="white-space: nowrap; ">
                                        <input class="enddateinput stylish" type="text" id="enddate<%: ur.RelationId %>" name="enddate<%: ur.RelationId %>" value="<%: ur.EndDate != null ? ur.EndDate.Value.ToString(LS.User.Current().DateFormat) : "" %>" />
                                        <%: ur.EndDate != null ? ur.EndDate.Value.ToString(LS.User.Current().DateFormat) : "" %>
                                    </td>
                                    <td width="20" align="center" class="stippel"><img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/<%= ur.Type.RelationTypeIcon16 %>"/></td>   
                                    <td class="lef">
                                        <%: ur.Type.Name %>
                                        <input id="usercomments<%: ur.RelationId %>" name="usercomments<%: ur.RelationId %>" value="<%: ur.Comments %>" type="hidden"/>
                                    </td>
                                    <% if (!String.IsNullOrEmpty(ur.Ou)) { %>
                                        <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">
                                            <img width="16" height="16" valign="top" style="margin-top: 2px" src="<%= LS.General.PathPrefix() %>images/ou.gif" />
                                        </td>
                                        <td class="lef" style="white-space: nowrap;">
                                            <div class="relationSelectionLink">
                                                <a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50findusersbyOU&title=<%= HttpUtility.UrlEncode(ur.Ou) %>&@OU=<%= HttpUtility.UrlEncode(ur.Ou) %>" title="<%: ur.Ou %>"><%: ur.Ou %></a>
                                            </div>
                                        </td>
                                    <% } else if (ur.AdObjectId != null) { %>
                                        <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">
                                            <img width="16" height="16" valign="top" style="margin-top: 2px" src="<%= LS.General.PathPrefix() %>images/user2.png" />
                                        </td>
                                        <td class="lef" style="white-space: nowrap;">
                                            <div class="relationSelectionLink">
                                                <a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50usersbyadgroup&title=<%= HttpUtility.UrlEncode(ur.AdGroupName) %>&@id=<%: ur.AdObjectId %>" title="<%: ur.AdGroupName %>"><%: ur.AdGroupName %></a>
                                            </div>
                                        </td>
                                    <% } else if (ur.IsLocalUser) { %>
                                        <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">
                                            <img width="16" height="16" valign="top" style="margin-top: 2px" src="<%= LS.General.PathPrefix() %>images/user.png" />
                                        </td>
                                        <td class="lef" style="white-space: nowrap;">
                                            <div class="relationSelectionLink">
                                                <% string fullName = ur.Userdomain + "/" + ur.Username; %>
                                                <a style="color: #0084B4;" class="popup" rel="u||<%= HttpUtility.UrlEncode(ur.Userdomain) %>||<%= HttpUtility.UrlEncode(ur.Username) %>" href="<%= LS.General.PathPrefix() %>user.aspx?username=<%: ur.Username %>&amp;userdomain=<%: ur.Userdomain %>"><%: fullName.Length > 22 ? fullName.Substring(0, 20) + "..." : fullName %></a>
                                            </div>
                                        </td>
                                    <% } else if (!String.IsNullOrWhiteSpace(ur.Upn) && !String.IsNullOrWhiteSpace(ur.AzureAdDisplayName)) { %>
                                        <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;">
                                            <img width="16" height="16" valign="top" style="margin-top: 2px" src="<%= LS.General.PathPrefix() %>images/azureAd16.png" />
                                        </td>
                                        <td class="lef" style="white-space: nowrap;">
                                            <div class="relationSelectionLink">
                                                <a style="color: #0084B4;" class="popup" rel="upn||<%: ur.Upn %>" href="<%= LS.General.PathPrefix() %>user.aspx?upn=<%: ur.Upn %>"><%: ur.AzureAdDisplayName %></a>
                                            </div>
                                        </td>
                                    <% } else { %>
                                        <td width="20" align="center" class="stippel" style="border-left: 1px dotted #E1E1E1;"><img width="16" height="16" valign="top" style="margin-top:2px" src="<%= LS.General.PathPrefix() %>images/users.png"/></td>
                                        <td class="lef">
                                            <div class="relationSelectionLink">
                                            <% if (!(ur.Userdomain == ".." && ur.Username == "Unauthenticated")) { %>
                                                <a style="color: #0084B4;" class="popup" rel="u||<%= HttpUtility.UrlEncode(ur.Userdomain) %>||<%= HttpUtility.UrlEncode(ur.Username) %>" href="<%= LS.General.PathPrefix() %>user.aspx?username=<%: ur.Username %>&amp;userdomain=<%: ur.Userdomain %>"><%: ur.User != null ? ur.User.Length > 22 ? ur.User.Substring(0, 20) + "..." : ur.User : string.Empty %></a>
                                            <% } else { %>
                                                <span>Built-in Admin</span>
                                            <% } %>
                                            </div>
                                        </td>
                                    <% } %>
                                    <td class="lef changeComment editablefield" title="click to alter">
                                       <%: ur.Comments %>
                                    </td>
                                    <td class="lef" style="white-space: nowrap"><a class="deleteUserRelation" href="<%: ur.RelationId %>" rel="<%: ur.RelationId %>"><img width="16" height="16" alt="" src="<%= LS.General.PathPrefix() %>images/delete16.png"></a></td>
                                </tr>  
                                <% teller++; %>
                            <% } %>
                        <% } %>
                </tbody>
            </table>
        </div>
                   
        <div style="position: absolute; top: 140px; width: 912px;">
            <div id="addUserRelation" style="margin-top: 5px;">

                <input id="addUserRelationdate" class="datepicker stylish" type="text" value="" style=" font-size: 12px; width: 92px; margin-left: 2px; vertical-align: top;"/>
                <input id="addUserRelationdate2" class="datepicker stylish" type="text" value="" style=" font-size: 12px; width: 92px; margin-left: 7px; vertical-align: top;"/>
                <select id="addUserRelationTypeSelect" style="width: 156px; margin-left: 23px; font-size: 12px; vertical-align: top;" class="stylish">
                    <% foreach (AssetRelationType art in AssetRelationTypes) { %>
                        <option value="<%: art.RelationTypeId %>" data-icon="<%: art.RelationTypeIcon16 %>"><%: art.Name %></option>
                    <% } %> 
                </select>
                <select id="addUserRelationParentSelect" style="width: 150px; font-size: 12px; margin-left: 23px; vertical-align: top;" class="stylish">
                    <option value="-1">None selected</option>
                    <option value="0">Select user, OU or AD group...</option>
                </select>
                <textarea rows="4" cols="35" id="addUserRelationComment" class="stylish"style="margin-left: 10px; width: 276px;"></textarea>
                <input id="addUserRelationHiddenType" type="hidden" />
                <input id="addUserRelationHiddenDomain" type="hidden" />
                <a id="addUserRelationButton" class="btn" href="#" style="float: right;">Add</a>
            </div>
                   
            <input id="newUserRelations" name="newUserRelations" type="hidden"/>
            <input id="removeUserRelations" name="removeUserRelations" type="hidden"/>
        </div>
    </div>

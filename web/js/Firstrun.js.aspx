<%@ Page Language="C#" ContentType="text/javascript" EnableSessionState="false" %>
// The first-run wizard (Firstrun/Default.aspx): the management type chosen, then the steps of its path (FirstRunNavigation.aspx,
// each step a menu item of FirstRunPages: 0 management type, 1 welcome, 2 login, 3 scanning, 4 scan, 5 cloud prerequisites,
// 6 cloud login) shown one at a time with Previous and Next; the form, which holds every step, is posted back to
// Default.aspx when the last step before the scan is passed, and the scan step shows the first scans until the wizard closes.
var isFirstRun = true;
var firstrunPrefix = '<%= LS.General.PathPrefix() %>';
var firstrunTopics = { 1: '#firstrunWelcome', 2: '#builtInCredentialsOverlay', 3: '#firstrunInterfaces', 4: '#firstrunScan',
    5: '#firstrunCloudPrerequisites', 6: '#firstrunCloudLogin' };

function ShowLoading() {
    $('#loadingDialog, #loadingDialog2').show();
}

function HideLoading() {
    $('#loadingDialog, #loadingDialog2').hide();
}

$(document).ready(function () {
    if ($('#firstrunOverlay').is(':visible')) loadFirstrunNavigation();
});

$(document).on('click', '.managementTypeSelect', function (e) {
    e.preventDefault();
    window.classicOption = $(this).attr('data-classic');
    if (window.classicOption !== '1') window.classic = '0';
    $('#managementTypeOverlay').hide();
    $('#firstrunOverlay').show();
    loadFirstrunNavigation();
});

function loadFirstrunNavigation() {
    $('#firstrunNavigation').load(firstrunPrefix + 'Firstrun/FirstRunNavigation.aspx', {
        classic: window.classic, classicoption: window.classicOption, advancedscanning: window.advancedScanningConfig,
        admincredentials: window.adminCredentials, showcloudlogin: window.showCloudLogin, cloudtokenfilefound: window.showCloudLogin
    }, function () {
        $('#nextBtn').attr('data-servername', $('#serverName').val());
        // the management type, where it heads the path, is the step just taken
        showFirstrunStep($('#firstrunPages li').first().attr('data-menuItem') === '0' ? 2 : 1);
    });
}

function firstrunStep() {
    return parseInt($('#firstrunPages li.is-active').attr('data-step'));
}

function showFirstrunStep(step) {
    var item = $('#firstrunPages li[data-step="' + step + '"]');
    if (item.length === 0) return;
    if (item.attr('data-menuItem') === '0') {
        $('#firstrunOverlay').hide();
        $('#managementTypeOverlay').show();
        return;
    }
    $('#firstrunPages li').removeClass('is-active');
    item.addClass('is-active');
    $('.firstrunTopic, #builtInCredentialsOverlay').hide();
    var topic = $(firstrunTopics[item.attr('data-menuItem')]).show();
    $('#previousBtn').toggle(step > 1 && item.attr('data-menuItem') !== '4');
    $('#nextBtn').text(item.attr('data-menuItem') === '4' ? 'Finish' : 'Next').removeAttr('disabled').attr('isok', '');
    switch (item.attr('data-menuItem')) {
        case '3':
            if ($('#interfacesTiles').length === 0) $('#ipRangesDataContainer').load(firstrunPrefix + 'Firstrun/IpRangesData.aspx');
            break;
        case '5':
            $('#cloudPrerequisitesHolder').load(firstrunPrefix + 'configuration/LinkWithCloudSite/LinkWithCloudSiteActions.aspx?action=checkprerequisites&firstrun=1&servername='
                + encodeURIComponent($('#serverName').val()));
            break;
        case '6':
            $('#cloudLoginHolder').load(firstrunPrefix + 'configuration/LinkWithCloudSite/LinkWithCloudSiteActions.aspx?action=linkwithcode&firstrun=1');
            break;
    }
    return topic;
}

// the next step, or, where the scan comes next or no step is left, the form saved
function firstRunNextContinue() {
    var next = $('#firstrunPages li[data-step="' + (firstrunStep() + 1) + '"]');
    if (next.length === 0 || next.attr('data-menuItem') === '4') saveFirstrun();
    else showFirstrunStep(firstrunStep() + 1);
}

$(document).on('click', '#nextBtn', function (e) {
    e.preventDefault();
    if ($(this).attr('disabled')) return;
    switch ($('#firstrunPages li.is-active').attr('data-menuItem')) {
        case '2':
            if (adminCredentialsFilledIn) firstRunNextContinue();
            else $('#btnAdminCredentialSubmitKey').trigger('click');
            break;
        case '4':
            window.location = firstrunPrefix;
            break;
        case '5':
            // the prerequisite checks click Next themselves once they passed
            if ($(this).attr('isok') === '1') firstRunNextContinue();
            break;
        case '6':
            $('#submitLinkingCode').trigger('click');
            break;
        default:
            firstRunNextContinue();
    }
});

$(document).on('click', '#previousBtn', function (e) {
    e.preventDefault();
    showFirstrunStep(firstrunStep() - 1);
});

// Posts the form (the chosen ranges, the asset radar, extended display scanning), which ends the first run, then shows the scan.
function saveFirstrun() {
    ShowLoading();
    $.post(firstrunPrefix + 'Firstrun/Default.aspx', $('#firstrunform').serialize()).done(function () {
        HideLoading();
        var scan = $('#firstrunPages li[data-menuItem="4"]');
        if (scan.length === 0) {
            window.location = firstrunPrefix;
            return;
        }
        showFirstrunStep(parseInt(scan.attr('data-step')));
        firstrunScanData();
        var seconds = 30;
        var closing = setInterval(function () {
            $('#closingFirstrun').text(--seconds);
            if (seconds > 0) return;
            clearInterval(closing);
            window.location = firstrunPrefix;
        }, 1000);
    }).fail(function (xhr) {
        HideLoading();
        CustomAlert(xhr.responseText, 'Error', 'error');
    });
}

function firstrunScanData() {
    $.post(firstrunPrefix + 'Firstrun/FirstrunScan.aspx?action=getdata', function (data) {
        var scan = JSON.parse(data).ReturnValues;
        $('#scanserver').toggle(scan.Serverdown);
        $('#scancompl').text(scan.Completed);
        $('#scanproc').text(scan.Processing);
        $('#scanque').text(scan.Queue);
        $('#discoveredAssets').text(scan.DiscoveredAssets);
        var rows = $('#lastscans tbody').empty();
        $.each(scan.LastScans, function () {
            $('<tr/>').append($('<td/>').html(this.Target)).append($('<td/>').text(this.IpAddress)).appendTo(rows);
        });
        setTimeout(firstrunScanData, 5000);
    });
}

$(document).on('change', '.firstrunInterfaceBox', function () {
    $(this).closest('li').toggleClass('selected', this.checked);
});

$(document).on('mouseenter', '#firstrunform .infoType', function () {
    var offset = $(this).offset();
    $('#infoBalloon p').text(($(this).attr('rel') || '').split('||').pop());
    $('#infoBalloon').css({ position: 'absolute', top: offset.top + 20, left: offset.left }).show();
}).on('mouseleave', '#firstrunform .infoType', function () {
    $('#infoBalloon').hide();
});

/*
 * Generates, on the server, a JavaScript file for the main page layout: no page markup is
 * rendered, only one script assembled from literal chunks plus values taken from the request, the
 * cached license and server helpers. The path prefix from the server is written in front of every
 * relative URL the script calls. The request flags agent, canconfigure and webversion decide which
 * branches of the script are emitted. Once loaded in the browser, the script runs the update check
 * or one startup popup, drives the top menu and its flyout columns, sends a heartbeat and an idle
 * check on timers, and handles search boxes, notification panels and click tracking.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;
using System.Web.UI.WebControls;
/// <summary>
/// Page whose whole response body is the generated script; it keeps no state between requests, and
/// each request builds its output only from the cache, the request and server helpers.
/// </summary>
public class js_main_master_js_aspx : System.Web.UI.Page
{
    /// <summary>
    /// Runs before the page's controls are created, so the content type and page settings are fixed
    /// before any output is produced.
    /// </summary>
    protected override void OnPreInit(EventArgs e)
    {
        // The base call comes first so the page's normal pre-init work is done before these
        // settings are applied.
        base.OnPreInit(e);
        // Makes the browser treat the response as a script, not as HTML, when a script tag
        // references this page.
        ContentType = "text/javascript";
        ResponseEncoding = "utf-8";
        // With view state and event validation off, the page writes no hidden form fields and
        // checks no postback data; neither has a place in a script file.
        EnableViewState = false;
        EnableEventValidation = false;
    }

    /// <summary>
    /// Replaces the normal render without calling the base version, so only what this method writes
    /// reaches the response, in the order written.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        // ASP.NET counts Response.Expires in minutes, so 10080 lets the browser cache the script
        // for seven days (10080 / 60 / 24 = 7). Values that differ per request, such as webversion
        // or the secure cookie flag, stay in the cached copy until it expires.
        Response.Expires = 10080;
        // The license object comes from the application cache, not from a query. Its Status,
        // Edition, Orderedby and OrderReference fill the update-check URL, so a null cache entry
        // makes those reads throw while the script is being rendered.
        LS.License liacc = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

        // Script-wide globals: div holds the menu box that is currently open, the menucalculated
        // flags are cleared on every resize, and menuscroll is -1, 0 or 1 for the edge-scroll
        // direction. The ready handler turns off jQuery's GET caching, so every later $.get,
        // including the heartbeats, carries a timestamp and reaches the server. It then asks the
        // cached-page check, which must answer before anything else on the page matters.
        writer.Write(@"

var div;
var menucalculated = false;
var menucalculated2 = false;
var dashmenucalculated = false;
var menuscroll = 0;
var shorcutignore = false;
var eventsOpen = false;
var first = true;
window.isActive = true;

var CloudConfigurationErrorStatuses = [5, 8, 9];

var kbsearchpr2 = new Object();
var kbsearchclose2 = new Object();
var kbsearchbusy2 = false;

$(document).ready(function () {
    $.ajaxSetup({ cache: false });

    $.get('");
        writer.Write(LS.General.PathPrefix());
        // Any answer from the cached-page check other than the string '0' sends the browser to the
        // login page.
        writer.Write(@"CachedPageCheck.aspx', function(cacheResult) {
        if(cacheResult != '0') window.location = '");
        writer.Write(LS.General.PathPrefix());
        // The update check runs only when the page set window.updatecheck or window.sendData. It
        // is a cross-site JSONP request, so the license values have to travel in the query string.
        writer.Write(@"login.aspx';
    });

    if (window.updatecheck || window.sendData){
        //Upgrade ralvorix
        $.ajax({
            url: 'https://updates.example/updatejson.aspx?state=");
        // Each license value is URL-encoded and then HTML-encoded before it goes into the query
        // string. For example, an order reference "A B&C" becomes "A+B%26C", and HTML encoding
        // leaves that unchanged.
        writer.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(liacc.Status.ToString())));
        writer.Write("&type=");
        writer.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(liacc.Edition.ToString())));
        writer.Write("&orderedby=");
        writer.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(liacc.Orderedby)));
        writer.Write("&orderref=");
        writer.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(liacc.OrderReference)));
        // assetstate, sqlv, wserver, OS and DotNetVersion are not known here; the browser reads
        // them from window globals when the request is sent.
        writer.Write(@"&assetstate=' + window.assetstate + '&ver=");
        // Request["webversion"] is looked up in the query string, form, cookies and server
        // variables in that order, and an empty value is written if none is present.
        writer.Write(HttpUtility.HtmlEncode(Request["webversion"]));
        // The fixed callback name 'callback' together with callback=? makes jQuery expect the
        // response to call a function with exactly that name. The response object has to supply
        // website and service version strings.
        writer.Write(@"&sqlv=' + window.sqlv + '&wserver=' + window.wserver + '&OS=' + window.OS + '&dnet=' + window.DotNetVersion + '&trversion=2&callback=?',
            dataType: ""jsonp"",
            jsonpCallback: 'callback',
            success: function(data) {
        
                var website = data.website;
                var service = data.service;
                var thisw = """);
        // The current web version becomes a JavaScript string literal, so version_compare can set
        // it against the reported website version.
        writer.Write(HttpUtility.HtmlEncode(Request["webversion"]));
        writer.Write(@""";
                var thiss = window.serviceversions;
                var serviceOutDated = false;
                    
                ");
        // The compare-and-popup block is written only for requests with canconfigure=1. For other
        // users the success handler does nothing except record the last check time.
        if (Request["canconfigure"] == "1")
        {
            // version_compare returning 1 means the first argument is newer. A single installed
            // service older than the reported service version marks the services as outdated; a
            // newer website version alone is also enough to open the upgrade popup.
            writer.Write(@"
                    if(window.updatecheck) {
                        $.each(thiss, function () {
                            if(version_compare(service, this.Version) == 1) serviceOutDated = true;
                        });
                 
                        if((version_compare(website, thisw) == 1) || serviceOutDated) {
                            Standardpopup(""");
            writer.Write(LS.General.PathPrefix());
            writer.Write("Upgrade.aspx?action=upgrade&w=");
            writer.Write(HttpUtility.HtmlEncode(Request["webversion"]));
            // The upgrade popup gets the current web version, the installed service list as
            // URI-encoded JSON, and the two new versions as nw and ns, 600 wide.
            writer.Write(@"&s=""+encodeURIComponent(JSON.stringify(thiss))+""&nw=""+website + ""&ns=""+service, ""Ralvorix update detected"", undefined, 600);
                        }
                    }
                ");
        }
        // The last-check time is recorded on every successful response, whether or not a popup
        // opened.
        writer.Write(@" 
                //update last check
                $.get(""");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"Upgrade.aspx?action=lastupdatecheck"");
            }
        });
    }
    else if(window.showrolechanges) 
    {
        Standardpopup(""");
        // The startup popups form one else-if chain, so each page load opens at most one of them,
        // and the update check has priority. Role changes come next, when window.showrolechanges
        // is set.
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"WebrolesChanges.aspx"", ""Web Role Changes"");
    }
    else if(window.ShowCloudIntroduction === '1') {
        setTimeout(function() {
            StandardDialog('");
        // The cloud introduction appears only when window.ShowCloudIntroduction is the string '1'.
        // It opens 500 ms later, after the other ready work has been started.
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"MainMaster/CloudIntroduction.aspx');
        }, 500);
    }
    else if(window.LoginPopup !== '') {
        Standardpopup(""");
        writer.Write(LS.General.PathPrefix());
        // The window.LoginPopup value is passed as the popup's second argument, the slot where the
        // role-changes call puts its title. Clicking the user-details link loads the settings page
        // into the panel only when the panel is hidden, and a second click hides it.
        writer.Write(@"MainMaster/LoginPopup.aspx"", window.LoginPopup);
    }

    /* Start main menu */

    $(""a#userdetails"").on(""click"", function (event) {
        event.preventDefault();


        if ($(""#userdetailsdiv"").css(""display"") == ""none"") {
            $(""#userdetailsdiv"").load(""");
        writer.Write(LS.General.PathPrefix());
        // After loading, the panel is pinned 10px from the right edge. A mouseup anywhere outside
        // the panel hides it. On horizontal scroll, #navLeft and #MenuTOP are shifted left by the
        // scroll amount so they stay in view. On hover, a main menu item whose top is more than
        // 20px down is ignored. Otherwise the previous box's header highlight is undone and that
        // box is hidden before the new box is taken into div.
        writer.Write(@"usersettings.aspx"", function (data) {
                $(""#userdetailsdiv"").css('right', '10px');
                $(""#userdetailsdiv"").show();
            });
        } else {
            $(""#userdetailsdiv"").hide();
        }
             
    });

    //hide userdetailspopup
    $(document).mouseup(function (e) {
        var container = $(""#userdetailsdiv"");

        if (container.has(e.target).length === 0) {
            container.hide();
        }
    });
    var headerleft = parseInt($('#MenuTOP').css('left'));
    $(window).scroll(function () {
        $('#navLeft').css({ 'left': 0 - $(this).scrollLeft() });
        $('#MenuTOP').css({ 'left': headerleft - $(this).scrollLeft() });

    });

    $("".maindropdown"").hover(function (parameters) {

        clearTimeout(window.resetMainMenuTimeout);
        //$('#kbsearchpreviewinmenu').hide();

        if($(this).position().top > 20) return;

        if (div != undefined) {
            $("".wspan"", div.parent()).first().css(""background-color"", """");
            $("".wspan"", div.parent()).first().css(""display"", """");
            $("".wspan"", div.parent()).first().css(""position"", """");
            $("".wspan"", div.parent()).first().css(""z-index"", ""9999"");
            div.hide();
        }
        div = $(this).find("".menubox"");
        var menuboxleft = $(this).offset().left - $(document).scrollLeft();
        div.css({'right':'0px', 'left':''});
        div.css(""top"", $(this).position().top + parseInt('");
        // The server's menu height is placed into a quoted string that parseInt reads back, and
        // the box opens one pixel above the bottom of the bar. With a height of 50 and the item at
        // top 0, the box top is 49.
        writer.Write(HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
        // The box is pinned to the right edge when its table would reach past the window. For
        // example, a left of 1700 plus a 300-wide table is more than 1920, so it is pinned right;
        // otherwise it starts at the item's left. The item's header is then highlighted.
        writer.Write(@"') - 1);
        div.show();
        if(menuboxleft + div.find('> table').width() > $(window).width()) div.css({'right':'0px', 'left':''});
        else div.css({'left':menuboxleft, 'right':''});

        $("".wspan"", div.parent()).first().css(""background-color"", 'var(--global-neutral-30)');
        $("".wspan"", div.parent()).first().css(""display"", ""block"");
        $("".wspan"", div.parent()).first().css(""position"", ""relative"");
        $("".wspan"", div.parent()).first().css(""z-index"", ""9999"");

        var maxMenuHeight = parseInt($(window).height()) - parseInt('");
        // Flyout lists may be at most the window height minus the menu height minus 30. For a
        // 900px window and a 50px menu that is 820px, and a data-minheight above this is lowered
        // to the cap.
        writer.Write(HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
        // The mouseenter handlers on #Maincontent and #Header are removed before being added, so
        // only one of each exists. The scroll position is locked while a box is open. All close
        // paths share one 500 ms timer, which any new hover cancels. When it fires, it clears the
        // highlight and the scroll handlers. A flyout column goes to the left of its box when box
        // left + 550 exceeds the window width. For example, a box at 1500 and a 220-wide column in
        // a 1920 window gives a fixed left of 1264. Arrow keys move the selection past hidden
        // rows, and Enter opens the selected row, or the first row when none is selected.
        writer.Write(@"') - 30;
        $('.navbar-frames-holder').css('max-height', maxMenuHeight + 'px');
        var minMenuHeight = div.attr('data-minheight');
        if(minMenuHeight !== undefined && parseInt(minMenuHeight) > maxMenuHeight) {
            div.css('min-height', maxMenuHeight);
        }
        var menuSearchInput = div.find('.left-navbar-column .navbar-search');
        if(menuSearchInput !== undefined) {
            menuSearchInput.val('');
            menuSearchInput.trigger('focus');
        }

        $(document).off('mouseenter', '#Maincontent');
        $(document).on('mouseenter', '#Maincontent', function() {
            clearTimeout(window.resetMainMenuTimeout);
            resetMainMenuPopups(div);
        });

        $(document).off('mouseenter', '#Header');
        $(document).on('mouseenter', '#Header', function() {
            clearTimeout(window.resetMainMenuTimeout);
            resetMainMenuPopups(div);
        });
             
    var scrolltop = $(window).scrollTop();
    $(document).on('scroll', window, function(e) {
        $(window).scrollTop(scrolltop);
    });
             
        $(div).unbind('mouseenter mouseleave');
        div.hover(function (parameters) { }, function (parameters) {
            clearTimeout(window.resetMainMenuTimeout);
            resetMainMenuPopups(div);
        });
    }, function () { }); // out
    $(""body"").unbind('mouseenter mouseleave');
    $(""body"").hover(function (parameters) { }, function (parameters) { // hover out of page
        clearTimeout(window.resetMainMenuTimeout);
        resetMainMenuPopups(div);
    });
    $("".hidem"").unbind('mouseenter mouseleave');
    $("".hidem"").hover(function (parameters) {
        clearTimeout(window.resetMainMenuTimeout);
        resetMainMenuPopups(div);
    }, function (parameters) {
    });
         
    $("".menuitemstext"").unbind('mouseenter mouseleave');
    $("".menuitemstext"").hover(function (parameters) {
            
    }, function (parameters) {
        clearTimeout(window.resetMainMenuTimeout);
        resetMainMenuPopups(div);
    });

    function resetMainMenuPopups(element) {
        if (element == undefined) return;
        window.resetMainMenuTimeout = setTimeout(
            function() {
                $("".wspan"", div.parent()).first().css(""background-color"", """");
                $("".wspan"", div.parent()).first().css(""display"", """");
                $("".wspan"", div.parent()).first().css(""position"", """");
                $("".wspan"", div.parent()).first().css(""z-index"", ""9999"");

                $(document).off('mouseenter', '#Maincontent');
                $(document).off('mouseenter', '#Header');

                element.hide();
                $(document).off('scroll');
        }, 500);
    }

    $(document).on('mouseover', '.navbar-frame', function() {
        clearTimeout(window.rightColumnTimeout);
        var frameLink = $(this).find('> a');
        var menubox = $(this).closest('.menubox');
        var leftColumn = menubox.find('.left-navbar-column');
        var rightColumn = menubox.find('.right-navbar-column');
        var flyoutId = frameLink.attr('data-flyoutId');
        var flyoutWidth = frameLink.attr('data-flyoutWidth');
        if(flyoutId === undefined) {
            var menubox = $(this).closest('.menubox');
            var rightColumn = menubox.find('.right-navbar-column');
            slowHideRightColumn(rightColumn);
        }
        else if(rightColumn.attr('data-target') !== flyoutId) {
            $('.navbar-frame > a').removeClass('active');
            rightColumn.find('> div').hide();
            var rightList = rightColumn.find('#' + flyoutId);
            rightColumn.attr('data-target', flyoutId);
            rightList.css('height', '0px');
            var listHeight = menubox.height() - 80;
            rightList.css({'height': listHeight + 'px', 'max-height': listHeight + 'px'});
            var rightColumnSearchBox = menubox.find('.navbar-search');

            rightColumn.show();
            rightList.show();
            rightList.find('> div').show();
            if(flyoutWidth !== undefined) {
                rightColumn.css('width', flyoutWidth + 'px');
                rightColumnSearchBox.css('width', (parseInt(flyoutWidth) - 20) + 'px');
                rightColumn.find('.navbar-link > a').css('width', (parseInt(flyoutWidth) - 30) + 'px');
            }
            else {
                rightColumn.css('width', '220px');
                rightColumnSearchBox.css('width', '200px');
                rightColumn.find('.navbar-link > a').css('width', '190px');
            }
            rightColumn.css('width', rightColumn.width() + 'px');
            
            if(leftColumn.next().attr('class') === 'right-navbar-column' && (parseInt(menubox.position().left) + 550) > parseInt($(window).width())) {
                rightColumn.css({
                    'position': 'fixed',
                    'top': menubox.css('top')+'px',
                    'left': (parseInt(menubox.position().left) - parseInt(rightColumn.width()) - 16) + 'px',
                    'border': '1px solid var(--global-neutral-30)',
                    'border-right': '1px solid var(--global-neutral-60)',
                    'box-shadow': '-15px 4px 25px rgba(176, 178, 181, 0.25)'
                });
                /* quickfix: setting left twice in case menubox is set to the right */
                rightColumn.css({
                    'left': (parseInt(menubox.position().left) - parseInt(rightColumn.width()) - 16) + 'px'
                });
            }

            frameLink.addClass('active');
            var rightSearch = rightList.attr('data-search');
            if(rightSearch !== undefined && rightSearch !== '') {
                rightColumnSearchBox.val(rightSearch);
                rightColumnSearch(rightColumnSearchBox);
            }
            else {
                rightColumnSearchBox.val('');
            }
            rightColumnSearchBox.trigger('focus');
            rightColumnSearchBox.get(0).focus();

            $('.navigation-popup-list .navbar-link a').removeClass('selected');
            var defaultSelected = rightList.find('a[data-defaultselected=""1""]');
            rightList.scrollTop(0);
            if(defaultSelected !== undefined && defaultSelected.length > 0) {
                defaultSelected.addClass('selected');
                rightList.scrollTop(defaultSelected.parent().position().top);
            }
            else {
                rightList.find('.navbar-link:first-child a').addClass('selected');
            }
        }
    });

    $(document).on('mouseout', '.navbar-frame', function() {
        var menubox = $(this).closest('.menubox');
        var rightColumn = menubox.find('.right-navbar-column');
        slowHideRightColumn(rightColumn);
    });

    $(document).on('mouseover', '.right-navbar-column', function() {
        clearTimeout(window.rightColumnTimeout);
    });

    $(document).on('mouseout', '.right-navbar-column', function() {
        slowHideRightColumn($(this));
    });

    function slowHideRightColumn(element) {
        clearTimeout(window.rightColumnTimeout);
        window.rightColumnTimeout = setTimeout(
            function() {
                $('.navbar-frame > a').removeClass('active');
                element.removeAttr('data-target');
                element.hide();

                var menubox = element.closest('.menubox');
                var possibleMainInput = menubox.find('.navbar-search');
                if(possibleMainInput !== undefined) {
                    possibleMainInput.trigger('focus');
                }

                var rightColumn = menubox.find('.right-navbar-column');
                rightColumn.css({
                    'position': '',
                    'top': '',
                    'left': '',
                    'border': '',
                    'box-shadow': 'none'
                });
            }, 500);
    }

    $(document).on('mouseover', '.navigation-popup-list .navbar-link a', function() {
        $('.navigation-popup-list .navbar-link a').removeClass('selected');
        $(this).addClass('selected');
    });

    $(document).on('keyup input', '.navbar-search', function (e) {
        if(e.keyCode !== 40 && e.keyCode !== 39 && e.keyCode !== 38 && e.keyCode !== 37 && e.keyCode !== 40) {
            var element = $(this);
            clearTimeout(window.rightColumnSearch);
            window.rightColumnSearch = setTimeout(function () { rightColumnSearch(element); }, 500);
        }
    });

    function rightColumnSearch(element) {
        var search = element.val();
        var flyoutId = element.parent().attr('data-target')
        var rightColumnList = element.parent().find('#' + flyoutId);
        rightColumnList.attr('data-search', search);

        $('.navigation-popup-list .navbar-link a').removeClass('selected');
        if (search === '') {
            rightColumnList.find('> div').show();
            rightColumnList.find('> div:first a').addClass('selected');
        }
        else {
            rightColumnList.find('> div').hide();
            rightColumnList.find('> div:Contains(""' + search + '"")').show();
            rightColumnList.find('> div:Contains(""' + search + '""):first a').addClass('selected');
        }
        rightColumnList.scrollTop(0);
    }

    $(document).on('mouseenter', '.right-navbar-column > div', function() {
        window.onRightNavBarDiv = true;
    });
    $(document).on('mouseleave', '.right-navbar-column > div', function() {
        window.onRightNavBarDiv = false;
    });

    $(document).on('input keydown', '.navbar-search', function (e) {
        var flyoutId = $(this).parent().attr('data-target')
        var rightColumnList = $(this).parent().find('#' + flyoutId);
        var navbarSearchLinks = rightColumnList.find('> div:visible');
        if(navbarSearchLinks.length > 0) {
            if(e.which === 13) {
                var selectedLink = navbarSearchLinks.find('.selected');
                if(selectedLink !== undefined && selectedLink.length > 0) {
                    if (e.ctrlKey) window.open(selectedLink.attr('href'), '_blank');
                    else window.location = selectedLink.attr('href');
                }
                else {
                    if (e.ctrlKey) window.open(navbarSearchLinks.first().find('a').attr('href'), '_blank');
                    else window.location = navbarSearchLinks.first().find('a').attr('href');
                }
            }
            else if(e.keyCode === 40 && !window.onRightNavBarDiv) {
                var selectedItem = navbarSearchLinks.find('.selected');
                if(selectedItem !== undefined && selectedItem.length > 0) {
                    var selectedItemDiv = selectedItem.closest('div');
                    var nextItemDiv = selectedItemDiv.next();
                    while(nextItemDiv !== undefined && nextItemDiv.length > 0 && nextItemDiv.css('display') === 'none') {
                        nextItemDiv = nextItemDiv.next();
                    }
                    if(nextItemDiv !== undefined && nextItemDiv.length > 0) {
                        selectedItem.removeClass('selected');
                        nextItemDiv.find('a').addClass('selected');
                        rightColumnList.scrollTop(rightColumnList.scrollTop() + nextItemDiv.position().top - 70);
                    }
                }
            }
            else if(e.keyCode === 38 && !window.onRightNavBarDiv) {
                var selectedItem = navbarSearchLinks.find('.selected');
                if(selectedItem !== undefined && selectedItem.length > 0) {
                    var selectedItemDiv = selectedItem.closest('div');
                    var previousItemDiv = selectedItemDiv.prev();
                    while(previousItemDiv !== undefined && previousItemDiv.length > 0 && previousItemDiv.css('display') === 'none') {
                        previousItemDiv = previousItemDiv.prev();
                    }
                    if(previousItemDiv !== undefined && previousItemDiv.length > 0) {
                        selectedItem.removeClass('selected');
                        previousItemDiv.find('a').addClass('selected');
                        rightColumnList.scrollTop(rightColumnList.scrollTop() + previousItemDiv.position().top - 70);
                    }
                }
            }
        }
    });

    $(document).on('mousedown', '.navbar-frame', function(e) {
        if((e.which === 1 || e.which === 2) && $(this).find('> span').length === 0) {
            var menubox = $(this).closest('.menubox');
            var rightColumn = menubox.find('.right-navbar-column');
            var flyoutId = rightColumn.attr('data-target')
            var rightColumnList = rightColumn.find('#' + flyoutId);
            var navbarSearchLinks = rightColumnList.find('> div:visible');
            if(navbarSearchLinks.length > 0) {
                var selectedLink = navbarSearchLinks.find('.selected');
                if(selectedLink !== undefined && selectedLink.length > 0) {
                    selectedLink = selectedLink.attr('href');
                }
                else {
                    selectedLink = navbarSearchLinks.first().find('a').attr('href');
                }

                if(e.which === 2) {
                    window.open(selectedLink);
                }
                else {
                    window.location = selectedLink;
                }
            }
        }
    });

    $(document).on('mouseenter', '#TrialMessage img', function() {
        $('.menubox').hide();
        window.licensePopupHover = true;
        $('#LicensePopup').show();
    });

    $(document).on('mouseenter', '#LicensePopup', function() {
        window.licensePopupHover = true;
    });

    $(document).on('mouseleave', '#LicensePopup', function(e) {
        $('#LicensePopup').hide();
        window.licensePopupHover = false;
    });

    $(document).on('mouseleave', '#TrialMessage img', function() {
        window.licensePopupHover = false;
        setTimeout(function() {
            if(!window.licensePopupHover) {
                $('#LicensePopup').hide();
            }
        }, 1000);
    });

    $(document).on('mousemove', '.maindropdown *', function(e) {
        var menubox = $(this).closest('.maindropdown').find('.menubox');
        if(parseInt(menubox.css('top')) !== 0) menubox.show();
    });

    /* End main menu */

    if(window.bannershown)
    {
        $.get('");
        writer.Write(LS.General.PathPrefix());
        // When the page sets window.bannershown, the banner file named by window.banner is fetched
        // and shown in a confirmation dialog. Accepting records that the banner was shown;
        // declining logs the user out through login.aspx?lo=1.
        writer.Write(@"customdata/' + window.banner, function(data) {
            CustomConfirmdialog(data, function(conf) {
                if (conf) {
                    $.post('");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"AssetActions.aspx?action=bannershown');
                } else window.location = '");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"login.aspx?lo=1';
            }, '");
        // The dialog's last argument is '3' for users whose CustomAuth flag is set and '2' for
        // everyone else; this is decided on the server for the current user.
        writer.Write(LS.User.Current().CustomAuth ? "3" : "2");
        // window.isActive follows tab visibility, and a tab that becomes visible sends a heartbeat
        // at once. The interval sends one every 60000 ms (one minute) even while the tab is
        // hidden, and the idle check runs every 180000 ms (three minutes). setCookie sets an
        // expiry exdays days ahead; with exdays null or undefined, the loose == null test leaves
        // expires off, which makes a session cookie.
        writer.Write(@"');
        });
    }

Visibility.change(function (e, state) {
    window.isActive = 'visible' == Visibility.state();
    if(window.isActive) {
        heartbeat();
    }
});
            
    setInterval(function () {
    heartbeat();
    }, 60000);

    setInterval(function () {
        checkIdleTime();
    }, 180000);


    notificationsListDisplay();
    notificationsInit();

    //datepicker translated
    $.datepicker.setDefaults($.datepicker.regional[""variable""]);
});
// END DOC READY

function setCookie(c_name,value,exdays)
{
    var exdate=new Date();
    exdate.setDate(exdate.getDate() + exdays);
    var c_value=escape(value) + ((exdays==null) ? """" : ""; expires=""+exdate.toUTCString());
    document.cookie=c_name + ""="" + c_value + """);
        // The secure attribute is added to cookies only when the request that generated this
        // script came over HTTPS; the choice is fixed when the script is rendered, not when it
        // runs.
        writer.Write(Request.IsSecureConnection ? "; secure" : "");
        // getCookie trims each name and returns the unescaped value of the first match, or
        // undefined when no cookie has that name. The reports filter waits 500 ms after the last
        // key. The :Contains selector defined below matches without regard to case, so "abc" finds
        // "xABCy". Resizing clears the menu flags and hides the user panel, and one resize is
        // triggered at load to start from a clean state.
        writer.Write(@""";
}
function getCookie(c_name)
{
    var i,x,y,ARRcookies=document.cookie.split("";"");
    for (i=0;i<ARRcookies.length;i++)
    {
        x=ARRcookies[i].substr(0,ARRcookies[i].indexOf(""=""));
        y=ARRcookies[i].substr(ARRcookies[i].indexOf(""="")+1);
        x=x.replace(/^\s+|\s+$/g,"""");
        if (x==c_name)
        {
            return unescape(y);
        }
    }
                 
}
     
// reports filter
$(document).on('keyup', '#mainreportssearch', function () {
    clearTimeout(window.timeout);
    window.timeout = setTimeout(function () { getReportsMain(); }, 500);
});
    
function getReportsMain() {
    var search = $('#mainreportssearch').val();
    if(search == '') $(""#mainreports tbody tr"").show();
    else {
        $(""#mainreports tbody tr"").hide();
        $(""#mainreports tbody tr td:nth-child(2):Contains('"" + search + ""')"").parent().show();
    }
}
    
jQuery.expr[':'].Contains = function (a, i, m) {
    return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
};
    
if(/chrome/.test(navigator.userAgent.toLowerCase())) $('#mainreportssearch a').css('display', 'inline-block');
     
// menu reset
$(window).resize(function() {
    menucalculated = false;
    menucalculated2 = false;
    dashmenucalculated = false;
    $(""#userdetailsdiv"").hide();
});
$(window).resize();

        function checkIdleTime(){
            $.getJSON('");
        writer.Write(LS.General.PathPrefix());
        // The idle check logs the user out only when the JSON answer is exactly true; any other
        // value, or a failed request, leaves the page as it is.
        writer.Write(@"helpdesk/CheckIdleTimeLogoutNeeded.aspx', function(data) {
                if (data === true) {
                    window.location = '");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"login.aspx';
                }
            });
        }

        
        function heartbeat() {
        if (window.isActive) {
            ");
        // Agents and users who can configure get the full heartbeat, which refreshes notifications
        // and cached counts. Everyone else gets only the session ping in the else branch.
        if (Request["agent"] == "1" || Request["canconfigure"] == "1")
        {
            // The notification bar is reloaded only while none of the five notification panels is
            // visible, so a panel the user has open is not replaced under the pointer. After the
            // reload, the list display is rebuilt.
            writer.Write(@"
                if(!$('#licensewarningsdiv').is("":visible"") && !$('#scanservernotificationsdiv').is("":visible"") && !$('#unassignedticketsdiv').is("":visible"") && !$('#eventremindersdiv').is("":visible"") && !$('#notificationsdiv').is("":visible"")) {
                    $('#BarTool').load('");
            writer.Write(LS.General.PathPrefix());
            writer.Write(@"MainMaster/MenuNotifications.aspx', function() {
                        notificationsListDisplay();
                    });
                }
                
                $.getJSON('");
            writer.Write(LS.General.PathPrefix());
            // The cache-refresh response is a JSON object; the agent-only part reads its
            // TabTicketCount, and every user in this branch reads BuildingIndex.
            writer.Write(@"helpdesk/RefreshCache.aspx', function(data) {
                    ");
            if (Request["agent"] == "1")
            {
                // TabTicketCount is turned into text, quotes and braces are removed, and the text
                // is split into pairs. For example, {"5":3,"7":12} becomes [["5","3"],["7","12"]].
                // Tab 5 then gets " (3)" added unless it is the selected tab, and a count that is
                // already shown is replaced in place.
                writer.Write(@"
                        /* filtertabs */
                        data.TabTicketCount = JSON.stringify(data.TabTicketCount).replace( /\""/g , '').replace('{', '').replace('}', '').split(',');
                        for (var i = 0; i < data.TabTicketCount.length; i++) {
                            data.TabTicketCount[i] = data.TabTicketCount[i].split(':');
                            if ($('#filtertab' + data.TabTicketCount[i][0]).length > 0) {
                                if ($('#filtertab' + data.TabTicketCount[i][0] + ' .otherfilteramount').length == 0) {
                                    if (!$('#filtertab' + data.TabTicketCount[i][0]).parent().hasClass('selectedtab')) $('#filtertab' + data.TabTicketCount[i][0]).append('<span class=""otherfilteramount""> (' + data.TabTicketCount[i][1] + ')</span>');
                                }
                                else {
                                    $('#filtertab' + data.TabTicketCount[i][0] + ' .otherfilteramount').html('(' + data.TabTicketCount[i][1] + ')');
                                }
                            }
                        }
                    ");
            }
            // Elements with the buildingindex class are shown while the server reports
            // BuildingIndex as truthy and hidden otherwise.
            writer.Write(@"

                    if (data.BuildingIndex) 
                    {
                        $('.buildingindex').show();
                    }
                    else 
                    {
                        $('.buildingindex').hide();
                    }
                });
            ");
        }
        else
        {
            writer.Write(@"
                $.get('");
            writer.Write(LS.General.PathPrefix());
            // Users who are neither agent nor configurer only keep the session alive.
            writer.Write(@"helpdesk/SessionHeartbeat.ashx');
            ");
        }
        writer.Write(@"
        }
        else $.get('");
        writer.Write(LS.General.PathPrefix());
        // A hidden tab never runs the refresh branch, but it still pings the session, so the
        // session is kept alive while the user works in another tab.
        writer.Write(@"helpdesk/SessionHeartbeat.ashx');
}
    
$(document).on('click', '#ticketsearchbtninmenu', function(e) {
    e.preventDefault();
    performTicketSearch();
});
    
$(document).on('keypress', '#ticketsearchinmenu', function(e) {
    if (e.which == 13) {
        e.preventDefault();
        performTicketSearch();
    }
});

function performTicketSearch() {
    if($('#ticketsearchinmenu').val()[0] == '#' && $.isNumeric($('#ticketsearchinmenu').val().substring(1, $('#ticketsearchinmenu').val().length))) {
        var srchlnk = '");
        writer.Write(LS.General.PathPrefix());
        // Input of '#' followed by a number goes straight to that ticket; for example, "#1234"
        // opens ticket.aspx?tid=1234.
        writer.Write(@"helpdesk/ticket.aspx?tid=' + $('#ticketsearchinmenu').val().substring(1, $('#ticketsearchinmenu').val().length);
        window.location = srchlnk;
    }
    else if($('#ticketsearchinmenu').val().replace(/[%*]/g,'').length > 2) {
        var srchlnk = '");
        writer.Write(LS.General.PathPrefix());
        // Otherwise, more than two characters must remain after % and * are removed. The text is
        // HTML-escaped through a detached div and then URI-encoded, so "a<b" is sent as
        // "a%26lt%3Bb".
        writer.Write(@"helpdesk/Tickets.aspx?srch=' + encodeURIComponent($('<div/>').text($('#ticketsearchinmenu').val()).html());
        window.location = srchlnk;
    }
    else {
        if ($('#ticketsearchinmenu').val().length > 0) {
            $('#ticketsearcherrinmenu').text('");
        // Server-side translations of the error messages are written straight into the script, and
        // the message fades out over 5000 ms.
        writer.Write(LS.Tr.Do("Not enough characters"));
        writer.Write(@"!');
        } else {
            $('#ticketsearcherrinmenu').text('");
        writer.Write(LS.Tr.Do("Empty"));
        writer.Write(@"!');
        }
        $('#ticketsearcherrinmenu').show();
        $('#ticketsearcherrinmenu').fadeOut(5000, function () {$('#ticketsearcherrinmenu').hide();});
    }
}
    
$(document).on('click', '#kbsearchinmenubtn', function (e) {
    e.preventDefault();
    doKBSearch();
});
$(document).on('keypress', '#kbsearchinmenu', function(e) {
    if (e.which == 13) {
        e.preventDefault();
        doKBSearch();
    }
}); 
function doKBSearch() {
    if($('#kbsearchinmenu').val().length < 3) {
        $('#kbsearchinmenuerr').html('3-letter minimum');
        $('#kbsearchinmenuerr').show();
        $('#kbsearchinmenuerr').fadeOut(5000, function () {$('#kbsearchinmenuerr').hide();});
    }
    else {
        $('#kbsearchinmenuerr').html('<img alt="""" src=""");
        writer.Write(LS.General.PathPrefix());
        // Knowledge-base searches need three characters. A spinner is shown while the search text,
        // escaped the same way as the ticket search, is stored on the server.
        writer.Write(@"img/spinnerSmall.gif""/>');
        $('#kbsearchinmenuerr').show();
        $.post('");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch', 
        {
            search: encodeURIComponent($('<div/>').text($('#kbsearchinmenu').val()).html())
        }).done( function(msg) { 
                window.location = '");
        writer.Write(LS.General.PathPrefix());
        // The browser goes to the results page only after the search text has been stored; on
        // failure, the server's response text is shown. While no mouse button is down, a pointer
        // within 35px of the left edge or 30px of the right edge, between 40px and 70px from the
        // top, scrolls the menu. It moves 3px every 45 ms until the last item fits or the first
        // item's left edge is no longer off-screen.
        writer.Write(@"Knowledgebase/Default.aspx?srch=1';
        }).fail( function(xhr, textStatus, errorThrown) {
            CustomAlert(xhr.responseText, 'Error', 'error');
        });
    }
}
    
var down = false;
$(document).mousedown(function() {
    down = true;
}).mouseup(function() {
    down = false;  
});
$(document).mousemove(function(e){
    if(down) menuscroll = 0;
    else if(e.pageX < 35 && e.pageY > 40 && e.pageY < 70) menuscroll = -1;
    else if($(window).width() > e.pageX && ($(window).width() - e.pageX) < 30 && e.pageY > 40 && e.pageY < 70) menuscroll = 1;
    else menuscroll = 0;
    if(menuscroll == 1 || menuscroll == -1) movemenu();
});
$('#mainlsmenu').mouseout(function() {
    menuscroll = 0;
});
            
function movemenu() {
    $('.menubox').hide();
    if(menuscroll == 1 && $('#mainlsmenu li:last').offset().left + $('#mainlsmenu li:last').width() > $(window).width()) {
        $('#mainlsmenu').css('margin-left', parseInt($('#mainlsmenu').css('margin-left')) - 3 + 'px');
    }
    else if(menuscroll == -1 && $('#mainlsmenu li:first-child').offset().left < 0) {
        $('#mainlsmenu').css('margin-left', parseInt($('#mainlsmenu').css('margin-left')) + 3 + 'px');
    }
    if(menuscroll == 1 || menuscroll == -1) setTimeout(movemenu, 45);
}

$(document).on('dragstart', '.btn, img:not(.ui-draggable):not(.draggable), .nextbtn, .prevbtn', function() {
    return false;
});

$(document).on('mouseover', '#kbmenutbl a', function() {
    $(this).parent().parent().find('.kbmenudot').css({ 'width': '9px', 'height': '9px' });
});
$(document).on('mouseout', '#kbmenutbl a', function() {
    $(this).parent().parent().find('.kbmenudot').css({ 'width': '7px', 'height': '7px' });
});
                        
$(document).on('mouseenter', '#cloudTab', function(e) {
    $(""#cloudTab"").css(""background-color"", ""rgb(51, 51, 51)"").css(""display"", ""block"").css(""position"", ""relative"");
});
$(document).on('mouseleave', '#cloudTab', function(e) {
    $(""#cloudTab"").css(""background-color"", ""inherit"").css(""display"", ""inherit"").css(""position"", ""inherit"");
});
     
$(document).on('mousedown', '#gototicket', function(e) {
    e.preventDefault();
    StandardDialog('");
        writer.Write(LS.General.PathPrefix());
        writer.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket', '");
        writer.Write(LS.Tr.Do("Go to ticket"));
        // The jump-to-ticket dialog's callback gets a JSON string. Without Error, Emsg holds the
        // ticket id, and a middle click (which 2) opens it in a new tab.
        writer.Write(@"', function (data) {
        var dat = JSON.parse(data);
        if (!dat.Error) {
            if(e.which == 2) window.open('");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"helpdesk/ticket.aspx?tid=' + dat.Emsg, '_blank');
            else window.location = '");
        writer.Write(LS.General.PathPrefix());
        // On error, the message is added to an existing .verror in the dialog's button pane, or a
        // new one is created. Returning false keeps the dialog open.
        writer.Write(@"helpdesk/ticket.aspx?tid=' + dat.Emsg;
        }  
        else {
            $('.verror').html('');
            if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + dat.Emsg + '</span>');
            else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" data-cy=""errormessage"" style=""float: left;""><span class=""rred"">' + dat.Emsg + '</span><br></div>');
            return false;
        }
    });
});

$(document).on('click', '#inactiveagenterror a.btn', function(e) {
    e.preventDefault();
    $.post('");
        writer.Write(LS.General.PathPrefix());
        // The inactive-agent notice is reported to the server and removed from the page at once,
        // without waiting for the answer. Typing more than two characters in the knowledge-base
        // box schedules a preview after 700 ms, and clicking the box shows an existing preview
        // only when its table reports rows.
        writer.Write(@"helpdesk/HelpdeskActions2.aspx?action=inactiveagenterror');
    $(this).parent().remove();
});

$(document).on('keyup', '#kbsearchinmenu', function() {
    clearTimeout(kbsearchpr2);
    clearTimeout(kbsearchclose2);
    if($('#kbsearchinmenu').val().length > 2) kbsearchpr2 = setTimeout(KBSearchPreviewInMenu, 700);
    else $('#kbsearchpreviewinmenu').hide();
});

$(document).on('click', '#kbsearchinmenu', function() {
    clearTimeout(kbsearchclose2);
    if($('#kbsearchpreviewinmenu table').attr('data-amount') > 0) {
        $('#kbsearchpreviewinmenu').css('left', $('#kbsearchinmenu').offset().left + 'px').show();
        //kbsearchclose2 = setTimeout(KBSearchCloseinMenu, 5000);
    }
});

function KBSearchPreviewInMenu() {
    if(false && !kbsearchbusy2) {
        kbsearchbusy2 = true;
        $.post('");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"Knowledgebase/KnowledgebasePageActions.aspx?action=kbsearchpreview', {search: $('#kbsearchinmenu').val()}, function(data) {
            data = JSON.parse(data);
            if(!data.Error) {
                var slist = '<table cellpadding=""3"" cellspacing=""1"" data-amount=""' + data.AddedRows.length + '""><tbody>';
                for(var i = 0; i < data.AddedRows.length; i++) {
                    slist += '<tr data-kbid=""' + data.AddedRows[i][0] + '""><td><a href=""");
        writer.Write(LS.General.PathPrefix());
        writer.Write(@"Knowledgebase/Default.aspx?kbid=' + data.AddedRows[i][0] + '"" title=""' + $('<div/>').html(data.AddedRows[i][1]).text() + '"">' + data.AddedRows[i][1] + '</a></td></tr>';
                }
                $('#kbsearchpreviewinmenu').html(slist + '</tbody></table>').css('left', $('#kbsearchinmenu').offset().left + 'px').show().find('span').css({'background':'none', 'font-weight':'bold'});
                kbsearchclose2 = setTimeout(KBSearchCloseinMenu, 5000);
            }
            else $('#kbsearchpreviewinmenu').hide();

            kbsearchbusy2 = false;
        });
    }
}

function KBSearchCloseinMenu() {
    if($('#kbsearchpreviewinmenu').css('z-index') != '5') $('#kbsearchpreviewinmenu').hide();
    else kbsearchclose2 = setTimeout(KBSearchCloseinMenu, 5000);
}

$(document).on('click', function (e) {
    if (e.target.id != 'kbsearchinmenu') {
        $('#kbsearchpreviewinmenu').hide();
    }
});
                    
$(document).on('click', '#closeLicenseWarning', function() {
    $.post('");
        writer.Write(LS.General.PathPrefix());
        // A click anywhere except the knowledge-base box hides the preview. Closing the license
        // warning tells the server and removes the bar at once.
        writer.Write(@"GlobalActions.aspx?action=hidelicensewarning');
    $('#licenseWarningBar').remove();
});

$(document).on('click', '.closeFeatureInfo', function(e) {
    var element = $(this);
    var featureId = element.attr('data-featureid');
    var thisTable = element.closest('table');

    $.post('");
        writer.Write(LS.General.PathPrefix());
        // A feature notice is removed only after the server reports no error. When its table
        // becomes empty, the table and the element just before it are removed too, and the counter
        // is recounted.
        writer.Write(@"GlobalActions.aspx?action=closefeatureinfo&featureid=' + featureId, function(data) {
        data = JSON.parse(data);
        if(data.Error) {
            CustomAlert('Error', 'error', 'An error occurred');
        }
        else {
            element.closest('tr').remove();
            if(thisTable.find('tr').length === 0) {
                thisTable.prev().remove();
                thisTable.remove();
            }
            UpdateLicenseWarningCounter();
        }
    }); 
});

$(document).on('click', '.closeLocalInstallationNotification', function() {
    var element = $(this);
    var id = element.attr('data-id');
    var thisTable = element.closest('table');
                    
    $.post('");
        writer.Write(LS.General.PathPrefix());
        // Local installation notices are closed the same way. The counter counts rows other than
        // the placeholder row. At zero, it removes the badge, shows the placeholder table and
        // paragraph, and hides the panel. Either way, it rebuilds the notification list. The
        // above-95-percent close updates the counter and then removes that table and the table
        // before it.
        writer.Write(@"GlobalActions.aspx?action=closelocalinstallationnotificationinfo&localinstallationnotificationId=' + id, function(data) {
        data = JSON.parse(data);
        if(data.Error) {
            CustomAlert('Error', 'error', 'An error occurred');
        }
        else {
            element.closest('tr').remove();
            if(thisTable.find('tr').length === 0) {
                thisTable.prev().remove();
                thisTable.remove();
            }
            UpdateLicenseWarningCounter();
        }
    });
});

function UpdateLicenseWarningCounter(thisTable)
{
    var licenseWarningCount = $('#licensewarningsdiv tr:not(#noInstallationStatusesRow)').length;
    if(licenseWarningCount > 0) {
        $('.licenseWarningCount').text(licenseWarningCount);
        var firstParagraph = $('#licensewarningsdiv > div p:not(#noInstallationStatusesParagraph)').first();
        if(firstParagraph !== undefined) {
            firstParagraph.css({'background-color':'', 'border-bottom':'', 'padding-top':'', 'padding-bottom':''});
        }
    }
    else {
        $('.licenseWarningCount').remove();
        $('#noInstallationStatusesTable').show();
        $('#noInstallationStatusesParagraph').show();
        $('#licensewarningsdiv').hide();
    }
    notificationsListDisplay();
}

$(document).on('click', '.closeAbove95Percent', function() {
    var thisTable = $('#above95PercentTable');
    UpdateLicenseWarningCounter();
    thisTable.prev('table').remove();  
    thisTable.remove();
});

$(document).on('click', '.closeinfoblock', function(e) {
    e.preventDefault();
    var parent = $(this).closest('.infoBlock').parent();
    var func = parent.attr('data-func');
    $.post('");
        writer.Write(LS.General.PathPrefix());
        // An info block is closed on the server by its id and global flag. On success its
        // container is removed, and the container's data-func text is evaluated and the result
        // called as a function.
        writer.Write(@"GlobalActions.aspx?action=closeinfoblock', {infoblockid: $(this).attr('data-infoblockid'), global: $(this).attr('data-global')}, function(data) {
        data = JSON.parse(data);
        if(data.Error) {
            CustomAlert('Error', 'error', 'An error occurred');
        }
        else {
            parent.remove();
            if(func !== undefined && func !== '') {
                var closeFunction = eval(func)();
            }
        }
    });
});

function cloudInfoLinkClick(href, rel, text, newTab, localInfo) {
    var clickType = localInfo ? '");
        // The click type is the integer value of one of two enum members, chosen in the browser by
        // whether the link sits in a local info block.
        writer.Write(HttpUtility.HtmlEncode((int)LS.Enums.WebsiteClickOn.LocalInfoBlock));
        writer.Write("' : '");
        writer.Write(HttpUtility.HtmlEncode((int)LS.Enums.WebsiteClickOn.CloudInfoBlock));
        writer.Write(@"';
    if (href === '#') {
        StandardDialog('");
        writer.Write(LS.General.PathPrefix());
        // A link whose href is '#' opens the cloud info dialog of type rel and records nothing.
        // Other links record a click under rel, or under the trimmed link text when rel is
        // missing.
        writer.Write(@"MainMaster/CloudInfo.aspx?type=' + rel);
    }
    else if (rel) {
        $.post('");
        writer.Write(LS.General.PathPrefix());
        // The current tab navigates only after the click has been recorded, and only when newTab
        // is false.
        writer.Write(@"GlobalActions.aspx?action=addwebsiteclick&section=' + htmlEncode(rel) + '&clicktype=' + clickType + '&isNotification=false', function () {
            if(!newTab) window.location = href;
        });
    }
    else {
        $.post('");
        writer.Write(LS.General.PathPrefix());
        // The link text is first read and then replaced by the title attribute, so the title is
        // what gets recorded. A left click counts as a new tab with Ctrl held or target _blank, a
        // middle click always does, and a right click stops without recording. For a.cloudInfo the
        // text comes from spans without the menu badge classes, and its click event is cancelled,
        // so only the mouseup path acts.
        writer.Write(@"GlobalActions.aspx?action=addwebsiteclick&section=' + htmlEncode(text.trim()) + '&clicktype=' + clickType + '&isNotification=false', function () {
            if(!newTab) window.location = href;
        });
    }
}

$(document).on('mouseup', 'div.cloudInfo a, article.cloudInfo a', function (e) {
    e.preventDefault();
    var text = $(this).text();
    var localInfo = $(this).parent().hasClass('LocalInfo');
    text = $(this).attr('title');
    var newTab = e.ctrlKey || $(this).attr('target') === '_blank';
    switch (e.which)
    {
        case 1:
            cloudInfoLinkClick($(this).attr('href'), $(this).parent().attr('rel'), text, newTab, localInfo);
            break;
        case 2:
            cloudInfoLinkClick($(this).attr('href'), $(this).parent().attr('rel'), text, true, localInfo);
            break;
        case 3:
            return;
    }
    return true;
});

$(document).on('mouseup', 'a.cloudInfo', function (e) {
    e.preventDefault();
    var text = $(this).text();
    var localInfo = $(this).hasClass('LocalInfo');
    text = $(this).find('span:not(.newMenuItem):not(.cloudMenuItem)').text();
    switch (e.which)
    {
        case 1:
            cloudInfoLinkClick($(this).attr('href'), $(this).attr('rel'), text, e.ctrlKey, localInfo);
            break;
        case 2:
            cloudInfoLinkClick($(this).attr('href'), $(this).attr('rel'), text, true, localInfo);
            break;
        case 3:
            return;
    }
    return true;
});

$(document).on('click', 'a.cloudInfo', function(e) {e.preventDefault();});

$(document).on('mouseup', 'a.websiteClickNotification', function (e) {
    var rel = $(this).attr('rel');
    $.post('");
        writer.Write(LS.General.PathPrefix());
        // Notification links record their rel as the section with the notification click type. The
        // default action is not prevented, so the link still works as usual.
        writer.Write("GlobalActions.aspx?action=addwebsiteclick&section=' + htmlEncode(rel) + '&clicktype=");
        writer.Write(HttpUtility.HtmlEncode((int)LS.Enums.WebsiteClickOn.Notification));
        writer.Write(@"');
});

$(document).on('mouseup', 'a.websiteClickInfoBlock', function (e) {
    var rel = $(this).attr('rel');
    $.post('");
        writer.Write(LS.General.PathPrefix());
        // Info-block links record clicks the same way, using the info-block click type.
        writer.Write("GlobalActions.aspx?action=addwebsiteclick&section=' + htmlEncode(rel) + '&clicktype=");
        writer.Write(HttpUtility.HtmlEncode((int)LS.Enums.WebsiteClickOn.InfoBlock));
        writer.Write(@"');
});
");
    }
}

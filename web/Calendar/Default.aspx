<%@ Page Title="" Language="C#" MasterPageFile="~/helpdesk/helpdesk.master" CodeBehind="Default.aspx.cs" Inherits="calendar_calendar" EnableViewState="false" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="LS.Controllers.Helpdesk" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>

<asp:Content ID="Content1" ContentPlaceHolderID="helpdeskhead" runat="server">
    <title><%= LS.Tr.Do("Calendar", LS.Tr.TranslationEncoding.Html) %></title>
    <link rel="shortcut icon" href="<%= LS.General.PathPrefix() %>images/cal.png" type="image/png" />
    <script src="<%= LS.General.PathPrefix() %>js/jquery.textarea-expander.js" type="text/javascript"></script>
    <script src="<%= LS.General.PathPrefix() %>js/globalize.js" type="text/javascript"></script>
    <link href="<%= LS.General.PathPrefix() %>fullcalendar/fullcalendar.print.css" rel="stylesheet" media="print" />
    <script type="text/javascript" src="<%= LS.General.PathPrefix() %>fullcalendar/fullcalendar.js.aspx?<%: LS.General.GetWebversion(false) %>"></script>
    <script src="<%= LS.General.PathPrefix() %>js/JSON2.js" type="text/javascript" language="javascript"></script>
    
    <script type="text/javascript" src="<%= LS.General.PathPrefix() %>js/select2.js"></script>
    <link rel="stylesheet" type="text/css" href="<%= LS.General.PathPrefix() %>css/select2.css" />
    <script type="text/javascript" src="<%= LS.General.PathPrefix() %>js/jquery.ui.datepicker-variable.js.aspx?<%: LS.General.GetWebversion(false) %>"></script>
    <script type="text/javascript">
        var isResizingEvent = false; // disable window resize on event resize
        var isDragEvent = false;
        var first = true;
        var monthnames = [htmlEncode('<%= LS.Tr.Do("January", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("February", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("March", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("April", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("May", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("June", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("July", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("August", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("September", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("October", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("November", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("December", LS.Tr.TranslationEncoding.JavaScript) %>')];
        var monthnamesshort = [htmlEncode('<%= LS.Tr.Do("Jan", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Feb", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Mar", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Apr", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("May", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Jun", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Jul", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Aug", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Sep", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Oct", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Nov", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Dec", LS.Tr.TranslationEncoding.JavaScript) %>')];
        var daynames = [htmlEncode('<%= LS.Tr.Do("Sunday", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Monday", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Tuesday", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Wednesday", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Thursday", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Friday", LS.Tr.TranslationEncoding.JavaScript) %>'), htmlEncode('<%= LS.Tr.Do("Saturday", LS.Tr.TranslationEncoding.JavaScript) %>')];
        var daynamesshort = ['<%= LS.Tr.Do("Sun", LS.Tr.TranslationEncoding.JavaScript) %>', '<%= LS.Tr.Do("Mon", LS.Tr.TranslationEncoding.JavaScript) %>', '<%= LS.Tr.Do("Tue", LS.Tr.TranslationEncoding.JavaScript) %>', '<%= LS.Tr.Do("Wed", LS.Tr.TranslationEncoding.JavaScript) %>', '<%= LS.Tr.Do("Thu", LS.Tr.TranslationEncoding.JavaScript) %>', '<%= LS.Tr.Do("Fri", LS.Tr.TranslationEncoding.JavaScript) %>', '<%= LS.Tr.Do("Sat", LS.Tr.TranslationEncoding.JavaScript) %>'];
        var agendaStart = htmlEncode('<%= LS.Tr.Do("Start", LS.Tr.TranslationEncoding.JavaScript) %>');
        var agendaEnd = htmlEncode('<%= LS.Tr.Do("End", LS.Tr.TranslationEncoding.JavaScript) %>');
        var agendaEditevent = htmlEncode('<%= LS.Tr.Do("Edit", LS.Tr.TranslationEncoding.JavaScript) %>');
        var agendaAgents = htmlEncode('<%= LS.Tr.Do("Agents", LS.Tr.TranslationEncoding.JavaScript) %>');
        var agendaDescription = htmlEncode('<%= LS.Tr.Do("Description", LS.Tr.TranslationEncoding.JavaScript) %>');
        var agendaRepeats = htmlEncode('<%= LS.Tr.Do("Repeats", LS.Tr.TranslationEncoding.JavaScript) %>');
        var agendaDate = htmlEncode('<%= LS.Tr.Do("Date", LS.Tr.TranslationEncoding.JavaScript) %>');
        var wenttoevent = false;
        var ctrlclicked = false;
        var initstate = true;
        var scrolled = false;
        var timedout;
        var eventsloading = undefined;
        var editOpened = false;
        var filteredAgents = "<%= string.Join(",", LS.User.Current().CalendarSettings.FilteredAgents) %>".split(",");
        var filteredTeams = "<%= string.Join(",", LS.User.Current().CalendarSettings.FilteredTeams) %>".split(",");
        var filteredTypes = "<%= string.Join(",", LS.User.Current().CalendarSettings.DisabledEventTypes) %>".split(",");
        var search = "";
        var view;
        var scroll = undefined;
        $(document).ready(function () {
            $("#agentFilter").select2({
                        delimiter: ',',
                        persist: false,
                        openOnFocus: true
                    });
            
            $("#teamFilter").select2({
                        delimiter: ',',
                        persist: false,
                        openOnFocus: true
                    });
            $('#infoBalloon').addClass('prevclosing'); 
            $('#eventfilter').val('');
            $('#showoverdate').prop('checked', false);
            var date;
            <% if (currentReminder != null) { %>
                    date = new Date("<%= currentReminder.Event.Start.Year %>", "<%= currentReminder.Event.Start.Date.Month - 1 %>", "<%= currentReminder.Event.Start.Date.Day %>");
            <% } else if (currentEvent != null) { %>
                  date = new Date("<%= currentEvent.Start.Year %>","<%= currentEvent.Start.Month - 1 %>","<%= currentEvent.Start.Day %>");
            <% } %> 

            if ("<%: Request["day"] %>" != "" && "<%: Request["month"] %>" != "" && "<%: Request["year"] %>" != "") {
                date = new Date("<%: Request["year"] %>","<%: Request["month"] %>","<%: Request["day"] %>"); 
            }
            if("<%: Request["view"] %>" != "") $.post('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=saveview&view=<%= HttpUtility.UrlEncode(Request["view"]) %>');
            mode = "<%: Request["view"] %>" != "" ? "<%: Request["view"] %>" : ($("#calendar").fullCalendar('getView').name != undefined && $("#calendar").fullCalendar('getView').name != '' ? $("#calendar").fullCalendar('getView').name : '<%= defview %>');
            renderCalendar(date, function() {
                <% if (currentReminder != null) { %>  
                    if(!editOpened) {
                            editEvent(<%= HttpUtility.JavaScriptStringEncode(Request["reid"]) %>,"<%= HttpUtility.JavaScriptStringEncode(currentReminder.Event.Title) %>");
                            editOpened = true;
                    }
                <% } else if (currentEvent != null) { %>
                    if(!editOpened) {
                            editEvent(<%= HttpUtility.JavaScriptStringEncode(Request["eid"]) %>,"<%= HttpUtility.JavaScriptStringEncode(currentEvent.Title) %>");
                            editOpened = true;
                    }
                <% } %> 
            });

            initstate = false;
            
            <% if (Request["new"] != null && Request["new"] == "1") { %>
            if (window.location.hash != "added" && window.location.hash != "#added") {
                    $('#addschedule').trigger('click');
                }
            <% } %>

            setInterval(function() {
                if (window.isActive) {
                    scroll = new Array($(window).scrollTop(), $('.fc-agenda-divider').next().scrollTop());
                    renderCalendar();
                }
            }, 120000);
            setInterval(function() { setTimeline();}, 1000);
           
           $(window).trigger('resize');

           <% if (deletedEvent) { %>
                CustomAlert('<%= LS.Strings.UCaseFirst(LS.Tr.Do("this event has been deleted", LS.Tr.TranslationEncoding.JavaScript)) %>.', 'Info', 'info');
            <% } %>
        });

        $(document).on('click', '.fc-button', function () {
            renderCalendar();
        });

        function renderCalendar(date, initCallback) {
            if (!isDragEvent && !isResizingEvent) {
                var currentdate = date != undefined ? new moment(date) : $("#calendar").fullCalendar('getDate') instanceof Date ? new moment($("#calendar").fullCalendar('getDate')) : new moment(new Date());
                var endwhenlist = new Date(new Date().getFullYear() + 1, 1, 1, 0, 0, 0, 0);
                $('#calendar').fullCalendar('destroy');
                $('#calendar').fullCalendar(
                    {
                        timeFormat: 'H:mm{ - H:mm}',
                        year: currentdate.year(),
                        month: currentdate.month(),
                        date: currentdate.date(),
                        theme: true,
                        defaultView: mode != undefined && mode != '' ? mode : '<%= defview %>',
                        events: function(start, end, callback) {
                            if (!scrolled) {
                                var startdate = start.getTime();
                                var enddate = end.getTime();

                                if ($("#calendar").fullCalendar('getView').name == "list") {
                                    startdate = Date.now;
                                    enddate = endwhenlist.getTime();
                                }
                                if (eventsloading != undefined) {
                                    eventsloading.abort();
                                }

                                eventsloading = $.ajax({
                                    url: '<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=schedule&search=' +
                                        search +
                                        '&types=' +
                                        filteredTypes +
                                        '&agents=' +
                                        filteredAgents +
                                        '&teams=' +
                                        filteredTeams,
                                    type: 'POST',
                                    data: {
                                        start: startdate,
                                        end: enddate,
                                        mode: $("#calendar").fullCalendar('getView').name
                                    },
                                    success: function(data) {
                                        data = JSON.parse(data);
                                        callback(data);
                                        if (initCallback) initCallback();
                                        $('#calendarloading').hide();
                                    }
                                });
                            }
                        },

                        loading: function(bool) {
                            if (bool) {
                                $('#calendarloading').fadeIn('fast');
                            } else {
                                $('#calendarloading').hide();
                                setTimeout(function() {
                                        $('#calendarloading').hide();
                                    },
                                    200);
                            }
                        },
                        header: {
                            left: 'prev, next, today',
                            center: 'title',
                            right: 'list, month, agendaWeek, agendaDay'
                        },
                        editable: true,
                        firstDay: '<%= LS.User.Current().Firstdayofweek %>',
                        columnFormat: {
                            month: 'ddd',
                            week: 'ddd ' + '<%= LS.User.Current().JDateFormat == "dd/mm/yy" ? "d/M" : "M/d" %>',
                            day: 'dddd ' + '<%= LS.User.Current().JDateFormat == "dd/mm/yy" ? "d/M" : "M/d" %>'
                        },
                        monthNames: monthnames,
                        monthNamesShort: monthnamesshort,
                        dayNames: daynames,
                        dayNamesShort: daynamesshort,
                        buttonText: {
                            today: htmlEncode('<%= LS.Strings.UCaseFirst(LS.Tr.Do("today", LS.Tr.TranslationEncoding.JavaScript)) %>'),
                            month: htmlEncode('<%= LS.Strings.UCaseFirst(LS.Tr.Do("month", LS.Tr.TranslationEncoding.JavaScript)) %>'),
                            week: htmlEncode('<%= LS.Strings.UCaseFirst(LS.Tr.Do("week", LS.Tr.TranslationEncoding.JavaScript)) %>'),
                            day: htmlEncode('<%= LS.Strings.UCaseFirst(LS.Tr.Do("day", LS.Tr.TranslationEncoding.JavaScript)) %>')
                        },
                        minTime: '00:00',
                        maxTime: '24:00',
                        contentHeight: $(window).height() - parseInt('<%: LS.General.GetMenuHeight() + 14 %>'),
                        eventRender: function(event, element) {
                            if (<%= LS.User.Current().IsInRole(LS.Enums.Permission.EditCalendar) ? 1 : 0 %> == 0) {
                                event.disableDragging = true;
                            }
                            element.find('.fc-event-title').html("<span>" +  htmlEncode(event.title) + "</span>");
                            if(event.repeat != 0) {
                                element.find('.fc-event-inner').prepend('<img align="absbottom" src="<%= LS.General.PathPrefix() %>images/126.png" style="margin-right:3px; float: left; padding-top: 2px;"/>');
                            }
                            if (!event.editable) {
                                element.addClass("locked");
                            }  
                        },
                        eventClick: function(calEvent, jsEvent, view) {
                            if (view.name != 'list') {
                                if (ctrlclicked && calEvent.editable) copyEvent(calEvent.id);
                                else editEvent(calEvent.id);
                            }
                            return false;
                        },
                        eventMouseover: function(calEvent, jsEvent, view) {
                            return false;
                        },
                        eventMouseout: function(calEvent, jsEvent, view) {
                            clearTimeout(window.timeout);
                            window.timeout = setTimeout(function() {
                                    if (!($('#infoBalloon:hover').length == 1)) {
                                        $('#infoBalloon p').html('');
                                        $('#infoBalloon').css('display', 'none');
                                    }
                                },
                                300);
                        },
                        viewDisplay: function(view) {
                            if(mode != view.name) $.post('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=saveview&view=' + view.name);
                            if (first) {
                                first = false;
                            } else {
                                window.clearInterval(timelineInterval);
                            }
                            timelineInterval = window.setInterval(setTimeline, 300000);
                            try {
                                setTimeline();
                            } catch (err) {
                            }
                            if (view.name == "list") {
                                $('#expanddays').parent().removeClass('hidden');
                                $('#expandevents').parent().removeClass('hidden');
                                $('.agenda-eventdata').css('display', 'none');
                            } else {
                                $('#expanddays').parent().addClass('hidden');
                                $('#expandevents').parent().addClass('hidden');
                            }
                            mode = $("#calendar").fullCalendar('getView').name != undefined &&
                                $("#calendar").fullCalendar('getView').name != ''
                                ? $("#calendar").fullCalendar('getView').name
                                : '<%= defview %>';
                        },
                        dayClick: function(date, allDay, jsEvent, view) {
                            <% if (LS.User.Current().IsInRole(LS.Enums.Permission.EditCalendar)) { %>
                            StandardDialog('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=scheduleinfo&allday=' + (allDay ? '1' : '0') + '&date=' + date.getFullYear() + '-' + (date.getMonth() + 1) + '-' + date.getDate() + '%20' + date.getHours() + '%3A' + date.getMinutes(),
                                '<%= LS.Tr.Do("New scheduled event", LS.Tr.TranslationEncoding.JavaScript) %>',
                                function(dat) {
                                    dat = JSON.parse(dat);
                                    if (dat.Error == false) {
                                        var eventobject = new Object();
                                        eventobject.id = dat.AddedRows[2][0];
                                        eventobject.title = dat.AddedRows[0][0];
                                        eventobject.start = new Date(dat.AddedRows[3][0]);
                                        eventobject.description = dat.AddedRows[1][0];
                                        eventobject.end = new Date(dat.AddedRows[4][0]);
                                        eventobject.allDay = dat.AddedRows[6][0] == '1' ? true : false;
                                        eventobject.color = dat.AddedRows[5][0];
                                        eventobject.ticketid = '0';
                                        eventobject.agents = dat.AddedRows[7][0];
                                        eventobject.agentids = dat.AddedRows[8][0];
                                        eventobject.teamids = dat.AddedRows[9][0];
                                        eventobject.creator = dat.AddedRows[10][0];
                                        eventobject.creatorid = dat.AddedRows[11][0];
                                        eventobject.typeid = dat.AddedRows[12][0];
                                        eventobject.df = '<%= LS.User.Current().JDateFormat %>';

                                        $('#calendar').fullCalendar('renderEvent', eventobject, true);
                                        renderCalendar();
                                        if (dat.AddedRows[13][0] == "False") removeEventNotification(eventobject.id);
                                    } else {
                                        $('.verror').html('');
                                        if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0
                                        )
                                            $('#DialogLoader')
                                                .parent()
                                                .find('.ui-dialog-buttonpane .verror')
                                                .html($('#DialogLoader')
                                                    .parent()
                                                    .find('.ui-dialog-buttonpane .verror')
                                                    .html() +
                                                    '<span class="rred">' +
                                                    dat.Emsg +
                                                    '</span>');
                                        else
                                            $('#DialogLoader')
                                                .parent()
                                                .find('.ui-dialog-buttonpane')
                                                .prepend('<div class="verror" style="float: left;" data-cy="errormessage"><span class="rred">' +
                                                    dat.Emsg +
                                                    '</span><br></div>');
                                        return false;
                                    }
                                },
                                undefined,
                                undefined,
                                undefined,
                                {
                                    confirmCheck: function(form) {
                                        var message = "";
                                        var start = new moment($("#startdate").val() + " " + $("#txtStart").val(),
                                            "<%= LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime) %>");
                                        var end = new moment($("#enddate").val() + " " + $("#txtEnd").val(),
                                            "<%= LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime) %>");
                                        if (!form
                                            .find("#alllday")
                                            .is(":checked") &&
                                            moment.duration(end.diff(start)).asDays() > 1) {
                                            message =
                                                "<%= LS.Tr.Do("The event's duration is larger than a day. Are you sure this is correct?", LS.Tr.TranslationEncoding.JavaScript) %>";
                                        }
                                        return message;
                                    }
                                });
                            <% } %>
                            return false;
                        },
                        eventResize: function (event, dayDelta, minuteDelta, revertFunc, jsEvent, ui, view) {
                            if(event.repeat == '0' && event.canedit) {
                                resizeDrop(event, dayDelta, minuteDelta, false, revertFunc, 'eventresize');
                            }
                            else {
                                revertFunc();
                                CustomAlert(htmlEncode('<%= LS.Tr.Do("Repeating events need to be adjusted manually", LS.Tr.TranslationEncoding.JavaScript) %>'));
                            }
                        },
                        eventDragStart: function(event, jsEvent, ui) {
                            $('.tempclone').remove();
                            if (ctrlclicked) {
                                var clone = $('.fc-event .fc-event-inner[data-id="' + event.id + '"]').parent().clone();
                                clone.addClass('tempclone');
                                $('.fc-event .fc-event-inner[data-id="' + event.id + '"]').parent().parent().append(clone);
                            }
                            else $('.fc-event .fc-event-inner[data-id="' + event.id + '"]').addClass('movingevent');
                            popup_dont_show = true;     //make sure popup stay away until drop
                            dclear();                   //remove popup
                            isDragEvent = true;
                        },
                        eventDragStop: function(event) {
                            $('.tempclone').remove(); 
                            $('.fc-event .fc-event-inner[data-id="' + event.id + '"]').removeClass('movingevent');
                            isDragEvent = false;
                            popup_dont_show = false;
                        },   
                        eventDrop: function (event, dayDelta, minuteDelta, allDay, revertFunc, jsEvent, ui, view) {
                            if(event.repeat == '0' && event.canedit) {
                                $('.tempclone').remove();
                                $('.fc-event .fc-event-inner[data-id="' + event.id + '"]').removeClass('movingevent');
                                if(ctrlclicked) dragCopy(event, dayDelta, minuteDelta, allDay, revertFunc);
                                else resizeDrop(event, dayDelta, minuteDelta, allDay, revertFunc, 'eventdrop');
                            }
                            else {
                                revertFunc();
                                CustomAlert(htmlEncode('<%= LS.Tr.Do("Repeating events need to be adjusted manually", LS.Tr.TranslationEncoding.JavaScript) %>'));
                            }
                        },
                        eventResizeStart: function (event) {
                            isResizingEvent = true;
                        },
                        eventResizeStop: function () {
                            isResizingEvent = false; 
                        },
                        complete: function() {
                            $('.fc-button-list').text('<%= LS.Tr.Do("agenda", LS.Tr.TranslationEncoding.JavaScript) %>');
                            $('.fc-header').css('width', $('#calendar').width());
                            calculateCalendarSize();
                        }
                    });

                    $('.fc-header-left').append('<span class="fc-header-space"></span></span><input type="hidden" id="calendardate"/></span><span class="fc-button fc-button-refresh ui-state-default ui-corner-left ui-corner-right" data-cy="calendar-refresh" unselectable="on" style="-moz-user-select: none;">' + htmlEncode('<%= LS.Strings.UCaseFirst(LS.Tr.Do("refresh", LS.Tr.TranslationEncoding.JavaScript)) %>') + '</span>');
                    $("#calendardate").datepicker({
                        buttonImage: '<%= LS.General.PathPrefix() %>images/cal.png',
                        buttonImageOnly: true,
                        showOn: 'both',
                        buttonText: '<%= LS.Tr.Do("Select a date", LS.Tr.TranslationEncoding.JavaScript) %>...',
                        onSelect: function (dateText, inst) {
                            if ($("#calendar").fullCalendar('getView').name === 'list') $('#calendar').fullCalendar('changeView', 'agendaDay');
                            
                            if('<%= LS.User.Current().JDateFormat %>' === 'dd/mm/yy') $('#calendar').fullCalendar('gotoDate', dateText.split('/')[2], parseInt(dateText.split('/')[1]) - 1,   parseInt(dateText.split('/')[0]));
                            else if('<%= LS.User.Current().JDateFormat %>' === 'yy-mm-dd') $('#calendar').fullCalendar('gotoDate', dateText.split('-')[0], parseInt(dateText.split('-')[1]) - 1,   parseInt(dateText.split('-')[2]));
                            else $('#calendar').fullCalendar('gotoDate', dateText.split('/')[2], parseInt(dateText.split('/')[0]) - 1,   parseInt(dateText.split('/')[1]));
                        },
                        firstDay: '<%= LS.User.Current().Firstdayofweek %>',
                        beforeShow: function() {
                            setTimeout(function() {$("#ui-datepicker-div").css({'top':'100px','right':'100px'});}, 1);
                        }
                    });
            
                    $("#calendardate").next().css({ 'margin-top': '5px', 'margin-right': '10px', 'cursor': 'pointer' });
                    $('#expanddays').parent().remove();
                    $('#expandevents').parent().remove();
                    $('.fc-content').prepend('<span id="daysexpandparent" class="hidden"><a href="#" id="expanddays" data-expanded="1" style="border:1px solid rgb(197, 197, 197); padding: 5px; border-radius: 3px; background: whitesmoke; display: inline-block;text-decoration: none"><img src="<%= LS.General.PathPrefix() %>images/collapse.gif" style="margin-right:5px"><span>' + htmlEncode('<%= LS.Tr.Do("Collapse days", LS.Tr.TranslationEncoding.JavaScript) %>') + '</span></a></span>');

                    $(window).on('resize', function () {
                        if (!isResizingEvent) {
                            calculateCalendarSize();
                        }
                    });

                    if ($("#calendar").fullCalendar('getView').name == 'list') {
                        $('#expanddays').parent().removeClass('hidden');
                        $('#expandevents').parent().removeClass('hidden');
                    }
                    else {
                        $('#expanddays').parent().addClass('hidden');
                        $('#expandevents').parent().addClass('hidden');
                    }

                    $('.fc-header-left .fc-button-next, .fc-header-left .fc-button-prev').addClass('ui-state-hover').css('opacity', '0.75'); 
        }
        }
        
        function calculateCalendarSize()
        {
            $('#calendar').fullCalendar('option', 'contentHeight', $(window).height() - parseInt('<%: LS.General.GetMenuHeight() + (LS.User.Current().IsInRole(LS.Enums.Permission.Admin) ? 40 : 70) %>') - 56);
            $('.fc-header').css('width', $('#calendar').width());
            
            setTimeout(function() {
                $('#calendarMenuLeft').css('height', parseInt($(window).height()) - parseInt('<%= LS.General.GetMenuHeight() + 31 %>') + 'px');
                if(scroll != undefined) {
                    $(window).scrollTop(scroll[0]);
                    $('.fc-agenda-divider').next().scrollTop(scroll[1]);
                }
            }, 100);
        }
        
        function setTimeline(view) {
            var parentDiv = jQuery(".fc-agenda-slots:visible").parent();
            var timeline = parentDiv.children(".timeline");
            if (timeline.length == 0) { //if timeline isn't there, add it
                timeline = jQuery("<hr>").addClass("timeline");
                parentDiv.prepend(timeline);
            }

            var curTime = new Date();

            var curCalView = jQuery("#calendar").fullCalendar('getView');
            if (curCalView.visStart < curTime && curCalView.visEnd > curTime) {
                timeline.show();
            } else {
                timeline.hide();
                return;
            }

            var curSeconds = (curTime.getHours() * 60 * 60) + (curTime.getMinutes() * 60) + curTime.getSeconds();
            var percentOfDay = curSeconds / 86400; //24 * 60 * 60 = 86400, # of seconds in a day
            var topLoc = Math.floor(parentDiv.height() * percentOfDay);

            timeline.css("top", topLoc + "px");

            if (curCalView.name == "agendaWeek") { //week view, don't want the timeline to go the whole way across
                var dayCol = jQuery(".fc-today:visible");
                var left = dayCol.position().left + 1;
                var width = dayCol.width()-2;
                timeline.css({
                    left: left + "px",
                    width: width + "px"
                });
            }
        }

        // end calendar rendering


        $(document).on('click', '.delevent', function (e) {
            e.preventDefault();
            var element = $(this).parent().prev().find('a');
            CustomConfirmdialog('Are you sure you want to delete this scheduled event?', function (data) {
                if (data) {
                    $.post('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=deleteevent&id=' + element.attr('data-id')).fail(function (xhr, textStatus, errorThrown) {
                        CustomAlert(xhr.responseText, "Error", "error");
                    }).done(function () {
                        $('#calendar').fullCalendar('removeEvents', element.attr('data-id'));
                        element.parent().parent().remove();
                        removeEventNotification(element.attr('data-id'));
                    });
                }
                else return false;
            });
        });

        //filters

        $(document).on('keyup', '#eventfilter', function () {
            clearTimeout(window.timeout);
            window.timeout = setTimeout(function () {
                search = $('#eventfilter').val().toLowerCase();
                renderCalendar();
            }, 500);
        });

        $(document).on('keydown', '#eventfilter', function (e) {
            if (e.which === 13) e.preventDefault();
        });

        function checkSearchFilter(event) {
            var show = true; 
            var search = $('#eventfilter').val().toLowerCase();
            if (search != '') {
                if(event.title.toLowerCase().indexOf(search) == -1) show = false;
            }
            return show;
        }

        $(document).on('click', '#eventtypes tr', function () {
            $(this).toggleClass('inactive');
            $(this).find(".eventTypeCheck").toggle();
            var ids = "";
            $.each($("#eventtypes tr.inactive"), function() {
                if(ids != "") ids += ",";
                ids += $(this).data("typeid");
            });
            filteredTypes = ids.split(",");;
            $.post('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=changeEventTypeFilter&ids='+ids);
            renderCalendar();
        });

        function checkTypesFilter(event) {
            var show = true;
            if(filteredTypes.indexOf(event.typeid.toString()) != -1) {
                show = false;
            }
            return show;
        }

        $(document).on('change', '#agentFilter', function () {
            var ids = $(this).val() != null ? $(this).val() : "";
            $.post('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=changeAgentFilter&ids='+ids);
            filteredAgents = ids;
            renderCalendar();
        });

        function checkAgentFilter(event) {
            var show = true;
            if(filteredAgents.length > 0) {
                $.each(filteredAgents, function(index, value) {
                    if(value != "" && event.agentids.split(",").indexOf(value) == -1) {
                        show = false;
                    }
                });
            }
            return show;
        }
        
        $(document).on('change', '#teamFilter', function () {
            var ids = $(this).val() != null ? $(this).val() : "";
            $.post('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=changeTeamFilter&ids='+ids);
            filteredTeams = ids;
            renderCalendar();
        });

        function checkTeamFilter(event) {
            var show = true;
            if(filteredTeams.length > 0){
                $.each(filteredTeams, function(index, value) {
                    if(value != "" && event.teamids.split(",").indexOf(value) == -1) {
                        show = false;
                    }
                });
            }
            return show;
        }


        $(document).on('click', '#alleventtypes', function () {
            $('#eventtypes').toggle();
            if ($(this).find('span').hasClass('active')) {
                $(this).find('span').html('&#x25B4;');
                $(this).find('span').removeClass('active');
            }
            else {
                $(this).find('span').html('&#x25BE;');
                $(this).find('span').addClass('active');
            }
        });

        function strTimeToMinutes(str_time) {
            var arr_time = str_time.split(":");
            var hour = parseInt(arr_time[0]);
            var minutes = parseInt(arr_time[1]);
            return ((hour * 60) + minutes);
        }

        jQuery.expr[':'].Contains = function (a, i, m) {
            return (a.textContent || a.innerText || "").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
        };
        

        $(document).on('click', '.fc-agenda-days .fc-mon, .fc-agenda-days .fc-tue, .fc-agenda-days .fc-wed, .fc-agenda-days .fc-thu, .fc-agenda-days .fc-fri, .fc-agenda-days .fc-sat, .fc-agenda-days .fc-sun', function () {
            var thedate = $(this).html();
            if (thedate.length > 3) {
                thedate = thedate.substr(4, thedate.length - 4);
                var calDate = new Date($('#calendar').fullCalendar('getDate'));
                var year = parseInt(calDate.getFullYear());
                var day = thedate.split('/')[1];
                var month = thedate.split('/')[0];
                <% if (LS.User.Current().JDateFormat == "dd/mm/yy") { %>
                    day = thedate.split('/')[0];
                    month = thedate.split('/')[1]; 
                <% } %>
                if (parseInt(month) == 12 && (calDate.getMonth() == 0)) year -= 1;
                if (parseInt(month) == 1 && (calDate.getMonth() == 11)) year += 1;
                $('#calendar').fullCalendar('changeView', 'agendaDay');
                $('#calendar').fullCalendar('gotoDate', year, parseInt(month) - 1, day);
            }
        });

        $(document).on('click', '.fc-button-refresh', function () {
            renderCalendar();
        });

        $(document).on('click', '.editevent', function (e) {
            e.preventDefault();
            <% if (LS.User.Current().IsInRole(LS.Enums.Permission.EditCalendar)) { %>
            editEvent($(this).attr('rel'));
            <% } %>
        });

        function editEvent(id, title) {
            var eventobject = $('#calendar').fullCalendar('clientEvents', id)[0];
            title = title == undefined ? eventobject.title : title;
            StandardDialog('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=scheduleinfo&id=' + id, '<%= LS.Tr.Do("Schedule event", LS.Tr.TranslationEncoding.JavaScript) %>: ' + title, function (data) {
                data = JSON.parse(data);
                if (data.Error == false) {
                    heartbeat();
                    renderCalendar();
                    if (data.AddedRows[13][0] != "False") removeEventNotification(id);
                }
                else {
                $('.verror').html('');
                    if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class="rred">' + data.Emsg + '</span>');
                    else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class="verror" style="float: left;" data-cy="errormessage"><span class="rred">' + data.Emsg + '</span><br></div>');
                    return false;
                }
            }, undefined, undefined, undefined,
                {
                    confirmCheck : function(form) {
                        var message = "";
                        var start = new moment($("#startdate").val() + " " + $("#txtStart").val(), "<%= LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime) %>");
                        var end = new moment($("#enddate").val()  + " " + $("#txtEnd").val(), "<%= LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime) %>");
                        if (!form.find("#alllday").is(":checked") && moment.duration(end.diff(start)).asDays() > 1) {
                            message = "<%= LS.Tr.Do("The event's duration is larger than a day. Are you sure this is correct?", LS.Tr.TranslationEncoding.Html) %>";
                        }
                        return message;
                    }
                });
        }

        function resizeDrop(event, dayDelta, minuteDelta, allDay, revertFunc, action) {
            $.post('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=' + action, { "id": event.id, "days": dayDelta, "minutes": minuteDelta, "allday": allDay ? "1" : "0" })
                .done(function (data) {
                    var menuelement = $('#calendarMenuLeft table a[rel="' + event.id + '"]');
                    if (data == '0') {
                        event.className = 'overdate';
                        menuelement.css('color', 'grey');
                        menuelement.addClass('overdate');
                    }
                    else {
                        menuelement.css('color', '');
                        menuelement.removeClass('overdate');
                        event.className = '';
                    }
                    $('#calendar').fullCalendar('updateEvent', event);
                    removeEventNotification(event.id);
                })
                .fail(function (xhr, textStatus, errorThrown) {
                    revertFunc();
                    CustomAlert(xhr.responseText, "Error", "error");
            });
        }

        $(document).on('click', '.agenda-header', function () {
            var hide = true;
            if ($(this).find('span').hasClass('active')) {
                $(this).find('span').html('&#x25B4;');
                $(this).find('span').removeClass('active');
            }
            else {
                $(this).find('span').html('&#x25BE;');
                $(this).find('span').addClass('active');
                hide = false;
            }
            var cont = true;
            var element = $(this);
            while (cont) {
                if (element.next().hasClass('agenda-event')) {
                    if (hide) element.next().hide();
                    else element.next().show();
                    element = element.next();
                }
                else cont = false;
            }
        });

        $(document).on('click', '#expanddays', function (e) {
            e.preventDefault();
            if ($(this).attr('data-expanded') == '0') {
                $('.agenda-event').show();
                $(this).find("span").text('<%= LS.Tr.Do("Collapse days", LS.Tr.TranslationEncoding.JavaScript) %>');
                $(this).find("img").attr("src", "<%= LS.General.PathPrefix() %>images/collapse.gif");
                $('.agenda-header span').html('&#x25BE;');
                $('.agenda-header span').addClass('active');
                $(this).attr('data-expanded', '1');
            }
            else {
                $('.agenda-event').hide();
                $(this).find("span").text('<%= LS.Tr.Do("Expand days", LS.Tr.TranslationEncoding.JavaScript) %>');
                $(this).find("img").attr("src", "<%= LS.General.PathPrefix() %>images/expand.gif");
                $('.agenda-header span').html('&#x25B4;');
                $('.agenda-header span').removeClass('active');
                $(this).attr('data-expanded', '0');
            }
        });

        $(document).on('click', '#expandevents', function (e) {
            e.preventDefault();
            if ($(this).attr('data-expanded') == '0') {
                $('.agenda-eventdata').show();
                $(this).text('<%= LS.Tr.Do("Collapse events", LS.Tr.TranslationEncoding.JavaScript) %>');
                $('.agenda-event-title').next().html('&#x25BE;');
                $('.agenda-event-title').next().addClass('active');
                $(this).attr('data-expanded', '1');
            }
            else {
                $('.agenda-eventdata').hide();
                $(this).text('<%= LS.Tr.Do("Expand events", LS.Tr.TranslationEncoding.JavaScript) %>');
                $('.agenda-event-title').next().html('&#x25B4;');
                $('.agenda-event-title').next().removeClass('active');
                $(this).attr('data-expanded', '0');
            }
        });

        $(document).on('click', '#addschedule', function(e) {
            e.preventDefault();
            var date = new Date($.now());
            window.location.hash = "added";
            StandardDialog('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=scheduleinfo&allday=0&date=' + date.getFullYear() + '-' + (date.getMonth() + 1) + '-' + date.getDate() + '%20' + date.getHours() + '%3A' + date.getMinutes(), '<%= LS.Tr.Do("New scheduled event", LS.Tr.TranslationEncoding.JavaScript) %>', function (dat) {
                dat = JSON.parse(dat);
                if (dat.Error == false) {
                    renderCalendar();
                }
                else {
                $('.verror').html('');
                    if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class="rred">' + dat.Emsg + '</span>');
                    else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class="verror" style="float: left;" data-cy="errormessage"><span class="rred">' + dat.Emsg + '</span><br></div>');
                    return false;
                }
            }, undefined, undefined, undefined,
                            {
                                confirmCheck : function(form) {
                                    var message = "";
                                    var start = new moment($("#startdate").val() + " " + $("#txtStart").val(), "<%= LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime) %>");
                                    var end = new moment($("#enddate").val()  + " " + $("#txtEnd").val(), "<%= LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime) %>");
                                    if (!form.find("#alllday").is(":checked") && moment.duration(end.diff(start)).asDays() > 1) {
                                        message = "<%= LS.Tr.Do("The event's duration is larger than a day. Are you sure this is correct?", LS.Tr.TranslationEncoding.Html) %>";
                                    }
                                    return message;
                                }
                            });
        });

        $(document).on('click', '.fc-button-list', function() {
            $('#agendaTitle').text(('<%= LS.Tr.Do("All upcoming / running events", LS.Tr.TranslationEncoding.JavaScript) %>'));
        });
        
        $(document).on('mouseover', '.fc-header-left .fc-button-next, .fc-header-left .fc-button-prev', function () {
            $(this).css('opacity', '1');   
        });
        
        $(document).on('mouseout', '.fc-header-left .fc-button-next, .fc-header-left .fc-button-prev', function () {
            $(this).addClass('ui-state-hover');
            $(this).css('opacity', '0.75'); 
        });
        
        $(document).on('keydown', function(e){
            if(!ctrlclicked && e.which == 17) {
                ctrlclicked = true;
                $.each($('.fc-event'), function() {
                    if (!$(this).is(".locked")) {
                        $(this).addClass('copyable');
                    }
                });
            }
        });
        $(document).on('keyup', function(e){
            if(e.keyCode == 17) {
                $('.fc-event').removeClass('copyable');
                ctrlclicked = false;
            }
        });
        
        function copyEvent(eventid) {
            StandardDialog('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=cloneevent&id=' + eventid, 'Clone event', function (dat) {
                dat = JSON.parse(dat);
                if (dat.Error == false) {
                    renderCalendar();
                }
                else {
                    CustomAlert(dat.Emsg, "Error", "error");
                    return false;
                }
            }, undefined, undefined, undefined,
                            {
                                confirmCheck : function(form) {
                                    var message = "";
                                    var start = new moment($("#startdate").val() + " " + $("#txtStart").val(), "<%= LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime) %>");
                                    var end = new moment($("#enddate").val()  + " " + $("#txtEnd").val(), "<%= LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.DateTime) %>");
                                    if (!form.find("#alllday").is(":checked") && moment.duration(end.diff(start)).asDays() > 1) {
                                        message = "<%= LS.Tr.Do("The event's duration is larger than a day. Are you sure this is correct?", LS.Tr.TranslationEncoding.Html) %>";
                                    }
                                    return message;
                                }
                            });
        }
        
        function dragCopy(event, dayDelta, minuteDelta, allDay, revertFunc) {
            revertFunc();
            $.post('<%= LS.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=dragcopy', { "id": event.id, "days": dayDelta, "minutes": minuteDelta, "allday": allDay ? "1" : "0" })
                .done(function (data) {
                    renderCalendar();
                    removeEventNotification(event.id);
                })
                .fail(function (xhr, textStatus, errorThrown) {
                    CustomAlert(xhr.responseText, "Error", "error");
            });
        }

        $(document).on('click', '.fc-button-today', function() {
            setTimeout(function() { $('.fc-button-refresh').trigger('click'); }, 50);
        });
       
    </script>

    <style type="text/css">
        #minwidth {
            overflow-y: hidden;
        }

        #Maincontent {
            margin-top: <%: LS.General.GetMenuHeight() + 30 %>px;
        }
       
        #hdcontent {
            overflow: visible;
            margin-top: <%: LS.General.GetMenuHeight() + (LS.User.Current().IsInRole(LS.Enums.Permission.Admin) ? 28 : 58) %>px;
        }

        #fastactionsbar 
        {
            height: 35px; 
            width: 100%; 
            position: fixed;
            top: <%: LS.General.GetMenuHeight() + (LS.User.Current().IsInRole(LS.Enums.Permission.Admin) ? 0 : 30) %>px;
            left: 0px;
            background-color: #FFFFFF;
            border-bottom: 1px solid #CCCCCC;
            box-shadow: none;
        }
        #underactionsbar 
        {
            height: 2px;
            margin-bottom: 4px;
            width: 100%;
        }
        #calendarMenuLeft 
        {
            border-right: 1px solid #B6B6B6;
            left: 0;
            position: fixed;
            top: <%: LS.General.GetMenuHeight() + (LS.User.Current().IsInRole(LS.Enums.Permission.Admin) ? 35 : 65) %>px;
            width: 200px;
            background-color: #ffffff;
            z-index: 80;
            overflow-x: hidden;
            overflow-y: auto;  
            height: 100%;
        }
            
        #calendar {
            width: 100%;
            overflow: auto;
        }
        
        a.fc-event 
        {
            color: white;  
        }
        
        div.fc-event 
        {
            box-shadow: 3px 3px 6px #333333;
        }
        
        a.fc-event:hover
        {
            color: #ddf;   
        }
        
        #calendarMenuLeft table table 
        {
            table-layout: fixed;   
        }
        
        #calendarMenuLeft table table tr td, #eventtypes tr td
        {
            text-overflow: ellipsis; 
            overflow: hidden;
        }
        
        #eventtypes tr td 
        {
            height: 25px;   
        }
        
        #calendarMenuLeft table table tr td a, #eventtypes tr td div
        {
            text-overflow: "..."; 
            white-space: nowrap;
            margin-top: 4px;        
            word-wrap: break-word;
        }
        
        .scheduletypecolor 
        {
            display: inline-block; 
            position: relative; 
            height: 11px; 
            width: 11px; 
            border-radius: 2px 2px 2px 2px;  
            margin-left: 5px; 
            line-height: 12px; 
            margin-bottom: 5px;
        }
        
        #eventtypes tr:hover
        {
            color: #000;
            cursor: pointer;
            background-color: whitesmoke;
        }
        
        #eventtypes tr.inactive
        {
            opacity:0.4;
        }
        
        .hidden 
        {
            display: none;   
        }
        
        .hidden2
        {
            display: none;   
        }
        
        .filterhidden 
        {
            display: none;   
        }
        
        .fc-header 
        {
            z-index: 95;   
            position: fixed;
            top: <%: LS.General.GetMenuHeight() + (LS.User.Current().IsInRole(LS.Enums.Permission.Admin) ? 5 : 35) %>px
        }
        
        .fc-content 
        {
            margin-top: 7px;
        }
        
        .fc-header-title
        {
            margin-top: 4px;  
            position: relative;
        }
        
        td.fc-header-right {
            padding-right: 25px
        }
        
        .timeline {
            position: absolute;
            border: none;
            border-top: 2px solid #ff5555;
            width: 100%;
            margin: 0;
            padding: 0;
            z-index: 999;
        }
        
        .ui-widget-content.fc-today 
        {
            background: #acf;  
            border: solid 1px lightskyblue;
        }
        
        .fc-header-title h2
        {
            font-weight: bold;  
        }
        
        .fc-agenda-days .fc-mon:hover, .fc-agenda-days .fc-tue:hover, .fc-agenda-days .fc-wed:hover, .fc-agenda-days .fc-thu:hover, .fc-agenda-days .fc-fri:hover, .fc-agenda-days .fc-sat:hover, .fc-agenda-days .fc-sun:hover 
        {
            cursor: pointer;
            text-decoration: underline;
        }

        .fc-button-refresh:hover, .agendabtn:hover 
        {
            background: url("<%= LS.General.PathPrefix() %>css/Ralvorix/images/ui-bg_glass_75_d0e5f5_1x400.png") repeat-x scroll 50% 50% #D0E5F5;
            border: 1px solid #79B7E7;
            color: #1D5987;
            font-weight: bold;
            z-index: 2;
        }
        
        .fc-header .fc-button {
            margin-bottom: 0; 
            vertical-align: top;
        }
        
        .fc-header-title h2 {
            margin-bottom: 0px;
        }
        
        #agendalist 
        {
            position: absolute;
            top: 130px;
            left: 150px;   
        }
        
        .fc-view-list 
        {
            margin: auto;   
        }
        
        #alleventtypes:hover, #allevents:hover, #allevents2:hover, #allevents3:hover
        {
            color: #11115e;
        }
        .copyable 
        {
            cursor: copy;
        }
        .movingevent 
        {
            cursor: move!important;   
        }
        .editevent 
        {
            color: #0084b4;
        }
        .editevent:hover
        {
            color: #ff6600;
            text-decoration: underline;
        }
        .agenda-header 
        {
            float: left;
            width: 98%; 
        }
        .agenda-event 
        {
            display: inline-block;
            width: 550px;
            margin-left: 25px;
            position: relative;
            padding-bottom: 20px;
        }
        
        #daysexpandparent 
        {
            margin: 18px;
            display: block;
        }
        
        .configcategory {
            border-bottom: 1px solid #b6b6b6;
            border-top: 1px solid #b6b6b6;
            cursor: pointer;
            padding-bottom: 0;
            background: #F2F2F2;
            padding: 5px 0 5px 5px;
            font-weight: bold;
            color: #494949;
        }
    </style>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="helpdeskcontent" runat="server">
    <div id="fastactionsbar">
        <div id="underactionsbar">&nbsp;</div>
        <div style="width: 200px; margin-left: 10px; float: left;">
            <% if (LS.User.Current().IsAgent() && LS.User.Current().IsInRole(LS.Enums.Permission.EditCalendar)) { %>
                <a href="#" class="btn" id="addschedule"><img src="<%= LS.General.PathPrefix() %>images/cal_add.png" width="16" height="16" align="absbottom" alt=""/>&nbsp;<%= LS.Tr.Do("New event", LS.Tr.TranslationEncoding.Html) %></a> 
            <% } %>
            <span style="color: #ffffff;">.</span>
        </div>
    </div>
    <div id="calendarMenuLeft">
                <% if (hasdemotickets) { %>
                    <div class="configcategory" id="demodata" style="border-top: none;">
                        <%= LS.Strings.UCaseFirst(LS.Tr.Do("Demo data", LS.Tr.TranslationEncoding.Html)) %>
                        &nbsp;
                        <img style="width: 16px; height: 16px;" alt="" align="absbottom" src="<%= LS.General.PathPrefix() %>images/lightbulb.png" />
                        <span style="float: right; margin-right: 10px;" class="active unicodefont">&#x25BE;</span>
                    </div>
                    <% Server.Execute(LS.General.PathPrefix() + "configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=deletedemodatadisplay&config=0"); %>
                <% } %>
                <div class="configcategory">
                    <%= LS.Tr.Do("Event filter", LS.Tr.TranslationEncoding.Html) %>
                    <img class="infoImageBalloon" style="cursor: help;margin-left: 3px; height: 14px; width: 14px;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1<%: LS.Tr.Do("Enter a part of the title of the event you want to filter on. The system will show all events containing this text.", LS.Tr.TranslationEncoding.Html) %>">
                </div>
                <div style="box-sizing: border-box;padding: 2px;">
                    <input class="stylish" type="text" id="eventfilter" style="width: 100%;"/>
                </div>
                <div class="configcategory"  id="alleventtypes">
                    <%= LS.Tr.Do("Event Types", LS.Tr.TranslationEncoding.Html) %>
                    <img class="infoImageBalloon" style="cursor: help;margin-left: 3px; height: 14px; width: 14px;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1<%: LS.Tr.Do("Disable the event types you don't want to see. These types will be hidden.", LS.Tr.TranslationEncoding.Html) %>">
                    <span style="float: right; margin-right: 10px;" class="active unicodefont">&#x25BE;</span>
                </div>
                <div>
                    <div style="overflow-y: auto; overflow-x: hidden;">
                        <table width="100%" border="0" cellpadding="2" cellspacing="1" id="eventtypes">
                            <% foreach (EventType e in eventtypes.Values) { %>
                                <tr data-typeid="<%: e.EventTypeID %>" title="<%: e.Name %>" class="<% if (LS.User.Current().CalendarSettings.DisabledEventTypes.Contains(e.EventTypeID)) Response.Write("inactive"); %>">
                                    <td style="width: 12px;padding-left: 10px"><img class="eventTypeCheck" src="<%= LS.General.PathPrefix() %>images/check.png" style="width: 12px; <% if (LS.User.Current().CalendarSettings.DisabledEventTypes.Contains(e.EventTypeID)) { %>display: none;<% } %> vertical-align: top"/></td>
                                    <td><div style="color: <%: e.Color %>"><%: e.GetNameTranslation() %></div></td>
                                </tr>
                            <% } %>
                        </table>
                    </div>
                </div>
                <div class="configcategory"><%= LS.Tr.Do("Teams", LS.Tr.TranslationEncoding.Html) %> 
                    <span style="float: right; margin-right: 10px;" class="active unicodefont">&#x25BE;</span>
                    <img class="infoImageBalloon" style="cursor: help;margin-left: 3px; height: 14px; width: 14px;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1<%: LS.Tr.Do("Selecting teams underneath will show only the events which contain one of the selected teams or contain an agent which is member of one of the selected teams.", LS.Tr.TranslationEncoding.Html) %>">
                </div>
                <div>
                    <div>
                        <select id="teamFilter" multiple="multiple" data-placeholder="<%= LS.Tr.Do("Select Teams", LS.Tr.TranslationEncoding.Html) %>" style="width: 100%;margin: 2px;">
                            <% List<Team> teams = TeamController.GetClonedCachedTeams().Values.ToList();
                               foreach (Team team in teams) { %>
                                <option style="color: <%: team.Color %>" value="<%: team.TeamID %>" <% if (LS.User.Current().CalendarSettings.FilteredTeams.Contains(team.TeamID)) Response.Write("selected"); %>><%: team.GetNameTranslation() %></option>
                            <% } %>
                        </select>
                    </div>
                </div>
                <div class="configcategory">
                    <%= LS.Tr.Do("Agents", LS.Tr.TranslationEncoding.Html) %>
                    <img class="infoImageBalloon" style="cursor: help;margin-left: 3px; height: 14px; width: 14px;" src="<%= LS.General.PathPrefix() %>images/unknown16.png" width="16" height="16" rel="1<%: LS.Tr.Do("Selecting agents underneath will show only the events which contain one of the selected agents or contain a team which has one of the selected agents as member.", LS.Tr.TranslationEncoding.Html) %>">
                    <span style="float: right; margin-right: 10px;" class="active unicodefont">&#x25BE;</span>
                </div>
                <div>
                    <div>
                        <select id="agentFilter" multiple="multiple" data-placeholder="<%= LS.Tr.Do("Select Agents", LS.Tr.TranslationEncoding.Html) %>" style="width: 100%;margin: 2px;">
                            <% List<Agent> agents = AgentController.GetClonedCachedAgents().Where(agent => agent.Value.Active).Select(agent => agent.Value).ToList();
                               foreach (Agent agent in agents) { %>
                                <option value="<%: agent.AgentID %>" <% if (LS.User.Current().CalendarSettings.FilteredAgents.Contains(agent.AgentID)) Response.Write("selected"); %>><%: agent.Client.Name %></option>
                            <% } %>
                        </select>
                    </div>
                </div>
    </div>
    <div id="calendarContent">
        <div id="calendar">
        <div id="calendarloading" style="z-index:50; position:absolute; top:0px; width:100%; height:100%;background-color:white; opacity: 0.7; "><img alt="Loading..." src="<%= LS.General.PathPrefix() %>img/spinnerLarge.gif" width="60" height="60" style="margin-left:45%;"/></div>
        </div>
    </div>
</asp:Content>

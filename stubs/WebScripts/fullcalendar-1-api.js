// Stand-in for the FullCalendar 1 API that the calendar page (Calendar/Default.aspx) calls, which no registry serves (npm's
// fullcalendar starts at 2.3.1). It follows FullCalendar 3 in the same file (build/Web/scripts.tsv) and hands the calendar on to
// it: $(el).fullCalendar(options) and the methods the page calls take and give FullCalendar 1's forms (Dates, the
// year/month/date options, 'H:mm{ - H:mm}' formats, dayDelta and minuteDelta, viewDisplay, visStart/visEnd, v1 class names,
// an event's className as a string).
(function ($) {
    // loaded again (the main master and the calendar page both load this file): FullCalendar 3 above took the moment
    // methods that its first load had changed for the originals, and formats nothing right; the first load stays in use
    var first = $.fullCalendarV1;
    if (first) {
        $.fn.fullCalendar = first.plugin;
        $.fullCalendar = first.namespace;
        $.extend(moment.fn, first.moment);
        return;
    }
    var calendar = $.fn.fullCalendar;

    // a FullCalendar 3 moment as a Date of the same wall-clock time
    function toDate(m) {
        return m ? new Date(m.year(), m.month(), m.date(), m.hours(), m.minutes(), m.seconds()) : m;
    }

    // a FullCalendar 1 date format ('ddd d/M', 'H:mm{ - H:mm}') as a moment format, and whether it shows the end
    function format(f) {
        return f.replace(/\{.*\}/, '').replace(/d{1,4}|y{2,4}|t{1,2}|T{1,2}/g, function (t) {
            return t === 'd' ? 'D' : t === 'dd' ? 'DD' : t[0] === 'y' ? t.toUpperCase() : t[0] === 't' ? 'a' : t[0] === 'T' ? 'A' : t;
        });
    }

    function view(v) {
        if (v && v.start) {
            v.visStart = toDate(v.start);
            v.visEnd = toDate(v.end);
        }
        return v;
    }

    function delta(d) {
        var days = Math.trunc(d.asDays());
        return [days, Math.round(d.asMinutes() - days * 1440)];
    }

    function options(o) {
        var c = $.extend({}, o);
        if (o.year !== undefined) c.defaultDate = moment([o.year, o.month || 0, o.date || 1]);
        if (o.timeFormat) {
            c.timeFormat = format(o.timeFormat);
            c.displayEventEnd = o.timeFormat.indexOf('{') >= 0;
        }
        if (o.theme === true) c.themeSystem = 'jquery-ui';
        if (o.firstDay !== undefined) c.firstDay = parseInt(o.firstDay, 10);
        if (o.header) c.header = {};
        $.each(o.header || {}, function (k, v) { c.header[k] = v.replace(/\s*,\s*/g, ','); });
        c.views = $.extend({ list: { duration: { years: 1 } } }, o.views);
        if (o.columnFormat) $.each(o.columnFormat, function (k, v) { c.views[k] = $.extend(c.views[k], { columnHeaderFormat: format(v) }); });
        if (o.events && $.isFunction(o.events)) c.events = function (start, end, timezone, callback) { o.events.call(this, toDate(start), toDate(end), callback); };
        if (o.dayClick) c.dayClick = function (date, jsEvent, v) { return o.dayClick.call(this, toDate(date), !date.hasTime(), jsEvent, view(v)); };
        if (o.eventDrop) c.eventDrop = function (event, d, revertFunc, jsEvent, ui, v) {
            var dd = delta(d);
            return o.eventDrop.call(this, event, dd[0], dd[1], event.allDay, revertFunc, jsEvent, ui, view(v));
        };
        if (o.eventResize) c.eventResize = function (event, d, revertFunc, jsEvent, ui, v) {
            var dd = delta(d);
            return o.eventResize.call(this, event, dd[0], dd[1], revertFunc, jsEvent, ui, view(v));
        };
        c.eventRender = function (event, element, v) {
            element.find('.fc-title').addClass('fc-event-title');
            element.find('.fc-content').addClass('fc-event-inner').attr('data-id', event.id);
            if (o.eventRender) return o.eventRender.call(this, event, element, view(v));
        };
        if (o.viewDisplay) c.viewRender = function (v) { return o.viewDisplay.call(this, view(v)); };
        if (o.complete) c.eventAfterAllRender = function (v) { return o.complete.call(this, view(v)); };
        $.each(['year', 'month', 'date', 'theme', 'columnFormat', 'viewDisplay', 'complete'], function (i, k) { delete c[k]; });
        return c;
    }

    $.fn.fullCalendar = function (o) {
        var args = Array.prototype.slice.call(arguments);
        if ($.isPlainObject(o)) {
            args[0] = options(o);
            var ret = calendar.apply(this, args);
            // the v1 class names that the page looks for
            this.find('.fc-toolbar').addClass('fc-header');
            this.find('.fc-toolbar .fc-left').addClass('fc-header-left');
            this.find('.fc-view-container').addClass('fc-content');
            this.find('.fc-toolbar button').each(function () {
                var name = /fc-(\w+)-button/.exec(this.className);
                if (name) $(this).addClass('fc-button fc-button-' + name[1]);
            });
            return ret;
        }
        // an event's className given as a string (FullCalendar 3 takes a list)
        if ((o === 'updateEvent' || o === 'renderEvent') && typeof args[1].className === 'string') args[1].className = args[1].className.split(' ').filter(Boolean);
        if (o === 'gotoDate' && args.length > 2) args = [o, moment([parseInt(args[1], 10), parseInt(args[2], 10) || 0, parseInt(args[3], 10) || 1])];
        var res = calendar.apply(this, args);
        if (o === 'getDate') return res === this ? res : toDate(res);
        if (o === 'getView') return res === this ? res : view(res);
        return res;
    };
    $.fullCalendarV1 = { plugin: $.fn.fullCalendar, namespace: $.fullCalendar, moment: $.extend({}, moment.fn) };
})(jQuery);

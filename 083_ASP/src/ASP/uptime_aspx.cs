/*
 * Serves the uptime page for one asset, showing either a week or a month calendar of its power
 * states inside the asset.master layout. The constructor records once, in static fields, the files
 * the page depends on, and FrameworkInitialize registers them again on every request after
 * building the control tree. That tree binds two render methods to the master's "assethead" and
 * "assetdetail" placeholders. The first writes CSS sized from inherited fields and a jQuery script
 * that fetches calendar fragments from AssetUptime.aspx and shows hover tooltips. The second
 * writes the view links and either inlines the month calendar through Server.Execute or writes an
 * empty week container for that script to fill.
 */
namespace ASP {
    using Ralvorix;
    using System;
    using System.Data.Odbc;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Globalization;
    using System.Net.Sockets;
    using System.Resources;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    ///uptime_aspx 的 ASP.uptime_aspx 派生類別。
    ///</summary>
    public class uptime_aspx : global::uptime, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Shared by every instance, so the dependency list is built only by the first constructor
        /// that sees this flag still false.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list from GetWrappedFileDependencies; each request hands it
        /// to AddWrappedFileDependencies in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        ///uptime_aspx 的建構函式。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public uptime_aspx() {
            // Set on every construction, even after the static setup has run, because it is
            // per-instance state.
            this.AppRelativeVirtualPath = "~/uptime.aspx";
            // Only the first construction fills the list; later instances reuse the stored object.
            if ((ASP.uptime_aspx.__initialized == false)) {
                // Six entries: the page, both master pages and their code files, and the page's
                // own code file.
                string[] fileDependencies = new string[6];
                fileDependencies[0] = "~/uptime.aspx";
                fileDependencies[1] = "~/asset.master";
                fileDependencies[2] = "~/asset.master.cs";
                fileDependencies[3] = "~/main.master";
                fileDependencies[4] = "~/main.master.cs";
                fileDependencies[5] = "~/uptime.aspx.cs";
                // The list is stored in its wrapped form so FrameworkInitialize can pass it on
                // without rebuilding it.
                ASP.uptime_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                ASP.uptime_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        ///BuildControlContent1 控制項。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            // The content control renders by calling __RenderContent1 rather than rendering child
            // controls, so all of the head markup comes from that method.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        #pragma warning disable 1591
        
        /// <summary>
        /// Writes the style block and the script for the head placeholder. Sizes come from the
        /// inherited fields heightCalendarrows, heightCalendarrowsMonth, minutesPerPixel and
        /// minutesPerPixelMonth, and the lastSeen value from DsAsset.Rows[0], so that table needs
        /// at least one row before rendering.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <style type=\"text/css\">\n        /* week and asset calendar */\n        \n         #uptimeDat" +
                    "a, #uptimeWeekData {\n            position: relative;\n            margin: 2px;\n        " +
                    "} \n        #uptimeData ul, #uptimeWeekData ul {\n            padding: 0px; \n        " +
                    "}\n        #uptimeData ul li, #uptimeWeekData ul li {\n            float: left;\n     " +
                    "       list-style: none; \n            display: inline;\n        }\n        #uptimeDat" +
                    "a ul li p, #uptimeData ul li div, #uptimeWeekData ul li p, #uptimeWeekData ul li div" +
                    " {\n            font-size: 9px;\n            margin: 0px;\n        }\n        #uptimeData" +
                    " ul li p sup, #uptimeWeekData ul li p sup {\n            font-size: 8px;\n        }\n    " +
                    "    ul#calendarGradientMap, ul#calendarWeekGradientMap {\n            margin: 0px;\n    " +
                    "        float: left;\n            position: relative; \n            z-index: 50; \n    " +
                    "        border-top: 1px solid grey;\n            border-left: 1px solid grey;\n         " +
                    "   border-right: 1px solid grey;\n        }\n        #calendarWeekGradientMap li p, #ca" +
                    "lendarWeekGradientMap li div {\n            width: 75px;\n            padding-left: 5px;" +
                    "\n        }\n        #calendarHours li.first-child, #calendarWeekHours li.first-child {\n" +
                    "            margin-left: 130px;\n        }\n        #hiddendiv {\n            z-index: 11" +
                    "00;\n            background-color: white;\n            padding: 7px;\n            box-shado" +
                    "w: 3px 3px 5px #999;\n            border-radius: 3px;\n            border: solid 1px #566;" +
                    "\n        }\n        .hidden {\n            display: none;\n        }\n        .last-child " +
                    "{\n            border-bottom: 1px solid grey;\n        }\n        .assetOn {\n            " +
                    "font-size: 9px;\n            margin-left: 10px;\n            padding-top: ");
            // Integer division keeps the padding whole: with heightCalendarrows 20, (20 - 5) / 3
            // gives 5px.
            __w.Write(System.Web.HttpUtility.HtmlEncode((((heightCalendarrows - 5) 
                            / 3))));
            __w.Write("px;\n        }\n        \n        /* week calendar */\n        \n        #uptimeData {\n       " +
                    "     padding-right: 55px;\n        }\n\n        #calendarGradientMap li p, #calendarGra" +
                    "dientMap li div {\n            width: 95px;\n            padding-left: 5px;\n            pad" +
                    "ding-top: ");
            // With heightCalendarrows 20, (20 - 10) / 5 gives 2px of top padding for the week
            // rows.
            __w.Write(System.Web.HttpUtility.HtmlEncode((((heightCalendarrows - 10) 
                            / 5))));
            __w.Write("px;\n        }\n        #calendarGradientMap li {\n            white-space: nowrap;\n    " +
                    "       \n            \n        }\n        #calendarHours {\n            margin-bottom: 1" +
                    "px;\n            white-space: no-wrap;\n            margin-left: ");
            // Picks the left margin of the week hour scale for minutesPerPixel values 1 to 4; any
            // other value, larger ones included, falls through to 124px.
            if ((minutesPerPixel == 1)) {
                __w.Write("221px");
            }
            else {
                if ((minutesPerPixel == 2)) {
                    __w.Write("160px");
                }
                else {
                    if ((minutesPerPixel == 3)) {
                        __w.Write("140px;");
                    }
                    else {
                        if ((minutesPerPixel == 4)) {
                            __w.Write("131px;");
                        }
                        else {
                            __w.Write("124px;");
                        }
                    }
                }
            }
            // Month calendar rules follow; the margin below depends on minutesPerPixelMonth rather
            // than minutesPerPixel.
            __w.Write("\n        }\n        \n        /* month calendar*/\n        \n        ul#calendarWeekGradientMap" +
                    " {\n            width: 870px;\n        }\n        #calendarWeekGradientMap li" +
                    " p, #calendarWeekGradientMap li div {\n            width: 75px;\n            padding-left" +
                    ": 5px;\n        }\n        #calendarWeekHours {\n            margin-bottom: 1px;\n       " +
                    "     margin-left: ");
            // Same ladder for the month hour scale: 1 gives 200px, 2 gives 139px, 3 gives 119px, 4
            // gives 110px, and any other value gives 103px.
            if ((minutesPerPixelMonth == 1)) {
                __w.Write("200px");
            }
            else {
                if ((minutesPerPixelMonth == 2)) {
                    __w.Write("139px");
                }
                else {
                    if ((minutesPerPixelMonth == 3)) {
                        __w.Write("119px");
                    }
                    else {
                        if ((minutesPerPixelMonth == 4)) {
                            __w.Write("110px");
                        }
                        else {
                            __w.Write("103px");
                        }
                    }
                }
            }
            // The year label is absolutely positioned, so its left offset has to follow the width
            // of the month grid.
            __w.Write("\n        }\n        #calendarYear {\n            position: absolute;\n            top: -35p" +
                    "x;\n            font-weight: bold;\n            left: ");
            // Left offset of #calendarYear per minutesPerPixelMonth: 730px, 400px, 285px or 235px
            // for 1 to 4, and 200px otherwise.
            if ((minutesPerPixelMonth == 1)) {
                __w.Write("730px");
            }
            else {
                if ((minutesPerPixelMonth == 2)) {
                    __w.Write("400px");
                }
                else {
                    if ((minutesPerPixelMonth == 3)) {
                        __w.Write("285px");
                    }
                    else {
                        if ((minutesPerPixelMonth == 4)) {
                            __w.Write("235px");
                        }
                        else {
                            __w.Write("200px");
                        }
                    }
                }
            }
            // The script starts with weeksBack at 0, so the week view begins with the current
            // week.
            __w.Write("\n        }\n        #uptimeData .calendarMonthsReset \n        {\n            top: -7px;" +
                    "\n            margin-top: 25px;\n        }\n    </style>\n    <script type=\"text/javascrip" +
                    "t\">\n        $(document).ready(function() {\n            \n            var weeksBack = 0" +
                    ";\n            var month = ");
            // Seeds the script's month variable with the server's local month, 1 to 12, not the
            // browser's.
            __w.Write(System.Web.HttpUtility.HtmlEncode(System.DateTime.Now.Month));
            // The hover handler reads data attributes from the enclosing li and maps stat codes 1
            // to 5 to labels. It then builds the time range: a day difference of 1 or less than 0
            // on an 'otherday' item gives date1 to 24:00, and a difference of 1 otherwise gives
            // 00:00 to date2. A larger difference gives 00:00 to 24:00 unless the next item's stat
            // is '1'. In every other case a '?' stands for 00:00 at the start or 24:00 at the end.
            __w.Write(";\n            var xposition;\n            var yposition;\n            var yearsBack =" +
                    " 0;\n            var previousmonth = 0;\n            \n            $(document).mousemove(fu" +
                    "nction (e) {\n                xposition = e.pageX + 10;\n                yposition = e.page" +
                    "Y + 20;\n            });\n\n            /* displaying calendar dates on hover */\n\n         " +
                    "   $(document).on(\'mouseenter\', \'.calendarColor\', function () {\n                var sta" +
                    "tus = $(this).parents(\'li\').data(\'stat\');\n                switch (status) {\n             " +
                    "       case 1:\n                        status = \'Poweron\';\n                        bre" +
                    "ak;\n                    case 2:\n                        status = \'Poweroff\';\n         " +
                    "               break;\n                    case 3:\n                        status = \'S" +
                    "tart sleep\';\n                        break;\n                    case 4:\n              " +
                    "          status = \'End sleep\';\n                        break;\n                   " +
                    " case 5:\n                        status = \'Unexpected shutdown\';\n                      " +
                    "  break;\n                    default:\n                        status = \'Unknown\';\n " +
                    "                       break;\n                }\n                var date1 = $(this).pa" +
                    "rents(\'li\').data(\'date1\');\n                var date2 = $(this).parents(\'li\').data(\'date" +
                    "2\');\n                var day1 = $(this).parents(\'li\').data(\'day1\');\n                v" +
                    "ar day2 = $(this).parents(\'li\').data(\'day2\');\n                var dat = \'\';\n\n         " +
                    "       /*if ($(this).parents(\'li\').data(\'otherday\') == \'1\') {\n                    dat " +
                    "= (date1 == \'?\' ? \'00:00\' : date1) + \' - 24:00\';\n                }*/\n              " +
                    "  if((parseInt(day2) - parseInt(day1) == 1 || parseInt(day2) - parseInt(day1) < 0) && $(" +
                    "this).parents(\'li\').data(\'otherday\') == \'1\') {\n                    dat = date1 + \' -" +
                    " 24:00\';\n                }\n                else if (parseInt(day2) - parseInt(day1) =" +
                    "= 1) {\n                    dat = \'00:00 - \' + (date2 == \'?\' ? \'24:00\' : date2);\n        " +
                    "        }\n                else if (parseInt(day2) - parseInt(day1) > 1) {\n               " +
                    "     if($(this).parents(\'li\').next().data(\'stat\') != \'1\') dat = \'00:00 - 24:00\';\n   " +
                    "                 else dat = \'00:00\' + \' - \' + (date2 == \'?\' ? \'24:00\' : date2);\n      " +
                    "          }\n                else dat = (date1 == \'?\' ? \'00:00\' : date1) + \' - \' + (date2 " +
                    "== \'?\' ? \'24:00\' : date2);\n                ShowDiv(status, dat);\n            });\n\n      " +
                    "      $(document).on(\'mouseleave\', \'.calendarColor\', function () {\n                Hid" +
                    "eDiv();\n            });\n\n            function ShowDiv(stat, dat) {\n                docume" +
                    "nt.getElementById(\'hiddendiv\').style.cssText = \'display: block; position:absolute; le" +
                    "ft:\' + xposition + \'px;top:\' + yposition + \'px;\';\n                $(\'#hiddendiv\').html(" +
                    "stat + \' \' + dat);\n            }\n\n            function HideDiv() {\n                docume" +
                    "nt.getElementById(\'hiddendiv\').style.cssText = \'display: none;\';\n                $(\'#h" +
                    "iddendiv\').html(\'\');\n            }\n            \n            /* month calendar */\n          " +
                    "  \n            $(document).on(\'click\', \'#showCalendarMonths\', function (e) {\n           " +
                    "     e.preventDefault();\n                month = ");
            // Reopening the month dialog resets month, yearsBack and previousmonth, so it always
            // starts at the server's current month.
            __w.Write(System.Web.HttpUtility.HtmlEncode(System.DateTime.Now.Month));
            // Starts the markup for the month dialog; its calendarWeekData cell is filled by the
            // request below.
            __w.Write(";\n                yearsBack = 0;\n                previousmonth = 0;\n                var " +
                    "monthHtml = \'<table width=\"");
            // The table is one day of minutes at minutesPerPixelMonth per pixel plus 75px for
            // labels: with 2, 1440 / 2 + 75 gives 795px.
            __w.Write(System.Web.HttpUtility.HtmlEncode((1440 / minutesPerPixelMonth + 75)));
            __w.Write("px\" height=\"515px\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"margin-right: 1" +
                    "0px; margin-bottom: 5px;\"><tr><td valign=\"top\" id=\"calendarWeekData\"><\\/td><\\/tr><\\/" +
                    "table>\';\n                CustomAlert(monthHtml, \'Month Calendar\', \'\');\n               " +
                    " $(\'#DialogLoader2 img:first-child\').addClass(\'hidden\');\n                $(\'#DialogLo" +
                    "ader2\').css(\'max-height\', \'700px\');\n                $(\'#DialogLoader2\').css(\'overfl" +
                    "ow-x\', \'hidden\');\n                $(\"#calendarWeekData\").html(\'<img src=\"");
            // A spinner fills the cell until the response replaces its innerHTML.
            __w.Write(LS.General.PathPrefix());
            // The URL is a JavaScript string literal. The month value is joined into it by the
            // script at click time, while AssetID, minpix, height and lastSeen are fixed into the
            // page when it is written.
            __w.Write("img/spinnerLarge.gif\"/>\');\n                $.get(\'");
            __w.Write(LS.General.PathPrefix());
            __w.Write("AssetUptime.aspx?AssetID=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["AssetID"]));
            // The quote closes the script string so month, then the server-written minpix number,
            // are joined in as expressions.
            __w.Write("&action=month&month=\' + month + \'&minpix=\' + ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(minutesPerPixelMonth));
            __w.Write(" + \'&height=");
            __w.Write(heightCalendarrowsMonth);
            __w.Write("&lastSeen=");
            __w.Write(DsAsset.Rows[0]["Lastseen"]);
            // After the first month loads there is no later month to go to, so the next link is
            // hidden.
            __w.Write("\', function (data) {\n                    document.getElementById(\'calendarWeekData\').inne" +
                    "rHTML = data;\n                    $(\'#nextMonth\').addClass(\'hidden\');\n               " +
                    "     $(\'#calendarWeekLoader\').addClass(\'hidden\');\n                });\n            });\n" +
                    "\n            $(document).on(\'click\',\'#previousMonth\', function(e) {\n                e.pr" +
                    "eventDefault();\n                changeCalendarMonth(false);\n            });\n            \n" +
                    "            $(document).on(\'click\', \'#nextMonth\', function(e) {\n                e.preventDe" +
                    "fault();\n                changeCalendarMonth(true);\n            });\n            \n     " +
                    "       function changeCalendarMonth(next) {\n                $(\'#calendarWeekLoader\').r" +
                    "emoveClass(\'hidden\');\n                $(\'#calendarWeekBrowse\').addClass(\'hidden\');\n     " +
                    "           if(next) {\n                    previousmonth--;\n                    if(month =" +
                    "= 12) {\n                        month = 1;\n                        yearsBack--;\n         " +
                    "           }\n                    else month++;\n                }\n                else {" +
                    "\n                    if(month == 1) {\n                        yearsBack++;\n             " +
                    "           month = 12;\n                    } else month--;\n                    previou" +
                    "smonth++;\n                }\n                $.get(\'");
            // Each browse step asks for the chosen month with year set to how many years back it
            // lies. For example, from month 1, previous gives month 12, yearsBack 1 and
            // previousmonth 1, while next from month 12 wraps to month 1 with yearsBack
            // decremented.
            __w.Write(LS.General.PathPrefix());
            __w.Write("AssetUptime.aspx?AssetID=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["AssetID"]));
            __w.Write("&action=month&month=\' + month + \'&year=\' + yearsBack + \'&minpix=\' + ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(minutesPerPixelMonth));
            __w.Write(" + \'&height=");
            __w.Write(heightCalendarrowsMonth);
            __w.Write("&lastSeen=");
            __w.Write(DsAsset.Rows[0]["Lastseen"]);
            // previousmonth counts months behind the current one; at 0 the next link stays hidden,
            // and any step back shows it again.
            __w.Write("\', function (data) {\n                    document.getElementById(\'calendarWeekData\').inne" +
                    "rHTML = data;\n                    $(\'#calendarWeekBrowse\').removeClass(\'hidden\');\n   " +
                    "                 if(previousmonth == 0) $(\'#nextMonth\').addClass(\'hidden\');\n           " +
                    "         if(!next)$(\'#nextMonth\').removeClass(\'hidden\');\n                    $(\'#cal" +
                    "endarWeekLoader\').addClass(\'hidden\');\n                });\n            }\n\n            /* " +
                    "week browsing on main asset page */\n\n            ");
            // Outside the month view the script loads the current week as soon as the document is
            // ready. In the month view the calendar is inlined on the server instead.
            if ((Request["maindet"] != "month")) {
                __w.Write("\n                changeCalendarWeek();\n            ");
            }
            // weeksBack counts weeks before the current one: previous adds 1 and next subtracts 1
            // before reloading.
            __w.Write("\n\n            $(document).on(\'click\', \'#previousSevenDays\', function (e) {\n          " +
                    "      e.preventDefault();\n                weeksBack++;\n                changeCalendarW" +
                    "eek();\n            });\n\n            $(document).on(\'click\', \'#nextSevenDays\', function" +
                    " (e) {\n                e.preventDefault();\n                weeksBack--;\n              " +
                    "  changeCalendarWeek();\n            });\n            \n            function changeCalendarWe" +
                    "ek(skip) {\n                $(\'#calendarBrowse\').addClass(\'hidden\');\n                $" +
                    "(\'#calendarLoader\').removeClass(\'hidden\');\n                $.get(\'");
            // Requests the week that is weeksBack weeks back, using the server's minutes-per-pixel
            // and row height.
            __w.Write(LS.General.PathPrefix());
            __w.Write("AssetUptime.aspx?AssetID=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["AssetID"]));
            __w.Write("&action=week&weeksback=\' + weeksBack + \'&minpix=");
            __w.Write(minutesPerPixel);
            __w.Write("&height=");
            __w.Write(heightCalendarrows);
            __w.Write("&lastSeen=");
            __w.Write(DsAsset.Rows[0]["Lastseen"]);
            // A "No data available" reply that also holds the showdaysbefore element makes the
            // script step back one more week and retry with skip 1, which hides the next link. A
            // plain "No data available" shrinks the box to 45px and hides the hour scale. Any
            // other reply is inserted and the browse links are reset.
            __w.Write("\', function (data) {\n                    if(data.indexOf(\"No data available\") > 0 && " +
                    "data.indexOf(\"id=\\\"showdaysbefore\\\"\") > 0) {\n                        weeksBack++;\n    " +
                    "                    changeCalendarWeek(1);\n                    }\n                    e" +
                    "lse if(data.indexOf(\"No data available\") > 0) {\n                        $(\'#uptimeData" +
                    "\').css(\'height\', \'45px\');\n                        $(\'#calendarLoadingData\').html(\'<s" +
                    "pan style=\"margin-left: 120px; margin-top: 15px;\">\' + data + \'<\\/span>\');\n            " +
                    "            $(\'#calendarLoader\').addClass(\'hidden\');\n                        $(\'#calen" +
                    "darHours\').addClass(\'hidden\');\n                        $(\'#showCalendarMonths\').addCla" +
                    "ss(\'calendarMonthsReset\');\n                        if(weeksBack > 1 && !$(\'#showdaysbef" +
                    "ore\').length) $(\'#previousSevenDays\').addClass(\'hidden\');\n                        if" +
                    "(weeksBack == 0) $(\'#nextSevenDays\').addClass(\'hidden\');\n                    }\n       " +
                    "             else {\n                        $(\'#uptimeData\').css(\'height\', \'");
            // Height for loaded data: with heightCalendarrows 20, 90 + 20 * 8 gives 250px,
            // replacing the 95 + rows * 7 written into the markup.
            __w.Write((90 + (heightCalendarrows * 8)));
            // A stat of '-1' on the second item of the first row hides the previous link, so the
            // user cannot browse further back.
            __w.Write("px\');\n                        $(\'#calendarLoadingData\').html(data);\n                " +
                    "        $(\'#nextSevenDays\').removeClass(\'hidden\');\n                        if (we" +
                    "eksBack == 0) $(\'#nextSevenDays\').addClass(\'hidden\');\n                        $(\'#c" +
                    "alendarLoader\').addClass(\'hidden\');\n                        $(\'#calendarHours\').rem" +
                    "oveClass(\'hidden\');\n                        $(\'#showCalendarMonths\').removeClass(\'cale" +
                    "ndarMonthsReset\');\n                        if($(\'#calendarLoadingData ul:first-child l" +
                    "i:nth-child(2)\').data(\'stat\') == \'-1\') $(\'#previousSevenDays\').addClass(\'hidden\');\n  " +
                    "                      else $(\'#previousSevenDays\').removeClass(\'hidden\');\n            " +
                    "        }  \n                    if(skip === 1) $(\'#nextSevenDays\').addClass(\'hidden" +
                    "\');\n                    $(\'#calendarBrowse\').removeClass(\'hidden\');\n                });\n   " +
                    "         }\n\n            $(\'#nextMonth\').addClass(\'hidden\');\n            $(\'#calendarW" +
                    "eekLoader\').addClass(\'hidden\');\n        });\n    </script>\n");
        }
        
        #pragma warning restore 1591
        
        /// <summary>
        ///BuildControlContent2 控制項。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            // The detail placeholder renders by calling __RenderContent2 instead of child
            // controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        #pragma warning disable 1591
        
        /// <summary>
        /// Writes the body of the detail placeholder; nothing past the leading whitespace is
        /// written unless the current user holds the AssetUptimeReports permission.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    ");
            // This check also covers the hiddendiv element that the hover script writes its text
            // into.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.AssetUptimeReports)) {
                __w.Write(@"
    <table width=""100%"" >
        <tr><td>
        <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"" >
      <tr>
        <td><table border=""0"" cellpadding=""1"" cellspacing=""0"">
          <tr>
            <td align=""left"" valign=""middle""><img src=""");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/book_open.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" />" +
                        "<a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("uptime.aspx?AssetID=");
                // The asset id is URL-encoded here because it is placed inside an href query
                // string.
                __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
                __w.Write("&amp;maindet=week&amp;Title=Uptime : Week\" class=\"");
                // Marks the active link with seltext; with no maindet value neither link is
                // marked, though the week view is still shown below.
                if ((Request["maindet"] == "week")) {
                    __w.Write("seltext");
                }
                __w.Write("\">Week Calendar</a></td>\n            <td align=\"left\" valign=\"middle\"><img src=" +
                        "\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/book.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a hre" +
                        "f=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("uptime.aspx?AssetID=");
                __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
                __w.Write("&amp;maindet=month&amp;Title=Uptime : Month\" class=\"");
                if ((Request["maindet"] == "month")) {
                    __w.Write("seltext");
                }
                __w.Write(@""">Month Calendar</a></td>
          </tr>
        </table></td>
      </tr>
    </table>
    </td></tr>
    </table>
    ");
                // Only the exact value "month" selects the month view; any other value, or none,
                // gives the week view.
                if ((Request["maindet"] == "month")) {
                    __w.Write("\n        <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n       " +
                            "     <tr>\n                <td width=\"50%\" valign=\"middle\" class=\"compmenu\" s" +
                            "tyle=\"border-bottom: 1px solid #CCCCCC;\n                                       " +
                            "                             " +
                            "                             " +
                            "                             " +
                            "                             " +
                            "                             " +
                            "                             " +
                            "                             " +
                            "                                                border-top: 1px solid #CCCCCC;\"" +
                            ">\n                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/book.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\"\n                  " +
                            "      align=\"absbottom\" />\n                    <strong>Uptime Month Calendar" +
                            " </strong>\n                </td>\n            </tr>\n            <tr><td><div style" +
                            "=\"margin-top: 10px;\">&nbsp;</div></td></tr>\n            <tr>\n                <t" +
                            "d style=\"width: 100%;\">\n                    <table border=\"0\" cellpadding=\"0" +
                            "\" cellspacing=\"0\" style=\"margin-bottom: 5px;\">\n                        <tr>\n    " +
                            "                        <td valign=\"top\" id=\"calendarWeekData\" style=\"width: 8" +
                            "50px;\">\n                                ");
                    // Runs AssetUptime.aspx within this request, so its output lands inside the
                    // calendarWeekData cell. It passes the server's current month, minpix, height
                    // and lastSeen, with no year offset.
                    Server.Execute(LS.General.PathPrefix() 
                            + ("AssetUptime.aspx?AssetID=" 
                            + (Request["AssetID"] 
                            + ("&month=" 
                            + (DateTime.Now.Month 
                            + ("&minpix=" 
                            + (minutesPerPixelMonth 
                            + ("&height=" 
                            + (heightCalendarrowsMonth 
                            + ("&lastSeen=" // encoded: Mono's Server.Execute refuses a path holding the time's ':'
                            + System.Web.HttpUtility.UrlEncode(DsAsset.Rows[0]["Lastseen"].ToString())))))))))));
                    __w.Write("\n                            </td>\n                        </tr>\n              " +
                            "      </table>\n                </td>\n            </tr>\n        </table>\n    ");
                }
                else {
                    // Week view: writes an empty calendarLoadingData container for the ready-time
                    // script to fill.
                    __w.Write(@"
        <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
            <tr>
                <td width=""50%"" valign=""middle"" class=""compmenu"" style=""border-bottom: 1px solid #CCCCCC;
                                                        border-top: 1px solid #CCCCCC;"">
                    <img src=""");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write(@"images/book_open.png"" alt="""" width=""16"" height=""16"" hspace=""1""
                        align=""absbottom"" />
                    <strong>Uptime Week Calendar </strong>
                </td>
            </tr>
            <tr>
                <td id=""uptimeCalendar"" style=""width: 100%;"">
                    <table border=""0"" cellpadding=""0"" cellspacing=""0"" style=""margin-bottom: 5px;"">
                        <tr>
                            <td valign=""top"">
                                    <div id=""uptimeData"" style=""height: ");
                    // Starting height before the script runs: with heightCalendarrows 20, 95 + 20
                    // * 7 gives 235px.
                    __w.Write((95 
                                    + (heightCalendarrows * 7)));
                    __w.Write("px; margin-top: 10px; width: 850px;\">\n                                       " +
                            "     \n                                        <div id=\"calendarBrowse\">\n " +
                            "                                           <a class=\"calendarBrowse btn\" hre" +
                            "f=\"#\" id=\"previousSevenDays\" style=\"position: absolute; top: -7px; left: 2px; pad" +
                            "ding: 2px 6px;\" title=\"Previous 7 days\"><img width=\"12\" height=\"12\" align=\"mid" +
                            "dle\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("css\\images\\back_enabled.png\"></a>\n                                           <" +
                            "a class=\"calendarBrowse btn\" href=\"#\" id=\"nextSevenDays\" style=\"position: absolut" +
                            "e; top: -7px; left: 80px; padding: 2px 6px;\" title=\"Next 7 days\"><img width=\"12\" " +
                            "height=\"12\" align=\"middle\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("css\\images\\forward_enabled.png\"></a>\n                                        <" +
                            "/div>\n                                    \n                                   " +
                            "     <ul id=\"calendarHours\" style=\"width: 100%;\">\n                            \n  " +
                            "                                          <li style=\"width: ");
                    // Each two-hour label spans 120 minutes at minutesPerPixel per pixel, with
                    // small per-column adjustments. With 2 the widths run 59, 60, 60, 58, 60, 59,
                    // 60, 59, 61, 60 and 65px. minutesPerPixel must be nonzero, since it is the
                    // divisor.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((120 
                                    / minutesPerPixel) - 1)));
                    __w.Write("px\"><p>2<sup>00</sup></p></li>\n                                            <li " +
                            "style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((120 
                                    / minutesPerPixel)));
                    __w.Write("px\"><p>4<sup>00</sup></p></li>\n                                            <li " +
                            "style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((120 
                                    / minutesPerPixel)));
                    __w.Write("px\"><p>6<sup>00</sup></p></li>\n                                            <li " +
                            "style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((120 
                                    / minutesPerPixel) - 2)));
                    __w.Write("px\"><p>8<sup>00</sup></p></li>\n                                            <li " +
                            "style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((120 
                                    / minutesPerPixel)));
                    __w.Write("px\"><p>10<sup>00</sup></p></li>\n                                            <l" +
                            "i style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((120 
                                    / minutesPerPixel) - 1)));
                    __w.Write("px\"><p>12<sup>00</sup></p></li>\n                                            <l" +
                            "i style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((120 
                                    / minutesPerPixel)));
                    __w.Write("px\"><p>14<sup>00</sup></p></li>\n                                            <l" +
                            "i style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((120 
                                    / minutesPerPixel) - 1)));
                    __w.Write("px\"><p>16<sup>00</sup></p></li>\n                                            <l" +
                            "i style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((120 
                                    / minutesPerPixel) + 1)));
                    __w.Write("px\"><p>18<sup>00</sup></p></li>\n                                            <l" +
                            "i style=\"width: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((120 
                                    / minutesPerPixel)));
                    __w.Write("px\"><p>20<sup>00</sup></p></li>\n                                            <l" +
                            "i style=\"width: ");
                    // The last hour label gets 5px extra ahead of the "Asset on" column.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((120 
                                    / minutesPerPixel) + 5)));
                    __w.Write("px\"><p>22<sup>00</sup></p></li>\n                                            <l" +
                            "i><p style=\"padding: 4px; margin-top: -4px; margin-left: 5px;\">Asset on</p></li>" +
                            "\n                                        </ul>\n                    \n               " +
                            "                         <div id=\"calendarLoadingData\" style=\"min-height: 30px" +
                            ";\">\n                                        \n                                    " +
                            "    </div>\n                                    \n                                   " +
                            "     <img style=\"position: absolute; top: -11px; left: 30px; padding: 2px 6px;" +
                            "\" id=\"calendarLoader\" src=\"");
                    // This loader image is the #calendarLoader element that the week script shows
                    // and hides around each request.
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/loading.gif\"/>\n                             </div>\n                       " +
                            "     </td>\n                        </tr>\n                    </table>\n          " +
                            "      </td>\n            </tr>      \n        </table>  \n    ");
                }
                // The tooltip starts off-screen; ShowDiv replaces its whole style with a visible
                // absolute position near the mouse, and HideDiv replaces it with display none.
                __w.Write("\n\n    <div id=\"hiddendiv\" style=\"position: absolute; left: -9999px;\"></div>\n    ")
                        ;
            }
        }
        
        #pragma warning restore 1591
        
        /// <summary>
        ///__BuildControlTree 控制項。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(uptime_aspx __ctrl) {
            // Child objects are added through IParserAccessor on the page itself.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl.Title = "";
            // The two content templates below fill placeholders defined by this master page.
            __ctrl.MasterPageFile = "~/asset.master";
            // With view state and event validation both off, the page keeps no posted state
            // between requests.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture is set up before the templates are registered and before any render writes
            // numbers or dates.
            this.InitializeCulture();
            // The head template goes to the "assethead" placeholder and the detail template to
            // "assetdetail"; both names must match placeholders in the master.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent1));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent2));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
        }
        
        /// <summary>
        ///FrameworkInitialize 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base class runs first, then the tree is built so the master and templates are
            // set before the page life cycle continues.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            // Re-registers the files recorded by the first constructor on every request.
            this.AddWrappedFileDependencies(ASP.uptime_aspx.__fileDependencies);
            // Turns on request validation before any render method reads Request values such as
            // AssetID or maindet.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value rather than computing one, so every instance of this type
            // reports the same code.
            return 2033429643;
        }
        
        /// <summary>
        ///ProcessRequest 方法。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Handling is left entirely to the base page; the session marker interface on the
            // class gives the request read-write session state.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591

/*
 * Serves the ticket page's JavaScript. The page renders no markup; its whole text/javascript
 * response is written piece by piece, with server values such as path prefixes, LS.Tr.Do results
 * and user date formats spliced into the script's string literals. The constructor records the
 * page's own path as a dependency once per application, and FrameworkInitialize wires the header
 * setup and the render delegate. The render method emits the full ticket script when the access
 * value is "1" and a small layout script otherwise, then always appends the sidebar search and
 * attachment handlers. In the browser the full script centres on Getnewnotes, a self-rescheduling
 * poll whose timer handle lives in window.t; most actions re-arm it at 150 ms after they change
 * the ticket.
 */
namespace ASP {
    
    
    /// <summary>
    /// Handles requests for the ticket script as an ordinary page whose entire output is
    /// JavaScript. Because it implements IReadOnlySessionState, session values can be read while
    /// rendering, but the request does not take the exclusive session lock, so several script
    /// requests from one session can run side by side.
    /// </summary>
    public class js_ticket_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        /// <summary>
        /// Static, so one value is shared by every instance in the application. The first
        /// constructor run sets it after filling __fileDependencies, and later instances skip that
        /// work.
        /// </summary>
        private static bool __initialized = false;

        /// <summary>
        /// Wrapped dependency list, built once by the first constructor run and passed to
        /// AddWrappedFileDependencies for every instance in FrameworkInitialize. Its single entry
        /// is the page's own virtual path.
        /// </summary>
        private static object __fileDependencies;

        /// <summary>
        /// Sets the virtual path on every instance. Only on the first instance does it build the
        /// one-entry dependency array and store its wrapped form in the static field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_ticket_js_aspx() {
            string[] dependencies;
            // Every instance reports this app-relative path whatever URL was requested, and the
            // dependency array below repeats it.
            this.AppRelativeVirtualPath = "~/js/ticket.js.aspx";
            // The flag is set only after the field has been filled, so an instance that sees true
            // always finds the list already stored.
            if ((global::ASP.js_ticket_js_aspx.__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/js/ticket.js.aspx";
                global::ASP.js_ticket_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_ticket_js_aspx.__initialized = true;
            }
        }

        /// <summary>
        /// Typed view of Context.Profile. The direct cast throws InvalidCastException if the
        /// configured profile is of another type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false stops ASP.NET from binding Page_Load-style methods by name, so the only
        /// page-level work is the control-tree setup and the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        /// <summary>
        /// Typed view of the current HttpApplication as global_asax. The direct cast throws if the
        /// application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Called from FrameworkInitialize. Sets the response headers for a script, turns off form
        /// features this output never uses, and installs __Render__control1 as the only renderer,
        /// so the page emits no markup of its own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_ticket_js_aspx @__ctrl) {
            // The text/javascript content type lets a script tag load this page. UTF-8 covers the
            // translated strings spliced into the script.
            this.ContentType = "text/javascript";
            this.ResponseEncoding = "utf-8";
            // No server form is rendered, so view state and event validation would have nothing to
            // track.
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            // Runs culture setup before rendering. The short time pattern later read from
            // CurrentCulture depends on the culture in effect by then.
            this.InitializeCulture();
            // Replaces child-control rendering with a single delegate, so everything written to
            // the response comes from __Render__control1.
            this.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the script. When the access value is "1", it emits the full ticket logic,
        /// including two server-side checks that decide whether some handlers appear at all.
        /// Otherwise it emits only a short layout script. Both cases end with the sidebar search,
        /// attachment removal, loading overlay and note-page handlers. Server values are
        /// concatenated into JavaScript string literals exactly as returned; they are encoded only
        /// where a call site wraps them in HtmlEncode or JavaScriptStringEncode.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // HttpResponse.Expires is given in minutes: 10080 / 60 / 24 = 7 days during which a
            // browser may reuse its cached copy of this script.
            Response.Expires = 10080;

            // Request[] searches the query string, form, cookies and server variables in turn.
            // Only the exact string "1" selects the full script; a missing or different value
            // falls through to the short layout script.
            if (Request["access"] == "1") {
                // Opens the full script with page-wide state. stuckonmessage and pollingticket
                // guard the send and the poll. addingnote and isinternal are reported to the
                // server on every poll. maxnotesperpage (50) decides whether notes are paged.
                // sendfileteller, sendfiles and fileErrors carry state between testFileExists
                // calls. The inline and template attachment counters are reset after each send.
                // The ready handler then moves #userdataleft into the left menu and, for agents
                // with custompage "1", loads the custom page with the sender's name, e-mail and
                // ticket id.
                @__w.Write(@"
    var d = $(document);
    window.inlineattachmentteller = 0;
    window.templateattachmentteller = 0;
    stuckonmessage = false;
    var pollingticket = false;
    var currentTab = 1;
    window.addingnote = false;
    window.isinternal = false;
    window.maxnotesperpage = 50;
    window.sendfileteller = 0;
    window.sendfiles = undefined;
    window.fileErrors = '';
        
    d.ready(function () {
        $('#menuheader').parent().before('<a id=""topanchor"" name=""topanchor"">&nbsp;</a>');
        $('#hdMenuLeft').html($('#userdataleft'));
        $('#userdataleft').show();
        if(window.isagent && window.custompage == ""1""){
            $('#extraUserData').load('");
                // The prefix goes directly before the relative path of the custom page, so that
                // URL starts from the same root as every other URL in this script.
                @__w.Write(LS.General.PathPrefix());
                // For tickets whose subtype is not 3, the reply editor is built at 942 x 280, and
                // a keyup listener on its iframe body tracks typing. It mirrors notetype 2 into
                // isinternal. The first time the text exceeds 3 characters once tags are stripped,
                // or files are queued, it sets addingnote and polls in 150 ms so other users see a
                // note in progress. Example: "<p>abcd</p>" strips to "abcd", length 4, and
                // triggers it; "<p>abc</p>" does not. Setup then reads the anti-forgery token from
                // the page, warns if it is empty, and prepends it to #frmmail so the ajax post
                // carries it.
                @__w.Write(@"helpdesk/CustomPages/CustomPage.aspx?username=' + fromusername + '&email=' + fromemail + '&tid=' + window.ticketid);
        }
            
        $('#fastactionsbar > div:nth-child(2)').css('width', '197px');
            
        if (window.subtype != 3){
            if($(""#txtmail"").length != 0) createCLeditor('txtmail', 'MultiFile1_wrap_list', 'inlineattachments', 942, 280);
            
            $("".cleditorMain iframe"").contents().find('body').bind('keyup',function(){
                if ($(""#notetype"").val() == 2) {
                    window.isinternal = true;
                } else {
                    window.isinternal = false;
                }
                if(!window.addingnote && ($("".cleditorMain iframe"").contents().find(""body"").html().toString().replace(/<(?:.|\n)*?>/gm, '').length > 3 || $('#MultiFile1_wrap_list').children().length > 0)) {
                    window.addingnote = true;
                    window.t = setTimeout(Getnewnotes, 150);
                }
            });
        }

        $(""#description"").TextAreaExpander(50, 9999);

        setPersonalMenu(Isetpersonal ? ""1"" : ""0"");
        
        setTimeout(function() {if ($('.systemnote').length > 0 || $('.outsidenote').length > 0) $('#hidesystemnotes').closest('table').show();}, 100);

        //multifile
        //#frmmail
           
        var bar = $('.bar');
        var percent = $('.percent');
        var status = $('#status');
            
        //currency
        $('input.currency').currencyInput();

        var style = $('<style>.MultiFile-wrap input { width: 0px; height: 0px; }</style>');
        $('html > head').append(style);

        var verificationToken = $('input[name=""__RequestVerificationToken""]').val();
        if (verificationToken === undefined || verificationToken === '') {
            CustomAlert('A verification error occurred. Please logout and login again.', 'Warning', 'warning');
        }

        $('#frmmail')
            .prepend('<input type=""hidden"" name=""__RequestVerificationToken"" value=""' + verificationToken + '""/>')
            .ajaxForm({
            beforeSend: function() {
                $.blockUI({ 
                    message: $('.progress').show(),
                    onUnblock: function(){ $('.progress').hide(); } ,
                    fadeIn: 300, 
                    fadeOut: 700, 
                    showOverlay: false, 
                    css: { 
                        width: null,
                        border: 'none', 
                        padding: '4px', 
                        backgroundColor: '#000', 
                        '-webkit-border-radius': '5px', 
                        'border-radius': '5px',
                        '-moz-border-radius': '5px', 
                        opacity: 0.75, 
                        color: '#fff' }
     
                }); 
                status.empty();
                var percentVal = '0%';
                bar.width(percentVal);
                percent.text(percentVal);
            },
            uploadProgress: function(event, position, total, percentComplete) {
                var percentVal = percentComplete + '%';
                bar.width(percentVal);
                percent.text(percentVal);
            },
            success: function() {
                var percentVal = '100%';
                bar.width(percentVal);
                percent.text(percentVal);
                stuckonmessage = true;
                setTimeout(sendmessreload, 3000);
            },
            complete: function(xhr) {
                //status.text(xhr.responseText);
                $('input.multi').MultiFile('reset'); //reset multi
	            
                try{
                    //check on error
                    var json = $.parseJSON(xhr.responseText);
                    if(json.Error) {
                        CustomAlert(json.Emsg, ""Error during sending note"", ""error"");
                        Getnewnotes();
                    }
                    else {
                        window.onbeforeunload = null;
                        if($('#frmmail').attr('data-ret') == '1') {
                            window.location = 'Tickets.aspx?c=' + window.ticketid + '&fid=' + window.prevtab;
                        }
                        else if($('#frmmail').attr('data-ret2') == '1') {
                            window.location.reload();
                        }

                        if(json.AddedRows.length > 0) {
                            $('.Cstate').css('background-color', json.AddedRows[0][0]);
                            $('.Cstate').html(json.AddedRows[0][1]);
                        }
                        $(""#txtmail"").text("""");
                        $("".cleditorMain iframe"").contents().find(""body"").html('');
                        $(""#txtmail"").cleditor()[0].updateTextArea();
                        $('#txtmail').cleditor()[0].updateFrame();
                        $('#inlineattachments').val(0);
                        window.inlineattachmentteller = 0;
                        $('.inlineattachment').remove();
                        $('#templateattachments').val(0);
                        window.templateattachmentteller = 0;
                        $('.templateattachment').remove();
                        
                        $('#txtmail').closest('#dropeditortxtmail').css('height', '280px');
                        $('#txtmail').closest('#dropeditortxtmail').find('iframe, #dropzonetxtmail, textarea').css('height', '253px');

                        clearTimeout(window.t);
                        Getnewnotes();

                        removeTicketNotification(window.ticketid);
                    }
                }
                catch(ex) {
                    if(xhr.responseText == '') CustomAlert('");
                // Supplies the alert text for a complete reply that is empty and not valid JSON.
                // The ajaxForm cycle runs as follows. beforeSend blocks the UI and resets the bar
                // to 0%, and uploadProgress moves it. success sets 100% and arms a reload 3000 ms
                // later, which fires only if stuckonmessage is still true. complete parses the
                // reply. A JSON Error shows Emsg and polls. Otherwise complete clears the unload
                // prompt, redirects for data-ret '1' or reloads for data-ret2 '1', updates .Cstate
                // from AddedRows[0], empties the editor, resets the attachment counters and
                // heights (280/253 px), and polls.
                @__w.Write(LS.Tr.Do("Unexpected error occurred", LS.Tr.TranslationEncoding.Single));
                // A non-empty reply that is not JSON is shown as it is. Every complete path then
                // unblocks the UI, re-enables .sendmessage and clears stuckonmessage; clearing it
                // is what stops sendmessreload from reloading. The close-button rules come next.
                // mayChangeState '0' removes both close controls. Otherwise #closeticket2 is
                // hidden for state id "1" and removed for clients with requiredfields, for
                // non-agents, when both otheragentstates and agentofticket are falsy, and for
                // subtype 2 or 3. The delegated a.removetask handler follows.
                @__w.Write(@".', ""Error"", ""error""); 
                    else CustomAlert(xhr.responseText, ""Error"", ""error"");
                }
                $.unblockUI();
                titlealign();
                $('.sendmessage').removeClass('disabled');
                stuckonmessage = false;
            }
        });
            
        function sendmessreload() {
            if(stuckonmessage) window.location.reload();
        }

        if(window.mayChangeState === '0') {
            
            $('#closetickets').remove();
            $('#closeticket2').remove();
        }
        else {
            if(window.ticketstateid == ""1"" || (!window.isagent&& window.requiredfields)) $('#closeticket2').hide();
            else $('#closeticket2').show();

            if(!window.isagent && window.requiredfields) {$('#closeticket2').remove(); $("".closeticketli[data-id='1']"").remove();}
        if (!window.isagent || (!window.otheragentstates && !window.agentofticket) || subtype === '2' || subtype == '3') $('#closeticket2').remove();
        }

        if(!(window.isagent && window.alterclient) && window.addccusers)
        {
            $('.clientaddccclient').show();
        }

        //remove task 
        d.on(""click"", ""a.removetask"", function(event) {
            event.preventDefault();
            var dit = this;
            CustomConfirmdialog(htmlEncode('");
                // The value is placed inside htmlEncode('...') in the emitted script, so the
                // browser HTML-escapes it before the confirm dialog shows it. The question mark
                // comes from the next literal.
                @__w.Write(LS.Tr.Do("Are you sure you want to remove this event", LS.Tr.TranslationEncoding.Single));
                // On confirmation the link's href is posted and the reply parsed, and the row is
                // removed. When only one row, the header, remains in #ticketschedule, the table is
                // hidden and #noevents shown. #taskscount is read, decremented and written back,
                // and removeEventNotification receives ReturnValues.ID. The asset removal handler
                // follows.
                @__w.Write(@"?'), function (data) {
                if (data) {
                    $.post(dit.href, function(data) {
                        data = JSON.parse(data);
                        $(dit).closest(""tr"").remove();
                        if($('#ticketschedule tr').length == 1){
                            $(""#ticketschedule"").hide();
                            $('#noevents').show();
                        }
                        setLastUpdated();
                        var taskscount = parseInt($('#taskscount').html()) - 1;
                        $('#taskscount').html(taskscount);
                        removeEventNotification(data.ReturnValues.ID);
                    });
                }
                else return false;
            });
        });            
            
        d.on(""click"", ""#assetdetails a.delete"", function(event) {
            event.preventDefault();
            var dit = this;

            CustomConfirmdialog(htmlEncode('");
                // Uses the same htmlEncode wrapping as the event prompt; the question mark again
                // comes from the following literal.
                @__w.Write(LS.Tr.Do("Are you sure you want to remove this asset from this ticket", LS.Tr.TranslationEncoding.Single));
                // After confirmation, the first button of the #DialogLoader dialog's button set is
                // clicked before the post. On success the row is removed. With one row left,
                // #noassets is shown and its next sibling hidden; otherwise that sibling stays
                // visible. #assetscount drops by one, and an Error reply shows Emsg. The
                // a.togglestate handler then posts the link and reads the new state from
                // AddedRows[0][0].
                @__w.Write(@"?'), function (data) {
                if (data) {
                    $('#DialogLoader').next().find('.ui-dialog-buttonset button:nth-child(1)').click();

                    $.post(dit.href, function(data2) {
                        var ret = $.parseJSON(data2);
                    
                        if(!ret.Error) {
                            $(dit).closest(""tr"").remove();
                            if($(""#assetdetails tr"").length == 1) {
                                $('#noassets').show();
                                $('#noassets').next().hide();
                            }
                            else $('#noassets').next().show();
                            var assetscount = parseInt($('#assetscount').html()) - 1;
                            $('#assetscount').html(assetscount);
                            setLastUpdated();
                        } else {
                            //TODO: show error
                            CustomAlert(ret.Emsg, ""Error during removing from DB..."", ""error"");
                        }
                    });
                }
                else return false;
            });
        });
            
        //toggle task state
        d.on(""click"", ""a.togglestate"", function(event) {
            event.preventDefault();
            var dit = this;

            $.post(this.href, function(data) {
                var ret = $.parseJSON(data);
                //todo: add error handling
                $(dit).find(""img"").prop(""src"", """);
                // Prefix for the state icon. The state value from the reply completes the file
                // name as s<state>.png.
                @__w.Write(LS.General.PathPrefix());
                // After the icon is swapped, the link's last character is replaced with the
                // returned state, so the next click posts the following toggle. For example, an
                // href ending in 0 with state 1 returned becomes one ending in 1. The #addtask
                // handler that follows seeds tmprow with the ticket id as its only key and opens
                // the link's href in a dialog.
                @__w.Write(@"images/s""+ret.AddedRows[0][0]+"".png"");
                dit.href = dit.href.substr(0, dit.href.length-1) + ret.AddedRows[0][0];
            });
               

        });


        //Add task
        d.on(""click"",""#addtask"", function(event) {
            event.preventDefault();
            var tmprow = new Object();
            tmprow[window.ticketid] = '';
            StandardDialog($(this).find('a').attr('href'), '");
                // Dialog title for adding an event.
                @__w.Write(LS.Tr.Do("Add event", LS.Tr.TranslationEncoding.Single));
                // On success the poll timer is cleared, .Cstate takes its colour from
                // AddedRows[0][7] and its text from AddedRows[0][6], the schedule table replaces
                // #noevents, and a poll is set for 150 ms. On Error, existing .verror text is
                // cleared and Emsg is added as a red span. It goes into the dialog's .verror if
                // one exists; otherwise a new .verror block is prepended to the button pane. The
                // callback then returns false.
                @__w.Write(@"', function (data) {

                var ret = $.parseJSON(data);

                if (!ret.Error) {
                    clearTimeout(window.t);
                    $('.Cstate').css('background-color', ret.AddedRows[0][7]);
                    $('.Cstate').html(ret.AddedRows[0][6]);
                    $(""#noevents"").hide();
                    $(""#ticketschedule"").show();
                    window.t = setTimeout(Getnewnotes, 150);
                }  
                else {
                    $('.verror').html('');
                    if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + ret.Emsg + '</span>');
                    else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" style=""float: left;""><span class=""rred"">' + ret.Emsg + '</span><br></div>');
                    return false;
                }
                 
                    
            }, '");
                // Button label; UCaseFirst is applied to the LS.Tr.Do result before it is written.
                @__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Add", LS.Tr.TranslationEncoding.Single)));
                // preSubmitCheck runs a check only when #schedulestate is 1. The GET is
                // synchronous (async false, no cache, 30 s timeout), so the function can return
                // its outcome directly. For any other state it returns true.
                @__w.Write(@"', tmprow,undefined, {preSubmitCheck : function () {
                    if($(""#schedulestate"").val() == 1){
                        var openRequiredFields;
                        $.ajax({
                            url: """);
                // Prefix for the required-fields check URL; #hiddendata supplies the ticketids
                // argument.
                @__w.Write(LS.General.PathPrefix());
                // The reply is compared as text. "False" makes openRequiredFields true and lets
                // submission continue. "True" shows the info alert and yields false.
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=OpenRequiredFields&ticketids=""+$(""#hiddendata"").val(),
                            type: 'GET',
                            async: false,
                            cache: false,
                            timeout: 30000,
                            success: function(data){ 
                                openRequiredFields = data == ""False"";
                                if(data == ""True""){
                                    CustomAlert(""You can't change the ticket state to closed as long as there are open required fields. Please fill them in first."", ""Info"",""Info"");
                                }
                            }
                        });
                        return openRequiredFields;
                    }
                    return true;
                }, confirmCheck : function(form) {
                                    var message = """";
                                    var start = new moment($(""#startdate"").val() + "" "" + $(""#txtStart"").val(), """);
                // The user's long date-with-time moment format parses the start date and time
                // fields together, so the pickers' text must match that format.
                @__w.Write(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.LongDateWithTime));
                @__w.Write(@""");
                                    var end = new moment($(""#enddate"").val()  + "" "" + $(""#txtEnd"").val(), """);
                // The end fields are parsed with the same format, so both moments come from one
                // format before end.diff(start) is taken.
                @__w.Write(LS.User.Current().GetJMoment(LS.Enums.DateTimeFormats.LongDateWithTime));
                @__w.Write(@""");
                                    if (!form.find(""#alllday"").is("":checked"") && moment.duration(end.diff(start)).asDays() > 1) {
                                        message = """);
                // Shown when the event is not all-day and lasts more than one day. Example: 09:00
                // one day to 10:00 the next is 25 hours, or 25 / 24 ≈ 1.04 days, so this message
                // is returned. Exactly 24 hours gives 1.00 and returns an empty message.
                @__w.Write(LS.Tr.Do("The event's duration is larger than a day. Are you sure this is correct?", LS.Tr.TranslationEncoding.Multi));
                // confirmCheck returns this text, or an empty string when nothing is in question.
                // Next, every .datepicker input gets a date-time picker using the user's date
                // format and the culture's short time pattern.
                @__w.Write(@""";
                                    }
                                    return message;
                                }
            });


        });

        $("".datepicker"").datetimepicker({ 
            dateFormat: '");
                // The user's date format, written inside single quotes.
                @__w.Write(LS.User.Current().JDateFormat);
                @__w.Write(@"', 
            timeFormat:'");
                // The culture's short time pattern is HTML-encoded on the server, and the browser
                // then upper-cases the AM/PM token: 'h:mm tt' becomes 'h:mm TT'.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern));
                // Closing a picker calls focusoutOrChanged so the display text follows the new
                // value, and the week start comes from window.firstdayofweek. Clicking a picker
                // sets the popup's z-index to 100. The #notetype change handler tints the editor
                // #ffffdd for internal notes ("2"), saves the current state choice in
                // publicNoteState and forces #notestatechange to -1; switching back restores the
                // saved choice. Each change rebuilds the select widget. Focusout on plain inputs,
                // and change on selects, textareas and radios in #ticketdetailsfrm, also call
                // focusoutOrChanged.
                @__w.Write(@"'.replace('tt', 'TT'),
            onClose: function() {
                focusoutOrChanged($(this));
            },
            firstDay: window.firstdayofweek
        });

        $(document).on('click', '.datepicker', function() {
            $('#ui-datepicker-div').css('z-index', '100');
        });
            
        setDatePickers();
        setTimePickers();

        d.on(""change"", ""#notetype"", function (event) {
            if ($(this).val() === ""2"") {
                $("".cleditorMain iframe"").contents().find(""body"").css(""background-color"", ""#ffffdd"");
                window.isinternal = true;
                window.publicNoteState = $('#notestatechange').val();
                $('#notestatechange').val('-1');
                $('#notestatechange').show().next().remove();
                $('#notestatechange').LSSlimSelect(false);
            } else {
                $("".cleditorMain iframe"").contents().find(""body"").css(""background-color"", ""#ffffff"");
                window.isinternal = false;
                if(window.publicNoteState != undefined) {
                    $('#notestatechange').val(window.publicNoteState);
                    $('#notestatechange').show().next().remove();
                    $('#notestatechange').LSSlimSelect(false);
                }
            }
        });

        d.on('focusout', '#ticketdetailsfrm input:not(.datepicker,.datepicker2,.timepicker,.radio)', function() { focusoutOrChanged($(this)); });
            
        d.on(""change"", ""#ticketdetailsfrm select, #ticketdetailsfrm textarea, #ticketdetailsfrm input.radio"", function(event) {

            focusoutOrChanged($(this));
        });
            
        //change user popup
        $(""#changeuser"").on(""click"", function(event) {
            event.preventDefault();
            StandardDialog('");
                // Client selection dialog URL, with single=1 and the ticket id.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=selectclient&tid=' + window.ticketid + '&single=1', '");
                // Dialog title for changing the ticket's user.
                @__w.Write(LS.Tr.Do("Change user", LS.Tr.TranslationEncoding.Single));
                // A successful reply passes AddedRows to Changeuser, which uses AddedRows[0][0].
                // Deleting a custom field clears window.lasttupdate, so the next poll takes its
                // LastUpdate as the new baseline instead of flagging an external change. The
                // .sendmessage click handler resets the file counters and uses the disabled class
                // as a lock: a click while the class is present does nothing. The class is removed
                // again when a send completes and on several cancel paths.
                @__w.Write(@"', function (data) {
                var ret = $.parseJSON(data);
                if(!ret.Error) {
                    //change user
                    Changeuser(ret.AddedRows);
                } else {
                    //show error
                    CustomAlert(ret.Emsg, ""Error during saving to DB..."", ""error"");
                }
            }, 'Change');

        });
            

        //#ticketdetailsfrm remove customfield
        d.on(""click"",""#ticketdetailsfrm a.delete"", function(event) {
            event.preventDefault();
            var dit = this;
            $.post(dit.href, function(data) {
                var ret = $.parseJSON(data);
                if(!ret.Error) {
                    window.lasttupdate = undefined;//reset last update
                    $(dit).closest(""tr"").remove();
                } else {
                    CustomAlert(ret.Emsg, ""Error during removing customfield..."", ""error"");
                }
            });

        });

        //sendmessage txtmail
        $("".sendmessage"").on(""click"", function(event) {
            event.preventDefault();
            window.sendfileteller = 0;
            window.fileErrors = '';
            if(!$("".sendmessage"").hasClass('disabled')) {
                $("".sendmessage"").addClass('disabled');
                filesError = checkInputFileSizes($('#frmmail .MultiFile-wrap input'));
                if(filesError != '') CustomAlert('");
                // Start of the oversize-file alert; the second sentence and the size limit follow.
                @__w.Write(LS.Tr.Do("The file is too big to upload to the webserver", LS.Tr.TranslationEncoding.Multi));
                @__w.Write(". ");
                // Second sentence of the oversize alert, written between two server-side literals.
                @__w.Write(LS.Tr.Do("Maximum file size is", LS.Tr.TranslationEncoding.Multi));
                // The limit shown is window.maxFileSize / 1024 with two decimals, followed by the
                // names reported by checkInputFileSizes; for example, 10240 gives '10.00MB'. When
                // sizes pass and the browser has FileReader, File and FileList, each selected file
                // is read in turn by testFileExists before sending. Otherwise continueSendMessage
                // runs at once.
                @__w.Write(@" ' + parseFloat(window.maxFileSize / 1024).toFixed(2) + 'MB.' + filesError, 'Upload error', 'error');
                else {
                    if(window.FileReader && window.File && window.FileList) {
                        window.sendfiles = $('#frmmail .MultiFile-wrap input').prop('files');
                        if(window.sendfiles != undefined && window.sendfiles.length > 0) testFileExists($(this));
                        else continueSendMessage($(this));
                    }
                    else continueSendMessage($(this));
                }
            }
        });

        function testFileExists(element) {
            if (window.sendfileteller < window.sendfiles.length) {
                if (window.sendfiles[window.sendfileteller]) {
                    var name = window.sendfiles[window.sendfileteller].name;
                    var reader = new FileReader();
                    reader.readAsText(window.sendfiles[window.sendfileteller]);
                    reader.onerror = function() {
                        if(window.fileErrors != '') window.fileErrors += ', ';
                        window.fileErrors += name;
                        window.sendfileteller++;
                        testFileExists(element);
                    };
                    reader.onload = function() {
                        window.sendfileteller++;
                        testFileExists(element);
                    }
                }
            }
            else continueSendMessage(element);
        }

        function continueSendMessage(element) {
            if(window.fileErrors != '') {
                CustomAlert('");
                // Alert prefix that introduces the list of files testFileExists could not read.
                @__w.Write(LS.Tr.Do("These files can no longer be found:", LS.Tr.TranslationEncoding.Single));
                // testFileExists walks window.sendfiles using window.sendfileteller as the index.
                // Each read success or failure advances the counter and recurses, so files are
                // checked one at a time, and continueSendMessage runs once the counter reaches the
                // length. A failed read appends the file name to fileErrors, separated by commas.
                // When there are errors, continueSendMessage alerts and re-enables the button.
                // Otherwise it copies the editor into #txtmail and checks for an empty message: no
                // queued files, no <img tag and no text left once tags are stripped.
                @__w.Write(@" ' + window.fileErrors + '.', 'File error', 'error');
                $("".sendmessage"").removeClass('disabled');
            }
            else {
                var message = '';
                $('#txtmail').cleditor()[0].updateTextArea();
                if($('#MultiFile1_list div').length == 0 && $('#txtmail').val().indexOf('<img') == -1 && $(""<div/>"").html($('#txtmail').val()).text() == '') message = htmlEncode('");
                // First sentence of the empty-message prompt, HTML-escaped in the browser;
                // '.<br/>' separates it from the second.
                @__w.Write(LS.Tr.Do("This message appears to contain no attachments or text", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '.<br/>' + htmlEncode('");
                // Second sentence of the prompt. When the message has any text, image or file, the
                // prompt text stays empty.
                @__w.Write(LS.Tr.Do("Are you sure you want to send it", LS.Tr.TranslationEncoding.Single));
                // Confirming calls AddFromOutside with the clicked button; that button's data-ret
                // later decides whether the page leaves after sending. Cancelling or closing
                // re-enables the button. After the handler, the first poll is scheduled in 20000
                // ms. A resize is triggered to size the menu and #noteinfo. Tab cells whose
                // data-items is not '0' are shown. For agents, the editor toolbar gains a Template
                // link and, when interfacelinks is set, a KB link.
                @__w.Write(@"') + '?';
                CustomConfirmdialog(message, function(data) {
                    if (data) {
                        AddFromOutside(element);
                        if (!checkValidity()) valid = false;
                              }
                    else $('.sendmessage').removeClass('disabled');
                }, 4, '', function() {$("".sendmessage"").removeClass('disabled');});
            }
        }
            
        window.t = setTimeout(Getnewnotes,20000);

        $(window).trigger('resize');

        $('#innerticket td').each(function() {
            if($(this).attr('data-items') != '0') $(this).show();
        });

        if(window.isagent)
        {
            var inserts = '<div class=""cleditorGroup""><span id=""insertemplatespan"">';
            if(window.interfacelinks) 
            {
                inserts += '<a style=""margin-right:4px;margin-left:6px;margin-top: 1px;"" href=""#"" id=""insertkblink""></a><p style=""border-right: solid 1px #cccccc; display: block; float: left; margin-top: 5px;"">&nbsp;</p>';
            }
            $('.cleditorToolbar').append(inserts + '<a style=""margin-left: 5px; margin-top: 1px;"" href=""#"" id=""inserttemplate""></a></span></div>');
            $('.cleditorToolbar #inserttemplate').text('");
                // Caption for the template link added to the toolbar.
                @__w.Write(LS.Tr.Do("Template", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"');
            if(window.interfacelinks) $('.cleditorToolbar #insertkblink').text('");
                // Caption for the KB link, set only when interfacelinks is on.
                @__w.Write(LS.Tr.Do("KB link", LS.Tr.TranslationEncoding.Single));
                // The template and KB pickers move into the toolbar span. Unless #closeticket has
                // data-needscheck '1', it is removed for clients without canclose, and for agents
                // when both otheragentstates and agentofticket are falsy. An empty options menu is
                // hidden and the drop editor's iframe made non-editable. #notetype change is
                // triggered once so the editor tint and state select match the preselected type.
                @__w.Write(@"');
            $('#insertemplatespan').append($('#templateslist'));
            $('#insertemplatespan').append($('#kblinkslist'));
        }

        if($('#closeticket').attr('data-needscheck') != '1') {
            if(!window.isagent)
            { 
                if(!window.canclose) {
                    $('#closeticket').remove();   
                } 
            } else if(!window.otheragentstates && !window.agentofticket)
            {
                $('#closeticket').remove();  
            }
        }

        if($('#ticketoptions ul li').length == 0) $('#ticketoptions').hide();

        $('#dropeditor iframe').attr('contentEditable', 'false');

        $('#notetype').trigger('change');
            
        //$('.expandablenotediv > span').append('<img alt=""expand"" src=""");
                @__w.Write(LS.General.PathPrefix());
                // Only leaders or users with altersla keep #adjustSLAs, and only agents with
                // altersubscribers keep #addsubscriber. For subtype 2 and 3, the options menu,
                // detail editing, subscriber tab and client editing are removed, and subtype 3
                // also loses the reply box. When window.notes exceeds maxnotesperpage (50), the
                // current page of notes is loaded from TicketNotes.aspx. For example, 51 notes
                // load page window.notespage, while 50 keep the inline notes and drop both pager
                // bars.
                @__w.Write(@"images/expand.gif"" width=""9"" height=""9""/>&nbsp;------------------------------------------------------------------------------------------------------------------------');
        //$('.expandablenotediv > span').attr('data-expanded', '0');
            
        if(window.isleader || window.altersla) $('#adjustSLAs').show(); 
        else $('#adjustSLAs').remove();

        if(window.isagent && window.altersubscribers) $('#addsubscriber').show();
        else $('#addsubscriber').remove();
            
        titlealign();
            
        if(window.subtype == 3 || window.subtype == 2) 
        {
            if(window.subtype == 3) $('#mailreply').remove();
            $('#ticketoptions').remove();
            $('#editticketdetails').remove();
            $('#subscribedcnt').parent().remove();
            $('#edittickclient').remove();
        }
            
        //paginering
        if(window.notes > window.maxnotesperpage) {
            $('#notesloadingdiv').load('");
                // Prefix for the notes page URL; the page number comes from window.notespage.
                @__w.Write(LS.General.PathPrefix());
                // After the page loads, anchors are rebuilt and both pager lists shown. After 100
                // ms the hide-system-notes option appears if system or outside notes exist. Setup
                // continues with tooltips, a scroll to the bottom of the files list, Ctrl+Enter
                // (keyCode 10 or 13) in the editor clicking the data-ret 0 send button, and slim
                // selects. The Visibility listener re-arms the poll at 250 ms when the tab becomes
                // visible. #ticketsubject width is 925 minus its neighbours and 45 px: neighbours
                // 300, 100 and 50 px wide leave 430 px. When present, the #despamify block and 35
                // px more are subtracted as well.
                @__w.Write(@"helpdesk/TicketNotes.aspx?tid=' + window.ticketid + '&p=' + window.notespage, function() {
                setNoteAnchors();
                $('#notestopdiv ul').show();
                $('#notesbottomdiv ul').show();
                setTimeout(function() {if ($('.systemnote').length > 0 || $('.outsidenote').length > 0) $('#hidesystemnotes').closest('table').show();}, 100);
            }); 
        } else {
            setNoteAnchors();
            $('#notestopdiv').remove();
            $('#notesbottomdiv').remove();
        }
            
        if(window.hasagent) $('#unassign').show();
            
        $("".infoIcon"").tooltip();

        $('#ticketfiles').scrollTop(1000);
            
        if(window.shortcutsenabled)
        {
            $(document.getElementById('txtmailiframe').contentWindow.document).keydown(function(e) {
                if ((e.keyCode == 10 || e.keyCode == 13) && e.ctrlKey)
                {
                    $('.sendmessage[data-ret=""0""]').trigger('click');
                }
            });
        }
        
        if($('#frmmail #notetype').length > 0) $('#frmmail #notetype').LSSlimSelect(false);
        if($('#frmmail #notestatechange').length > 0)$('#frmmail #notestatechange').LSSlimSelect(false);

        var listener = Visibility.change(function (e, state) {
            if ('visible' == Visibility.state()) {
                clearTimeout(window.t);
                window.t = setTimeout(Getnewnotes, 250);
            }
        });

        $('#ticketsubject').css('width', 925 - $('#titledataleft').width() - $('#ticketsubject').prev().width() - $('#ticketsubject').prev().prev().width() - 45 - ($('#despamify').length > 0 ? ($('#despamify').width() + $('#despamify').prev().width() + 35) : 0) + 'px');
            
        if ($('#notetype').val() == '2') {
            setTimeout(function() { $("".cleditorMain iframe"").contents().find(""body"").css(""background-color"", ""#ffffdd""); }, 500);
        }
            
        if (navigator.userAgent != undefined && /chrome/.test(navigator.userAgent.toLowerCase())) {
            $('.MultiFile-list').css({ 'float': 'left' });
        }

            
        window.onbeforeunload = function() {
            if($("".cleditorMain iframe"").length > 0){
                if ($("".cleditorMain iframe"").contents().find(""body"").html().toString().replace(/<(?:.|\n)*?>/gm, '').length > 3) {
                    return ""Continue without saving?"";
                }
            }
        };

        $('#subscribedinfo table tr').each(function() {
            if($(this).attr('data-uid') == window.userid) $('.addsubscriber[data-type=""-1""]').hide();
        });
            
        if (window.alterfollowup && window.isagent) 
        {
        if($.trim($('#singlefollowup span').html()) != '') {
            $('#singlefollowup span').attr('class', 'btn').css('margin-top', '-4px').append('<b>&nbsp;&#x25BE;</b>');;
        }
        $(document).on('click', '#singlefollowup', function(e) {
            e.stopPropagation();
            $('#ticketoptions ul').hide();
            if($('#pagealterfollowup').css('display') != 'none') $('#pagealterfollowup').hide();
            else {
                var followUpTop = parseInt($('#TopBar').length > 0 ? $('#TopBar').height() : $('.topbar').height()) + 43;
                $('#pagealterfollowup').css({ 'top': followUpTop + 'px', 'left': $('#singlefollowup').offset().left + 10 + 'px' }).slideDown(""fast"");
            }
        });
        }
            
        if(window.edit) { $('#editticketdetails').trigger('click'); }

        $(document).on('errot', '#hdcontent img', function () {
            if(parseInt($(this).attr('data-imgtest') === undefined ? 0 : $(this).attr('data-imgtest')) < 6) setTimeout($.proxy(function() {
                $(this).attr('src', $(this).attr('src'));
                $(this).attr('data-imgtest', parseInt($(this).attr('data-imgtest') === undefined ? 0 : $(this).attr('data-imgtest')) + 1);
            }, this), 10000);
        });
        
        $('.expandablenotespan').each(function() {
            $(this).closest('.expandablenotediv').find('*:not(.expandablenotespan)').hide();
            $(this).closest('.expandablenotediv').prepend($(this));
            $(this).find('*').show();
        });
        
        if (window.editingUsers != '') {
            $('#beingedited').html('<table><td>");
                // Banner text shown when window.editingUsers is non-empty at load; the user list
                // is HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("This ticket is being edited by", LS.Tr.TranslationEncoding.Single));
                // The banner's third cell animates dots through textwriter. An onbeforeunload
                // prompt guards editor text longer than 3 characters once tags are stripped. The
                // self-subscribe button hides if the user is a subscriber, and agents with
                // alterfollowup get the follow-up menu. Outside ready, the scroll handler pins the
                // editor toolbar from 137 px above the drop zone's top and inserts a 27 px filler.
                // It unpins the toolbar within 157 px of the zone's bottom; a zone at 800 px pins
                // from 663. sendMessage clears the timer and submits #frmmail.
                @__w.Write(@": ' + htmlEncode(window.editingUsers) + '</td><td style=""width: 25px;"">......</td></table>');
            $('#beingedited').show();
            $('#beingedited table tr td:nth-child(2)').textwriter(' ', 700);
        }
    });
    /* END DOC READY */

    $(window).scroll(function(){
        var sticky = $('#dropeditortxtmail .cleditorToolbar'),
            scroll = $(window).scrollTop(),
            spaceFiller = ""<div id='spaceFiller' style='height: 27px'></div>"";

        sticky.attr(""style"",""height:27px;"")
        if ($(""#dropzonetxtmail"").offset() != undefined && scroll >= $(""#dropzonetxtmail"").offset().top - 137){
            sticky.addClass('fixed');
            if($(""#spaceFiller"").length == 0){
                sticky.before(spaceFiller);
            }
        } else{
            sticky.removeClass('fixed');
            $(""#spaceFiller"").remove();
        }
        if ($(""#dropzonetxtmail"").offset() != undefined && scroll >= $(""#dropzonetxtmail"").offset().top + $(""#dropzonetxtmail"").height() - 157){
            sticky.removeClass('fixed');
            $(""#spaceFiller"").remove();
        }

    });
        
    function sendMessage() {
        //Send message -> clear refresh timeout, save to db, display, start timeout
        clearTimeout(window.t);
        //Save things
        $(""#frmmail"").submit(); 
        if(!window.sortascending) $(window).scrollTop($(window).scrollTop() + $('#mailreply').height());
    }
       
    function AddFromOutside(element) {
        if($('.outsidenote').length > 0 && $('#notetype').val() == '1') {
            StandardAppendDialog('");
                // AddFromOutside asks about CC handling only when outside notes exist and the note
                // is public (notetype '1'). Otherwise it goes straight to requiredFieldsCheck.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=addfromoutside&id=' + window.ticketid, '");
                // Dialog title; a question mark follows.
                @__w.Write(LS.Tr.Do("Add CC user", LS.Tr.TranslationEncoding.Single));
                // An Error reply alerts and re-enables the button, and success continues to
                // requiredFieldsCheck. requiredFieldsCheck copies the button's data-ret onto
                // #frmmail for the complete handler. If the tab before the last cell is selected,
                // it returns to the first tab. When the chosen state is 1, it asks the server
                // synchronously whether required fields are still open, so the answer is known
                // before it branches.
                @__w.Write(@"?', function (data) {
                var ret = $.parseJSON(data);
                if(ret.Error) {
                    CustomAlert(ret.Emsg, ""Error while sending note"", ""error"");
                    $("".sendmessage"").removeClass('disabled');
                }
                else {
                     requiredFieldsCheck(element);
                }
            }, 'Send');
            $('.sendmessage').removeClass('disabled');
        }
        else requiredFieldsCheck(element);
    }
    
    function requiredFieldsCheck(element) {
        $('#frmmail').attr('data-ret', element.attr('data-ret'));
        if($('#innerticket > table tr td.last-child').prev().hasClass('selected')) $('#innerticket > table tr td:first-child').trigger('click');
        var state = $(""#notestatechange"").val();
        var noteType = $(""#notetype"").val();
        var reqFieldsFilledIn = true;
                    
        if(state == 1){
            $.ajax(
            {
                url: """);
                // Prefix for the synchronous required-fields check.
                @__w.Write(LS.General.PathPrefix());
                // Any reply other than "True" counts as filled in, and the note is sent at once.
                // Otherwise the custom fields dialog opens with closing=1 and sendingNote=1. It
                // validates required fields, and closing-required fields too when #state is 1, and
                // sends the note only after a successful save. Its close action clears
                // alteredCustomfields.
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=OpenRequiredFields&ticketid="" + window.ticketid,
                async: false,
                method: ""GET""
                            
            }).done(function(data) {
                reqFieldsFilledIn = data != ""True"";
            });
        }
                    
        if(reqFieldsFilledIn){
            sendMessage();
        }else{
            StandardDialog('");
                // Prefix for the custom fields dialog shown before a closing note is sent.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid + '&closing=1' + '&sendingNote=1', '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Custom Fields", LS.Tr.TranslationEncoding.Single));
                // On a successful save the note is sent, and the ticket notification is removed
                // when ReturnValues.DeleteNotification is set. The send button is re-enabled as
                // soon as the dialog opens, whatever its outcome.
                @__w.Write(@"', function (data) {
                data = $.parseJSON(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
                else {
                    sendMessage();
                    if(data.ReturnValues.DeleteNotification) removeTicketNotification(window.ticketid); 
                }
            }, undefined, undefined, undefined, {preSubmitCheck : function (){
                var valid = true;
                valid = checkRequiredFields();
                if($(""#state"").val() == 1 && !checkRequiredOnClosingFields()){
                    valid = false;
                }
                return valid;
            }, closeAction : function(){
                alteredCustomfields = new Object();
            }
            });
            $('.sendmessage').removeClass('disabled');
            }
}


    function setNoteAnchors() {
        //scroll notes to last
        $('#gototop').parent().remove();
        $('#noteanchor').remove();
        if(window.sortascending)
        {
            $('#notes').animate({""scrollTop"": $('#notes')[0].scrollHeight}, ""fast"");
            /* anchors */
            $('#mailreply').before('<span style=""margin-left: 20px; float: left;""><a href=""#topanchor"" id=""gototop"" name=""gototop"" class=""btn"" style=""font-family:Arial,sans-serif;font-size:12px;text-decoration:none;color:#0084B4;""><img align=""absbottom"" src=""");
                // setNoteAnchors removes the old anchors. In ascending order it then scrolls
                // #notes to the bottom and puts a go-to-top button before the reply box; this
                // prefix starts the button's arrow image URL.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/arrowtop.png"" alt="""" width=""16"" height=""16""\/> ' + $('<div/>').text('");
                // The label is HTML-escaped in the browser by passing it through a detached div's
                // text() and then html().
                @__w.Write(LS.Tr.Do("Go to top", LS.Tr.TranslationEncoding.Single));
                // The note anchor is prepended to the last child of #notesloadingdiv, which in
                // ascending order is the newest note.
                @__w.Write(@"').html() + '<\/a><\/span>');
            $('#notesloadingdiv > div:nth-child(' + ($('#notesloadingdiv').children().length) + ')').prepend('<a name=""noteanchor"" id=""noteanchor""></a>');
        } else
        {
            var notes = $('#notes');
            $('#mailreply').after(notes);
            /* anchors */
            $('#notesloadingdiv').append('<span style=""float: left;""><a href=""#topanchor"" id=""gototop"" name=""gototop"" class=""btn"" style=""font-family:Arial,sans-serif;font-size:12px;text-decoration:none;color:#0084B4;""><img align=""absbottom"" src=""");
                // Descending order moves #notes after the reply box and appends the go-to-top
                // button to the notes list instead.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/arrowtop.png"" alt="""" width=""16"" height=""16""\/> ' + $('<div/>').text('");
                // The label is escaped the same way as in the ascending branch.
                @__w.Write(LS.Tr.Do("Go to top", LS.Tr.TranslationEncoding.Single));
                // In descending order the anchor goes first in #notesloadingdiv. Both branches end
                // by firing scroll, so the sticky-toolbar check runs against the new layout.
                // Changeuser posts to a URL relative to the current page and polls on success.
                // Addasset then begins a table row for a newly linked asset.
                @__w.Write(@"').html() + '<\/a><\/span>');
            $('#notesloadingdiv').prepend('<a name=""noteanchor"" id=""noteanchor"" ></a>');
        }
        $(window).scroll();
    }

    function Changeuser (vals) {

        $.post('HelpdeskActions.aspx?action=changeuser&tid=' + window.ticketid + '&uid=' + vals[0][0], function(data) {
            data = JSON.parse(data);
            if(data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            }else{
                Getnewnotes();
            }
        });
    }

    function Addasset(assetid, assetname,typeicon) {
        var buffer = ""<tr><td></td>"" +
            ""<td align=\""left\"" valign=\""top\"" class=\""stippel\"">"" +
            ""<img src=\""");
                // Prefix for the asset type icon.
                @__w.Write(LS.General.PathPrefix());
                // The asset name becomes a link only when asset management is on.
                @__w.Write(@"images/"" + typeicon + ""\"" width=\""10\"" height=\""10\"" hspace=\""3\"" vspace=\""2\"" /></td>"" +
            ""<td align=\""left\"" valign=\""top\"" class=\""stippel\"">"";
        if (window.assetmanagement)
        {
            buffer += ""<a class=\""popup\"" rel=\"""" + assetid + ""\"" href=\""");
                // Prefix for the asset popup link.
                @__w.Write(LS.General.PathPrefix());
                // The name is HTML-escaped through text()/html(), and double quotes are then
                // replaced with &quot;. Without asset management the escaped name is shown as
                // plain text.
                @__w.Write(@"Asset.aspx?AssetID="" + assetid + ""\"">"" + $('<div/>').text(assetname).html().replace(/""/g, '&quot;') + ""</a><br />"";
        } else
        {
            buffer += $('<div/>').text(assetname).html();
        }
            
        buffer += ""</td><td><a href=\""HelpdeskActions.aspx?Action=delasset&tid="" + window.ticketid + ""&assetid=""+assetid+""\"" class=\""delete\""><img alt=\""\"" src=\""");
                // Prefix for the delete icon. The delete link itself is relative to the current
                // page and carries the ticket and asset ids; the #assetdetails a.delete handler
                // posts it.
                @__w.Write(LS.General.PathPrefix());
                // After the row is appended, #noassets is hidden, #assetscount rises by one and
                // the second tab cell is shown. Getnewnotes follows. pollingticket keeps a single
                // poll in flight. Each call clears the timer and recomputes addingnote (always
                // false for subtype 3). It sends the request only if the tab is visible, passing
                // the highest note, file and schedule ids seen so far.
                @__w.Write(@"images/delete.png\"" width=\""10\"" height=\""10\""></a></td></tr>"";
        $(""#assetdetails table tbody"").append(buffer);
        $('#noassets').css('display', 'none');
        $('#noassets').next().show();
        setLastUpdated();
        var assetscount = parseInt($('#assetscount').html()) + 1;
        $('#assetscount').html(assetscount);
        $('#innerticket > table tr td:nth-child(2)').show();
    }

    function Getnewnotes() {
        if (!pollingticket) {
            pollingticket = true;
            clearTimeout(window.t);
            if (window.subtype == 3){
                window.addingnote = false;
            }else {
                if ($("".cleditorMain iframe"").contents().find(""body"").html().toString().replace(/<(?:.|\n)*?>/gm, '').length > 3 || $('#MultiFile1_wrap_list').children().length > 0) {
                    
                    window.addingnote = true;
                } else {
                    window.addingnote = false;
                }
            }

            if ('visible' == Visibility.state()) {
                $.getJSON(""HelpdeskActions.aspx?action=pollticket&tid="" + window.ticketid + ""&lastnoteid="" + window.lastnoteid + ""&lastfileid="" + window.lastfileid + ""&lastscheduleid="" + window.lastscheduleid + ""&editmode="" + ($('#ticketisbeingedited').html() == undefined ? 0 : 1) + ""&addingnote="" + (window.addingnote ? ""1"" : ""0"")+ ""&isinternal="" + window.isinternal, function(data) {
                    if (data.Redirect == true) window.location.href = ""/helpdesk/Tickets.aspx"";
                    sendstatus = data.Status;
                    //if ticket lastchanged different (external change) -> refresh whole ticketpage
                    if (window.lasttupdate != undefined && window.lasttupdate != data.LastUpdate) {
                        //todo: show external change from ticket + show warning on save
                        window.ticketchanged = true;

                    } else {
                        window.ticketchanged = false;
                    }
                    if (window.lasttupdate == undefined) window.lasttupdate = data.LastUpdate;

                    window.editrestriction = data.EditRestriction;

                    if (data.EditingUsers != '') {
                        $('#beingedited').html('<table><td>");
                // Reply handling starts here. Redirect true leaves for the ticket list. Status is
                // stored in sendstatus for setLastUpdated. A LastUpdate that differs from the
                // stored baseline sets ticketchanged, and the first reply sets the baseline.
                // EditRestriction is kept for the edit and close handlers, and a non-empty
                // EditingUsers fills this banner.
                @__w.Write(LS.Tr.Do("This ticket is being edited by", LS.Tr.TranslationEncoding.Single));
                // New notes raise lastnoteid to the highest id seen. If the pager is not on the
                // newest page (the last when ascending, the first when descending), the poll moves
                // there first. Type "1" notes go to Addpublicnote and type "2" notes to
                // Addinternalnote; other types are skipped. New files raise lastfileid and go
                // through AddFile. New schedules raise lastscheduleid through AddSchedule. Deleted
                // attachments are removed by data-id.
                @__w.Write(@": ' + htmlEncode(data.EditingUsers) + '</td><td style=""width: 25px;"">......</td></table>');
                        $('#beingedited').show();
                        $('#beingedited table tr td:nth-child(2)').textwriter(' ', 700);
                    } else {
                        $('#beingedited').html('');
                        $('#beingedited').hide();
                    }
                        
                    $.each(data.Lastnotes, function(key, value) {
                        //Lastnotes: [0]=noteid, [1]=notetype, [2]=note, [3]=date, [4]=userid, [5]=email, [6]=userdomain, [7]=username, [8]=Displayname
                        if (window.lastnoteid < parseInt(value[0])) window.lastnoteid = parseInt(value[0]);
                        if(window.sortascending){
                            var lastIndex = $('#notestopdiv ul li a').last().html();
                            if(window.notespage != lastIndex && lastIndex != undefined) {
                                movePage(lastIndex);
                            }
                        }else {
                            var firstIndex = $('#notestopdiv ul li a').first().html();
                            if(window.notespage != firstIndex && firstIndex != undefined) {
                                movePage(firstIndex);
                            }
                        }
                        if (value[1] == ""1"") {
                            Addpublicnote(value[7], value[6], value[8], value[3], value[2], value[0], value[9], value[4], value[10], value[11], value[12], value[13]);
                        } else if (value[1] == ""2"") {
                            Addinternalnote(value[7], value[6], value[8], value[3], value[2], value[0], value[9], value[4], value[10], value[11], value[13]);
                        }
                    });
                        
                    $.each(data.Lastfiles, function(key, value) {
                        // Lastfiles: [0]= uid, [1]=filename, [2]=icon, [3]= fileid
                        if (window.lastfileid < parseInt(value[3])) window.lastfileid = parseInt(value[3]);
                        AddFile(value[0], value[1], value[2], value[4], value[5], value[6], value[7]);
                        $('#contfiles').parent().show();
                    });
                    $.each(data.Lastschedules, function(key, value) {
                        // Lastschedules: [0]=scheduleid, [1]=title, [2]=date, [3]=description
                        if (window.lastscheduleid < parseInt(value[0])) window.lastscheduleid = parseInt(value[0]);
                        AddSchedule(value[0], value[1], value[2], value[3], value[4], value[5], value[6], value[7], value[8], value[9], value[10]);
                    });

                    $.each(data.DeletedAttachments, function(key, value) {
                        // DeletedAttachments: [0]=fileid
                        $('.attach a[data-id=' + value[0] + ']').parent().remove();
                    });

                        

                    if (data.TicketData[0] != '') {
                        $('.Cagent').html('<img alt="""" src=""");
                // When TicketData[0] holds an agent name, the agent label shows the returned agent
                // image and the name; this prefix starts the image path.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/' + data.AgentImg + '"" align=""absbottom"" width=""16"" height=""16""/> ' + data.TicketData[0]).attr('title', htmlEncode('");
                // This title text is HTML-encoded on the server and passed through htmlEncode
                // again in the browser before ': ' and the name are appended.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Tr.Do("Agent", LS.Tr.TranslationEncoding.Single)));
                // An assigned ticket shows #unassign. With no agent, agents who have assignself
                // and editrights get a Pick up button, and everyone else sees plain text.
                @__w.Write(@": ') + data.TicketData[0]);
                        $('#unassign').show();
                    } else {
                        if(window.isagent && window.assignself && window.editrights){
                            $('.Cagent').html('<a href=""#"" id=""pickthisup"" class=""btn""><img alt="""" src=""");
                // Prefix for the pick-up button icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/user--arrow.png"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;' + htmlEncode('");
                // Button caption, HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Pick up", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '</a>');
                        } else {
                            $('.Cagent').text('");
                // Plain label for users who cannot pick the ticket up.
                @__w.Write(LS.Tr.Do("Unassigned", LS.Tr.TranslationEncoding.Single));
                // The state label takes TicketData[4] as its inline style and [3] as its HTML, and
                // [5] == '1' hides #closeticket2. The type text comes from [6] and its icon file
                // from [7].
                @__w.Write(@"');
                        }
                    }
                    $('.Cstate').attr('style', 'white-space: normal;' + data.TicketData[4]);
                    if (data.TicketData[5] == '1') $('#closeticket2').hide();
                    else $('#closeticket2').show();
                    $('.Cstate').html(data.TicketData[3]);
                    $('.Ctype').html(data.TicketData[6]);
                    $('.Ctype').prev().attr('src', '");
                // Prefix for the type icon next to the type label.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/icons/' + data.TicketData[7]);
                        
                    $('link[rel=""shortcut icon""]').attr('href', '");
                // The same icon becomes the shortcut icon. The link element is then cloned, the
                // original removed and the clone appended to head, so the browser meets a new icon
                // element rather than only a changed href.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/icons/' + data.TicketData[7]);
                    var link = $('link[rel=""shortcut icon""]').clone();
                    $('link[rel=""shortcut icon""]').remove();
                    document.getElementsByTagName('head')[0].appendChild(link.get(0));

                    $('#tickettabs .selectedtab a:first-child img').attr('src', '");
                // The selected ticket tab's image also takes the type icon.
                @__w.Write(LS.General.PathPrefix());
                // Team text and colour come from TicketData[8] and [9], and the priority colour
                // from [10].
                @__w.Write(@"helpdesk/icons/' + data.TicketData[7]);

                    $('.Cteam').html(data.TicketData[8]);
                    $('.Cteam').css('color', data.TicketData[9]);
                    $('.Cpriority').css('background-color', data.TicketData[10]);
                    $('.Cpriority').attr('title', '");
                // The priority tooltip is this text, then ': ', then TicketData[11].
                @__w.Write(LS.Tr.Do("Priority", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@": ' + data.TicketData[11]);
                    $('.Cpriority2').html('<b>' + htmlEncode('");
                // Label inside the bold priority heading, HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Priority", LS.Tr.TranslationEncoding.Single));
                // The reply box is hidden when the ticket is closed ([5] == '1') and the editor is
                // empty or holds a lone <br>, so a draft in progress is not hidden. It reappears
                // for open tickets whose #mailreply has data-addable '1'. A non-empty UpdateText
                // replaces the last-updated line. When AddingNotes is above 0, a banner lists the
                // other users writing.
                @__w.Write(@"') + ':</b> ' + data.TicketData[11]);

                    var txt = $("".cleditorMain iframe"").contents().find(""body"").html();
                    if (data.TicketData[5] == '1' && (txt == """" || txt == '<br>')) $('#mailreply').hide();
                    if (data.TicketData[5] != '1' && $('#mailreply').attr('data-addable') == '1') $('#mailreply').show();

                    if (data.UpdateText != '') $('#lastupdatedtime').html(data.UpdateText);

                    if (data.AddingNotes > 0) {
                        if (data.AddingNotes > 1) $('#addingnotes').html('<table><td>' + data.AddingNotes + ' ");
                // Plural text for two or more other writers; the count comes first.
                @__w.Write(LS.Tr.Do("other users are adding a note", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"</td><td>(' + htmlEncode(data.NoteUsers) + ')</td><td>......</td></tr></table>');
                        else $('#addingnotes').html('<table><tr><td> 1 ");
                // Singular text for exactly one writer; unlike its neighbours, it also passes
                // through JavaScriptStringEncode. With zero writers the banner is emptied and set
                // to visibility:hidden, which keeps its space.
                @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("other user is adding a note", LS.Tr.TranslationEncoding.Multi)));
                // For each EditedNotes entry, the note text is replaced with value[1]. The text
                // sits two siblings after the edit link's parent. When value[2] is '1' and the
                // note has no history link yet, one is added.
                @__w.Write(@"</td><td>(' + htmlEncode(data.NoteUsers) + ')</td><td>......</td></tr></table>');
                        $('#addingnotes').css('visibility', '');
                        $('#addingnotes table tr td:nth-child(3)').textwriter(' ', 700);
                    } else {
                        $('#addingnotes').html('');
                        $('#addingnotes').css('visibility', 'hidden');
                    }

                    $.each(data.EditedNotes, function(key, value) {
                        $("".editnote[data-id='"" + value[0] + ""']"").parent().next().next().html(value[1]);
                        if (value[2] == '1' && $("".editnote[data-id='"" + value[0] + ""']"").parent().parent().find('.editnotehistory').html() === undefined) {
                            $("".editnote[data-id='"" + value[0] + ""']"").parent().before('<span  style=""float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px;""><a href=""#"" class=""editnotehistory"" data-id=""' + value[0] + '"" title=""");
                // History link tooltip. JavaScriptStringEncode escapes quotes and backslashes so
                // the text cannot end the literal it is written into.
                @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("Note editing history", LS.Tr.TranslationEncoding.Multi)));
                @__w.Write(@"""><img alt="""" src=""");
                // Prefix for the history icon.
                @__w.Write(LS.General.PathPrefix());
                // A non-empty SLA fills the status and shows the SLA buttons; an empty one hides
                // them. Age is written as given. The subscriber table is then rebuilt from scratch
                // on every poll. If any subscriber's value[5] equals the current user id, the
                // self-subscribe button is hidden.
                @__w.Write(@"images/user_edit_info.gif"" width=""16"" height=""16""/></a></span>');
                        }
                    });

                    if (data.SLA != '') {
                        $('#singleslastatus').html(data.SLA);
                        $('#singleslastatus').show();
                        $('#increaseslatime').show();
                        $('#removesla').show();
                    } else {
                        $('#singleslastatus').hide();
                        $('#increaseslatime').hide();
                        $('#removesla').hide();
                    }

                    $('#ticketage').html(data.Age);

                    $('#subscribedinfo tbody tr').remove();
                    var selfsubfound = false;
                    $.each(data.Subscribers, function(key, value) {
                        if(value[5] == window.userid) {
                            selfsubfound = true;
                            $('.addsubscriber[data-type=""-1""]').hide();
                        }
                        var tr = '<tr data-sid=""' + value[0] + '""><td>';
                        if(window.assetmanagement){
                            if(!(value[3] == ""Unauthenticated"" && value[4] == "".."")){
                                tr += '<a class=""popup clientname"" rel=""u||' + encodeURIComponent(value[4]) + '||' + encodeURIComponent(value[3]) + '"" style=""color: #0084B4;"" href=""");
                // With asset management, a subscriber whose value[3]/value[4] pair is not
                // Unauthenticated/.. is linked to the user page, with both parts URI-encoded; this
                // prefix starts that link.
                @__w.Write(LS.General.PathPrefix());
                // Display names are escaped through text()/html(), and other subscribers get a
                // bold span. Three icon cells follow, one each for subscription types 1, 2 and 3.
                // The cell matching value[1] is fully opaque and the rest are dimmed to 0.25; the
                // .subscriptionitem handler reads that opacity to decide which cells respond.
                @__w.Write(@"user.aspx?username=' + encodeURIComponent(value[3]) + '&amp;userdomain=' + encodeURIComponent(value[4]) + '"">' + $('<div/>').text(value[2]).html() + '</a>';
                            }else {
                                tr += '<span style=""float: left; font-weight: bold;"">' + $('<div/>').text(value[2]).html() + '</span>';
                            }
                        } else{
                            tr += '<span style=""float: left; font-weight: bold;"">' + $('<div/>').text(value[2]).html() + '</span>';
                        }
                        tr += '</td>';
                        tr += '<td style=""text-align: center; ' + (value[1] != '1' ? 'opacity: 0.25; filter: alpha(opacity=25);' : '') + '"" data-type=""1"" class=""subscriptionitem""><img alt="""" src=""");
                // Prefix for the type-1 icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/agent.png"" width=""16"" height=""16""/></td>';
                        tr += '<td style=""text-align: center; ' + (value[1] != '2' ? 'opacity: 0.25; filter: alpha(opacity=25);' : '') + '"" data-type=""2"" class=""subscriptionitem""><img alt="""" src=""");
                // Prefix for the type-2 icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/note.gif"" width=""16"" height=""16""/></td>';
                        tr += '<td style=""text-align: center; ' + (value[1] != '3' ? 'opacity: 0.25; filter: alpha(opacity=25);' : '') + '"" data-type=""3"" class=""subscriptionitem""><img alt="""" src=""");
                // Prefix for the type-3 icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/eye.png"" width=""16"" height=""16""/></td>';
                        if (window.isagent && window.altersubscribers) 
                        { 
                            tr += '<td style=""text-align: center;"" data-type=""0"" class=""subscriptionitem""><img alt="""" src=""");
                // Agents with altersubscribers also get a delete cell with data-type 0.
                @__w.Write(LS.General.PathPrefix());
                // If the user was not among the subscribers, the self-subscribe button reappears.
                // A non-empty table shows its tab and count. An empty table hides the tab and, if
                // that tab was selected, switches to the first tab.
                @__w.Write(@"images/delete.png"" width=""10"" height=""10""/></td>'; 
                        }
                        tr += '</tr>';
                        $('#subscribedinfo tbody').append(tr);
                    });
                    if(!selfsubfound) $('.addsubscriber[data-type=""-1""]').show();

                    if ($('#subscribedinfo tbody tr').length > 0) {
                        $('#subscribedcnt').parent().show();
                        $('#subscribedcnt').html($('#subscribedinfo tbody tr').length);
                    } else {
                        $('#subscribedcnt').parent().hide();
                        if ($('#subscribedcnt').parent().hasClass('selected')) {
                            $('#innerticket tbody tr td:first-child').trigger('click');
                        }
                    }

                    if (data.Flag != '') {
                        $('#singlefollowup a').html('<img align=""absbottom"" src=""");
                // data.Flag is split on '|': the second part picks the flag image and the first
                // part the due text. Example: '3|red' gives flag_red.png and the caption followed
                // by ': 3 days'. '0|red' gives ': today', and a second part of 'blue' drops the
                // suffix entirely.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/flag_' + data.Flag.split('|')[1] + '.png"" alt="""" width=""16"" height=""16""/>&nbsp;' + htmlEncode('");
                // Caption of the follow-up button, HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Follow up", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + ' ' + (data.Flag.split('|')[1] == 'blue' ? '' : ': ' + (data.Flag.split('|')[0] == '0' ? htmlEncode('");
                // Shown when the first part of the flag is '0'.
                @__w.Write(LS.Tr.Do("today", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') : (data.Flag.split('|')[0] + ' ' + htmlEncode('");
                // Unit after the day count, followed by a down-arrow character.
                @__w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.Single));
                // A negative first part colours the text red, otherwise black, and the button is
                // shown as inline-block. An empty Flag clears and hides it. For agents, the resend
                // links and unsentnote marks are removed and then rebuilt from data.Unsentnotes,
                // with each id getting a resend link before its note text.
                @__w.Write(@"') + '&nbsp;&#x25BE;'))));
                        if (data.Flag.split('|')[0] != 'blue' && data.Flag.split('|')[0] < 0) {
                            $('#singlefollowup span').css('color', '#ff0000');
                        } else {
                            $('#singlefollowup span').css('color', '#000000');
                        }
                        $('#singlefollowup').css('display', 'inline-block');
                    } else {
                        $('#singlefollowup span').html('');
                        $('#singlefollowup').hide();
                    }

                    if(window.isagent)
                    {
                        $('#notesloadingdiv .tryresendingnote').remove();
                        $(""#notesloadingdiv div"").removeClass('unsentnote');
                        for (var i = 0; i < data.Unsentnotes.length; i++) {
                            $(""#notesloadingdiv"").find(""div[data-nid='"" + data.Unsentnotes[i] + ""']"").find('.notetext').before('<a style=""float: right; margin-right: 15px;"" href=""#"" class=""tryresendingnote btn"" data-nid=""' + data.Unsentnotes[i] + '"">");
                // Caption of the resend link inserted into unsent notes.
                @__w.Write(LS.Tr.Do("Try resending note", LS.Tr.TranslationEncoding.Single));
                // The custom fields table is replaced wholesale, the subject width recomputed and
                // the personal state applied. Subject and description change only when they
                // differ. With TimeWorked '1', each 'noteid|text' item fills that note's time
                // cell, so '42|1h' writes 1h into #notenr42. CC users are synced by adding new ids
                // and removing missing ones. Outside notes are reclassified both ways, with each
                // note id taken from its element id after the 6-character 'notenr'. History
                // refreshes, scroll fires, and the next poll is set for 20000 ms; failure or a
                // hidden tab also reschedules at 20000.
                @__w.Write(@"</a>');
                            $(""#notesloadingdiv"").find(""div[data-nid='"" + data.Unsentnotes[i] + ""']"").addClass('unsentnote');
                        }
                    }

                    if ($('.systemnote').length > 0 || $('.outsidenote').length > 0) $('#hidesystemnotes').closest('table').show();

                    $('#customfieldstbl tr').remove();
                    if ($(""#customfieldstbl tbody"").length == 0) {
                        $(""#customfieldstbl"").append($(""<tbody></tbody>"")).append(data.Customfields);
                    } else {
                        $(""#customfieldstbl tbody"").append(data.Customfields);
                    }

                    $('#ticketsubject').css('width', 925 - $('#titledataleft').width() - $('#ticketsubject').prev().width() - $('#ticketsubject').prev().prev().width() - 45 - ($('#despamify').length > 0 ? ($('#despamify').width() + $('#despamify').prev().width() + 35) : 0) + 'px');

                    setPersonalMenu(data.Ispersonal);

                    if ($('#notetype').val() == '1') $('button[data-id=""notetype""] span:first-child').html($('#notetype option[value=""1""]').html());
                    $('button[data-id=""notetype""]').next().find('ul li:first-child a span:first-child').html($('#notetype option[value=""1""]').html());

                    if(data.Subject != '' && data.Subject != $('#ticketsubject').html()) $('#ticketsubject').html(data.Subject).attr('title', data.Subject);
                    if(data.Description != '' && ($.trim($('<div/>').html(data.Description).html()) != $.trim($('#sanitizeddescription').html()) || $('<div/>').html(data.Description).find('img').length != $('#sanitizeddescription').find('img').length)) $('#sanitizeddescription').html(data.Description);
                    if(data.Subject != '' || data.Description != '') $('#showdescriptionchanges').parent().show();

                    if(data.TimeWorked == '1') {
                        $('.settimeworked').show();
                        $('.notetimeworked').each(function() {
                            if ($.trim($(this).html()) != '') $(this).show();
                        });
                        for(var i = 0; i < data.NotesTimeWorked.length; i++) {
                            var tw = data.NotesTimeWorked[i].split('|');
                            $('#notenr' + tw[0] + ' .notetimeworked').html(tw[1]);
                        }
                    }
                    else {
                        $('.settimeworked').hide();
                        $('.notetimeworked').hide();
                    }
  
                    if(data.TimeWorked == '1' && data.TimeWorkedOn != '') {
                        $('#notestimeworked span').html(data.TimeWorkedOn);
                        $('#notestimeworked').show();
                        $('#notestimeworked').next().show();
                    }
                    else {
                        $('#notestimeworked').hide();
                        $('#notestimeworked').next().hide();
                    }
                        
                    if (window.alterfollowup && window.isagent)
                    {
                        $('#singlefollowup span b').remove();
                        if($.trim($('#singlefollowup span').html()) != '') {
                            $('#singlefollowup span').attr('class', 'btn').css('margin-top', '-4px').append('<b>&nbsp;&#x25BE;</b>');
                        }
                        else {
                            $('#singlefollowup span').attr('class', '').css('margin-top', '-4px');
                        }
                    }
                        
                    if(data.DescriptionEdit != '') {
                        $('#descriptionedit').html(data.DescriptionEdit).show();
                    }
                        
                    if(data.AddCCClient == true) $('.clientaddccclient').show();
                    else $('.clientaddccclient').hide();

                    var ccarray = new Array();
                    $.each(data.CCusers, function(key, value) {
                        if($('#ticketccusers > div[data-uid=""' + value[0] + '""]').length === 0) {
                            ccUserAppend(value);
                        }
                        ccarray.push(value[0]);
                    });
                    $('#ticketccusers > div').each(function() {
                        if($.inArray($(this).attr('data-uid'), ccarray) === -1) $(this).remove();
                    });
                        
                    var outsidearray = new Array();
                    for(var i = 0; i < data.OutsideNotes.length; i++) {
                        var element = $('#noteswrap #notenr' + data.OutsideNotes[i]);
                        if(element != undefined) {
                            element.find('.publicnote').attr('class', 'outsidenote');
                            element.find('.notearrow').attr('class', 'notearrow2 notearrowoutside');
                            element.find('.notearrow2').attr('class', 'notearrow2 notearrow2outside');
                        }
                        outsidearray.push(data.OutsideNotes[i]);
                    }
                    $('#notesloadingdiv > div').each(function() {
                        if($(this).find('.outsidenote').length != 0 && $.inArray($(this).attr('id').substring(6), outsidearray) === -1) {
                            $(this).find('.outsidenote').attr('class', 'publicnote');
                            $(this).find('.notearrow').attr('class', 'notearrow');
                            $(this).find('.notearrow2').attr('class', 'notearrow2');
                        }
                    });
                    $('.publicnote').closest('.noteblock').show();
                    if($('#hidesystemnotes').prop('checked')) $('.outsidenote').closest('.noteblock').hide();

                    if (data.ClientData.length > 0) {
                        setClientData(data.ClientData);
                    }
                    
                    if($('#tickethistory').css('display') === 'none') $('#historycount').html(data.HistoryCount);
                    else {
                        updateHistory();
                    }

                    $(window).scroll();
                    pollingticket = false;
                    window.t = setTimeout(Getnewnotes, 20000);
                }).fail(function(data) {
                    //todo: display fail somewhere
                    //try again
                    pollingticket = false;
                    window.t = setTimeout(Getnewnotes, 20000);
                });
            } else {
                pollingticket = false;
                clearTimeout(window.t);
                window.t = setTimeout(Getnewnotes, 20000);
            }
        }
    }
    
    function updateHistory(force) {
        if(force || $('#tickethistory').css('display') != 'none') {
            clearInterval(historyInterval);
	        getHistory();
	        historyInterval = setInterval(function() {
		        getHistory();
	        }, 30000);
        }
    }

    function setClientData(value) {
        var userdata = '';
        if (window.assetmanagement && value[3] != '' && value[2] != '' && !(value[2] == 'Unauthenticated' && value[3] == '..'))
        { 
            userdata = '<a class=""popup"" rel=""u||' + htmlEncode(value[3]) + '||' + htmlEncode(value[2]) + '"" href=""");
                // setClientData rebuilds the client panel from one row. With asset management and
                // a real username/domain pair (anything but Unauthenticated/..), the name links to
                // user.aspx; this prefix starts that URL.
                @__w.Write(LS.General.PathPrefix());
                // Both query values are URI-component-encoded, and the displayed name value[1] is
                // HTML-escaped.
                @__w.Write(@"user.aspx?username=' + encodeURIComponent(value[2]) + '&userdomain=' + encodeURIComponent(value[3]) + '"">' + htmlEncode(value[1]) + '</a>';
        } else if(window.assetmanagement){
            userdata = '<a href=""");
                // With asset management but no usable account pair, the link goes to hduser.aspx
                // using value[0].
                @__w.Write(LS.General.PathPrefix());
                // Without asset management the name is bold text, followed by value[4] in angle
                // brackets when present. The avatar source is value[14] with its first double
                // quote removed. The panel below is then assembled.
                @__w.Write(@"hduser.aspx?uid=' + value[0] + '"" class=""popup clientname"" rel=""hdu||' + value[0] + '"">' + htmlEncode(value[1]) + '</a>';
        } else {
            userdata = '<b>' + htmlEncode(value[1]);
            if (value[4] != """") userdata += '&lt;' + htmlEncode(value[4]) + '&gt;';
            userdata += '</b>';
        }
        $('.usernamemail').html(userdata);
        $('#clientImage').attr(""src"", value[14].replace('""', ''));

        var clienthtml = '<div style=""width: 100%; float: left;"">';
        if (window.isagent && window.alterclient) 
        {
            clienthtml += '<a id=""edittickclient"" href=""");
                // Agents with alterclient get an edit link positioned over the panel; this prefix
                // begins its URL.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=edittickclient&tid=' + window.ticketid + '"" style=""position: absolute; top: 122px; left: 28px;""><img align=""absbottom"" src=""");
                // Prefix for the edit icon.
                @__w.Write(LS.General.PathPrefix());
                // The avatar uses value[14] HTML-escaped, and the name follows the same three-way
                // rule as above, this time with encodeURI for the query values.
                @__w.Write(@"images/user-edit.png"" alt=""edit"" width=""16"" height=""16""/></a>';
        }
        clienthtml += '<img class=""avatar"" src=""' + htmlEncode(value[14]) + '"" alt="""" width=""32"" height=""32"" style=""float: left;""/>';
        clienthtml += '<span style=""float: left; padding-left: 5px; word-break: break-all; word-wrap: normal; overflow: hidden; width: 150px; white-space: nowrap;"">';
        if(window.assetmanagement)
        {
            if (value[2] != '' && value[3] != '' && !(value[2] == 'Unauthenticated' && value[3] == '..'))
            {
                clienthtml += '<a href=""");
                // Prefix for the user page link inside the panel.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"user.aspx?username=' + encodeURI(value[2]) + '&userdomain=' + encodeURI(value[3]) + '"" class=""popup"" rel=""u||' + htmlEncode(value[3]) + '||' + htmlEncode(value[2]) + '"">' + htmlEncode(value[1]) + '</a>';
            } else
            {
                clienthtml += '<a href=""");
                // Prefix for the hduser link used when no account pair is usable.
                @__w.Write(LS.General.PathPrefix());
                // The address value[4] follows in angle brackets. value[6], value[7] and value[5]
                // form an optional heading block, shown when [5] or [6] is non-empty.
                @__w.Write(@"hduser.aspx?uid=' + value[0] + '"" class=""popup clientname"" href=""#"" rel=""hdu||' + value[0] + '"">' + htmlEncode(value[1]) + '</a>';
            } 
        } 
        else
        {
            clienthtml += '<span class=""popup"" href=""#"" rel=""hdu||' + value[0] + '"" style=""font-weight: bold; cursor: pointer; white-space: nowrap;"">' + htmlEncode(value[1]) + '</span>';
        }
        if(value[4] != '')
        {
            clienthtml += '<br/>&lt;' + htmlEncode(value[4]) + '&gt;';
        }
        clienthtml += '</span></div><table style=""margin-top: 5px; float: left;"">';

        if (value[5] != '' || value[6] != '') 
        {
            clienthtml += '<tr><td colspan=""2"" valign=""top"">';
            if (value[6] != '') {
                clienthtml += '<b>' + htmlEncode(value[6]);
                if (value[7] != '') 
                {
                    clienthtml += ' - ' + htmlEncode(value[7]);
                }
                clienthtml += '</b><br />'; 
            }
            clienthtml += htmlEncode(value[5]) + '</td></tr>';
        }
        if (value[8] != '') 
        {
            clienthtml += '<tr><td width=""16"" align=""right"" valign=""top""><img src=""");
                // Prefix for the icon of the value[8] row, which appears only when that value is
                // non-empty.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/tel2.gif"" width=""18"" height=""15"" hspace=""4"" /></td><td>' + htmlEncode(value[8]) + '</td></tr>';
        }
        if (value[9] != '') 
        {
            clienthtml += '<tr><td width=""16"" align=""right"" valign=""top""><img src=""");
                // Prefix for the icon of the value[9] row, which is also optional.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/mobile-phone.png"" width=""16"" height=""16"" hspace=""4"" /></td><td>' + htmlEncode(value[9]) + '</td></tr>';
        }
        if(parseInt(value[11]) > 1)
        {
            clienthtml += '<tr><td align=""right"" valign=""top"" style=""white-space: nowrap;""><b># ");
                // Ticket count label. value[11] must parse above 1 for this row and the two after
                // it to appear: '1' shows none of them and '2' shows all three.
                @__w.Write(LS.Tr.Do("tickets", LS.Tr.TranslationEncoding.Multi));
                @__w.Write(@":</b>&nbsp;</td><td>' + value[11] + '</td></tr>';
            clienthtml += '<tr><td align=""right"" valign=""top""><b>");
                // Label for value[12].
                @__w.Write(LS.Tr.Do("First", LS.Tr.TranslationEncoding.Multi));
                @__w.Write(@":</b>&nbsp;</td><td>' + value[12] + '</td></tr>';
            clienthtml += '<tr><td align=""right"" valign=""top""><b>");
                // Label for value[13].
                @__w.Write(LS.Tr.Do("Last", LS.Tr.TranslationEncoding.Multi));
                @__w.Write(@":</b>&nbsp;</td><td>' + value[13] + '</td></tr>';
        }
        if (value[10] != '') 
        {
            clienthtml += '<tr><td width=""16"" align=""right"" valign=""top"" style=""color: #2222bb;""><b>");
                // Label for the optional value[10] row; the value is HTML-escaped and wrapped at
                // 100 px.
                @__w.Write(LS.Tr.Do("Info", LS.Tr.TranslationEncoding.Multi));
                // The finished panel replaces #ticketclientdata in one step. ccUserAppend builds
                // one CC block from the same value layout, keyed by data-uid so a later poll can
                // find and remove it.
                @__w.Write(@":</b>&nbsp;</td><td><div style=""width: 100px; word-wrap: break-word; color: #2222bb;"">' + htmlEncode(value[10]) + '</div></td></tr>';
        }
        clienthtml += '</table>';

        $('#ticketclientdata').html(clienthtml);
    }
        
    function ccUserAppend(value)
    {
        var cchtml = '<div style=""width: 100%; float: left; margin-top: 10px; position: relative;"" data-uid=""' + value[0] + '"">';
        if (window.isagent && window.alterclient) 
        {
            cchtml += '<a class=""deleteccuser"" href=""");
                // Agents with alterclient get a delete link for the CC user; the .deleteccuser
                // handler posts this href.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=deleteccuser&tid=' + window.ticketid + '&uid=' + value[0] + '""><img align=""absbottom"" src=""");
                // Prefix for the delete icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/user-delete.png"" alt=""edit"" width=""16"" height=""16""/></a>';
        }
        if(value[2] != '' && value[3] != '')
        {
            cchtml += '<img class=""avatar"" src=""");
                // When value[2] and value[3] are both present, the avatar comes from
                // thumbnail.aspx by user and domain at size 32.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"thumbnail.aspx?user=' + encodeURI(value[2]) + '&domain=' + encodeURI(value[3]) + '&size=32&name=' + encodeURI(value[1] + value[10]) + '"" alt="""" width=""32"" height=""32"" style=""float: left;""/>';
        } else
        {
            cchtml += '<img class=""avatar"" src=""");
                // Otherwise the thumbnail is requested by value[1] along with uid, name and
                // value[10] as domain.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"thumbnail.aspx?user=' + encodeURI(value[1]) + '&size=32&uid=' + value[0] + '&name=' + encodeURI(value[1]) + '&domain=' + encodeURI(value[10]) + '"" alt="""" width=""32"" height=""32"" style=""float: left;""/>';
        }
        cchtml += '<span style=""float: left; padding-left: 5px; width: 135px; word-break: break-all; word-wrap: normal; overflow: hidden; width: 150px; white-space: nowrap;"">';
        if(window.assetmanagement)
        {
            if (value[2] != '' && value[3] != '' && !(value[2] == 'Unauthenticated' && value[3] == '..'))
            {
                cchtml += '<a href=""");
                // Name links follow the setClientData rules: user.aspx for a real account pair.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"user.aspx?username=' + encodeURIComponent(value[2]) + '&userdomain=' + encodeURIComponent(value[3]) + '"" class=""popup"" rel=""u||' + htmlEncode(value[3]) + '||' + htmlEncode(value[2]) + '"">' + htmlEncode(value[1]) + '</a>';
            } else
            {
                cchtml += '<a href=""");
                // Everyone else links to hduser.aspx by uid.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"hduser.aspx?uid=' + value[0] + '"" class=""popup clientname"" href=""#"" rel=""hdu||' + value[0] + '"">' + htmlEncode(value[1]) + '</a>';
            }
        } else
        {
            cchtml += '<span class=""popup"" href=""#"" rel=""hdu||' + value[0] + '"" style=""font-weight: bold; cursor: pointer; white-space: nowrap;"">' + htmlEncode(value[1]) + '</span>';
        }
        if(value[4] != '')
        {
            cchtml += '<br/>&lt;' + htmlEncode(value[4]) + '&gt;';
        }
        cchtml += '</span><br class=""clear""/><table style=""margin-top: 5px; float: left;"">';
        if (value[5] != '' || value[6] != '') 
        {
            cchtml += '<tr><td colspan=""2"" valign=""top"">';
            if (value[6] != '') {
                cchtml += '<b>' + htmlEncode(value[6]);
                if (value[7] != '') 
                {
                    cchtml += ' - ' + htmlEncode(value[7]);
                }
                cchtml += '</b><br />'; 
            }
            cchtml += htmlEncode(value[5]) + '</td></tr>';
        }
        if (value[8] != '') 
        {
            cchtml += '<tr><td width=""16"" valign=""top""><img src=""");
                // Prefix for the value[8] row icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/tel2.gif"" width=""18"" height=""15"" /></td><td>' + htmlEncode(value[8]) + '</td></tr>';
        }
        if (value[9] != '') 
        {
            cchtml += '<tr><td width=""16"" valign=""top""><img src=""");
                // Prefix for the value[9] row icon; the finished block is then appended to
                // #ticketccusers.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/mobile-phone.png"" width=""16"" height=""16"" /></td><td>' + htmlEncode(value[9]) + '</td></tr>';
        }
        cchtml += '</table></div>';

        $('#ticketccusers').append(cchtml);
    }

    function setPersonalMenu(ispersonal) {
        if (ispersonal == '1') {
            $('.ticketispersonal').show();
            if ($('#setpersonalon').length > 0) {
                $('#setpersonalon').find('img').attr('src', '");
                // setPersonalMenu('1') shows the personal markers. If the menu still shows the set
                // entry, it swaps that entry's icon, label and id to the unset form; this prefix
                // begins the new icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/user_comment_del.png');
                $('#setpersonalon').find('span').text('");
                // Label of the entry after the ticket becomes personal.
                @__w.Write(LS.Tr.Do("Unset personal", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"');
                $('#setpersonalon').attr('id', 'setpersonaloff');
                if (!Isetpersonal) CustomAlert(htmlEncode('");
                // This alert appears only when Isetpersonal is false. The page's own set-personal
                // handler sets that flag before polling, so a change made there shows no alert.
                // The flag is cleared afterwards.
                @__w.Write(LS.Tr.Do("Ticket has been made personal", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@".'), 'Info', 'info');
                Isetpersonal = false;
            }
            $('#notetype option[value=""1""]').text('");
                // Label of the public-reply option while the ticket is personal.
                @__w.Write(LS.Tr.Do("Personal reply", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"');
        } else {
            $('.ticketispersonal').hide();
            $('#setpersonaloff').find('img').attr('src', '");
                // Any other value reverses the swap; this prefix starts the icon path.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/user_comment.png');
            $('#setpersonaloff').find('span').text('");
                // Label of the entry while the ticket is not personal.
                @__w.Write(LS.Tr.Do("Set personal", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"');
            $('#setpersonaloff').attr('id', 'setpersonalon');
            $('#notetype option[value=""1""]').text('");
                // Label of the public-reply option for non-personal tickets. Both entry ids are
                // made visible afterwards.
                @__w.Write(LS.Tr.Do("Public reply", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"');
        }
        $('#setpersonaloff, #setpersonalon').show();
    }

    function Addpublicnote(username, userdomain, displayname, date, note, noteid, name, userid, file, mayedit, dtype, link) {
        if($('#notenr' + noteid).length == 0) {
            var buffer = ""<div data-nid=\"""" + noteid + ""\"" id=\""notenr"" + noteid + ""\"" class='noteblock' style=\""display: none;\"">"" +
                ""<table style=\""width: 100%; float: left;padding-bottom: 5px;\""><tbody><tr>"";
            if(username != '' && userdomain != '') buffer += ""<td style=\""position: relative;\"" width=\""45\"" valign=\""top\""><img class=\""avatar\"" align=\""absbottom\"" src=\"""" + link + ""\"" style=\""float: left; margin-right: 5px; border-radius: 2px;\"" alt=\""\"" width=\""32\"" height=\""32\""/>"";
            else buffer += ""<td style=\""position: relative;\"" width=\""45\"" valign=\""top\""><img class=\""avatar\"" align=\""absbottom\"" src=\"""" + link + ""\"" style=\""float: left; margin-right: 5px; border-radius: 2px;\"" alt=\""\"" width=\""32\"" height=\""32\""/>"";
            buffer += ""<div class=\""notearrow"" + (dtype == '-2' ? "" notearrowoutside"" : """") + ""\""></div><div class=\""notearrow2"" + (dtype == '-2' ? "" notearrow2outside"" : """") + ""\""></div>"";
            buffer += ""<img class=\""ticketispersonal\"" alt=\""\"" src=\""");
                // Addpublicnote builds a hidden note block only when #notenr<noteid> does not
                // exist yet, so repeated polls cannot duplicate it. dtype '-2' marks an outside
                // note, which gets its own arrow and cell classes. This prefix starts the hidden
                // personal icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/imessage-32.png\"" width=\""32\"" height=\""32\"" style=\""display: none;\"" title=\"""" + $('<div/>').text('");
                // Tooltip of the personal icon, escaped through text()/html().
                @__w.Write(LS.Tr.Do("Ticket is personal", LS.Tr.TranslationEncoding.Single));
                // The header then names the author. It is a link to user.aspx for a real account
                // with asset management, a link to hduser.aspx otherwise, or a bold span without
                // asset management.
                @__w.Write(@"').html() + ""\""/></td><td class=\"""" + (dtype == '-2' ? "" outsidenote"" : "" publicnote"") + ""\"">"";
            buffer += ""<div class=\""noteheader\"">"";
            if(window.assetmanagement)
            {
                if (username != """" && userdomain != """" && !(username == ""Unauthenticated"" && userdomain == ""..""))
                {
                    buffer += ""<a style=\""font-weight: bold; color: #000000;\"" href=\""");
                // Prefix for the author's user page link.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"user.aspx?username="" + username + ""&userdomain="" + userdomain + ""\"" class=\""popup\"" rel=\""u||"" + userdomain + ""||"" + username + ""\"">"" + name + ""</a>"";
                } else
                {
                    buffer += ""<a href=\""");
                // Prefix for the hduser fallback link.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"hduser.aspx?uid="" + userid + ""\"" class=\""popup clientname\"" href=\""#\"" rel=\""hdu||"" + userid + ""\""  style=\""font-weight: bold;\"">"" + name + ""</a>"";
                }
            } else
            {
                buffer += ""<span class=\""popup\"" href=\""#\"" rel=\""hdu||"" + userid + ""\"" style=\""font-weight: bold; cursor: pointer; white-space: nowrap;\"">"" + name + ""</span>"";
            }

            if(window.isagent){
                buffer += '<a href=""#"" class=""settimeworked"" data-nid=""' + noteid + '"" style=""float: right; margin-right: 5px; margin-left: 5px; margin-top: 4px; display: none;"" title=""' + $('<div/>').text('");
                // Agents get a hidden time-worked link on each note; this is its tooltip.
                @__w.Write(LS.Tr.Do("Set time worked on", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"').html() + '""><img alt="""" src=""");
                // Prefix for the hammer icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/hammer.png""/></a>';
            }
                
            if(window.subtype < 2)
            {
                if(mayedit == '1') buffer += '<span  style=""float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px;""><a href=""#"" class=""editnote"" data-id=""' + noteid + '""><img alt="""" src=""");
                // When subtype is below 2 and mayedit is '1', the note gets an edit link; this
                // prefix starts its icon.
                @__w.Write(LS.General.PathPrefix());
                // In ascending order the note is appended and #notes scrolled down; in descending
                // order it is prepended. A 500 ms toggle then reveals it from display:none.
                // Anchors are rebuilt after 1000 ms. A notice names the author when it is someone
                // other than the current user. Expandable sections are collapsed again.
                @__w.Write(@"images/user_edit.gif"" width=""16"" height=""16""/></a></span>';
            }
            
            buffer += ""<span style=\""float: right; margin-right: 5px;\"">"" + date + ""</span></div>"";
                
            if(window.isagent){
                buffer += '<div class=""notetimeworked"" data-idn=""' + noteid + '"" style=""float: right; margin-right: 10px; margin-top: 10px; display: none;""></div>';
            }
                
            buffer += ""<div class=\""notetext\"" data-noteid=\"""" + noteid + ""\"">"" + note + ""</div>"";
            buffer +=   ""<div class=\""notefiles\"" style=\""float: right; margin-right: 5px; margin-bottom: 7px;\""></div>"";
            buffer += ""</td></tr></tbody></table>"";
            
            if(!window.sortascending)
            {
                $(""#notesloadingdiv"").prepend(buffer);
            } else
            {
                $(""#notesloadingdiv"").append(buffer);
                $('#notes').animate({""scrollTop"": $('#notes')[0].scrollHeight}, ""fast"");  
            }

            $('#notenr' + noteid).toggle(500);

            setTimeout(setNoteAnchors, 1000);
            
            if(userid != window.userid) {
                $('#noteinfo span').html(name);
                $('#noteinfo').show();
                $('#noteinfo').fadeOut(5000, 'easeInOutExpo');
            }
            
            $('.expandablenotespan').each(function() {
                $(this).closest('.expandablenotediv').find('*:not(.expandablenotespan)').hide();
                $(this).closest('.expandablenotediv').prepend($(this));
                $(this).find('*').show();
            });
        }
    }

    function Addinternalnote(username, userdomain, displayname, date, note, noteid, name, userid, file, mayedit, link) {
        if($('#notenr' + noteid).length == 0) {
            var buffer = ""<div data-nid=\"""" + noteid + ""\"" id=\""notenr"" + noteid + ""\"" class='noteblock' style=\""display: none;\"">"" +
                ""<table style=\""width: 100%; float: left;padding-bottom: 5px;\""><tbody><tr>"" +
                ""<td style=\""position: relative;\"" width=\""45\"" valign=\""top\""><img class=\""avatar\"" src=\"""" + link + ""\"" style=\""float: left; margin-right: 5px; border-radius: 2px;\"" alt=\""\"" width=\""32\"" height=\""32\""/>"";
            buffer += ""<div class=\""notearrow "" + (userid == '-1' ? "" notearrowsystem"" : ""notearrowinternal"") + ""\""></div><div class=\""notearrow2 "" + (userid == '-1' ? "" notearrow2system"" : ""notearrow2internal"") + ""\""></div>"";
            buffer += ""<img class=\""ticketispersonal\"" alt=\""\"" src=\""");
                // Addinternalnote mirrors Addpublicnote and skips ids that already exist. userid
                // '-1' marks a system note, which changes the arrow classes and switches the cell
                // class from internalnote to systemnote.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/imessage-32.png\"" width=\""32\"" height=\""32\"" style=\""display: none;\"" title=\""");
                // The tooltip is encoded with JavaScriptStringEncode because it sits directly
                // inside a double-quoted literal.
                @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("Ticket is personal", LS.Tr.TranslationEncoding.Multi)));
                @__w.Write(@"\""/></td><td class=\""note"" + (userid == '-1' ? "" systemnote"" : "" internalnote"") + ""\"">"";
            buffer += ""<div class=\""noteheader\"">"";
            if(window.assetmanagement)
            {
                if (username != """" && userdomain != """" && !(username == ""Unauthenticated"" && userdomain == ""..""))
                {
                    buffer += ""<a style=\""font-weight: bold;;\"" href=\""");
                // Prefix for the author's user page link.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"user.aspx?username="" + username + ""&userdomain="" + userdomain + ""\"" class=\""popup\"" rel=\""u||"" + userdomain + ""||"" + username + ""\"">"" + name + ""</a>"";
                } else
                {
                    buffer += ""<a href=\""");
                // Prefix for the hduser fallback link.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"hduser.aspx?uid="" + userid + ""\"" class=\""popup clientname\"" href=\""#\"" rel=\""hdu||"" + userid + ""\""  style=\""font-weight: bold;\"">"" + name + ""</a>"";
                }
            } else
            {
                buffer += ""<span class=\""popup\"" href=\""#\"" rel=\""hdu||"" + userid + ""\"" style=\""font-weight: bold; cursor: pointer; white-space: nowrap;\"">"" + name + ""</span>"";
            }

            if(window.isagent){
            buffer += '<a href=""#"" class=""settimeworked"" data-nid=""' + noteid + '"" style=""float: right; margin-right: 5px; margin-left: 5px; margin-top: 4px; display: none;"" title=""' + htmlEncode('");
                // Time-worked tooltip, HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Set time worked on", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '""><img alt="""" src=""");
                // Prefix for the hammer icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/hammer.png""/></a>';
            } 
                
            if(window.subtype < 3)
            {
                if(mayedit == '1') buffer += '<span  style=""float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px;""><a href=""#"" class=""editnote"" data-id=""' + noteid + '""><img alt="""" src=""");
                // Internal notes allow editing for subtypes below 3, one level higher than public
                // notes.
                @__w.Write(LS.General.PathPrefix());
                // Placement follows the sort order as in Addpublicnote, except that the ascending
                // branch animates #notesloadingdiv rather than #notes.
                @__w.Write(@"images/user_edit.gif"" width=""16"" height=""16""/></a></span>';
            }

            buffer += ""<span  style=\""float: right; margin-right: 5px;\"">"" + date + ""</span></div>"";
                
            if(window.isagent){
                buffer += '<div class=""notetimeworked"" data-idn=""' + noteid + '"" style=""float: right; margin-right: 10px; margin-top: 10px; display: none;""></div>';
            }
                
            buffer += ""<div class=\""notetext\"" data-noteid=\"""" + noteid + ""\"">""+note+""</div>"";
            buffer += ""<div class=\""notefiles\"" style=\""float: right; margin-right: 5px; margin-bottom: 7px;\""></div>"";
            buffer += ""</td></tr></tbody></table>"";

                
            if(window.sortascending){
                $(""#notesloadingdiv"").append(buffer);
                $('#notesloadingdiv').animate({""scrollTop"": $('#notes')[0].scrollHeight}, ""fast"");
            } else {
                $(""#notesloadingdiv"").prepend(buffer);
            }
  
            $('#notenr' + noteid).toggle(500);

            setTimeout(setNoteAnchors, 1000);
            
            if(userid != window.userid) {
                $('#noteinfo span').html(name);
                $('#noteinfo').show();
                $('#noteinfo').fadeOut(5000, 'easeInOutExpo');
            }
            
            $('.expandablenotespan').each(function() {
                $(this).closest('.expandablenotediv').find('*:not(.expandablenotespan)').hide();
                $(this).closest('.expandablenotediv').prepend($(this));
                $(this).find('*').show();
            });
        }
    }

    function AddFile(uid, filename, icon, noteid, bithash, attachmentid, fileid) {
        var alreadyfound = false;
        $('#ticketfiles > div').each(function() {
            if($(this).attr('data-hash') == bithash) {
                alreadyfound = true;
                return false;
            }
        });
        var buffer = ""<div class=\""attach\"" data-hash=\"""" + bithash + ""\"">"" +
            ""<a data-fid=\"""" + fileid + ""\"" href=\""HelpdeskActions.aspx?action=getattachement&fileuid="" + uid + ""&nid="" + noteid + ""\"" "" + (icon == 'picture.png' ? ""rel=\""lightbox\""> "" : "">"") +
            ""<img align=\""absbottom\"" src=\""");
                // AddFile first looks for a #ticketfiles entry with the same data-hash, stopping
                // at the first match. The note always receives the file, but the ticket-wide list
                // gets it only when no match was found, so a file attached to several notes is
                // listed once. Pictures get rel=lightbox. This prefix starts the icon URL.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/"" + icon + ""\"" alt=\""\"" width=\""16\"" height=\""16\"" />&nbsp;"" +
            filename + ""</a>"";

        if (window.deleteattachments)
        {
        buffer+= ""<a class=\""delAttachment\"" href=\""#\"" data-id=""+attachmentid+"" data-fileid=""+fileid+"" ><img align=\""absbottom\"" src=");
                // With deleteattachments, the entry also gets a .delAttachment link carrying the
                // attachment and file ids; this prefix starts its icon.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/delete16.png alt=\""\"" width=\""14\"" height=\""14\"" /></a>"";
        }

        buffer += ""</div>"";
            
        if ($('#notenr' + noteid + "" .notefiles"").children().length == 0) $('#notenr' + noteid + "" .notearrow2"").after('<img class=""paperclip"" alt="""" src=""");
                // A paperclip is inserted after the note's arrow only when the note had no files
                // yet, and a splitter line is likewise added only once.
                @__w.Write(LS.General.PathPrefix());
                // Afterwards the files panel is shown, the last-updated line refreshed and the
                // list scrolled down.
                @__w.Write(@"images/paper_clip_attachment.png"" width=""25"" height=""25""/>');
        $('#notenr' + noteid + "" .notefiles"").append(buffer);
        if($('#notenr' + noteid + "" .notefiles"").parent().find('.notedatasplitter').length == 0) $('#notenr' + noteid + "" .notefiles"").before('<hr class=""notedatasplitter""/>');
        if(!alreadyfound) $(""#ticketfiles"").append(buffer);
        $(""#Cfiles"").show();
        setLastUpdated();
        $('#ticketfiles').scrollTop(1000);
    }
    function AddSchedule(scheduleid, title, date, enddate, description, agentname, editable, repeat, ends, occurrences, summary) {
        var buffer = ""<tr>"";
        buffer += '<td><img align=""absbottom"" alt="""" src=""");
                // AddSchedule appends an event row whose icon is date_repeat.png when repeat is
                // 'True' and date.png otherwise.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/date' + (repeat == 'True' ? '_repeat' : '') + '.png""/></td>';
        buffer += ""<td><a class=\""popup\"" rel=\""cal||"" + scheduleid + ""\"" href=\""");
                // Prefix for the calendar popup link, keyed by schedule id.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"Calendar/Default.aspx?eid="" + scheduleid + ""\""><span style=\""font-weight: bold;\"">"" + title + ""</span></a></td>"";
        buffer += '<td>' + date + '</td><td>' + enddate + '</td>';
        buffer += '<td>' + summary + '</td>';
        if(editable == 'True') buffer += ""<td><a style=\""white-space: inherit;\"" style=\""float: right;\"" class=\""removetask\"" href=\""HelpdeskActions.aspx?action=removetask&schedid="" + scheduleid + ""\"" title=\""remove event\""><img src=\""");
                // Editable events get a .removetask link that posts removetask with the schedule
                // id; this prefix starts its icon.
                @__w.Write(LS.General.PathPrefix());
                // After the row is appended, #noevents is hidden and #taskscount rises by one. The
                // currencyInput plugin wraps each matched input in a .currency-input div with the
                // window.currency symbol in front. Clicking #merge opens the merge dialog.
                @__w.Write(@"images/delete16.png\"" alt=\""\"" align=\""absbottom\"" width=\""16\"" height=\""16\""  style=\""display: inline;\""/></a></td>"";
        else buffer += '<td></td>';
        buffer += ""</tr>"";
        $(""#ticketschedule"").append(buffer);
        $('#noevents').css('display', 'none');
        var taskscount = parseInt($('#taskscount').html()) + 1;
        $('#taskscount').html(taskscount);
        setLastUpdated();
        $('#innerticket > table tr td:nth-child(3)').show();
    }

    (function($) {
        $.fn.currencyInput = function() {
            this.each(function() {
                var wrapper = $(""<div class='currency-input' />"");
                $(this).wrap(wrapper);
                $(this).before(""<span class='currency-symbol'>"" + window.currency + ""</span>"");

            });
        };
    })(jQuery);

    $(document).on('click', '#merge', function(e) {
        e.preventDefault();
        StandardDialog('");
                // Prefix for the merge dialog URL, which points at HelpdeskActions2.aspx.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions2.aspx?action=merge&id=' + window.ticketid, 'Merge ticket', function (data) {
            var ret = $.parseJSON(data);
            if (!ret.Error) {
                window.location = '");
                // On success Emsg holds the target ticket id, and the page navigates to it.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/ticket.aspx?tid=' + ret.Emsg;
            }  
            else {
                $('.verror').html('');
                if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + ret.Emsg + '</span>');
                else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" style=""float: left;""><span class=""rred"">' + ret.Emsg + '</span><br></div>');
                return false;
            }
        }, '");
                // Merge button label.
                @__w.Write(LS.Tr.Do("Merge", LS.Tr.TranslationEncoding.Single));
                // A tab cell's data-pos picks its panel: 1 #ticketdetails, 2 #assetdetails, 3
                // #ticketschedulewrapper, 4 #userinfo, 5 #tickethistory, 6 #subscribedinfo. Any
                // position other than 5 stops the history timer, and a cell that is already
                // selected changes nothing else. Position 5 forces updateHistory, which clears the
                // previous interval, fetches at once and refetches every 30000 ms.
                @__w.Write(@"');
    });

    //TABSWITCH
    var historyInterval;
    $(document).on('click', '#innerticket table tr td:not(.last-child)', function() {
        currentTab = $(this).data('pos');
        if(currentTab != 5) {
            clearInterval(historyInterval);
        }
        if(!$(this).hasClass('selected')) {
            hideTabContent();
            switch (currentTab) {
            case 1:
                $('#ticketdetails').show();
                break;
            case 2:
                $('#assetdetails').show();
                break;
            case 3:
                $('#ticketschedulewrapper').show();
                break;
            case 4:
                $('#userinfo').show();
                break;
            case 6:
                $('#subscribedinfo').show();
                break;
            case 5:
                $('#tickethistory').show();
                updateHistory(true);
            }
            $('#innerticket table tr td').removeClass('selected');
            $(this).addClass('selected');
            $(window).trigger('resize');
        }
    });
        
    function getHistory() {
        $.get('");
                // getHistory fetches the full history and, unless Error is set, rebuilds the table
                // body. The scroll position and table height are saved first.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=gettickethistory&tid=' + window.ticketid, function(data) {
            data = $.parseJSON(data);
            if(data.Error) {
                CustomAlert('Database error when getting history.', ""Error"", ""error"");
            }
            else {
                var oldscroll = parseInt($(window).scrollTop());
                var oldheight = parseInt($('#tickethistory').height());
                $('#tickethistory table tbody tr').remove();
                var dat = data.AddedRows;
                var typeID;

                for(var i = 0; i < dat.length; i++) {
                    if(!window.isagent) {
                        if(dat[i][12] == '1') continue; 
                    }
                    typeID = parseInt(dat[i][0]);
                    var tr = $('<tr ' + (dat[i][6] == 2 && (typeID == historyType.AddedPublicNote || typeID == historyType.AddedInternalNote || typeID == historyType.NoteAddedAndStateChanged) ? 'class=""unsentnote""' : '') + ' data-type=""' + typeID + '""></tr>');
                    var text = '<td width=""100%""><div>';
                                
                    text += makeTicketHistoryItem(typeID, dat[i][7], dat[i][3], parseInt(dat[i][8]), dat[i][4], dat[i][1], dat[i][9], dat[i][10]);
                                
                    tr.append(text + (typeID == historyType.DispatcherRuleApplied || typeID == historyType.CustomfieldAltered || typeID == historyType.CustomfieldRemoved || typeID == historyType.CustomfieldAdded ? '' : ' ' + htmlEncode('");
                // Non-agents skip rows whose column 12 is '1'. Each row's text comes from
                // makeTicketHistoryItem, and the dispatcher-rule and custom-field types omit the
                // 'by' part. Column 6 '2' on note types adds the unsentnote class.
                @__w.Write(LS.Tr.Do("by", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + ' <b>' + dat[i][1] + '<\/b>') + (dat[i][5] == '' ? '' : '<br\/>' + htmlEncode('");
                // Label shown before column 5 when that column is non-empty.
                @__w.Write(LS.Tr.Do("Reason", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + ': ' + dat[i][5]) + '<\/div><div style=""font-size: 11px; margin-top: 5px;"">@' + dat[i][2] + '<\/div><\/td>');
                    if(dat[i][6] == '2' && (typeID == historyType.AddedPublicNote || typeID == historyType.AddedInternalNote || typeID == historyType.NoteAddedAndStateChanged || typeID == historyType.TicketCreated  || typeID == historyType.TicketCreatedAndAgentAssigned)) {
                        tr.append('<td><a style=""float: right; margin-right: 15px;"" href=""#"" class=""tryresendingnote btn"" data-nid=""' + (typeID == historyType.NoteAddedAndStateChanged || typeID == historyType.TicketCreated || typeID == historyType.TicketCreatedAndAgentAssigned ? dat[i][7] : dat[i][4]) + '"">' + htmlEncode('");
                // Resend link for unsent note or creation rows. Creation rows and note-with-state
                // rows take the note id from column 7; plain note rows take it from column 4.
                @__w.Write(LS.Tr.Do("Try resending note", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '</a><\/td>');
                    }
                    else tr.append('<td>&nbsp;<\/td>');
                    tr.append('<td style=""width: 30px; padding: 3px;"">' + (dat[i][12] == 1 ? '' : '<img alt=""' + (dat[i][6] == '1' ? htmlEncode('");
                // Rows whose column 12 is not 1 get a state icon s<column 6>.png. Column 6 '1'
                // labels it resolved; anything else labels it not resolved.
                @__w.Write(LS.Tr.Do("resolved", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') : htmlEncode('");
                @__w.Write(LS.Tr.Do("not resolved", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"')) + '"" title=""' + (dat[i][6] == '1' ? htmlEncode('");
                @__w.Write(LS.Tr.Do("resolved", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') : htmlEncode('");
                @__w.Write(LS.Tr.Do("not resolved", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"')) + '"" src=""");
                // Prefix for the state icon. The count badge is updated after each row is
                // appended.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/s' + dat[i][6] + '.png"" width=""10"" height=""10"" style=""margin-right: 5px;""\/>') + '<\/td>');
                    $('#tickethistory table tbody').append(tr);
                    $('#historycount').html($('#tickethistory table tbody tr').length);
                }
            }
                        
            $('#timeworked').remove();
            if(data.Emsg != '0') {
                var days = Math.floor(parseInt(data.Emsg) / 60 / 24);
                var hours = Math.floor(parseInt(data.Emsg) / 60 - days * 24);
                var minutes = Math.floor(parseInt(data.Emsg) - days * 24 * 60 - hours * 60);
                $('#tickethistory').prepend('<div id=""timeworked""><b>' + htmlEncode('");
                // Emsg carries the minutes worked when it is not '0'. Example: 1505 gives days =
                // floor(1505/60/24) = 1, hours = floor(1505/60 - 24) = 1, and minutes = 1505 -
                // 1440 - 60 = 5.
                @__w.Write(LS.Tr.Do("Time worked on", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '&nbsp;(' + htmlEncode('");
                // Qualifier shown in parentheses after the heading.
                @__w.Write(LS.Tr.Do("states", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '):</b>&nbsp' + days + '&nbsp;' + htmlEncode('");
                // Each number is followed by its unit label.
                @__w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '&nbsp;' + hours + '&nbsp;' + htmlEncode('");
                @__w.Write(LS.Tr.Do("hours", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '&nbsp;' + minutes + '&nbsp;' + htmlEncode('");
                @__w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.Single));
                // If the page was scrolled more than 250 px past the old table height, the scroll
                // moves by the height change so the visible content stays in place. For example,
                // old height 400, scroll 800 and new height 500 give 900.
                @__w.Write(@"') + '<\/div>');
            }
            
            if(oldscroll > (oldheight + 250)) {
                $(window).scrollTop(oldscroll + parseInt($('#tickethistory').height()) - oldheight);
            }
        });
    }
        
    function hideTabContent() {
        $('#ticketdetails').hide();
        $('#ticketschedulewrapper').hide();
        $('#tickethistory').hide();
        $('#assetdetails').hide();
        $('#userinfo').hide();
        $('#subscribedinfo').hide();
    }
        
    function focusoutOrChanged(obj) {
        switch(obj.attr('name')) {
        case 'team':
            $('.Cteam').css('color', obj.find(':selected').data('color'));
            $('.Cteam').html(obj.find(':selected').text());
            obj.prev().css('color', obj.find(':selected').data('color'));
            obj.prev().html(obj.find(':selected').text());
            break;
        case 'priority':
        case 'state':
            $('.C' + obj.attr('name')).css('background-color', obj.find(':selected').data('color'));
            $('.C' + obj.attr('name')).html(obj.find(':selected').text());
            obj.prev().css('color', obj.find(':selected').data('color'));
            obj.prev().html(obj.find(':selected').text());
            break;
        case 'type':
            obj.prev().html('<img alt="""" src=""");
                // focusoutOrChanged mirrors edited detail values into the element just before each
                // field (obj.prev()) and into the header labels. Team uses the option's data-color
                // as the text colour. Priority and state colour the .Cpriority or .Cstate
                // background. Type shows the option's data-icon image, and this prefix starts that
                // icon.
                @__w.Write(LS.General.PathPrefix());
                // Custom fields are handled by data-type. Types 0, 1, 2 and 9 copy the value, 3
                // writes Yes or No, 4 the selected text, 5 writes two parents up, 6 a link, and 7
                // and 8 one parent up. Choosing an agent while #state is '2' switches the state to
                // '3' and fires change so its labels update too.
                @__w.Write(@"helpdesk/icons/' + obj.find(':selected').data('icon') + '"" align=""absbottom"" width=""16"" height=""16""/>&nbsp;' + obj.find(':selected').text());
            break;
        case 'deadline':
            obj.prev().html(obj.val());
            break;
        default:
            switch(obj.data('type')) {
            case 0:
            case 1:
            case 2:
            case 9:
                obj.prev().html(obj.val());
                break;
            case 3:
                obj.prop('checked') ? obj.prev().html('Yes') : obj.prev().html('No');
                break;
            case 4:
                obj.prev().html(obj.find(':selected').text());
                break;
            case 5:
                obj.parent().parent().prev().html(obj.val());
                break;
            case 6:
                obj.prev().html('<a href=""' + obj.val() + '"">' + obj.val() + '</a>');
                break;
            case 7:
            case 8:
                obj.parent().prev().html(obj.val());
                break;
            }
            break;
        }
                
        //copy checkbox val into hidden field
        $(""#ticketdetailsfrm input[type=checkbox]"").each(function() {
            if (obj.is(':checked')) obj.parent().find('input[type=hidden]').val(1);
            else obj.parent().find('input[type=hidden]').val(0);
        });

        if (obj.attr('id') == 'agent' && $('#ticketdetailsfrm select#state').val() == '2') {
            $('#ticketdetailsfrm select#state').val('3');
            $('#ticketdetailsfrm select#state').trigger('change');
        }
    }

    $(document).on('click', '#editticketdetails', function(e) {
        e.preventDefault();
        var msg = '';
        switch(window.editrestriction) {
        case 1:
            msg = htmlEncode('");
                // Edit restriction 1 asks for confirmation with this text.
                @__w.Write(LS.Tr.Do("The ticket is being edited, do you want to continue anyway", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"?');
            break;
        case 2:
            msg = '-1';
            break;
        }
        if(msg == '-1') CustomAlert('");
                // Restriction 2 blocks editing with this alert.
                @__w.Write(LS.Tr.Do("The ticket is being edited by someone else", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@".', 'Error', 'error');
        else {
            $('#innerticket table tbody tr td:nth-child(1)').trigger('click');
            CustomConfirmdialog(msg, function(data) {
                if (data) {
                    StandardDialog('");
                // Otherwise the first tab is selected and, after confirmation, the edit dialog
                // opens; this prefix starts its URL.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Edit Ticket", LS.Tr.TranslationEncoding.Single));
                // After a save the page polls and may drop the ticket notification, and closing
                // resets alteredCustomfields. The pre-submit check needs required fields, closing
                // fields when #state is 1, and checkValidity. Declining also polls. The
                // .closeticketli handler records whether the ticket was closed; for state "1" it
                // asks synchronously about open required fields.
                @__w.Write(@"', function (data) {
                        data = $.parseJSON(data);
                        if (data.Error) {
                            CustomAlert(data.Emsg, 'Error', 'error');
                        }
                        else {
                            Getnewnotes();
                            if(data.ReturnValues.DeleteNotification) removeTicketNotification(window.ticketid); 
                        }
                        alteredCustomfields = new Object();
                    }, undefined, undefined, undefined, {preSubmitCheck : function (){
                        var valid = true;
                        if (!checkRequiredFields()) valid = false;
                        if($(""#state"").val() == 1 && !checkRequiredOnClosingFields()){
                            valid= false;
                        }
                        if (!checkValidity()) valid = false;
                        return valid;
                    }, closeAction : function(){
                        alteredCustomfields = new Object();    
                    }
                    });
                }
                else Getnewnotes();
            }); 
        }
    });
        
    //Alter state
    $(document).on('click', '.closeticketli', function (e) {
        e.preventDefault();
        var wasclosed = window.ticketstateid == '1';
        var tmprow = new Object();
        tmprow[window.ticketid] = '';
        var state = $(this).attr('data-id');
        if(state == ""1""){           //1 = closed
            $.ajax({
                url: """);
                // Prefix for the synchronous required-fields query; async false lets the handler
                // branch on the answer.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=OpenRequiredFields&ticketid="" + window.ticketid,
                type: 'GET',
                async: false,
                cache: false,
                timeout: 30000,
                success: function(data){ 
                    if(data == ""True""){
                        e.preventDefault();
                        var msg = '';
                        ");
                // Decided on the server. Users with edit rights on the ticket named by tid get the
                // custom-fields flow, and others only an info alert. int.Parse needs tid to be an
                // integer string and throws otherwise.
                if (LS.Controllers.Helpdesk.TicketController.HasEditRights(int.Parse(Request["tid"])))
                {
                    @__w.Write(@"
                            if(window.editrestriction == 2){
                                CustomAlert('");
                    // Alert shown when fields are open and restriction 2 blocks editing.
                    @__w.Write(LS.Tr.Do("Some required fields need to be filled in first and the ticket is being edited by someone else. Try closing again later.", LS.Tr.TranslationEncoding.Single));
                    @__w.Write(@"', 'Error', 'error');
                            } 
                            else {
                                if(window.editrestriction == 1) msg = htmlEncode('");
                    // Confirmation text for restriction 1.
                    @__w.Write(LS.Tr.Do("The ticket is being edited and some required fields need to be filled in first, do you want to continue anyway?", LS.Tr.TranslationEncoding.Single));
                    @__w.Write(@"');
                                $('#innerticket table tbody tr td:nth-child(1)').trigger('click');
                                CustomConfirmdialog(msg, function(data) {           //als msg = '' dan wordt callback uitgevoerd zonder dialog te openen.
                                    if (data) {
                                        window.t = setTimeout(Getnewnotes, 150);
                                        StandardDialog('");
                    // After confirmation a poll is scheduled for 150 ms and the fields dialog
                    // opens with closing=1; this prefix starts its URL.
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid + '&closing=1', '");
                    // Dialog title.
                    @__w.Write(LS.Tr.Do("Custom Fields", LS.Tr.TranslationEncoding.Single));
                    // If #state is still 1 after saving, the page returns to the ticket list on
                    // the previous tab; otherwise it polls. Declining the confirmation reloads the
                    // page from the server.
                    @__w.Write(@"', function (data) {
                                            data = $.parseJSON(data);
                                            if (data.Error){ 
                                                CustomAlert(data.Emsg, 'Error', 'error');
                                            }else{
                                                if($(""#state"").val() == 1){
                                                    window.location = 'Tickets.aspx?c=' + window.ticketid + '&fid=' + window.prevtab;
                                                }else{
                                                    Getnewnotes();
                                                    if(data.ReturnValues.DeleteNotification) removeTicketNotification(window.ticketid); 
                                                }
                                            }
                                            alteredCustomfields = new Object();
                                        }, undefined, undefined, undefined, {preSubmitCheck : function (){
                                            var valid = true;
                                            if (!checkRequiredFields()) valid = false;
                                            if($(""#state"").val() == 1 && !checkRequiredOnClosingFields()) valid=false;
                                            if (!checkValidity()) valid = false;
                                            return valid;
                                        }, closeAction : function(){
                                            alteredCustomfields = new Object();    
                                        }
                                        });
                                    }
                                    else location.reload(true);
                                }); 
                            }
                        ");
                }
                else
                {
                    // Users without edit rights get only this info alert.
                    @__w.Write(@"
                               CustomAlert(""Additional agent actions are required before this ticket can be closed."", 'Info', 'info');
                        ");
                }
                // With no open fields, closeticket is posted and the page returns to the ticket
                // list. Every other state posts changestates instead.
                @__w.Write(@"
                    }else{
                        $.post('");
                // Prefix for the close action.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions2.aspx?action=closeticket&id=' + window.ticketid, function( data ) {
                            window.location = 'Tickets.aspx?c=' + window.ticketid + '&fid=' + window.prevtab;
                        });
                    }     
                }
            });
        }else {
            $.post('");
                // Prefix for the state change. tmprow maps the ticket id to '' and is sent as JSON
                // in the 'change' field.
                @__w.Write(LS.General.PathPrefix());
                // On success .Cstate takes its style and text from AddedRows[0]. Reopening a
                // closed ticket (new state other than '1') reloads the page. Otherwise the title
                // is realigned, the reply box shown and history refreshed.
                @__w.Write(@"helpdesk/HelpdeskActions2.aspx?action=changestates&onlyown=0&state=' + state,{ ""change"": JSON.stringify(tmprow) }, function( data ) {
                data = JSON.parse(data);
                if(data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                else {
                    var dat = data.AddedRows;
                    $('.Cstate').attr('style', dat[0][1]);
                    $('.Cstate').html(dat[0][0]);
                    setLastUpdated();
                    removeTicketNotification(window.ticketid);
                    if (wasclosed && dat[0][2] != '1') location.reload();
                    else titlealign();
                    $('#mailreply').show();
                    updateHistory();
                }
                $(window).scroll();
            });
        }
    });
        
    $(document).on('click', '#closeticket2', function (e) {
        e.preventDefault();
            
        $.post(""");
                // #closeticket2 asks the same required-fields question asynchronously and branches
                // in the callback.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=OpenRequiredFields&ticketid="" + window.ticketid, function (data){
            if(data == ""True""){
                e.preventDefault();
                var msg = '';
                switch(window.editrestriction) {
                case 1:
                    msg = htmlEncode('");
                // Confirmation text for restriction 1.
                @__w.Write(LS.Tr.Do("The ticket is being edited and some required fields need to be filled in first, do you want to continue anyway", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"?');
                    
                    break;
                case 2:
                    msg = '-1';
                    
                    break;
                }
                if(msg == '-1') CustomAlert('");
                // Alert for restriction 2, which stops the close.
                @__w.Write(LS.Tr.Do("Some required fields need to be filled in first and the ticket is being edited by someone else. Try closing again later.", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@".', 'Error', 'error');
                else {
                    $('#innerticket table tbody tr td:nth-child(1)').trigger('click');
                    CustomConfirmdialog(msg, function(data) {
                        if (data) {
                            window.t = setTimeout(Getnewnotes, 150);
                            StandardDialog('");
                // Prefix for the fields dialog, opened with closing=1.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid + '&closing=1', '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Custom Fields", LS.Tr.TranslationEncoding.Single));
                // The outcome matches the .closeticketli flow.
                @__w.Write(@"', function (data) {
                                data = $.parseJSON(data);
                                if (data.Error) {
                                    CustomAlert(data.Emsg, 'Error', 'error');
                                }else{
                                    if($(""#state"").val() == 1){
                                        window.location = 'Tickets.aspx?c=' + window.ticketid + '&fid=' + window.prevtab;
                                    }else{
                                        Getnewnotes();
                                        if(data.ReturnValues.DeleteNotification) removeTicketNotification(window.ticketid); 
                                    }
                                }
                                alteredCustomfields = new Object();
                            }, undefined, undefined, undefined, {preSubmitCheck : function (){
                                var valid = true;
                                if (!checkRequiredFields()) valid = false;
                                if($(""#state"").val() == 1 && !checkRequiredOnClosingFields()){
                                    valid= false;
                                }
                                if (!checkValidity()) valid = false;
                                return valid;
                            }, closeAction : function(){
                                alteredCustomfields = new Object();    
                            }
                            });
                        }
                        else location.reload(true);
                    }); 
                }
            }else{
                $.post('");
                // With no open fields, the close is posted and the ticket list shown.
                @__w.Write(LS.General.PathPrefix());
                // #pickthisup then asks whether an agent is already assigned.
                @__w.Write(@"helpdesk/HelpdeskActions2.aspx?action=closeticket&id=' + window.ticketid, function( data ) {
                    window.location = 'Tickets.aspx?c=' + window.ticketid + '&fid=' + window.prevtab;
                });
            }
        });     
    });
 
    $(document).on('click', '#pickthisup', function(e) {
        e.preventDefault();
        var element = $(this);
        $.post('");
                // Prefix for checkticketagent, posted with the ticket id.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx', {action: 'checkticketagent', id: window.ticketid}, function (data) {
            data = JSON.parse(data);
            var msg = '';
            if (data.AddedRows.length > 0) msg = data.AddedRows[0][0] + htmlEncode(' ");
                // When an agent is already assigned, the prompt names them and asks whether to
                // take over; otherwise the message stays empty.
                @__w.Write(LS.Tr.Do("is already assigned to this ticket", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '. ' + htmlEncode('");
                // Second half of the takeover prompt.
                @__w.Write(LS.Tr.Do("Assign yourself instead", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"?');
            CustomConfirmdialog(msg, function(data) {
                if (data) {
                    $.post('");
                // Prefix for assignself; the page reloads after it.
                @__w.Write(LS.General.PathPrefix());
                // The options and follow-up menus toggle on click. A click elsewhere on the page
                // closes each menu whose trigger was not the target. .arrowmenu stops propagation,
                // while clicks on its list close the options menu. setLastUpdated writes the
                // update line on the client side.
                @__w.Write(@"helpdesk/HelpdeskActions.aspx', {action: 'assignself', id: window.ticketid}, function(data) {
                        window.location.reload();
                    });
                }
            });
        }); 
    });
        
    $(document).on('click', '#ticketoptions', function () {
        if ($('#ticketoptions ul').css('display') == 'block') {
            $('.ui-resizable-s').show();
            $('#ticketoptions ul').hide();
        }
        else {
            $('#ticketoptions ul').slideDown(""fast"");
            $('.ui-resizable-s').hide();
        }
    });
    $(document).on('click', '#addfollowup', function () {
        if ($('#addfollowup ul').css('display') == 'block') $('#addfollowup ul').hide();
        else $('#addfollowup ul').slideDown(""fast"");
    });
    $(document).on('click', '.arrowmenu', function(e) { e.stopPropagation(); });
    $(document).on('click', '.arrowmenu ul', function() {
        $('#ticketoptions ul').hide();
        $('.ui-resizable-s').show();
    });
    $(document).on('click', function (e) {
        if (e.target.id != 'ticketoptions' && !$(e.target).hasClass('arrowmenu')) {
            $('#ticketoptions ul').hide();
            $('.ui-resizable-s').show();
        }
        if (e.target.id != 'addfollowup') $('#addfollowup ul').hide();
        if (e.target.id != 'singlefollowup') $('#pagealterfollowup').hide();
    });
        
    function setLastUpdated() {
        var date = new Date();
        var usr = window.displayname;
        $('#lastupdatedtime').html((sendstatus == '1' ? '' : '<img alt="""" title=""' + htmlEncode('");
                // A status icon is shown unless sendstatus, taken from the last poll, is '1'.
                @__w.Write(LS.Tr.Do("not resolved", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '"" src=""");
                // Prefix for s<sendstatus>.png.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/s' + sendstatus + '.png"" width=""10"" height=""10""\/>&nbsp;') + htmlEncode('");
                // Label shown before the date.
                @__w.Write(LS.Tr.Do("last updated on", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@" ') + $.datepicker.formatDate('");
                // The user's date format, HTML-encoded here, drives datepicker.formatDate. Hours
                // are not padded, while minutes are padded by ('0' + m).slice(-2), so 5 minutes
                // past 9 shows as 9:05.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().JDateFormat));
                @__w.Write(@"', date) + ' ' + (date).getHours() + ':' + (""0"" + (date).getMinutes()).slice(-2) + ' ' + htmlEncode('");
                // Label before the bold display name.
                @__w.Write(LS.Tr.Do("by", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + ' <b>' + usr + '</b>');
    }

    $(document).on('click', '#inserttemplate', function (e) {
        e.preventDefault();
        StandardDialog('");
                // #inserttemplate opens the template picker for the ticket's client; this prefix
                // starts its URL.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=selecttemplate&new=1&clientid=' + window.fromuserid, htmlEncode('");
                // Dialog title, HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Insert template", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"'), function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert('A database error occurred.', 'Error', 'error');
            }
            else {
                $('#txtmail').val($('#txtmail').val() + data.AddedRows[0][0]);
                $('#txtmail').cleditor()[0].updateFrame();
                $('#txtmail').cleditor()[0].focus();
                
                if(data.AddedRows[1] != undefined && data.AddedRows[1].length > 1) {
                    for(var i = 1; i < data.AddedRows[1].length; i++) {
                        window.templateattachmentteller++;
                        $('#frmmail .MultiFile-wrap').append('<div class=""MultiFile-label templateattachment""><a class=""MultiFile-remove"" href=""#"">x</a><span class=""MultiFile-title"" title=""File selected: ' + data.AddedRows[1][i].substring(data.AddedRows[1][0]) + '"">&nbsp;<img width=""16"" height=""16"" align=""absbottom"" src=""");
                // The template HTML in AddedRows[0][0] is appended to #txtmail and pushed into the
                // editor. Each attachment in AddedRows[1][1..] gets a label and a hidden
                // templateattachmentN input, with N taken from the running counter. Each label
                // shows the value from the offset given in AddedRows[1][0], so offset 6 on
                // 'files/a.pdf' shows 'a.pdf'. Item i's icon is AddedRows[2][i - 1].
                @__w.Write(LS.General.PathPrefix());
                // Each addition is highlighted, and #templateattachments records the running
                // count, which the complete handler resets to 0 after a send.
                @__w.Write(@"images/' + data.AddedRows[2][i - 1] + '"" alt=""""/><b>' + data.AddedRows[1][i].substring(data.AddedRows[1][0]) + '</b></span><input type=""hidden"" id=""templateattachment' + window.templateattachmentteller + '"" name=""templateattachment' + window.templateattachmentteller + '"" value=""' + data.AddedRows[1][i] + '""/>');
                        $('#frmmail .MultiFile-wrap > div:last-child').effect('highlight', 1000);
                        $('#templateattachments').val(window.templateattachmentteller);
                    }        
                }        
            }
        });
    });
    
    $(document).on('click', '#insertkblink', function (e) {
        e.preventDefault();
        StandardDialog('");
                // #insertkblink opens the knowledge base picker.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=selectknowledge&new=1', htmlEncode('");
                // Dialog title, HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Insert KB link", LS.Tr.TranslationEncoding.Single));
                // The chosen article becomes a link built from AddedRows[0][2] as the base, [0][0]
                // as the id and [0][1] as the text; it is appended to #txtmail and pushed into the
                // editor. #declarespam then asks for confirmation.
                @__w.Write(@"'), function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert('A database error occurred.', 'Error', 'error');
            }
            else {
                $('#txtmail').val($('#txtmail').val() + '<a href=""' + data.AddedRows[0][2] + 'Knowledgebase/Default.aspx?kbid=' + data.AddedRows[0][0] + '"" title=""' + data.AddedRows[0][2] + 'Knowledgebase/Default.aspx?kbid=' + data.AddedRows[0][0] + '"">' + data.AddedRows[0][1] + '</a>');
                $('#txtmail').cleditor()[0].updateFrame();
                $('#txtmail').cleditor()[0].focus();
            }
        });
    });
    
    $(document).on(""click"", ""#declarespam"", function(event) {
        event.preventDefault();
        var msg = htmlEncode('");
                // First sentence of the hide-ticket prompt.
                @__w.Write(LS.Tr.Do("You are about to hide this ticket for all agents", LS.Tr.TranslationEncoding.Single));
                @__w.Write(". ");
                // Second sentence; the whole prompt is HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Are you sure", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"?');
        CustomConfirmdialog(msg, function(data) {
            if (data) {
                $.post('");
                // Prefix for declarespam on HelpdeskActions2.aspx.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions2.aspx?action=declarespam&tid=' + window.ticketid, function (data) {
                    var ret = $.parseJSON(data);
                    if(!ret.Error) {
                        window.location = '");
                // Success goes to the ticket list for the previous tab.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/Tickets.aspx?fid=' + window.prevtab;
                    } else {
                        CustomAlert(ret.Emsg, ""Error during saving to DB..."", ""error"");
                    }
                });
            }
        });
    });

    $(document).on('click', '#addaskbarticle', function(event) {
        event.preventDefault();
        window.open('");
                // #addaskbarticle opens the knowledge base in a new window, seeded with this
                // ticket.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"Knowledgebase/Default.aspx?tickart=' + window.ticketid, '_blank');
    });

    $(document).on('click', '.editnote', function(e) {
        e.preventDefault();
        var element = $(this);
        StandardDialog('");
                // .editnote opens the edit dialog for the note in data-id.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=editnote&id=' + element.attr('data-id'), '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Edit note", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert('A database error occurred.', 'Error', 'error');
            }
            else {
                element.parent().parent().parent().find('.notetext').html(data.AddedRows[0][0]);
                if(element.parent().parent().find('.editnotehistory').html() === undefined) {
                    element.parent().before('<span style=""float: right; margin-right: 5px; margin-top: 5px; margin-left: 5px;""><a href=""#"" class=""editnotehistory"" data-id=""' + element.attr('data-id') + '"" title=""");
                // After a save, the note text is replaced and a history link is added if missing;
                // its tooltip is JavaScript-string-encoded.
                @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(LS.Tr.Do("Note editing history", LS.Tr.TranslationEncoding.Multi)));
                @__w.Write(@"""><img alt="""" src=""");
                // Prefix for the history icon.
                @__w.Write(LS.General.PathPrefix());
                // Expandable sections are collapsed again, the notification removed and the
                // history refreshed. #despamify and #undoIgnore share the handler that follows.
                @__w.Write(@"images/user_edit_info.gif"" width=""16"" height=""16""/></a></span>');   
                }
                $('.expandablenotespan').each(function() {
                    $(this).closest('.expandablenotediv').find('*:not(.expandablenotespan)').hide();
                    $(this).closest('.expandablenotediv').prepend($(this));
                    $(this).find('*').show();
                });
                removeTicketNotification(window.ticketid);
                updateHistory();
            }
        });
    });

    $(document).on('click', '#despamify, #undoIgnore', function() {
        $.post('");
                // Prefix for despamify; success reloads the page.
                @__w.Write(LS.General.PathPrefix());
                // Hovering a file link takes the extension from the link text, with the icon
                // removed, after its last dot and in lowercase: 'Report.PNG' gives 'png'. Images
                // preview in #attachmentdisplay, capped at 200 px and placed 20 px below and 5 px
                // right of the link. The preview flips left or up if it would leave the window.
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=despamify&tid=' + window.ticketid, function (data) {
            var ret = $.parseJSON(data);
            if(!ret.Error) {
                window.location.reload();
            } else {
                CustomAlert(ret.Emsg, ""Error during saving to DB..."", ""error"");
            }
        });
    });

    $(document).on('mouseover', '#ticketfiles a, .attach a', function() {
        var element = $(this);
        var imgtxt = $(this).clone();
        imgtxt.find('img').remove();
        imgtxt = imgtxt.html().substring(imgtxt.html().lastIndexOf('.') + 1).toLowerCase();
        if(imgtxt == 'jpg' || imgtxt == 'png' || imgtxt == 'gif' || imgtxt == 'bmp' || imgtxt == 'jpeg') {
            $('#attachmentdisplay').css({ 'top': $(this).offset().top - $(window).scrollTop() + 20 + 'px', 'left': ($(this).offset().left + $(this).width() - $(window).scrollLeft() + 5) + 'px' });
            $('#attachmentdisplay').show();
            var attachimg = $('<img style=""max-width: 200px; max-height: 200px;"" alt="""" src=""' + $(this).attr('href') + '""/>');
            attachimg.on('load', function () {
                $('#attachmentdisplay').html(attachimg);
                if((parseInt($('#attachmentdisplay').css('left')) + $('#attachmentdisplay').width()) > $(window).width()) $('#attachmentdisplay').css('left', parseInt($('#attachmentdisplay').css('left')) - $('#attachmentdisplay').width() - 5 - element.width() + 'px');
                if((parseInt($('#attachmentdisplay').css('top')) + $('#attachmentdisplay').height()) > $(window).height()) $('#attachmentdisplay').css('top', parseInt($('#attachmentdisplay').css('top')) - $('#attachmentdisplay').height() - 20 + 'px');
            })
            .on('error', function () {
                $('#attachmentdisplay').html('<span style=""color: red;"">' + htmlEncode('");
                // Shown instead when the image fails to load.
                @__w.Write(LS.Tr.Do("Image cannot be displayed", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '.</span>');
            });
        }
        else if(imgtxt == ""ics"") {
            $.post('");
                // For .ics files the server's calendar rows are listed; this prefix starts the
                // geticalendar URL.
                @__w.Write(LS.General.PathPrefix());
                // At most 11 rows are listed, each showing column 0 and then column 2 in bold,
                // with an ellipsis row added when there are more than 10.
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=geticalendar&fid=' + element.attr('data-fid'), function(result) {
                result = JSON.parse(result);
                if(!result.Error) {
                    var row = '<table>';
                    for(var i = 0; i < result.AddedRows.length && i < 11; i++) {
                        row += '<tr><td>' + result.AddedRows[i][0] + "": </td><td><b>"" + result.AddedRows[i][2] + '</b></td></tr>';
                    }
                    if(result.AddedRows.length > 10) row += '<tr><td>...</td><td></td></tr>';
                    $('#attachmentdisplay').html(row + '</table>');
                    $('#attachmentdisplay').show();
                    $('#attachmentdisplay').css({ 'top': element.offset().top - $(window).scrollTop() + 20 + 'px', 'left': (element.offset().left + element.width() - $(window).scrollLeft() + 5) + 'px' });
                }
            });
        }
    });

    $(document).on('mouseout', '#ticketfiles a, .attach a', function() {
        $('#attachmentdisplay').hide();
        $('#attachmentdisplay').html('<img alt="""" src=""");
                // Leaving a link hides the preview and resets it to the spinner, so the next hover
                // starts from a loading image.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"img/spinner.gif"" width=""32"" height=""32""/>');
    });
    
    $(document).on('mouseover', '#attachmentdisplay', function() {
        $('#attachmentdisplay').hide();
        $('#attachmentdisplay').html('<img alt="""" src=""");
                // Entering the preview itself also hides and resets it.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"img/spinner.gif"" width=""32"" height=""32""/>');
    });
    $(document).on('mouseout', '#attachmentdisplay', function() {
        $('#attachmentdisplay').hide();
        $('#attachmentdisplay').html('<img alt="""" src=""");
                // Leaving the preview resets it as well.
                @__w.Write(LS.General.PathPrefix());
                // Clicking a file link other than a delete link first GETs the file, and a failure
                // shows File not found. txt, csv, config and sql contents open escaped, with line
                // breaks as <br />. Other types navigate to the file with the unload prompt
                // switched off. The prompt returns after 500 ms, so the download does not trigger
                // it but a later page exit still does. Resize sets the menu height to the window
                // height minus 136 px and centres #noteinfo.
                @__w.Write(@"img/spinner.gif"" width=""32"" height=""32""/>');
    });

    $(document).on('click', '#ticketfiles a, .attach a', function(e) {
        e.preventDefault();
        var element = $(this);
        if(!element.hasClass('delAttachment')) {
            var imgtxt = element.clone();
            imgtxt.find('img').remove();
            imgtxt = imgtxt.html().substring(imgtxt.html().lastIndexOf('.') + 1).toLowerCase();
            ShowLoading();
            $.get(element.attr('href'), function(data)
            {
                if(imgtxt == 'txt' || imgtxt == 'csv' || imgtxt == ""config"" || imgtxt == ""sql"") {
                    PreviewAlert($('<div/>').text(data).html().replace(/\n/g,'<br />'));
                }
//                else if(imgtxt == 'mp4' && !($.browser.chrome)) {
//                    PreviewAlert('<video width=""850"" height=""500"" controls><source src=""' + element.attr('href') + '"" type=""video/mp4"">Your browser does not support the video tag.</video>');
//                }
////                else if(imgtxt == 'wav') {
////                    PreviewAlert('<audio controls><source src=""' + element.attr('href') + '"" type=""audio/wav"">Your browser does not support the audio element.</audio>');
////                }
//                else if(imgtxt == 'mp3') {
//                    PreviewAlert('<audio controls><source src=""' + element.attr('href') + '"" type=""audio/mp3"">Your browser does not support the audio element.</audio>');
//                }
                else {
                    window.onbeforeunload = null;
                    window.location = element.attr('href');
                    setTimeout(function() {
                        window.onbeforeunload = function() {
                            if ($("".cleditorMain iframe"").contents().find(""body"").html().toString().replace(/<(?:.|\n)*?>/gm, '').length > 3) {
                                return ""Continue without saving?"";
                            }
                        };
                    }, 500);
                }
                HideLoading();
            }).fail(function() { CustomAlert('File not found.', 'Error', 'error'); HideLoading();});
        }
    });
    
    $(window).resize(function() {
        $('#hdMenuLeft').css('height', ($(window).height() - 136) + 'px');
        $('#noteinfo').css({ 'top': $(window).height() / 2 + 'px', 'left': $(window).width() / 2 - $('#noteinfo').width() / 2 + 'px' });
    });
    
    $(document).on('click', '#addasset', function (e) {
        e.preventDefault();
        var tmprow = new Object();
        tmprow[window.ticketid] = '';
        StandardDialog('");
                // #addasset opens the asset picker for this ticket and client, passing the page's
                // asset id when one is set.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=addasset&tid=' + window.ticketid + '&cid=' + window.fromuserid + (window.assetid == '' ? '' : ('&aid=' + window.assetid)), '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Add asset", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function (data) {
        var ret = $.parseJSON(data);

        ret.AddedRows.forEach(function (key, val) {
            Addasset(key[0], key[1], key[2]);
        });
        window.t = setTimeout(Getnewnotes, 150);
    }, '");
                // Button label. Each returned row becomes a table row through Addasset, and a poll
                // follows in 150 ms.
                @__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Add", LS.Tr.TranslationEncoding.Single)));
                @__w.Write(@"', tmprow);
    });

    if(window.assetid != '') 
    {
        $(document).on('click', '#addtoassets', function(e) {
            e.preventDefault();
            $.post('");
                // Bound only when the page has an asset id; it links that asset to the ticket, and
                // this prefix starts the URL.
                @__w.Write(LS.General.PathPrefix());
                // On success the link is removed, and the row is added unless Emsg is
                // 'alreadyadded'.
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=addassettoticket&tid=' + window.ticketid + '&id=' + $(this).attr('rel'), function(data) {
                var data = JSON.parse(data);
                if(data.Error) CustomAlert('DataBase error.', 'Error', 'error');
                else {
                    if(data.Emsg != 'alreadyadded') Addasset(window.assetid, window.assetname, window.asseticon);
                    $('#addtoassets').remove();
                }
            });
        });
    }

    $(document).on('click', '#edittickclient', function(e) {
        e.preventDefault();
        StandardDialog('");
                // #edittickclient opens the client data editor.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=edittickclient&tid=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Edit user data", LS.Tr.TranslationEncoding.Single));
                // On error a .verror block replaces any earlier one. Its width is the pane width
                // minus 155 px (600 px gives 445 px), and it shows Emsg only when ErrorType is
                // 'known'.
                @__w.Write(@"', function (data) {
            data = JSON.parse(data);
            if(data.Error) {
                var width = Math.round($("".ui-dialog-buttonpane"").width() - 155);
                $("".ui-dialog-buttonpane .verror"").remove();
                $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;width: "" + width + ""px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> "" + (data.ErrorType == 'known' ? data.Emsg : 'Error adding user') + ""</span><br/></div>"");
                return false;
            }
            else window.t = setTimeout(Getnewnotes, 150);
        });
    });

    $(document).on('click', '.editnotehistory', function(e) {
        e.preventDefault();
        StandardDialog('");
                // .editnotehistory shows a note's edit history, with no callback.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=editnotehistory&id=' + $(this).attr('data-id'), htmlEncode('");
                // Dialog title, HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Note editing history", LS.Tr.TranslationEncoding.Single));
                // #ButtonBrowseOverlap clicks the MultiFile inputs. It skips template and inline
                // attachment inputs and inputs whose style holds -3000px.
                @__w.Write(@"'));
    });
    
    $(document).on('click', '#ButtonBrowseOverlap', function(e) {
        e.preventDefault();
        $(this).parent().find('.MultiFile-wrap input').each(function() {
            if ($(this).attr('id') != undefined) {
                if ($(this).attr('id').indexOf('templateattachment') == -1 && $(this).attr('id').indexOf('inlineattachment') == -1 && ($(this).attr('style') == undefined || $(this).attr('style').indexOf('-3000px') == -1)) $(this).trigger('click');
            } else {
                $(this).trigger('click');
            }
        });
    });

    $(document).on('click', '.expandablenotespan', function() {
        if($(this).attr('data-expanded') == '0') {
            $(this).closest('.expandablenotediv').find('*').show();
            $(this).find('img').attr('src', '");
                // Expanding a collapsed section shows all of its content and swaps in the collapse
                // image.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/collapse.gif').attr('alt', 'collapse');
            $(this).attr('data-expanded', '1');
        }
        else {
            $(this).closest('.expandablenotediv').find('*:not(.expandablenotespan)').hide();
            $(this).closest('.expandablenotediv').find('.expandablenotespan *').show();
            $(this).find('img').attr('src', '");
                // Collapsing hides everything except the span and its content and swaps the image
                // back. data-expanded toggles between '0' and '1'.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"images/expand.gif').attr('alt', 'expand');
            $(this).attr('data-expanded', '0');
        }
    });

    $(document).on('click', '#increaseslatime', function() {
        var tmprow = new Object();
        tmprow[window.ticketid] = '';
        StandardDialog('");
                // #increaseslatime opens the SLA change dialog for this ticket alone (one=1).
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=changesla&id=' + window.ticketid + '&one=1', '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Alter SLA", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            }
            else window.t = setTimeout(Getnewnotes, 150);
        }, '");
                // Button label; a poll follows success.
                @__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Alter", LS.Tr.TranslationEncoding.Single)));
                @__w.Write(@"', tmprow);
    });
    
    $(document).on('click', '#addcustomsla', function() {
        var tmprow = new Object();
        tmprow[window.ticketid] = '';
        StandardDialog('");
                // #addcustomsla opens the custom SLA dialog.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=customsla&id=' + window.ticketid + '&one=1', '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Custom SLA", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function (data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            }
            else window.t = setTimeout(Getnewnotes, 150);
        }, '");
                // Button label.
                @__w.Write(LS.Tr.Do("Ok", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', tmprow);
    });
    
    $(document).on('click', '#removesla', function() {
        CustomConfirmdialog(htmlEncode('");
                // Confirmation prompt for removing the SLA.
                @__w.Write(LS.Tr.Do("Are you sure you want to remove this SLA from the ticket", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"?'), function(data) {
            if (data) {
                var strids = window.ticketid;
                $('#singleslastatus').hide();
                $('#increaseslatime').hide();
                $('#removesla').hide();
                $.post('");
                // The SLA controls are hidden before the post and come back only if the server
                // reports Error.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=removesla&id=' + window.ticketid, { ticks: strids }, function(data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                        $('#singleslastatus').show();
                        $('#increaseslatime').show();
                        $('#removesla').show();
                    }
                });
            }
            else return false;
        });
    });
    
    $(document).on('click', '#changeteams', function() {
        var strids = window.ticketid;
        $.post('");
                // #changeteams first asks maychangeteam; an Error alerts and stops there.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=maychangeteam', { 'ids': strids }, function(resp) {
            resp = JSON.parse(resp);
            if (resp.Error) {
                CustomAlert(resp.Emsg, 'Error', 'error');
            }
            else {
                var tmprow = new Object();
                tmprow[window.ticketid] = '';
                StandardDialog('");
                // Otherwise the team dialog opens.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=changeteams&tid=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Alter team", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function(data) {
                    var data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                    }
                    else {
                        var dat = data.AddedRows[0];
                        $('.Cteam').css({ 'color': dat[1] });
                        $('.Cteam').html(dat[0]);
                        window.t = setTimeout(Getnewnotes, 150);
                    }
                }, '");
                // On success .Cteam takes its name and colour from AddedRows[0], and a poll
                // follows.
                @__w.Write(LS.Tr.Do("Ok", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', tmprow);
            }
        });
    });

    $(document).on('click', '#changetype', function() {
        var tmprow = new Object();
        tmprow[window.ticketid] = '';
        StandardDialog('");
                // #changetype opens the type dialog.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=changetypes&tid=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Alter ticket type", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function(data) {
            data = JSON.parse(data);
            if (!data.Error) {
                window.t = setTimeout(Getnewnotes, 150);
                $('.Ctype').html(data.ReturnValues.TypeName);
                $('.Ctype').parent().find('img').attr('src', '");
                // On success the type label, icon and colour come from ReturnValues, and
                // AdjustTeam '1' also updates the team label. Errors go into the dialog's .verror
                // area. This prefix starts the icon path.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/icons/' + data.ReturnValues.TypeIcon);
                $('.Ctype').css('color', data.ReturnValues.TypeColor);

                if (data.ReturnValues.AdjustTeam == '1') {
                    $('.Cteam').html(data.ReturnValues.TeamName);
                    $('.Cteam').css({ 'color': data.ReturnValues.TeamColor, 'display': '' });
                }
                removeTicketNotification(window.ticketid);
                updateHistory();
            }  
            else {
                $('.verror').html('');
                if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + data.Emsg + '</span>');
                else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" style=""float: left;""><span class=""rred"">' + data.Emsg + '</span><br></div>');
                return false;
            }
        }, '");
                // Button label.
                @__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Alter", LS.Tr.TranslationEncoding.Single)));
                @__w.Write(@"', tmprow);
    });
    
    $(document).on('click', '#changepriority', function() {
        var tmprow = new Object();
        tmprow[window.ticketid] = '';
        StandardDialog('");
                // #changepriority opens the priority dialog.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=changepriorities&tid=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Alter ticket priority", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function(data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            }
            else {
                $('.Cpriority').css('background-color', data.AddedRows[0][1]);
                $('.Cpriority').attr('title', '");
                // Tooltip prefix placed before AddedRows[0][0]; the background colour comes from
                // AddedRows[0][1].
                @__w.Write(LS.Tr.Do("Priority", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@": ' + data.AddedRows[0][0]);
                $('.Cpriority2').html('<b>' + htmlEncode('");
                // Label for the bold heading, HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("Priority", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + ':</b> ' + data.AddedRows[0][0]);
                removeTicketNotification(window.ticketid);
                updateHistory();
            }
        }, '");
                // Button label.
                @__w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("Alter", LS.Tr.TranslationEncoding.Single)));
                @__w.Write(@"', tmprow);
    });

    $(document).on('click', '.addsubscriber', function() {
        var strids = window.ticketid;
        if ($(this).attr('data-type') == '-1') {
            $.post('");
                // .addsubscriber with data-type -1 subscribes the current user directly, without a
                // dialog.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=subscribeself', { ticks: strids }, function(data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                } else {
                    window.t = setTimeout(Getnewnotes, 150);
                    removeTicketNotification(strids);
                }
            });
        } else {
            var title = '';
            if($(this).attr('data-type') == '1') title = '");
                // Title for data-type 1.
                @__w.Write(LS.Tr.Do("Secondary agent", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"';
            else if($(this).attr('data-type') == '2') title = '");
                // Title for data-type 2.
                @__w.Write(LS.Tr.Do("Internal notes only", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"';
            else title = '");
                // Title for any other type.
                @__w.Write(LS.Tr.Do("Watch Only", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"';
            StandardDialog('");
                // The dialog adds a subscription of the clicked type.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=addsubscription&type=' + $(this).attr('data-type') + '&id='+strids, '");
                // Title prefix; ': ' and the type title follow.
                @__w.Write(LS.Tr.Do("Subscribe agent to ticket", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@": ' + title, function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
                else {
                    window.t = setTimeout(Getnewnotes, 150);
                    removeTicketNotification(strids);
                }
            });
        }
    });
    
    ");
                // Decided on the server: the subscription editing handler is emitted only for
                // agents who hold both Edit_ticket and Edit_subscribers. For everyone else the
                // cells stay inert.
                if (LS.User.Current().IsAgent() && LS.User.Current().IsInRole(LS.Enums.Permission.Edit_ticket) && LS.User.Current().IsInRole(LS.Enums.Permission.Edit_subscribers)) {
                    @__w.Write(@"
    $(document).on('click', '.subscriptionitem', function() {
        if($(this).css('opacity') == '0.25' || $(this).css('filter') == 'alpha(opacity=25)'  || $(this).attr('data-type') == '0') {
            var element = $(this);
            CustomConfirmdialog($(this).attr('data-type') == '0' ? htmlEncode('");
                    // The prompt appears only for the delete cell (data-type 0); dimmed cells pass
                    // an empty message.
                    @__w.Write(LS.Tr.Do("Are you sure you want to remove this subscriber", LS.Tr.TranslationEncoding.Single));
                    @__w.Write(@"?') : '', function (data) {
                if (data) {
                    if (element.attr('data-type') == '0') {
                        element.parent().remove();
                        if ($('#subscribedinfo tbody tr').length == 0) {
                            $('#subscribedcnt').parent().hide();
                            if ($('#subscribedcnt').parent().hasClass('selected')) {
                                $('#innerticket tbody tr td:first-child').trigger('click');
                            }
                        }
                        removeTicketNotification(window.ticketid);
                    }
                    else {
                        element.parent().find('.subscriptionitem').each(function() {
                            if ($(this).attr('data-type') != '0') $(this).css({ 'opacity': '0.25', 'filter': 'alpha(opacity=25)' });
                        });
                        element.css({ 'opacity': '1', 'filter': 'alpha(opacity=100)' });
                        removeTicketNotification(window.ticketid);
                    }
                    $.post('");
                    // Only dimmed cells (opacity 0.25) and the delete cell respond. The page
                    // changes before the post: delete removes the row and hides an emptied tab,
                    // while a type cell becomes the only opaque cell in its row. This prefix
                    // starts altersubscription, which takes the row's data-sid and the type.
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=altersubscription&id=' + element.parent().attr('data-sid') + '&type=' + element.attr('data-type'), function(data) {
                        data = JSON.parse(data);
                        if (data.Error) {
                            CustomAlert(data.Emsg, 'Error', 'error');
                        }
                        else {
                            removeTicketNotification(window.ticketid);
                            window.t = setTimeout(Getnewnotes, 150);
                        }
                    });
                }
                else return false;
            });
        }
    });
    ");
                }
                @__w.Write(@"

    $(document).on('click', '.followupedit', function(e) {
        e.preventDefault();
        var element = $(this);
        if($(this).attr('data-length') == '-2') {
            StandardDialog('");
                // .followupedit with data-length -2 opens a custom follow-up dialog; any other
                // length is posted directly.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=addcustomfollowup&id=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Add custom follow up", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@": ', function (data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
                else {
                    window.t = setTimeout(Getnewnotes, 150);
                }
            });
        }
        else {
            $.post('");
                // Prefix for addfollowup, which takes the clicked length.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=addfollowup&id=' + window.ticketid + '&length=' + element.attr('data-length'), function(data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
                else {
                    window.t = setTimeout(Getnewnotes, 150);
                }        
            });
        }
    });
    
    //assign ticket
    $(document).on('click', '#assign', function (e) {
        e.preventDefault();
        var tmprow = new Object();
        tmprow[window.ticketid] = '';
        StandardDialog($(this).find('a').attr('href') + '&id=' + window.ticketid, '");
                // #assign opens its link's href with the ticket id appended; this is the dialog
                // title.
                @__w.Write(LS.Tr.Do("Assign Ticket", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function (data) {
            var ret = $.parseJSON(data);
            $(""span.Cagent"").text(ret.AddedRows[0][1]).attr('title', '");
                // On return the agent label shows AddedRows[0][1] with this tooltip prefix. A poll
                // and notification cleanup follow.
                @__w.Write(LS.Tr.Do("Agent", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@": ' + ret.AddedRows[0][1]);
            titlealign();
            window.t = setTimeout(Getnewnotes, 150);
            removeTicketNotification(window.ticketid);
            removeUnassigned(window.ticketid);
            var ticketid = window.ticketid;
        }, '");
                // Button label.
                @__w.Write(LS.Tr.Do("Assign", LS.Tr.TranslationEncoding.Single));
                // Pager links call movePage unless that page is already showing. movePage marks
                // the nth item on both pager bars as selected, so index is the 1-based page
                // position.
                @__w.Write(@"', tmprow);
    });

    $(document).on('click', '#notestopdiv ul li a, #notesbottomdiv ul li a', function(e) {
        e.preventDefault();
        if(window.notespage != $(this).html()) {
            movePage($(this).html());
        }
    });
    
    function movePage(index) {
        window.notespage = index;
        $('#notestopdiv ul li a, #notesbottomdiv ul li a').attr(""class"", ""unSelectedPage"");
        $('#notestopdiv ul li:nth-child(' + index + ') a, #notesbottomdiv ul li:nth-child(' + index + ') a').attr(""class"", ""selectedPage"");
        $('#notesloadingdiv').load('");
                // Prefix for the note page request.
                @__w.Write(LS.General.PathPrefix());
                // After loading, the hide-system-notes setting is reapplied and the anchors
                // rebuilt. A pending go-to-last flag jumps to location.hash once and is cleared. A
                // poll follows in 150 ms.
                @__w.Write(@"helpdesk/TicketNotes.aspx?tid=' + window.ticketid + '&p=' + index, function() { 
            $('#hidesystemnotes').trigger('change'); 
            setNoteAnchors();
            if($('#notestopdiv ul li:last-child').attr('data-gotolast') === '1') {
                $('#notestopdiv ul li:last-child').attr('data-gotolast', '');
                location.href = location.hash;
            }
            window.t = setTimeout(Getnewnotes, 150);
        });
    }

    $(document).on('click', '#unassign', function(e)
    {
        e.preventDefault();
        $.post('");
                // #unassign reloads the page on success.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=unassign&id=' + window.ticketid, function(data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            }
            else {
                window.location.reload();
            }        
        });
    });

    $(document).on('mouseover', '#tickethistory tr', function() {
        if($(this ).attr('data-type') == '11' || $(this ).attr('data-type') == '12' || $(this ).attr('data-type') == '30') {
            $(this).attr('title', stripHTML($('.notetext[data-noteid=""' + $(this).find('img').attr('data-noteid') + '""]').html()));
        }
    });
    
    function stripHTML(dirtyString) {
        if(dirtyString)
        {
            var container = document.createElement('div');
            container.innerHTML = dirtyString;
            return container.textContent || container.innerText;
        }
        else
        { 
           return """"; 
        }
    }

    $(document).on('click', '.notetext a, #sanitizeddescription a', function(e) {
        e.preventDefault();
        var href = $(this).attr('href');
        if(href != undefined) {
            if (href.toLowerCase().indexOf(""http://"") < 0 && href.toLowerCase().indexOf(""https://"") < 0) href = ""http://"" + href;
            window.open(href, '_blank');
        }
    });
    
    $(document).on('click', '#duplicateticket', function()
    {
        var win;
        StandardDialog('");
                // The duplicate dialog opens an empty window in preSubmitAction, before posting,
                // and the callback points that window at the new ticket.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=duplicateticket&id=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Duplicate ticket", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function (data) {
            var ret = $.parseJSON(data);
            if(ret.Error) {
                CustomAlert(ret.Emsg, ""Error during saving to DB..."", ""error"");
            }
            else{      
                win.location = '");
                // Emsg holds the new ticket's id.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/Ticket.aspx?tid=' + ret.Emsg;
                updateHistory();  
            }
        }, undefined, undefined, undefined, { preSubmitAction : function(){
            win = window.open( '', '_blank' );      /*deze actie wordt uitgevoerd vlak voor de post, Omdat chrome enkel toelaat van een nieuw window te openen door 
                                                    user input moet ik hier het window al openen (ipv in de postcallback) en het in de locatie in de callback wijzigen. (callback telt niet als user actie)*/
        }});
    });

    $(document).on('click', '.deleteccuser', function(e) {
        e.preventDefault();
        var dit = $(this);
        CustomConfirmdialog(htmlEncode('");
                // Prompt for removing a CC user.
                @__w.Write(LS.Tr.Do("Are you sure you want to remove this CC user", LS.Tr.TranslationEncoding.Single));
                // After the post, the CC block is removed and a poll follows. Toggling
                // #hidesystemnotes hides or shows outside and system note blocks. A resend link
                // hides every link for that note id until the server replies, then removes them on
                // success or shows them again on Error.
                @__w.Write(@"?'), function (data) {
            if (data) {
                $.post(dit.attr('href'), function(data) {
                    dit.parent().remove();
                    window.t = setTimeout(Getnewnotes, 150);
                });
            }
            else return false;
        });
    });

    $(document).on('change', '#hidesystemnotes', function() {
        if($(this).prop('checked')) {
            $('.outsidenote').parent().closest('table').parent().hide();
            $('.systemnote').parent().closest('table').parent().hide();
        }
        else {
            $('.outsidenote').parent().closest('table').parent().show();
            $('.systemnote').parent().closest('table').parent().show();
        }
    });

    $(document).on('click', '.tryresendingnote', function(e) {
        e.preventDefault();
        var element = $(this);
        //$(this).hide();
        $('.tryresendingnote[data-nid=""' + element.attr('data-nid') + '""]').hide();
        $.post('");
                // Prefix for tryresending.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=tryresending&nid=' + element.attr('data-nid'), function(data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert('Database error', 'Error', 'error');
                $('.tryresendingnote[data-nid=""' + element.attr('data-nid') + '""]').show();
            } else {
                $('.tryresendingnote[data-nid=""' + element.attr('data-nid') + '""]').remove();
            }
        });
    });
    
    $(document).on('click', '#addccclient', function(e) {
        e.preventDefault();
        StandardDialog('");
                // #addccclient opens the add dialog. A reply that fails to parse shows the
                // not-allowed alert.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=addccclient&tid=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Add CC user(s)", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function (data) {
            try {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                window.t = setTimeout(Getnewnotes, 150);
            }
            catch(ex)
            {
                CustomAlert('");
                // Alert shown for a reply that cannot be parsed.
                @__w.Write(LS.Tr.Do("You are not allowed to perform this action", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@".');
            }
        });
    });
    
    $(document).on('click', '#removeccclient', function(e) {
        e.preventDefault();
        StandardDialog('");
                // #removeccclient opens the removal dialog.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=removeccclient&tid=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Remove CC user(s)", LS.Tr.TranslationEncoding.Single));
                // #hidenotes and #shownotes swap ids with each click and rotate the icon 180
                // degrees or back. #printpreview opens a 750 x 700 window.
                @__w.Write(@"', function (data) {
            data = JSON.parse(data);
            if(data.Error) CustomAlert('Database error.', 'Error', 'error');
            else window.t = setTimeout(Getnewnotes, 150);
        });
    });

    $(document).on('click', '#hidenotes', function(e) {
        e.preventDefault();
        $(this).find('img').css({ '-webkit-transform': 'rotate(180deg)','-moz-transform': 'rotate(180deg)','-ms-transform': 'rotate(180deg)','-o-transform': 'rotate(180deg)','transform': 'rotate(180deg)' });
        $(this).attr('id', 'shownotes');
    });
    
    $(document).on('click', '#shownotes', function(e) {
        e.preventDefault();
        $(this).find('img').css({ '-webkit-transform': 'rotate(0deg)','-moz-transform': 'rotate(0deg)','-ms-transform': 'rotate(0deg)','-o-transform': 'rotate(0deg)','transform': 'rotate(0deg)' });
        $(this).attr('id', 'hidenotes');
    });

    $(document).on('click', '#printpreview', function(e) {
        e.preventDefault();
        window.open('");
                // Prefix for the print preview page.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/PrintPreview.aspx?tid=' + window.ticketid, '', ['toolbar=yes, scrollbars=yes, resizable=yes,width=750px,height=700px']);
    });

    $(document).on('click', '#setpersonalon, #setpersonaloff', function() {
        var tmprow = new Object();
        tmprow[window.ticketid] = '';
        var msg = $(this).attr('id') == 'setpersonaloff' ? '' : htmlEncode('");
                // The prompt appears only when turning personal on; turning it off passes an empty
                // message.
                @__w.Write(LS.Tr.Do("Users will be able to see agent's names in E-mails. Are you sure you want to change this", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"') + '?';
        var element = $(this);
        CustomConfirmdialog(msg, function(data) {
            if (data) {
                $.post('");
                // type is 1 for setpersonalon and 0 otherwise. Success sets Isetpersonal, so
                // setPersonalMenu skips its alert on the next poll.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=setpersonal&type=' + (element.attr('id') == 'setpersonalon' ? '1' : '0'), {'ids': window.ticketid}, function (data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                    }
                    else {
                        Isetpersonal = true;
                        clearTimeout(window.t);
                        window.t = setTimeout(Getnewnotes, 150);
                    }
                });
            }
            else return false;
        });
    });
    
    $(document).on('click', '#assigntoself', function(e)
    {
        if ($('#pickthisup').length != 0) {
            $.post('");
                // #assigntoself posts assignone directly when the pick-up button exists, which
                // happens only when no agent is assigned. An empty reply means success.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=assignone', {'id': window.ticketid}, function(data) {
                if (data != '') {
                    CustomAlert(data, 'Error', 'error');
                } else {
                    clearTimeout(window.t);
                    window.t = setTimeout(Getnewnotes, 150);
                    removeTicketNotification(window.ticketid);
                    removeUnassigned(window.ticketid);
                }
            });
        } else {
            var tmprow = new Object();
            tmprow[window.ticketid] = window.ticketid;
            StandardDialog('");
                // Otherwise the assign dialog opens with me=1.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=assigntickets&me=1&id=' + window.ticketid, '");
                // Dialog title.
                @__w.Write(LS.Tr.Do("Assign to me", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function(data) {
                data = JSON.parse(data);
                if (data.Error) {
                    CustomAlert(data.Emsg, 'Error', 'error');
                }
                else {
                    clearTimeout(window.t);
                    window.t = setTimeout(Getnewnotes, 150);
                    removeTicketNotification(window.ticketid);
                    removeUnassigned(window.ticketid);
                }
            }, '");
                // Button label.
                @__w.Write(LS.Tr.Do("Assign", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', tmprow);
        }
    });
    
    $(document).on('click', '#deleteticket', function (e) {
        e.preventDefault();
        CustomConfirmdialog(htmlEncode('");
                // First sentence of the delete prompt.
                @__w.Write(LS.Tr.Do("Are you sure you want to delete this ticket", LS.Tr.TranslationEncoding.Single));
                @__w.Write("? ");
                // Second sentence; the prompt is HTML-escaped in the browser.
                @__w.Write(LS.Tr.Do("This action is irreversible", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"!'), function (data) {
            if (data) {
                $.post('");
                // Prefix for deletetickets; success returns to the ticket list.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=deletetickets', {ids: window.ticketid}, function(dat) {
                    dat = JSON.parse(dat);
                    if(dat.Error) CustomAlert(dat.Emsg, 'Error', 'error');
                    else window.location = 'Tickets.aspx?c=' + window.ticketid + '&fid=' + window.prevtab;
                });
            }
            else return false;
        });
    });

    $(document).on('click', '#editdescription', function (e) {
        e.preventDefault();
        $('#ticketoptions > ul').hide();
        StandardDialog('");
                // #editdescription hides the options menu and opens the subject and description
                // editor.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=editdescription&id=' + window.ticketid, '");
                // Dialog title; errors go into the .verror area.
                @__w.Write(LS.Tr.Do("Edit ticket subject/description", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"', function(data) {
            data = JSON.parse(data);
            if (data.Error) {
                $('.verror').html('');
                if ($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').length > 0) $('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html($('#DialogLoader').parent().find('.ui-dialog-buttonpane .verror').html() + '<span class=""rred"">' + data.Emsg + '</span>');
                else $('#DialogLoader').parent().find('.ui-dialog-buttonpane').prepend('<div class=""verror"" style=""float: left;""><span class=""rred"">' + data.Emsg + '</span><br></div>');
                return false;
            }
            else {
                clearTimeout(window.t);
                window.t = setTimeout(Getnewnotes, 150);
                removeTicketNotification(window.ticketid);
            }
        });
    });
    
    $(document).on('click', '#showdescriptionchanges', function(e) {
        e.preventDefault();
        StandardDialog('");
                // #showdescriptionchanges opens the description history.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=editdescriptionhistory&id=' + window.ticketid);
    });

    $(document).on('click', '.settimeworked', function(e) {
        e.preventDefault();
        var element = $(this);
        StandardDialog('");
                // .settimeworked opens the time dialog for the note in data-nid.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=settimeworked&id=' + window.ticketid + '&nid=' + $(this).attr('data-nid'), ('");
                // Dialog title. On success AddedRows[0] is written into that note's time cell and
                // a poll follows.
                @__w.Write(LS.Tr.Do("Set time worked on", LS.Tr.TranslationEncoding.Single));
                @__w.Write(@"'), function(data) {
            data = JSON.parse(data);
            if (data.Error) {
                CustomAlert(data.Emsg, 'Error', 'error');
            }
            else {
                element.parent().parent().find('.notetimeworked').html(data.AddedRows[0]);
                clearTimeout(window.t);
                window.t = setTimeout(Getnewnotes, 150);
            }
        });
    });  
");
            } else {
                // Without an access value of "1", only the layout runs: the user data moves into a
                // 200 px menu.
                @__w.Write(@"
    $(document).ready(function () {
        $('#hdMenuLeft').html($('#userdataleft'));
        $('#userdataleft').show();
        $('#hdMenuLeft').css('width', '200px');
        $('#fastactionsbar > div:nth-child(2)').css('width', '197px');
    });     
");
            }
            // Emitted in both branches. The search button strips % and * before counting, and
            // fewer than 3 characters sets an error; 'ab*' counts as 2. Input such as '#1234', a
            // hash followed by a number, opens ticket 1234. Anything else searches the ticket list
            // with the text HTML-escaped, URI-encoded and followed by window.cf.
            @__w.Write(@"

$(document).on('click', '#ticketsearchbtnleft', function (e) {
    e.preventDefault();
    if ($('#ticketsearchleft').val().replace(/[%*]/g, '').length < 3) {
        if ($('#ticketsearchleft').val().length > 0) {
            $('#ticketsearcherr').text('");
            // Error text for short input that is not empty.
            @__w.Write(LS.Tr.Do("Not enough characters", LS.Tr.TranslationEncoding.Single));
            @__w.Write(@"!');
            return;
        } else {
            $('#ticketsearcherr').text('");
            // Error text for empty input, shown and then faded out over 5000 ms.
            @__w.Write(LS.Tr.Do("Empty", LS.Tr.TranslationEncoding.Single));
            @__w.Write(@"!');
        }
        $('#ticketsearcherr').show();
        $('#ticketsearcherr').fadeOut(5000, function () { $('#ticketsearcherr').hide(); });
    }
    else {
        if ($('#ticketsearchleft').val()[0] == '#' && $.isNumeric($('#ticketsearchleft').val().substring(1, $('#ticketsearchleft').val().length))) {
            var srchlnk = '");
            // Prefix for the direct ticket link.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"helpdesk/ticket.aspx?tid=' + $('#ticketsearchleft').val().substring(1, $('#ticketsearchleft').val().length);
            ShowLoading();
            window.location = srchlnk;
        }
        else {
            var srchlnk = '");
            // Prefix for the ticket list search.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"helpdesk/Tickets.aspx?srch=' + encodeURIComponent($('<div/>').text($('#ticketsearchleft').val()).html()) + '&cf=' + window.cf;
            window.location = srchlnk;
        }
    }
});

$(document).on('click', '.delAttachment', function (e) {
    e.preventDefault();
    e.stopPropagation();

    var attachmentElement = $(this);
    attachmentElement.prev().removeAttr('rel');

    var link = '");
            // .delAttachment removes an attachment from every note. It drops rel from the
            // preceding link, and this prefix starts the URL carrying the attachment and file ids.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=deleteattachment&attachmentid=' + attachmentElement.data('id') + '&fileid=' + attachmentElement.data('fileid');

    CustomConfirmdialog(htmlEncode('");
            // Confirmation; success removes the parent of every element that has this data-id.
            @__w.Write(LS.Tr.Do("Are you sure you want to remove this attachment from all notes of this ticket", LS.Tr.TranslationEncoding.Single));
            @__w.Write(@"?'), function (data) {
        if (data) {
            $.post(link, function (data2) {
                var ret = $.parseJSON(data2);

                if (!ret.Error) {
                    //attachmentElement.parent().remove();
                    $('[data-id=' + attachmentElement.attr('data-id') + ']').parent().remove();
                } else {
                    //TODO: show error
                    CustomAlert(ret.Emsg, ""Error"", ""error"");
                }
            });
        }
        else return false;
    });

});

$(document).on('click', '.delSingleAttachment', function (e) {
    e.preventDefault();

    var attachmentElement = $(this);
    attachmentElement.prev().removeAttr('rel');

    var link = '");
            // .delSingleAttachment removes a single attachment by its id.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write(@"helpdesk/HelpdeskActions.aspx?action=deletesingleattachment&attachmentid=' + attachmentElement.data('id');

    CustomConfirmdialog(htmlEncode('");
            // Confirmation; success removes only this link's parent. Enter in the search box
            // clicks the search button. ShowLoading and HideLoading toggle both loading layers. A
            // #notestatechange change stores publicNoteState. #gotolastnote, when the last pager
            // item is not selected, sets data-gotolast and moves to the last page (ascending) or
            // the first (descending); when it is selected in descending order, it moves to the
            // first page.
            @__w.Write(LS.Tr.Do("Are you sure you want to remove this attachment", LS.Tr.TranslationEncoding.Single));
            @__w.Write(@"?'), function (data) {
        if (data) {
            $.post(link, function (data2) {
                var ret = $.parseJSON(data2);

                if (!ret.Error) {
                    attachmentElement.parent().remove();
                    //$('[data-fileid=' + attachmentElement.data('id') + ']').parent().remove();
                } else {
                    //TODO: show error
                    CustomAlert(ret.Emsg, ""Error"", ""error"");
                }
            });
        }
        else return false;
    });

});

$(document).on('keypress', '#ticketsearchleft', function (e) {
    if (e.which == 13) {
        e.preventDefault();
        $('#ticketsearchbtnleft').trigger('click');
    }
});

function ShowLoading() {
    $(""#loadingDialog"").show();
    $(""#loadingDialog2"").show();
}
function HideLoading() {
    $(""#loadingDialog"").hide();
    $(""#loadingDialog2"").hide();
}

$(document).on('change', '#notestatechange', function () {
    window.publicNoteState = $(this).val();
});

$(document).on('click', '#gotolastnote', function(e) {
    if($('#notestopdiv ul li').length > 0 && !$('#notestopdiv ul li:last-child a').hasClass('selectedPage')) {
        $('#notestopdiv ul li:last-child').attr('data-gotolast', '1');
        if (window.sortascending) movePage($('#notestopdiv ul li a').last().html());
        else movePage($('#notestopdiv ul li a').first().html()); // jump to first page if descending and not the last page
    }
    else if($('#notestopdiv ul li').length > 0 && $('#notestopdiv ul li:last-child a').hasClass('selectedPage')) { 
        if (!window.sortascending) movePage($('#notestopdiv ul li a').first().html()); // jump to first page if descending and the last page
    }
});
");
        }

        /// <summary>
        /// Runs base setup, then builds the control tree, adds the shared file dependencies and
        /// turns on request validation. Form and query string values read later during render
        /// therefore go through ASP.NET's validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.js_ticket_js_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }

        /// <summary>
        /// Returns a fixed hash code for this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 783720474;
        }

        /// <summary>
        /// Hands processing straight to the Page base class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

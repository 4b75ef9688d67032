/*
 * Renders the help desk page for entering a new ticket, as two blocks of output that fill the
 * master page's "helpdeskhead" and "helpdeskcontent" placeholders. The constructor records the
 * page's file dependencies once in static fields, and FrameworkInitialize builds the control tree
 * and attaches them. The tree registers one template per placeholder, and each template only
 * attaches a render delegate: __RenderContent1 writes the title, styles and all client script, and
 * __RenderContent2 writes the form that posts to HelpdeskActions.aspx with action=savenewticket.
 * Both render methods read state from the helpdesk_helpdesk master page (filteredtickettypes,
 * hdSettings, priorities, hdsource, usercomputer) and from the base class (InitialTicketType,
 * asset, foruser). __RenderContent1 also replaces the master's filteredtickettypes with encoded
 * clones before serialising them into the script.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Collections.Generic;
    using System.Web.Profile;
    using Newtonsoft.Json;
    using LS;
    using LS.Enums;
    using LS.Models.Helpdesk;
    using LS.Controllers.Helpdesk;

    #line 2 "..\..\helpdesk\NewTicket.aspx"

	
	#line default
	#line hidden
	
	#line 2 "..\..\helpdesk\helpdesk.master"

	
	#line default
	#line hidden
	
    
    #line 12 "..\..\helpdesk\NewTicket.aspx"
    /// <summary>
    /// Page class for ~/helpdesk/NewTicket.aspx. It inherits its fields and the values
    /// InitialTicketType, asset and foruser from helpdesk_NewTicket. Implementing
    /// IRequiresSessionState gives it read and write access to Session, which the keyboard-shortcut
    /// check reads through Session["agentconfig"]. Implementing IHttpHandler lets ASP.NET route
    /// requests straight to ProcessRequest.
    /// </summary>
    public class helpdesk_newticket_aspx : global::helpdesk_NewTicket, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Shared by every instance of the page. It is read and set only in the constructor, so the
        /// dependency list is built on the first construction and reused afterwards.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency object that GetWrappedFileDependencies builds from the six
        /// virtual paths. FrameworkInitialize hands it to each new instance through
        /// AddWrappedFileDependencies, so it has to be set before that call, which the constructor
        /// does.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_newticket_aspx() {
            string[] dependencies;
            // Set on every instance rather than inside the once-only block, because it is an
            // instance property that the page needs to resolve its own relative paths.
            this.AppRelativeVirtualPath = "~/helpdesk/NewTicket.aspx";
            // On the first construction the flag is false and the list is built. Later instances
            // skip the block and reuse the static result.
            if ((global::ASP.helpdesk_newticket_aspx.@__initialized == false)) {
                // Six entries: this page, the helpdesk master and its code file, the main master
                // and its code file, and this page's code file. The size of the array must match
                // the number of assignments that follow, and adding a file means growing it.
                dependencies = new string[6];
                dependencies[0] = "~/helpdesk/NewTicket.aspx";
                dependencies[1] = "~/helpdesk/helpdesk.master";
                dependencies[2] = "~/helpdesk/helpdesk.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/helpdesk/NewTicket.aspx.cs";
                // Converts the virtual paths into the form that AddWrappedFileDependencies accepts
                // in FrameworkInitialize, and stores it for all instances.
                global::ASP.helpdesk_newticket_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the dependencies are stored, so the flag never claims a list that
                // has not been assigned yet.
                global::ASP.helpdesk_newticket_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Build method for the "helpdeskhead" template registered in __BuildControlTree. It adds
        /// no child controls. It only attaches __RenderContent1 as the render delegate, so the head
        /// output is written when the placeholder's container renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            
            #line 13 "..\..\helpdesk\NewTicket.aspx"
            // From here on, the container's rendering calls __RenderContent1 with the container's
            // writer instead of rendering child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Writes the head section: the translated title, icon, script and CSS links,
        /// menu-dependent CSS offsets, and one long script block. Server-side branches decide which
        /// parts of that script are emitted for the current user. parameterContainer is not used.
        /// The script defines the per-type lookup tables, form validation, file checks, the AJAX
        /// submit, and the dialog handlers that fill the hidden inputs written by __RenderContent2.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    <title>");
            
            #line 13 "..\..\helpdesk\NewTicket.aspx"
            // The translation is asked for with HTML encoding because it lands directly inside the
            // <title> element.
            @__w.Write(LS.Tr.Do("New ticket", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</title>\n    <link rel=\"shortcut icon\" href=\"");
            
            #line 14 "..\..\helpdesk\NewTicket.aspx"
            // PathPrefix comes first on every site-relative URL on this page. The relative part
            // that follows it has no leading slash of its own, so the prefix must end where a path
            // segment can start.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/startnew16.png\" type=\"image/png\" />\n    \n    <script src=\"");
            
            #line 16 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\n    <script src=\"");
            
            #line 17 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The value from GetWebversion(false) is appended as the query string of the blockUI
            // script URL, so the URL changes whenever that value changes. It is HTML-encoded
            // because it sits inside the src attribute.
            @__w.Write("js/jquery.blockUI.js.aspx?");
            
            #line 17 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            
            #line default
            #line hidden
            @__w.Write("\" type=\"text/javascript\"></script>\n    <link href=\"");
            
            #line 18 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("css/NewTicket.css.aspx?");
            
            #line 18 "..\..\helpdesk\NewTicket.aspx"
            // The same version query string is used on the NewTicket stylesheet link.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            
            #line default
            #line hidden
            @__w.Write("\" type=\"text/css\" rel=\"stylesheet\"/>\n<style type=\"text/css\">\n    #hdcontent \n    {\n        margin-top: ");
            
            #line 21 "..\..\helpdesk\NewTicket.aspx"
            // These four CSS offsets all derive from GetMenuHeight plus a fixed pixel amount. For
            // example, a menu height of 40 gives #hdcontent margin-top 69px, #fastactionsbar top
            // 68px, #newticktext top 74px and .fixed top 70px. HtmlEncode receives the integer sum
            // and writes its string form.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 29));
            
            #line default
            #line hidden
            @__w.Write("px;\n    }\n    \n    #fastactionsbar \n    {\n        top: ");
            
            #line 25 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 28));
            
            #line default
            #line hidden
            @__w.Write("px;\n    }\n    \n    #newticktext \n    {\n        top: ");
            
            #line 29 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 34));
            
            #line default
            #line hidden
            @__w.Write("px;\n    }\n    \n    .fixed {\n        top: ");
            
            #line 32 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight() + 30));
            
            #line default
            #line hidden
            // Opens the page script. inlineattachmentteller and templateattachmentteller are
            // counters starting at 0. The template-insert handler increments the second counter
            // once per attachment it adds and copies it into the #templateattachments hidden
            // input.
            @__w.Write("px;\n    }\n</style>\n<script type=\"text/javascript\">\n\n    var d = $(document);\n    window.inlineattachmentteller = 0;\n    window.templateattachmentteller = 0;\n    ");
            
            #line 40 "..\..\helpdesk\NewTicket.aspx"
     
    // Failures in this block are written to the error log tagged "Error 2" and then rethrown, so
    // the request still fails but the log shows which block broke. Each later try block uses its
    // own tag, numbered up to "Error 11".
    try
    {
        // Builds a replacement dictionary under the same keys. Each value is passed through Clone,
        // the clone goes through EncodeTicketType, and the result is stored instead of the
        // master's original entry.
        Dictionary<int, TicketType> clonedencodedfilteredtickettypes = new Dictionary<int, TicketType>();
        // The cast assumes the page runs under helpdesk_helpdesk. The same cast is repeated
        // wherever master state is read.
        foreach (var item in ((helpdesk_helpdesk)Master).filteredtickettypes)
        {
            var tickettype = item.Value.Clone();
            // Keys are kept, so code that looks a type up by its ID in the master dictionary still
            // finds it, now in encoded form.
            clonedencodedfilteredtickettypes[item.Key] = TicketTypeController.EncodeTicketType(tickettype);
        }
        ((helpdesk_helpdesk)Master).filteredtickettypes = clonedencodedfilteredtickettypes;

        // Serialises the encoded types to JSON and then escapes that JSON for a JavaScript string
        // literal, because it is written between double quotes and passed to JSON.parse. For
        // example, a double quote inside a name becomes \" in the literal, and JSON.parse receives
        // the JSON text unchanged.
        var filteredTicketTypesJson = HttpUtility.JavaScriptStringEncode(JsonConvert.SerializeObject(((helpdesk_helpdesk)Master).filteredtickettypes));
        
            
            #line default
            #line hidden
            // customFieldCollection receives the parsed JSON of every filtered ticket type, keyed
            // by ticket type ID.
            @__w.Write("\n    \n    var customFieldCollection = JSON.parse(\"");
            
            #line 52 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(filteredTicketTypesJson);
            
            #line default
            #line hidden
            // Declares the four client lookup tables keyed by ticket type ID. The loop below fills
            // them, and the #ttype change handler reads them to show or hide parts of the form
            // when the type changes.
            @__w.Write("\");    // inladen van alle customfields (ook geneste)\n    var typedescriptions = new Object();\n    var extraticketoptions = new Object();\n    var initialpriority = new Object();\n    var addccusers = new Object();\n    ");
            
            #line 57 "..\..\helpdesk\NewTicket.aspx"
     // Iterates the dictionary just replaced on the master, so it reads the encoded clones. Each
     // type produces one assignment in each of the four tables.
     foreach (TicketType type in ((helpdesk_helpdesk)Master).filteredtickettypes.Values)
     { 
            
            #line default
            #line hidden
            @__w.Write("\n         typedescriptions[");
            
            #line 59 "..\..\helpdesk\NewTicket.aspx"
            // The type ID becomes the property key. It is HTML-encoded before being written into
            // the script.
            @__w.Write(HttpUtility.HtmlEncode(type.TicketTypeID));
            
            #line default
            #line hidden
            @__w.Write("] = ");
            
            #line 59 "..\..\helpdesk\NewTicket.aspx"
            // Initialdescription is written bare as a script value. The #ttype handler compares it
            // with 3 (hide the description and show the upper Send button) and with 1 (make the
            // description required).
            @__w.Write(type.Initialdescription);
            
            #line default
            #line hidden
            @__w.Write(";\n         extraticketoptions[");
            
            #line 60 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(type.TicketTypeID));
            
            #line default
            #line hidden
            @__w.Write("] = ");
            
            #line 60 "..\..\helpdesk\NewTicket.aspx"
            // Extraticketoptions is also written bare. The handler treats 1 as "show extra options
            // to everyone", 2 as "show them to agents only", and 3 as a case that hides the CC row
            // for agents.
            @__w.Write(type.Extraticketoptions);
            
            #line default
            #line hidden
            @__w.Write(";\n         initialpriority[");
            
            #line 61 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(type.TicketTypeID));
            
            #line default
            #line hidden
            @__w.Write("] = ");
            
            #line 61 "..\..\helpdesk\NewTicket.aspx"
            // The conditional operator binds looser than ||, so this reads (agent or type flag) ?
            // 1 : 0. Agents therefore get 1 for every type, and other users get 1 only when the
            // type's Initialpriority is true.
            @__w.Write(LS.User.Current().IsAgent() || type.Initialpriority ? 1 : 0);
            
            #line default
            #line hidden
            @__w.Write(";\n         addccusers[");
            
            #line 62 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(type.TicketTypeID));
            
            #line default
            #line hidden
            @__w.Write("] = ");
            
            #line 62 "..\..\helpdesk\NewTicket.aspx"
            // Same rule for the CC-users row: 1 for any agent, otherwise the type's Addccusers
            // flag as 1 or 0.
            @__w.Write(LS.User.Current().IsAgent() || type.Addccusers ? 1 : 0);
            
            #line default
            #line hidden
            @__w.Write(";\n    ");
            
            #line 63 "..\..\helpdesk\NewTicket.aspx"
     } 
    }
    catch (Exception e)
    {
        // A bare throw rethrows the caught exception with its stack trace after logging.
        ErrorLogging.LogToFile(e, "Error 2");
        throw;
    }
    
            
            #line default
            #line hidden
            // sendfileteller, sendfiles and fileErrors are the state for the sequential file check
            // in testFileExists. The save click handler resets sendfileteller and fileErrors
            // before each attempt. The ready handler then configures the date-time pickers from
            // the user's settings.
            @__w.Write("\n    window.sendfileteller = 0;\n    window.sendfiles = undefined;\n    window.fileErrors = '';\n\n    d.ready(function () {\n\n        $(\".datepicker\").datetimepicker({\n            dateFormat: '");
            
            #line 81 "..\..\helpdesk\NewTicket.aspx"
            // The user's date format string is written inside single quotes as the picker's
            // dateFormat. It is not encoded here.
            @__w.Write(LS.User.Current().JDateFormat);
            
            #line default
            #line hidden
            @__w.Write("',\n            timeFormat: \"HH:mm\",\n            firstDay: '");
            
            #line 83 "..\..\helpdesk\NewTicket.aspx"
            // The first day of the week is also taken from the current user.
            @__w.Write(LS.User.Current().Firstdayofweek);
            
            #line default
            #line hidden
            // The unload warning fires when the editor body, with tags removed by the regex, has
            // more than three characters, or when the subject is not empty. createCLeditor then
            // turns #tdescription into the rich editor at 917 by 200, using file_wrap_list and the
            // inlineattachments input. After that, the type select is set to the initial type.
            @__w.Write("'\n    });\n\n        window.onbeforeunload = function () {\n        if($(\"#tdescriptioniframe\").contents().find(\"body\").html() != undefined && $(\"#tdescriptioniframe\").contents().find(\"body\").html().toString().replace(/<(?:.|\\n)*?>/gm, '').length > 3 || $(\"#tsubject\").val().length > 0)\n            return \"Continue without saving?\";\n        };\n\n\n        var style = $('<style>.MultiFile-wrap input { width: 0px; height: 0px; }</style>');\n        $('html > head').append(style);\n\n        createCLeditor('tdescription', 'file_wrap_list', 'inlineattachments', 917, 200);\n\n        $('#ttype').val('");
            
            #line 100 "..\..\helpdesk\NewTicket.aspx"
            // Matches the option that __RenderContent2 marks as selected, so the client and the
            // server start on the same type.
            @__w.Write(InitialTicketType.TicketTypeID);
            
            #line default
            #line hidden
            @__w.Write("');\n        $('#sourceselect').val('");
            
            #line 101 "..\..\helpdesk\NewTicket.aspx"
            // Preselects the source from the master's hdSettings["defaultsourceid"]. If that ID is
            // one of the excluded sources, no option with that value is rendered, and the select
            // keeps whatever value it had.
            @__w.Write(((helpdesk_helpdesk)Master).hdSettings["defaultsourceid"]);
            
            #line default
            #line hidden
            // Every .selectp element (type, priority and source) gets the LSSlimSelect widget at
            // 252px wide. The tooltips for .infoIcon follow.
            @__w.Write("');\n\n        $('.selectp').each(function () {\n            $('#' + $(this).attr('id')).LSSlimSelect(false, 'width: 252px;');\n        });\n\n        $(\".infoIcon\").tooltip();\n        \n        ");
            
            #line 109 "..\..\helpdesk\NewTicket.aspx"
     // Only agents get the Template link appended to the editor toolbar. Its id, inserttemplate,
     // is what the template-insert click handler listens for, so non-agents have no way to trigger
     // that dialog from here.
     if (LS.User.Current().IsAgent()) { 
            
            #line default
            #line hidden
            @__w.Write("\n            $('.cleditorToolbar').append('<div class=\"cleditorGroup\"><span id=\"insertemplatespan\"><a style=\"margin-left: 5px; margin-top: 1px;\" href=\"#\" id=\"inserttemplate\">' + htmlEncode('");
            
            #line 110 "..\..\helpdesk\NewTicket.aspx"
            // Encoded for JavaScript because it sits inside a single-quoted string. The client
            // then HTML-encodes it again with htmlEncode before it is put into the toolbar markup.
            @__w.Write(LS.Tr.Do("Template", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            @__w.Write("') + '</a></span></div>');\n        ");
            
            #line 111 "..\..\helpdesk\NewTicket.aspx"
     } 
            
            #line default
            #line hidden
            // Focuses the subject after 100 ms, by which time the editor set up above has been
            // created.
            @__w.Write("\n\n        setTimeout(function() { $('#tsubject').trigger('focus'); }, 100);\n\n        ");
            
            #line 114 "..\..\helpdesk\NewTicket.aspx"
     // bool.Parse throws a FormatException unless the setting's text is "True" or "False" in any
     // letter case. This check is not inside a try block, so that exception ends the page render
     // without a tagged log entry.
     if (bool.Parse(((helpdesk_helpdesk)Master).hdSettings["shortcuts"].ToString())) { 
            
            #line default
            #line hidden
            
            #line 115 "..\..\helpdesk\NewTicket.aspx"
     // Equivalent to "not an agent, or the agent's own shortcut setting is true". For agents this
     // needs Session["agentconfig"] to hold a DataTable with at least one row and a parsable
     // "shortcuts" column. Otherwise the cast, the row index or bool.Parse throws.
     if (!LS.User.Current().IsAgent() || (LS.User.Current().IsAgent() && bool.Parse(((DataTable)Session["agentconfig"]).Rows[0]["shortcuts"].ToString()))) { 
            
            #line default
            #line hidden
            // Inside the editor iframe, Ctrl+Enter (keyCode 10 or 13 together with ctrlKey) clicks
            // #savenewticket, so it goes through the same validation as a mouse click.
            @__w.Write("\n            $(document.getElementById('tdescriptioniframe').contentWindow.document).keydown(function(e) {\n                if ((e.keyCode === 10 || e.keyCode === 13) && e.ctrlKey)\n                {\n                    $('#savenewticket').trigger('click');\n                }\n            });\n        ");
            
            #line 121 "..\..\helpdesk\NewTicket.aspx"
     } } 
            
            #line default
            #line hidden
            // The scroll handler adds .fixed to the editor toolbar once the page is scrolled
            // within 105px of the drop zone. The save handler clears a description that has no
            // <img and no text. It then adds the 'disabled' class, which blocks repeat clicks
            // until a later step removes it. Oversized files produce an alert. Where FileReader,
            // File and FileList exist and files are selected, testFileExists runs; otherwise
            // continueSaveTicket runs directly.
            @__w.Write("\n    });\n\n    $(window).scroll(function(){\n    var sticky = $('#dropeditortdescription .cleditorToolbar');\n    var scroll = $(window).scrollTop();\n      if ($(\"#dropzonetdescription\").offset() != undefined && scroll >= $(\"#dropzonetdescription\").offset().top - 105) sticky.addClass('fixed');\n      else sticky.removeClass('fixed');\n    });\n    \n    d.on('click', '#savenewticket', function (e) {\n        e.preventDefault();\n        if($('#tdescription').val().indexOf('<img') === -1 && $(\"<div/>\").html($('#tdescription').val()).text() === '') {\n             $('#tdescription').val('');\n             $('#tdescription').cleditor()[0].updateFrame('');\n        }\n        window.sendfileteller = 0;\n        window.fileErrors = '';\n        if(!$(\"#savenewticket\").hasClass('disabled')) {\n            $('#savenewticket').addClass('disabled');\n            var filesError = checkInputFileSizes($('#newticketfrm .MultiFile-wrap input'));\n            if(filesError != '') CustomAlert('");
            
            #line 146 "..\..\helpdesk\NewTicket.aspx"
            // The size alert joins two translated sentences with the limit computed on the client.
            // For example, a maxFileSize of 10240 shows "10.00MB", because the value is divided by
            // 1024.
            @__w.Write(LS.Tr.Do("The file is too big to upload to the webserver", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(". ");
            
            #line 146 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Maximum file size is", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            // testFileExists reads one file at a time and recurses from each reader's onload or
            // onerror, so at most one read is pending. For example, with two files where the
            // second cannot be read, the index goes 0 to 1 on load, then 1 to 2 on error with that
            // file's name in fileErrors, and then continueSaveTicket runs. Names are joined with
            // ", ".
            @__w.Write(" ' + parseFloat(window.maxFileSize / 1024).toFixed(2) + 'MB.' + filesError, 'Upload error', 'error');\n            else {\n                if(window.FileReader && window.File && window.FileList) {\n                    window.sendfiles = $('#newticketfrm .MultiFile-wrap input').prop('files');\n                    if(window.sendfiles != undefined && window.sendfiles.length > 0) testFileExists($(this)); \n                    else continueSaveTicket($(this));\n                }\n                else continueSaveTicket($(this));\n            }\n        }\n    });\n\n    function testFileExists(element) {\n        if (window.sendfileteller < window.sendfiles.length) {\n            if (window.sendfiles[window.sendfileteller]) {\n                var name = window.sendfiles[window.sendfileteller].name;\n                var reader = new FileReader();\n                reader.readAsText(window.sendfiles[window.sendfileteller]);\n                reader.onerror = function() {\n                    if(window.fileErrors != '') window.fileErrors += ', ';\n                    window.fileErrors += name;\n                    window.sendfileteller++;\n                    testFileExists(element);\n                };\n                reader.onload = function() {\n                    window.sendfileteller++;\n                    testFileExists(element);\n                }\n            }\n        }\n        else continueSaveTicket(element);\n    }\n\n\n\n    function continueSaveTicket(element) {\n        if(window.fileErrors != '') {\n            window.CustomAlert('");
            
            #line 190 "..\..\helpdesk\NewTicket.aspx"
            // When any file failed to read, continueSaveTicket shows this translated message
            // followed by the collected names, and removes 'disabled' so the user can try again.
            @__w.Write(LS.Tr.Do("These files can no longer be found:", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // errorImg is the red marker for the subject error. checkRequiredFields and
            // checkValidity are each called in their own statement, so both run and mark their
            // fields even when the first one already failed.
            @__w.Write(" ' + window.fileErrors + '.', 'File error', 'error');\n            $('#savenewticket').removeClass('disabled');\n        }\n        else {\n            var errorImg = $(\"<img src='");
            
            #line 194 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/everror.png' title='\" + $('<div/>').text('");
            
            #line 194 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Required", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // A subject or description counts as invalid only when it contains both the literal
            // '<script>' and '<\/script>'. Either tag on its own passes this check.
            @__w.Write("').html() + \"' class='errorTooltip' style='vertical-align: middle;margin-top: 2px;margin-left:4px'/>\");\n            var valid = true;\n            if (!checkRequiredFields()) valid = false;\n            if (!checkValidity()) valid = false;\n\n            if (($(\"#tsubject\").val().indexOf('<script>') >= 0 && $(\"#tsubject\").val().indexOf('<\\/script>') >= 0)\n                || ($(\"#tdescription\").val().indexOf('<script>') >= 0 && $(\"#tdescription\").val().indexOf('<\\/script>') >= 0)) {\n                valid = false;\n                window.CustomAlert(\"");
            
            #line 206 "..\..\helpdesk\NewTicket.aspx"
            // The fixed English message is HTML-encoded and placed inside a double-quoted script
            // string.
            @__w.Write(System.Web.HttpUtility.HtmlEncode("The use of a SCRIPT element is not allowed."));
            
            #line default
            #line hidden
            // Custom fields are found by a name starting with c_. Only those with data-type
            // Textbox or TextArea go through the same script-tag test.
            @__w.Write("\");\n            }\n            \n            var customFields = $(\":input[name^='c_']\");\n            for (var i = 0; i < customFields.length; i++)\n            {\n                var customField = customFields[i];\n\n                if (customField.getAttribute(\"data-type\") === 'Textbox' || customField.getAttribute(\"data-type\") === 'TextArea') {\n                    if(customField.value.indexOf('<script>') >= 0 && customField.value.indexOf('<\\/script>') >= 0) {\n                            valid = false;\n                            window.CustomAlert(\"");
            
            #line 219 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode("The use of a SCRIPT element is not allowed."));
            
            #line default
            #line hidden
            // An empty subject adds an error marker with id subjectErrorDot, after removing any
            // earlier one so there is never more than one, plus a red shadow and a red label. A
            // non-empty subject removes the marker and resets both styles.
            @__w.Write("\");\n                    }\n                }\n            }\n\n            if ($('#tsubject').val() == '') {\n                valid = false;\n                errorImg.attr('id', 'subjectErrorDot');\n                $(\"#subjectErrorDot\").remove();\n                $(\"#subjecterror\").append(errorImg);\n                $(\"#subjectErrorDot\").tooltip({\n                        tooltipClass: \"errTooltip\",\n                        position: {\n                            at: \"center top+50\",\n                            my: \"center bottom\"\n                        }\n                    });\n                $(\"#tsubject\").css(\"box-shadow\", \"inset 0px 0px 5px rgb(255, 99, 99)\");\n                $(\"#subjecttd\").css(\"color\", \"tomato\");\n            } else {\n                $(\"#subjectErrorDot\").remove();\n                $(\"#tsubject\").css(\"box-shadow\", \"none\");\n                $(\"#subjecttd\").css(\"color\", \"black\");\n            }\n            errorImg = $(\"<img src='");
            
            #line 243 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/everror.png' title='\" + $('<div/>').text('");
            
            #line 243 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Required", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // The description text is taken with tags and &nbsp; removed and then trimmed. It is
            // an error only when the textarea has the 'required' class, the text is empty and the
            // HTML has no <img. So a description holding only an image passes.
            @__w.Write("').html() + \"' class='errorTooltip' style='vertical-align: middle;margin-top: 3px;margin-left:4px'/>\");\n            var newdescription = $.trim($('#tdescription').val().replace(/(<([^>]+)>)/ig,\"\").replace(/&nbsp;/ig,\"\"));\n\n            $(\"#descriptionError\").empty();\n            $(\"#dropzonetdescription\").css(\"box-shadow\", \"none\");\n            if ($('#tdescription').hasClass('required') && newdescription === '' && $('#tdescription').val().indexOf(\"<img\") === -1) {\n                valid = false;\n                $(\"#descriptionError\").append(\"<div style='color: tomato; margin-bottom: 12px;'>");
            
            #line 251 "..\..\helpdesk\NewTicket.aspx"
            // Encoded for JavaScript because it is placed in a double-quoted script string that
            // builds the error div.
            @__w.Write(LS.Tr.Do("A description is required", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // When valid, the form is sent with ajaxSubmit. The progress box is shown through
            // blockUI, and the bar width and percentage are updated from uploadProgress. complete
            // parses the response as JSON. When Error is set, Emsg is shown and the button is
            // re-enabled. Otherwise the unload warning is cleared and the browser goes to the
            // ticket page, with Emsg used as the new ticket's tid.
            @__w.Write(".</div>\");\n                $(\"#dropzonetdescription\").css(\"box-shadow\", \"inset 0px 0px 5px rgb(255, 99, 99)\");\n            }\n\n            var bar = $('.bar');\n            var percent = $('.percent');\n            var status = $('#status');\n            if (valid) $('#newticketfrm').ajaxSubmit(\n                {\n                    beforeSend: function() {\n                        $.blockUI({\n                                message: $('.progress').show(),\n                                onUnblock: function() { $('.progress').hide(); },\n                                fadeIn: 300,\n                                fadeOut: 700,\n                                showOverlay: false,\n                                css: {\n                                    width: null,\n                                    border: 'none',\n                                    padding: '4px',\n                                    backgroundColor: '#000',\n                                    '-webkit-border-radius': '5px',\n                                    'border-radius': '5px',\n                                    '-moz-border-radius': '5px',\n                                    opacity: 0.75,\n                                    color: '#fff'\n                                }\n\n                            });\n\n                        status.empty();\n                        var percentVal = '0%';\n                        bar.width(percentVal);\n                        percent.text(percentVal);\n                    },\n                    uploadProgress: function(event, position, total, percentComplete) {\n                        var percentVal = percentComplete + '%';\n                        bar.width(percentVal);\n                        percent.text(percentVal);\n                    },\n                    success: function() {\n                        var percentVal = '100%';\n                        bar.width(percentVal);\n                        percent.text(percentVal);\n                    },\n                    complete: function(xhr) {\n                        //check on error\n                        try {\n                            var json = $.parseJSON(xhr.responseText);\n                            if (json.Error) {\n                                window.CustomAlert(json.Emsg, \"Error during sending ticket...\", \"error\");\n                                $('#savenewticket').removeClass('disabled');\n                            }\n                            else {\n                                window.onbeforeunload = null;\n                                window.location = '");
            
            #line 305 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("helpdesk/ticket.aspx?nonew=");
            
            #line 305 "..\..\helpdesk\NewTicket.aspx"
            // Request["tid"] is looked up in the request's collections and HTML-encoded into the
            // nonew parameter. When it is absent, nothing is written and the parameter is empty.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["tid"]));
            
            #line default
            #line hidden
            // When the response is not valid JSON, the catch shows either the raw response text
            // or, for an empty body, a translated generic message. It then re-enables the button,
            // unblocks the page and rethrows.
            @__w.Write("&tid=' + json.Emsg;\n                            }\n                        }\n                        catch(ex) {\n                            if(xhr.responseText == '') window.CustomAlert('");
            
            #line 309 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Unexpected error occurred", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // The subject and description handlers remove their error markers 500 ms after input
            // if the field is no longer empty. setAssetsConcerning rebuilds #assetsconcerning from
            // the remaining list items, joined with ';'. For example, items with asset IDs 5 and 9
            // give "5;9". Removing an item calls it right away.
            @__w.Write(".', \"Error\", \"error\"); \n                            else window.CustomAlert(xhr.responseText, \"Error\", \"error\");\n                            $('#savenewticket').removeClass('disabled');\n                            $.unblockUI();\n                            throw ex;\n                        }\n                        $('#savenewticket').removeClass('disabled');\n                        $.unblockUI();\n                    }\n                });\n            else $('#savenewticket').removeClass('disabled');\n        }\n    }\n\n    d.on('keyup paste', '#tsubject', function () {\n        var element = $(this);\n        setTimeout(function () {\n            if (element.val() != '') $(\"#subjectErrorDot\").remove();\n        }, 500);\n    });\n    \n    d.on('keyup paste', '#tdescription', function () {\n        var element = $(this);\n        setTimeout(function () {\n            if (element.val() != '') $(\"#descriptionErrorDot\").remove();\n        }, 500);\n    });\n\n    d.on('click', '.delclientasset', function (e) {\n        e.preventDefault();\n        $(this).closest('li').remove();\n        setAssetsConcerning();\n    });\n\n    function setAssetsConcerning() {\n        var assets = '';\n        $('#selectedclientassets li').each(function () {\n            if (assets != '') assets += ';';\n            assets += $(this).data('assetid');\n        });\n        $('#assetsconcerning').val(assets);\n    }\n\n    ");
            
            #line 350 "..\..\helpdesk\NewTicket.aspx"
     // Wraps the asset-dialog script in a block logged as "Error 3".
     try
    { 
            
            #line default
            #line hidden
            // The asset dialog is told tid=0 and is given the currently selected client, read from
            // #clientconcerning at click time. So changing the user concerning first changes which
            // client the dialog receives.
            @__w.Write("\n    d.on('click', '#selectconcerning', function (e) {\n        e.preventDefault();\n\n        StandardDialog('");
            
            #line 354 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=addassetnewticket&tid=0&cid=' + $('#clientconcerning').val() + '&uc=");
            
            #line 354 "..\..\helpdesk\NewTicket.aspx"
            // The master's usercomputer value is URL-encoded because it is a query-string
            // parameter inside the script string.
            @__w.Write(System.Web.HttpUtility.UrlEncode(((helpdesk_helpdesk)Master).usercomputer));
            
            #line default
            #line hidden
            @__w.Write("', '");
            
            #line 354 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Add asset", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // Each returned row is read as dat[0] asset ID, dat[1] name, dat[2] icon file and
            // dat[3] domain. Any existing item with the same asset ID is removed before appending,
            // so choosing an asset twice leaves a single entry.
            @__w.Write("', function (data) {\n            data = $.parseJSON(data);\n            if (data.Error) {\n                CustomAlert(data.Emsg, 'Error', 'error');\n            }\n            else {\n                for (var i = 0; i < data.AddedRows.length; i++) {\n                    var dat = data.AddedRows[i];\n                    $('#selectedclientassets li[data-assetid=\"' + dat[0] + '\"]').remove();\n                    ");
            
            #line 363 "..\..\helpdesk\NewTicket.aspx"
                    // Users with ViewUserInformation get each asset as a popup link to asset.aspx.
                    // Everyone else gets a plain span with the domain and name. The choice is made
                    // on the server, so only one branch reaches the browser.
                    if (LS.User.Current().IsInRole(Permission.ViewUserInformation))
                    { 
            
            #line default
            #line hidden
            @__w.Write("\n                        $('#selectedclientassets').append('<li data-assetid=\"' + dat[0] + '\"><table class=\"clientassetitem\"><tr><td><a class=\"delclientasset\" href=\"#\">x</a></td><td><span><img alt=\"\" src=\"");
            
            #line 364 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/' + dat[2] + '\" width=\"10\" height=\"10\"/></td><td><a class=\"popup\" rel=\"' + dat[0] + '\" href=\"");
            
            #line 364 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("asset.aspx?AssetID=' + dat[0] + '\">' + $('<div/>').text(dat[1]).html() + '</a></td></tr></table></li>');\n                    ");
            
            #line 365 "..\..\helpdesk\NewTicket.aspx"
                    }
                    else
                    { 
            
            #line default
            #line hidden
            @__w.Write("\n                        $('#selectedclientassets').append('<li data-assetid=\"' + dat[0] + '\"><table class=\"clientassetitem\"><tr><td><a class=\"delclientasset\" href=\"#\">x</a></td><td><span><img alt=\"\" src=\"");
            
            #line 366 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Here the C# text \\\\ becomes \\ in the script, and that yields a single backslash
            // at run time. For example, domain "DOM" and name "PC1" display as DOM\PC1, while an
            // empty domain shows only "PC1". Both parts are escaped through a detached div's
            // text().
            @__w.Write("images/' + dat[2] + '\" width=\"10\" height=\"10\"/></td><td><span>' + (dat[3] === '' ? '' : $('<div/>').text(dat[3]).html() + '\\\\') + $('<div/>').text(dat[1]).html() + '</span></td></tr></table></li>');\n                    ");
            
            #line 367 "..\..\helpdesk\NewTicket.aspx"
                    }
            
            #line default
            #line hidden
            @__w.Write(" \n                }\n                setAssetsConcerning();\n            }\n        }, '");
            
            #line 372 "..\..\helpdesk\NewTicket.aspx"
            // The dialog's confirm button label is the translated "Add" with its first letter
            // upper-cased.
            @__w.Write(Strings.UCaseFirst(LS.Tr.Do("Add", LS.Tr.TranslationEncoding.JavaScript)));
            
            #line default
            #line hidden
            @__w.Write("');\n    });\n    ");
            
            #line 374 "..\..\helpdesk\NewTicket.aspx"
    }
    
    catch (Exception e)
    {
        // Logs with the "Error 3" tag and rethrows.
        ErrorLogging.LogToFile(e, "Error 3");
        throw;
    }
    
            
            #line default
            #line hidden
            // Clicking a related knowledge-base item opens the knowledge base at that item's
            // data-id. Links inside the item stop propagation so that they keep their own
            // behaviour. On every window resize, #relatedkb is set to the window height minus
            // 165px.
            @__w.Write("\n    $(document).on('click', '#relatedkb li', function() {\n        window.location = '");
            
            #line 381 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("Knowledgebase/Default.aspx#kbid=' + $(this).data('id');\n    });\n\n    $(document).on('click', '#relatedkb li a', function (e) {\n        e.stopPropagation();\n    });\n\n    $(window).resize(function() {\n        $('#relatedkb').css('height', $(window).height() - 165 + 'px');\n    });\n\n    $(document).on('click', '#selectclient', function (e) {\n        e.preventDefault();\n        StandardDialog('");
            
            #line 390 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // single=1 is sent to the user picker here. The CC picker further down omits it and
            // sends an exclusion list instead.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient&single=1', '");
            
            #line 390 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Select user", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // On success, the current user-concerning rows are removed and one entry is built from
            // AddedRows[0]: index 0 is the client ID, 1 the display name, 2 the domain, 3 the
            // e-mail address, and 4 the user name.
            @__w.Write("', function (data) {\n            data = $.parseJSON(data);\n            if (data.Error) {\n                CustomAlert(data.Emsg, 'Error', 'error');\n            }\n            else {\n                $('#selectclient').prev().find('tr').remove();\n                \n                ");
            
            #line 400 "..\..\helpdesk\NewTicket.aspx"
         if (LS.User.Current().IsInRole(Permission.ViewUserInformation))
                { 
            
            #line default
            #line hidden
            // A profile link is written only when both the domain and the user name are non-empty
            // and the pair is not ".." with "Unauthenticated". Otherwise the fallback is a span
            // keyed by the client ID with the hdu|| prefix.
            @__w.Write("\n                    if(data.AddedRows[0][2] != '' && data.AddedRows[0][4] != '' && !(data.AddedRows[0][2] == \"..\" && data.AddedRows[0][4] == \"Unauthenticated\"))\n                        $('#selectclient').prev().find('tbody').append('<tr><td><a class=\"popup\" rel=\"u||' + data.AddedRows[0][2] + '||' + data.AddedRows[0][4] + '\" href=\"");
            
            #line 402 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=' + data.AddedRows[0][4] + '&userdomain=' + data.AddedRows[0][2] + '\" style=\"font-weight: bold;\">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</a></td></tr>');\n                    else \n                        $('#selectclient').prev().find('tbody').append('<tr><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[0][0] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</span></td></tr>');\n                ");
            
            #line 404 "..\..\helpdesk\NewTicket.aspx"
                } else
                { 
            
            #line default
            #line hidden
            @__w.Write("\n                    $('#selectclient').prev().find('tbody').append('<tr><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[0][0] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</span></td></tr>');\n                ");
            
            #line 406 "..\..\helpdesk\NewTicket.aspx"
                }
            
            #line default
            #line hidden
            // The chosen client ID goes into #clientconcerning, which the form posts. An empty
            // e-mail field triggers the translated info alert but does not block the selection.
            @__w.Write("\n\n                $('#clientconcerning').val(data.AddedRows[0][0]);\n                if (data.AddedRows[0][3] == '') CustomAlert('");
            
            #line 414 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Warning: one of these users has no E-mail address assigned and will not be able to receive any E-mail notifications.", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("', 'Info', 'info');\n            }\n        });\n    });\n\n    ");
            
            #line 419 "..\..\helpdesk\NewTicket.aspx"
     // Wraps the "set self as user concerning" script in a block logged as "Error 4".
     try
    { 
            
            #line default
            #line hidden
            // The entry for the current user is computed on the server when the page renders and
            // is written into this handler as fixed markup. Clicking the button just inserts it
            // and resets #clientconcerning.
            @__w.Write("\n    $(document).on('click', '#selectclient2', function (e) {\n        e.preventDefault();\n        $('#selectclient').prev().find('tr').remove();\n        ");
            
            #line 423 "..\..\helpdesk\NewTicket.aspx"
         
            // Looks up the current user's cached client record. When that lookup returns null, the
            // domain, user name and display name fall back to the values on LS.User.Current().
            var user = LS.Controllers.Helpdesk.ClientController.GetCachedClient(LS.User.Current().UserId);
            var usrdomain = user == null ? LS.User.Current().UserDomain : user.Userdomain;
            var username = user == null ? LS.User.Current().UserName : user.Username;
            // Backslashes are doubled because the name ends up inside a single-quoted script
            // string. For example, the name A\B becomes A\\B in the script source, and the browser
            // reads it back as A\B. The result is then HTML-encoded.
            var actualusername = (user == null ? LS.User.Current().Displayname : user.Name).Replace("\\", "\\\\");
        
            
            #line default
            #line hidden
            
            #line 427 "..\..\helpdesk\NewTicket.aspx"
            // The same ViewUserInformation split as in the client-side pickers: a bold profile
            // link for permitted users, and a client-ID span for everyone else.
            if (LS.User.Current().IsInRole(Permission.ViewUserInformation))
            { 
            
            #line default
            #line hidden
            @__w.Write("            $('#selectclient').prev().find('tbody').append('<tr><td><a class=\"popup\" rel=\"u||");
            
            #line 428 "..\..\helpdesk\NewTicket.aspx"
            // HTML-encoded inside the rel attribute. The copies in the href below are URL-encoded
            // because they are query values.
            @__w.Write(HttpUtility.HtmlEncode(usrdomain));
            
            #line default
            #line hidden
            @__w.Write("||");
            
            #line 428 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(username));
            
            #line default
            #line hidden
            @__w.Write("\" href=\"");
            
            #line 428 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=");
            
            #line 428 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.UrlEncode(username));
            
            #line default
            #line hidden
            @__w.Write("&userdomain=");
            
            #line 428 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.UrlEncode(usrdomain));
            
            #line default
            #line hidden
            @__w.Write("\" style=\"font-weight: bold;\">");
            
            #line 428 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(actualusername));
            
            #line default
            #line hidden
            @__w.Write("</a></td></tr>');\n        ");
            
            #line 429 "..\..\helpdesk\NewTicket.aspx"
            } else { 
            
            #line default
            #line hidden
            @__w.Write("\n            $('#selectclient').prev().find('tbody').append('<tr><td><span class=\"popup clientname\" rel=\"hdu||");
            
            #line 430 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(user.ClientID));
            
            #line default
            #line hidden
            @__w.Write("\" href=\"#\">");
            
            #line 430 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(actualusername));
            
            #line default
            #line hidden
            @__w.Write("</span></td></tr>');\n        ");
            
            #line 431 "..\..\helpdesk\NewTicket.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\n        $('#clientconcerning').val('");
            
            #line 432 "..\..\helpdesk\NewTicket.aspx"
            // Resets the posted user concerning to the current user's ID. The agent-initiated
            // handler compares #clientconcerning against this same value.
            @__w.Write(LS.User.Current().UserId);
            
            #line default
            #line hidden
            @__w.Write("');\n    });\n    ");
            
            #line 434 "..\..\helpdesk\NewTicket.aspx"
    }
    catch (Exception e)
    {
        // Logs with the "Error 4" tag and rethrows.
        ErrorLogging.LogToFile(e, "Error 4");
        throw;
    }
    
            
            #line default
            #line hidden
            @__w.Write("\n    $(document).on('click', '#inserttemplate', function (e) {\n        e.preventDefault();\n        StandardDialog('");
            
            #line 440 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=selecttemplate&new=1&clientid='+$(\"#clientconcerning\").val(), '");
            
            #line 440 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Insert template", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // The template dialog's callback appends AddedRows[0][0] to the description and
            // refreshes the editor. AddedRows[1][0] is a character offset, used to cut the shown
            // file name out of each following path in AddedRows[1]. AddedRows[2][i-1] is each
            // file's icon. Each file adds a hidden input templateattachmentN and sets
            // #templateattachments to N. For example, two files on the first insert create
            // templateattachment1 and templateattachment2, and the count becomes 2.
            @__w.Write("', function (data) {\n            data = JSON.parse(data);\n            if (data.Error) {\n                CustomAlert('A database error occurred.', 'Error', 'error');\n            }\n            else {\n                $('#tdescription').val($('#tdescription').val() + data.AddedRows[0][0]);\n                $('#tdescription').cleditor()[0].updateFrame();\n                $('#tdescription').cleditor()[0].focus();\n                \n                if(data.AddedRows[1] != undefined && data.AddedRows[1].length > 1) {\n                    for(var i = 1; i < data.AddedRows[1].length; i++) {\n                        window.templateattachmentteller++;\n                        $('#messageButtonContainer .MultiFile-wrap').append('<div class=\"MultiFile-label templateattachment\"><a class=\"MultiFile-remove\" href=\"#\">x</a><span class=\"MultiFile-title\" title=\"File selected: ' + data.AddedRows[1][i].substring(data.AddedRows[1][0]) + '\">&nbsp;<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 452 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The attach button forwards a click to matching file inputs of the multi-file widget.
            // The subscriber button opens the subscriber picker. Once the script has been parsed,
            // the subscriber callback gets its default icon and title here, before the switch
            // below picks a different one.
            @__w.Write("images/' + data.AddedRows[2][i - 1] + '\" alt=\"\"/><b>' + data.AddedRows[1][i].substring(data.AddedRows[1][0]) + '</b></span><input type=\"hidden\" id=\"templateattachment' + window.templateattachmentteller + '\" name=\"templateattachment' + window.templateattachmentteller + '\" value=\"' + data.AddedRows[1][i] + '\"/>');\n                        $('#messageButtonContainer .MultiFile-wrap > div:last-child').effect('highlight', 1000);\n                        $('#templateattachments').val(window.templateattachmentteller);\n                    }        \n                }  \n            }\n        });\n    });\n\n    $(document).on('click', '.datepicker, .datepicker2, .timepicker, .datetimepicker', function () { $('#ui-datepicker-div').css('z-index', '5'); });\n\n    $(document).on('click', '#ButtonBrowseOverlap', function(e) {\n        e.preventDefault();\n        $(this).parent().find('.MultiFile-wrap input').each(function() {\n            if($(this).attr('id').indexOf('templateattachment') == -1 && $(this).attr('id').indexOf('inlineattachment') == -1 && $(this).attr('style') == undefined || $(this).attr('style').indexOf('-3000px') == -1) $(this).trigger('click');\n        });\n    });\n\n    $(document).on('click', '#selectsubscriber', function(e) {\n        e.preventDefault();\n        StandardDialog('");
            
            #line 473 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=selectsubscriber', '");
            
            #line 473 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Select subscriber", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // For each returned subscriber, a type value of '2' picks the note icon and the
            // "limited to internal notes" title, and '3' picks the eye icon and the "can only view
            // ticket" title. Any other value keeps agent.png and "Secondary agent". An existing
            // item with the same data-id is removed first, so a repeated pick replaces the earlier
            // entry.
            @__w.Write("', function (data) {\n            data = $.parseJSON(data);\n            if (data.Error) {\n                CustomAlert(data.Emsg, 'Error', 'error');\n            }\n            else {\n                for(var i = 0; i < data.AddedRows.length; i++) {\n                    var subimg = 'agent.png';\n                    var subtitle = '");
            
            #line 479 "..\..\helpdesk\NewTicket.aspx"
            // JavaScript-encoded translation that is also HTML-encoded, because it goes into a
            // single-quoted script string and then into a title attribute.
            @__w.Write(HttpUtility.HtmlEncode(LS.Tr.Do("Secondary agent", LS.Tr.TranslationEncoding.JavaScript)));
            
            #line default
            #line hidden
            @__w.Write("';\n                    switch (data.AddedRows[i][4]) {\n                    case '2':\n                        subimg = 'note.gif';\n                        subtitle = '");
            
            #line 482 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.Tr.Do("Limited to internal notes", LS.Tr.TranslationEncoding.JavaScript)));
            
            #line default
            #line hidden
            @__w.Write("';\n                        break;\n                    case '3':\n                        subimg = 'eye.png';\n                        subtitle = '");
            
            #line 485 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.Tr.Do("Can only view ticket", LS.Tr.TranslationEncoding.JavaScript)));
            
            #line default
            #line hidden
            @__w.Write("';\n                    }\n                    $('#selectedsubscribers li[data-id=\"' + data.AddedRows[i][0] + '\"]').remove();\n\n                    ");
            
            #line 491 "..\..\helpdesk\NewTicket.aspx"
                    // Permitted users get a profile link for a subscriber, using index 3 as the
                    // domain and index 2 as the user name. Everyone else gets a client span that
                    // uses index 5 as the ID.
                    if (LS.User.Current().IsInRole(Permission.ViewUserInformation))
                    { 
            
            #line default
            #line hidden
            @__w.Write("\n                        if(data.AddedRows[i][2] != '' && data.AddedRows[i][3] != '' && !(data.AddedRows[0][3] == \"..\" && data.AddedRows[0][2] == \"Unauthenticated\"))\n                            $('#selectedsubscribers').append('<li title=\"' + subtitle + '\" data-id=\"' + data.AddedRows[i][0] + '\" data-type=\"' + data.AddedRows[i][4] + '\" style=\"position: relative;\"><table class=\"subscriberitem\"><tr><td><a href=\"#\" class=\"delsubscriber\">x</a></td><td><img alt=\"\" src=\"");
            
            #line 493 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/' + subimg + '\" width=\"16\" height=\"16\" style=\"margin-left: 3px;\" align=\"absbottom\"/></td><td><a class=\"popup\" rel=\"u||' + data.AddedRows[i][3] + '||' + data.AddedRows[i][2] + '\" href=\"");
            
            #line 493 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=' + data.AddedRows[i][2] + '&userdomain=' + data.AddedRows[i][3] + '\" style=\"font-weight: bold;\">' + $('<div/>').text(data.AddedRows[i][1]).html() + '</a></td></tr></table></li>');\n                        else \n                            $('#selectedsubscribers').append('<li title=\"' + subtitle + '\" data-id=\"' + data.AddedRows[i][0] + '\" data-type=\"' + data.AddedRows[i][4] + '\" style=\"position: relative;\"><table class=\"subscriberitem\"><tr><td><a href=\"#\" class=\"delsubscriber\">x</a></td><td><img alt=\"\" src=\"");
            
            #line 495 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/' + subimg + '\" width=\"16\" height=\"16\" style=\"margin-left: 3px;\" align=\"absbottom\"/></td><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[i][5] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[i][1]).html() + '</span></td></tr></table></li>');\n                    ");
            
            #line 496 "..\..\helpdesk\NewTicket.aspx"
                    } else
                    { 
            
            #line default
            #line hidden
            @__w.Write("\n                        $('#selectedsubscribers').append('<li title=\"' + subtitle + '\" data-id=\"' + data.AddedRows[i][0] + '\" data-type=\"' + data.AddedRows[i][4] + '\" style=\"position: relative;\"><table class=\"subscriberitem\"><tr><td><a href=\"#\" class=\"delsubscriber\">x</a></td><td><img alt=\"\" src=\"");
            
            #line 497 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/' + subimg + '\" width=\"16\" height=\"16\" style=\"margin-left: 3px;\" align=\"absbottom\"/></td><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[i][5] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[i][1]).html() + '</span></td></tr></table></li>');\n                    ");
            
            #line 498 "..\..\helpdesk\NewTicket.aspx"
                    }
            
            #line default
            #line hidden
            // setSubscribers serialises the list as comma-separated "id|type" pairs into
            // #subscribers. For example, subscriber 7 of type 1 plus subscriber 12 of type 3 gives
            // "7|1,12|3". The CC picker sends the current #ccclients value as 'excluded', so users
            // already listed are excluded from the request.
            @__w.Write("\n                }\n                setSubscribers();\n            }\n        });\n    });\n\n    $(document).on('click', '.delsubscriber', function(e) {\n        e.preventDefault();\n        $(this).closest('li').remove();\n        setSubscribers();\n    });\n    \n    function setSubscribers() {\n        var subs = '';\n        $('#selectedsubscribers li').each(function() {\n            if(subs != '') subs += ',';\n            subs += $(this).attr('data-id') + '|' + $(this).attr('data-type');\n        });\n        $('#subscribers').val(subs);\n    }\n    \n    $(document).on('click', '#selectccclient', function (e) {\n        e.preventDefault();\n        StandardDialog('");
            
            #line 523 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient&excluded=' + $('#ccclients').val(), '");
            
            #line 523 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Select user", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            @__w.Write("', function (data) {\n            data = $.parseJSON(data);\n            if (data.Error) {\n                CustomAlert(data.Emsg, 'Error', 'error');\n            }\n            else {\n                for(var i = 0; i < data.AddedRows.length; i++) {\n                    \n                    ");
            
            #line 531 "..\..\helpdesk\NewTicket.aspx"
                     // The CC list follows the same ViewUserInformation split. The link condition
                     // checks domain and user name on the same row i.
                     if (LS.User.Current().IsInRole(Permission.ViewUserInformation))
                    { 
            
            #line default
            #line hidden
            @__w.Write("\n                        if(data.AddedRows[i][2] != '' && data.AddedRows[i][4] != '' && !(data.AddedRows[i][2] == \"..\" && data.AddedRows[i][4] == \"Unauthenticated\"))\n                            $('#selectedccclients').append('<li data-id=\"' + data.AddedRows[i][0] + '\" style=\"position: relative;\"><table><tr><td><a href=\"#\" class=\"delccclient\">x</a></td><td><img alt=\"\" src=\"");
            
            #line 533 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user.png\" width=\"16\" height=\"16\" style=\"margin-left: 3px;\" align=\"absbottom\"/></td><td><a class=\"popup\" rel=\"u||' + data.AddedRows[i][2] + '||' + data.AddedRows[i][4] + '\" href=\"");
            
            #line 533 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=' + data.AddedRows[i][4] + '&userdomain=' + data.AddedRows[i][2] + '\" style=\"font-weight: bold;\">' + $('<div/>').text(data.AddedRows[i][1]).html() + '</a></td></tr></table></li>');\n                        else \n                            $('#selectedccclients').append('<li data-id=\"' + data.AddedRows[i][0] + '\" style=\"position: relative;\"><table><tr><td><a href=\"#\" class=\"delccclient\">x</a></td><td><img alt=\"\" src=\"");
            
            #line 535 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user.png\" width=\"16\" height=\"16\" style=\"margin-left: 3px;\" align=\"absbottom\"/></td><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[i][0] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[i][1]).html() + '</span></td></tr></table></li>');\n                    ");
            
            #line 536 "..\..\helpdesk\NewTicket.aspx"
                    }
                    else
                    { 
            
            #line default
            #line hidden
            @__w.Write("\n                        $('#selectedccclients').append('<li data-id=\"' + data.AddedRows[i][0] + '\" style=\"position: relative;\"><table><tr><td><a href=\"#\" class=\"delccclient\">x</a></td><td><img alt=\"\" src=\"");
            
            #line 537 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user.png\" width=\"16\" height=\"16\" style=\"margin-left: 3px;\" align=\"absbottom\"/></td><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[i][0] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[i][1]).html() + '</span></td></tr></table></li>');\n                    ");
            
            #line 538 "..\..\helpdesk\NewTicket.aspx"
                    }
            
            #line default
            #line hidden
            // Unlike the single-user picker, the e-mail warning is checked per returned row, so
            // several rows without an address raise several alerts.
            @__w.Write("\n\n                    if (data.AddedRows[i][3] == '') CustomAlert('");
            
            #line 540 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Warning: One of these users has no E-mail address assigned and will not be able to receive any E-mail notifications.", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            // setCCClients writes the comma-separated client IDs from #selectedccclients into
            // #ccclients. It runs after each addition and each removal, so the hidden field always
            // matches the visible list.
            @__w.Write("', 'Info', 'info');\n                }\n                setCCClients();\n            }\n        });\n    });\n\n    $(document).on('click', '.delccclient', function(e) {\n        e.preventDefault();\n        $(this).closest('li').remove();\n        setCCClients();\n    });\n    \n    function setCCClients() {\n        var ccc = '';\n        $('#selectedccclients li').each(function() {\n            if(ccc != '') ccc += ',';\n            ccc += $(this).attr('data-id');\n        });\n        $('#ccclients').val(ccc);\n    }\n    ");
            
            #line 564 "..\..\helpdesk\NewTicket.aspx"
     // Wraps the agent-initiated handler in a block logged as "Error 5".
     try
    { 
            
            #line default
            #line hidden
            // When the box is checked while the user concerning is still the current user, the
            // user picker opens so a real requester can be chosen. When it is checked with no
            // agent assigned ('0'), the current agent is assigned. When it is unchecked while the
            // agent selector is visible, the assignment is reset to '0'. Each change triggers
            // 'change' on #agentassign.
            @__w.Write("\n\n    $(document).on('change', '#agentinit', function() {\n        if($(this).prop('checked') && $('#clientconcerning').val() == '");
            
            #line 568 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.User.Current().UserId);
            
            #line default
            #line hidden
            @__w.Write("') $('#selectclient').trigger('click');\n        if($(this).prop('checked') && $('#agentassign').val() === '0') {\n            $('#agentassign').val('");
            
            #line 569 "..\..\helpdesk\NewTicket.aspx"
            // The current user's AgentId is written unencoded inside single quotes as the value to
            // assign.
            @__w.Write(LS.User.Current().AgentId);
            
            #line default
            #line hidden
            @__w.Write("');\n            $('#agentassign').trigger('change');\n        }\n        else if(!$(this).prop('checked') && $('#agentselectdiv').css('display') != 'none') {\n            $('#agentassign').val('0');\n            $('#agentassign').trigger('change');\n        }\n    });\n\n    ");
            
            #line 577 "..\..\helpdesk\NewTicket.aspx"
    }
    catch (Exception e)
    {
        // Logs with the "Error 5" tag and rethrows.
        ErrorLogging.LogToFile(e, "Error 5");
        throw;
    }
    
            
            #line default
            #line hidden
            // This handler repeats on the client the rules that __RenderContent2 applied for the
            // initial type. A typedescriptions value of 3 hides the description area and shows the
            // upper Send button. A value of 1 sets the textarea's class to 'required'. Any other
            // value clears that class. Setting the class attribute replaces every class on the
            // element.
            @__w.Write("\n\n    $(document).on('change', '#ttype', function () {\n        if(typedescriptions[$('#ttype').val()] == 3) {\n            $('#descriptiontable').hide();\n            $('#savebtnreplace').show();\n            $('#descriptionline').hide();\n            $('#tdescription').attr('class', '');\n        }\n        else {\n            $('#descriptiontable').show();\n            $('#descriptionline').show();\n            if(typedescriptions[$('#ttype').val()] == 1) $('#tdescription').attr('class', 'required');\n            else $('#tdescription').attr('class', '');\n            $('#savebtnreplace').hide();\n        }\n\n        var showExtraOptions = extraticketoptions[$('#ttype').val()] === 1 || (extraticketoptions[$('#ttype').val()] === 2 && '");
            
            #line 598 "..\..\helpdesk\NewTicket.aspx"
            // The server writes the current user's agent status as '1' or '0' inside quotes, so
            // the comparison with '1' is a fixed outcome on the client. For example, a type with
            // extraticketoptions 2 shows the extra rows to an agent ('1' === '1') and hides them
            // from other users.
            @__w.Write(LS.User.Current().IsAgent() ? 1 : 0);
            
            #line default
            #line hidden
            // The priority row follows initialpriority, which is already 1 for every agent. The CC
            // row is hidden when addccusers is not 1 and the user is either not an agent or the
            // type's extraticketoptions is 3. For example, an agent on a type with addccusers 0
            // and options 2 still sees the row.
            @__w.Write("' === '1');\n\n        if(showExtraOptions) $('#extraticketoptions tr').show();\n        else $('#extraticketoptions tr').hide();\n        \n        if(initialpriority[$('#ttype').val()] == 1) $('#setinitialpriority').show();\n        else $('#setinitialpriority').hide();\n\n        if(addccusers[$('#ttype').val()] != 1 && ('");
            
            #line 607 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.User.Current().IsAgent() ? 1 : 0);
            
            #line default
            #line hidden
            @__w.Write("' != '1' || extraticketoptions[$('#ttype').val()] === 3)) $('#addccclientrow').hide();\n        else $('#addccclientrow').show();\n    });\n     ");
            
            #line 609 "..\..\helpdesk\NewTicket.aspx"
     // Wraps the assign-to-self handler in a block logged as "Error 6".
     try
    { 
            
            #line default
            #line hidden
            // Assigns the current agent directly and hides the selector. The markup for the
            // selected agent is built on the server at render time from the current user's cached
            // client record.
            @__w.Write("\n    $(document).on('click', '#assigntoself', function(e) {\n        e.preventDefault();\n        $('#agentassign').val('");
            
            #line 612 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.User.Current().AgentId);
            
            #line default
            #line hidden
            @__w.Write("');\n        $('#agentselectdiv').hide();\n        ");
            
            #line 613 "..\..\helpdesk\NewTicket.aspx"
         
        // Fetched again inside this block, because the variable from the earlier block belongs to
        // that block's scope.
        var user = LS.Controllers.Helpdesk.ClientController.GetCachedClient(LS.User.Current().UserId);
        
            
            #line default
            #line hidden
            
            #line 615 "..\..\helpdesk\NewTicket.aspx"
             if (LS.User.Current().IsInRole(Permission.ViewUserInformation))
            { 
            
            #line default
            #line hidden
            @__w.Write("\n            $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
            
            #line 616 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<a class=\"popup\" rel=\"u||");
            
            #line 616 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(user.Userdomain));
            
            #line default
            #line hidden
            @__w.Write("||");
            
            #line 616 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(user.Username));
            
            #line default
            #line hidden
            @__w.Write("\" href=\"");
            
            #line 616 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=");
            
            #line 616 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(user.Username));
            
            #line default
            #line hidden
            @__w.Write("&userdomain=");
            
            #line 616 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(user.Userdomain));
            
            #line default
            #line hidden
            @__w.Write("\" style=\"font-weight: bold;\">");
            
            #line 616 "..\..\helpdesk\NewTicket.aspx"
            // Backslashes in the name are doubled for the single-quoted script string and then
            // HTML-encoded, as with the user-concerning entry.
            @__w.Write(HttpUtility.HtmlEncode(user.Name.Replace("\\","\\\\")));
            
            #line default
            #line hidden
            @__w.Write("</a>');\n        ");
            
            #line 617 "..\..\helpdesk\NewTicket.aspx"
            } else { 
            
            #line default
            #line hidden
            @__w.Write("\n            $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
            
            #line 618 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<span class=\"popup clientname\" rel=\"hdu||");
            
            #line 618 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(user.ClientID));
            
            #line default
            #line hidden
            @__w.Write("\" href=\"#\">");
            
            #line 618 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(user.Name.Replace("\\","\\\\")));
            
            #line default
            #line hidden
            @__w.Write("</span>');\n        ");
            
            #line 619 "..\..\helpdesk\NewTicket.aspx"
            }
            
            #line default
            #line hidden
            @__w.Write("\n    });\n\n    ");
            
            #line 622 "..\..\helpdesk\NewTicket.aspx"
    }
    catch (Exception e)
    {
        // Logs with the "Error 6" tag and rethrows.
        ErrorLogging.LogToFile(e, "Error 6");
        throw;
    }
    
            
            #line default
            #line hidden
            // Removing the assigned agent resets #agentassign to '0', clears the display and shows
            // the selector again. In the agent picker's callback, AddedRows[0] supplies the agent
            // ID at index 0, the name at 1, the user name at 2, the domain at 3, and the client ID
            // at 4.
            @__w.Write("\n\n    $(document).on('click', '.delassigned', function(e) {\n        e.preventDefault();\n        $('#agentassign').val('0');\n        $('#agentselecteddiv').html('');\n        $('#agentselectdiv').show();\n    });\n\n    $(document).on('click', '#agentassignbtn', function(e) {\n         e.preventDefault();\n         StandardDialog('");
            
            #line 630 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=assignnewticket', '");
            
            #line 630 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Select agent", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            @__w.Write("', function(data) {\n            data = JSON.parse(data);\n            if (data.Error) {\n                CustomAlert(data.Emsg, 'Error', 'error');\n            }\n            else {\n                $('#agentselectdiv').hide();\n                $('#agentassign').val(data.AddedRows[0][0]);\n                ");
            
            #line 638 "..\..\helpdesk\NewTicket.aspx"
                 if (LS.User.Current().IsInRole(Permission.ViewUserInformation))
                { 
            
            #line default
            #line hidden
            @__w.Write("\n                    $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
            
            #line 639 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<a class=\"popup\" rel=\"u||' + data.AddedRows[0][3] + '||' + data.AddedRows[0][2] + '\" href=\"");
            
            #line 639 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=' + data.AddedRows[0][2] + '&userdomain=' + data.AddedRows[0][3] + '\" style=\"font-weight: bold;\">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</a>');\n                ");
            
            #line 640 "..\..\helpdesk\NewTicket.aspx"
                } else { 
            
            #line default
            #line hidden
            @__w.Write("\n                    $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
            
            #line 641 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[0][4] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</span>');\n                ");
            
            #line 642 "..\..\helpdesk\NewTicket.aspx"
                }
            
            #line default
            #line hidden
            @__w.Write("\n            }\n        }, '");
            
            #line 644 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Assign", LS.Tr.TranslationEncoding.JavaScript));
            
            #line default
            #line hidden
            // Pressing Enter in any text input of the form is cancelled, so the browser never
            // submits the form natively. It can only be sent through the validated #savenewticket
            // path.
            @__w.Write("');\n    });\n\n    $(document).on(\"keypress\", \"form#newticketfrm input[type='text']\", function(e) {\n        if(e.which == 13) {\n            e.preventDefault();\n            return false;\n        }\n    });\n</script>\n");
        }
        
        /// <summary>
        /// Build method for the "helpdeskcontent" template. Like the head template, it only
        /// attaches __RenderContent2 as the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            
            #line 657 "..\..\helpdesk\NewTicket.aspx"
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Writes the new-ticket form. The subject row comes first. The left column holds type,
        /// priority and the custom fields written by Server.Execute. The right column holds the
        /// extra options, mostly hidden according to showExtraOptions. Below them come the
        /// description editor with attachments and Send buttons, the hidden inputs that the script
        /// fills, the progress box, and the CSRF markup.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    <form id=\"newticketfrm\" name=\"newticketfrm\" class=\"frmConfigPopup\" action=\"");
            
            #line 659 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // multipart/form-data is needed for the file input. The form's action and method are
            // what ajaxSubmit uses when the script sends it.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=savenewticket\" method=\"post\" enctype=\"multipart/form-data\">\n        <br class=\"clear\"/>\n        <div style=\"margin-left: 21px;\">\n        <table style=\"width: 932px;\">\n            <tr>\n                <td valign=\"top\" style=\"padding-right:4px;width: 57px;\" id=\"subjecttd\"><label for=\"tsubject\">");
            
            #line 663 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Subject", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                <td style=\"padding-left: 4px\"><input type=\"text\" id=\"tsubject\" name=\"tsubject\" style=\"width: 100%; box-sizing : border-box\" class=\"required stylish \" /></td>\n                <td id=\"subjecterror\"  style=\"width: 20px;vertical-align: top\"></td>\n            </tr>\n        </table>\n        <table style=\"margin-top: 0px;\" class=\"newtickettable\" >\n            <tbody>\n                <tr>\n                    <td valign=\"top\" style=\"min-width: 500px\">\n                        <table cellpadding=\"4\" cellspacing=\"1\" style=\"margin-left: -4px;\" id=\"newtickettable\">\n                            <tr>\n                                <td valign=\"top\" style=\"width: 47px\"><label for=\"ttype\">");
            
            #line 678 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Type", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                <td>\n                                    <select id=\"ttype\" name=\"ttype\" class=\"selectp\">\n                                        ");
            
            #line 682 "..\..\helpdesk\NewTicket.aspx"
             // Wraps the type options in a block logged as "Error 7".
             try
                                        { 
            
            #line default
            #line hidden
            
            #line 683 "..\..\helpdesk\NewTicket.aspx"
                                         // The options come from GetClonedCachedTicketTypes, not
                                         // from the master's filtered dictionary that fills the
                                         // script tables. A type is listed when it is enabled and
                                         // has no replacement (0), is its own replacement, or the
                                         // user is an agent. For example, an enabled type with
                                         // ReplacementID 6 and ID 4 is shown only to agents, while
                                         // type 6 with ReplacementID 6 is shown to everyone.
                                         foreach (var type in TicketTypeController.GetClonedCachedTicketTypes().Values)
                                         {
                                             if (type.Enabled)
                                             {
                                                if (type.ReplacementID == 0 || type.TicketTypeID == type.ReplacementID || LS.User.Current().IsAgent())
                                                {
            
            #line default
            #line hidden
            @__w.Write("\n                                                <option value=\"");
            
            #line 688 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(type.TicketTypeID));
            
            #line default
            #line hidden
            @__w.Write("\" style=\"background-image: url(");
            
            #line 688 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("helpdesk/icons/");
            
            #line 688 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(type.Icon));
            
            #line default
            #line hidden
            @__w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\" ");
            
            #line 688 "..\..\helpdesk\NewTicket.aspx"
                                                    // Marks the option that equals InitialTicketType as
                                                    // selected. The ready handler sets the same value on
                                                    // the client.
                                                    if (InitialTicketType.TicketTypeID == type.TicketTypeID) { 
            
            #line default
            #line hidden
            @__w.Write("selected=\"selected\"");
            
            #line 688 "..\..\helpdesk\NewTicket.aspx"
                                                                                                                                }
            
            #line default
            #line hidden
            @__w.Write(">");
            
            #line 688 "..\..\helpdesk\NewTicket.aspx"
            // The label is the type's name translated into the current user's language, with a
            // capital first letter, then HTML-encoded.
            @__w.Write(HttpUtility.HtmlEncode(Strings.UCaseFirst(type.GetNameTranslation(LS.User.Current().Lang))));
            
            #line default
            #line hidden
            @__w.Write("</option>\n                                            ");
            
            #line 689 "..\..\helpdesk\NewTicket.aspx"
                                                }
                                             }
                                         } 
            
            #line default
            #line hidden
            
            #line 693 "..\..\helpdesk\NewTicket.aspx"
                     }
                        catch (Exception e)
                        {
                            ErrorLogging.LogToFile(e, "Error 7");
                            throw;
                        }
                        
            
            #line default
            #line hidden
            @__w.Write("\n                                    </select>\n                                </td>\n                                <td></td>\n                                <td style=\"visibility: hidden; color: white;\">");
            
            #line 700 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Required", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</td>\n                            </tr>\n                            <tr id=\"setinitialpriority\" ");
            
            #line 702 "..\..\helpdesk\NewTicket.aspx"
            // The priority row is hidden for a non-agent when the initial type has no
            // Initialpriority. This matches the initialpriority table that the #ttype handler uses
            // after a change.
            if (!InitialTicketType.Initialpriority && !LS.User.Current().IsAgent()) { 
            
            #line default
            #line hidden
            @__w.Write("style=\"display: none;\"");
            
            #line 702 "..\..\helpdesk\NewTicket.aspx"
                                                                                  }
            
            #line default
            #line hidden
            @__w.Write(">\n                                <td valign=\"top\" style=\"width: 47px\"><label for=\"tpriority\">");
            
            #line 703 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Priority", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                <td>\n                                    <select id=\"tpriority\" name=\"tpriority\" class=\"selectp\">\n                                        ");
            
            #line 705 "..\..\helpdesk\NewTicket.aspx"
                                             // Wraps the priority options in a block logged as
                                             // "Error 8".
                                             try
                                            { 
            
            #line default
            #line hidden
            
            #line 706 "..\..\helpdesk\NewTicket.aspx"
                                             // Lists every priority from the master in the
                                             // dictionary's iteration order, coloured with each
                                             // priority's Color.
                                             foreach (var priority in ((helpdesk_helpdesk)Master).priorities.Values)
                                              {
            
            #line default
            #line hidden
            @__w.Write("\n                                            <option value=\"");
            
            #line 708 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(priority.PriorityID));
            
            #line default
            #line hidden
            @__w.Write("\" ");
            
            #line 708 "..\..\helpdesk\NewTicket.aspx"
                                                                     // The (int) cast unboxes
                                                                     // hdSettings["defaultpriority"], so the stored
                                                                     // object has to be a boxed int. Any other type, such
                                                                     // as a long or a string, throws
                                                                     // InvalidCastException, and the error is logged as
                                                                     // "Error 8".
                                                                     if ((int)((helpdesk_helpdesk)Master).hdSettings["defaultpriority"] == priority.PriorityID) { 
            
            #line default
            #line hidden
            @__w.Write("selected=\"selected\"");
            
            #line 708 "..\..\helpdesk\NewTicket.aspx"
                                                                                                                                            }
            
            #line default
            #line hidden
            @__w.Write(" style=\"color: ");
            
            #line 708 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(priority.Color));
            
            #line default
            #line hidden
            @__w.Write(";\">");
            
            #line 708 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(Strings.UCaseFirst(priority.GetNameTranslation(LS.User.Current().Lang))));
            
            #line default
            #line hidden
            @__w.Write("</option>\n                                        ");
            
            #line 709 "..\..\helpdesk\NewTicket.aspx"
                                              } 
            
            #line default
            #line hidden
            
            #line 710 "..\..\helpdesk\NewTicket.aspx"
                                             } 
                                            catch (Exception e)
                                            {
                                                ErrorLogging.LogToFile(e, "Error 8");
                                                throw;
                                            }
                                            
            
            #line default
            #line hidden
            @__w.Write("\n                                    </select>\n                                </td>\n                                <td></td>\n                                <td>&nbsp;</td>\n                            </tr>\n                            <tr id=\"whiterow\">\n                                <td style=\"width: 47px\"></td>\n                            </tr>\n                            ");
            
            #line 720 "..\..\helpdesk\NewTicket.aspx"
                            // Wraps the custom-field output in a block logged as "Error 9".
                            try
                            { 
            
            #line default
            #line hidden
            
            #line 721 "..\..\helpdesk\NewTicket.aspx"
                         // Server.Execute runs HelpdeskActions.aspx in the same request with
                         // action=getcustfields, the initial type's ID, and a ticket ID fixed at
                         // 0. Its output goes to the current response at this point, which puts
                         // the custom-field rows inside #newtickettable.
                         Server.Execute(LS.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getcustfields&typeid=" + InitialTicketType.TicketTypeID + "&ticketid=" + 0);
                            }
                            
            
            #line default
            #line hidden
            
            #line 722 "..\..\helpdesk\NewTicket.aspx"
                            catch (Exception e)
                            {
                                ErrorLogging.LogToFile(e, "Error 9");
                                throw;
                            }
                            
            
            #line default
            #line hidden
            @__w.Write("\n                        </table>\n                    </td>\n                    <td valign=\"top\" id=\"extraticketoptions\">\n                        <table cellpadding=\"4\" cellspacing=\"1\">\n                            ");
            
            #line 728 "..\..\helpdesk\NewTicket.aspx"
                         // Wraps the whole extra-options column in a block logged as "Error 10".
                         try
                                    { 
            
            #line default
            #line hidden
            
            #line 729 "..\..\helpdesk\NewTicket.aspx"
                         // For the initial type, extra options show when Extraticketoptions is 1,
                         // or when it is 2 and the user is an agent. Any other value hides them.
                         // Every row in this column writes display:none from this flag, mirroring
                         // the client's showExtraOptions after a type change.
                         bool showExtraOptions = InitialTicketType.Extraticketoptions == 1 || (InitialTicketType.Extraticketoptions == 2 && LS.User.Current().IsAgent());
                                        
            
            #line default
            #line hidden
            
            #line 730 "..\..\helpdesk\NewTicket.aspx"
                                         // Assignment and subscriber rows exist only for agents.
                                         // For other users they are never written, so the client
                                         // code that looks them up finds nothing.
                                         if (LS.User.Current().IsAgent()) { 
                                            
            
            #line default
            #line hidden
            
            #line 731 "..\..\helpdesk\NewTicket.aspx"
                                             // The assignment row appears with either assign
                                             // permission. Its "Select agent" button is always
                                             // present in that row, while "Set self" needs
                                             // AssignToSelf specifically.
                                             if (LS.User.Current().IsInRole(Permission.AssignToAgent) || LS.User.Current().IsInRole(Permission.AssignToSelf)) { 
            
            #line default
            #line hidden
            @__w.Write("\n                                        <tr style=\"");
            
            #line 732 "..\..\helpdesk\NewTicket.aspx"
            if(!showExtraOptions){ 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 732 "..\..\helpdesk\NewTicket.aspx"
                                                                                                                 }
            
            #line default
            #line hidden
            @__w.Write("\">\n                                            <td valign=\"top\"><label for=\"agentassign\">");
            
            #line 733 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Assign to agent", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                            <td>\n                                                <div id=\"agentselecteddiv\"></div>\n                                                <div id=\"agentselectdiv\">\n                                                    <a id=\"agentassignbtn\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
            
            #line 736 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/agent.png\" align=\"absbottom\"/>&nbsp;");
            
            #line 736 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Select agent", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</a>&nbsp;\n                                                    ");
            
            #line 737 "..\..\helpdesk\NewTicket.aspx"
                                                     if (LS.User.Current().IsInRole(Permission.AssignToSelf))
                                                        { 
            
            #line default
            #line hidden
            @__w.Write("\n                                                        <a id=\"assigntoself\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
            
            #line 738 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user--arrow.png\" align=\"absbottom\"/>&nbsp;");
            
            #line 738 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Set self", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</a>\n                                                    ");
            
            #line 739 "..\..\helpdesk\NewTicket.aspx"
                                                    }
            
            #line default
            #line hidden
            @__w.Write("\n                                                </div>\n                                            </td>\n                                        </tr>\n                                    ");
            
            #line 743 "..\..\helpdesk\NewTicket.aspx"
                                            }
                                            // The subscriber row needs the SetSubscriber
                                            // permission as well as agent status.
                                            if (LS.User.Current().IsAgent() && LS.User.Current().IsInRole(Permission.SetSubscriber))
                                            { 
            
            #line default
            #line hidden
            @__w.Write("\n                                        <tr style=\"");
            
            #line 745 "..\..\helpdesk\NewTicket.aspx"
            if(!showExtraOptions){ 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 745 "..\..\helpdesk\NewTicket.aspx"
                                                                                                                 }
            
            #line default
            #line hidden
            @__w.Write("\">\n                                            <td valign=\"top\"><label for=\"addsubscriber\">");
            
            #line 746 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Add subscribers", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                    \n                                            <td>\n                                                <a href=\"#\" id=\"selectsubscriber\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
            
            #line 747 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/layer--plus.png\">&nbsp;");
            
            #line 747 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Subscriber", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</a>\n                                                <ul id=\"selectedsubscribers\" style=\"width: 100%; margin: 0px; list-style: none; padding: 0px; margin-top: 2px;\"></ul>\n                                            </td>\n                                        </tr>\n                                    ");
            
            #line 750 "..\..\helpdesk\NewTicket.aspx"
                                            }
                                        }
                                            
            
            #line default
            #line hidden
            @__w.Write("\n                            \n                            <tr style=\"");
            
            #line 752 "..\..\helpdesk\NewTicket.aspx"
            if (!showExtraOptions) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 752 "..\..\helpdesk\NewTicket.aspx"
                                                                }
            
            #line default
            #line hidden
            @__w.Write("\">\n                                <td valign=\"top\"><label>");
            
            #line 753 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Assets concerning", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                <td>\n                                    <a href=\"#\" id=\"selectconcerning\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
            
            #line 754 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/block--plus.png\">&nbsp;");
            
            #line 754 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Asset", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</a>\n                                    <ul style=\"width: 100%; margin: 0px; list-style: none; padding: 0px; margin-top: 2px;\" id=\"selectedclientassets\">\n                                        ");
            
            #line 755 "..\..\helpdesk\NewTicket.aspx"
             // asset comes from the base class. When it has rows, only the first row is shown as a
             // preselected item, and its ID becomes the initial value of #assetsconcerning.
             if (asset.Rows.Count > 0)
                                            { 
            
            #line default
            #line hidden
            @__w.Write("\n                                            <li data-assetid=\"");
            
            #line 756 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(asset.Rows[0]["AssetID"]);
            
            #line default
            #line hidden
            @__w.Write("\"><a class=\"delclientasset\" href=\"#\">x</a>&nbsp;<span><img alt=\"\" src=\"");
            
            #line 756 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/");
            
            #line 756 "..\..\helpdesk\NewTicket.aspx"
            // The icon file name is URL-encoded because it becomes part of an image path.
            @__w.Write(HttpUtility.UrlEncode(asset.Rows[0]["AssetTypeIcon10"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" width=\"10\" height=\"10\" />");
            
            #line 756 "..\..\helpdesk\NewTicket.aspx"
            // A non-empty Domain is shown with a trailing backslash before the asset name. An
            // empty one adds nothing.
            @__w.Write(HttpUtility.HtmlEncode(asset.Rows[0]["Domain"].ToString() == "" ? "" : asset.Rows[0]["Domain"].ToString() + "\\"));
            
            #line default
            #line hidden
            
            #line 756 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]));
            
            #line default
            #line hidden
            @__w.Write("</span></li>\n                                        ");
            
            #line 757 "..\..\helpdesk\NewTicket.aspx"
                                            } 
            
            #line default
            #line hidden
            @__w.Write("\n                                    </ul>\n                                </td>\n                            </tr>\n\n                            ");
            
            #line 762 "..\..\helpdesk\NewTicket.aspx"
             // The user-concerning row is shown to agents, or to anyone when the first hdsetup row
             // in Application state allows choosing another user. The (bool) cast unboxes that
             // column, so it has to hold a boolean.
             if (LS.User.Current().IsAgent() || (bool)((DataTable)Application["hdsetup"]).Rows[0]["allowselectotheruser"])
                                            { 
            
            #line default
            #line hidden
            @__w.Write("\n                                <tr style=\"");
            
            #line 763 "..\..\helpdesk\NewTicket.aspx"
            if (!showExtraOptions) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 763 "..\..\helpdesk\NewTicket.aspx"
                                                                 }
            
            #line default
            #line hidden
            @__w.Write("\">\n                                    <td valign=\"top\"><label>");
            
            #line 764 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("User concerning", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                    <td>\n                                        <table><tbody><tr><td>\n                                            ");
            
            #line 767 "..\..\helpdesk\NewTicket.aspx"
                                                 // foruser, from the base class, supplies a preset
                                                 // user concerning. When it has no rows, the current
                                                 // user is shown instead. The same choice feeds the
                                                 // #clientconcerning value further down.
                                                 if (foruser.Rows.Count > 0)
                                                { 
                                                    // A profile link needs ViewUserInformation, a
                                                    // non-empty domain and user name, and a pair other
                                                    // than "Unauthenticated" with "..". Otherwise a
                                                    // client span keyed by userid is written.
                                                    if (LS.User.Current().IsInRole(Permission.ViewUserInformation) && foruser.Rows[0]["userdomain"].ToString() != "" && foruser.Rows[0]["username"].ToString() != ""
                                                        && !(foruser.Rows[0]["username"].ToString() == "Unauthenticated" && foruser.Rows[0]["userdomain"].ToString() == ".."))
                                                    {
            
            #line default
            #line hidden
            @__w.Write("\n                                                   <a class=\"popup\" rel=\"u||");
            
            #line 772 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(foruser.Rows[0]["userdomain"]));
            
            #line default
            #line hidden
            @__w.Write("||");
            
            #line 772 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(foruser.Rows[0]["username"]));
            
            #line default
            #line hidden
            @__w.Write("\" href=\"");
            
            #line 772 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=");
            
            #line 772 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.UrlEncode(foruser.Rows[0]["username"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&userdomain=");
            
            #line 772 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.UrlEncode(foruser.Rows[0]["userdomain"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" style=\"font-weight: bold;\">");
            
            #line 772 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(foruser.Rows[0]["name"]));
            
            #line default
            #line hidden
            @__w.Write("</a> \n                                                ");
            
            #line 773 "..\..\helpdesk\NewTicket.aspx"
                                                    }
                                                    else
                                                    {
            
            #line default
            #line hidden
            @__w.Write("\n                                                        <span class=\"popup clientname\" rel=\"hdu||");
            
            #line 775 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(foruser.Rows[0]["userid"]));
            
            #line default
            #line hidden
            @__w.Write("\" href=\"#\">");
            
            #line 775 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(foruser.Rows[0]["name"]));
            
            #line default
            #line hidden
            @__w.Write("</span>  \n                                                ");
            
            #line 776 "..\..\helpdesk\NewTicket.aspx"
                                                    }
                                                }
                                                else
                                                {
                                                    // For the current user, the link needs
                                                    // ViewUserInformation and the same exclusion of the
                                                    // "Unauthenticated" / ".." pair.
                                                    if (LS.User.Current().IsInRole(Permission.ViewUserInformation)
                                                        && !(LS.User.Current().UserName == "Unauthenticated" && LS.User.Current().UserDomain == ".."))
                                                    {
            
            #line default
            #line hidden
            @__w.Write("\n                                                   <a class=\"popup\" rel=\"u||");
            
            #line 781 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.User.Current().UserDomain));
            
            #line default
            #line hidden
            @__w.Write("||");
            
            #line 781 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.User.Current().UserName));
            
            #line default
            #line hidden
            @__w.Write("\" href=\"");
            
            #line 781 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("user.aspx?username=");
            
            #line 781 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.UrlEncode(LS.User.Current().UserName));
            
            #line default
            #line hidden
            @__w.Write("&userdomain=");
            
            #line 781 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.UrlEncode(LS.User.Current().UserDomain));
            
            #line default
            #line hidden
            @__w.Write("\" style=\"font-weight: bold;\">");
            
            #line 781 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.User.Current().Displayname));
            
            #line default
            #line hidden
            @__w.Write("</a> \n                                                ");
            
            #line 782 "..\..\helpdesk\NewTicket.aspx"
                                                    }
                                                    else
                                                    {
                                                    // Otherwise the span needs the current user's row
                                                    // ID. It is read with a parameterised query on user
                                                    // name and domain, passed as @p1 and @p2.
                                                    var userid = DB.ExecuteScalar("SELECT userid FROM htblusers WHERE username = @p1 AND userdomain = @p2", DB.NewDBParameter("@p1", LS.User.Current().UserName), DB.NewDBParameter("@p2", LS.User.Current().UserDomain)).ToString();
            
            #line default
            #line hidden
            @__w.Write("\n                                                    <span class=\"popup clientname\" rel=\"hdu||");
            
            #line 784 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(userid);
            
            #line default
            #line hidden
            @__w.Write("\" href=\"#\">");
            
            #line 784 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.User.Current().Displayname));
            
            #line default
            #line hidden
            @__w.Write("</span>  \n                                                ");
            
            #line 785 "..\..\helpdesk\NewTicket.aspx"
                                                    }
                                                }
                                            
            
            #line default
            #line hidden
            @__w.Write("\n                                        </td></tr></tbody></table>\n                                        <a href=\"");
            
            #line 787 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The href is only there for the markup. The #selectclient click handler calls
            // preventDefault and opens the picker dialog instead.
            @__w.Write("helpdesk\\helpdeskactions.aspx?action=selectclient\" id=\"selectclient\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
            
            #line 787 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user.png\">&nbsp;");
            
            #line 787 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Change user", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</a>\n                                        <a href=\"\" id=\"selectclient2\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
            
            #line 788 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/user--arrow.png\">&nbsp;");
            
            #line 788 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Set self", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</a>\n                                    </td>\n                                </tr>\n                            ");
            
            #line 790 "..\..\helpdesk\NewTicket.aspx"
                                            } 
            
            #line default
            #line hidden
            @__w.Write("\n                            <tr id=\"sourceRow\" style=\"");
            
            #line 791 "..\..\helpdesk\NewTicket.aspx"
            if (!showExtraOptions) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 791 "..\..\helpdesk\NewTicket.aspx"
                                                         }
            
            #line default
            #line hidden
            @__w.Write("\">\n                                <td valign=\"top\"><label>");
            
            #line 792 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Source", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                <td>\n                                    <select id=\"sourceselect\" name=\"sourceselect\" style=\"width: 282px\" class=\"selectp\">\n                                        ");
            
            #line 794 "..\..\helpdesk\NewTicket.aspx"
                                             // Lists the master's sources except those with
                                             // SourceID 2 or 3. Names are translated with a null
                                             // language argument, unlike types and priorities,
                                             // which use the user's language.
                                             foreach (var source in ((helpdesk_helpdesk)Master).hdsource.Values)
                                              { 
                                                
            
            #line default
            #line hidden
            
            #line 796 "..\..\helpdesk\NewTicket.aspx"
                                                  if (source.SourceID != 2 && source.SourceID != 3) { 
            
            #line default
            #line hidden
            @__w.Write("\n                                            <option value=\"");
            
            #line 797 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(source.SourceID);
            
            #line default
            #line hidden
            @__w.Write("\" style=\"background-image: url(");
            
            #line 797 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("helpdesk/icons/");
            
            #line 797 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.UrlEncode(source.Icon));
            
            #line default
            #line hidden
            @__w.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;\">");
            
            #line 797 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(source.GetNameTranslation(null)));
            
            #line default
            #line hidden
            @__w.Write("</option>\n                                        ");
            
            #line 798 "..\..\helpdesk\NewTicket.aspx"
                                                  }
            
            #line default
            #line hidden
            
            #line 799 "..\..\helpdesk\NewTicket.aspx"
                                              } 
            
            #line default
            #line hidden
            @__w.Write("\n                                    </select>\n                                </td>\n                            </tr>\n                            ");
            
            #line 802 "..\..\helpdesk\NewTicket.aspx"
                                             // The agent-initiated and set-personal rows are
                                             // written only for agents, and both follow
                                             // showExtraOptions.
                                             if (LS.User.Current().IsAgent())
                                            { 
            
            #line default
            #line hidden
            @__w.Write("\n                                <tr id=\"agentinitiated\" style=\"");
            
            #line 803 "..\..\helpdesk\NewTicket.aspx"
            if (!showExtraOptions) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 803 "..\..\helpdesk\NewTicket.aspx"
                                                                    }
            
            #line default
            #line hidden
            @__w.Write("\">\n                                    <td valign=\"top\"><label for=\"agentinit\">");
            
            #line 804 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Agent initiated", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                    <td>\n                                        <input type=\"checkbox\" id=\"agentinit\" name=\"agentinit\"/>\n                                        &nbsp;\n                                        <img class=\"infoImageBalloon\" width=\"14\" height=\"14\" align=\"absbottom\" rel=\"1");
            
            #line 806 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.Tr.Do("If selected, the user concerning will be mailed the initial ticket description", LS.Tr.TranslationEncoding.Html)));
            
            #line default
            #line hidden
            @__w.Write(".\" src=\"");
            
            #line 806 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" style=\"cursor: help; margin-right-left: 5px; margin-top: 3px;\">\n                                    </td>\n                                    <td>\n                                        &nbsp;\n                                    </td>\n                                </tr>\n                                ");
            
            #line 811 "..\..\helpdesk\NewTicket.aspx"
                                             // The set-personal row also needs the SetPersonal
                                             // permission.
                                             if (LS.User.Current().IsInRole(Permission.SetPersonal))
                                            { 
            
            #line default
            #line hidden
            @__w.Write("\n                                    <tr style=\"");
            
            #line 812 "..\..\helpdesk\NewTicket.aspx"
            if (!showExtraOptions) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 812 "..\..\helpdesk\NewTicket.aspx"
                                                                     }
            
            #line default
            #line hidden
            @__w.Write("\">\n                                        <td valign=\"top\"><label for=\"setpersonal\">");
            
            #line 813 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Set personal", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                        <td>\n                                            <input type=\"checkbox\" id=\"setpersonal\" name=\"setpersonal\"/>\n                                            &nbsp;\n                                            <img class=\"infoImageBalloon\" width=\"14\" height=\"14\" align=\"absbottom\" rel=\"1");
            
            #line 815 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.Tr.Do("If selected, users will be able to see agent's names in E-mails", LS.Tr.TranslationEncoding.Html)));
            
            #line default
            #line hidden
            @__w.Write(".\" src=\"");
            
            #line 815 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/unknown16.png\" style=\"cursor: help; margin-right-left: 5px; margin-top: 3px;\">\n                                        </td>\n                                        <td>\n                                            &nbsp;\n                                        </td>\n                                    </tr>\n                                ");
            
            #line 820 "..\..\helpdesk\NewTicket.aspx"
                                            } 
            
            #line default
            #line hidden
            
            #line 821 "..\..\helpdesk\NewTicket.aspx"
                                            } 
            
            #line default
            #line hidden
            @__w.Write("\n                            <tr id=\"addccclientrow\" style=\"");
            
            #line 822 "..\..\helpdesk\NewTicket.aspx"
            if (!InitialTicketType.Addccusers) { 
                                                // The CC row is hidden only when the initial type
                                                // lacks Addccusers and the user is either not an
                                                // agent or the type's Extraticketoptions is 3. For
                                                // example, an agent on a type without Addccusers and
                                                // with options 2 sees it. This is the same rule the
                                                // #ttype handler applies.
                                                if (!LS.User.Current().IsAgent() || InitialTicketType.Extraticketoptions == 3) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 822 "..\..\helpdesk\NewTicket.aspx"
                                                                                                                                                              }
            }
            
            #line default
            #line hidden
            @__w.Write("\">\n                                <td valign=\"top\"><label for=\"addccclient\">");
            
            #line 823 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Add CC user", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(":</label></td>\n                                <td>\n                                    <a href=\"#\" id=\"selectccclient\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
            
            #line 824 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/users--plus.png\">&nbsp;");
            
            #line 824 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("CC User", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</a>\n                                    <ul id=\"selectedccclients\" style=\"width: 100%; margin: 0px; list-style: none; padding: 0px; margin-top: 2px;\"></ul>\n                                </td>\n                            </tr>\n                            ");
            
            #line 827 "..\..\helpdesk\NewTicket.aspx"
                                        }
                                        catch (Exception e)
                                        {
                                            // Logs with the "Error 10" tag and rethrows.
                                            ErrorLogging.LogToFile(e, "Error 10");
                                            throw;
                                        }
                                        
            
            #line default
            #line hidden
            @__w.Write("\n                        </table>\n                    </td>\n                </tr>\n            </tbody>\n        </table>\n        </div>\n        ");
            
            #line 838 "..\..\helpdesk\NewTicket.aspx"
                    // Wraps the description area and the hidden inputs in a block logged as "Error
                    // 11".
                    try
                    { 
            
            #line default
            #line hidden
            @__w.Write("\n        <div id=\"savebtnreplace\" style=\"");
            
            #line 839 "..\..\helpdesk\NewTicket.aspx"
            // The upper Send button is visible only when the initial type's Initialdescription is
            // 3. That is when the description line and table are hidden, so this is then the only
            // visible Send button.
            if (InitialTicketType.Initialdescription != 3) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 839 "..\..\helpdesk\NewTicket.aspx"
                                                          }
            
            #line default
            #line hidden
            @__w.Write(" float: left; margin-left: 870px;\">\n            <a href=\"#\" id=\"savenewticket\" style=\"\" class=\"knop ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\"><span><img align=\"absbottom\" src=\"");
            
            #line 840 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/mail.png\" style=\"margin-right: 2px;\" width=\"16\" height=\"16\"/>");
            
            #line 840 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Send", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</span></a>\n            <br class=\"clear\"/>\n        </div>\n        <br/>\n        <div id=\"descriptionline\" style=\" box-shadow: 1px 1px 1px rgb(233, 233, 233);margin: 15px 44px 0px 24px;border-bottom: #E1E1E1 1px solid;");
            
            #line 842 "..\..\helpdesk\NewTicket.aspx"
            if (InitialTicketType.Initialdescription == 3) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 842 "..\..\helpdesk\NewTicket.aspx"
                                                                                               }
            
            #line default
            #line hidden
            @__w.Write("\"></div>\n        <br class=\"clear\"/>\n        \n        <table id=\"descriptiontable\" cellpadding=\"0\" cellspacing=\"0\" class=\"newtickettable\" style=\"border-spacing: 0px; float: left; margin-bottom: 15px; ");
            
            #line 845 "..\..\helpdesk\NewTicket.aspx"
            if (InitialTicketType.Initialdescription == 3) { 
            
            #line default
            #line hidden
            @__w.Write("display: none;");
            
            #line 845 "..\..\helpdesk\NewTicket.aspx"
                                                                                        }
            
            #line default
            #line hidden
            @__w.Write("\">\n            <tbody>\n                <tr>\n                    <td colspan=\"2\" id=\"descriptionError\"></td>\n                </tr>\n                <tr>\n                    <td><textarea id=\"tdescription\" name=\"tdescription\" style=\"width: 919px; height: 455px;\" ");
            
            #line 850 "..\..\helpdesk\NewTicket.aspx"
            // Initialdescription 1 renders the textarea with the 'required' class, which the
            // description check in continueSaveTicket looks for.
            if (InitialTicketType.Initialdescription == 1) { 
            
            #line default
            #line hidden
            @__w.Write("class=\"required \"");
            
            #line 850 "..\..\helpdesk\NewTicket.aspx"
                                                         }
            
            #line default
            #line hidden
            @__w.Write("></textarea></td>\n                </tr>\n                <tr>\n                    <td style=\"background-color: #F2F2F2; border: 1px solid #999999; border-top: none; border-bottom-left-radius: 3px; border-bottom-right-radius: 3px;\">\n                        <div style=\"position: relative; width: 100%;padding: 5px 5px 10px;box-sizing: border-box;min-height: 37px;\" id=\"messageButtonContainer\">\n                            ");
            
            #line 854 "..\..\helpdesk\NewTicket.aspx"
                             // The attachment button and the multi-file input are written only
                             // when the allowattachments setting parses as true. Like the
                             // shortcuts setting, it has to read "True" or "False", or bool.Parse
                             // throws.
                             if (bool.Parse(((helpdesk_helpdesk)Master).hdSettings["allowattachments"].ToString()))
                            { 
            
            #line default
            #line hidden
            @__w.Write("\n                                        <div style=\"display: inline-block;height:0px;\">\n                                            <a id=\"ButtonBrowseOverlap\" title=\"");
            
            #line 856 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(".\" class=\"btn\" style=\"z-index: 2;margin-left:20px;\"><img alt=\"\" src=\"");
            
            #line 856 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            
            #line 856 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Add attachment", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</a>\n                                            <input type=\"file\" class=\"multi\" name=\"file\" id=\"file\" style=\"margin-top: -5px; z-index: 3; float: left;\"/>\n                                            <br class=\"clear\"/><br class=\"clear\"/>\n                                        </div>\n                                    ");
            
            #line 859 "..\..\helpdesk\NewTicket.aspx"
                                    } 
            
            #line default
            #line hidden
            @__w.Write("\n                            <div style=\"display: inline-block; vertical-align: top;\" id=\"pasteBtn\"></div>\n                            <a href=\"#\" id=\"savenewticket\" style=\"position: absolute; right: 10px;\" class=\"knop ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\"><span><img align=\"absbottom\" src=\"");
            
            #line 861 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/mail.png\" style=\"margin-right: 2px;\" width=\"16\" height=\"16\"/>");
            
            #line 861 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Send", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write("</span></a>\n                        </div>\n                    </td>\n                    <td>&nbsp;</td>\n                </tr>\n            </tbody>\n        </table>\n        <br class=\"clear\"/>\n        \n        <input type=\"hidden\" id=\"assetsconcerning\" name=\"assetsconcerning\" ");
            
            #line 866 "..\..\helpdesk\NewTicket.aspx"
            // Without a preset asset, no value attribute is written, and setAssetsConcerning fills
            // the field as items are added.
            if (asset.Rows.Count > 0) { 
            
            #line default
            #line hidden
            @__w.Write("value=\"");
            
            #line 866 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(asset.Rows[0]["AssetID"]));
            
            #line default
            #line hidden
            @__w.Write("\"");
            
            #line 866 "..\..\helpdesk\NewTicket.aspx"
                                                                                                   }
            
            #line default
            #line hidden
            @__w.Write(" />\n        <input type=\"hidden\" id=\"clientconcerning\" name=\"clientconcerning\" value=\"");
            
            #line 867 "..\..\helpdesk\NewTicket.aspx"
            // Starts as foruser's userid, or else the current user's ID. The agent-initiated
            // handler opens the user picker only while this still equals the current user's ID.
            @__w.Write(foruser.Rows.Count > 0 ? foruser.Rows[0]["userid"] : (object)LS.User.Current().UserId);
            
            #line default
            #line hidden
            @__w.Write("\"/>\n        <input type=\"hidden\" id=\"usercomputer\" name=\"usercomputer\" value=\"");
            
            #line 868 "..\..\helpdesk\NewTicket.aspx"
            // The master's usercomputer value and the user's IP are posted as hidden fields,
            // HTML-encoded for the attribute.
            @__w.Write(HttpUtility.HtmlEncode(((helpdesk_helpdesk)Master).usercomputer));
            
            #line default
            #line hidden
            @__w.Write("\"/>\n        <input type=\"hidden\" id=\"userip\" name=\"userip\" value=\"");
            
            #line 869 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.User.Current().IP));
            
            #line default
            #line hidden
            // Starting values for the fields that the script maintains: customfields empty, both
            // attachment counters 0, subscribers and CC users empty, and agentassign '0', the same
            // value the script writes back when an assignment is removed.
            @__w.Write("\"/>\n        <input type=\"hidden\" id=\"customfields\" name=\"customfields\" value=\"\"/>\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\n        <input type=\"hidden\" id=\"templateattachments\" name=\"templateattachments\" value=\"0\"/>\n        <input type=\"hidden\" id=\"subscribers\" name=\"subscribers\" value=\"\"/>\n        <input type=\"hidden\" id=\"ccclients\" name=\"ccclients\" value=\"\"/>\n        <input type=\"hidden\" id=\"agentassign\" name=\"agentassign\" value=\"0\"/>\n        <div class=\"progress\" style=\"display: none;\">\n            <div class=\"waitmessage\">");
            
            #line 877 "..\..\helpdesk\NewTicket.aspx"
            @__w.Write(LS.Tr.Do("Please wait", LS.Tr.TranslationEncoding.Html));
            
            #line default
            #line hidden
            @__w.Write(" ...</div>\n            <div class=\"barbg\"></div>         \n            <div class=\"bar\"></div>\n            <div class=\"percent\">0%</div >\n        </div>\n    \n        <div id=\"status\"></div>\n        ");
            
            #line 882 "..\..\helpdesk\NewTicket.aspx"
                    }
                    catch (Exception e)
                    {
                        // Logs with the "Error 11" tag and rethrows.
                        ErrorLogging.LogToFile(e, "Error 11");
                        throw;
                    }
                    
            
            #line default
            #line hidden
            
            #line 884 "..\..\helpdesk\NewTicket.aspx"
            // The CSRF markup is written inside the form, so ajaxSubmit sends it with the other
            // fields. It sits outside the logged try block.
            @__w.Write(LS.General.GetCsrfHtml());
            
            #line default
            #line hidden
            @__w.Write("\n    </form>\n");
            
        }
        
        /// <summary>
        /// Sets the page directives (title, master page, UTF-8 response, no view state, no event
        /// validation) and calls InitializeCulture. It then registers the two content templates by
        /// placeholder name and adds two literal newline controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(helpdesk_newticket_aspx @__ctrl) {
            
            #line 12 "..\..\helpdesk\NewTicket.aspx"
            // A fixed page Title. The head template writes its own translated <title> element.
            @__ctrl.Title = "New ticket - Ralvorix";
            
            #line default
            #line hidden
            
            #line 11 "..\..\helpdesk\NewTicket.aspx"
            // Assigned during FrameworkInitialize, which runs before the page's PreInit stage, the
            // last point at which ASP.NET accepts a MasterPageFile.
            @__ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            
            #line default
            #line hidden
            
            #line 12 "..\..\helpdesk\NewTicket.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 12 "..\..\helpdesk\NewTicket.aspx"
            // No view state is kept. The form does not post back to this page, so no page state
            // has to come back with it.
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 12 "..\..\helpdesk\NewTicket.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            this.InitializeCulture();
            // The names must match the ContentPlaceHolder IDs in helpdesk.master. Each
            // CompiledTemplateBuilder later calls the matching __BuildControlContent method, which
            // attaches the render delegate.
            base.AddContentTemplate("helpdeskhead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            base.AddContentTemplate("helpdeskcontent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor parser;
            parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
        }
        
        /// <summary>
        /// The base initialisation runs first, then the control tree is built, and then the
        /// dependencies stored by the constructor are attached. The constructor always runs before
        /// this method, so the static field is already set.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.helpdesk_newticket_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return -1757313244;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base Page, which runs the page lifecycle including
            // FrameworkInitialize and rendering.
            base.ProcessRequest(context);
        }
    }
}

/*
 * Serves a JavaScript resource instead of HTML: the page writes script text, with a few server
 * values spliced in, straight to the response. The constructor fills two static fields with the
 * page's file dependency list the first time it runs. FrameworkInitialize then applies the
 * response settings through __BuildControlTree, attaches that list and turns on request
 * validation. ProcessRequest runs the page lifecycle, which ends in __Render__control1. The
 * emitted script turns HTML tables into DataTables grids with inline editing, checkbox and
 * dropdown saving, delete and push links, add-form dialogs and custom date and dropdown sorting,
 * and its edit, change, delete and push paths post row data built by GetSubmitJSONrow.
 */
namespace ASP {
    
    using LS;
    using System;
    
    
    /// <summary>
    /// Page class for ~/js/ConfigTable.js.aspx. IReadOnlySessionState, which extends
    /// IRequiresSessionState, marks the handler as needing read-only session state, so session data
    /// is loaded for the request but changes are not saved back at its end.
    /// </summary>
    public class js_configtable_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the static dependency list has been built. Being static, it is shared by every
        /// instance of this page class.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Dependency list in the form returned by GetWrappedFileDependencies. It is built on first
        /// construction and handed to AddWrappedFileDependencies in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path on every instance and builds the static dependency list
        /// while the flag is still false. DebuggerNonUserCode makes debuggers treat the member as
        /// non-user code, so Just My Code stepping passes over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public js_configtable_js_aspx() {
            // Holds the list of paths the page depends on, filled only when the static list is
            // still missing.
            string[] dependencies;
            // App-relative path of this page; the dependency list below names the same file.
            this.AppRelativeVirtualPath = "~/js/ConfigTable.js.aspx";
            // After the first build the flag is true, so later instances skip the array and the
            // wrapping call and reuse the stored list.
            if ((global::ASP.js_configtable_js_aspx.__initialized == false)) {
                dependencies = new string[1];
                // The page's own .aspx file is its single dependency.
                dependencies[0] = "~/js/ConfigTable.js.aspx";
                // Stored in a static field so instances created later reuse it instead of
                // rebuilding it.
                global::ASP.js_configtable_js_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set after the field is assigned, so an instance that reads true finds a filled
                // list in the order these statements run.
                global::ASP.js_configtable_js_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Typed access to the request's profile. The cast throws InvalidCastException if
        /// Context.Profile holds a different profile type.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from binding Page_Load-style methods by name, so the
        /// page's output comes from the render delegate set in __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed access to the running application object. The cast throws InvalidCastException if
        /// that object is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Configures the response as script and swaps child-control rendering for
        /// __Render__control1. FrameworkInitialize calls it after base initialisation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(js_configtable_js_aspx __ctrl) {
            // Tells the browser that the body is JavaScript, so a script tag or loader that
            // requests this URL runs it.
            __ctrl.ContentType = "text/javascript";
            // The script text and the labels spliced into it are sent as UTF-8.
            __ctrl.ResponseEncoding = "utf-8";
            // The output is plain script with no form, so no view state field is written.
            __ctrl.EnableViewState = false;
            // Event validation concerns postback controls, and this output renders none.
            __ctrl.EnableEventValidation = false;
            // Culture initialisation runs here, before any text is rendered.
            this.InitializeCulture();
            // From here on, rendering calls __Render__control1 with the response writer instead of
            // rendering child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the script as several consecutive Write calls that form one continuous text, so a
        /// statement or even a word can begin in one call and end in the next; an edit must keep
        /// the pieces joined in order. The output of LS.General.PathPrefix is written without
        /// encoding, between literals, into quoted script strings, so its text must not contain the
        /// quote that encloses it.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "js_ConfigTable.js.aspx"
            // Response.Expires is in minutes: 10080 minutes is seven days, so browsers may reuse
            // the script for a week before asking for it again.
            this.Response.Expires = 10080;
            
            #line default
            #line hidden
            // Starts the script with a usage note, Array.prototype.remove, an indexOf fallback and
            // MakeConfigtablesArray. remove goes from the last argument to the first and splices
            // out matches found by indexOf until none is left, changing the array in place:
            // [1,2,1,3].remove(1) leaves [2,3]. MakeConfigtablesArray builds a grid for each
            // element that matches selector and files it under its id, with actionsrc and id
            // attached. It also copies each select's current value to data-prev, which the change
            // handler uses to restore the old value after a failed post. Add-form buttons are
            // found by a rel equal to the table id, and off('click') runs first so that repeated
            // calls do not stack handlers.
            __w.Write("\r\n" +
                    "/*\r\n" +
                    "    * return = array dataTable[table.id]\r\n" +
                    "    * EDITABLE\r\n" +
                    "        action = table.id || CHK+table.id || SELECT+table.id\r\n" +
                    "        POST object =   -table>td where title isset =>td.title:value\r\n" +
                    "                        -checkbox.title:1|0\r\n" +
                    "\r\n" +
                    "    * DELETE LINK ->    .table-action-deletelink\r\n" +
                    "                        action = this.rel\r\n" +
                    "\r\n" +
                    "    * PUSH LINK -> .table-action-push\r\n" +
                    "                    add to table = this.rel\r\n" +
                    "                    actionsrc = this.href\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "    * ADDFORM ->    src = dialog-formsrc, \r\n" +
                    "                    title = dialog-title, \r\n" +
                    "                    this.rel = table-id\r\n" +
                    "*/\r\n" +
                    "Array.prototype.remove = function () {\r\n" +
                    "    var what, a = arguments, L = a.length, ax;\r\n" +
                    "    while (L && this.length) {\r\n" +
                    "        what = a[--L];\r\n" +
                    "        while ((ax = this.indexOf(what)) != -1) {\r\n" +
                    "            this.splice(ax, 1);\r\n" +
                    "        }\r\n" +
                    "    }\r\n" +
                    "    return this;\r\n" +
                    "};\r\n" +
                    "//FIX IE5-6-7\r\n" +
                    "if (!Array.prototype.indexOf) {\r\n" +
                    "    Array.prototype.indexOf = function (what, i) {\r\n" +
                    "        i = i || 0;\r\n" +
                    "        var L = this.length;\r\n" +
                    "        while (i < L) {\r\n" +
                    "            if (this[i] === what) return i;\r\n" +
                    "            ++i;\r\n" +
                    "        }\r\n" +
                    "        return -1;\r\n" +
                    "    };\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "function MakeConfigtablesArray(selector, actionsrc, options, pushdelete, callback, functions, customoptions) {\r\n" +
                    "var tables = new Array();\r\n" +
                    "    //make DataTables + push to array\r\n" +
                    "    $(selector).each(function (key, value) {\r\n" +
                    "        //push array\r\n" +
                    "        var id = $(value).attr(\"id\");\r\n" +
                    "        var tbl = Configtable(id, actionsrc, options, pushdelete, callback, functions, customoptions);\r\n" +
                    "        tbl.actionsrc = actionsrc;\r\n" +
                    "        tbl.id = id;\r\n" +
                    "        tables[id] = tbl;\r\n" +
                    "        $(value).find('select').each(function() {\r\n" +
                    "            $(this).attr('data-prev', $(this).val());\r\n" +
                    "        });\r\n" +
                    "    });\r\n" +
                    "\r\n" +
                    "    //Add form links\r\n" +
                    "    //Get buttons by rel\r\n" +
                    "    $(selector).each(function(){\r\n" +
                    "        var tableID = $(this).attr(\"id\");\r\n" +
                    "        $(\".AddForm[rel=\"+tableID+\"]\").each(function(){\r\n" +
                    "            $(this).off(\"click\");\r\n" +
                    "            $(this).on('click', function (event) {\r\n" +
                    "                event.preventDefault();\r\n" +
                    "                var src = this.href;\r\n" +
                    "                var title = this.title;\r\n" +
                    "                var tableid = this.rel;\r\n" +
                    "                //Show standard dialog\r\n" +
                    "                if (tableid.indexOf(\"configTbl\") >= 0){\r\n" +
                    "                    if(options.shareFilledIn== \"true\"){\r\n" +
                    "                        StandardDialog(src, title, function (data) {\r\n" +
                    "                        if(functions != undefined && functions.addCallback) {\r\n" +
                    "                            functions.addCallback();\r\n" +
                    "                        }\r\n" +
                    "\r\n" +
                    "                        ret");
            // Completes the add-form dialog callback. After functions.addCallback runs, the
            // returned data is parsed and passed to AddtoTable for window.tables[tableid], not for
            // the local tables object, so this works only once the caller has stored
            // MakeConfigtablesArray's result in window.tables. For a table id that contains
            // configTbl, the dialog opens only when options.shareFilledIn is the string "true". A
            // boolean true fails that loose comparison (true == "true" is false) and shows the
            // warning instead.
            __w.Write("urn AddtoTable(window.tables[tableid], $.parseJSON(data), callback, functions, customoptions); //add data to table                  //TODO:Performance fix???\r\n" +
                    "                        }, undefined, undefined,undefined, functions);\r\n" +
                    "                    }else{\r\n" +
                    "                        CustomAlert(\"Provide an account with read-execute rights only on the shared folder.<br/>" +
                    "Using an administrator account is a severe security risk!<br/>" +
                    "This password will be accessible to all users. Click <a href='");
            
            #line 207 "js_ConfigTable.js.aspx"
            // This text is written in front of deployment/packageshares.aspx inside a
            // single-quoted href, which itself sits in a double-quoted script string, so it must
            // contain neither quote character.
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Ends the warning and adds the branch for other table ids, which opens the same
            // dialog without the share check; the function then returns the tables object keyed by
            // id. GetCredentialType uses switch, which compares strictly, so only the strings '1'
            // to '4' match. The number 2, or any unknown code, falls through to the Windows
            // default. LoadWithEffect then begins by appending a loading image to target.
            __w.Write("deployment/packageshares.aspx'>here</a> to enter the details.\",\"Warning\",\"warning\");\r\n" +
                    "                    }\r\n" +
                    "                }else{\r\n" +
                    "                    \r\n" +
                    "                    StandardDialog(src, title, function (data) {\r\n" +
                    "                        if(functions != undefined && functions.addCallback) {\r\n" +
                    "                        functions.addCallback();\r\n" +
                    "                        }\r\n" +
                    "\r\n" +
                    "                        return AddtoTable(window.tables[tableid], $.parseJSON(data), callback, functions, customoptions); //add data to table                  //TODO:Performance fix???\r\n" +
                    "                    }, undefined, undefined,undefined, functions);\r\n" +
                    "                }\r\n" +
                    "            }); \r\n" +
                    "        });\r\n" +
                    "    });\r\n" +
                    "    \r\n" +
                    "    return tables;\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "/* GENERAL FUNCTIONS (NOT FOR DATATABLE) */\r\n" +
                    "\r\n" +
                    "function GetCredentialType(nr) {\r\n" +
                    "    switch (nr) {\r\n" +
                    "        case '1':\r\n" +
                    "            return \"Windows\";\r\n" +
                    "        case '2':\r\n" +
                    "            return \"SNMP\";\r\n" +
                    "        case '3':\r\n" +
                    "            return \"SSH\";\r\n" +
                    "        case '4':\r\n" +
                    "            return \"VMware\";\r\n" +
                    "    }\r\n" +
                    "    return \"Windows\";\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "/* FUNCTION FOR LOADING AJAX */\r\n" +
                    "function LoadWithEffect(target, src) {\r\n" +
                    "\r\n" +
                    "    $(target).append(\"<img src='");
            
            #line 244 "js_ConfigTable.js.aspx"
            // Written without encoding into the img src, inside a single-quoted attribute within a
            // double-quoted script string.
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // jQuery load replaces target's content on success, which also removes the loading
            // image; its completion callback is empty. Configtable hides a table whose body has a
            // single row, because that row is the .dummy template that AddtoTable and Delete rely
            // on. Each header cell gets a sort type from the same column of the first body row. A
            // select in the first non-dummy row gives dropdown-allformat, HTML that matches the
            // date pattern gives date-allformat, and other content gives null, the DataTables
            // default. A missing cell leaves nodate null, which is falsy, so that column gets the
            // date type.
            __w.Write("images/loading.gif'>\");\r\n" +
                    "    $(target).load(src,'', function(event) {\r\n" +
                    "        //load finished\r\n" +
                    "        \r\n" +
                    "    });\r\n" +
                    "    \r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "/* function for indiviual table */\r\n" +
                    "function Configtable(id, src, options, pushdelete, callback, functions, customoptions) {\r\n" +
                    "\r\n" +
                    "    //if table = empty -> hide\r\n" +
                    "    if($('#' + id + \" tbody tr\").length == 1) $('#' + id).hide();\r\n" +
                    "    \r\n" +
                    "    var sortingcols = new Array();\r\n" +
                    "    \r\n" +
                    "    var sortcolsteller = 0;\r\n" +
                    "    $('#' + id + \" thead tr:first-child th\").each(function() {\r\n" +
                    "        var checkdatehtml = $('#' + id + ' tbody tr:first-child td:nth-child(' + (sortcolsteller + 1) + ')').html();\r\n" +
                    "        var nodate = checkdatehtml === undefined ? null : checkdatehtml.match(/^((\\d\\d)?\\d\\d)[\\/\\.-](\\d\\d?)[\\/.-]((\\d\\d)?\\d\\d)((\\s?)(\\d\\d?)[\\:](\\d\\d?))?$/) === null;\r\n" +
                    "        var isdropdowncol = $('#' + id + ' tbody tr:not(.dummy):first td:nth-child(' + (sortcolsteller + 1) + ')').find('select').length >0;\r\n" +
                    "        sortingcols[sortcolsteller++] = isdropdowncol? { \"sType\": \"dropdown-allformat\" } : nodate ? null : { \"sType\": \"date-allformat\" };\r\n" +
                    "    });\r\n" +
                    "\r\n" +
                    "    var opts = {\r\n" +
                    "        \"bPaginate\": false,\r\n" +
                    "        \"bScrollCollapse\": true,\r\n" +
                    "        \"binfo\": false,\r\n" +
                    "        \"bFilter\": false,\r\n" +
                    "        \"bDestroy\": true,\r\n");
            // The options end with no initial sort and the detected column types; bDestroy lets
            // Configtable replace a grid already on the element. fnInitComplete makes plain cells
            // editable, posting to functions.noPostCallback instead of src, and calling
            // functions.editCallback instead of callback, when those are set. Change events are
            // delegated from document, so rows added later are covered, and off before on keeps
            // re-initialisation from doubling saves. A save counts as failed only when the reply
            // parses as JSON with Error set; a checkbox is then flipped back. A select is restored
            // from data-prev only on an HTTP failure.
            __w.Write("        \"aaSorting\" : [],\r\n" +
                    "        \"aoColumns\": sortingcols,\r\n" +
                    "\r\n" +
                    "        \"fnInitComplete\": function () {\r\n" +
                    "            //MAKE EDITABLE\r\n" +
                    "            if(functions != undefined){\r\n" +
                    "                if(functions.noPostCallback == undefined){\r\n" +
                    "                    if(functions.editCallback == undefined){\r\n" +
                    "                        MakeEditable('#' + id + ' tr td:not(:has(img),:has(input),:has(a),:has(select),.lock,.dataTables_empty)', src, callback, undefined, customoptions);\r\n" +
                    "                    }else{\r\n" +
                    "                        MakeEditable('#' + id + ' tr td:not(:has(img),:has(input),:has(a),:has(select),.lock,.dataTables_empty)', src, functions.editCallback, undefined, customoptions);\r\n" +
                    "                    }\r\n" +
                    "                }else{\r\n" +
                    "                    if(functions.editCallback == undefined){\r\n" +
                    "                        MakeEditable('#' + id + ' tr td:not(:has(img),:has(input),:has(a),:has(select),.lock,.dataTables_empty)', functions.noPostCallback, callback, undefined, customoptions);\r\n" +
                    "                    }else{\r\n" +
                    "                        MakeEditable('#' + id + ' tr td:not(:has(img),:has(input),:has(a),:has(select),.lock,.dataTables_empty)', functions.noPostCallback, functions.editCallback, undefined, customoptions);\r\n" +
                    "                    }\r\n" +
                    "                }\r\n" +
                    "            }else{\r\n" +
                    "            MakeEditable('#' + id + ' tr td:not(:has(img),:has(input),:has(a),:has(select),.lock,.dataTables_empty)', src, callback, undefined, customoptions);\r\n" +
                    "            }\r\n" +
                    "            //ON SELECT/CHECKBOX change\r\n" +
                    "\r\n" +
                    "            $(document).off(\"change\",'#' + id + \" tr td:not(.lock)>input[type=checkbox], #\" + id + \" tr td:not(.lock)>select\"); // clear fix\r\n" +
                    "            $(document).on(\"change\",'#' + id + \" tr td:not(.lock)>input[type=checkbox], #\" + id + \" tr td:not(.lock)>select\", function () {\r\n" +
                    "            \r\n" +
                    "                var that = $(this);\r\n" +
                    "\r\n" +
                    "                /* update selected attribute for dropdown on change */\r\n" +
                    "                var isSelect = that.is('select');\r\n" +
                    "                if(isSelect) {\r\n" +
                    "                    $(\"option[value='\" + this.value + \"']\", this).attr(\"selected\", \"selected\").siblings().removeAttr(\"selected\");\r\n" +
                    "                }\r\n" +
                    "\r\n" +
                    "                var act = \"\";   \r\n" +
                    "                var isCheckbox = $(this).is(\"input[type=checkbox]\");\r\n" +
                    "                if (isCheckbox) { //get action\r\n" +
                    "                    act = \"CHK\" + $(this).closest(\"table\").attr(\"id\");\r\n" +
                    "                } else if ($(this).is(\"select\")) {\r\n" +
                    "                    act = \"SELECT\" + $(this).closest(\"table\").attr(\"id\");\r\n" +
                    "                }\r\n" +
                    "                var ret = GetSubmitJSONrow(this, act); //get jsonRow data\r\n" +
                    "                //POST!!!\r\n" +
                    "                $.ajaxSetup({ cache: false });\r\n" +
                    "                $.post(src, ret, function(data){\r\n" +
                    "                    var json = \"\";\r\n" +
                    "\r\n" +
                    "                    try{\r\n" +
                    "                        json = JSON.parse(data);\r\n" +
                    "                    } catch(error){}\r\n" +
                    "\r\n" +
                    "                    if(json == \"\" || !json.Error){ \r\n" +
                    "                        that.attr('data-prev', that.val());\r\n" +
                    "                        if(functions != undefined){\r\n" +
                    "                            if(functions.tableSaveCallback != undefined){\r\n" +
                    "                                functions.tableSaveCallback($(that))\r\n" +
                    "                            }\r\n" +
                    "                        }\r\n" +
                    "                    }else{\r\n" +
                    "                        CustomAlert(json.Emsg, \"\", \"error\");\r\n" +
                    "                        if(isCheckbox){\r\n" +
                    "                            that.prop(\"checked\", !that.is(\":checked\"))\r\n" +
                    "                        }\r\n" +
                    "                    }\r\n" +
                    "                    \r\n" +
                    "                    /* update cached data */\r\n" +
                    "                    if(isSelect) {\r\n" +
                    "                        var oTable = that.closest(\"table\").dataTable();\r\n" +
                    "                        var pos = oTable.fnGetPosition(that.closest(\"td\")[0]);\r\n" +
                    "                        oTable.fnUpdate(that[0].outerHTML, pos[0], pos[1], false);\r\n" +
                    "                    }\r\n" +
                    "\r\n" +
                    "                }).fail(function (xhr, status, error) { //Save changes\r\n" +
                    "                    if(that.attr('data-prev') != undefined) that.val(that.attr('data-prev'));\r\n" +
                    "                    CustomAlert(xhr.responseText);\r\n" +
                    "                });\r\n" +
                    "            });\r\n" +
                    "            //DELETE links\r\n" +
                    "            $(document).off('click', '#' + id + \" .table-action-deletelink\"); //clear fix\r\n" +
                    "            $(document).on('click', '#' + id + \" .table-action-deletelink\",function (event) {\r\n" +
                    "                event.preventDefault();\r\n");
            // Delete links post row data whose action is the link's rel. The row key is the text
            // of the row's .dummy cell, or for delPackage the .dummy cell with axis packageID. For
            // delassetgroup, the member count is read from the cell two before the link's cell.
            // The loose == lets the HTML text "1" match 1, and zero or non-numeric text adds no
            // extra warning. For delStep, the confirmation appears only after the server answers
            // whether the step is referenced, because Delete is called from inside that post's
            // callback.
            __w.Write("                var ret = GetSubmitJSONrow(this, this.rel);\r\n" +
                    "                var from = this;\r\n" +
                    "                var row = $(this).closest(\"tr\").get(0);\r\n" +
                    "                var rowid = $(row).children().filter(\".dummy\").text();\r\n" +
                    "                if(this.rel == \"delPackage\") rowid = $(row).children().filter(\".dummy[axis='packageID']\").text();\r\n" +
                    "                var text = \"Are you sure you want to delete this row?\";\r\n" +
                    "                var extratext = \"\";\r\n" +
                    "                \r\n" +
                    "                switch(this.rel){\r\n" +
                    "                    case \"delassetgroup\" :\r\n" +
                    "                        var nrassets = $(this).parent().prev().prev().html();\r\n" +
                    "                        if (nrassets == 1) extratext = \"This group contains \" + nrassets + \" member... \\n\\r\";\r\n" +
                    "                        else if (nrassets > 1) extratext = \"This group contains \" + nrassets + \" members... \\n\\r\";\r\n" +
                    "                        Delete(extratext + text, rowid, from, ret,src, id, callback, functions); \r\n" +
                    "                        break;\r\n" +
                    "                    case \"delStep\" : \r\n" +
                    "                        text = \"Are you sure you want to delete this step?\";\r\n" +
                    "                        $.post(\"");
            
            #line 421 "js_ConfigTable.js.aspx"
            // Written without encoding before deployment/DeploymentActions.aspx inside a
            // double-quoted script string, so it must not contain a double quote.
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The delStep warning needs a reply of exactly True. Push links post to their href and
            // add the JSON reply to window.tables[rel]. The source row is removed when pushdelete
            // != false, so undefined removes it, while false, 0 or an empty string keep it.
            // $.extend copies caller options over the defaults, so a caller's fnInitComplete
            // replaces the one that binds editing and links. In Delete, an empty reply, or one
            // that fails to parse, goes on to removal as a success. A Cascade error asks a second
            // question. The outer succes stays false because the callback's parameter shadows it,
            // so the handler returns at once, and removal then happens only in that dialog's yes
            // branch.
            __w.Write("deployment/DeploymentActions.aspx?action=isReferenced&id=\"+rowid,function(response){\r\n" +
                    "                            if(response == \"True\"){\r\n" +
                    "                                extratext = \"This step is referenced by other steps. Deleting it will replace all references with 'Next'. <br>\";\r\n" +
                    "                            }\r\n" +
                    "                            Delete(extratext + text, rowid, from, ret, src, id, callback, functions); \r\n" +
                    "                        })\r\n" +
                    "                        break;\r\n" +
                    "                    default : \r\n" +
                    "                        Delete(extratext + text, rowid, from, ret, src, id, callback, functions); \r\n" +
                    "                        break;\r\n" +
                    "                }\r\n" +
                    "\r\n" +
                    "            });\r\n" +
                    "\r\n" +
                    "            //PUSH links\r\n" +
                    "            $(document).off(\"click\",'#' + id + \" .table-action-push\"); //clear fix\r\n" +
                    "            $(document).on('click', '#' + id + \" .table-action-push\",function (event) {\r\n" +
                    "                event.preventDefault();\r\n" +
                    "                var ret = GetSubmitJSONrow(this, \"PUSH\" + id);\r\n" +
                    "\r\n" +
                    "                var addtoid = this.rel; //addtotableID\r\n" +
                    "                var serveraction = this.href;\r\n" +
                    "\r\n" +
                    "                var row = $(this).closest(\"tr\").get(0);\r\n" +
                    "                var from = this;\r\n" +
                    "                $.post(serveraction, ret, function (data) {\r\n" +
                    "                    //Remove Row from GUI\r\n" +
                    "                    if (pushdelete != false) $(from).closest('#' + id).dataTable().fnDeleteRow(row);\r\n" +
                    "                    //add to table \r\n" +
                    "                    AddtoTable(window.tables[addtoid], data, callback, functions);\r\n" +
                    "\r\n" +
                    "                }, \"json\").fail(function (xhr, status, error) {\r\n" +
                    "                    alert(xhr.responseText);\r\n" +
                    "                });\r\n" +
                    "            });\r\n" +
                    "        }\r\n" +
                    "    };\r\n" +
                    "\r\n" +
                    "    $.extend(opts, options);\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "    var oTable = $('#' + id).dataTable(opts);\r\n" +
                    "    return oTable;\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "function Delete(text, id, deleteBtn, ret, src, datatable,callback, functions){\r\n" +
                    "    var row = $(deleteBtn).closest(\"tr\").get(0);\r\n" +
                    "    CustomConfirmdialog(text, function (da) {\r\n" +
                    "        if(da) {\r\n" +
                    "            $.post(src, ret, function (data) {\r\n" +
                    "                    //try parse json if error -> return + show message\r\n" +
                    "            try{\r\n" +
                    "                if(data != undefined && data != \"\"){\r\n" +
                    "\r\n" +
                    "                    data = $.parseJSON(data);\r\n" +
                    "                                    \r\n" +
                    "                    if(data.Error){\r\n" +
                    "                        if(data.ErrorType === \"Cascade\"){\r\n" +
                    "                        var succes = false;\r\n" +
                    "                            CustomConfirmdialog(data.Emsg , function (succes){\r\n" +
                    "                                if(succes){\r\n" +
                    "                                    $.post(src,{action : data.Action, id: id},\r\n" +
                    "                                        function(){\r\n" +
                    "                                            if(functions.cascadeCallback!=undefined) \r\n" +
                    "                                            {functions.cascadeCallback()};\r\n" +
                    "                                        });\r\n" +
                    "                                                \r\n" +
                    "                                        //if selected row -> select next or previous\r\n" +
                    "                                        if ($(row).hasClass(\"selectedrow\")) {\r\n" +
                    "                                            var next = $(row).next().find(\"td:first\");\r\n" +
                    "                                            if (next.length != 0) next.trigger(\"click\");\r\n" +
                    "                                            else if ($(row).prev().find(\"td:first\").length != 0) $(row).prev().find(\"td:first\").trigger(\"click\");\r\n" +
                    "                                            //if empty do nothing\r\n" +
                    "                                        }\r\n" +
                    "                                                    \r\n" +
                    "                                        //Remove Row from GUI\r\n" +
                    "                                            var datatble = $(deleteBtn).closest('#' + datatable).dataTable();\r\n" +
                    "                                            var rowIndex = $(row).index();\r\n" +
                    "                                            datatble.fnDeleteRow(row);\r\n" +
                    "                                            if(callback != undefined) callback(ret,\"delete\",\"\",rowIndex);\r\n" +
                    "                                            \r\n" +
                    "                                            //if no rows -> hide table\r\n" +
                    "                                            if (datatble.fnGetData().length == 1) {\r\n" +
                    "                                                $('#' + datatable).hide();\r\n" +
                    "                                            }\r\n" +
                    "                                }\r\n" +
                    "                            }); \r\n" +
                    "                            if(!succes) return false;\r\n" +
                    "                        }else{\r\n" +
                    "                            CustomAlert(data.Emsg,\"Server Error!\", \"error\");\r\n" +
                    "                            return false;\r\n" +
                    "                        }\r\n" +
                    "                    }\r\n" +
                    "                }\r\n" +
                    "            }catch(e){}\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "                //if selected row -> select next or previous\r\n" +
                    "                if ($(row).hasClass(\"selectedrow\")) {\r\n" +
                    "                    //if licensetable: remove title\r\n" +
                    "                    if (deleteBtn.rel == \"delLicense\") $(\"#licensetitle\").text(\"\");\r\n" +
                    "                    //if oslicenszetable remove title\r\n" +
                    "                    if (deleteBtn.rel == \"delosLicense\") $(\"#Osdetailstitle\").text(\"\");\r\n" +
                    "\r\n" +
                    "                    var next = $(row).next();\r\n" +
                    "                    var prev = $(row).prev();\r\n" +
                    "\r\n" +
                    "                    if (prev.length != 0){\r\n" +
                    "                        if(!prev.hasClass(\"dummy\")){\r\n" +
                    "                            prev.children().eq(0).trigger(\"click\");\r\n" +
                    "                        }else if(prev.index()-1 >= 0){\r\n" +
                    "                            prev.prev().children().eq(0).trigger(\"click\");\r\n" +
                    "                        }else{\r\n" +
                    "                            if (next.length != 0) {\r\n" +
                    "                                if(!next.hasClass(\"dummy\")){\r\n" +
                    "                                    next.children().eq(0).trigger(\"click\");\r\n" +
                    "                                }else if(next.index()+1 >= next.parent().children().length-1){\r\n" +
                    "                                    next.next().children().eq(0).trigger(\"click\");\r\n" +
                    "                                }else{\r\n" +
                    "                                    $(deleteBtn).parents().eq(2).find('.dummy').children().eq(0).trigger(\"click\");\r\n" +
                    "                                }\r\n" +
                    "                            }else{\r\n" +
                    "                                $(deleteBtn).parents().eq(2).find('.dummy').children().eq(0).trigger(\"click\");\r\n" +
                    "                            }\r\n" +
                    "                        }\r\n" +
                    "                    }else if (next.length != 0) {\r\n" +
                    "                        if(!next.hasClass(\"dummy\")){\r\n" +
                    "                            next.children().eq(0).trigger(\"click\");\r\n" +
                    "                        }else if(next.index()+1 <= next.parent().children().length-1){\r\n" +
                    "                            ");
            // For delIP and delDomain, the row loses the elements whose class is credname plus a
            // credential link's rel, and the CredentialsTable row shows Not mapped when
            // Checkcredinuse returns false. Rows leave the grid except in cloudConfigTable;
            // rowIndex is read before removal, and when one row (the template) is left, the table
            // is hidden. AddtoTable first handles data.Error == true: it replaces any .verror in
            // the DialogLoader button pane and returns false. Server rows carry only the data
            // columns, and the .dummy row supplies the first cell (unless the table id is listed),
            // the .secondlast cell and the delete cell. New cells copy axis and class from the
            // template column at the same position, so GetSubmitJSONrow finds their field names
            // and .lock columns stay read-only.
            __w.Write("next.next().children().eq(0).trigger(\"click\");\r\n" +
                    "                        }else{\r\n" +
                    "                            $(deleteBtn).parents().eq(2).find('.dummy').children().eq(0).trigger(\"click\");\r\n" +
                    "                        }\r\n" +
                    "                    }else{\r\n" +
                    "                        $(deleteBtn).parents().eq(2).find('.dummy').children().eq(0).trigger(\"click\");\r\n" +
                    "                    }\r\n" +
                    "                }\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "                //Credentials check if in use\r\n" +
                    "                if (deleteBtn.rel == \"delIP\" || deleteBtn.rel == \"delDomain\") {\r\n" +
                    "                    //loop\r\n" +
                    "                    $(\"a.liDelete\", row).each(function () {\r\n" +
                    "                        var id = this.rel;\r\n" +
                    "                        if (id != \"\") {\r\n" +
                    "                            $(\".credname\" + id, row).remove();\r\n" +
                    "                            if (!Checkcredinuse(id)) $(\"#CredentialsTable tr#\" + id + \" td:nth-child(5)\").html(\"<span class='rred'>Not mapped</span>\");\r\n" +
                    "                        }\r\n" +
                    "                    });\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "                }\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "                var datatble = $(deleteBtn).closest('#' + datatable).dataTable();\r\n" +
                    "                var rowIndex = $(row).index();\r\n" +
                    "                if (datatable != \"cloudConfigTable\") {\r\n" +
                    "                    datatble.fnDeleteRow(row);\r\n" +
                    "                    if(callback != undefined) callback(ret,\"delete\",\"\",rowIndex);\r\n" +
                    "                    if(functions != undefined && functions.deleteCallback != undefined) functions.deleteCallback();\r\n" +
                    "                    \r\n" +
                    "                    //if no rows -> hide table\r\n" +
                    "                    if (datatble.fnGetData().length == 1) {\r\n" +
                    "                        $('#' + datatable).hide();\r\n" +
                    "                    }\r\n" +
                    "                }\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "        }).fail(function (xhr, status, error) {\r\n" +
                    "                CustomAlert(xhr.responseText, \"Error\", \"error\");\r\n" +
                    "            });\r\n" +
                    "\r\n" +
                    "        }\r\n" +
                    "    });\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "/* This function adds data to table and makes td's editable*/\r\n" +
                    "function AddtoTable(table, data, callback,functions, customoptions) {\r\n" +
                    "    //append error to dialog, no alert\r\n" +
                    "    if (data.Error == true) {\r\n" +
                    "\r\n" +
                    "        //width = width - 155px;\r\n" +
                    "        var width = Math.round($(\"div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane\").width() - 155);\r\n" +
                    "        $(\"div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane .verror\").remove();\r\n" +
                    "        $(\"div[aria-describedby='DialogLoader'] .ui-dialog-buttonpane\").prepend(\"<div style='float: left;width: \"+width+\"px;' class='verror' data-cy='errormessage'><span class='rred'>Error while saving:<br /> \" + data.Emsg + \"</span><br/></div>\");\r\n" +
                    "        \r\n" +
                    "        //reset position to center\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "       // CustomAlert(\"Error while adding data: \" + data.Emsg);\r\n" +
                    "        return false;\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "    //add delete link + image td\r\n" +
                    "    var dellink = $(\"#\" + table.id).find(\".dummy td:last-child\").clone();\r\n" +
                    "    var firsticon = $(\"#\" + table.id).find(\".dummy td:first-child\").clone();\r\n" +
                    "    for (var i = 0; i < data.AddedRows.length; i++) {\r\n" +
                    "        if (table.id != \"widgettable\" && table.id != \"edittsysactions\" && table.id != \"editTsysuseractions\" && " +
                    "table.id != \"edittsysassettypes\" && table.id != \"tblAlertDetails\" && table.id != \"dashboardtable\" && " +
                    "table.id != \"acteditEventlogscan\" && table.id != \"relationtypestable\" && table.id != \"tbltickettypes\" && " +
                    "table.id != \"tblticketstates\" && table.id != \"tblpriorities\" && table.id != \"displayedclientrelations\" && " +
                    "table.id != \"tblnews\" && table.id != \"tbldeadlines\" && table.id != \"typeExclusionTable\" && " +
                    "table.id != \"conditionTbl\" && table.id != \"edittsysreports\"  && table.id != \"acteditexclusion\" && " +
                    "table.id != \"actaddscanningtarget\" && table.id != \"actDatabaseReplication\" && " +
                    "table.id != \"tblticketsources\") data.AddedRows[i].unshift(firsticon.html());\r\n" +
                    "        var secondlast = $(\"#\" + table.id).find(\".dummy td.secondlast\").clone();\r\n" +
                    "        if(secondlast.html() != undefined) data.AddedRows[i].push(secondlast.html());\r\n" +
                    "        if(table.id != 'tblcustomfields') data.AddedRows[i].push(dellink.html());\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "    //Table.add datata\r\n" +
                    "    var addedData = table.fnAddData(data.AddedRows);\r\n" +
                    "    //add TD title\r\n" +
                    "    var oSettings = table.fnSettings();\r\n" +
                    "    \r\n" +
                    "    if(addedData.length != 0){\r\n" +
                    "        //set display table\r\n" +
                    "        $(\"#\" + table.id).show();\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "    var nTr = undefined;\r\n" +
                    "    for (var j = 0; j < addedData.length; j++) { //foreach added row\r\n" +
                    "      \r\n" +
                    "        nTr = oSettings.aoData[addedData[j]].nTr;\r\n" +
                    "\r\n" +
                    "        if(table.newRowCount != undefined){\r\n" +
                    "        $(nTr).attr(\"tempID\",table.newRowCount+1);\r\n" +
                    "        table.newRowCount++;\r\n" +
                    "        }\r\n" +
                    "        \r\n" +
                    "        var teller = 0;\r\n" +
                    "        $(nTr).find('td').each(function (index, value) {//loop columns\r\n" +
                    "            teller++;\r\n" +
                    "            $(this).find('select').each(function() {\r\n" +
                    "                $(this).attr('data-prev', $(this).val());\r\n" +
                    "            });\r\n" +
                    "            var title = $(\"#\" + table.id).find(\".dummy td:nth-child(\" + teller + \")\").attr(\"axis\");\r\n" +
                    "            var cclass = $(\"#\" + table.id).find(\".dummy td:nth-child(\" + teller + \")\").attr(\"class\");\r\n" +
                    "            $(this).attr(\"axis\", title);\r\n" +
                    "            $(this).attr(\"class\", cclass);\r\n" +
                    "            if ($(this).find(\"img\").length == 0 && $(this).find(\"input\").length == 0 && $(this).find(\"a\").length == 0 && $(this).find(\"select\").length == 0) {\r\n" +
                    "                //Make Editable\r\n" +
                    "                if (!$(this).hasClass(\"dummy\") && !$(this).hasClass(\"lock\")){\r\n" +
                    "                    if(functions != undefined){\r\n" +
                    "                        if(functions.noPostCallback == undefined){\r\n" +
                    "                            if(functions.editCallback == undefined){\r\n" +
                    "                                MakeEditable($(this), table.actionsrc, callback, undefined, customoptions);\r\n" +
                    "                            }else{\r\n" +
                    "                                MakeEditable($(this), table.actionsrc, functions.editCallback, undefined, customoptions);\r\n" +
                    "                            }\r\n" +
                    "                        }else{\r\n" +
                    "                            if(functions.editCallback == undefined){\r\n" +
                    "                                MakeEditable($(this), functions.noPostCallback, callback, undefined, customoptions);\r\n" +
                    "                            }else{\r\n" +
                    "                                MakeEditable($(this), functions.noPostCallback, functions.editCallback, undefined, customoptions);\r\n" +
                    "                            }\r\n" +
                    "                        }\r\n" +
                    "                    }else{\r\n" +
                    "                        MakeEditable($(this), table.actionsrc, callback, undefined, customoptions);\r\n" +
                    "                    }\r\n" +
                    "                }\r\n" +
                    "            } else {//copy style\r\n" +
                    "                var style = $(\"#\" + table.id).find(\".dummy td:nth-child(\" + teller + \")\").attr(\"style\");\r\n" +
                    "                $(this).attr(\"style\", style);\r\n" +
                    "            }\r\n" +
                    "        });\r\n" +
                    "\r\n" +
                    "        // odd/even classes fix (dummy problem)\r\n" +
                    "        if($(\"#\" + table.id + \" tbody tr.dummy\").length > 0) {\r\n" +
                    "            if(($(\"#\" + table.id + \" tbody tr\").length > 2 && $(\"#\" + table.id + \" tbody tr:last-child\").prev().hasClass('dummy')) || " +
                    "$(\"#\" + table.id + \" tbody tr:last-child\").attr('class') == $(\"#\" + table.id + \" tbody tr:last-child\").prev().attr('class')) {\r\n" +
                    "                if($(\"#\" + table.id + \" tbody tr:last-child\").hasClass('even'))  {\r\n" +
                    "                        $(\"#\" + table.id + \" tbody tr:last-child\").removeClass('even').addClass('odd');\r\n" +
                    "                }\r\n" +
                    "                else {\r\n" +
                    "                    $(\"#\" + table.id + \" tbody tr:last-child\").removeClass('odd').addClass('even');\r\n" +
                    "                }\r\n" +
                    "            }\r\n" +
                    "            else if ($(\"#\" + table.id + \" tbody tr:not(.dummy)\").length == 1) {\r\n" +
                    "                $(\"#\" + table.id + \" tbody tr:last-child\").removeClass('even').addClass('odd');\r\n" +
                    "            }\r\n" +
                    "        }\r\n" +
                    "        \r\n" +
                    "        //animate\r\n" +
                    "        HighlightObject(nTr);\r\n" +
                    "    }\r\n" +
                    "    //click for selectable\r\n" +
                    "    if ($(\"#\" + table.id).hasClass(\"selectable\")) $(nTr).find(\"td:first\").trigger(\"click\");\r\n" +
                    "    \r\n" +
                    "    if(callback != undefined) callback(table.id, \"insert\", data.AddedRows[0], nTr);\r\n" +
                    "\r\n" +
                    "    if(table.id == \"actaddscanningtarget\"){\r\n" +
                    "        $(nTr).find(\"td:last\").css(\"border\",\"none\");\r\n" +
                    "        $(nTr).find(\"td:last\").css(\"background-color\",\"#FFF\");\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "    //if email group -> reload emaillist\r\n" +
                    "    try{\r\n" +
                    "    if(table.id == \"edittsysmailgroups\" || table.id == \"edittsysreports\" || table.id == \"edittsyseventalerts\") reloadEmailGroups();\r\n" +
                    "    }catch(e){}\r\n" +
                    "}\r\n" +
                    "function Highlight");
            // HighlightObject runs the jQuery UI highlight effect for 2000 ms. MakeEditable hands
            // the cell to the editable plugin. submitdata calls callback with "tableId||old||new"
            // and the cell, so a callback that is also used for the insert and delete calls must
            // tell those forms apart by their arguments. Every MakeEditable call in this script
            // passes editCallback as undefined. With bUsesStringAsId, the row id becomes the new
            // value before GetSubmitJSONrow runs, so row_id carries the new value and
            // originalvalue the old one. onsubmit validates the input and asks for confirmation
            // when a .netbios value contains a dot. intercept shows AddedRows[0][0], or the
            // reverted content on error.
            __w.Write("Object(object) {\r\n" +
                    "    $(object).effect(\"highlight\", 2000); //animation\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "/* This function makes an object editable for the table */\r\n" +
                    "function MakeEditable(object, src, callback, editCallback, customoptions) {\r\n" +
                    "    \r\n" +
                    "    //TODO: Use function instead of src -> for handling JSON return -> ERROR message\r\n" +
                    "\r\n" +
                    "    $(object).editable(src,\r\n" +
                    "            {\r\n" +
                    "               \r\n" +
                    "                height: \"16px\",\r\n" +
                    "                \"submitdata\": function (value, settings) {\r\n" +
                    "                    //get action\r\n" +
                    "                    var act = $(this).closest(\"table\").attr(\"id\");\r\n" +
                    "                    var newValue = $(this).find('input').val();\r\n" +
                    "                    if(callback != undefined) callback(act + '||' + value + '||' + newValue, this);\r\n" +
                    "                    if(editCallback != undefined) editCallback(this);\r\n" +
                    "                    var trRow = $(this).closest(\"tr\");\r\n" +
                    "                    if (customoptions && customoptions.bUsesStringAsId) \r\n" +
                    "                        trRow.attr('id', newValue);\r\n" +
                    "\r\n" +
                    "                    return GetSubmitJSONrow(this, act); //get and return jsonRow data\r\n" +
                    "                },\r\n" +
                    "                onerror: function (settings, original, xhr) { CustomAlert(xhr.responseText, \"Error\", \"error\"); },\r\n" +
                    "                \"select\": true,\r\n" +
                    "                \"tooltip\": \"Click to edit\",\r\n" +
                    "                \"onsubmit\": function (settings, original) {\r\n" +
                    "                    //var input = $(this).children().first();\r\n" +
                    "                    //$(this).children().first().attr(\"class\", $(this).parent().attr(\"class\"));\r\n" +
                    "                    if(!$(this).children().first().hasClass(\"specialsigns\")) $(this).children().first().addClass(\"nospecialsigns\"); //auto add specialsign checking\r\n" +
                    "\r\n" +
                    "                    //Validate !!!\r\n" +
                    "                    $(this).validate();\r\n" +
                    "                    var isValid = $(this).valid();\r\n" +
                    "                    if (!isValid) return false;\r\n" +
                    "\r\n" +
                    "                    var val = $(\".netbios\", this).attr(\"value\") || \"\";\r\n" +
                    "                    var t = val[0] != \".\";\r\n" +
                    "                    if ($(\".netbios\", this).hasClass(\"windowslogin\")) val = val.substr(1, val.length);\r\n" +
                    "                    if (val.indexOf(\".\") != -1) {\r\n" +
                    "                   \r\n" +
                    "                        settings.onblur = \"ignore\"; //LOST FOCUS FIX\r\n" +
                    "                        var v = confirm(\"A netbiosname normally doesn't contains a '.',\\n\\r are you sure this is correct?\");\r\n" +
                    "                        if (!v) isValid = false;\r\n" +
                    "                    }\r\n" +
                    "\r\n" +
                    "                    return (isValid);\r\n" +
                    "                },\r\n" +
                    "                \"callback\": function (data) {\r\n" +
                    "                    HighlightObject(this); //animate\r\n" +
                    "                },\r\n" +
                    "                intercept: function (jsondata) {\r\n" +
                    "                try{\r\n" +
                    "                    var obj = jQuery.parseJSON(jsondata);\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "                    // do something with obj.status and obj.other\r\n" +
                    "\r\n" +
                    "                    if (!obj.Error) {\r\n" +
                    "                        return (obj.AddedRows[0][0]);\r\n" +
                    "\r\n" +
                    "                    } else {\r\n" +
                    "                        CustomAlert(obj.Emsg, \"Error\", \"error\");\r\n" +
                    "                        if (customoptions && customoptions.bUsesStringAsId)\r\n" +
                    "                        {\r\n" +
                    "                            var trRow = $(this).closest(\"tr\");\r\n" +
                    "                            trRow.attr('id', this.revert);\r\n" +
                    "                        }\r\n" +
                    "\r\n" +
                    "                        return this.revert;\r\n" +
                    "                    }\r\n" +
                    "                    }catch(err){\r\n" +
                    "\r\n" +
                    "                    }\r\n" +
                    "                }\r\n" +
                    "\r\n" +
                    "            });\r\n" +
                    "    $(object).css(\"cursor\",\"pointer\")\r\n" +
                    "\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "/* This function find closest table row and returns JSON data (td.title:value) */\r\n" +
                    "function GetSubmitJSONrow(from, action) {\r\n" +
                    "\r\n" +
                    "   \r\n" +
                    "    //from = this\r\n" +
                    "    //get table Json\r\n" +
                    "    var row = \"\";\r\n" +
                    "    $(from).closest(\"tr\").map(function () {\r\n" +
                    "        return $(this).find('td').map(function () {\r\n" +
                    "\r\n" +
                    "            var title = $(this).attr(\"axis\");\r\n" +
                    "\r\n" +
                    "            \r\n" +
                    "            var v = \"\";\r\n" +
                    "            if($(this).children(\"select\").length > 0){\r\n" +
                    "               v = $(this).children().filter(\"select\").val() ? $(this).children().filter(\"select\").val().replace(/\\\\/g, \"\\\\\\\\\") : '';\r\n" +
                    "            }else{\r\n" +
                    "                v = $(this).html().replace(/\\\\/g, \"\\\\\\\\\"); // replace escape char !!!\r\n" +
                    "            }\r\n" +
                    "            v = v.replace(/\"/g, '\\\\\"'); // replace \" char !!!\r\n" +
                    "            if ((title != undefined && title != \"\") && $(this).has('form').length == 0) { //IE7 title BUG \"\"\r\n" +
                    "               \r\n" +
                    "                row += '\"' + $.trim(title) + '\":\"' + $.trim(v) + '\",'; //FIX \",,\"\r\n" +
                    "                return '\"' + $.trim(title) + '\":\"' + $.trim(v) + '\",';\r\n" +
                    "            }\r\n" +
                    "        }).get();\r\n" +
                    "    }).get();\r\n" +
                    "    //Add original value=>PK issues\r\n" +
                    "    var orv = $.trim(from.revert).replace(/\\\\/g, \"\\\\\\\\\");\r\n" +
                    "    orv = orv.replace(/\"/g, '\\\\\"'); // replace \" char !!!\r\n" +
                    "    row += '\"originalvalue\":\"' + orv + '\",';\r\n" +
                    "    //addrowid\r\n" +
                    "    var rowid = $(from).closest(\"tr\").attr(\"id\");\r\n" +
                    "    if(rowid) \r\n" +
                    "    {\r\n" +
                    "        rowid = rowid.replace(/\\\\/g, \"\\\\\\\\\").replace(/\"/g, '\\\\\"');\r\n" +
                    "        row += '\"row_id\":\"' + rowid + '\",';\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "    var value = '';\r\n" +
                    "    //if is checkbox or select ADD value\r\n" +
                    "    if ($(from).is(\"input:checkbox\")) {\r\n" +
                    "        value = $(from).prop(\"checked\") ? 1 : 0;\r\n" +
                    "        row += '\"' + $(from).prop(\"title\") + '\":\"' + value + '\",';\r\n" +
                    "    } else if ($(from).is(\"select\")) {\r\n" +
                    "        value = $(from).val();\r\n" +
                    "        row += '\"' + $(from).prop(\"title\") + '\":\"' + value + '\",';\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "    var secret = $(from).closest('table').attr('data-ctsecret');\r\n" +
                    "    var chksm = orv + value + secret;\r\n" +
                    "\r\n" +
                    "    var chksm2 = ");
            // GetSubmitJSONrow builds JSON as text, with one "axis":"value" pair for each cell
            // that has an axis and no form, so a cell showing the editor is left out. Each value
            // is a select's val or the cell's HTML, with backslashes doubled and quotes escaped. A
            // checkbox or select adds its title with 1/0 or its value. chksm joins the char codes
            // of the first 16 characters of originalvalue, value and data-ctsecret, divides by 15
            // and keeps the first ten characters after dropping a dot or comma: "ab" gives "9798",
            // then 653.2, then "6532". Control characters are stripped before parsing, because raw
            // newlines inside the built strings would break the JSON.
            __w.Write("'';\r\n" +
                    "\tfor(var j = 0; j < chksm.length; j++) {\r\n" +
                    "        var tempj = j;\r\n" +
                    "        if(j > 14) j = chksm.length;\r\n" +
                    "\t\tchksm2 += chksm.charCodeAt(tempj);\r\n" +
                    "\t}\r\n" +
                    "    row += '\"chksm\":\"' + (((chksm2 / 15) + \"\").replace('.', '').replace(',', '').substring(0, 10)) + '\",';\r\n" +
                    "\r\n" +
                    "    row += '\"action\":\"' + $.trim(action) + '\"}';//Add action\r\n" +
                    "    var ret = \"{\" + row;\r\n" +
                    "    ret = $.parseJSON(ret.replace(/[\\x00-\\x1F\\x7F]/g, ''));\r\n" +
                    "\r\n" +
                    "    return ret;\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "function Confirmdialog(message) {\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "    //open loading dialogscreen\r\n" +
                    "    $(\"#loadingDialog\").remove();\r\n" +
                    "    $(\"body\").append(\"<div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;'>" +
                    "<img style='position:fixed;top:50%;left:50%; z-index: 1003;' src='");
            
            #line 891 "js_ConfigTable.js.aspx"
            // Written without encoding into the spinner's img src, inside a single-quoted
            // attribute within a double-quoted script string.
            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Confirmdialog replaces any earlier #DialogLoader, appends the message as raw HTML,
            // and opens it as a modal jQuery UI dialog no taller than the window, sized to its
            // content and at least 280px wide.
            __w.Write("images/loading.gif' /></div>\");\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "   \r\n" +
                    "    $(\"#DialogLoader\").remove();\r\n" +
                    "    $(\"body\").append(\"<div id='DialogLoader' style='min-width: 280px;' >\" + message + \"</div>\");\r\n" +
                    "\r\n" +
                    "\r\n" +
                    "    $(\"#DialogLoader\").dialog({\r\n" +
                    "     maxHeight: $(window).height(),\r\n" +
                    "        autoOpen: true,\r\n" +
                    "        modal: \"true\",\r\n" +
                    "        width: \"auto\",\r\n" +
                    "        title: \"");
            
            #line 904 "js_ConfigTable.js.aspx"
            // The value LS.Tr.Do returns for "Confirmation", requested with the JsEncoder option,
            // becomes the dialog title inside a double-quoted script string.
            __w.Write(LS.Tr.Do("Confirmation", Tr.TranslationEncoding.JsEncoder));
            
            #line default
            #line hidden
            // The label values become property names of the buttons object; jQuery UI uses each
            // name as a button's caption and its function as that button's click handler.
            __w.Write("\",\r\n" +
                    "        resizable: false,\r\n" +
                    "        draggable: false,\r\n" +
                    "     \r\n" +
                    "        buttons: {\r\n" +
                    "            \"");
            
            #line 909 "js_ConfigTable.js.aspx"
            // Caption of the first button, whose handler follows.
            __w.Write(LS.Tr.Do("Ok", Tr.TranslationEncoding.JsEncoder));
            
            #line default
            #line hidden
            // The Ok handler only returns true. It leaves the dialog open, and Confirmdialog hands
            // no result back to its caller.
            __w.Write("\": function () {\r\n" +
                    "                return true;\r\n" +
                    "\r\n" +
                    "            },\r\n" +
                    "            \"");
            
            #line 913 "js_ConfigTable.js.aspx"
            // Caption of the second button.
            __w.Write(LS.Tr.Do("Cancel", Tr.TranslationEncoding.JsEncoder));
            
            #line default
            #line hidden
            // Cancel and close both remove #DialogLoader and set body overflow back to auto.
            // parseDate returns its input unchanged unless a '/' or '-' appears after the first
            // character. Otherwise it joins the date parts as text in year, month, day order,
            // reading the default layout as day/month/year, and converts the result to a number.
            // It reorders the parts for MM/dd/yyyy and splits on '-' for yyyy-MM-dd, comparing
            // against window.dateFormat with quotes stripped, which must then be defined. When a
            // value is select HTML, the dropdown sorters compare its lowercased selected option
            // text, and otherwise the raw values.
            __w.Write("\": function () {\r\n" +
                    "                $(this).dialog(\"close\");\r\n" +
                    "                $(\"#DialogLoader\").remove();\r\n" +
                    "                $(\"body\").css(\"overflow\", \"auto\");\r\n" +
                    "                return false;\r\n" +
                    "            }\r\n" +
                    "\r\n" +
                    "        },\r\n" +
                    "        close: function (event, ui) {\r\n" +
                    "            $(\"#DialogLoader\").remove();\r\n" +
                    "            $(\"body\").css(\"overflow\", \"auto\");\r\n" +
                    "\r\n" +
                    "        }\r\n" +
                    "\r\n" +
                    "    });\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "/* date & dropdown sorting */\r\n" +
                    "function parseDate(a) {\r\n" +
                    "    if(a.toString().indexOf('/') < 1 && a.toString().indexOf('-') < 1) return a;\r\n" +
                    "    var ukDatea  = a.toString().split('/');\r\n" +
                    "    var dateconvert = (ukDatea[2] + ukDatea[1] + ukDatea[0]) * 1; \r\n" +
                    "    if(window.dateFormat.replace(/\\'/g, '') === 'MM/dd/yyyy') dateconvert = (ukDatea[2] + ukDatea[0] + ukDatea[1]) * 1; \r\n" +
                    "    if(window.dateFormat.replace(/\\'/g, '') === 'yyyy-MM-dd') {\r\n" +
                    "        ukDatea = a.toString().split('-');\r\n" +
                    "        dateconvert = (ukDatea[0] + ukDatea[1] + ukDatea[2]) * 1;\r\n" +
                    "    }\r\n" +
                    "    return dateconvert;\r\n" +
                    "}\r\n" +
                    "\r\n" +
                    "jQuery.extend(jQuery.fn.dataTableExt.oSort, {\r\n" +
                    "    \"date-allformat-pre\": function (a) {\r\n" +
                    "        return parseDate(a);\r\n" +
                    "    },\r\n" +
                    "\r\n" +
                    "    \"date-allformat-asc\": function (a, b) {\r\n" +
                    "        a = parseDate(a);\r\n" +
                    "        b = parseDate(b);\r\n" +
                    "        return ((a < b) ? -1 : ((a > b) ? 1 : 0));\r\n" +
                    "    },\r\n" +
                    "\r\n" +
                    "    \"date-allformat-desc\": function (a, b) {\r\n" +
                    "        a = parseDate(a);\r\n" +
                    "        b = parseDate(b);\r\n" +
                    "        return ((a < b) ? 1 : ((a > b) ? -1 : 0));\r\n" +
                    "    },\r\n" +
                    "    \r\n" +
                    "    \"dropdown-allformat-asc\": function (a, b) {\r\n" +
                    "        if (a != undefined && a != \"\" && /<[a-z][\\s\\S]*>/i.test(a) && $(a).is('select')) a = $(a).find( \":selected\" ).text().toLowerCase();\r\n" +
                    "        if (b != undefined && b != \"\" && /<[a-z][\\s\\S]*>/i.test(b) && $(b).is('select')) b = $(b).find( \":selected\" ).text().toLowerCase();\r\n" +
                    "        return ((a < b) ? -1 : ((a > b) ? 1 : 0));\r\n" +
                    "    },\r\n" +
                    "\r\n" +
                    "    \"dropdown-allformat-desc\": function (a, b) {\r\n" +
                    "        if (a != undefined && a != \"\" && /<[a-z][\\s\\S]*>/i.test(a) && $(a).is('select')) a = $(a).find( \":selected\" ).text().toLowerCase();\r\n" +
                    "        if (b != undefined && b != \"\" && /<[a-z][\\s\\S]*>/i.test(b) && $(b).is('select')) b = $(b).find( \":selected\" ).text().toLowerCase();\r\n" +
                    "        return ((a < b) ? 1 : ((a > b) ? -1 : 0));\r\n" +
                    "    }\r\n" +
                    "});\r\n");
        }
        
        /// <summary>
        /// Runs base initialisation, then __BuildControlTree, then attaches the dependency list
        /// built by the constructor, then turns on request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Sets the content type and encoding and registers the render delegate before the
            // request is processed.
            this.__BuildControlTree(this);
            // Attaches the static list computed by the first constructed instance.
            this.AddWrappedFileDependencies(global::ASP.js_configtable_js_aspx.__fileDependencies);
            // With request validation on, reading form, query string or cookie values that contain
            // markup-like input throws HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed integer that identifies this page type to ASP.NET; it is the same for
        /// every instance and request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 2103191765;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Runs the page lifecycle for the request, which ends in the render delegate set in
            // __BuildControlTree.
            base.ProcessRequest(context);
        }
    }
}

/*
 * Serves the SQL license listing page. The constructor records the page's source and master files
 * once per type. FrameworkInitialize then builds the control tree, which picks the master page and
 * registers two content templates. Each template only installs a render delegate that writes
 * markup directly. The head part writes the title, a jQuery script and styles. The main part
 * writes a table with one row per record in TblSQLLicenses, then a blank row, then a tabbed
 * details panel. Clicking a row makes each tab load from LicenseActions.aspx with that row's
 * LicenseID.
 */
namespace ASP {
    #line 1 "..\..\Software\licenses\SQLLicenses.aspx"
    using System;
    
    #line default
    #line hidden
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    
    #line 1 "..\..\Software\licenses\SQLLicenses.aspx"
    
    #line default
    #line hidden
    using System.Web.DynamicData;

    
    #line 1 "..\..\Software\licenses\SQLLicenses.aspx"
    
    #line default
    #line hidden
    using System.Web.Routing;

    
    #line 13 "..\..\Software\licenses\SQLLicenses.aspx"
    using Ralvorix;
    
    #line default
    #line hidden
    
    #line 1 "..\..\Software\licenses\SQLLicenses.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Software\licenses\SQLLicenses.aspx"
    using LS;

    
    #line default
    #line hidden
    using System.Text.RegularExpressions;

    
    #line 22 "..\..\Software\licenses\SQLLicenses.aspx"
    using System.Windows.Forms;
    
    #line default
    #line hidden
    using System.Data.SqlClient;

    /// <summary>
    /// Lists the same six paths the constructor registers: the page, its code file, and the two
    /// master pages with their code files.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.Web.UI.PageFileDependency(new string[] {
        "/Software/licenses/SQLLicenses.aspx",
        "/Software/licenses/SQLLicenses.aspx.cs",
        "/main.master",
        "/main.master.cs",
        "/Software/Software.master",
        "/Software/Software.master.cs"})]
    public class software_licenses_sqllicenses_aspx : Software_licenses_SQLLicenses, 
System.Web.IHttpHandler {
        // Static, so it is shared by every instance and every request. Once the first constructor
        // sets it, later instances skip rebuilding the dependency list.
        private static bool @__initialized;
        
        // Held as object because it stores whatever GetWrappedFileDependencies returns.
        // FrameworkInitialize reads it later, and the constructor always runs first, so it is
        // filled by then.
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_licenses_sqllicenses_aspx() {
            string[] dependencies;
            // Set on every instance, outside the one-time block, so each page object knows its own
            // path even when the static setup is skipped.
            this.AppRelativeVirtualPath = "~/Software/licenses/SQLLicenses.aspx";
            if ((global::ASP.software_licenses_sqllicenses_aspx.@__initialized == false)) {
                // The array size of 6 matches the six entries assigned below; adding a dependency
                // means growing this size too.
                dependencies = new string[6];
                dependencies[0] = "~/Software/licenses/SQLLicenses.aspx";
                dependencies[1] = "~/Software/licenses/SQLLicenses.aspx.cs";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/Software/Software.master";
                dependencies[5] = "~/Software/Software.master.cs";
                // The wrapped list is stored before the flag is set. An instance that sees the
                // flag as true therefore never reads an unassigned list.
                global::ASP.software_licenses_sqllicenses_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.software_licenses_sqllicenses_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The HeadContent container gets no child controls; rendering it just calls
            // __RenderContent1 with the container's writer.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // On document ready the script marks the left menu link active and rebinds the click
            // handler on date cells. Calling off before on keeps a single handler even if this
            // script runs again. Clicking a date cell removes its label. After 50 ms it turns the
            // cell's input into a text field with a datepicker, and picking a date submits that
            // input.
            @__w.Write("\n<title>Software License Tracking | Software</title>\n<script type=\"text/javascri" +
                    "pt\">\n    \n    window.tables = new Array();\n    $(document).ready(function () {" +
                    "\n        $(\"#navigationLeft a.licensetrackSQL\").addClass(\"active\");\n        $" +
                    "(document).off(\'click\', \'td.date\');\n        $(document).on(\'click\', \'td.date" +
                    "\', function () {\n            var element = $(this);\n            element.find(" +
                    "\'label\').remove();\n            setTimeout(function () {\n                eleme" +
                    "nt.find(\'label\').remove();\n                element.find(\'input\').off(\'blur\');" +
                    "\n                element.find(\'input\').attr(\'type\', \'text\').attr(\'id\', \'tempdat" +
                    "epicker\').addClass(\'datepicker\').datepicker({ dateFormat: \'");
            
            #line 18 "..\..\Software\licenses\SQLLicenses.aspx"
            // The value is written as is between the single quotes of the datepicker's dateFormat
            // option. Whatever JDateFormat returns therefore becomes JavaScript string text.
            @__w.Write(LS.User.Current().JDateFormat);
            
            #line default
            #line hidden
            @__w.Write("\', onSelect: function () { element.find(\'input\').submit(); }, firstDay: \'");
            
            #line 18 "..\..\Software\licenses\SQLLicenses.aspx"
                                                                                                       // Written as is inside the quoted firstDay option,
                                                                                                       // in the same way as the date format above.
                                                                                                       @__w.Write(LS.User.Current().Firstdayofweek);
            
            #line default
            #line hidden
            // The details panel width is the contentSite width minus the list width minus 30 px;
            // with 900 and 306 that gives 564px, recomputed on every resize. Clicking any cell
            // except the last (delete) column highlights the row and reads its LicenseID cell. It
            // points all four tab links at LicenseActions.aspx with that id, activates and reloads
            // tab 0, and sets the title from the Name cell. If that cell holds a form (being
            // edited), the title comes from the input instead. The last step clicks the first row
            // to load its details at once.
            @__w.Write("\' });\n                element.find(\'input\').datepicker(\'show\');\n            },"+
                    " 50);\n        });\n\n        $(\"#SqlServerDetails\").css(\"width\", ($(\"#content" +
                    "Site\").width() - $(\".tblscroll\").width() - 30) + \"px\");\n\n        $(\'#TabSQL_" +
                    "information a\').attr(\'href\', $(\'#TabSQL_information a\').attr(\'href\') + \'&id=" +
                    "\' + $(\'#tblsqllicenses tbody tr:first-child td:nth-child(3)\').html());\n\n        " +
                    "window.selectedtabsql = -1;\n        //set menu act\n        $(\"#navigationLeft" +
                    " a.licensetrack\").addClass(\"active\");\n\n        window.tables = MakeConfigtab" +
                    "lesArray(\".configtable\", \"LicenseActions.aspx\");\n\n        /* BEGIN SQL SERVER" +
                    " LICENSES */\n        //TABS\n        var tabssql = $(\"#SqlServerDetails\").tabs(" +
                    "{\n            ajaxOptions: {\n                error: function (xhr, status, inde" +
                    "x, anchor) {\n\n                    //$(anchor.hash).html(\"<span class=\'error\'>er" +
                    "ror: loading tab</span>\");\n                }\n            },\n            sele" +
                    "cted: window.selectedtabsql,\n            cache: false,\n            spinner: \"lo" +
                    "ading details...\",\n            select: function (event, ui) {\n                w" +
                    "indow.selectedtabsql = ui.index;\n            },\n            load: function (eve" +
                    "nt, ui) {\n                $(\".ui-tabs-hide\").empty();\n            } //Clear t" +
                    "ab after deselect! post form ID fix\n        });\n\n        //Tabs - load\n      " +
                    "  $(document).on(\'click\', \'#tblsqllicenses tbody tr td:not(:last-child)\', functi" +
                    "on (event) {\n\n            $(\"#tblsqllicenses .selectedrow\").removeClass(\"select" +
                    "edrow\");\n            $(this).parent().addClass(\"selectedrow\");\n            var" +
                    " id = $(this).parent().find(\"td[axis=\'LicenseID\']\").html();\n\n            $(\"#S" +
                    "qlServerDetails ul li:nth-child(1) a\").prop(\"href\", \"LicenseActions.aspx?action=" +
                    "getsqlinfo&id=\" + id);\n            $(\"#SqlServerDetails ul li:nth-child(2) a\")." +
                    "prop(\"href\", \"LicenseActions.aspx?action=getsqlservers&id=\" + id);\n            $(" +
                    "\"#SqlServerDetails ul li:nth-child(3) a\").prop(\"href\", \"LicenseActions.aspx?actio" +
                    "n=getsqlorders&id=\" + id);\n            $(\"#SqlServerDetails ul li:nth-child(4) a" +
                    "\").prop(\"href\", \"LicenseActions.aspx?action=getsqldocs&id=\" + id);\n            if (" +
                    "window.selectedtabsql == -1) window.selectedtabsql = 0;\n\n            if (window.s" +
                    "electedtabsql == -1) window.selectedtabsql = 0;\n            //tabssql.tabs(\"selec" +
                    "t\", window.selectedtabsql);\n\n            tabssql.tabs(\"option\", \"active\", 0);\n  " +
                    "          tabssql.tabs(\"load\", 0);\n            tabssql.tabs(\"refresh\");\n\n      " +
                    "      var title = $(this).closest(\"tr\").find(\"td[axis=\'Name\']\").text();\n           " +
                    " if ($(this).closest(\"tr\").find(\"td[axis=\'Name\']\").find(\"form\").length == 1) tit" +
                    "le = $(this).closest(\"tr\").find(\"td[axis=\'Name\']\").find(\"input\").val();\n\n      " +
                    "      $(\"#SqlServerDetailsTitle\").text(title);\n\n        });\n        \n        $" +
                    "(\"#SqlServerDetails\").css(\"display\", \"\");\n\n        $(window).resize(function " +
                    "() {\n            $(\"#SqlServerDetails\").css(\"width\", ($(\"#contentSite\").width() " +
                    "- $(\".tblscroll\").width() - 30) + \"px\");\n        });\n\n        $(\'#tblsqllicens" +
                    "es tbody tr:first-child td:first-child\').click();\n    });\n</script>\n<style t" +
                    "ype=\"text/css\">\n        \n    .ui-tabs {\n        min-height: 300px; /*FLASH T" +
                    "AB FIX*/\n        \n        width: 530px;\n        float: left;\n        overfl" +
                    "ow: auto;\n    }\n    .ui-tabs .configtable \n    {\n        table-layout: fixed" +
                    ";\n   \n    }\n    .ui-tabs .configtable td {\n             overflow: hidden;\n " +
                    "       text-overflow: ellipsis;\n        white-space: nowrap;   \n    }\n     .u" +
                    "i-tabs .configtable th \n     {\n          overflow: hidden;\n        text-overf" +
                    "low: ellipsis;\n        white-space: nowrap;   \n     }\n    \n    \n    #editli" +
                    "censes tr td img {\n        cursor: pointer;\n    }   \n    #tbloslicenses tr td" +
                    " img {\n        cursor: pointer;\n    } \n    #tblsqllicenses tr td img {\n      " +
                    "  cursor: pointer;\n    } \n    .selectedrow {\n        background-color: HighLig" +
                    "ht;\n        color: HighLightText;\n    } \n    #licensetitle {\n        height" +
                    ": 25px;\n        margin: 0px;       \n        white-space: nowrap;\n        pad" +
                    "ding: 0px;\n    } \n    #Osdetailstitle {\n       height: 25px;\n        margin" +
                    ": 0px;      \n        padding: 0px; \n        white-space: nowrap;\n    }\n    #Sq" +
                    "lServerDetailsTitle {\n        height: 25px;\n        margin: 0px;      \n        " +
                    "padding: 0px; \n        white-space: nowrap;\n    }\n    \n    .tblscroll \n    {" +
                    "\n        \n        margin-top: 48px;\n        height: 450px;\n         width: 306" +
                    "px;\n        overflow-y: scroll;\n        overflow-x: hidden;\n        float: le" +
                    "ft;        \n        border-top: 1px solid #B6B6B6;\n        border-bottom: 1px so" +
                    "lid #B6B6B6;\n        background-image: url(\"");
            
            #line 230 "..\..\Software\licenses\SQLLicenses.aspx"
            // The path prefix is placed in front of the image path inside the CSS url() of the
            // .tblscroll background. It is unescaped, so it must be valid inside a double-quoted
            // CSS string.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The .tblscroll width set above (306px) is what the script's width formula subtracts
            // at run time. Changing it changes the space left for the details tabs.
            @__w.Write("images/arrowup.png\");\n        background-repeat: no-repeat;\n   \n        " +
                    "\n    }\n    .tblscroll table \n    {\n       border: none;       \n       overf" +
                    "low: hidden;\n       table-layout: fixed;           \n    }      \n    .tblscroll t" +
                    "able th\n    {\n        border-top: 0px;\n    }      \n        \n        .tblscr" +
                    "oll table td\n    {        \n        overflow: hidden;\n        text-overflow: el" +
                    "lipsis;\n        white-space: nowrap;   \n    }\n    /*TABS*/\n    \n    .content" +
                    " .ui-tabs {\n        border: none;\n   \n        padding: 0px;\n    }    \n   " +
                    " .content .ui-tabs-panel {\n        padding: 6px;\n        overflow-y: auto;\n" +
                    "        height: 439px;\n        border: none;\n        border-top: 1px solid #B6" +
                    "B6B6;\n        border-bottom: 1px solid #B6B6B6;\n        border-bottom-right-radiu" +
                    "s: 0px;\n        border-bottom-left-radius: 0px;\n             border-bottom-lef" +
                    "t-radius: 0px;\n        border-bottom-right-radius: 0px;\n    }    \n    .content" +
                    " .ui-widget-header \n    {\n        background: none;\n        border: none;     " +
                    "  \n    }\n    .content .ui-widget-header li{\n        height: 18px;\n    }\n    " +
                    " .content .ui-widget-header li a\n     {\n         padding: 2px;\n         padding-" +
                    "left: 5px;\n         padding-right: 5px;\n          height: 5px;\n         font-" +
                    "style: normal;\n         font-weight: normal;\n     }    \n     \n     .ui-tabs-na" +
                    "v li a\n     {\n        outline:none;\n     } \n     \n     .content table tr " +
                    "th, .content table tr td\n     {\n        white-space: nowrap;   \n     }\n     " +
                    "#contentSite \n     {\n        padding-left: 0px!important;\n        padding-bot" +
                    "tom: 0px;\n        margin-bottom: 0px;\n     }\n     \n</style>\n\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // As with the head template, the MainContent container only receives a render delegate
            // that points to __RenderContent2.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Opens the page wrapper and the "SQL Licenses" bar, then starts the absolutely
            // positioned toolbar holding the add and report links.
            @__w.Write("\n    \n<div style=\"padding-left: 10px;\">        \n<div class=\"configbar\" style" +
                    "=\"height: 21px;\">SQL Licenses</div>    \n<div class=\"content\">\n    <div style=" +
                    "\"position: absolute;margin: 0 0 0 10px;\">\n       <a href=\"");
            
            #line 360 "..\..\Software\licenses\SQLLicenses.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // id=-1 asks LicenseActions.aspx for a new record rather than an existing one. The rel
            // value names the table that the AddForm link works with.
            @__w.Write("Software/licenses/LicenseActions.aspx?action=addsqllicense&id=-1\" title=\"add Serv" +
                    "er Group\" class=\"btn AddForm\" rel=\"tblsqllicenses\"><img src=\"");
            
            #line 360 "..\..\Software\licenses\SQLLicenses.aspx"
                                                                                                                                                                                                                                                                            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add new " +
                    "Server Group</a>\n        &nbsp;  <a href=\"");
            
            #line 361 "..\..\Software\licenses\SQLLicenses.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Links to the separate SQL license report page; it carries no id, so it does not
            // depend on the selected row.
            @__w.Write("Software/licenses/licensecalcSQL.aspx\" title=\"License report\" class=\"btn\" ><im" +
                    "g src=\"");
            
            #line 361 "..\..\Software\licenses\SQLLicenses.aspx"
                                                                                                                                                                                                                                                                                                                                                               @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Four columns: icon, name, a column of class dummy that carries the LicenseID, and
            // the delete icon. The script finds cells by their axis value, and it relies on the
            // delete link being the last column.
            @__w.Write("images/license.png\" width=\"16\" height=\"16\" />&nbsp;License report</a>\n     </d" +
                    "iv>\n       <div class=\"tblscroll\" >\n        <table id=\"tblsqllicenses\" width=" +
                    "\"290\" cellspacing=\"0\" cellpadding=\"0\" class=\"configtable editabletable selectab" +
                    "le\">\n                <thead>\n                    <tr>\n                      " +
                    "  <th width=\"16\"></th>\n                        <th width=\"213\">Server Group Na" +
                    "me</th>\n                        <th class=\"dummy\"></th>\n                        " +
                    "<th width=\"16\"></th>\n                    </tr>\n                </thead>\n    " +
                    "            <tbody>\n    ");
            
            #line 377 "..\..\Software\licenses\SQLLicenses.aspx"
            // One table row is written per DataRow, in the table's own order. TblSQLLicenses comes
            // from the base page and must be filled before rendering; a null table throws here.
            foreach(DataRow row in TblSQLLicenses.Rows) {
                
                #line default
                #line hidden
                @__w.Write("\n        <tr>\n            <td width=\"16\"><img src=\"");
                
                #line 379 "..\..\Software\licenses\SQLLicenses.aspx"
                @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("images/license.png\" width=\"16\" height=\"16\" alt=\"\"/></td>\n            <td c" +
                        "lass=\"required\" axis=\"Name\">");
                
                #line 380 "..\..\Software\licenses\SQLLicenses.aspx"
                                                      // HTML-encoded, so a name containing markup shows as
                                                      // text. A DBNull value becomes an empty cell.
                                                      @__w.Write(HttpUtility.HtmlEncode(row["Name"]));
                
                #line default
                #line hidden
                @__w.Write("</td>\n            <td class=\"dummy\" axis=\"LicenseID\">");
                
                #line 381 "..\..\Software\licenses\SQLLicenses.aspx"
                                                             // The click handler reads this cell's inner HTML to
                                                             // build the tab URLs and the Information tab link.
                                                             // The encoded text is what ends up in the query
                                                             // string.
                                                             @__w.Write(HttpUtility.HtmlEncode(row["LicenseID"]));
                
                #line default
                #line hidden
                // The delete link sits in the last cell, which the click selector excludes with
                // td:not(:last-child). Clicking delete therefore never reloads the details tabs.
                @__w.Write("</td>\n            <td style=\"text-align: center;\" width=\"16\"><a href=\"#\" rel=" +
                        "\"delsqllicense\" class=\"table-action-deletelink\"><img src=\"");
                
                #line 382 "..\..\Software\licenses\SQLLicenses.aspx"
                                                                                                                                                                        @__w.Write(LS.General.PathPrefix());
                
                #line default
                #line hidden
                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\" alt=\"\"/></a></td>\n        </" +
                        "tr>\n    ");
                
                #line 384 "..\..\Software\licenses\SQLLicenses.aspx"
            }
            
            #line default
            #line hidden
            // After the loop comes a blank row with the same four cells but an empty Name and
            // LicenseID. With zero records this is the first tbody row, so the script's opening
            // click reads an empty id.
            @__w.Write("\n\n        <tr class=\"dummy\">\n            <td width=\"16\"><img src=\"");
            
            #line 387 "..\..\Software\licenses\SQLLicenses.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("images/license.png\" width=\"16\" height=\"16\" alt=\"\"/></td>\n            <td cl" +
                    "ass=\"required\" axis=\"Name\"></td>\n            <td class=\"dummy\" axis=\"LicenseID" +
                    "\"></td>\n            <td style=\"text-align: center;\" width=\"16\"><a href=\"#\" re" +
                    "l=\"delsqllicense\" class=\"table-action-deletelink\"><img src=\"");
            
            #line 390 "..\..\Software\licenses\SQLLicenses.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The details panel starts hidden with display:none, and the ready script clears that
            // display value. The TabSQL_information id is what the script uses to append the first
            // row's id to the Information link.
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\" alt=\"\"/></a></td>\n        </tr" +
                    ">\n\n        </tbody>\n        </table>\n        \n        </div>\n        " +
                    "\n<div id=\"SqlServerDetails\" style=\"display: none;\" class=\"ui-tabs\">\n    <h3 i" +
                    "d=\"SqlServerDetailsTitle\">&nbsp;</h3>\n    <ul>\n        <li id=\"TabSQL_informati" +
                    "on\"><a href=\"");
            
            #line 397 "..\..\Software\licenses\SQLLicenses.aspx"
            // The four tab links come out in this order: info, servers, orders, docs. The click
            // handler rewrites them by position (nth-child 1 to 4), so reordering these items
            // would pair tabs with the wrong actions.
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("Software/licenses/LicenseActions.aspx?action=getsqlinfo\">Information</a></li>\n  " +
                    "      <li id=\"Li6\"><a href=\"");
            
            #line 398 "..\..\Software\licenses\SQLLicenses.aspx"
                  @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("Software/licenses/LicenseActions.aspx?action=getsqlservers\">Servers</a></li>\n    " +
                    "    <li id=\"Li7\"><a href=\"");
            
            #line 399 "..\..\Software\licenses\SQLLicenses.aspx"
                @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("Software/licenses/LicenseActions.aspx?action=getsqlorders\">Orders</a></li>\n     " +
                    "   <li id=\"Li8\"><a href=\"");
            
            #line 400 "..\..\Software\licenses\SQLLicenses.aspx"
             @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("Software/licenses/LicenseActions.aspx?action=getsqldocs\">Docs</a></li>\n    </ul>" +
                    "\n</div>     \n        \n        \n\n    \n<br  class=\"clear\"/>\n</div>" +
                    "\n\n</div>\n");
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(software_licenses_sqllicenses_aspx @__ctrl) {
            // The content templates added below are matched by name against placeholders in this
            // master page.
            @__ctrl.MasterPageFile = "~/Software/Software.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off, so the page keeps no view state between posts and the markup must
            // be rebuilt from TblSQLLicenses each time.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is set up before the templates are registered, so culture-aware code that
            // runs afterwards on this request uses it.
            this.InitializeCulture();
            // "HeadContent" and "MainContent" must equal the placeholder ids in the master page; a
            // name with no matching placeholder would leave its markup out.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1)
                        );
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2)
                        );
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Only whitespace literals are added at page level; with a master page, all visible
            // output comes from the two content templates.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base setup runs first, then the control tree is built, then the static
            // dependency list from the constructor is attached to this instance.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.software_licenses_sqllicenses_aspx.@__fileDependencies);
// Turns on request validation for this request. From here on, reading the form, query string or
// cookies throws HttpRequestValidationException if a value looks like markup or script.
this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns the same fixed value for every instance; the number is returned as is.
            return 337142851;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes straight to the base Page, which runs FrameworkInitialize and the rest of the
            // page lifecycle for this request.
            base.ProcessRequest(context);
        }
    }
}

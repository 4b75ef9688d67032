/*
 * Builds the asset groups configuration page as an ASP.NET page class that the runtime
 * instantiates to handle a request. The constructor records, once per application domain, the
 * markup, master and code paths the page depends on. FrameworkInitialize then builds the control
 * tree, attaches those dependencies and turns on request validation. The tree fills two
 * placeholders of the configuration master page with render delegates: one writes the styles and
 * client script into HeadContent, the other writes the IP location, static group and dynamic group
 * sections into MainContent. Server row tables seed the markup, and the script then loads group
 * members, filters and IP locations asynchronously.
 */
namespace ASP {
    #line 2 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 9 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
    
    #line default
    #line hidden
    
    #line 7 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
    
    #line default
    #line hidden
    
    #line 10 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 4 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 5 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 6 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 8 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    using System.Data;
    using System.Data.Common;
    
    
    /// <summary>
    /// Inherits the page logic and the row tables (Assetgroups, Assetstandardgroups,
    /// AssetgroupsDynamic, Assettypes) from the base class, which the render methods below read
    /// directly. IRequiresSessionState is a marker interface that makes the runtime load read-write
    /// session state before ProcessRequest runs. IHttpHandler lets the runtime dispatch a request
    /// straight to this type.
    /// </summary>
    public class configuration_assetgroups_default_aspx : global::configuration_Asset_Groups_Default, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance in the application domain. The first
        /// constructor call flips it to true after storing the dependency list, and every later
        /// instance skips rebuilding that list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list built once in the constructor. FrameworkInitialize
        /// adds it to each instance, so every request registers the same five paths without
        /// recomputing them.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_assetgroups_default_aspx() {
            // Sets the app-relative path that the page base uses to resolve "~" paths and relative
            // URLs, such as the master page path assigned in __BuildControlTree.
            this.AppRelativeVirtualPath = "~/configuration/Assetgroups/Default.aspx";
            // Only the first instance in the application domain enters this block. Later instances
            // reuse the stored dependencies, so the cost of wrapping them is paid once.
            if ((global::ASP.configuration_assetgroups_default_aspx.@__initialized == false)) {
                string[] dependencies;
                // The array size must match the number of entries filled below. Indexes 0 to 4 are
                // all assigned, so none of them is left null when the list is wrapped.
                dependencies = new string[5];
                // Lists the markup itself, both master pages in the chain, the main master's code
                // file and this page's code file. A change to any of them marks the compiled page
                // as out of date.
                dependencies[0] = "~/configuration/Assetgroups/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/Assetgroups/Default.aspx.cs";
                // Converts the virtual paths into the form the page base expects. The result is
                // stored as an object and handed back unchanged to AddWrappedFileDependencies in
                // FrameworkInitialize.
                global::ASP.configuration_assetgroups_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the dependencies are stored, so a later instance that sees true
                // also finds __fileDependencies filled.
                global::ASP.configuration_assetgroups_default_aspx.@__initialized = true;
            }
        }
        
        #line hidden
        /// <summary>
        /// Invoked through the CompiledTemplateBuilder registered for "HeadContent" in
        /// __BuildControlTree. Instead of adding child controls it attaches a render delegate, so
        /// the head content is written straight to the output during rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control __ctrl) {
            // From this point, rendering the placeholder container calls __RenderContent1 in place
            // of rendering child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        /// <summary>
        /// Writes the HeadContent placeholder as one long stream: a style block, then a script
        /// block with a document-ready handler and helper functions. Static text alternates with
        /// LS.General.PathPrefix() calls, so every prefixed image or page URL is assembled from a
        /// literal tail written right after the prefix. Two server-side branches decide how the
        /// dynamic group filters are preloaded. parameterContainer is not read.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Opens the title and the styles. The .filtercol search icon and the IP location filter icon use a
// root-absolute "/images/search.png" with no prefix, while the title bar background below is split
// around PathPrefix(). With a prefix such as "/site/", the emitted value reads
// url("/site/images/topbar.png").
__w.Write("\n    <title>AssetGroups | Configuration</title>\n    <style type=\"text/css\">\n        .filtercol\n        {\n            background: url(\"/images/search.png\") no-repeat scroll right center #FFFFFF;\n            border: 1px solid #CCCCCC;\n            font-size: 10px;\n            width: 100%;\n        }\n        a.disabled\n        {\n            color: grey;\n            cursor: default;\n        }\n        a.disabled:hover\n        {\n            text-decoration: none;\n        }\n        #assetgrouptable\n        {\n            min-width: 150px;\n        }\n        \n        #assetgrouptable tbody tr td:nth-child(1)\n        {\n            cursor: pointer;\n        }\n        #assetsingroupwrapper\n        {\n            width: 100%;\n        }\n        #assetsingroup\n        {\n            width: 100%;\n            empty-cells: show;\n            margin-top: -43px;\n        }\n        #assetsingroup tbody tr {\n            height: 24px;\n            line-height: 24px;\n        }\n        #assetsingroupscroll\n        {\n            width: 100%;\n            height: 250px;\n            overflow: auto;\n        }\n        \n        #assetsingroup tr td:nth-child(3)\n        {\n            min-width: 50px;\n        }\n        /* CHROME no text fix */\n        #assetsingroup tr td:nth-child(4)\n        {\n            min-width: 50px;\n        }\n        #assetsingroup tr td:nth-child(5)\n        {\n            min-width: 50px;\n        }\n        #assetsingroup tr td:nth-child(6)\n        {\n            min-width: 200px;\n        }\n        #assetsingroup tr td\n        {\n            overflow: hidden;\n            white-space: nowrap;\n            text-overflow: ellipsis;\n        }\n        \n        #assetsingrouptitle\n        {\n            background-image: url(\"");

            #line default
            #line hidden
            
            #line 122 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Whatever PathPrefix() returns lands directly before "images/topbar.png" inside the CSS url()
// string. It therefore needs to end with a path separator for the image URL to resolve.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Continues the stylesheet up to the fixed-header background, which again has its prefix injected.
// #groupname caps the displayed group name at 125px with an ellipsis, and #assetsingroupscroll
// gives the member table a 250px scrolling area under the separate fixed header.
__w.Write("images/topbar.png\");\n            background-repeat: repeat-x;\n            color: #333333;\n            float: left;\n            font-size: 12px;\n            font-weight: bold;\n            height: 16px;\n            white-space: nowrap;\n            text-align: left;\n            width: 100%;\n        }\n        #assetsingroupwrapper\n        {\n            border: 1px solid #B6B6B6;\n        }\n        #assetsingrouptitle div\n        {\n            float: right;\n        }\n        #groupname\n        {\n            white-space: nowrap;\n            text-overflow: ellipsis;\n            overflow: hidden;\n            max-width: 125px;\n            word-wrap: break-word;\n            display: block;\n        }\n        #pagesize\n        {\n            margin-right: 5px;\n            margin-top: -5px;\n        }\n        #assetsingroupfixedhead\n        {\n            background: url(\"");

            #line default
            #line hidden
            
            #line 163 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The .sorting_asc and .sorting_desc classes drawn by the next two fragments are the state that
// getassetsingroup reads back. Which header holds which class decides the orderby and dir
// parameters sent to the server.
__w.Write("images/table_header_gradient_1.png\") repeat scroll 0 0 transparent;\n            cursor: pointer;\n            border-bottom: 1px solid #B6B6B6;\n            text-align: left;\n        }\n\n        .sorting_asc\n        {\n            background: url(\"");

            #line default
            #line hidden
            
            #line 168 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Closes the ascending-sort icon rule and opens the descending one. Both icons sit right-aligned
// in the header cell.
__w.Write("images/sort_asc.png\") no-repeat scroll right center transparent;\n        }\n        .sorting_desc\n        {\n            background: url(\"");

            #line default
            #line hidden
            
            #line 171 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Ends the sort rules and defines the highlight used for selected rows in all three tables. The
// .topBar rule opens an unquoted url(), so the prefix written next must contain no characters that
// would end an unquoted CSS URL.
__w.Write("images/sort_desc.png\") no-repeat scroll right center transparent;\n        }\n        \n        tr.selectedrow\n        {\n            background-color: highlight;\n            color: highlighttext;\n        }\n        \n        #assetsingrouptitle div:first-child span\n        {\n            float: left;\n        }\n        \n        #filterTbl .centeredText {\n            text-align: center\n        }\n        \n        .topBar {\n            background-image: url(");

            #line default
            #line hidden
            
            #line 194 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Starts the script. window.locationspage (zero-based), window.iplocationsorder ("s1") and
// window.iplocationssort ("ASC") hold the IP location list state shared by the pager, sorter and
// filter handlers. window.iplocatonsfilter holds their debounce timer. The ready handler marks the
// menu entry active and builds the static and dynamic group tables through MakeConfigtablesArray.
// After a static group is deleted, its callback clicks the first remaining enabled row and shows
// or hides the member panel. For the dynamic table, the column 3 renderer turns each row into a
// "View Assets" link built from full[2] (the group id) and full[1] (the name).
__w.Write("images/topbar.png);\n            background-repeat: repeat-x;\n            height: 20px;\n            font-size: 12px;\n            font-weight: bold;\n            text-align: left;\n            color: #333333;\n            padding-left: 6px;\n            padding-top: 4px;\n            padding-bottom: 2px;\n            border-bottom: 1px solid #b6b6b6;\n            border-top: 1px solid #b6b6b6;\n        }\n        \n        #iprangelocations thead input {\n            background: #fff url(\"/images/search.png\") no-repeat scroll right center;\n            font-size: 10px;\n        }\n\n        #dynAssetGroupTbl .btn {\n            height: 12px;\n        }\n    </style>\n    <script type=\"text/javascript\">\n        window.tables = new Array();\n        window.locationspage = 0;\n        window.iplocatonsfilter = new Object();\n        window.iplocationssort = \"ASC\";\n        window.iplocationsorder = \"s1\";\n        $(document).ready(function () {\n\n            //set menu act\n            $(\"#navigationLeft a#assetgroups\").addClass(\"active\");\n            \n            window.tables[\"assetgrouptable\"] = MakeConfigtablesArray(\"#assetgrouptable\", \"AssetgroupsActions.aspx\", '', '',\n            function (data, action) {\n                if (action == \"delete\") {\n                    $('#assetgrouptable tbody tr:not(.dummy, .disabled) td').first().trigger('click');\n                    if ($('#assetgrouptable tbody tr.selectedrow').length == 0) $(\".assetsingroupwrapperhide\").hide();\n                    else $(\".assetsingroupwrapperhide\").show();\n                }\n            })[\"assetgrouptable\"];\n\n            window.tables[\"dynAssetGroupTbl\"] = MakeConfigtablesArray(\"#dynAssetGroupTbl\", \"AssetgroupsActions.aspx\",{\n                \"aoColumnDefs\": [\n                    {\n                        \"aTargets\": [3],\n                        \"mData\": \"\",\n                        \"mRender\": function (data, type, full) {\n                            var id = full[2];\n                            var temp = $(\"<div/>\");\n                            var value = $('<div />').html(full[1]).text();\n                            var link = $(\"<a />\", { text: \"View Assets\", class: \"btn\", target: \"_blank\", href: \"");

            #line default
            #line hidden
            
            #line 266 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The report link is absolute only if the prefix is. The group id and the encoded title are
// appended after this point in the script.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Decodes the HTML-encoded name through a detached div before encodeURIComponent, so "A&amp;B"
// becomes the query value "A%26B". After a dynamic delete, two remaining rows (header plus dummy)
// means no groups, so the filter pane is hidden. Clicking a static group cell other than the
// delete cell is ignored on locked rows; otherwise it moves the highlight, resets the page to 1
// and reloads members. Group id 0 hides Add/Remove. Filter keyups wait 500 ms. Next/Previous
// adjust #curpage, with Previous stopping at 1. The Remove handler joins the checked row ids with
// commas and strips the trailing one before posting.
__w.Write("Report/report.aspx?&det=dynamicGroup&@assetgroupid=\"+id+\"&title=\"+encodeURIComponent(value)});                               \n                            link.appendTo(temp);\n                            return temp.html();\n                        }\n                    }\n                ]\n            }, '', function (data, action) {\n                    if(action == \"delete\") {\n                        if($(\"#dynAssetGroupTbl tr\").length == 2){\n                            $(\".rightBlock\").hide();\n                        }\n                    }})[\"dynAssetGroupTbl\"];\n            \n            $(\"#assetgrouptable tbody tr:not(.disabled)\").first().addClass(\"selectedrow\");\n\n            CreateFixedhead();\n\n            //get assetsingroup onclick groupid\n            $(document).on(\"click\", \"#assetgrouptable tbody tr td:not(:last-child)\", function (event) {\n                if ($(this).closest(\"tr\").hasClass(\"disabled\")) return false;\n\n\n                $(\"#assetgrouptable tbody tr.selectedrow\").removeClass(\"selectedrow\");\n                $(this).closest(\"tr\").addClass(\"selectedrow\");\n                $(\"#assetsingrouptitle #curpage\").text(\"1\");\n                getassetsingroup();\n\n\n                var gid = $(this).closest(\"tr\").find(\"td[axis='groupID']\").text();\n                if (gid == 0) {\n                    $(\"#AddAssets\").hide();\n                    $(\"#removeassets\").hide();\n                } else {\n                    $(\"#AddAssets\").show();\n                    $(\"#removeassets\").show();\n                }\n            });\n\n            getassetsingroup();\n\n            //search\n            $(\"#assetsingroup thead input.filtercol\").on(\"keyup\", function (event) {\n                clearTimeout(window.timeout);\n                window.timeout = setTimeout(function () {\n                    $(\"#assetsingrouptitle #curpage\").text(\"1\"); //reset page\n                    getassetsingroup();\n                }, 500);\n\n            });\n            $(\"#assetsingroup thead select.filtercol\").on(\"change\", function (event) {\n                $(\"#assetsingrouptitle #curpage\").text(\"1\"); //reset page\n                getassetsingroup();\n            });\n            $(\"#pagesize\").on(\"change\", function () {\n                $(\"#assetsingrouptitle #curpage\").text(\"1\"); //reset page\n                getassetsingroup();\n            });\n            //paging\n            $(\"#assetsingrouptitle #nextp\").on(\"click\", function (event) {\n                event.preventDefault();\n                if ($(this).hasClass(\"disabled\")) return;\n                $(\"#prevp\").removeClass(\"disabled\");\n\n                var p = parseInt($(\"#assetsingrouptitle #curpage\").text());\n                $(\"#assetsingrouptitle #curpage\").text(++p);\n                getassetsingroup();\n            });\n            $(\"#assetsingrouptitle #prevp\").on(\"click\", function (event) {\n                event.preventDefault();\n                var p = parseInt($(\"#assetsingrouptitle #curpage\").text());\n                if (p == 1) return;\n                $(\"#assetsingrouptitle #curpage\").text(--p);\n                if (p == 1) $(\"#prevp\").addClass(\"disabled\");\n                getassetsingroup();\n            });\n            //orderby\n            $(\"#assetsingroup thead tr:nth-child(1) th:not(:first-child,:nth-child(2))\").on(\"click\", function (event) {\n                var th = $(this);\n                if (th.hasClass(\"sorting_desc\")) {\n                    $(\"#assetsingroup th\").removeClass(\"sorting_desc\");\n                    $(\"#assetsingroup th\").removeClass(\"sorting_asc\");\n                    th.addClass(\"sorting_asc\");\n                } else {\n                    $(\"#assetsingroup th\").removeClass(\"sorting_desc\");\n                    $(\"#assetsingroup th\").removeClass(\"sorting_asc\");\n                    th.addClass(\"sorting_desc\");\n                }\n                $(\"#assetsingrouptitle #curpage\").text(\"1\"); //reset page\n                getassetsingroup();\n\n            });\n            //checkall\n            $(\"#assetsingroup input#selectAllInGroup\").on(\"change\", function (event) {\n                if (this.checked) {\n                    $(\"#assetsingroup tbody tr\").addClass('selectedrow');\n                    $(\"#assetsingroup tbody tr:visible input.chkrem\").prop(\"checked\", true);\n                }\n                else {\n                    $(\"#assetsingroup tbody tr\").removeClass('selectedrow');\n                    $(\"#assetsingroup tbody tr:visible input.chkrem\").prop(\"checked\", false);\n                }\n            });\n\n            //remove assets from group\n            $(\"a#removeassets\").on(\"click\", function (event) {\n                event.preventDefault();\n\n                var arr = \"\";\n                var all = $(\"#assetsingroup tbody tr:visible input.chkrem:checked\");\n                all.each(function (key, obj) {\n                    arr += ($(this).closest(\"tr\").attr(\"id\") + \",\");\n                });\n                if (all.length == 0) return false;\n\n                CustomConfirmdialog('Are you sure you want to remove ' + all.length + ' Assets from ' + $(\"#groupname\").html() + '?', function (data) {\n                    if (data) {\n                        $.post(\"AssetgroupsJson.aspx?action=deletefromgroup\", { \"id\": arr.substring(0, arr.length - 1) }, function (parameters) {\n                            getassetsingroup();\n                        });\n                    }\n                    else return false;\n                });\n            });\n            //Add assets to group popup\n            $(\"#AddAssets\").on(\"click\", function (event) {\n                event.preventDefault();\n                var gid = $(\"#assetgrouptable tbody tr.selectedrow td[axis='groupID']\").text();\n                dialogassets(\"AssetgroupsJson.aspx?action=addassets&to=\" + gid);\n            });\n\n            ");

            #line default
            #line hidden
            
            #line 392 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
             // Runs on the server while rendering. When dynamic groups exist and the request
             // carries no dynGroupID, script is emitted that preloads the first group's filters.
             // With zero rows the block is skipped, so Rows[0] is never read. Request[...]
             // searches the query string, form, cookies and server variables in that order.
             if (AssetgroupsDynamic.Rows.Count != 0 && Request["dynGroupID"] == null) {

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Opens a script string literal. The id from the first dynamic row is written into it next.
__w.Write("\n                var id=\"");

            #line default
            #line hidden
            
            #line 394 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Writes the first dynamic group's AssetGroupID as stored in the row table. Its value closes the
// string that the filter URL below appends.
__w.Write(AssetgroupsDynamic.Rows[0]["AssetGroupID"]);

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Loads the filter markup for that id into #filterBox with a jQuery .load GET call.
__w.Write("\";\n                $(\"#filterBox\").load(\"");

            #line default
            #line hidden
            
            #line 395 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Prefixes the actions page path, so the loaded URL is relative to whatever PathPrefix() returns.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// After requesting the filters, marks the first real dynamic row as selected, matching the group
// whose filters were just requested.
__w.Write("configuration/AssetGroups/AssetGroupsActions.aspx?action=loadFilters&assetGroupID=\" + id);\n                $(\"#dynAssetGroupTbl tbody tr:first\").addClass(\"selectedrow\");\n                ");

            #line default
            #line hidden
            
            #line 397 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
             }
            
            #line default
            #line hidden
            
            #line 398 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
             // The opposite condition to the block above, so at most one preload path is emitted.
             // A request with dynGroupID selects that group even when the table is empty, while an
             // absent parameter with no rows emits neither.
             if (Request["dynGroupID"] != null) {

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("\n                var row = $(\"#dynAssetGroupTbl tbody tr td[axis='groupID']:Contains('");

            #line default
            #line hidden
            
            #line 400 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// HTML-encodes the request value first and then escapes it for a JavaScript string, so it can sit
// inside the single-quoted :Contains('...') selector. A plain id such as 42 passes through
// unchanged and yields :Contains('42').
__w.Write(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Request["dynGroupID"])));

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Climbs from the matched groupID cell to its row and passes it to swapDynamicGroup, which loads
// that group's filters and highlights the row.
__w.Write("')\").parent();\n                swapDynamicGroup(row);\n            ");

            #line default
            #line hidden
            
            #line 402 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
            }
            
            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Binds the AD import button. Each click appends a fresh #DialogLoader to the body and loads the
// import form into it. The close and Cancel handlers later destroy and remove it, so repeated
// clicks do not stack dialogs.
__w.Write("\n            \n           $(\"#ImportADBtn\").on(\"click\", function(e) {\n             e.preventDefault();\n             $(\"body\").append(\"<div id='DialogLoader'></div>\");\n             $(\"#DialogLoader\").load(\"");

            #line default
            #line hidden
            
            #line 405 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The prefix begins the URL whose query carries the action name and the server name.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Selects the AD import screen and leaves the servername parameter open for the encoded value
// written next.
__w.Write("configuration/AssetGroups/AssetgroupsActions.aspx?action=loadimportrangesADScreen&servername=");

            #line default
            #line hidden
            
            #line 405 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// URL-encodes servername for the query string and then HTML-encodes the result. A name such as "dc
// 01" becomes "dc+01", which HTML encoding leaves as it is.
__w.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(servername)));

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The AD dialog opens only in the .load callback, after the form markup has arrived. OK submits
// #ImportRangesAD as a normal form post. Still inside the ready handler, the IP location pager is
// shown only when the server reported more than 100 locations; for 250 the label reads "1 - 100 /
// 250". A window resize recomputes the fixed header widths. dialogassets then starts by removing
// any earlier loading overlay, so at most one exists.
__w.Write("\", function() {\n                 $(\"#DialogLoader\").dialog({\n                     maxHeight: $(window).height(),\n                     modal: \"true\",\n                     title: \"Import\",\n                     width: \"350px\",\n                     resizable: false,\n                     close: function() {\n                         $(\"#DialogLoader\").dialog('destroy');\n                         $(\"#DialogLoader\").remove();\n                     },\n                     buttons: {\n                         \"OK\": function() {\n                             $(\"#ImportRangesAD\").submit();\n                         },\n                         \"Cancel\": function() {\n                             $(\"#DialogLoader\").dialog('destroy');\n                             $(\"#DialogLoader\").remove();\n                         }\n                     }\n                 });\n             });\n         });\n\n        if ($('#iplocationscount').val() > 100) {\n            $('.iplocationpager').show();\n            $('.targetsshown').html('1 - ' + ($('#iplocationscount').val() < 100 ? $('#iplocationscount').val() : '100') + ' / ' + $('#iplocationscount').val());\n        }\n\n        $(window).resize(function() {\n            CreateFixedhead();\n        });\n    });\n\n        function dialogassets(src) {\n\n            //open loading dialogscreen\n            $(\"#loadingDialogAppend\").remove();\n            $(\"body\").append(\"<div id='loadingDialogAppend' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;'><img style='position:fixed;top:50%;left:50%; z-index: 1003;' src='");

            #line default
            #line hidden
            
            #line 450 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Writes the prefix into the src of the full-screen loading spinner. Escaped closing tags keep the
// HTML parser from ending the script block inside the string.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Removes any previous #DialogLoader before appending a new one. Both the AD import dialog and
// this one use that id, so only one dialog can exist at a time.
__w.Write("images/loading.gif' \\/><\\/div>\");\n\n            $(\"#DialogLoader\").remove();\n            $(\"body\").append(\"<div id='DialogLoader' style='min-width: 350px;' ><img src='");

            #line default
            #line hidden
            
            #line 453 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Prefixes the placeholder spinner that fills the dialog until the assets form finishes loading.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The dialog is created closed and opens only after .load(src) completes, and the loading overlay
// is removed at that point. OK serializes the loaded form, covers it with a white overlay and
// posts to the same src. On success it closes, removes the dialog and reloads members. On failure
// it alerts "Please add a group first". Enter in any dialog input clicks the Ok button.
// CreateFixedhead clones the member table head into a separate table above the scroll area only
// once, forwarding its clicks, filters and select-all to the hidden originals, then copies column
// widths across.
__w.Write("images/loading.gif' /></div>\");\n\n            $(\"#DialogLoader\").dialog({\n                maxHeight: $(window).height(),\n                autoOpen: false,\n                modal: \"true\",\n                width: \"900px\",\n                title: \"Add Assets to group\",\n                resizable: false,\n                draggable: false,\n                buttons: {\n                    \"Ok\": function () {\n                        var form = $(\"#DialogLoader\").find(\"form\");\n                        var serial = form.serialize();\n                        //Add saving overlay\n                        $(\"#DialogLoader\").append(\"<div class='loading' style='width:100%; height:100%; background-color:white; opacity:0.7; position:absolute; top:0;left:0;'><\\/div>\");\n\n                        //Save Dialog\n                        $.post(src, serial, function (data) {\n                            $(\"#DialogLoader #ToAppend\").val(data);\n                            $(\"#DialogLoader\").dialog('close');\n                            $(\"#DialogLoader\").remove();\n                            getassetsingroup();\n\n                        }).fail(function (xhr, status, error) {\n                            //alert(xhr.responseText);\n                            alert(\"Please add a group first\");\n                            $(\"#DialogLoader\").dialog(\"close\");\n                            $(\"#DialogLoader\").remove();\n                        });\n                        return false;\n                    },\n                    \"Cancel\": function () {\n                        $(this).dialog(\"close\");\n                        $(\"#DialogLoader\").remove();\n                    }\n                },\n                close: function (event, ui) { $(\"#DialogLoader\").remove(); }\n\n            });\n            $(\"#DialogLoader\").load(src, function () {\n                //disable ENTER SUBMIT and trigger 'Ok' onclick\n                $('#DialogLoader input').keypress(function (e) {\n                    if (e.which == 13) {\n                        e.preventDefault();\n                        $(\":button:contains('Ok')\").trigger(\"click\");\n                    }\n                });\n                $(\"#DialogLoader\").dialog(\"open\");\n                //close loading dialogscreen\n                $(\"#loadingDialogAppend\").remove();\n            });\n       }\n\n        function CreateFixedhead() {\n            $(\"#assetsingroup thead\").show();\n            if($('#assetsingroupfixedhead').length === 0) {\n                var head = $(\"#assetsingroup thead\").clone();\n                var table = '<table id=\"assetsingroupfixedhead\"><\\/table>';\n                table = $(table).append(head);\n                $(\"#assetsingroupscroll\").before(table);\n\n                $(\"#assetsingroupfixedhead thead tr:first th\").on(\"click\", function (event) {\n                    var index = $(this).index() + 1;\n\n                    $(\"#assetsingroup thead tr:first th:nth-child(\" + index + \")\").trigger(\"click\");\n                    //sorting icon\n                    var th = $(this);\n                    if (th.hasClass(\"sorting_desc\")) {\n                        $(\"#assetsingroupfixedhead th\").removeClass(\"sorting_desc\");\n                        $(\"#assetsingroupfixedhead th\").removeClass(\"sorting_asc\");\n                        th.addClass(\"sorting_asc\");\n                    } else {\n                        $(\"#assetsingroupfixedhead th\").removeClass(\"sorting_desc\");\n                        $(\"#assetsingroupfixedhead th\").removeClass(\"sorting_asc\");\n                        th.addClass(\"sorting_desc\");\n                    }\n                });\n\n                //search\n                $(\"#assetsingroupfixedhead thead input.filtercol\").on(\"keyup\", function (event) {\n\n                    //copy val\n                    $(\"#assetsingroup thead tr:nth-child(2) th:nth-child(\" + ($(this).parent().index() + 1) + \") input.filtercol\").val(this.value);\n                    //trigger\n                    $(\"#assetsingroup thead input.filtercol\").trigger(\"keyup\");\n                });\n                $(\"#assetsingroupfixedhead thead select.filtercol\").on(\"change\", function (event) {\n                    //copy val\n                    $(\"#assetsingroup thead select.filtercol\").val(this.value);\n                    //trigger\n                    $(\"#assetsingroup thead select.filtercol\").trigger(\"change\");\n                });\n                //chackall\n                $(\"#assetsingroupfixedhead thead input#selectAllInGroup\").on(\"change\", function (event) {\n\n                    if ($(this).prop(\"checked\")) $(\"#assetsingroup thead input#selectAllInGroup\").prop(\"checked\", true);\n                    else $(\"#assetsingroup thead input#selectAllInGroup\").prop(\"checked\", false);\n                    $(\"#assetsingroup thead input#selectAllInGroup\").trigger(\"change\");\n\n                });\n            }\n\n            $(\"#assetsingroup thead tr:first-child th\").each(function() {\n                $('#assetsingroupfixedhead tr:first-child th:nth-child(' + ($(this).index() + 1) + ')').css('width', parseInt($(this).width()) + 'px');\n            });\n        }\n\n\n        function adjustheader() {\n            $(\"#assetsingroupfixedhead thead tr:first th\").each(function (key, obj) {\n                var w = $(\"#assetsingroup tbody tr:first td:nth-child(\" + (key + 1) + \")\").width();\n                $(this).css(\"width\", w + \"px\");\n            });\n        }\n\n        function getassetsingroup() {\n            var gid = $(\"#assetgrouptable tbody tr.selectedrow td[axis='groupID']\").text();\n            if (gid == \"\") $(\".assetsingroupwrapperhide\").hide();\n            else $(\".assetsingroupwrapperhide\").show();\n\n            var title = $(\"#assetgrouptable tbody tr.selectedrow td.assetgr\").text();\n            if (title == \"Press 'Enter' to save\") title = $(\"#assetgrouptable tbody tr.selectedrow td.assetgr form input\").val();\n\n            $(\"span#groupname\").text(title);\n            \n            $(\"input#selectAllInGroup\").prop(\"checked\", false);\n            \n            if(gid != \"\"){\n                var top = parseInt($(\"#pagesize\").val());\n\n                //assetsingroup\n                var url = \"");

            #line default
            #line hidden
            
            #line 545 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The member request URL begins with the prefix. The page size, group id, filters, order and page
// are appended in the script that follows.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Filter values go out as s0 to s7 by their position among the eight filter controls, so Asset is
// s0 and the type select is s2. orderby is the sibling index of the ascending header, for example
// 2 for Asset. With none ascending, the descending header is used and dir=desc added, so
// descending Domain sends dir=desc&orderby=3. Setting cache to false globally appends a timestamp
// to this and later GETs. Each returned row gives the tr id in row[0], an icon file in row[1] and
// cell text in row[2] through row[9].
__w.Write("configuration/AssetGroups/AssetGroupsJson.aspx?action=getassetsingroup&top=\" + top;\n                //add groupid ->axis=\"groupID\"\n\n                url += (\"&id=\" + gid);\n                \n                //add search\n                $(\"#assetsingroup thead .filtercol\").each(function (key, obj) {\n                    url += (\"&s\" + key + \"=\" + obj.value);\n                });\n                \n                //add orderby\n                var orderby = $(\"#assetsingroup thead th.sorting_asc\").index();\n                if (orderby == -1) {\n                    orderby = $(\"#assetsingroup thead th.sorting_desc\").index();\n                    url += \"&dir=desc\";\n                }\n                url += (\"&orderby=\" + orderby);\n                //add page\n                var p = $(\"#assetsingrouptitle #curpage\").text();\n                url += (\"&page=\" + p);\n\n                //getjson\n                $.ajaxSetup(({ cache: false }));\n                $.getJSON(url, function (data) {\n                    var buffer = \"\";\n                    $.each(data.AddedRows, function (key, row) {\n                        buffer += \"<tr id=\" + row[0] + \"><td><input type='checkbox' class='chkrem' ><\\/td><td><img src='");

            #line default
            #line hidden
            
            #line 575 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Prefixes the icon path for each member row. row[1] is appended as a file name under images/.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The total comes from data.Emsg. With page 2, size 100 and 150 assets: first shown = 101, last =
// min(200, 150) = 150, label "101-150/150", page count ceil(150/100) = 2, and Next is disabled
// because last equals total. With 0 assets the label is "1-0/0" and Next is disabled. Checkbox
// clicks toggle the row highlight, and clicking the icon cell clicks that row's checkbox.
// swapDynamicGroup ignores the dummy row and trims the id cell because it is written with
// surrounding whitespace.
__w.Write("images/\" + row[1] + \"' width='16' height='16' alt='' /><\\/td><td>\" + row[2] + \"<\\/td><td>\" + row[3] + \"<\\/td><td>\" + row[4] + \"<\\/td><td>\" + row[5] + \"<\\/td><td>\" + row[6] + \"<\\/td><td>\" + row[7] + \"<\\/td><td>\" + row[8] + \"<\\/td><td>\" + row[9] + \"<\\/td><\\/tr>\";\n                    });\n                    $(\"#assetsingroup tbody tr\").remove();\n                    $(\"#assetsingroup tbody\").append(buffer);\n\n\n                    //calc totals\n                    var nrassets = parseInt(data.Emsg);\n                    var pInt = ((parseInt(p) - 1) * top) + 1;\n                    top *= parseInt(p);\n                    if (nrassets < top) top = nrassets;\n                    $(\"#assetsingroup_total\").text(pInt + \"-\" + top + \"/\" + nrassets);\n\n                    $('#curpagenottotal').text(Math.ceil(nrassets / parseInt($('#pagesize').val())));\n\n                    //disable next page\n                    if (top == nrassets) $(\"#nextp\").addClass(\"disabled\");\n                    else $(\"#nextp\").removeClass(\"disabled\");\n\n                    //adjust fixed header colwidths\n                    adjustheader();\n\n\n                });\n            }\n        }\n\n        $(document).on('change, click', '.chkrem', function () {\n            if ($(this).prop('checked')) $(this).parent().parent().addClass('selectedrow');\n            else $(this).parent().parent().removeClass('selectedrow');\n        });\n\n        $(document).on('click', '#assetsingroup tbody tr td:nth-child(2)', function () {\n            $(this).parent().find('input').trigger('click');\n        });\n\n        //Load dynamic group filters\n        $(document).on(\"click\", \"#dynAssetGroupTbl tbody td:not(:last-child)\", function () {\n            swapDynamicGroup($(this).parent());\n        });\n        \n        function swapDynamicGroup(row) {\n            if (!$(row).hasClass(\"dummy\")) {\n                id = $.trim(row.find(\"td[axis='groupID']\").text());\n                $(\"#filterBox\").load(\"");

            #line default
            #line hidden
            
            #line 622 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Prefixes the filter loader URL used whenever a dynamic group row is chosen.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The highlight removal is page-wide, so the selected static group row and checked member rows
// lose their highlight too. The IP location pager clamps the page at 0 and debounces page changes
// by 100 ms. Filter keyups reset to page 0 and wait 500 ms. Each handler clears the pending timer
// before setting a new one. loadIPLocations remembers the focused element so focus can return
// after the wrapper is replaced.
__w.Write("configuration/AssetGroups/AssetGroupsActions.aspx?action=loadFilters&assetGroupID=\" + id);\n                $(\".selectedrow\").removeClass(\"selectedrow\");\n                row.addClass(\"selectedrow\");\n            } else {\n                $(\"#packageDetails\").empty();\n            }\n        }\n\n        $(document).on('click', '.prevtargetpage', function(e) {\n            e.preventDefault();\n            window.locationspage--;\n            if(window.locationspage < 0) window.locationspage = 0;\n            clearTimeout(window.iplocatonsfilter);\n            window.iplocatonsfilter = setTimeout(function() {\n                loadIPLocations();\n            }, 100);\n        });\n    \n        $(document).on('click', '.nexttargettpage', function(e) {\n            e.preventDefault();\n            window.locationspage++;\n            clearTimeout(window.iplocatonsfilter);\n            window.iplocatonsfilter = setTimeout(function() {\n                loadIPLocations();\n            }, 100);\n        });\n\n        $(document).on('keyup', '#iprangelocations input', function() {\n            window.locationspage = 0;\n            clearTimeout(window.iplocatonsfilter);\n            window.iplocatonsfilter = setTimeout(function() {\n                loadIPLocations();\n            }, 500);\n        });\n\n        function loadIPLocations() {\n            var activefilter = $(document.activeElement);\n            ShowLoading();\n            $('#iprangelocations_wrapper').load('");

            #line default
            #line hidden
            
            #line 665 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Prefixes the loadiplocations URL. Passing a data object to jQuery .load makes it send a POST.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The paging math uses a fixed 100 rows per page. For page index 2 and a count of 350 the label is
// "201 - 300 / 350", and Next is hidden once count <= 100 * (page + 1). The string from .val() is
// coerced to a number in these comparisons. The caret is restored by setSelectionRange at twice
// the length, which the browser clamps to the end. The try block absorbs inputs that reject
// selection ranges.
__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=loadiplocations', { page: window.locationspage, name: $('#iplocfilter1').val(), start: $('#iplocfilter2').val(), end: $('#iplocfilter3').val(), share: $('#iplocfilter4').val(), sharename: $('#iplocfilter5').val(), order: window.iplocationsorder, sort: window.iplocationssort }, function() {\n                if($('#iplocationscount').val() > 100) {\n                    $('.iplocationpager').show();\n                    $('.targetsshown').html((100 * window.locationspage + 1) + ' - ' + ($('#iplocationscount').val() < (100 * (window.locationspage + 1)) ? $('#iplocationscount').val() : (100 * (window.locationspage + 1))) + ' / ' + $('#iplocationscount').val());\n                } else {\n                    $('.iplocationpager').hide();\n                }\n                if(window.locationspage > 0) $('.prevtargetpage').css('visibility', 'visible');\n                else $('.prevtargetpage').css('visibility', 'hidden');\n                if($('#iplocationscount').val() <= (100 * (window.locationspage + 1))) $('.nexttargettpage').css('visibility', 'hidden');\n                else $('.nexttargettpage').css('visibility', 'visible');\n\n                $('#' + activefilter.attr('id')).focus();\n                if ($('#' + activefilter.attr('id')).get(0) != undefined) {\n                    try{\n                        if ($('#' + activefilter.attr('id')).get(0).setSelectionRange) {\n                            var len = $('#' + activefilter.attr('id')).val().length * 2;\n                            $('#' + activefilter.attr('id')).get(0).setSelectionRange(len, len);\n                        } else {\n                            $('#' + activefilter.attr('id')).val($('#' + activefilter.attr('id')).val());\n                        }\n                    }catch(eee) {}\n                }\n\n                HideLoading();\n            });\n        }\n\n        function ShowLoading() {\n            $(\"#loadingDialog\").show();\n            $(\"#loadingDialog2\").show();\n        }\n        function HideLoading() {\n            $(\"#loadingDialog\").hide();\n            $(\"#loadingDialog2\").hide();\n        }\n\n        $(document).on('click', '.deliplocation', function(e) {\n            var element = $(this);\n            e.preventDefault();\n            CustomConfirmdialog('Are you sure you want to remove this row?', function (datax) {\n                if (datax) {\n                    $.post('");

            #line default
            #line hidden
            
            #line 702 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Prefixes the delete endpoint for IP locations, posted only after the confirm dialog returns
// true.
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 13 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The range to delete is identified by the inner HTML of the row's Realstart and Realend cells,
// not by a row id. The reply is parsed as JSON, and Error shows Emsg instead of reloading.
// Clicking the same sorter column flips ASC/DESC, while a new column starts at ASC. The key is "s"
// plus the column index, and the pending filter timer is cleared so the load runs at once. The
// add-range dialog posts to the link's href and reloads the list unless the JSON reply reports an
// error.
__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=deliplocation', {Realstart: element.parent().parent().find('td[axis=\"Realstart\"]').html(), Realend: element.parent().parent().find('td[axis=\"Realend\"]').html() }, function(data) {\n                        data = JSON.parse(data);\n                        if(data.Error) {\n                            CustomAlert(data.Emsg, 'Error', 'error');\n                        }\n                        else loadIPLocations();\n                    });\n                }\n                else return false;\n            });\n        });\n\n        $(document).on('click', '.iplocsorter', function() {\n            if(window.iplocationsorder === 's' + $(this).index()) window.iplocationssort = window.iplocationssort === \"ASC\" ? \"DESC\" : \"ASC\";\n            else window.iplocationssort = \"ASC\";\n            window.iplocationsorder = 's' + $(this).index();\n            clearTimeout(window.iplocatonsfilter);\n            loadIPLocations();\n        });\n\n        $(document).on('click', '#addiprange', function (e) {\n            e.preventDefault();\n                StandardDialog($(this).attr('href'), 'Add IP range location', function (data) {\n                var r = $.parseJSON(data);\n                if (r.Error) {\n                    $(\".ui-dialog-buttonpane .verror\").remove();\n                    $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\n                    return false;\n                }\n                else loadIPLocations();\n            });\n        });\n    </script>\n");

            #line default
            #line hidden
        }
        
        #line hidden
        /// <summary>
        /// Invoked through the builder registered for "MainContent" and attaches the second render
        /// delegate, so the body is streamed instead of built as controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control __ctrl) {
            // Rendering the MainContent container now calls __RenderContent2.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        /// <summary>
        /// Writes the page body in three sections: IP range locations (list rendered on the server
        /// via Server.Execute), static asset groups (locked default rows, editable rows, a dummy
        /// template row, and the member panel) and dynamic asset groups (table plus filter pane).
        /// The element ids and axis attributes written here are the hooks the head script queries.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Both loading elements start with display:none. ShowLoading and HideLoading toggle them around
// each IP location reload, the second sitting above the overlay by z-index.
__w.Write("\n    <div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001; display: none;'></div>\n    <div id='loadingDialog2' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009; display: none;'><img style='float:left;margin-right:5px;' src='");

            #line default
            #line hidden
            
            #line 716 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Starts the IP range locations section with its title bar and help link.
__w.Write("images/loading.gif' width=\"24\" height=\"24\"/><div style='float:left;'>Processing ...</div></div>\n\n    \n    <div class=\"configbartop\">IP Address Range locations <a href=\"https://help.example/grouping-assets\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");

            #line default
            #line hidden
            
            #line 719 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Ends the help link and starts the hint icon beside the section's description.
__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>\n        <img src=\"");

            #line default
            #line hidden
            
            #line 720 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The next anchor's href is the add-range form URL that the #addiprange click handler hands to
// StandardDialog.
__w.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" />\n        <span style=\"color: #3300FF\">IP Locations can be used to give your IP ranges and VLANs\n            a unique name in reports and widgets.</span><br class=\"clear\" />\n        <br />\n        <a href=\"");

            #line default
            #line hidden
            
            #line 723 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The id addiprange is what the delegated click handler binds to. The rel names the IP location
// table.
__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=frmaddiprangelocation\" class=\"btn AddForm\" title=\"Add IP range location\" rel=\"iprangelocations\" id=\"addiprange\"><img src=\"");

            #line default
            #line hidden
            
            #line 723 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// #ImportADBtn is the button the ready handler binds to the AD import dialog. Its href of "#" is
// suppressed by preventDefault.
__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;Add IP range location</a> \n        <a class=\"btn\" title=\"Import From AD\" href=\"#\" id=\"ImportADBtn\" style=\"margin-left: 5px\"><img src=\"");

            #line default
            #line hidden
            
            #line 724 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Adds the package import button next to the AD import button.
__w.Write("images/import.png\" style=\"width: 13px\"/><span>&nbsp;Import from AD</span></a>\n        <a class=\"btn\" title=\"Import Package\" href=\"#\" id=\"importBtn\" style=\"margin-left: 5px\"><img src=\"");

            #line default
            #line hidden
            
            #line 725 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Links the downloadable spreadsheet template for the import, built from the prefix and a path
// with a space in it.
__w.Write("images/import.png\" style=\"width: 13px\"/><span>&nbsp;Import</span></a>\n        &nbsp;&nbsp;<a href=\"");

            #line default
            #line hidden
            
            #line 726 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("templates/IP Location Import.xlsx\" target=\"_blank\"><img alt=\"\" src=\"");

            #line default
            #line hidden
            
            #line 726 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The upper pager starts hidden, and its Previous link starts invisible. The script shows the
// pager only above 100 locations and toggles Previous visibility by page index.
__w.Write("images/page_excel.png\" align=\"absmiddle\"/>&nbsp;Download import template</a>            \n        <br />\n        <br />\n        <div style=\"float: left; margin-top: 5px; display: none;\" class=\"iplocationpager\">\n            <a class=\"prevtargetpage notshown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7px; margin-top: 7px; visibility: hidden;\">\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");

            #line default
            #line hidden
            
            #line 732 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The .targetsshown paragraph is empty until the script fills it with the "first - last / total"
// range.
__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>\n                    Previous\n            </a>\n            <p class=\"targetsshown\" style=\"font-weight: bold; float: left;\"></p>\n            <a class=\"nexttargettpage nextbtn notshown\" style=\"float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">\n                Next\n                <img width=\"12\" height=\"12\" align=\"middle\" src=\"");

            #line default
            #line hidden
            
            #line 736 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// #iprangelocations_wrapper is the element loadIPLocations replaces on every reload.
// Server.Execute fills it for the first render.
__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px;\"/>\n            </a>\n            <br class=\"clear\"/>\n            <br class=\"clear\"/>\n        </div>\n        <div id=\"iprangelocations_wrapper\">\n            ");

            #line default
            #line hidden
            
            #line 741 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
            // Runs the actions page within this request with order=s1 and no page, matching the
            // script's starting state of page 0 ordered by "s1". The first server render therefore
            // agrees with what a client reload would show.
            Server.Execute(LS.General.PathPrefix() + "configuration/Assetgroups/AssetgroupsActions.aspx?action=loadiplocations&order=s1");
            
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// A second pager below the list uses the same classes as the top one. The class-based script
// updates both at once.
__w.Write("\n        </div>\n        <br class=\"clear\"/>\n      <div style=\"float: left; margin-top: 5px; display: none;\" class=\"iplocationpager\">\n        <a class=\"prevtargetpage notshown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7px; margin-top: 7px; visibility: hidden;\">\n            <img width=\"12\" height=\"12\" align=\"middle\" src=\"");

            #line default
            #line hidden
            
            #line 752 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"/>\n                Previous\n        </a>\n        <p class=\"targetsshown\" style=\"font-weight: bold; float: left;\"></p>\n        <a class=\"nexttargettpage nextbtn notshown\" style=\"float: left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">\n            Next\n            <img width=\"12\" height=\"12\" align=\"middle\" src=\"");

            #line default
            #line hidden
            
            #line 756 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Starts the Static Asset Groups section.
__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px;\"/>\n        </a>\n      </div>\n    <br class=\"clear\" />\n    \n    <div class=\"configbar\">\n        Static Asset Groups <a href=\"https://help.example/grouping-assets\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");

            #line default
            #line hidden
            
            #line 761 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>\n    <div class=\"content\">\n        <img src=\"");

            #line default
            #line hidden
            
            #line 762 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The Add Static Group link carries rel="assetgrouptable", naming the table the add action
// targets.
__w.Write("images/lightbulb.png\" width=\"16\" height=\"16\"\n            align=\"absbottom\" />\n        <span style=\"color: #3300FF\">Each Asset can belong to one or more Asset Groups.</span>\n        <br class=\"clear\" />\n        <br class=\"clear\" />\n        <table width=\"100%\">\n            <tr>\n                <td style=\"width: 150px; height: 20px;\">\n                    <a href=\"");

            #line default
            #line hidden
            
            #line 768 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The Add/Remove buttons sit in a cell classed assetsingroupwrapperhide, so getassetsingroup hides
// them whenever no group is selected. The group table has five columns: icon, name, count, id and
// delete. Count and id are classed dummy.
__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=frmAddGroup\" class=\"btn AddForm\" title=\"Add Assetgroup\"\n                        rel=\"assetgrouptable\" data-cy=\"assetgroups-addstaticgroup\">\n                        <img src=\"../../images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;Add Static Group</a><br />\n                </td>\n                <td style=\"height: 20px;\" class=\"assetsingroupwrapperhide\">\n                    <a href=\"#\" class=\"btn\" id=\"AddAssets\" title=\"Add Assetgroup\">\n                        <img src=\"../../images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;Add Assets</a> <a href=\"#\" class=\"btn\" id=\"removeassets\">\n                            <img src=\"../../images/delete.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;Remove selected assets </a>\n                </td>\n            </tr>\n            <tr>\n                <td style=\"vertical-align: top;width: 100px;\">\n                    <table class=\"configtable configtableGO selectable\" id=\"assetgrouptable\" style=\"min-width: 150px\" data-cy=\"assetgroups-assetgroups\">\n                        <thead>\n                            <tr>\n                                <th>&nbsp;\n                                    \n                                </th>\n                                <th style=\"min-width: 100px\">\n                                    Group name\n                                </th>\n                                <th class=\"dummy\">\n                                    #assets\n                                </th>\n                                <th width=\"16\">\n                                </th>\n                                <th class=\"dummy\" width=\"16\">\n                                </th>\n                            </tr>\n                        </thead>\n                        <tbody>\n                            ");

            #line default
            #line hidden
            
            #line 799 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
                             // Renders the fixed default groups first as rows classed disabled.
                             // The click handler returns early for them, and the initial selection
                             // skips them. These rows have no delete link.
                             foreach (DataRow row in Assetstandardgroups.Rows) {
            
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("\n                            <tr class=\"disabled\">\n                                <td class=\"lock\">\n                                    <img src=\"");

            #line default
            #line hidden
            
            #line 802 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("images/tag_green.png\" width=\"16\" height=\"16\" />\n                                </td>\n                                <td class=\"lock assetgr\">");

            #line default
            #line hidden
            
            #line 804 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The name cell carries class assetgr, which getassetsingroup reads for the member panel title.
__w.Write(HttpUtility.HtmlEncode(row["AssetGroup"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</td>\n                                <td class=\"dummy\">");

            #line default
            #line hidden
            
            #line 805 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Writes the asset count into a dummy-classed cell.
__w.Write(HttpUtility.HtmlEncode(row["NumberOfAssets"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</td>\n                                <td class=\"dummy\" axis=\"groupID\">");

            #line default
            #line hidden
            
            #line 806 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The axis="groupID" cell is how the script finds a row's id. An id of 0 hides the Add/Remove
// buttons when that row is clicked.
__w.Write(HttpUtility.HtmlEncode(row["AssetGroupID"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</td>\n                                <td class=\"lock\" width=\"16\">\n                                </td>\n                            </tr>\n                            ");

            #line default
            #line hidden
            
            #line 809 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
                            }
            
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("\n                            ");

            #line default
            #line hidden
            
            #line 810 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
                             // Renders the editable static groups after the locked ones, each with
                             // a delete link whose rel marks it as a static group delete.
                             foreach (DataRow row in Assetgroups.Rows) {
            
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("\n                            <tr>\n                                <td>\n                                    <img src=\"");

            #line default
            #line hidden
            
            #line 813 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("images/tag_green.png\" width=\"16\" height=\"16\"\n                                        class=\"assetgrimg\" />\n                                </td>\n                                <td class=\"assetgr\">");

            #line default
            #line hidden
            
            #line 816 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Encodes the group name for HTML. The script later reads it back with .text(), which returns the
// decoded name.
__w.Write(HttpUtility.HtmlEncode(row["AssetGroup"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</td>\n                                <td class=\"dummy\">");

            #line default
            #line hidden
            
            #line 817 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(row["NumberOfAssets"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</td>\n                                <td class=\"dummy\" axis=\"groupID\">");

            #line default
            #line hidden
            
            #line 818 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Writes this group's id into the cell the selection, add-assets and delete handlers read.
__w.Write(HttpUtility.HtmlEncode(row["AssetGroupID"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</td>\n                                <td width=\"16\">\n                                    <a class=\"table-action-deletelink\" rel=\"delassetgroup\" href=\"#\">\n                                        <img src=\"");

            #line default
            #line hidden
            
            #line 820 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("images/delete16.png\"></a>\n                                </td>\n                            </tr>\n                            ");

            #line default
            #line hidden
            
            #line 823 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
                            }
            
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Appends one empty row classed dummy after all groups. The script excludes it from selection
// through :not(.dummy), and the dynamic table's delete callback counts a matching row to detect an
// empty table.
__w.Write("\n                            <tr class=\"dummy\">\n                                <td>\n                                    <img src=\"");

            #line default
            #line hidden
            
            #line 827 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("images/tag_green.png\" width=\"16\" height=\"16\"\n                                        class=\"assetgrimg\" />\n                                </td>\n                                <td class=\"assetgr\">\n                                </td>\n                                <td class=\"dummy\">\n                                </td>\n                                <td class=\"dummy\" axis=\"groupID\">\n                                </td>\n                                <td width=\"16\">\n                                    <a class=\"table-action-deletelink\" rel=\"delassetgroup\" href=\"#\">\n                                        <img src=\"");

            #line default
            #line hidden
            
            #line 835 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The member panel starts with placeholder text for the name and total, which getassetsingroup
// overwrites. The page size select offers 100, 500, 1000 and 5000, and changing it resets to page
// 1. Previous starts disabled because the page starts at 1.
__w.Write("images/delete16.png\"></a>\n                                </td>\n                            </tr>\n                        </tbody>\n                    </table>\n                </td>\n                <td style=\"vertical-align: top\">\n                    <div id=\"assetsingroupwrapper\" class=\"assetsingroupwrapperhide\" style=\"float: left;\">\n                        <div id=\"assetsingrouptitle\" style=\"width: 100%; height: 22px; padding-top: 7px;\n                            float: left; border-bottom: 1px solid #bfbfbf;\">\n                            <div style=\"float: left; padding-left: 5px; font-weight: bold;\">\n                                <span>Assets in '</span><span id=\"groupname\">\"GROUP_NAME\"</span><span>' (</span><span\n                                    id=\"assetsingroup_total\">(1-100/494)</span><span>)</span>\n                            </div>\n                            <div>\n                                <span>Display: </span>\n                                <select id=\"pagesize\">\n                                    <option value=\"100\">100</option>\n                                    <option value=\"500\">500</option>\n                                    <option value=\"1000\">1000</option>\n                                    <option value=\"5000\">5000</option>\n                                </select>\n                            </div>\n                            <div style=\"float: left; margin-left: 50px;\">\n                                <a class=\"disabled prevbtn\" id=\"prevp\" href=\"#\" style=\"\">\n                                    <img width=\"12\" height=\"12\" align=\"middle\" style=\"margin-left: -1px; margin-right: 5px;\"\n                                        src=\"");

            #line default
            #line hidden
            
            #line 860 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// #curpage holds the current page as text and is parsed on each Next/Previous click.
// #curpagenottotal receives the computed page count.
__w.Write("css/images/back_enabled.png\">&nbsp;Previous</a>\n                                <span>- </span><span style=\"margin-left: 5px;\" id=\"curpage\">1</span> <span>/</span>\n                                <span style=\"margin-right: 5px;\" id=\"curpagenottotal\">1</span> <span>- </span><a\n                                    id=\"nextp\" href=\"#\" class=\"nextbtn\">Next&nbsp;<img width=\"12\" height=\"12\" align=\"middle\"\n                                        style=\"margin-right: -1px; margin-left: 5px;\" src=\"");

            #line default
            #line hidden
            
            #line 863 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The member table head has ten columns. Asset starts with sorting_asc, so the first request sends
// orderby=2. The second head row holds the select-all checkbox and the eight filter controls whose
// order sets the s0 to s7 parameter names.
__w.Write("css/images/forward_enabled.png\"></a>\n                            </div>\n                        </div>\n                        <div id=\"assetsingroupscroll\">\n                            <table id=\"assetsingroup\" style=\"float: left;\">\n                                <thead>\n                                    <tr>\n                                        <th>\n                                        </th>\n                                        <th>\n                                        </th>\n                                        <th class=\"sorting_asc\">\n                                            Asset\n                                        </th>\n                                        <th>\n                                            Domain\n                                        </th>\n                                        <th>\n                                            AssetType\n                                        </th>\n                                        <th>\n                                            OU\n                                        </th>\n                                        <th>\n                                            Ipaddress\n                                        </th>\n                                        <th>\n                                            Model\n                                        </th>\n                                        <th>\n                                            Manufacturer\n                                        </th>\n                                        <th>\n                                            OS\n                                        </th>\n                                    </tr>\n                                    <tr>\n                                        <th style=\"width: 20px;\">\n                                            <input type=\"checkbox\" class=\"headerCheckbox\" id=\"selectAllInGroup\">\n                                        </th>\n                                        <th style=\"width: 20px;\">\n                                        </th>\n                                        <th>\n                                            <input type=\"text\" class=\"filtercol\">\n                                        </th>\n                                        <th>\n                                            <input type=\"text\" class=\"filtercol\">\n                                        </th>\n                                        <th>\n                                            <select class=\"filtercol\">\n                                                <option value=\"\">All</option>\n                                                ");

            #line default
            #line hidden
            
            #line 919 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
                                                 // One option per asset type, after an "All" option
                                                 // with an empty value that sends a blank s2 filter.
                                                 foreach (DataRow row in Assettypes.Rows) {
                                                
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("\n                                                <option value=\"");

            #line default
            #line hidden
            
            #line 921 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The option value and its text are the same encoded type name, so the filter sends the name
// rather than an id.
__w.Write(HttpUtility.HtmlEncode(row["AssetTypename"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("\">\n                                                    ");

            #line default
            #line hidden
            
            #line 922 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(HttpUtility.HtmlEncode(row["AssetTypename"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</option>\n                                                ");

            #line default
            #line hidden
            
            #line 923 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
                                                }
                                                
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Finishes the filter row with five text inputs for OU, IP address, model, manufacturer and OS (s3
// to s7). The empty tbody is filled by getassetsingroup.
__w.Write("\n                                            </select>\n                                        </th>\n                                        <th>\n                                            <input type=\"text\" class=\"filtercol\">\n                                        </th>\n                                        <th>\n                                            <input type=\"text\" class=\"filtercol\">\n                                        </th>\n                                        <th>\n                                            <input type=\"text\" class=\"filtercol\">\n                                        </th>\n                                        <th>\n                                            <input type=\"text\" class=\"filtercol\">\n                                        </th>\n                                        <th>\n                                            <input type=\"text\" class=\"filtercol\">\n                                        </th>\n                                    </tr>\n                                </thead>\n                                <tbody>\n                                </tbody>\n                            </table>\n                        </div>\n                    </div>\n                </td>\n            </tr>\n        </table>\n    </div>\n    <br class=\"clear\" />\n    \n    <div class=\"configbar\">Dynamic Asset Groups <a href=\"https://help.example/grouping-assets\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");

            #line default
            #line hidden
            
            #line 962 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Starts the Dynamic Asset Groups section, with the group list in a left block and the filter pane
// in a right block.
__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>\n    <div class=\"content\">\n                <div class=\"leftBlock\">\n                    <a href=\"");

            #line default
            #line hidden
            
            #line 964 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Opens the add dynamic group form. rel="dynAssetGroupTbl" names the table it adds to.
__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=addDynamicGroup\" class=\"btn AddForm\" title=\"Add Dynamic Assetgroup\"\n                        rel=\"dynAssetGroupTbl\" data-cy=\"assetgroups-adddynamicgroup\">\n                        <img src=\"");

            #line default
            #line hidden
            
            #line 966 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The dynamic table has five columns: icon, name, id (dummy), a fourth cell and the delete cell.
// The fourth cell is the one the aoColumnDefs entry with aTargets [3] renders as the View Assets
// link.
__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;Add Dynamic Group</a>\n                    <table class=\"configtable selectable verySmallRightMargin verySmallTopMargin\" id=\"dynAssetGroupTbl\" data-cy=\"assetgroups-dynamicassetgroups\">\n                        <thead>\n                            <tr>\n                                <th>&nbsp;\n                                    \n                                </th>\n                                <th>\n                                    Group name\n                                </th>\n                                <th></th>\n                                <th>\n                                </th>\n                                <th class=\"dummy\">\n                                </th>\n                            </tr>\n                        </thead>\n                        <tbody>\n                            ");

            #line default
            #line hidden
            
            #line 1003 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
                             // Renders one row per dynamic group. Clicking any cell except the
                             // delete cell calls swapDynamicGroup for that row.
                             foreach (DataRow row in AssetgroupsDynamic.Rows) {
            
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("\n                            <tr>\n                                <td>\n                                    <img src=\"");

            #line default
            #line hidden
            
            #line 1006 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("images/tag_green.png\" width=\"16\" height=\"16\"\n                                        class=\"assetgrimg\" />\n                                </td>\n                                <td axis=\"groupName\">");

            #line default
            #line hidden
            
            #line 1009 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The name is HTML-encoded. The link renderer decodes it back through a div before URL-encoding it
// for the report title.
__w.Write(HttpUtility.HtmlEncode(row["AssetGroup"]));

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</td>\n                                <td class=\"dummy\" axis=\"groupID\">\n                                    ");

            #line default
            #line hidden
            
            #line 1011 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The id is written between a newline and indentation, which is why swapDynamicGroup trims the
// cell text before building the filter URL.
__w.Write(row["AssetGroupID"]);

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("\n                                </td>\n                                <td class=\"lock\">");

            #line default
            #line hidden
            
            #line 1013 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Repeats the id in the fourth cell, the column whose display the View Assets renderer supplies.
__w.Write(row["AssetGroupID"]);

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("</td>\n                                <td>\n                                    <a class=\"table-action-deletelink\" rel=\"deldynassetgroup\" href=\"#\">\n                                        <img src=\"");

            #line default
            #line hidden
            
            #line 1015 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("images/delete16.png\" /></a>\n                                </td>\n                            </tr>\n                            ");

            #line default
            #line hidden
            
            #line 1018 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
                            }
            
            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Trailing empty dummy row. swapDynamicGroup skips it and empties #packageDetails instead of
// loading filters.
__w.Write("\n                            <tr class=\"dummy\">\n                                <td>\n                                    <img src=\"");

            #line default
            #line hidden
            
            #line 1021 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write("images/tag_green.png\" width=\"16\" height=\"16\"\n                                        class=\"assetgrimg\" />\n                                </td>\n                                <td ></td>\n                                <td class=\"dummy\" axis=\"groupID\"></td>\n                                <td class=\"lock\"></td>\n                                <td>\n                                    <a class=\"table-action-deletelink\" rel=\"deldynassetgroup\" href=\"#\">\n                                        <img src=\"");

            #line default
            #line hidden
            
            #line 1027 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
__w.Write(LS.General.PathPrefix());

            #line default
            #line hidden
            
            #line 711 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The right block starts hidden. #filterBox is the target of every filter load, both the
// server-chosen preload and row clicks.
__w.Write("images/delete16.png\" /></a>\n                                </td>\n                            </tr>\n                        </tbody>\n                    </table>\n                </div>\n                <div class=\"rightBlock\" style=\"display:none;border: 1px solid #999999; overflow-y: scroll; height:500px; margin-top: 29px\">\n                        <div id=\"filterBox\"></div>\n                </div>\n    </div>\n");

            #line default
            #line hidden
        }
        
        #line hidden
        /// <summary>
        /// Sets the page directives and registers both content templates. The templates are not
        /// rendered here; the master page instantiates them into its placeholders during the
        /// control tree build.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_assetgroups_default_aspx @__ctrl) {
            @__ctrl.Title = @"";
            
            #line default
            #line hidden
            
            #line 11 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// The master page path has to be in place before the master is applied, which is why it is
// assigned during framework initialization.
__ctrl.MasterPageFile = "~/configuration/Config.master";

            #line default
            #line hidden
            
            #line 11 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Sets the response character encoding to UTF-8.
__ctrl.ResponseEncoding = "utf-8";

            #line default
            #line hidden
            
            #line 11 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// View state is off, so no view state field is written. The page relies on its script and
// asynchronous calls for state such as the current page and sort, not on postbacks.
__ctrl.EnableViewState = false;

            #line default
            #line hidden
            
            #line 11 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
// Turns off event validation for postbacks to this page.
__ctrl.EnableEventValidation = false;
            // Applies the request culture before the content templates are added and rendered.
            this.InitializeCulture();
            // "HeadContent" must match a placeholder id in the master. The builder calls
            // __BuildControlContent1 when the master instantiates that placeholder.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            // Registers the body template the same way for the "MainContent" placeholder, wired to
            // __BuildControlContent2.
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            // IParserAccessor exposes AddParsedSubObject, the hook for adding the literal controls
            // that follow.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adds the whitespace between directives as literal child controls. A page with a
            // master keeps only content templates, so these produce no visible output.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
"));

            #line default
            #line hidden
            
            #line 11 "C:\Program Files (x86)\Ralvorix\Website\configuration\Assetgroups\Default.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
"));

            #line default
            #line hidden
        }
        
        #line hidden
        /// <summary>
        /// Runs the initialization steps in order. The base sets up the page framework, then the
        /// control tree is built, then the shared dependencies are attached, then request
        /// validation is switched on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Attaches the dependency list stored by the first constructor call. It is non-null
            // here because the constructor always runs before this method.
            this.AddWrappedFileDependencies(global::ASP.configuration_assetgroups_default_aspx.@__fileDependencies);
            // Turns on validation for the form, query string and cookies. Values are checked when
            // first read, so reading Request["dynGroupID"] during rendering raises an exception
            // for input that looks like markup.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value, the same on every call and for every instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -319623805;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Defers to the page base, which runs the full page life cycle, including
            // FrameworkInitialize and the two render delegates.
            base.ProcessRequest(context);
        }
    }
}

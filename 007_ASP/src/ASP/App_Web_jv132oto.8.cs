/*
 * Serves the asset-group page's "add assets" dialog: on an initial GET with action=addassets it
 * renders a script, a style block, a form holding one hidden input, and a filterable, sortable and
 * paged table of assets; for other requests it writes only no-cache headers. Page_Load in the
 * code-behind class checks a permission, fills Assettypes only under that same condition, and then
 * always calls Assetgroupjson.Load. The ASP-namespace class builds the control tree once per
 * request and swaps in __Render__control1 as the page's render method. The emitted script fetches
 * rows as JSON from the same page with action=getassets and writes the checked row ids into the
 * hidden input.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Enums;

    /// <summary>
    /// Code-behind for the dialog. It implements IReadOnlySessionState, so the request can read
    /// session state but not change it.
    /// </summary>
    public class configuration_Assetgroups_AssetgroupsJson : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
    {
        /// <summary>
        /// Hidden input that the client script fills with the comma-separated ids of the checked
        /// rows. It is assigned in __BuildControladdingassets.
        /// </summary>
        protected HtmlInputHidden addingassets;
        /// <summary>
        /// Asset type list used to fill the AssetType filter drop-down. It is only set on a
        /// non-postback request with action=addassets and is null otherwise, which matches the only
        /// branch of the render method that reads it.
        /// </summary>
        public DataTable Assettypes;

        /// <summary>
        /// Typed view of the request's profile. The cast throws InvalidCastException if
        /// Context.Profile is of any other type.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }

        /// <summary>
        /// Typed view of the application instance. The cast fails the same way if the running
        /// application object is not ASP.global_asax.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Runs the permission check first, then loads the asset types only for the dialog's first
        /// render, and calls Load on every request, postbacks and other actions included.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            LS.User.Current().CheckRoleRedirect(Permission.EditAssetGroups);

            // This test must stay identical to the one in __Render__control1. If the renderer took
            // its branch while this one did not, the foreach over Assettypes.Rows would hit a null
            // table.
            if (Request["action"] == "addassets" && !IsPostBack)
            {
                Assettypes = LS.CF.Assetgroupjson.Addassets();
            }
            // Called regardless of the action, so requests such as action=getassets from the
            // client script also go through this call.
            LS.CF.Assetgroupjson.Load();
        }
    }
namespace ASP
{
    /// <summary>
    /// Concrete page type registered for AssetgroupsJson.aspx. It adds the control tree, the render
    /// method and the dependency setup on top of the code-behind, and it is also the IHttpHandler
    /// for the path.
    /// </summary>
    public class configuration_assetgroups_assetgroupsjson_aspx : global::configuration_Assetgroups_AssetgroupsJson, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag, shared by all instances in the application domain, that keeps the
        /// dependency list from being rebuilt for every request.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency list built once by the constructor and added to every later instance
        /// in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the virtual path on each instance. On the first construction only, it wraps the
        /// .aspx and .cs paths into the shared dependency object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_assetgroups_assetgroupsjson_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/Assetgroups/AssetgroupsJson.aspx";
            if ((global::ASP.configuration_assetgroups_assetgroupsjson_aspx.@__initialized == false)) {
                dependencies = new string [] {
                        "~/configuration/Assetgroups/AssetgroupsJson.aspx",
                        "~/configuration/Assetgroups/AssetgroupsJson.aspx.cs"};
                // The flag is only set after the dependency object is stored, so a constructor
                // that sees __initialized as true also finds __fileDependencies filled.
                global::ASP.configuration_assetgroups_assetgroupsjson_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_assetgroups_assetgroupsjson_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the hidden input. It stores the input in the addingassets field so code-behind
        /// code can reach the same instance, and it gives the input a fixed ID and Name so the
        /// script's selector input#addingassets and a form post both find it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControladdingassets() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.addingassets = @__ctrl;
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "addingassets";
            // Name is the key under which the value arrives in a posted form. With two rows, ids
            // 12 and 40, checked, the value is "12,40".
            @__ctrl.Name = "addingassets";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form that wraps the hidden input. The form is the only child later added to
        /// the page, which is why the renderer can reach it as Controls[0].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Whitespace literals around the input only shape the rendered markup. They carry no
            // behaviour.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    "));
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl1;
            @__ctrl1 = this.@__BuildControladdingassets();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Applies page settings, builds the form and adds it as the page's sole child. It then
        /// replaces the default render with __Render__control1, so output comes only from that
        /// method and the form appears only where that method renders it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_assetgroups_assetgroupsjson_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both off. The page posts back only the hidden
            // input's value and keeps no server-side control state between requests.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any child controls are created, so culture-sensitive
            // setup in the control tree sees the request's culture.
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // Once this delegate is set, the page renders by calling it with the page as
            // parameterContainer, not by rendering its children in order.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes cache headers on every request. The markup, script and form are written only on a
        /// non-postback request with action=addassets, so any other request gets an empty body.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // The three headers keep browsers and proxies from reusing an earlier dialog. Expires
            // -1 marks the response as already expired.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            if ((Request["action"] == "addassets") 
                        && (IsPostBack == false)) {
                // First script part. On document ready it loads the first page of rows and binds
                // handlers with off() before on(), so reopening the dialog does not stack
                // duplicate handlers. The handlers rebuild the hidden input's id list on checkbox
                // changes, with the trailing comma stripped; if nothing is checked,
                // substring(0,-1) yields "". Filter keystrokes are debounced to 500 ms. The type
                // select, the page-size select and the sort-header clicks each reset the page span
                // to 1 before refetching. Next and Previous step the page number, and Previous is
                // disabled again on returning to page 1.
                @__w.Write("\n\n<script type=\"text/javascript\">\n    var scrollleft = 0;\n    var headerlengths = [20,16,50,60,175,250,95,95,95,50];\n    $(document).ready(function () {\n\n        getassetsnotingroup();\n        //check -> add to form\n        $(document).off(\"change\", \"input.chkadd, #assetsnotingroup input#selectAllInGroup\");\n        $(document).on(\"change\", \"input.chkadd, #assetsnotingroup input#selectAllInGroup\", function (parameters) {\n            var arr = \"\";\n            $(\"#assetsnotingroup tbody tr:visible input.chkadd:checked\").each(function (index, obj) {\n                arr += ($(obj).closest(\"tr\")[0].id + \",\");\n            });\n            arr = arr.substring(0, arr.length - 1);\n            $(\"input#addingassets\").val(arr);\n        });\n        //checkall\n        $(document).off(\"change\", \"#assetsnotingroup input#selectAllInGroup\");\n        $(document).on(\"change\",\"#assetsnotingroup input#selectAllInGroup\" ,function (event) {\n            if (this.checked) {\n                $(\"#assetsnotingroup tbody tr\").addClass(\'selectedrow\');\n                $(\"#assetsnotingroup tbody tr:visible input.chkadd\").prop(\"checked\", true);\n            } \n            else {\n                $(\"#assetsnotingroup tbody tr\").removeClass(\'selectedrow\');\n                $(\"#assetsnotingroup tbody tr:visible input.chkadd\").prop(\"checked\", false);\n            }\n\n            var arr = \"\";\n            $(\"#assetsnotingroup tbody tr:visible input.chkadd:checked\").each(function (index, obj) {\n                arr += ($(obj).closest(\"tr\")[0].id + \",\");\n            });\n            arr = arr.substring(0, arr.length - 1);\n            $(\"input#addingassets\").val(arr);\n        });\n        //filter keyup\n        //search\n        $(document).off(\"keyup\", \"#assetsnotingroup thead input.filtercol\");\n        $(document).on(\"keyup\", \"#assetsnotingroup thead input.filtercol\",function (event) {\n            clearTimeout(window.timeout);\n            window.timeout = setTimeout(function () {\n                $(\"#assetsnotingrouptitle #curpagenot\").text(\"1\"); //reset page\n                getassetsnotingroup();\n            }, 500);\n\n        });\n        //assettype select\n        $(document).off(\"change\",\"#assetsnotingroup thead select.filtercol\");\n        $(document).on(\"change\",\"#assetsnotingroup thead select.filtercol\", function (event) {\n                $(\"#assetsnotingrouptitle #curpagenot\").text(\"1\"); //reset page\n                getassetsnotingroup();\n        });\n        $(\"#pagesizenot\").off(\"change\");\n        $(\"#pagesizenot\").on(\"change\", function (event) {\n                $(\"#assetsnotingrouptitle #curpagenot\").text(\"1\"); //reset page\n                getassetsnotingroup();\n        });\n            //paging\n        $(\"#nextpnot\").off(\"click\");\n            $(\"#nextpnot\").on(\"click\", function (event) {\n                event.preventDefault();\n                if ($(this).hasClass(\"disabled\")) return;\n                $(\"#prevpnot\").removeClass(\"disabled\");\n                var p = parseInt($(\"#assetsnotingrouptitle #curpagenot\").text());\n                $(\"#assetsnotingrouptitle #curpagenot\").text(++p);\n                getassetsnotingroup();\n        });\n        $(\"#prevpnot\").off(\"click\");\n        $(\"#prevpnot\").on(\"click\", function (event) {\n                event.preventDefault();\n                var p = parseInt($(\"#assetsnotingrouptitle #curpagenot\").text());\n                if (p == 1) return;\n                $(\"#assetsnotingrouptitle #curpagenot\").text(--p);\n                if (p == 1) $(\"#prevpnot\").addClass(\"disabled\");\n                getassetsnotingroup();\n        });    \n        \n                    //orderby\n            $(document).off(\"click\",\"#assetsnotingroup thead tr:nth-child(1) th:not(:first-child,:nth-child(2))\");\n            $(document).on(\"click\",\"#assetsnotingroup thead tr:nth-child(1) th:not(:first-child,:nth-child(2))\" ,function (event) {\n                var th = $(this);\n                if (th.hasClass(\"sorting_desc\")) {\n                    $(\"#assetsnotingroup th\").removeClass(\"sorting_desc\");\n                    $(\"#assetsnotingroup th\").removeClass(\"sorting_asc\");\n                    th.addClass(\"sorting_asc\");\n                } else {\n                    $(\"#assetsnotingroup th\").removeClass(\"sorting_desc\");\n                    $(\"#assetsnotingroup th\").removeClass(\"sorting_asc\");\n                    th.addClass(\"sorting_desc\");\n                }\n                $(\"#assetsnotingrouptitle #curpagenot\").text(\"1\"); //reset page\n                getassetsnotingroup();\n\n            });\n\n        CreateFixedheadnot();\n\n    });\n\n    function getassetsnotingroup() {\n        scrollleft = $(\'#DialogLoader\').scrollLeft();\n        var top = parseInt($(\"#pagesizenot\").val());\n        var p = parseInt($(\"#curpagenot\").text());\n        var url = \"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("configuration/AssetGroups/AssetGroupsJson.aspx?action=getassets&to=");
                // The target group comes from the 'to' query value. int.Parse throws if that value
                // is missing or not an integer, so only a number is ever written into the script's
                // URL.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(int.Parse(Request["to"])));
                // Second script part. It appends top, page and one s-parameter per filter cell,
                // numbered by position (s0, s1, …), then orderby with the index of the column
                // marked sorting_asc. If no column is ascending, it uses the sorting_desc column's
                // index and adds dir=desc. The reply's AddedRows are HTML-encoded cell by cell.
                // row[0] becomes the tr id and row[1] the icon file name. An empty first result
                // with no filter set replaces the dialog with an "already added" message.
                @__w.Write("\";\n\n        var sea = false;\n        function encodehtml(v) {\n            return String(v).replace(/&/g, \"&amp;\").replace(/</g, \"&lt;\").replace(/>/g, \"&gt;\").replace(/\"/g, \"&quot;\").replace(/\'/g, \"&#39;\");\n        }\n      \n        url += (\"&top=\" + top);\n        url += (\"&page=\"+p);\n        //add search\n        $(\"#assetsnotingroup thead .filtercol\").each(function (key, obj) {\n            url += (\"&s\" + key + \"=\" + obj.value);\n            if(obj.value != \"\") sea = true;\n            \n        });\n         //add orderby\n            var orderby = $(\"#assetsnotingroup thead th.sorting_asc\").index();\n            if (orderby == -1) {\n                orderby = $(\"#assetsnotingroup thead th.sorting_desc\").index();\n                url += \"&dir=desc\";\n            }\n            url += (\"&orderby=\" + orderby);\n\n $.ajaxSetup(({ cache: false }));\n        $.getJSON(url, function (data) {\n            \n            if(data.AddedRows.length == 0 && !sea) {\n                $(\"#DialogLoader\").html(\"<form></form><div style=\'height: 40px; padding-top: 10px; font-weight: bold;\'>All assets are already added to this group!</div>\");\n                $(\"#dialogbef\").remove();\n                $(\"#assetsnotingroup_total\").remove();\n            }\n\n\n            var buffer = \"\";\n            $.each(data.AddedRows, function (key, row) {\n                for (var i = 0; i < row.length; i++) row[i] = encodehtml(row[i]);\n                buffer += \"<tr id=\'\" + row[0] + \"\'><td><input type=\'checkbox\' class=\'chkadd\' ></td><td><img src=\'");
                @__w.Write(LS.General.PathPrefix());
                // Third script part. data.Emsg is read as the total row count. With top=100 on
                // page 2 and 250 total, the label reads (101-200/250) and Next stays enabled; on
                // page 3 the end value is capped at 250, so it reads (201-250/250) and Next is
                // disabled; the page-count label shows ceil(250/100)=3. CreateFixedheadnot clones
                // the header into a separate table above the scrolling area, hides the original,
                // and forwards clicks and values to the hidden header so the original handlers
                // still run. adjustheadernot enforces per-column minimum widths from headerlengths
                // and copies the first row's cell widths onto the cloned header.
                @__w.Write("images/\" + row[1] + \"\' width=\'16\' height=\'16\' alt=\'\' /></td><td>\" + row[2] + \"</td><td>\" + row[3] + \"</td><td>\" + row[4] + \"</td><td>\" + row[5] + \"</td><td>\" + row[6] + \"</td><td>\" + row[7] + \"</td><td>\" + row[8] + \"</td><td>\" + row[9] + \"</td></tr>\";\n            });\n            $(\"#assetsnotingroup tbody tr\").remove();\n            $(\"#assetsnotingroup tbody\").append(buffer);\n\n           \n           /*\n           //TODO: only do first load\n            //reset position dialog\n            $(\"#DialogLoader\").dialog(\"widget\").position({\n                my: \'center\',\n                at: \'center\',\n                of: $(window)\n            });\n                //fix w+h\n                $(\"#DialogLoader\").height($(\"#DialogLoader\").height());\n                $(\"#DialogLoader\").width($(\"#DialogLoader\").width());\n            */\n\n                           //calc totals\n                var nrassets = parseInt(data.Emsg);\n                var pInt = ((parseInt(p) - 1) * top) + 1;\n                top *= parseInt(p);\n                if (nrassets < top) top = nrassets;\n                $(\"#assetsnotingroup_total\").text(\"(\"+pInt + \"-\" + top + \"/\" + nrassets +\")\");\n\n                //disable next page\n                if (top == nrassets) $(\"#nextpnot\").addClass(\"disabled\");\n                else $(\"#nextpnot\").removeClass(\"disabled\");\n            \n            $(\'#curpagenottotal\').text(Math.ceil(nrassets / parseInt($(\'#pagesizenot\').val())));\n            \n            adjustheadernot();\n            $(\'#DialogLoader\').scrollLeft(scrollleft).css(\'max-height\', parseInt($(window).height()) - 200 + \'px\');\n        });\n    }\n    \n\n          function CreateFixedheadnot() {\n            var head = $(\"#assetsnotingroup thead\").clone();\n            var table = \"<table id=\'assetsnotingroupfixedhead\' style=\'table-layout: fixed;\' ></table>\";\n            table = $(table).append(head);\n\n            $(\"#ui-dialog-title-DialogLoader\").after($(\"#assetsnotingroup_total\"));\n              \n\n            $(\"#DialogLoader\").before(\"<div id=\'dialogbef\' style=\'float:left;width:100%;float:left;background-color: white; border-bottom: 1px solid #B6B6B6;\' />\");\n            $(\"#dialogbef\").append($(\"#assetsnotingrouptitle\"));\n            $(\"#dialogbef\").append(table);\n           \n\n            //reroute clicks and vals\n\n              $(document).off(\"click\",\"#assetsnotingroupfixedhead thead tr:first th\");\n            $(document).on(\"click\",\"#assetsnotingroupfixedhead thead tr:first th\",function (event) {\n                var index = $(this).index()+1;\n                $(\"#assetsnotingroup thead tr:first th:nth-child(\" + index + \")\").trigger(\"click\");\n                //sorting icon\n                var th = $(this);\n                if (th.hasClass(\"sorting_desc\")) {\n                    $(\"#assetsnotingroupfixedhead th\").removeClass(\"sorting_desc\");\n                    $(\"#assetsnotingroupfixedhead th\").removeClass(\"sorting_asc\");\n                    th.addClass(\"sorting_asc\");\n                } else {\n                    $(\"#assetsnotingroupfixedhead th\").removeClass(\"sorting_desc\");\n                    $(\"#assetsnotingroupfixedhead th\").removeClass(\"sorting_asc\");\n                    th.addClass(\"sorting_desc\");\n                }\n            });\n\n\n            //search\n              $(document).off(\"keyup\",\"#assetsnotingroupfixedhead thead input.filtercol\");\n            $(document).on(\"keyup\", \"#assetsnotingroupfixedhead thead input.filtercol\",function (event) {\n\n                //copy val\n                $(\"#assetsnotingroup thead tr:nth-child(2) th:nth-child(\" + ($(this).parent().index()+1) + \") input.filtercol\").val(this.value);\n\n                //trigger\n                $(\"#assetsnotingroup thead input.filtercol\").trigger(\"keyup\");\n            });\n              $(document).off(\"change\",\"#assetsnotingroupfixedhead thead select.filtercol\");\n            $(document).on(\"change\",\"#assetsnotingroupfixedhead thead select.filtercol\", function (event) {\n                //copy val\n                $(\"#assetsnotingroup thead select.filtercol\").val(this.value);\n                //trigger\n                $(\"#assetsnotingroup thead select.filtercol\").trigger(\"change\");\n            });\n            //chackall\n              $(document).off(\"change\",\"#assetsnotingroupfixedhead thead input#selectAllInGroup\");\n            $(document).on(\"change\",\"#assetsnotingroupfixedhead thead input#selectAllInGroup\" ,function (event) {\n\n                if ($(this).prop(\"checked\")) $(\"#assetsnotingroup thead input#selectAllInGroup\").prop(\"checked\", true);\n                else $(\"#assetsnotingroup thead input#selectAllInGroup\").prop(\"checked\", false);\n                $(\"#assetsnotingroup thead input#selectAllInGroup\").trigger(\"change\");\n\n            });\n            \n\n\n            $(\"#assetsnotingroup thead\").hide();\n\n\n            //Scroll -> also scroll head ...\n              $(\"#DialogLoader\").scroll(function() {\n                    //if left/right\n                    $(\'#assetsnotingroupfixedhead\').css({ \'margin-left\': 13 - $(this).scrollLeft() });\n              });\n        }\n        function adjustheadernot() { \n            \n            $(\'#assetsnotingroup tr:first-child td\').each(function () {\n               if($(this).width() < headerlengths[$(this).index()]) $(\'#assetsnotingroup tr td:nth-child(\' + ($(this).index() + 1) + \')\').css({ \'min-width\': headerlengths[$(this).index()] + \'px\', \'width\': \'expression(this.width < \' + headerlengths[$(this).index()] + \'?\' + headerlengths[$(this).index()] + \': true)\' });\n                else headerlengths[$(this).index()] = $(this).width();\n            });\n            \n            $(\"#assetsnotingroupfixedhead thead tr:first th\").each(function (key, obj) {\n                var w = $(\"#assetsnotingroup tbody tr:first td:nth-child(\" + (key+1) + \")\").width();\n                $(this).css(\"width\", w + \"px\");\n            });\n\n            $(\"#assetsnotingroupfixedhead\").width($(\"#assetsnotingroup\").width());\n\n\n           // if($(\"#DialogLoader\").width()< $(\"#assetsnotingroupfixedhead\").width())\n           // $(\"#DialogLoader\").width($(\"#assetsnotingroupfixedhead\").width());\n       }\n        \n        $(document).on(\'change, click\', \'.chkadd\', function () {\n            if ($(this).prop(\'checked\')) $(this).parent().parent().addClass(\'selectedrow\');\n            else $(this).parent().parent().removeClass(\'selectedrow\');\n        });\n\n        $(document).on(\'click\', \'#assetsnotingroup tbody tr td:nth-child(2)\', function () {\n            $(this).parent().find(\'input\').trigger(\'click\');\n        });\n\n</script>\n<style type=\"text/css\">\n    #dialogbef {\n        overflow: hidden;\n    }\n    #assetsnotingroupfixedhead th\n    {\n        overflow: hidden;\n    }\n       #assetsnotingroupfixedhead {\n        \n        cursor: pointer;\n       \n           margin-left: 1em;\n         text-align: left;\n    } \n    #dialogbef {\n         background: url(\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/table_header_gradient_1.png\") repeat scroll 0 0 transparent;\n        \n    }\n    \n    #assetsnotingrouptitle {\n         background-image: url(\"");
                @__w.Write(LS.General.PathPrefix());
                // Styles for the dialog. Columns 3 to 6 of the table get fixed minimum widths, and
                // disabled paging links are shown grey with a default cursor.
                @__w.Write("images/topbar.png\");\n    background-repeat: repeat-x;\n   \n    font-weight: bold; \n    text-align: left;\n    white-space: nowrap;\n        float: left;\n    height: 37px;\n    width: 100%;\n        \n    }\n    #assetsnotingrouptitle div {\n        float: right;   \n        \n    }\n    \n.ui-widget-content a \n{\ncolor: #0084B4;\n    text-decoration: none;\n   \n}\n    \n    a.disabled {\n    cursor: default;\n        color: grey;\n}\n#assetsnotingroup td {\n    white-space: nowrap;\n}\n    #assetsnotingroup tr td:nth-child(3) { min-width: 50px;} /* CHROME no text fix */\n    #assetsnotingroup tr td:nth-child(4) { min-width: 50px;}\n    #assetsnotingroup tr td:nth-child(5) { min-width: 50px;}\n    #assetsnotingroup tr td:nth-child(6) { min-width: 250px;}\n    #assetsnotingroup {\n    empty-cells: show;\n    width: 100%;\n}\n#assetsnotingrouppopup {\n    height: 900px;\n    width: 900px;\n}\n#assetsnotingroup_total {\n    float: left;\n    margin-left: 5px;\n}\n.btn img \n{\n    float: none;   \n}\n</style>\n\n");
                // Renders the form built in __BuildControl__control2, so the hidden input sits
                // between the style block and the dialog markup.
                parameterContainer.Controls[0].RenderControl(@__w);
                // Dialog header with the totals label, the page-size select (default 100, first
                // option) and the paging links. Previous starts disabled and the page span starts
                // at 1; the script rewrites the label, the page span and the link states after
                // each fetch.
                @__w.Write("\n\n<div id=\"assetsnotingrouppopup\">\n         <div id=\"assetsnotingrouptitle\" style=\"width: 100%; height: 22px; float:left; border-bottom: 1px solid #b6b6b6;padding-top: 5px;\">\n            <span id=\"assetsnotingroup_total\">(1-100/494)</span>\n            <div>\n                <span>Display: </span>\n                <select id=\"pagesizenot\" style=\"margin-right: 5px;\"><option value=\"100\">100</option><option value=\"500\">500</option><option value=\"1000\">1000</option><option value=\"5000\">5000</option></select>\n            </div>\n            <div style=\"text-align: center; float:left; margin-left:30%; margin-top: -3px; padding-top: 0px;\">\n                <a class=\"disabled prevbtn\" id=\"prevpnot\" href=\"#\" style=\"margin-top: 0px;\"><img width=\"12\" height=\"12\" align=\"middle\" style=\" margin-left: -1px; margin-right: 5px;\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("css\\images\\back_enabled.png\">&nbsp;Previous</a>\n                <span> - </span>\n                <span style=\"margin-left: 5px; margin-right: 5px;\" id=\"curpagenot\">1</span>\n                <span> - </span>\n                <a id=\"nextpnot\" class=\"nextbtn\" href=\"#\" style=\"margin-top: 0px;\">Next&nbsp;<img width=\"12\" height=\"12\" align=\"middle\" style=\"margin-right: -1px; margin-left: 5px;\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                // The first header row holds the sortable column titles, with Asset marked
                // sorting_asc so the first fetch sends orderby=2. The second row holds the
                // select-all box and one filter cell per data column; their order sets the
                // numbering of the s-parameters.
                @__w.Write("css\\images\\forward_enabled.png\"></a>\n            </div>\n           \n        </div>\n\n         <table id=\"assetsnotingroup\" style=\"float: left; \" >\n            <thead>\n                <tr>\n                    <th></th>\n                    <th></th>\n                    <th class=\"sorting_asc\">Asset</th>\n                    <th>Domain</th>\n                    <th>AssetType</th>\n                    <th>OU</th>\n                    <th>Ipaddress</th>\n                    <th>Model</th>\n                    <th>Manufacturer</th>\n                    <th>OS</th>\n                </tr> \n                <tr>\n                    <th><input type=\"checkbox\" class=\"headerCheckbox\" id=\"selectAllInGroup\"></th>\n                    <th></th>\n                    <th><input type=\"text\" class=\"filtercol\"></th>\n                    <th><input type=\"text\" class=\"filtercol\"></th>\n                    <th><select class=\"filtercol\">\n                        <option value=\"\">All</option>\n                        ");
                        // Each asset type becomes one option. The leading "All" option has an
                        // empty value, so its s-parameter is sent empty, which also does not count
                        // as an active search for the "already added" check.
                        foreach (DataRow r in Assettypes.Rows) { 
                        @__w.Write("\n                        <option value=\"");
                        // The type name is HTML-encoded both as the option value and as its text,
                        // so the select's value matches the displayed name.
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(r["AssetTypename"]));
                        @__w.Write("\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(r["AssetTypename"]));
                        @__w.Write("</option>\n                        ");
                        } 
                        // The body starts empty. getassetsnotingroup fills it from the JSON reply
                        // and replaces all rows on each fetch.
                        @__w.Write("\n                        </select>\n                    </th>\n                    <th><input type=\"text\" class=\"filtercol\"></th>\n                    <th><input type=\"text\" class=\"filtercol\"></th>\n                    <th><input type=\"text\" class=\"filtercol\"></th>\n                    <th><input type=\"text\" class=\"filtercol\"></th>\n                    <th><input type=\"text\" class=\"filtercol\"></th>\n                </tr>\n            </thead>\n            <tbody>\n\n            </tbody>\n         </table>\n\n</div>\n");
            }
        }
        
        /// <summary>
        /// Builds the control tree on this instance, attaches the shared dependency list and then
        /// turns on request validation. The tree must exist before Page_Load and the render
        /// delegate run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_assetgroups_assetgroupsjson_aspx.@__fileDependencies);
            // ValidateInput switches on request validation, so form, query and cookie values are
            // checked when they are read later in the request.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value for this page type rather than computing one from the instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1390198338;
        }
        
        /// <summary>
        /// Passes the request straight to the base page pipeline, which runs FrameworkInitialize,
        /// Page_Load and then rendering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

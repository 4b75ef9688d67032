/*
 * Serves the asset-mapping configuration screen and the JSON endpoint next to it as ASP.NET page
 * handlers, and provides a factory that creates the three page classes. The Default page records
 * its file dependencies once in static fields. It then builds its tree by choosing Config.master
 * and registering two content templates. Their render delegates write the head script and the body
 * markup. The head script drives a server-paged table of SNMP OID mappings through
 * AssetMappingActions.aspx and reloads type lists from getJson.aspx. The body lists TsysAssetTypes
 * rows, locking those found in Lockeditems or having a CloudId, while getJson's render only sets
 * no-cache headers after its Page_Load has checked a permission and called Load.
 */
namespace ASP {
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///Configuration_AssetMapping_Default 的派生类
    ///</summary>
    /// <remarks>
    /// 此类是由 ASP.NET 自动生成的。
    ///</remarks>
    public class configuration_assetmapping_default_aspx : global::Configuration_AssetMapping_Default, System.Web.IHttpHandler {
        
        /// <summary>
        ///是否已初始化
        ///</summary>
        private static bool __initialized = false;
        
        /// <summary>
        ///文件依赖
        ///</summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// 默认构造器
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_assetmapping_default_aspx() {
            // Every instance sets its own path, but only an instance built while the static
            // __initialized flag is false builds the dependency list and stores it in the shared
            // static field; later instances reuse that stored value.
            string[] dependencies;
            // Set outside the one-time block because AppRelativeVirtualPath is per-instance state,
            // not shared like the dependency list.
            this.AppRelativeVirtualPath = "~/configuration/AssetMapping/Default.aspx";
            if ((global::ASP.configuration_assetmapping_default_aspx.__initialized == false)) {
                // Five paths: this page's markup, both master pages it nests in (Config.master and
                // main.master), and the code-behind files of main.master and this page;
                // FrameworkInitialize later registers them on every instance.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/AssetMapping/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/AssetMapping/Default.aspx.cs";
                // Kept as object because it is only ever handed back to
                // AddWrappedFileDependencies, the counterpart of the call that produced it.
                global::ASP.configuration_assetmapping_default_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the field is assigned, so an instance that sees true finds
                // __fileDependencies already filled.
                global::ASP.configuration_assetmapping_default_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// BuildContent1 方法块
        /// </summary>
        /// <param name="__ctrl">__ctrl控件</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            // Called for the HeadContent template; it adds no child controls and instead installs
            // __RenderContent1 as the container's render delegate, so that method's writes are the
            // whole output of the container.
            System.Web.UI.Control content = __ctrl;
            content.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        /// <summary>
        /// RenderContent1 方法
        /// </summary>
        /// <param name="__w">让ASP呈现的HTML文档标签</param>
        /// <param name="parameterContainer">参数</param>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Each script or link URL is built by splitting the literal around a PathPrefix()
            // call, so every path the script requests starts with the prefix that call returns.
            __w.Write("\r\n     <title>Asset Mapping | Configuration</title>\r\n   \r\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            // On document ready the script marks the assetmap menu link active and sizes #tblWrap
            // to 1220 px wide by the window height minus 185 (a 900 px window gives 715 px). It
            // then creates a server-side table on #assetmapping whose data comes from the
            // getassetmapping action.
            __w.Write("js/jquery.jeditable.js\" type=\"text/javascript\"></script>\r\n\r\n\r\n    <script type=\"text/javascript\">\r\n\r\n        $(document).ready(function () {\r\n\r\n            //set menu act\r\n            $(\"#navigationLeft a#assetmap\").addClass(\"active\");\r\n\r\n            var height = $(window).height() - 185;\r\n\r\n            $(\"#tblWrap\").width(1220);\r\n            $(\"#tblWrap\").height(height);\r\n\r\n            window.idTable = $(\"#assetmapping\").dataTable({\r\n                \"bSortCellsTop\": true,\r\n                \"bProcessing\": true,\r\n                \"bServerSide\": true,\r\n                \"sAjaxSource\": \"");
            __w.Write(LS.General.PathPrefix());
            // The scroll height reuses that computed value, 40 rows are fetched per draw, and the
            // six column widths match the six header cells written in MainContent. Per row, the
            // callback saves the original values of columns 0, 2 and 3 and makes every cell
            // inline-editable except cells holding a select or an input, and the sixth one (index
            // 5).
            __w.Write("Configuration/Assetmapping/AssetMappingActions.aspx?action=getassetmapping\",\r\n                \"bScrollInfinite\": true,\r\n                \"bScrollCollapse\": false,\r\n                \"bAutoWidth\": false, //speed boost\r\n                \"bDeferRender\": true, //speed boost\r\n                \"sScrollY\": height,\r\n                \"iDisplayLength\": 40,\r\n                \"aoColumns\": [{ \"sWidth\": \"350px\" }, { \"sWidth\": \"100px\" }, { \"sWidth\": \"350px\", sClass: \"oidColumns\" }, { \"sWidth\": \"350px\", sClass: \"oidColumns\" }, { \"sWidth\": \"50px\" }, { \"sWidth\": \"20px\"}],\r\n\r\n                \"fnRowCallback\": function (nRow, aData, iDisplayIndex, iDisplayIndexFull) {\r\n                    var originalValue = aData[0];\n                    var originalValueModel = aData[2];\n                    var oringalValueManufacturer = aData[3];\r\n                    $($(nRow).children().not(\":has(select),:eq(5),:has(input)\")).editable(\"");
            __w.Write(LS.General.PathPrefix());
            // On SaveAsset, whichever of the OID, model or manufacturer cells holds the open edit
            // form (its HTML begins "<form") is sent empty and named in changedField, while the
            // others send their shown HTML; if more than one matched, the last check wins. The
            // reply is parsed as JSON: without Error the cell shows AddedRows[0][0], otherwise
            // Emsg is alerted and the saved original is put back.
            __w.Write("Configuration/Assetmapping/AssetMappingActions.aspx?action=SaveAsset\",\r\n                        {\r\n                            \"submitdata\": function () {\r\n                                var id = $(this).closest(\"tr\").attr(\"id\");\r\n                                var oid = $(this).closest(\"tr\").children().eq(0).html();\r\n                                var model = $(this).closest(\"tr\").children().eq(2).html();\r\n                                var manufacturer = $(this).closest(\"tr\").children().eq(3).html(); \n\n                                var changedField = \"\";\r\n\r\n                                if (oid.substr(0, 5) == \"<form\") {\n                                    oid = \"\";\n                                    changedField = \"oid\";\n                                }\r\n                                if (model.substr(0, 5) == \"<form\") {\n                                    model = \"\";\n                                    changedField = \"model\";\n                                    originalValue = originalValueModel;\n                                }\r\n                                if (manufacturer.substr(0, 5) == \"<form\") {\n                                    manufacturer = \"\";\n                                    changedField = \"manufacturer\"\n                                    originalValue = oringalValueManufacturer;\n                                }\n\r\n                                return { \"row_id\": id, \"model\": model, \"oid\": oid, \"manufacturer\": manufacturer, \"changedField\" : changedField };\r\n                            },\r\n                            onerror: function (xhr) { CustomAlert(xhr.responseText, \"Error\", \"error\"); },\r\n                            \"select\": true,\r\n                            \"tooltip\": \"Click to edit\",\r\n                            \"onsubmit\": function () {\r\n                                $(this).validate(); \n\r\n                                return ($(this).valid());\r\n                            },\r\n                            \"callback\": function () {\r\n                                HighlightObject(this); //animate\r\n\r\n                            },\r\n                            intercept: function (jsondata) {\r\n                                obj = jQuery.parseJSON(jsondata);\r\n                                // do something with obj.status and obj.other\r\n                                if (!obj.Error) {\r\n                                    return (obj.AddedRows[0][0]);\r\n\r\n                                } else {\r\n                                    CustomAlert(obj.Emsg, \"Error\", \"error\");\r\n                                    return originalValue;\r\n                                }\r\n                            }\r\n                        });\r\n                    $(nRow).find(\"select\").on(\"change\", function () {\r\n                        //POST!!!\r\n                        $.post(\"");
            __w.Write(LS.General.PathPrefix());
            // A type select change posts SelectDevice with the row id and chosen value. A checkbox
            // change reads the row id and checked state for the AllowOverwrite post, and failures
            // show the response text.
            __w.Write("Configuration/Assetmapping/AssetMappingActions.aspx?action=SelectDevice&id=\" + $(this).closest(\"tr\").attr(\"id\") + \"&val=\" + this.value).fail(function (xhr, status, error) { //Save changes\r\n                            CustomAlert(xhr.responseText, \"\", \"info\");\r\n                        });\r\n                    });\n\n                    $(nRow).find(\"input\").on(\"change\", function () {\r\n                        //POST!!!\n                        var id = $(this).closest(\"tr\").attr(\"id\");\n                        var value = this.checked;\n\r\n                        $.post(\"");
            __w.Write(LS.General.PathPrefix());
            // The info callback keeps the total in window.itotal and shows "Results: N".
            // fnServerData turns off jQuery AJAX caching and copies json.assettypes to
            // window.assettypes before DataTables redraws. Column filters use the index of the
            // header cell that holds them: text boxes filter on keyup, and selects filter on
            // change by option text.
            __w.Write("Configuration/Assetmapping/AssetMappingActions.aspx?action=AllowOverwrite&id=\" + id + \"&val=\" + value).fail(function (xhr, status, error) { //Save changes\r\n                            CustomAlert(xhr.responseText, \"\", \"info\");\r\n                        });\r\n                    });\r\n\r\n                }\r\n                , \"fnInfoCallback\": function (iTotal) {\r\n                    window.itotal = iTotal;\r\n                    return \"Results: \" + iTotal;\r\n                }, \"fnServerData\": function (sSource, aoData, fnCallback) {\r\n\r\n                    $.ajaxSetup(({ cache: false }));\r\n                    $.getJSON(sSource, aoData, function (json) {\r\n                        //Here you can do whatever you want with the additional data\r\n                        window.assettypes = json.assettypes;\r\n\r\n                        //Call the standard callback to redraw the table\r\n                        fnCallback(json);\r\n                    });\r\n\r\n                }\r\n            });\r\n\r\n\r\n            $(\".colsearch\").on(\"keyup\", function () { window.idTable.fnFilter(this.value, $(this).parent().index()); });\r\n            $(\".colsearchselect\").on(\"change\", function () { window.idTable.fnFilter(this.options[this.selectedIndex].text, $(this).parent().index()); });\r\n\r\n            $(\".AddForm2\").on(\"click\", function (event) {\r\n                event.preventDefault();\r\n\r\n                StandardDialog(\"");
            __w.Write(LS.General.PathPrefix());
            // The add-device dialog reply is parsed as JSON; an Error alert returns false, and
            // success redraws the table. A click on any .SLassetType select refetches asset types,
            // unless it is the same element stored in window.from by the previous click.
            __w.Write("Configuration/Assetmapping/AssetMappingActions.aspx?action=adddevice\", \"Add device\", function (data) {\r\n\r\n                    var dat = $.parseJSON(data);\r\n                    if (dat.Error) {\r\n                        CustomAlert(\"Error: \" + dat.Emsg, \"Error\", \"error\");\r\n                        return false;\r\n                    } else {\r\n                        //refresh table\r\n                        window.idTable.fnDraw();\r\n                    }\r\n                });\r\n            });\r\n\r\n\r\n            $(document).on(\"click\", \".SLassetType\", function () {\r\n\r\n                //TODO: if open -> return better solution\r\n                if (window.from == this) return;\r\n                window.from = this;\r\n\r\n                //get assettypes reload from server --> window.assettypes\r\n                $.ajaxSetup(({ cache: false }));\r\n                $.getJSON(\"");
            __w.Write(LS.General.PathPrefix());
            // Options are rebuilt by remembering the selected text, clearing all options, adding a
            // blank first option only to filter selects, then appending one option per AddedRows
            // entry (value from index 1, text from index 0) and reselecting the entry whose text
            // matches. The script also hides the default filter box, confirms and posts deletes to
            // the link href with the row id, and tracks the row of the last clicked 16x16 icon
            // cell (-1 otherwise). Config tables are set up with a callback that splits the reply
            // on "||" and may set that row's image to the third piece.
            __w.Write("Configuration/Assetmapping/getJson.aspx?action=getassettypes\", function (data) {\r\n                    var assettypes = data;\r\n\r\n                    window.assettypes = assettypes.AddedRows;\r\n\r\n                    var select = $(window.from);\r\n                    var itt = $(window.from).find(\"option[selected='selected']\").text();\r\n                    select.find(\"option\").remove();\n                  \n                    if (select.attr('class').includes('colsearchselect')) {\n                        select.append($(\"<option value='' />\").val(\"\").text(\"\"));\r\n                    }\r\n\r\n                    for (var i = 0; i < window.assettypes.length; i++) {\r\n\r\n                        var v = window.assettypes[i][0];\r\n                        var k = window.assettypes[i][1];\r\n\r\n                        if (itt == v) select.append($(\"<option selected='selected' />\").val(k).text(v));\r\n                        else select.append($(\"<option />\").val(k).text(v));\r\n                    }\r\n                });\r\n            }); \r\n\r\n            $(\"#assetmapping_filter\").hide();\r\n\r\n\r\n            $(document).on(\"click\", \".removesnmp\", function (event) {\r\n                event.preventDefault();\r\n                var element = this;\r\n                CustomConfirmdialog('Are you sure you want to delete this row?', function (data) {\r\n                    if (data) {\r\n                        var $id = $(element).closest(\"tr\").attr(\"id\");\r\n                        $.post(element.href + \"&id=\" + $id, function (dat) {\r\n                            //reload table\r\n\r\n                            //refresh table\r\n                            window.idTable.fnDraw();\r\n                        });\r\n                    }\r\n                    else return false;\r\n                });\r\n            });\r\n\r\n            var changeingimg = -1;\r\n            $(document).on('click', '#edittsysassettypes td', function () {\r\n                if ($(this).attr('axis') === 'AssetTypeIcon16') changeingimg = $(this).parent().index();\r\n                else changeingimg = -1;\r\n            });\r\n\r\n            window.tables = MakeConfigtablesArray(\"#edittsysassettypes\", \"AssetMappingActions.aspx\", '{\"bDestroy\": true}', '', function (data) {\r\n                var items = '';\r\n                try { items = data.split('||'); } catch (ex) {}\r\n                if (data[0] == changeingimg != -1) $(\"#edittsysassettypes tbody tr:nth-child(\" + (changeingimg + 1) + \") td:first-child\").find('img').attr('src', '");
            __w.Write(LS.General.PathPrefix());
            // Completes that image path, keeps the scroll header aligned horizontally with the
            // scrolling body, and adds styles: grey .disabled rows, pager styling, and ellipsis
            // truncation at 350 px for .oidColumns, the class given above to the model and
            // manufacturer columns.
            __w.Write("images/' + items[2]);\r\n            });\n\n            $('#assetmapping_wrapper .dataTables_scrollBody').on('scroll', function () {\n                $('#assetmapping_wrapper .dataTables_scrollHead').scrollLeft($(this).scrollLeft());\r\n            });\r\n        });\r\n    </script>\r\n    <style type=\"text/css\">\r\n    #assetmapping_wrapper {\r\n        width: 100%;\r\n        float: left;\r\n    }\r\n    .disabled {\r\n        color: grey;\r\n    }\r\n    #assetmapping {\r\n        border-top: none; \r\n        \r\n    }\r\n    .dataTables_scroll {\r\n        border-right: 1px solid #B6B6B6;\r\n        border-bottom: 1px solid #B6B6B6;\n        margin-top: 15px;\n        margin-bottom: 15px;\r\n    }\n    #assetmapping_paginate .current {\n        font-weight: bold;\r\n    }\n    #assetmapping_paginate .paginate_button {\n        margin: 0px 5px;\n        font-size: 14px;\n        cursor: pointer;\r\n    }\n    #assetmapping_paginate .ellipsis {\n        user-select: none;\r\n    }\n    #assetmapping_paginate #assetmapping_previous {\n        margin-right: 16px;\n        font-size: 12px;\r\n    }\n    #assetmapping_paginate #assetmapping_next {\n        margin-left: 16px;\n        font-size: 12px;\r\n    }\r\n\r\n    .oidColumns {\n        overflow: hidden;\r\n        text-overflow: ellipsis;\n        max-width: 350px;\r\n    }\r\n    </style>\r\n\r\n");
        }
        
        /// <summary>
        /// BuildContent2 方法块
        /// </summary>
        /// <param name="__ctrl">__ctrl控件</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            // Same pattern as the head template, for MainContent: the container's output is
            // whatever __RenderContent2 writes.
            System.Web.UI.Control content = __ctrl;
            content.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// RenderContent2 方法
        /// </summary>
        /// <param name="__w">让ASP呈现的HTML文档标签</param>
        /// <param name="parameterContainer">参数</param>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Writes the Asset Types header bar with an external online-help link and its icon.
            __w.Write("\r\n <div class=\"configbartop\">Asset Types <a href=\"https://community.ralvorix.com/t5/managing-assets/changing-an-asset-s-asset-type/ta-p/64316\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>    \r\n<div class=\"content\">\n    ");

           // The info block is included only when HasCloudConfiguration is false.
           if (!HasCloudConfiguration) {
            
            // Server.Execute runs InfoBlock.aspx inside this request, with display=1, the Config
            // display type cast to its int value, and the OtAssets static block id.
            this.Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=" + (int)LS.Enums.InfoBlockDisplayType.Config + "&static=" + LS.Models.InfoBlocks.StaticInfoBlock.OtAssets.InfoBlockId);
            
           }
            
            // The Add Asset Type button targets the addassettype action, and its rel value equals
            // the id of the asset-type table written below.
            __w.Write("\r\n    <a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Configuration/AssetMapping/AssetMappingActions.aspx?action=addassettype\" rel=\"edittsysassettypes\" class=\"btn AddForm\" title=\"Add Asset Type\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            // The header has seven cells (icon, dummy, Name, three icon sizes, action), and each
            // body row below writes seven cells in the same order.
            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add Asset Type</a><br />\r\n<br />\r\n\r\n<table class=\"configtable\" id=\"edittsysassettypes\">\r\n<thead>\r\n    <tr>\r\n        <th></th>\r\n        <th class=\"dummy\"></th>\r\n        <th >Name</th>\r\n        <th>Icon 10x10</th>\r\n        <th>Icon 16x16</th>\r\n        <th>Icon 48x48</th>\r\n        <th width=\"16\"></th>\r\n    </tr>\r\n</thead>\r\n<tbody>\r\n");

              // One table row per TsysAssetTypes row; with no rows, only the trailing dummy row is
              // written.
              foreach (System.Data.DataRow row in TsysAssetTypes.Rows)
              {
                  // Any CloudId value other than DBNull marks the row as a cloud type.
                  bool isCloudAsset = row["CloudId"] != DBNull.Value;

                  // A row is locked if its AssetType id is in Lockeditems or it is a cloud type.
                  // The (int) cast requires the column to hold a boxed int, otherwise it throws
                  // InvalidCastException.
                  bool disabledItem = Lockeditems.Contains((int)row["AssetType"]) || isCloudAsset;
              
            
            // The class attribute on the row element is written only for locked rows.
            __w.Write("\r\n     <tr ");
            
                if (disabledItem)
                {
            
            __w.Write(" class=\"disabled\"");
            
                }
                
            __w.Write(" id=\"");
            // The row id carries the HTML-encoded AssetType value, the same value shown in the
            // dummy cell.
            __w.Write(HttpUtility.HtmlEncode(row["AssetType"]));
            __w.Write("\">\r\n        <td ");
            
                if (disabledItem)
                {
            
            __w.Write("class=\"lock\"");
            
                }
                
            // Icons resolve from ../../images/ relative to the page rather than from PathPrefix().
            __w.Write("><img src=\"../../images/");
            // Cloud types always show network16.png, whatever icon is stored in AssetTypeIcon16.
            __w.Write(HttpUtility.HtmlEncode(isCloudAsset ? "network16.png" : row["AssetTypeIcon16"]));
            // This cell always carries the lock class; the cells after it get lock only on locked
            // rows.
            __w.Write("\"/></td>\r\n         <td class=\"dummy lock\" axis=\"AssetType\">");
            __w.Write(HttpUtility.HtmlEncode(row["AssetType"]));
            __w.Write("</td>\r\n        <td axis=\"AssetTypename\" ");
            
                if (disabledItem)
                {
            
            __w.Write("class=\"lock\"");
            
                }
                
            __w.Write(">");
            // Every database value written into the table goes through HtmlEncode first.
            __w.Write(HttpUtility.HtmlEncode(row["AssetTypename"]));
            __w.Write("</td>\r\n       \r\n        <td axis=\"AssetTypeIcon10\" ");
            
                if (disabledItem)
                {
            
            __w.Write("class=\"lock\"");
            
                }
                
            __w.Write(">");
            __w.Write(HttpUtility.HtmlEncode(row["AssetTypeIcon10"]));
            // The 16x16 icon cell gets "lock" on locked rows and "changeingimg" otherwise; the
            // head script's click handler picks this cell by its axis value, not by class.
            __w.Write("</td>\r\n        <td axis=\"AssetTypeIcon16\" class=\"");
            
                if (disabledItem)
                {
            
            __w.Write("lock");
            
                }
                else
                {
            
            __w.Write("changeingimg");
            
                }

            __w.Write("\">");
            __w.Write(HttpUtility.HtmlEncode(row["AssetTypeIcon16"]));
            __w.Write("</td>\r\n        <td axis=\"AssetTypeIcon48\" ");
            
                if (disabledItem)
                {
            
            __w.Write("class=\"lock\"");
            
                }
                
            __w.Write(">");
            __w.Write(HttpUtility.HtmlEncode(row["AssetTypeIcon48"]));
            __w.Write("</td>\r\n        <td style=\"text-align: center;\" class=\"lock\">\r\n            ");
            
                // The delete link appears only for AssetType 900 or above on non-cloud rows: 900
                // gets one and 899 never does. A cloud type at 950 gets none, but being listed in
                // Lockeditems does not remove it.
                if ((int)row["AssetType"] >= 900 && !isCloudAsset)
                {
                
            __w.Write("\r\n            <a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Configuration/AssetMapping/AssetMappingActions.aspx\" rel=\"removeassettype\" class=\"table-action-deletelink\"><img src=\"../../images/delete16.png\" /></a>\r\n            ");
            
                }
                
            __w.Write("\r\n        </td>\r\n    </tr>\r\n   ");
            
                }
                
            // After the loop, one extra row with class dummy and empty cells is always written,
            // using the same axis names as the data rows.
            __w.Write("\r\n      <tr class=\"dummy\">\r\n        <td><img src=\"#\" /></td>\r\n        \r\n        <td axis=\"AssetTypename\" ></td>\r\n         <td class=\"dummy lock\" axis=\"AssetType\"></td>\r\n        <td axis=\"AssetTypeIcon10\"></td>\r\n        <td axis=\"AssetTypeIcon16\"></td>\r\n        <td axis=\"AssetTypeIcon48\"></td>\r\n        <td style=\"text-align: center;\"><a href=\"");
            __w.Write(LS.General.PathPrefix());
            // Begins the second block, the Device SNMP OID lookup, with its own help link.
            __w.Write("Configuration/Assetmapping/Emailactions.aspx\" rel=\"removeassettype\" class=\"table-action-deletelink\"><img src=\"../../images/delete16.png\" /></a></td>\r\n    </tr>\r\n\r\n</tbody>\r\n</table>\r\n<br />\r\n<br class=\"clear\"/>\r\n<div class=\"clear\" style=\"height: 20px; width: 100%;\"></div>\r\n</div>  \r\n   \r\n    <div class=\"config\">\r\n<div id=\"ScanServerBlock\">\r\n    <div class=\"configblock\"> \r\n       <div class=\"configbar\">Device Snmp OID lookup <a href=\"https://community.ralvorix.com/t5/managing-assets/changing-an-asset-s-asset-type/ta-p/64316\" class=\"onlinehelp\" target=\"_blank\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            // This button carries AddForm2, which the head script binds to open the adddevice
            // dialog; its "#" href is never followed because that handler calls preventDefault.
            __w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right:2px;\"/>Online Help</a></div>    \r\n        <div class=\"scanblockcontent\">\r\n          <a href=\"#\" title=\"Add Snmp OID\"  rel=\"adddevice\" class=\"AddForm2 btn\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            // The first header row holds the six column titles and, since bSortCellsTop is set, is
            // the row the table sorts from.
            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add Snmp OID</a>\r\n          <br /><br />\r\n          \r\n          <div id=\"tblWrap\">\r\n            <table class=\"configtable\" id=\"assetmapping\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\"> \r\n                \r\n                   <thead>\r\n\r\n                <tr class=\"sortt\">\r\n                    <th >Snmp OID</th>\r\n                    <th>Type</th>\r\n                    <th>Model</th>\r\n                    <th>Manufacturer</th>\r\n                    <th>Allow overwrite\r\n                        <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            __w.Write(LS.General.PathPrefix());
            // The second header row holds filters whose column index comes from their th position,
            // so their order must stay aligned with the columns. The type select starts empty and
            // is filled on first click, and the overwrite filter sends the option text (All,
            // Enabled or Disabled). The body is left empty because rows arrive through AJAX.
            __w.Write("images/unknown16.png\" width=\"14\" height=\"14\" rel=\"1Enable this checkbox to prioritize models found during scanning over the values in TsysOIDLookup.\" />\r\n                    </th>\r\n                    <th></th>\r\n                </tr>\r\n                <tr>\r\n                    <th><input type=\"text\" id=\"search_0\" class=\"colsearch\" data-testid=\"input-colsearch-search_0\" style=\"width: 100%\" /></th>\r\n                    <th><select class=\"SLassetType colsearchselect\" data-testid=\"select-colsearch\"></select></th>\r\n                    <th><input type=\"text\" id=\"search_2\" class=\"colsearch\" data-testid=\"input-colsearch-search_2\" style=\"width: 100%\"/></th>\r\n                    <th><input type=\"text\" id=\"search_3\" class=\"colsearch\" data-testid=\"input-colsearch-search_3\" style=\"width: 100%\"/></th>\r\n                    <th><select class=\"colsearchselect\" id=\"search_4\" data-testid=\"select-colsearch-search_4\"><option value=\"-1\" selected=\"selected\">All</option><option>Enabled</option><option>Disabled</option></select></th>\r\n                    <th></th>\r\n                </tr>\r\n            </thead>\r\n            <tbody>\r\n\r\n            </tbody>\r\n            <tfoot>\r\n            \r\n            </tfoot>\r\n            </table>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<br class=\"clear\" />\r\n</div>\r\n");
        }
        
        /// <summary>
        /// BuildControlTree 方法块
        /// </summary>
        /// <param name="__ctrl">__ctrl控件</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.configuration_assetmapping_default_aspx __ctrl) {
            // Page settings come first: empty title, Config.master as master page, UTF-8
            // responses, and view state and event validation turned off.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/Configuration/Config.master";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture is initialized before the content templates are registered.
            this.InitializeCulture();
            // Each template is matched by name to the master's HeadContent and MainContent
            // placeholders; the builder delegates run when those placeholders instantiate them.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            // These literals contain only line breaks; on a page with a master page, top-level
            // content is limited to Content controls and whitespace.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        /// <summary>
        /// FrameworkInitialize 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Order matters: the base call first, then the tree, which sets MasterPageFile, then
            // the dependency list the constructor has already stored in the static field, and
            // finally ValidateInput, which enables request validation for Form, QueryString and
            // Cookies.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_assetmapping_default_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// 获取指定类型的哈希代码
        /// </summary>
        /// <returns>返回哈希代码</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, the same for every instance of this page type.
            return -1684195346;
        }
        
        /// <summary>
        /// 处理请求
        /// </summary>
        /// <param name="context">提供对用于服务 HTTP 请求的内部服务器对象（如 Request、Response、Session 和 Server）的引用。<see cref="T:System.Web.HttpContext" /> 的此属性引用表示处理当前 <see cref="N:System.Web.HttpApplication" /> 请求的 HTTP 请求。</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to Page.ProcessRequest, which runs the page life cycle that calls
            // FrameworkInitialize.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591

/// <summary>
/// Base of the getJson page: it asks for read-only session state, and IReadOnlySessionState already
/// extends IRequiresSessionState.
/// </summary>
public class Configuration_AssetMapping_getJson : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Casts Context.Profile to DefaultProfile; a profile of any other type makes the cast throw.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Hides the inherited property with a version typed as ASP.global_asax; an application of
    /// another type makes the cast throw.
    /// </summary>
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // The permission check comes before the Load call.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.scanning);
        LS.CF.AssetMapping.Load();
    }
}
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///Configuration_AssetMapping_getJson 的派生类
    ///</summary>
    /// <remarks>
    /// 此类是由 ASP.NET 自动生成的。
    ///</remarks>
    public class configuration_assetmapping_getjson_aspx : global::Configuration_AssetMapping_getJson, System.Web.IHttpHandler {
        
        /// <summary>
        ///是否已初始化
        ///</summary>
        private static bool __initialized = false;
        
        /// <summary>
        ///文件依赖
        ///</summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// 默认构造器
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_assetmapping_getjson_aspx() {
            // Same one-time pattern as the Default page, with only two dependencies, the markup
            // and its code-behind, since no master page is used.
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/AssetMapping/getJson.aspx";
            if ((global::ASP.configuration_assetmapping_getjson_aspx.__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/configuration/AssetMapping/getJson.aspx";
                dependencies[1] = "~/configuration/AssetMapping/getJson.aspx.cs";
                global::ASP.configuration_assetmapping_getjson_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_assetmapping_getjson_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// BuildControlTree 方法块
        /// </summary>
        /// <param name="__ctrl">__ctrl控件</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(global::ASP.configuration_assetmapping_getjson_aspx __ctrl) {
            // No master page and no content templates: UTF-8 responses with view state and event
            // validation off, and the page renders only through __Render__control1.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Render __control1 方法
        /// </summary>
        /// <param name="__w">让ASP呈现的HTML文档标签</param>
        /// <param name="parameterContainer">参数</param>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;

        }
        
        /// <summary>
        /// FrameworkInitialize 方法。
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Same order as the Default page: base, tree, stored dependencies, then request
            // validation.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_assetmapping_getjson_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// 获取指定类型的哈希代码
        /// </summary>
        /// <returns>返回哈希代码</returns>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed constant returned for every instance of this page type.
            return 5381;
        }
        
        /// <summary>
        /// 处理请求
        /// </summary>
        /// <param name="context">提供对用于服务 HTTP 请求的内部服务器对象（如 Request、Response、Session 和 Server）的引用。<see cref="T:System.Web.HttpContext" /> 的此属性引用表示处理当前 <see cref="N:System.Web.HttpApplication" /> 请求的 HTTP 请求。</param>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes straight through to the base page's request processing.
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    
    
    /// <summary>
    ///FastObjectFactory_app_web_liix3vzn 类。
    ///</summary>
    internal class FastObjectFactory_app_web_liix3vzn {
        
        /// <summary>
        /// The private constructor blocks instances; the class only holds static creation methods.
        /// </summary>
        private FastObjectFactory_app_web_liix3vzn() {
        }
        
        /// <summary>
        /// Create_ASP_configuration_assetmapping_assetmappingactions_aspx 方法。
        /// </summary>
        private static object Create_ASP_configuration_assetmapping_assetmappingactions_aspx() {
            // Each Create method builds one page class with a direct constructor call and returns
            // it typed as object; there is one method per page: actions, default and getJson.
            return new ASP.configuration_assetmapping_assetmappingactions_aspx();
        }
        
        /// <summary>
        /// Create_ASP_configuration_assetmapping_default_aspx 方法。
        /// </summary>
        private static object Create_ASP_configuration_assetmapping_default_aspx() {
            // Creates the asset-mapping Default page, whose constructor stores the shared
            // dependency list on first use.
            return new ASP.configuration_assetmapping_default_aspx();
        }
        
        /// <summary>
        /// Create_ASP_configuration_assetmapping_getjson_aspx 方法。
        /// </summary>
        private static object Create_ASP_configuration_assetmapping_getjson_aspx() {
            // Creates the getJson page, which goes through the same constructor pattern with its
            // own two dependencies.
            return new ASP.configuration_assetmapping_getjson_aspx();
        }
    }
}

/*
 * Serves a page fragment for editing one asset group. It renders a heading, a client script and
 * three tables: the group's assets from `result`, the assets outside the group from `excluded`,
 * and the assets found only in the default group from `freeAssets`. The first constructor call
 * stores the page's file dependencies in static fields. `FrameworkInitialize` then builds the
 * control tree, attaches those dependencies and turns on request validation. After that, the
 * render delegate writes all markup in one pass. Each table gets a header row of column names, a
 * row of filter inputs, and one body row per `DataRow` with a checkbox keyed by `AssetID`.
 */
namespace ASP
{
    using System;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Page class that inherits the group page's behaviour and data tables and implements
    /// `IHttpHandler`, so each instance handles one request through `ProcessRequest`.
    /// </summary>
    public class configuration_assetgroups_getgroupcurrent_aspx : global::configuration_Assetgroups_GetGroupCurrent, System.Web.IHttpHandler
    {
        /// <summary>
        /// Sets the page's virtual path on every instance. Only the first instance to see
        /// `__initialized` false builds the wrapped dependency list for the `.aspx` file and its
        /// code file, and later instances reuse it.
        /// </summary>
        public configuration_assetgroups_getgroupcurrent_aspx()
        {
            this.AppRelativeVirtualPath = "~/configuration/Assetgroups/GetGroupCurrent.aspx";
            if ((global::ASP.configuration_assetgroups_getgroupcurrent_aspx.@__initialized == false))
            {
                global::ASP.configuration_assetgroups_getgroupcurrent_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/configuration/Assetgroups/GetGroupCurrent.aspx",
                            "~/configuration/Assetgroups/GetGroupCurrent.aspx.cs"});
                global::ASP.configuration_assetgroups_getgroupcurrent_aspx.@__initialized = true;
            }
        }
        /// <summary>
        /// Static flag shared by all instances; it stays false until a constructor has stored
        /// `__fileDependencies`.
        /// </summary>
        private static bool @__initialized;
        /// <summary>
        /// Wrapped list of the two source files this page depends on, built once and attached to
        /// each instance in `FrameworkInitialize`.
        /// </summary>
        private static object @__fileDependencies;
        /// <summary>
        /// Creates the `h3` heading with ID `grouptitle` and stores it in the inherited
        /// `grouptitle` field, so page code can fill it before render. It is the only child
        /// control, which is why the render method can reach it as `Controls[0]`.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlgrouptitle()
        {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("h3");
            this.grouptitle = @__ctrl;
            @__ctrl.ID = "grouptitle";
            return @__ctrl;
        }
        /// <summary>
        /// Sets UTF-8 output and switches off view state and event validation, so the page posts
        /// back nothing it needs to restore. It then runs `InitializeCulture` before any control
        /// exists and adds the heading as the sole parsed child.
        /// </summary>
        private void @__BuildControlTree(global::ASP.configuration_assetgroups_getgroupcurrent_aspx @__ctrl)
        {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlGenericControl __ctrl1;
            __ctrl1 = this.@__BuildControlgrouptitle();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            // Replaces child rendering with `__Render__control1`, so the heading appears only
            // where that method calls `RenderControl`, inside the `inGroup` div.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        /// <summary>
        /// Writes the whole response body in document order: the script, the group table with the
        /// heading, the move buttons and hidden fields, then the two candidate tables. It reads the
        /// inherited `result`, `excluded` and `freeAssets` tables and the `free`, `GID` and `det`
        /// request values.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // The script's ready handler makes the three tables sortable and then seeds the
            // `showFree` hidden field from the request value written next.
            @__w.Write(@"

<script type=""text/javascript"">

        $(document).ready(function () {

            sorttable.makeSortable($(""#grouptable"")[0]); //sortable bug fix
            sorttable.makeSortable($(""#assetstable"")[0]); //sortable bug fix
            sorttable.makeSortable($(""#freeassetstable"")[0]); //sortable bug fix

            $('#showFree').val(");
            // `JavaScriptStringEncode` with `true` wraps the value in double quotes and escapes it
            // for a JavaScript string. A missing `free` parameter becomes `""`, which makes the
            // later check take its else branch and store "false".
            @__w.Write(HttpUtility.JavaScriptStringEncode(Request[@"free"], true));
            // Each `filtercol` keyup first unchecks every group checkbox and the select-all box,
            // so no hidden row stays selected. It takes the input's 1-based header position as a
            // column index. An empty value shows all rows; otherwise it hides all rows and shows
            // those whose cell at that index matches case-insensitively through the `:Contains`
            // selector defined at the end of the script. The `filtercol2` and `filtercol3`
            // handlers repeat this for the other two tables but uncheck only rows still visible.
            // The select-all boxes change only visible rows, and the two buttons swap which
            // candidate table is shown and record the choice in `showFree`.
            @__w.Write(@");

            $("".filtercol"").on(""keyup"", function (parameters) {
                
                $('.removeCheckbox').each(function() {
                    $(this).prop('checked', false);
                });
                $('#selectAllInGroup').prop('checked', false);

                var value = this.value;
                var index = $(this).parent().index() + 1;

                if (value == """") {
                    $(""#grouptable tbody tr"").show();
                    return;
                }

                $(""#grouptable tbody tr"").hide();
                $(""#grouptable tbody tr td:nth-child("" + index + ""):Contains('"" + value + ""')"").parent().show();
            });

            $("".filtercol2"").on(""keyup"", function (parameters) {

                $('.addCheckbox').each(function() {
                    if($(this).parent().parent().css('display') != 'none') $(this).prop('checked', false);
                });
                $('#selectAllAssets').prop('checked', false);

                var value = this.value;
                var index = $(this).parent().index() + 1;

                if (value == """") {
                    $(""#assetstable tbody tr"").show();
                    return;
                }

                $(""#assetstable tbody tr"").hide();
                $(""#assetstable tbody tr td:nth-child("" + index + ""):Contains('"" + value + ""')"").parent().show();
            });
            
            $("".filtercol3"").on(""keyup"", function (parameters) {

                $('.addFreeCheckbox').each(function() {
                    if($(this).parent().parent().css('display') != 'none') $(this).prop('checked', false);
                });
                $('#selectAllFree').prop('checked', false);

                var value = this.value;
                var index = $(this).parent().index() + 1;

                if (value == """") {
                    $(""#freeassetstable tbody tr"").show();
                    return;
                }

                $(""#freeassetstable tbody tr"").hide();
                $(""#freeassetstable tbody tr td:nth-child("" + index + ""):Contains('"" + value + ""')"").parent().show();
            });

            $('#selectAllInGroup').click(function() {
                if($(this).prop('checked') == true) {
                    $('.removeCheckbox').each(function() {
                        if($(this).parent().parent().css('display') != 'none') $(this).prop('checked', true);
                    });
                }
                else {
                    $('.removeCheckbox').each(function() {
                        if($(this).parent().parent().css('display') != 'none') $(this).prop('checked', false);
                    });
                }
            });
            
            $('#selectAllAssets').click(function() {
                if($(this).prop('checked') == true) {
                    $('.addCheckbox').each(function() {
                        if($(this).parent().parent().css('display') != 'none') $(this).prop('checked', true);
                    });
                }
                else {
                    $('.addCheckbox').each(function() {
                        if($(this).parent().parent().css('display') != 'none') $(this).prop('checked', false);
                    });
                }
            });
            
            $('#selectAllFree').click(function() {
                if($(this).prop('checked') == true) {
                    $('.addFreeCheckbox').each(function() {
                        if($(this).parent().parent().css('display') != 'none') $(this).prop('checked', true);
                    });
                }
                else {
                    $('.addFreeCheckbox').each(function() {
                        if($(this).parent().parent().css('display') != 'none') $(this).prop('checked', false);
                    });
                }
            });

            $('#ButtonFreeAssets').on('click', function(e) {
                e.preventDefault();
                $('#notInGroup').css('display', 'none');
                $('#addToGroup').parent().css('display', 'none');
                $('#assetsWitchNoGroup').css('display', '');
                $('#addFreeToGroup').css('display', '');
                $('#showFree').val(""true"");
            });
            
            $('#ButtonNotInGroup').on('click', function(e) {
                e.preventDefault();
                $('#assetsWitchNoGroup').css('display', 'none');
                $('#addFreeToGroup').css('display', 'none');
                $('#notInGroup').css('display', '');
                $('#addToGroup').parent().css('display', '');
                $('#showFree').val(""false"");
                
            });

            $('#GID').val(");
            // The group id goes into the `GID` hidden input, encoded and quoted the same way as
            // `free`.
            @__w.Write(HttpUtility.JavaScriptStringEncode(Request[@"GID"], true));
            // The initial visibility follows `showFree`: "true" shows the default-group table and
            // its add button, and any other value shows the not-in-group table and normalises the
            // field to "false". The custom `:Contains` pseudo-selector compares upper-cased text
            // content with the upper-cased search term, falling back to `innerText` or an empty
            // string.
            @__w.Write(@");

            if($('#showFree').val() == ""true"") {
                $('#notInGroup').css('display', 'none');
                $('#addToGroup').parent().css('display', 'none');
                $('#assetsWitchNoGroup').css('display', '');
                $('#addFreeToGroup').css('display', '');
            }
            else {
                $('#assetsWitchNoGroup').css('display', 'none');
                $('#addFreeToGroup').css('display', 'none');
                $('#notInGroup').css('display', '');
                $('#addToGroup').parent().css('display', '');
                $('#showFree').val(""false"");
            }
        });

        jQuery.expr[':'].Contains = function (a, i, m) {
            return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
        };
        
    </script>

<div id=""inGroup"">

    ");
            // Renders the `grouptitle` heading, which is child 0 because it is the only control
            // added in `__BuildControlTree`.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write(@"

    <div id=""grouptablewrapper"" >
        <div class=""scrollingarea"">
            <table id=""grouptable"" cellpadding=""0"" cellspacing=""0"" class=""scrollable"">
        
                <thead id=""grouptablehead"">
                    <tr>
                        ");

            // When the data has no icon column, an extra narrow empty header cell is written
            // before the checkbox column's header.
            if (!result.Columns.Contains("icon"))
            {
                @__w.Write(@"<th width=""10"" style=""padding:2px;""></th>");
            }
                        
            // This empty header cell sits above the checkbox column of the body rows.
            @__w.Write(@"
                        <th></th>
                        ");
// Header text follows column order. An icon column gets an empty header, and `AssetID` gets no
// header cell, matching the body rows, which also skip it.
foreach (DataColumn col in result.Columns) {
    if (col.ColumnName.ToLower() == "icon") {
    @__w.Write(@"
                            <th></th>
                            ");
    } 
    else
    {
        if (col.ColumnName.ToLower() != "assetid") {
    @__w.Write(@"<th>");
 // Removes "Name" and then "name" from the column name, case-sensitively and anywhere in the text.
 // For example, "AssetName" becomes "Asset" and "username" becomes "user".
 @__w.Write(Regex.Replace(Regex.Replace(col.ColumnName.ToString(), "Name", ""), "name", "")); 
    @__w.Write(@"</th>
                                ");  
        }
    }                  
                    
} 
                        
            // The two trailing header cells match the two trailing body cells; the last one takes
            // the remaining width.
            @__w.Write(@"
                        <th></th>
                        <th width=""100%""></th>
                    </tr>
                    <tr>
                        ");
// The second header row repeats the narrow spacer cell under the same no-icon condition as the
// first row.
if(!result.Columns.Contains("icon")) {
@__w.Write(@"<th width=""10"" style=""padding:2px;margin-top:2px""></th>");
}

// The `selectAllInGroup` box sits above the checkbox column and drives the `removeCheckbox` boxes
// through the script.
@__w.Write(@"
                        <th><input id=""selectAllInGroup"" class=""headerCheckbox"" type=""checkbox"" /></th>
                        <th></th>
                        "); 
// Writes `Count - 2` filter inputs. For columns icon, AssetID, AssetName and Domain, the row is
// select-all, blank, then inputs at positions 3 and 4. Those positions map through `nth-child` to
// the AssetName and Domain body cells.
for (int c = 2; c < result.Columns.Count; c++) {
    @__w.Write(@"
                            <th><input class=""reportsearchfield filtercol"" type=""text""/></th>
                        "); 
} 
                        
            @__w.Write(@"
                        <th></th>
                        <th width=""100%""></th>
                    </tr>
                </thead>
   
                <tbody id=""grouptablebody"">
                
                    ");
// With no rows the body stays empty, but both header rows are still written so the filters render.
if(result.Rows.Count > 0) { 
                        
    // Row counter used only for striping.
    int i = 0;
    foreach(DataRow row in result.Rows) {
            
       @__w.Write(@"

                            <tr ");
 // Post-increment tests the old value, so rows 0, 2, 4… get the "even" class.
 if (i++ % 2 == 0) { @__w.Write("class=\"even\" "); } 
            @__w.Write(@" >
                    
                                <td><input id=""Checkbox");
                
// The checkbox id is "Checkbox" followed by the raw `AssetID`. The class `removeCheckbox` ties it
// to the select-all and filter logic.
@__w.Write(row["AssetID"]);
            
           @__w.Write(@""" class=""removeCheckbox"" type=""checkbox"" /></td>

                                ");
 // Formats one cell per column except `assetid`, chosen by the lower-cased column name. Icon
 // values become an image path under the images folder. Asset name and unique columns link to the
 // asset page with a popup class and the `AssetID` in `rel`. Domain, publisher, vendor, IP
 // location and model become report links with URL-encoded parameters; vendor and model read the
 // row's `Manufacturer` column. User columns link with the row's `username` and `userdomain`.
 // Message line breaks become `<br>`, source and OU text is HTML-encoded, and a report title
 // becomes a link only when `reportquery` is non-empty, otherwise the cell is empty.
 foreach (DataColumn col in result.Columns){ if (col.ColumnName.ToLower() != "assetid") { string att = ""; try { switch (col.ColumnName.ToLower()) { case "icon":
 att = "<img style=\"margin-top:2px;width:10px;height:10px;valign:top\" src=\"../../images/" + row[col.ColumnName]+ @"""" + " />"; break; case "assetname": case "assetunique": att = "<a href=\"../../asset.aspx?AssetID=" + HttpUtility.UrlEncode(row["AssetID"].ToString()) + "\"" + " class=\"popup\" rel=\"" + HttpUtility.UrlEncode(row["AssetID"].ToString()) + "\">" + LS.General.GetAssetID(row[col.ColumnName].ToString()) + "</a>"; break; case "not scanned": att = "<span class=\"lred\">Not scanned</span>"; break; case "domain": att = @"<a href=""" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50getdomain&amp;title=Computers%20in%20domain%20" + HttpUtility.UrlEncode(row[col.ColumnName].ToString()) + "&amp;@domain=" + HttpUtility.UrlEncode(row[col.ColumnName].ToString()) + @"""" + "> " + row[col.ColumnName] + "</a>"; break; case "username": case "userdomain": case "displayname": att = @"<a href=""../../user.aspx?username=" + HttpUtility.UrlEncode(row["username"].ToString()) + "&amp;userdomain=" + HttpUtility.UrlEncode(row["userdomain"].ToString()) + "\">" + " " + row[col.ColumnName] + "</a>"; break; case "publisher":  att = @"<a href=""" + LS.General.PathPrefix()+ "Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=" + HttpUtility.UrlEncode(row["publisher"].ToString()) + "&amp;title=Software by publisher " + HttpUtility.UrlEncode(row["publisher"].ToString()) + @"""" + "> " + row[col.ColumnName] + "</a>"; break; case "message": att = LS.Strings.Replace(LS.Strings.Replace(row[col.ColumnName].ToString(), "\r\n\r\n", "<br>"), "\n", "<br>"); break; case "source": att = HttpUtility.HtmlEncode(LS.Strings.Replace(row[col.ColumnName].ToString(), "Microsoft-Windows-", "")); break; case "ou": att = HttpUtility.HtmlEncode(LS.Strings.Replace(row[col.ColumnName].ToString(), ",", ", ")); break; case "vendor": att = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50findbyvendor&amp;@vendor=" +  HttpUtility.UrlEncode(row["Manufacturer"].ToString())  + "&amp;title=Computer vendor " + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "\">"+row[col.ColumnName].ToString()+"</a>"; break; case "iplocation": att = "<a href=\""+ LS.General.PathPrefix() + "Report/report.aspx?det=web50get1iplocation&amp;@iplocation=" +  HttpUtility.UrlEncode(row["iplocation"].ToString())  + "&amp;title=IP Location " + HttpUtility.UrlEncode(row["iplocation"].ToString()) + "\"> " + row[col.ColumnName].ToString()+"</a>"; break; case "model": att = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50findbyvendorandmodel&amp;@vendor=" +  HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "&amp;@model=" +  HttpUtility.UrlEncode(row["model"].ToString()) + "&amp;title=Computer model " + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + " " + HttpUtility.UrlEncode(row["model"].ToString()) + "\">"+row[col.ColumnName]+"</a>"; break; case "reporttitle": if (row["reportquery"].ToString() != "") {   att = @"<a class=""replink"" href=""" + LS.General.PathPrefix() + "Report/report.aspx?det=" + HttpUtility.UrlEncode(row["reportquery"].ToString()) + @"&amp;title=" + HttpUtility.UrlEncode(row["Reporttitle"].ToString()) + @""" id=""name" + row["reportquery"] + "\" >" + HttpUtility.HtmlEncode(row["Reporttitle"]) + @"</a>";  } break; 
// `total` shows "error" only when the request's `det` is "all" and the value is "-1"; any other
// case shows the raw total.
case "total": if (Request["det"] == "all" && row["total"].ToString() == "-1") { att = "error"; } else { att = row["total"].ToString(); } break; 
// Any exception while formatting, such as a vendor row lacking a `Manufacturer` column, falls back
// to the plain column text. `DateTime` columns are then reformatted with the `DateTimeFormat` of
// `LS.User.Current()`. A `DBNull` date fails the cast, the empty catch runs, and the cell keeps
// its empty text.
default: att = row[col.ColumnName].ToString(); break; } } catch (Exception) { att = row[col.ColumnName].ToString(); }if (col.DataType == Type.GetType("System.DateTime")) { try {   att = ((DateTime)row[col.ColumnName]).ToString(LS.User.Current().DateTimeFormat);  } catch {} }
@__w.Write(@"
                                    <td width=""10"" valign=""top"">");
 // `att` already holds the finished cell content, markup included, and is written as it stands.
 @__w.Write(att); 
    @__w.Write(@"</td>

                              ");
} }
// Closes the row with the same two trailing cells as the header.
@__w.Write(@"
                          
                              <td></td>
                              <td width=""100%""></td>
                          " +
    @"</tr>
        
                        ");
 }  }
// Closes the group table and writes the move buttons and the hidden `GID` and `showFree` inputs
// that the ready handler fills. It then opens the not-in-group section, whose button switches to
// the default-group table.
@__w.Write(@"
                </tbody>
            </table>
        </div>
    </div>

</div>


<div id=""moveAssets"">
    
    <p><a class=""btn removeFromgroup"" href=""#"">&gt;&gt;</a></p>
    <p><a id=""addToGroup"" class=""btn"" href=""#"">&lt;&lt;</a></p>
    <p><a id=""addFreeToGroup"" class=""btn"" href=""#"">&lt;&lt;</a></p>
    <input id=""GID"" type=""hidden""/>
    <input id=""showFree"" type=""hidden""/>

</div>

<div id=""notInGroup"">
    
    <h3 id=""assetstitle"">Assets not in this group</h3>
    <input id=""ButtonFreeAssets"" type=""button"" class=""btn"" title=""Show assets only in the default group"" value=""Show unassigned"" />

    <div id=""assetstablewrapper"" >
        <div class=""scrollingarea"">
                
            <table id=""assetstable"" cellpadding=""0"" cellspacing=""0"" >
        
                <thead id=""assetstablehead"">
                    <tr>
                        ");
// The `excluded` table uses the same header layout as the group table, including the spacer cell
// when there is no icon column.
if(!excluded.Columns.Contains("icon")) {
@__w.Write(@"<th width=""10"" style=""padding:2px;""></th>");
} 
                            
            @__w.Write(@"
                            <th></th>
                            ");
 // Header cells follow the `excluded` column order, with an empty cell for icon, no cell for
 // `assetid` and the same "Name"/"name" stripping.
 foreach (DataColumn col in excluded.Columns){if (col.ColumnName.ToLower() == "icon") {
@__w.Write(@"
                                <th></th>
                                ");
}else {
if (col.ColumnName.ToLower() != "assetid") {
@__w.Write(@"<th>");
 @__w.Write(Regex.Replace(Regex.Replace(col.ColumnName.ToString(), "Name", ""), "name", "")); 
                            
@__w.Write(@"</th>");
} } } 
                            
            @__w.Write(@"
                        <th></th>
                        <th width=""100%""></th>
                    </tr>
                    <tr>
                        ");
if(!excluded.Columns.Contains("icon")) {
    @__w.Write(@"<th width=""10"" style=""padding:2px;margin-top:2px""></th>"); 
} 
// `selectAllAssets` drives the `addCheckbox` boxes of this table.
@__w.Write(@"
                        <th><input id=""selectAllAssets"" class=""headerCheckbox"" type=""checkbox"" /></th>
                        <th></th>
                        "); 
// As in the group table, `Count - 2` inputs are written; the `filtercol2` class binds them to the
// `assetstable` filter handler.
for (int count2 = 2; count2 < excluded.Columns.Count; count2++) {
    @__w.Write(@"
                            <th><input class=""reportsearchfield filtercol2"" type=""text"" /></th>
                        "); 
} 
                        
                        @__w.Write(@"
                        <th></th>
                        <th width=""100%""></th>
                    </tr>
                </thead>
   
                <tbody>
                    ");
// No rows leaves the body empty under the rendered headers.
if(excluded.Rows.Count > 0) {   
                        
int z = 0; 
foreach(DataRow row in excluded.Rows) {
                            
                              @__w.Write(@"

                            <tr "); 
                                
                                // Same striping as the group table, using its own counter `z`.
                                if (z++ % 2 == 0) { @__w.Write("class=\"even\" "); } 
                                @__w.Write(@" >
                    
                                <td><input id=""rCheckbox");
                
// Ids here use the prefix "rCheckbox" plus `AssetID`, and the class `addCheckbox` marks these rows
// for the add action's selection.
@__w.Write(row["AssetID"]); 
           @__w.Write(@""" class=""addCheckbox"" type=""checkbox"" /></td>

                                ");
 // Same cell formatting as the group table, except that user columns link to `user.aspx` relative
 // to this page's folder rather than `../../user.aspx`.
 foreach (DataColumn col2 in excluded.Columns){ if (col2.ColumnName.ToLower() != "assetid") { string att3 = ""; 
try { switch (col2.ColumnName.ToLower()) { case "icon":
 att3 = "<img style=\"margin-top:2px;width:10px;height:10px;valign:top\" src=\"../../images/" + row[col2.ColumnName] + "\" />"; break; case "assetname": case "assetunique": att3 = "<a href=\"../../asset.aspx?AssetID=" + HttpUtility.UrlEncode(row["AssetID"].ToString()) + "\"" + " class=\"popup\" rel=\"" + HttpUtility.UrlEncode(row["AssetID"].ToString()) + "\">" + LS.General.GetAssetID(row[col2.ColumnName].ToString()) + "</a>"; break; case "not scanned": att3 = "<span class=\"lred\">Not scanned</span>"; break; case "domain": att3 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50getdomain&amp;title=Computers%20in%20domain%20" + HttpUtility.UrlEncode(row[col2.ColumnName].ToString()) + "&amp;@domain=" + HttpUtility.UrlEncode(row[col2.ColumnName].ToString()) + "\"> " + row[col2.ColumnName] + "</a>"; break; case "username": case "userdomain": case "displayname": att3 = "<a href=\"user.aspx?username=" + HttpUtility.UrlEncode(row["username"].ToString()) + "&amp;userdomain=" + HttpUtility.UrlEncode(row["userdomain"].ToString()) + "\">" + " " + row[col2.ColumnName] + "</a>"; break; case "publisher":  att3 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=" + HttpUtility.UrlEncode(row["publisher"].ToString()) + "&amp;title=Software by publisher " + HttpUtility.UrlEncode(row["publisher"].ToString()) + "\">" + " " + row[col2.ColumnName] + "</a>"; break; case "message": att3 = LS.Strings.Replace(LS.Strings.Replace(row[col2.ColumnName].ToString(), "\r\n\r\n", "<br>"), "\n", "<br>"); break; case "source": att3 = HttpUtility.HtmlEncode(LS.Strings.Replace(row[col2.ColumnName].ToString(), "Microsoft-Windows-", "")); break; case "ou": att3 = HttpUtility.HtmlEncode(LS.Strings.Replace(row[col2.ColumnName].ToString(), ",", ", ")); break; case "vendor": att3 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50findbyvendor&amp;@vendor=" + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "&amp;title=Computer vendor " + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "\">" + row[col2.ColumnName].ToString() + "</a>"; break; case "iplocation": att3 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=web50get1iplocation&amp;@iplocation=" + HttpUtility.UrlEncode(row["iplocation"].ToString()) + "&amp;title=IP Location " + HttpUtility.UrlEncode(row["iplocation"].ToString()) + "\"> " + row[col2.ColumnName].ToString() + "</a>"; break; case "model": att3 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50findbyvendorandmodel&amp;@vendor=" + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "&amp;@model=" + HttpUtility.UrlEncode(row["model"].ToString()) + "&amp;title=Computer model " + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + " " + HttpUtility.UrlEncode(row["model"].ToString()) + "\">" + row[col2.ColumnName] + "</a>"; break; case "reporttitle": if (row["reportquery"].ToString() != "") {   att3 = "<a class=\"replink\" href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=" + HttpUtility.UrlEncode(row["reportquery"].ToString()) + @"&amp;title=" + HttpUtility.UrlEncode(row["Reporttitle"].ToString()) + "\" id=\"name" + row["reportquery"] + "\" >" + HttpUtility.HtmlEncode(row["Reporttitle"]) + "</a>";  } break; 
// The same `det`/"-1" rule turns a total into "error".
case "total": if (Request["det"] == "all" && row["total"].ToString() == "-1") { att3 = "error"; } else { att3 = row["total"].ToString(); } break; 
// Formatting failures fall back to raw text, and dates are reformatted with the current user's
// format; a failed date cast keeps the earlier text.
default: att3 = row[col2.ColumnName].ToString(); break; } } catch (Exception) { att3 = row[col2.ColumnName].ToString(); }if (col2.DataType == Type.GetType("System.DateTime")) { try {   att3 = ((DateTime)row[col2.ColumnName]).ToString(LS.User.Current().DateTimeFormat);  } catch {} }
@__w.Write(@"
                                    <td width=""10"" valign=""top"">");
 // `att3` holds finished cell content and is written unchanged.
 @__w.Write(att3); 
              @__w.Write(@"</td>

                                ");
} }
// Two trailing cells keep the row aligned with the header's trailing cells.
@__w.Write(@"
                                <td></td>
                                <td width=""100%""></td>
                            </tr>
        

                        ");
   }   }
// Opens the default-group-only section, hidden or shown by the script according to `showFree`. Its
// button switches back to the not-in-group table.
@__w.Write(@"
                </tbody>
            </table>
        </div>
    </div>
    
</div>

<div id=""assetsWitchNoGroup"">
    
    <h3 id=""freeassetstitle"">Only in the default group</h3>
    <input id=""ButtonNotInGroup"" type=""button"" class=""btn"" title=""Show assets not in this group"" value=""Not in this group"" />
    
    <div id=""freeassetstablewrapper"" >
        <div class=""scrollingarea"">
                
            <table id=""freeassetstable"" cellpadding=""0"" cellspacing=""0"" >
        
                <thead id=""freeassetstablehead"">
                    <tr>
                        ");
// The `freeAssets` table repeats the same header layout, with the spacer cell when no icon column
// exists.
if(!freeAssets.Columns.Contains("icon")) {
    @__w.Write(@"<th width=""10"" style=""padding:2px;""></th>");
} 
                            
            @__w.Write(@"
                            <th></th>
                            ");
 // Header cells follow `freeAssets` columns: empty for icon, skipped for `assetid`, and names
 // stripped of "Name"/"name".
 foreach (DataColumn col in freeAssets.Columns){if (col.ColumnName.ToLower() == "icon") {
@__w.Write(@"
                                <th></th>
                                ");
}else {
if (col.ColumnName.ToLower() != "assetid") {
@__w.Write(@"<th>");
 @__w.Write(Regex.Replace(Regex.Replace(col.ColumnName.ToString(), "Name", ""), "name", "")); 
                            
@__w.Write(@"</th>");
} } } 
                            
            @__w.Write(@"
                        <th></th>
                        <th width=""100%""></th>
                    </tr>
                    <tr>
                        ");
if(!freeAssets.Columns.Contains("icon")) {
    @__w.Write(@"<th width=""10"" style=""padding:2px;margin-top:2px""></th>"); 
} 
// `selectAllFree` checks or clears the visible `addFreeCheckbox` boxes.
@__w.Write(@"
                        <th><input id=""selectAllFree"" class=""headerCheckbox"" type=""checkbox"" /></th>
                        <th></th>
                        "); 
// `Count - 2` filter inputs carry the `filtercol3` class used by the `freeassetstable` handler.
for (int count3 = 2; count3 < freeAssets.Columns.Count; count3++) {
    @__w.Write(@"
                            <th><input class=""reportsearchfield filtercol3"" type=""text""/></th>
                        "); 
} 
                        
                        @__w.Write(@"
                        <th></th>
                        <th width=""100%""></th>
                    </tr>
                </thead>
   
                <tbody id=""freeassetstablebody"">
                    ");
// An empty `freeAssets` table writes no body rows.
if(freeAssets.Rows.Count > 0) {
    int z2 = 0; 
    foreach(DataRow row in freeAssets.Rows) {
                            
                              @__w.Write(@"

                            <tr "); 
          // Striping counter `z2` marks rows 0, 2, 4… as "even".
          if (z2++ % 2 == 0) { @__w.Write("class=\"even\" "); } 
          @__w.Write(@" >
                    
                                <td><input id=""rCheckbox2");
                
// Ids use the prefix "rCheckbox2" directly followed by `AssetID`, so an `AssetID` of 5 gives
// "rCheckbox25".
@__w.Write(row["AssetID"]); 
                @__w.Write(@""" class=""addFreeCheckbox"" type=""checkbox"" /></td>

                                ");
 // Same per-column formatting as the not-in-group table, with relative user links and the same
 // fallback to raw text on any exception.
 foreach (DataColumn col2 in freeAssets.Columns){ if (col2.ColumnName.ToLower() != "assetid") { string att5 = ""; 
    try { switch (col2.ColumnName.ToLower()) { case "icon":
 att5 = "<img style=\"margin-top:2px;width:10px;height:10px;valign:top\" src=\"../../images/" + row[col2.ColumnName] + "\" />"; break; case "assetname": case "assetunique": att5 = "<a href=\"../../asset.aspx?AssetID=" + HttpUtility.UrlEncode(row["AssetID"].ToString()) + "\"" + " class=\"popup\" rel=\"" + HttpUtility.UrlEncode(row["AssetID"].ToString()) + "\">" + LS.General.GetAssetID(row[col2.ColumnName].ToString()) + "</a>"; break; case "not scanned": att5 = "<span class='lred'>Not scanned</span>"; break; case "domain": att5 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50getdomain&amp;title=Computers%20in%20domain%20" + HttpUtility.UrlEncode(row[col2.ColumnName].ToString()) + "&amp;@domain=" + HttpUtility.UrlEncode(row[col2.ColumnName].ToString()) + "\"> " + row[col2.ColumnName] + "</a>"; break; case "username": case "userdomain": case "displayname": att5 = "<a href=\"user.aspx?username=" + HttpUtility.UrlEncode(row["username"].ToString()) + "&amp;userdomain=" + HttpUtility.UrlEncode(row["userdomain"].ToString()) + "\">" + " " + row[col2.ColumnName] + "</a>"; break; case "publisher": att5 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=" + HttpUtility.UrlEncode(row["publisher"].ToString()) + "&amp;title=Software by publisher " + HttpUtility.UrlEncode(row["publisher"].ToString()) + "\">"  + " " + row[col2.ColumnName] + "</a>"; break; case "message": att5 = LS.Strings.Replace(LS.Strings.Replace(row[col2.ColumnName].ToString(), "\r\n\r\n", "<br>"), "\n", "<br>"); break; case "source": att5 = HttpUtility.HtmlEncode(LS.Strings.Replace(row[col2.ColumnName].ToString(), "Microsoft-Windows-", "")); break; case "ou": att5 = HttpUtility.HtmlEncode(LS.Strings.Replace(row[col2.ColumnName].ToString(), ",", ", ")); break; case "vendor": att5 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50findbyvendor&amp;@vendor=" + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "&amp;title=Computer vendor " + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "\">" + row[col2.ColumnName].ToString() + "</a>"; break; case "iplocation": att5 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=web50get1iplocation&amp;@iplocation=" + HttpUtility.UrlEncode(row["iplocation"].ToString()) + "&amp;title=IP Location " + HttpUtility.UrlEncode(row["iplocation"].ToString()) + "\"> " + row[col2.ColumnName].ToString() + "</a>"; break; case "model": att5 = "<a href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=Web50findbyvendorandmodel&amp;@vendor=" + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + "&amp;@model=" + HttpUtility.UrlEncode(row["model"].ToString()) + "&amp;title=Computer model " + HttpUtility.UrlEncode(row["Manufacturer"].ToString()) + " " + HttpUtility.UrlEncode(row["model"].ToString()) + "\">" + row[col2.ColumnName] + "</a>"; break; case "reporttitle": if (row["reportquery"].ToString() != "") {   att5 = "<a class=\"replink\" href=\"" + LS.General.PathPrefix() + "Report/report.aspx?det=" + HttpUtility.UrlEncode(row["reportquery"].ToString()) + @"&amp;title=" + HttpUtility.UrlEncode(row["Reporttitle"].ToString()) + "\" id=\"name" + row["reportquery"] + "\" >" + HttpUtility.HtmlEncode(row["Reporttitle"]) + "</a>";  } break; case "total": if (Request["det"] == "all" && row["total"].ToString() == "-1") { att5 = "error"; } else { att5 = row["total"].ToString(); } break; default: att5 = row[col2.ColumnName].ToString(); break; } } catch (Exception) { att5 = row[col2.ColumnName].ToString(); } if ( col2.DataType == Type.GetType("System.DateTime")) { try {   att5 = ((DateTime)row[col2.ColumnName]).ToString(LS.User.Current().DateTimeFormat);  } catch {} }
// Each formatted value goes into a narrow top-aligned cell, unchanged.
@__w.Write(@"
                                    <td width=""10"" valign=""top"">");
 @__w.Write(att5); 
    @__w.Write(@"</td>

                                ");
} }
// Ends the row with the two trailing cells matching the header.
@__w.Write(@"
                                <td></td>
                                <td width=""100%""></td>
                            </tr>
        

                        ");
 }  }
// Closes the last table and the default-group section.
@__w.Write(@"
                </tbody>
            </table>
        </div>
    </div> 
</div>
");
        }
        /// <summary>
        /// The order matters: the base setup runs first, then the control tree, so the heading
        /// exists before any render. The dependency list is added next, and `ValidateInput` last.
        /// `ValidateInput` makes later reads of query string, form and cookie values, such as
        /// `Request["free"]` during render, throw on input that request validation flags.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_assetgroups_getgroupcurrent_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        public override int GetTypeHashCode()
        {
            return -173960205;
        }
        /// <summary>
        /// Passes the request straight to the base page pipeline, which runs `FrameworkInitialize`
        /// and the render delegate.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591

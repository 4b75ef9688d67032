/*
 * Renders the markup for the ticket-content configuration dialogs. The value of the "action"
 * request parameter picks which dialog is written. Most branches write inline CSS and jQuery first
 * and then render one child control of parameterContainer, picked by a fixed index from 0 to 15,
 * so the order of those child controls must match the indexes used here. Most branches run only on
 * a first load, not on a postback. The altertypecustomfields, getcategory and getCustomFields
 * branches query the database themselves and build their HTML or a JSON model from the rows. The
 * custom-field editor keeps a client-side customFields object and writes it into #fieldsHidden
 * after every change.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using LS;
    using LS.Enums;
    using Newtonsoft.Json;
    
    
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the page body to __w. Each action branch writes its own style and script text and
        /// then hands off to parameterContainer.Controls[n]. Because the first six tests are
        /// separate ifs, their order does not matter for a single action value. One value can match
        /// at most one branch, since every test compares Request["action"] with a different
        /// literal.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
    // alterteamstypes dialog: setids collects the data-tid of every row in #ttypes whose checkbox
    // is ticked and joins them with commas into #typeids. For example, ticked rows with tids 3 and
    // 7 give "3,7", and no ticked rows give an empty string. The handler is removed with off
    // before on binds it again, so loading the dialog more than once does not stack handlers.
    if (!IsPostBack && Request["action"] == "alterteamstypes")
    {
            __w.Write(@"

<style type=""text/css"">
    .selectedteam
    {
        background-color: lightblue;   
    }
</style>

<script type=""text/javascript"">
    $(document).ready(function () {
        setids();
    });

    $(document).off('change', '#ttypes tr');
    $(document).on('change', '#ttypes tr', function () {
        setids();
    });

    function setids() {
        var ids = '';
        $('#ttypes tr').each(function () {
            if ($(this).find('input').prop('checked')) {
                if (ids != '') ids += ',';
                ids += $(this).find('input').data('tid');
            }
        });
        $('#typeids').val(ids);
    }
</script>

    ");
  // The form markup of the first child control is written after the script and style. The script
  // reaches it through document-level delegation and a ready handler.
  parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("    \n");
}

    // addtickettype dialog: on ready, the six selects inside #addtickettype are turned into
    // LSSlimSelect widgets. The #DialogLoader rules use !important to lift the dialog's size
    // limits so the widgets are not clipped.
    if (Request["action"] == "addtickettype" && !IsPostBack)
    {
            __w.Write(@"
<style>
    .placeholder { height: 1.5em; line-height: 1.2em; }    
    .connectedSortable { border: 1px solid gray;}
  
    table.sortTable {
        border-spacing: 0;
        min-height: 20px;
        min-width: 400px;
        width: 100%;
        color: dimgray;
    }
    
    table.sortTable td:not(:first-child){
        text-align: center;
    }
    
    table.sortTable td:first-child{
        padding-left: 10px;
    }
    
    table.sortTable tr td{
        border-bottom: 1px solid whitesmoke;
    }
    
    table.sortTable tr:first-child td{
        vertical-align: top;
    }
    
    .sortTable td 
    {
        height: 23px;
    }
    
    .sortTable td input[type='checkbox']
    {
        text-align: center;
        float: none;
    }
    
    .sortTable img 
    {
        vertical-align: middle;
        margin: 5px 10px 5px 0px;
    }
    
    table.sortTable tr.selected:not(:first-child) td {
        background: rgb(186, 222, 255);
    }
    
    table.sortTable tr:not(:first-child) td{
        cursor: pointer;
    }

    table.sortTable tr:not(:first-child):hover td{
        background: rgb(243, 243, 243);
    }
    
    #DialogLoader
    {
        overflow: visible !important;
        height: auto !important;
        max-height: none !important;
        max-width: none !important;
    }

</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $('#addtickettype #defagent').LSSlimSelect();
        $('#addtickettype #icon').LSSlimSelect();
        $('#addtickettype #defteam').LSSlimSelect();
        $('#addtickettype #defnotetype').LSSlimSelect();
        $('#addtickettype #initialdescription').LSSlimSelect();
        $('#addtickettype #extraticketoptions').LSSlimSelect();
    });
</script>

");
  // Index 1 must be the control that contains the #addtickettype form that the script above
  // expects.
  parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("    \n");
}

    // addticketstate dialog: a ColorPicker is attached to #colorSelect2. Its onChange handler gets
    // the hex value without a leading '#'. It prefixes the '#' and sets the swatch's background
    // and text color to that value. It also stores the same value in #color, the field that is
    // posted. For example, a pick of "ff0000" stores "#ff0000".
    if (Request["action"] == "addticketstate" && !IsPostBack)
    {
            __w.Write(@"

<script type=""text/javascript"">
    $(document).ready(function () {
        $('#colorSelect2').each(function () {
            var element = $(this);
            element.ColorPicker({
                color: rgb2hex(element.css('backgroundColor')),
                onShow: function (colpkr) {
                    $(colpkr).fadeIn(500);
                    return false;
                },
                onHide: function (colpkr) {
                    $(colpkr).fadeOut(500);
                    return false;
                },
                onChange: function (hsb, hex, rgb) {
                    element.css('backgroundColor', '#' + hex);
                    element.css('color', '#' + hex);
                    $('#color').val('#' + hex);
                }
            });
        });
    });
</script>

<style type=""text/css"">
    .colorpicker {
        z-index: 10000;
        position: absolute;
        left: 100px;
        top: 100px;
    }
</style>

");
  // Index 2 must hold the form with #colorSelect2 and #color.
  parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("    \n");
}

    // addpriority dialog: the script matches the ticket-state one but binds to #colorSelect3. It
    // writes into the same #color id, so the two dialogs must not be open in one document at the
    // same time.
    if (Request["action"] == "addpriority" && !IsPostBack)
    {
            __w.Write(@"

<script type=""text/javascript"">
    $(document).ready(function () {
        $('#colorSelect3').each(function () {
            var element = $(this);
            element.ColorPicker({
                color: rgb2hex(element.css('backgroundColor')),
                onShow: function (colpkr) {
                    $(colpkr).fadeIn(500);
                    return false;
                },
                onHide: function (colpkr) {
                    $(colpkr).fadeOut(500);
                    return false;
                },
                onChange: function (hsb, hex, rgb) {
                    element.css('backgroundColor', '#' + hex);
                    element.css('color', '#' + hex);
                    $('#color').val('#' + hex);
                }
            });
        });
    });
</script>

<style type=""text/css"">
    .colorpicker {
        z-index: 10000;
        position: absolute;
        left: 100px;
        top: 100px;
    }
</style>

");
  // Index 3 must hold the priority form with #colorSelect3 and #color.
  parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("    \n");
}

    // addcustomfield dialog: each click on #addvaluefield appends a value row whose input names
    // are numbered from the current row count plus one. #nroffields is then set to the new count
    // so the posted form shows how many val/color inputs to read. For example, with 2 rows the new
    // row gets color3, color23 and val3, and #nroffields becomes 3. The color swatch in the new
    // row stays hidden unless #fieldType is '10'.
    if (Request["action"] == "addcustomfield" && !IsPostBack)
    {
            __w.Write(@"

<style type=""text/css"">
    #fieldType option {
        padding-left: 4px;
    }
    .customfieldcolorselects
    {
        float: left;
        width: 17px;
        height: 17px;
        box-shadow: 2px 2px 5px #AAAAAA;
        cursor: pointer;
        border: solid 1px #ffffff;
        border-radius: 5px;
    }
    .customfieldcolorselects:hover
    {
        border: solid 1px highlight;
    }
</style>
<script type=""text/javascript"" src=""");
            // PathPrefix is written straight into the script src, so the colorpicker script loads
            // from the same root as the other image paths built in this page.
            __w.Write(LS.General.PathPrefix());
            // Clicking a .customfieldcolorselects swatch keeps it in the global customcol. It then
            // places #metrocolorselect beside the swatch in viewport terms: the page offset minus
            // the scroll position, plus 8 px down and 20 px right. Any window scroll hides the
            // popup because that position would no longer line up. Changing #fieldType clears the
            // typed values and then shows or hides the value rows, swatches and add button by
            // type.
            __w.Write(@"js/colorpickerv2.js""></script>
<script type=""text/javascript"">
    $(document).ready(function() {
        window.dialogOpen = true;
    });

    $(document).off('click', '#addvaluefield');
    $(document).on('click', '#addvaluefield', function (e) {
        e.preventDefault();
        var fieldtype = $('#fieldType').val();
        var showColorSelect = fieldtype != '10' ? 'display:none;' : '';
        var value = '<tr class=""addcustomvalues""><td><div class=""customfieldcolorselects"" style=""margin-top: -6px; float:right;' + showColorSelect + '"">';
        value += '<input type=""hidden"" class=""colors"" id=""color' + ($('#valuestable tr').length + 1) + '"" name=""color' + ($('#valuestable tr').length + 1) + '""/><input type=""hidden"" class=""colors2"" id=""color2' + ($('#valuestable tr').length + 1) + '"" name=""color2' + ($('#valuestable tr').length + 1) + '""/>';
        value += '<img alt="""" width=""16"" height=""16"" src=""");
            // A new row starts with the white FFFFFF image until a color is picked for it.
            __w.Write(LS.General.PathPrefix());
            // The row ends with the text input val<n>, using the same n as its color inputs. The n
            // is computed again from the row count in each place it appears, before the append
            // happens, so all three names in one row agree.
            __w.Write(@"images/dynamic/FFFFFF.png""/></div></td><td><input style=""width: 160px;"" type=""text"" id=""Text1"" class=""nospecialsigns"" name=""val' + ($('#valuestable tr').length + 1) + '""/></td></tr>';
        $('#valuestable').append(value);
        $('#nroffields').val($('#valuestable tr').length);
    });
    
    $(document).off('change', '#fieldType');
    $(document).on('change', '#fieldType', function () {
        $('.addcustomvalues').find('input').val("""");
        switch ($(this).val()) {
        case '4':
        case '5':
            case '12':                  //Multiple values
            $('.addcustomvalues').show();
            $('.customfieldcolorselects').hide();
            $('#addvaluefield').show();
            break;
            case '10':                  //Multiple values, color select
            $('.addcustomvalues').show();
            $('.customfieldcolorselects').show();
            $('#addvaluefield').show();
            break;
            default:                    //No predefined value
            $('.addcustomvalues').hide();
            $('.customfieldcolorselects').hide();
            $('#addvaluefield').hide();
            break;
        }
    });

    $(document).on('click', '.customfieldcolorselects', function (e) {
        e.preventDefault();
        e.stopPropagation();
        
        color2 = '#FFFFFF';
        customcol = $(this);
        var top = $(this).offset().top - $(document).scrollTop() + 8;
        var left = $(this).offset().left - $(document).scrollLeft() + 20;

        $('#metrocolorselect').css({ 'top': top + 'px', 'left': left + 'px' });
        $('#metrocolorselect').css({ 'z-index': '9999' });
        $('#metrocolorselect').attr('rel', $(this).parent().parent().attr('data-fvid'));
        $('#metrocolorselect').show();
    });

    $(window).scroll(function () {
        $('#metrocolorselect').hide();
    });

    $(document).on('click', '#metrocolorselect ul li', function (e) {
        e.stopPropagation();
        color = $(this).attr('data-color');
        color2 = $(this).attr('data-color2');
        $(customcol).parent().parent().find('.colors2').val(color2);
        $(customcol).parent().parent().find('.colors').val(color);
        customcol.find('img').attr('src', '");
            // Choosing a popup entry writes data-color into the row's .colors input and
            // data-color2 into .colors2. It then swaps the swatch image to a file named after
            // color2 with its '#' removed. For example, '#FF9900' loads images/dynamic/FF9900.png.
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/dynamic/' + color2.replace('#', '') + '.png');
        /*customcol.css({ 'background-color': $(this).attr('data-color') });
        customcol.find('div').css({ 'background-color': $(this).attr('data-color2') });*/
        $('#metrocolorselect').hide();
    });

    $(document).on('click', function (e) {
        if (!$(this).hasClass('customfieldcolorselects') && $(this).parent().parent().attr('id') != 'metrocolorselect') $('#metrocolorselect').hide();
    });

    

</script>
");
  // Index 4 must hold the custom-field form with #fieldType, #valuestable, #nroffields,
  // #addvaluefield and #metrocolorselect.
  parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("    \n");
}

    // altertypecustomfields dialog: builds one JSON model of every custom field for the ticket
    // type in Request["id"]. The fields already configured for the type come first, then the ones
    // still available. The model is passed to a drag-and-drop editor. The editor nests fields
    // under values of other fields and writes the whole model back into #fieldsHidden.
    if(Request["action"] == "altertypecustomfields" && !IsPostBack)
    {
            __w.Write(@"
<style>
    .draggable {
        background: whitesmoke;
        border: 1px solid rgb(203, 203, 203);
        padding: 7px;
        border-radius: 3px; 
        box-shadow: 2px 2px 5px rgb(205, 205, 205);
        overflow: hidden;
        cursor: url(");
            // The grab-hand cursor files are found through PathPrefix, with move as the fallback
            // cursor.
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/openhand.cur) , move;
    }
    
    .draggable:active {
        cursor: url(");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/closedhand.cur) , move;
    }
    
    img.close {
        cursor: pointer !important;
        float: right;
    }
    
    img.close:hover {
        box-shadow: inset 1px 1px 5px rgb(207, 207, 207);
    }
    
    img.minimize 
    {
        cursor: pointer !important;
        float: right;
        margin-right: 3px;
    }
    
    img.minimize:hover {
        box-shadow: inset 1px 1px 5px rgb(207, 207, 207);
    }
    
    .titleBar {
        color: rgb(91, 148, 217);
        font-weight: bold;
    }
    
    .droppableHover {
        background-color: rgb(255, 243, 206) !important;
    }
    
    img.dropImg {
        width: 13px;
        height: 13px;
        position: relative;
        top: 3px;
    }
    
    input[type='checkbox'] {
        cursor: pointer
    }
    
    p.valueTitle {
        text-align: center;
        font-style: italic;
        font-weight: bold;
        font-size: 14px;
        margin: 5px;
        color: rgb(92, 92, 92);
    }
    
    #collapseAll {
        cursor: pointer;
    }

</style>
<script src=""");
            __w.Write(LS.General.PathPrefix());
            // The autoscroll plugin is loaded before the editor script that follows.
            __w.Write("js/jquery.aautoscroll.2.4.js\" type=\"text/javascript\"></script>\n");
        // Every value of every field is loaded with one query and filtered in memory for each
        // field below, instead of running one query per field.
        DataTable dtFieldValues = DB.ExecuteDataset("SELECT htblcustomfieldvalues.fieldvalueid , htblcustomfieldvalues.fieldid, value, visible FROM htblcustomfieldvalues \r\n    order by visible");
        // Available fields are those with no link row for this ticket type. Together with the join
        // below, this makes the two sets disjoint, so the two loops never add the same key.
        DataTable dtAvailableFields = DB.ExecuteDataset("SELECT * FROM htblcustomfields\r\n    WHERE fieldid NOT IN (SELECT fieldid FROM htbltickettypecustomfield WHERE tickettypeid = @typeid)\r\n    ORDER BY name"
            , DB.NewDBParameter("@typeid", Request["id"]));
        // Configured fields are joined to their link rows and ordered by orderindex. The LEFT JOIN
        // to htblcustomfieldvaluelinks matches on tickettypecustomfieldid, so a field with no
        // parent link still appears, with null parentfieldid and fieldvalueid.
        DataTable dtConfiguredFields = DB.ExecuteDataset(
            @"SELECT * FROM htblcustomfields
    JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
    LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
    WHERE tickettypeid = @typeid
    ORDER BY orderindex", DB.NewDBParameter("@typeid", Request["id"]));

        // Keys are "custom_" plus the fieldid, the same form the client uses as data-id.
        // Dictionary.Add throws on a repeated key, so the join must return at most one row per
        // configured field.
        var fieldsDict = new Dictionary<string, Dictionary<string, object>>();

        foreach(DataRow selected in dtConfiguredFields.Rows)
        {
            Dictionary<string,object> field = new Dictionary<string, object>();
            // The value list keeps only rows whose fieldid matches. Each value gets the id
            // "fieldvalue_<fieldvalueid>", the same id the client gives a value box, so a stored
            // parentvalueid can be matched to a box. The value text is HTML-encoded before
            // serializing because the client inserts it with html().
            var values = dtFieldValues.AsEnumerable().Where(row => (int)row["fieldid"] == (int)selected["fieldid"])
                       .Select(selection => new Dictionary<string, object>() { {"id", "fieldvalue_" + selection.Field<int>("fieldvalueid")} , { "value", HttpUtility.HtmlEncode(selection.Field<string>("value"))}, {"visible", selection.Field<bool>("visible")} }).ToList();

            // DBNull becomes null and any other value gets the client prefix. For example,
            // parentfieldid 12 with fieldvalueid 40 gives "custom_12" and "fieldvalue_40".
            var parent = selected["parentfieldid"] != DBNull.Value ? "custom_" + selected["parentfieldid"] : null;
            var parentvalue = selected["fieldvalueid"] != DBNull.Value ? "fieldvalue_" + selected["fieldvalueid"] : null;
            
            field.Add("id", selected["fieldid"]);
            field.Add("typefieldid", selected["tickettypecustomfieldid"]);
            field.Add("name", HttpUtility.HtmlEncode(selected["name"]));
            field.Add("type", selected["type"]);
            field.Add("values", values);
            field.Add("selected", true);
            // These direct bool casts throw on DBNull, so the flag columns must be non-null for
            // every configured row.
            field.Add("required", (bool)selected["requiredOnCreation"]);
            field.Add("requiredOnClosing", (bool)selected["requiredOnClosing"]);
            field.Add("agentsOnly", (bool)selected["agentOnly"]);
            field.Add("parentid", parent);
            field.Add("parentvalueid", parentvalue);
            field.Add("collapsed", (bool)selected["collapsed"]);
            field.Add("linked", (bool)selected["linked"]);
            // Unboxing with (byte) needs the column value to be boxed as a byte. Any other numeric
            // type throws InvalidCastException.
            field.Add("order", (byte)selected["orderindex"]);
            
            fieldsDict.Add("custom_" + selected["fieldid"],field);
        }

        // Available fields get neutral defaults: not selected, every flag false, no parent, and
        // order 1. They have no typefieldid key, because they are not linked to the type yet.
        foreach(DataRow available in dtAvailableFields.Rows)
        {
            Dictionary<string,object> field = new Dictionary<string, object>();
            var values = dtFieldValues.AsEnumerable().Where(row => (int)row["fieldid"] == (int)available["fieldid"])
                       .Select(selection => new Dictionary<string, object>() { {"id", "fieldvalue_" + selection.Field<int>("fieldvalueid")} , { "value", HttpUtility.HtmlEncode(selection.Field<string>("value"))}, {"visible", selection.Field<bool>("visible")}}).ToList();
            
            field.Add("id", available["fieldid"]);
            field.Add("name", HttpUtility.HtmlEncode(available["name"]));
            field.Add("type", available["type"]);
            field.Add("values", values);
            field.Add("selected", false);
            field.Add("required", false);
            field.Add("requiredOnClosing", false);
            field.Add("agentsOnly", false);
            field.Add("parentid", null);
            field.Add("parentvalueid", null);
            field.Add("collapsed", false);
            field.Add("linked", false);
            field.Add("order", 1);
            
            fieldsDict.Add("custom_" + available["fieldid"],field);
        }

        // The nested dictionaries serialize to a JSON object whose property names are the
        // "custom_<id>" keys. The client script indexes customFields by those keys.
        var json = JsonConvert.SerializeObject(fieldsDict);

            __w.Write("\n\n\n<body>\n    ");
  // Index 5 is rendered inside the body element, ahead of the script that wires it up.
  parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\n</body>\n<script type=\"text/javascript\">\n    var customFields = JSON.parse(\"");
            // JavaScriptStringEncode escapes quotes, backslashes and line breaks so the JSON text
            // fits inside the double-quoted literal that JSON.parse reads. Names and values were
            // already HTML-encoded on the server.
            __w.Write(HttpUtility.JavaScriptStringEncode(json));
            // On ready, fields marked collapsed are minimized. #savedFields, #customFieldList and
            // every .fieldValue then become connected sortables, and start records the id of the
            // list an item left. In update, top-level order is index+1. Inside a value box the
            // order is the plain index, because the box's first child is its noSort title bar, so
            // the first nested field gets 1. Hovering the .upper or .lower zones scrolls
            // #savedFields by 5 px every 10 ms until the pointer leaves or drops.
            __w.Write(@""");
    var sourceElement;
    var interval;
    var allCollapsed = false;

    $(document).ready(function (parameters) {
        $.each(customFields , function () {
            if(this.collapsed) {
                var element = $("".draggable[data-id='custom_""+this.id+""']"");
                if(element.length != 0) {
                    minimize(element); 
                }
            }
        });

        
        $(""#savedFields, #customFieldList, .fieldValue"").sortable(
            {
                receive: function (event, ui) { dropAction(event, ui, $(this)); },
                connectWith:""#savedFields, .fieldValue"",
                start: function (event, ui) {
                    sourceElement = ui.item.parent().attr(""id"");
                },
                cancel:"".noSort"",
                items: '> .drag:not(.noSort)',
                placeholder: {
                    element: function(currentItem) {
                        return $(""<div style='background: rgb(255, 251, 198);height: 30px;opacity: 0.7;border-radius: 3px;margin: 0px 0px 0px 25px'><div>"");
                    },
                    update: function(container, p) {
                        return;
                    }
                },
                update: function (event, ui) {
                    var item = $(ui.item);
                    var parent = item.parent();
                    var order;
                    var id;
                    if(parent.attr(""id"") == ""savedFields"" || parent.is("".fieldValue"")){
                        if(parent.attr(""id"") == ""savedFields"") {
                            $.each(parent.children(), function () {
                                id = $(this).data(""id"");
                                order = $(this).index()+1;
                                customFields[id].order = order;
                            });
                        }else {
                            $.each(parent.children(), function () {
                                id = $(this).data(""id"");
                                if(id != undefined){
                                    order = $(this).index();
                                    customFields[id].order = order;
                                }
                            });
                        }
                        $(""#fieldsHidden"").val(JSON.stringify(customFields));
                    }  
                }
            }
        ).disableSelection();

        $("".close"").on(""click"",function () {
            var field = $(this).parents().filter("".draggable"").first();
            close(field);
        });
        
        $("".minimize"").on(""click"",function () {
            var field = $(this).parents().filter("".draggable"").first();
            minimize(field);
        });
        
        $(""#collapseAll"").on(""click"",function () {
            collapseAll();
        });
        
        $('.lower').droppable(
            {
                tolerance:""pointer"",
                drop: function () {
                    clearInterval(interval);
                },over: function(event, ui){
                    clearInterval(interval);
                    interval = setInterval(function(){
                        var pos = $('#savedFields').scrollTop();
                        $('#savedFields').scrollTop(pos+5);
                    }, 10);
                },
                out: function (){
                    clearInterval(interval);
                }
                ,revert: 'invalid'
            });
        
        $('.upper').droppable(
            {
                tolerance:""pointer"",
                drop: function () {
                    clearInterval(interval);
                },
                over: function(event, ui){
                    clearInterval(interval);
                    interval = setInterval(function(){
                        var pos = $('#savedFields').scrollTop();
                        $('#savedFields').scrollTop(pos-5);
                    }, 10);
                },
                out: function (){
                    clearInterval(interval);
                }
                ,revert: 'invalid'
            });

        $('.lower').on(""mouseover"",function () {
            clearInterval(interval);
            interval = setInterval(function(){
                var pos = $('#savedFields').scrollTop();
                $('#savedFields').scrollTop(pos+5);
            }, 10);
        });
        
        $('.lower').on('mouseout', function() {
            clearInterval(interval);
        });

        $('.upper').on(""mouseover"",function () {
            clearInterval(interval);
            interval = setInterval(function(){
                var pos = $('#savedFields').scrollTop();
                $('#savedFields').scrollTop(pos-5);
            }, 10);
        });
        
        $('.upper').on('mouseout', function() {
            clearInterval(interval);
        });

        
        $(""#fieldsHidden"").val(JSON.stringify(customFields));
        adaptDropboxSize();
    });

        
    function dropAction(event, ui, droppedOnEl) {
        var dropped = $(ui.item);
        var id = dropped.data(""id"");
        var droppedOn = droppedOnEl;
        $(this).removeClass(""border"").removeClass(""over"");
            
        $(droppedOn).removeClass(""droppableHover"");
            
        if (sourceElement == ""customFieldList"") {                                               //from available to selected
            dropped.css('margin','7px 0px 7px 25px');
            dropped.css('box-shadow', 'inset 0px 0px 2px rgb(205, 205, 205),1px 1px 7px rgb(207, 207, 207)');
            dropped.addClass(""selected"");
            var fieldContent = dropped.find("".fieldContent"");
                    
            var closeImg = $('<img src=""");
            // When the dropped item came from #customFieldList, dropAction builds the field's
            // controls: close and minimize images, the Agents Only, Required and Required for
            // Closing checkboxes, and one value box per value. Items moved between saved lists
            // skip this because they already have them. The checkboxes start unticked, which
            // matches the false flags an available field carries.
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/close.png""/>');             //render closing Img
            closeImg.addClass(""close"");
            dropped.find("".titleBar"").append(closeImg);
            closeImg.bind(""click"", function () { close(dropped)});
                
            var minimizeImg = $('<img src=""");
            // The minimize button toggles the field's .fieldContent through minimize, which
            // records the new collapsed state in the model.
            __w.Write(LS.General.PathPrefix());
            // For type 3, the stored values "0" and "1" are shown as Off and On, and every other
            // value is shown as stored. Empty or undefined values get no value box at all, so no
            // field can be nested under them.
            __w.Write(@"images/minus2.png""/>');             //render minimize Img
            minimizeImg.addClass(""minimize"");
            dropped.find("".titleBar"").append(minimizeImg);
            minimizeImg.bind(""click"", function () { minimize(dropped)});
            
            var checkBoxContainer = $(""<div></div>"").css({border: ""1px solid rgb(206, 206, 206)"", ""border-radius"": ""3px"", ""padding"": ""3px"", 'margin': '10px 0px 10px 25px', 'box-shadow': '1px 1px 3px rgb(198, 198, 198)', 'background': 'white', ""color"":""black"", ""font-weight"":""normal""});  
            checkBoxContainer.addClass(""checkBoxContainer"");
            var agentsOnlyElement = $(""<div></div>"");
            var agentsOnlyCheck = $(""<input type='checkbox'/>"");
            agentsOnlyCheck.addClass(""agentsOnly"");
            agentsOnlyElement.append(agentsOnlyCheck);
            agentsOnlyElement.append(""<span>Agents Only</span>"");
            checkBoxContainer.append(agentsOnlyElement);

            var requiredElement = $(""<div></div>"");                                             //render checkboxes
            var requiredCheck = $(""<input type='checkbox'/>"");
            requiredCheck.addClass(""req"");
            requiredElement.append(requiredCheck);
            requiredElement.append(""<span>Required</span>"");
            checkBoxContainer.append(requiredElement);

            var requiredForClosingElement = $(""<div></div>"");
            var requiredOnClosingCheck = $(""<input type='checkbox'/>"");
            requiredOnClosingCheck.addClass(""requiredOnClosing"");
            requiredForClosingElement.append(requiredOnClosingCheck);
            requiredForClosingElement.append(""<span>Required for Closing</span>"");
            checkBoxContainer.append(requiredForClosingElement);

            fieldContent.append(checkBoxContainer);
                
            var valuetitle = $(""<p class='valueTitle'>Values</p>"");
            fieldContent.append(valuetitle);
            
            $.each(customFields[id].values, function () {                       //render values
                var value;
                switch (this.value) {
                case ""0"":
                    if(customFields[id].type == 3) {
                        value = ""Off"";
                    }else {
                        value = this.value;
                    }
                    break;
                case ""1"":
                    if(customFields[id].type == 3) {
                        value = ""On"";
                    }else {
                        value = this.value;
                    }
                    break;
                default:
                    value = this.value;
                    break;

                }
                if (value != """" && value != undefined) {
                    var valueContainer = $(""<div></div>"");
                    var angleImage = $(""<img style='float: left;margin-left:3px;  margin-top: 5px;' alt='' src='/images/angle.png' valign='absbottom' width='16' height='16'>"");
                    valueContainer.append(angleImage);
                        
                    var valueElement = $(""<div></div>"");
                    valueElement.addClass('droppable fieldValue');
                    valueElement.attr('id',this.id);
                    var backgroundColor = 'white';
                    valueElement.css({ background: backgroundColor, padding: '3px 10px',""border-radius"": ""4px"",border : ""1px solid lightgrey"", ""margin-bottom"": ""1px"",color: ""rgb(255, 152, 62)"",""font-weight"": ""bold"", ""margin"": ""3px 0px 3px 25px"" });
                        
                    var fieldValueTitle = $(""<div></div>"");
                    fieldValueTitle.addClass(""titlebar noSort"");
                    var titleSpan = $(""<span></span>"");
                    titleSpan.addClass(""titleSpan"");
                    titleSpan.html(value);
                    fieldValueTitle.append(titleSpan);
                    fieldValueTitle.css(""margin-bottom"",""5px"");
                        
                    var dropImage = $(""<img src='");
            // Each value box carries the model's "fieldvalue_" id and a noSort title bar. The
            // title bar sits at index 0, which is why the nested order starts at 1.
            __w.Write(LS.General.PathPrefix());
            // Each new value box becomes its own sortable with the same receive and update logic
            // as the top lists, so nesting can go any number of levels deep. After a drop, a field
            // dropped on a .fieldValue takes the enclosing draggable's id as parentid and the box
            // id as parentvalueid, and is marked linked. A field dropped anywhere else has all
            // three cleared. close moves the field and every field nested in it back to
            // #customFieldList. It handles them in reverse order so the innermost go first, and
            // resets each one's flags.
            __w.Write(@"images/small_plus.png'/>"");
                    dropImage.css(""float"",""right"");
                    dropImage.addClass(""dropImg"");
                    fieldValueTitle.append(dropImage);
                    valueElement.append(fieldValueTitle);
                    valueContainer.append(valueElement);
                    fieldContent.append(valueContainer);

                    valueElement.sortable(
                        {
                            receive: function (event, ui) { dropAction(event, ui, $(this)); },
                            start: function (event, ui) {
                                sourceElement = ui.item.parent().attr(""id"");
                            },
                            cancel:"".noSort"",
                            items: '> .drag:not(.noSort)',
                            placeholder: {
                                element: function(currentItem) {
                                    return $(""<div style='background: rgb(255, 251, 198);height: 30px;opacity: 0.7;border-radius: 3px;margin: 7px 0px 7px 25px'><div>"");
                                },
                                update: function(container, p) {
                                    return;
                                }
                            },
                            connectWith:""#savedFields, .fieldValue"",
                            update: function (event, ui) {
                                var item = $(ui.item);
                                var parent = item.parent();
                                var order;
                                var id;
                                if(parent.attr(""id"") == ""savedFields"" || parent.is("".fieldValue"")){
                                    if(parent.attr(""id"") == ""savedFields"") {
                                        $.each(parent.children(), function () {
                                            id = $(this).data(""id"");
                                            order = $(this).index()+1;
                                            customFields[id].order = order;
                                        });
                                    }else {
                                        $.each(parent.children(), function () {
                                            id = $(this).data(""id"");
                                            if(id != undefined){
                                                order = $(this).index();
                                                customFields[id].order = order;
                                            }
                                        });
                                    }
                                    $(""#fieldsHidden"").val(JSON.stringify(customFields));
                                } 
                            }
                        }
                    ).disableSelection();
                        
                }
            });
            adaptDropboxSize();
        }
            
        customFields[id].selected = true;

        if($(droppedOn).is("".fieldValue"")){
            customFields[id].parentid = dropped.parents().filter("".draggable"").first().data(""id"");      //set parent fields
            customFields[id].parentvalueid = $(droppedOn).attr(""id"") != undefined? $(droppedOn).attr(""id"") : -1;
            customFields[id].linked = true;
        }else{
            customFields[id].parentid = null;      //set parent fields
            customFields[id].parentvalueid = null;
            customFields[id].linked = false;
        }
            
        $(""#fieldsHidden"").val(JSON.stringify(customFields));
    }
        
    function close(customField) {
        customField.removeClass(""selected"");
        
        var fields = customField.find("".draggable"").get();        //get inner custom fields
        fields.unshift(customField);                              //add this to inner custom fields
        var clone;
        
        customField.find("".close"").remove() ;
        customField.find("".minimize"").remove() ;
        
        
        $.each(fields.reverse(), function () {
            var id = $(this).data(""id"");
            clone = $(""<div></div>"");
            clone.addClass(""draggable drag "");
            clone.attr(""data-id"",$(this).data(""id""));

            clone.append($(this).find("".titleBar""));                 //Clone & remove
            
            var fieldContent = $(""<div></div>"");
            fieldContent.addClass(""fieldContent"");
            clone.append(fieldContent);
            
            $(this).remove();
            $(""#customFieldList"").append(clone);
            
            customFields[id].selected = false;                           //set selected
            customFields[id].required = false;
            customFields[id].requiredOnClosing = false;
            customFields[id].agentsOnly = false;
            customFields[id].parentid = null;
            customFields[id].parentvalueid = null;
            customFields[id].collapsed = false;
            customFields[id].linked = false;
        });
        adaptDropboxSize();
        $(""#fieldsHidden"").val(JSON.stringify(customFields));
    }
    
    function minimize(field) {
        var id = field.data(""id"");
        var fieldContent = field.find("".fieldContent"");
        fieldContent.toggle();
        if(fieldContent.is("":visible"")) {
            customFields[id].collapsed = false;
        }else {
            customFields[id].collapsed = true;
        }
        $(""#fieldsHidden"").val(JSON.stringify(customFields));
    }
    
    function collapseAll() {
        if(allCollapsed) {
            $.each($("".selected""), function () {
                var id = $(this).data(""id"");
                var fieldContent = $(this).find("".fieldContent"");
                fieldContent.show();
                customFields[id].collapsed = false;
                allCollapsed = false;
                $(""#collapseAll"").attr(""src"",""");
            // collapseAll flips between hiding and showing .fieldContent of every .selected field
            // and records collapsed in the model. The allCollapsed flag and the button image
            // change only inside the loop, so with no selected fields a click leaves both
            // unchanged.
            __w.Write(LS.General.PathPrefix());
            // The button shows collapse_all while fields are expanded and expand_all once they are
            // collapsed.
            __w.Write(@"images/collapse_all.png"");
            });
        }else {
            $.each($("".selected""), function () {
                var id = $(this).data(""id"");
                var fieldContent = $(this).find("".fieldContent"");
                fieldContent.hide();
                customFields[id].collapsed = true;
                allCollapsed = true;
                $(""#collapseAll"").attr(""src"",""");
            __w.Write(LS.General.PathPrefix());
            // adaptDropboxSize widens #savedFields by 700 px for every six levels of nesting.
            // countNesting recurses into every .selected descendant, adding 1 per level, and
            // returns the deepest level. For example, depth 5 gives 700 px, depth 6 gives 1400 px
            // and depth 12 gives 2100 px. The three checkbox handlers find the nearest .draggable
            // ancestor, copy the tick into that field's matching flag and serialize the model
            // again.
            __w.Write(@"images/expand_all.png"");
            });
        }
        
        $(""#fieldsHidden"").val(JSON.stringify(customFields));
    }

    function adaptDropboxSize() {
        var maxNestCount = countNesting($(""#savedFields""), 0);
        var widthMultiplier = Math.floor(maxNestCount / 6) + 1;
        $(""#savedFields"").css(""width"", 700 * widthMultiplier + ""px"");
    }

    function countNesting(selector, count) {
        var highestNestCount = count;
        $.each(selector.find("".selected""),
            function() {
                var counter = count + 1;
                var childNests = countNesting($(this), counter);
                if (childNests > highestNestCount) highestNestCount = childNests;
            });
        return highestNestCount;
    }

    $(document).on(""change"","".req[type='checkbox']"",function () {
        var field = $(this).parents().filter("".draggable"").first();
        var id = field.data(""id"");
        customFields[id].required = $(this).is("":checked""); 
        $(""#fieldsHidden"").val(JSON.stringify(customFields));
    });
    
    $(document).on(""change"","".requiredOnClosing[type='checkbox']"", function () {
        var field = $(this).parents().filter("".draggable"").first();
        var id = field.data(""id"");
        customFields[id].requiredOnClosing = $(this).is("":checked""); 
        $(""#fieldsHidden"").val(JSON.stringify(customFields));
    });
    
    $(document).on(""change"", "".agentsOnly[type='checkbox']"", function () {
        var field = $(this).parents().filter("".draggable"").first();
        var id = field.data(""id"");
        customFields[id].agentsOnly = $(this).is("":checked""); 
        $(""#fieldsHidden"").val(JSON.stringify(customFields));
    });
    
</script>
");
  } 
    else if (Request["action"] == "changetemplatetext" && !IsPostBack)
    {
            // changetemplatetext dialog: the editor height is the window height minus 310, capped
            // at 420. For example, a 900 px window gives 420 and a 600 px window gives 290. The
            // existing files in #currentfiles are moved into the MultiFile list. Removing one
            // appends '|||' and its data-name to #filestodelete, so deleting a.pdf and then b.png
            // gives "|||a.pdf|||b.png".
            __w.Write(@"
    <style type=""text/css"">
        .cleditorPopup 
        {
            z-index: 101;   
        }
        .MultiFile-title 
        {
            float: left;
        }
        #frmchangetemplatetext .MultiFile-remove, #frmchangetemplatetext .ExistingFile a
        {
            color: #0084B4;
        }
        #frmchangetemplatetext .MultiFile-remove:hover, #frmchangetemplatetext .ExistingFile a:hover
        {
            color: #FF6600;
        }
        #templatefiles_list 
        {
            margin-top: 5px;
        }
        .MultiFile-label {
            float: left;
            margin-top: 5px;
        }
        .MultiFile-label a
        {
            margin-top: 4px;
        }
        
        #DialogLoader 
        {
            overflow-y: auto;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            window.inlineattachmentteller = 0;
            var editorHeight = parseInt($(window).height()) - 310;
            if (editorHeight > 420) editorHeight = 420;
            createCLeditor('templatetext', 'templatefiles_wrap_list', 'inlineattachments', 890, editorHeight);

            $(document).off('click', '#ButtonBrowseOverlap');
            $(document).on('click', '#ButtonBrowseOverlap', function (e) {
                e.preventDefault();
                $(this).parent().find('.MultiFile-wrap input').each(function () {
                    if ($(this).attr('id').indexOf('templateattachment') == -1 && $(this).attr('id').indexOf('inlineattachment') == -1 && $(this).attr('style') == undefined || $(this).attr('style').indexOf('-3000px') == -1) $(this).trigger('click');
                });
            });
            
            $('#templatefiles').MultiFile();
            $('#currentfiles li').each(function () {
                $('#templatefiles_list').append($(this).find('div'));
            });

            $(document).on('click', '.ExistingFile a', function (e) {
                e.preventDefault();
                $('#filestodelete').val($('#filestodelete').val() + '|||' + $(this).parent().attr('data-name'));
                $(this).parent().remove();
            });

            $("".infoIcon"").tooltip();

            $('#dropzonetemplatetext').css('z-index', '1');
        });

        
    </script>
    ");
  // Index 6 must hold #frmchangetemplatetext with #templatetext, #templatefiles, #currentfiles and
  // #filestodelete.
  parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("\n");
}
    else if (Request["action"] == "addtemplate" && !IsPostBack)
    {
            // addtemplate dialog: it uses the same editor setup as the edit dialog, but with the
            // window height minus 280, capped at 450, and with no existing files to move or
            // delete.
            __w.Write(@"
    <style type=""text/css"">
        .cleditorPopup 
        {
            z-index: 101;   
        }
        .MultiFile-title 
        {
            float: left; 
        }
        #addtemplatefrm .MultiFile-remove 
        {
            color: #0084B4;
        }
        #addtemplatefrm .MultiFile-remove:hover
        {
            color: #FF6600;
        }
        .MultiFile-label {
            float: left;
            margin-top: 5px;
        }
        .MultiFile-label a
        {
            margin-top: 4px;
        }
        #DialogLoader 
        {
            overflow-y: auto;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            window.inlineattachmentteller = 0;
            var editorHeight = parseInt($(window).height()) - 280;
            if (editorHeight > 450) editorHeight = 450;
            createCLeditor('templatetext', 'templatefiles_wrap_list', 'inlineattachments', 890, editorHeight);
            window.inlineattachmentteller = 0;
            
            $(document).off('click', '#ButtonBrowseOverlap');
            $(document).on('click', '#ButtonBrowseOverlap', function (e) {
                e.preventDefault();
                $(this).parent().find('.MultiFile-wrap input').each(function () {
                    if ($(this).attr('id').indexOf('templateattachment') == -1 && $(this).attr('id').indexOf('inlineattachment') == -1 && $(this).attr('style') == undefined || $(this).attr('style').indexOf('-3000px') == -1) $(this).trigger('click');
                });
            });
            
            $('#templatefiles').MultiFile();

            $("".infoIcon"").tooltip();

            $('#dropzonetemplatetext').css('z-index', '1');
        });

        
    </script>
    ");
  // Index 7 must hold #addtemplatefrm with #templatetext and #templatefiles.
  parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("\n");
}
    else if (Request["action"] == "addvalues" && !IsPostBack)
    {
            // addvalues dialog: new value rows are numbered from the row count like the add-field
            // dialog, but their swatches are hidden by default. They are shown only when #type is
            // '10', which is checked on ready and after each added row. Ticking #commadelimited
            // switches between the delimited input and the manual rows.
            __w.Write(@"
    <style type=""text/css"">
        #fieldType option {
            padding-left: 4px;
        }
        .customfieldcolorselects
        {
            float: left;
            width: 17px;
            height: 17px;
            box-shadow: 2px 2px 5px #AAAAAA;
            cursor: pointer;
            border: solid 1px #ffffff;
            border-radius: 5px;
        }
        .customfieldcolorselects:hover
        {
            border: solid 1px highlight;
        }
        .customfieldcolorselects div
        {
            float: left;
            width: 14px;
            height: 14px;
            cursor: pointer;
            margin-left: 1px;
            margin-top: 1px;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            if ($('#type').val() == '10') $('.customfieldcolorselects').show();
            window.dialogOpen = true;
        });
        $(document).off('click', '#addvaluefield');
        $(document).on('click', '#addvaluefield', function (e) {
            e.preventDefault();
            var value = '<tr class=""addcustomvalues""><td><div class=""customfieldcolorselects"" style=""margin-top: -6px; display:none;float:right;"">';
            value += '<input type=""hidden"" class=""colors"" id=""color' + ($('#valuestable tr').length + 1) + '"" name=""color' + ($('#valuestable tr').length + 1) + '""/><input type=""hidden"" class=""colors2"" id=""color2' + ($('#valuestable tr').length + 1) + '"" name=""color2' + ($('#valuestable tr').length + 1) + '""/>';
            value += '<img alt="""" src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/dynamic/FFFFFF.png"" width=""16"" height=""16""/></div></td><td><input style=""width: 160px;"" type=""text"" id=""Text1"" class=""nospecialsigns"" name=""val' + ($('#valuestable tr').length + 1) + '""/></td></tr>';
            $('#valuestable').append(value);
            $('#nroffields').val($('#valuestable tr').length);
            $('#fieldType').trigger('change');
            if ($('#type').val() == '10') $('.customfieldcolorselects').show();
        });
        $(document).on('change', '#commadelimited', function () {
            if ($(this).prop('checked')) {
                $('#delimitedfieldinput').show();
                $('#manualfieldinput').hide();
            }
            else {
                $('#delimitedfieldinput').hide();
                $('#manualfieldinput').show();
            }
        });

        $(document).on('click', '.customfieldcolorselects', function (e) {
            e.preventDefault();
            e.stopPropagation();

            color2 = '#FFFFFF';
            customcol = $(this);
            var top = $(this).offset().top - $(document).scrollTop() + 8;
            var left = $(this).offset().left - $(document).scrollLeft() + 20;

            $('#metrocolorselect').css({ 'top': top + 'px', 'left': left + 'px' });
            $('#metrocolorselect').css({ 'z-index': '9999' });
            $('#metrocolorselect').attr('rel', $(this).parent().parent().attr('data-fvid'));
            $('#metrocolorselect').show();
        });

        $(window).scroll(function () {
            $('#metrocolorselect').hide();
        });

        $(document).on('click', '#metrocolorselect ul li', function (e) {
            e.stopPropagation();
            color = $(this).attr('data-color');
            color2 = $(this).attr('data-color2');
            $(customcol).parent().parent().find('.colors2').val(color2);
            $(customcol).parent().parent().find('.colors').val(color);
            //$.post('");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"configuration/TicketContent/TicketContentActions.aspx?action=setcustomfieldcolor', { id: $('#metrocolorselect').attr('rel'), color: $(this).attr('data-color'), color2: $(this).attr('data-color2') });
            customcol.find('img').attr('src', '");
            __w.Write(LS.General.PathPrefix());
            // The picked swatch image is named after data-color2 with its '#' removed, the same
            // naming the field list uses when it renders stored colors.
            __w.Write(@"images/dynamic/' + $(this).attr('data-color2').replace('#', '') + '.png');
            /*customcol.css({ 'background-color': $(this).attr('data-color') });
            customcol.find('div').css({ 'background-color': $(this).attr('data-color2') });*/
            $('#metrocolorselect').hide();
        });

        $(document).on('click', function (e) {
            if (!$(this).hasClass('customfieldcolorselects') && $(this).parent().parent().attr('id') != 'metrocolorselect') $('#metrocolorselect').hide();
        });
    </script>
    ");
  // Index 8 must hold the values form with #type, #valuestable, #nroffields and #commadelimited.
  parameterContainer.Controls[8].RenderControl(__w);
            __w.Write(" \n");
}
    else if (Request["action"] == "deltickettype" && !IsPostBack)
    {
            // deltickettype dialog: the first dialog button starts disabled. It is enabled only
            // after a replacement row is clicked, and that click copies the row's data-id into
            // #newid and marks the row selectedrow.
            __w.Write(@"
<style type=""text/css"">
     #replacementTypesTbl {
         border-collapse: collapse;
     }
     #replacementTypesTbl tr 
     {
         cursor: pointer;
         border-radius: 3px;
     }
     #deltickettypefrm ul ul label {
        border: solid 1px transparent;
        float: none;
        padding: 3px;
     }
     #deltickettypefrm ul ul label.verror {
         border: dotted 1px #ff0000;
     }
</style>
<script type=""text/javascript"">
    $(document).ready(function() {
        $("".ui-dialog-buttonset"").children().first().addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", true);
    });

    $(document).off('click', '#replacementTypesTbl tr');
    $(document).on('click', '#replacementTypesTbl tr', function (e) {
        $('#replacementTypesTbl tr').removeClass('selectedrow');
        $('#newid').val($(this).attr('data-id'));
        $(this).addClass('selectedrow');
        $("".ui-dialog-buttonset"").children().first().removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", false);
    });
</script>
    ");
  // Index 9 must hold #deltickettypefrm with #replacementTypesTbl and #newid.
  parameterContainer.Controls[9].RenderControl(__w);
            __w.Write(" \n");
}
    else if (Request["action"] == "addtemplatecategory" && !IsPostBack)
    {
  // The template-category dialog needs no script and only renders index 10.
  parameterContainer.Controls[10].RenderControl(__w);
            __w.Write(" \n");
}
    else if (Request["action"] == "getcategory" && Request["id"] != string.Empty && !IsPostBack)
    {
            // getcategory: sets up the tbltemplates table. Column 3 shows a paperclip when its
            // data is '1', the marker the server writes for templates with attachments. Column 5
            // builds the language link from full[1], the hidden templateid column.
            __w.Write(@"
    <script type=""text/javascript"">
        window.tables[""tbltemplates""] = MakeConfigtablesArray(""#tbltemplates"", ""TicketContentActions.aspx"", {
            ""aoColumnDefs"":
                [
                    {
                        ""aTargets"": [3],
                        ""mData"": """",
                        ""mRender"": function (data, type, full) {
                            return data == '1' ? '<img src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/icon-paperclip.png""/>' : '';
                        }
                    },
                    {
                        ""aTargets"": [4],
                        ""mData"": """",
                        ""mRender"": function (data, type, full) {
                            return '<a href=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/edit.png"" /></a>';
                        }
                    },
                    {
                        ""aTargets"": [5],
                        ""mData"": """",
                        ""mRender"": function (data, type, full) {
                            return '<a href=""#"" class=""altertextlanguages"" data-type=""template"" data-id=""' + full[1] + '""><img alt=""lang"" src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/translate.png"" /></a>';
                        }
                    }
                ]
        })[""tbltemplates""];
    </script>
    <style type=""text/css"">
        .ui-dialog .ui-dialog-content {
            overflow: hidden;
        }
      
    </style>
    ");
// The category id goes in as the @p1 parameter, and the templates come back sorted by name.
DataTable dt = DB.ExecuteDataset("SELECT * FROM htbltemplates WHERE categoryid=@p1 ORDER BY name ASC", DB.NewDBParameter("@p1", Request["id"]));
            __w.Write("     \n    <a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=addtemplate&cid=");
            // The category id is HTML-encoded into the Add Template link as cid, so the new
            // template opens in the category being shown.
            __w.Write(HttpUtility.HtmlEncode(Request["id"]));
            __w.Write("\" rel=\"tbltemplates\" class=\"btn AddForm\" title=\"Add Template\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/plus.png"" width=""10"" height=""10"" style=""padding-top:2px""/>&nbsp;Add Template</a>
    <br /><br/>
    <table id=""tbltemplates"" cellspacing=""0"" cellpadding=""0"" class=""configtable"">
        <thead>
            <tr>
                <th class=""lock"">&nbsp;</th>
                <th class=""dummy"">&nbsp;</th>
                <th>Name</th>
                <th width=""16""></th>
                <th width=""16""></th>
                <th width=""16""></th>
                <th width=""16""></th>
            </tr>
        </thead>
        <tbody>
            ");
             // Attachments are found by file name in the template attachment folder, using the
             // pattern "<templateid>_*". For example, id 42 matches 42_report.pdf but not
             // 420_x.pdf. A missing folder leaves the empty array, so the row shows no paperclip.
             foreach (DataRow dr in dt.Rows)
            {
                FileInfo[] attachments = new FileInfo[] {};
                if (Directory.Exists(FolderMethods.GetPath(LSFolder.TicketTemplateAttachments)))
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(FolderMethods.GetPath(LSFolder.TicketTemplateAttachments));
                    attachments = dirInfo.GetFiles(dr["templateid"] + "_*");
                }

            __w.Write("\n                <tr>\n                    <td><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/card-export.png\" width=\"16\" height=\"16\" /></td>\n                    <td axis=\"templateid\" class=\"dummy lock\">");
            __w.Write(HttpUtility.HtmlEncode(dr["templateid"].ToString()));
            __w.Write("</td>\n                    <td axis=\"name\" style=\"border-right: none;\">");
            __w.Write(HttpUtility.HtmlEncode(dr["name"].ToString()));
            __w.Write("</td>\n                    <td axis=\"attachments\" class=\"lock\">");
// Only "1" or nothing is written, which is exactly what the column 3 renderer tests for.
if (attachments.Any()){
            __w.Write("1");
}
            __w.Write("</td>\n                    <td><a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\n                    <td class=\"lock\"><a href=\"#\" class=\"altertextlanguages\" data-type=\"template\" data-id=\"");
            __w.Write(HttpUtility.HtmlEncode(dr["templateid"]));
            __w.Write("\"><img alt=\"lang\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\n                    <td><a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("configuration/TicketContent/TicketContentActions.aspx\" rel=\"deltemplate\" class=\"table-action-deletelink\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\n                </tr>\n            ");
}
            // A trailing row with class dummy repeats the column layout with empty data cells
            // after the real rows.
            __w.Write("\n                <tr class=\"dummy\">\n                    <td><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/card-export.png"" width=""16"" height=""16"" /></td>
                    <td axis=""templateid"" class=""dummy lock""></td>
                    <td axis=""name"" style=""border-right: none;""></td>
                    <td axis=""attachments"" class=""lock""></td>
                    <td><a href=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\n                    <td class=\"lock\">\n                    <td><a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("configuration/TicketContent/TicketContentActions.aspx\" rel=\"deltemplate\" class=\"table-action-deletelink\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/delete16.png"" width=""16"" height=""16""/></a></td>
                </tr>
        </tbody>
    </table>
  ");
}else if(Request["action"] == "getCustomFields") {
            // getCustomFields: unlike the dialog branches, this list is written whether or not the
            // request is a postback. It lists DsCustomFields with a type picker built from
            // CustomFieldTypes.
            __w.Write("\n    <a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=addcustomfield\" rel=\"tblcustomfields\" class=\"btn AddForm addcustomfield\" title=\"Add Custom Field\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add Custom Field</a>\n                &nbsp;<a href=\"#\" data-expanded=\"0\" id=\"expandcustomvalues\" class=\"btn\"><img width=\"9\" height=\"9\" style=\"padding-top:1px;\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/expand.gif\">&nbsp;Expand all values</a>\n                <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Custom fields are used to add " +
                    "more information depending on the ticket type. When using a combobox or radio butt" +
                    "ons it is even possible to display even more custom fields, depending on the selec" +
                    "ted value. <br/><br/>A color combobox will do the same as a regular combobox but wil" +
                    "l also make it possible to give a color to all or specific values, making it easie" +
                    "r to distinguish between similar issues. \"/>\n                <br/>\n              " +
                    "  <br/>\n                <table id=\"tblcustomfields\" cellspacing=\"0\" cellpadding=\"0" +
                    "\" class=\"configtable\" data-ctsecret=\"");
            // The current user's ConfigTableSecret is HTML-encoded into the table's data-ctsecret
            // attribute for the table's client script to read.
            __w.Write(HttpUtility.HtmlEncode(LS.User.Current().ConfigTableSecret));
            __w.Write(@""">
                    <thead>
                        <tr>
                            <th width=""16"">&nbsp;</th>
                            <th class=""dummy"">&nbsp;</th>
                            <th>Name (label)</th>
                            <th width=""115"">Info (what is this?)</th>
                            <th width=""105"">Type</th>
                            <th width=""35"">Used</th>
                            <th width=""455"">Values</th>
                            <th width=""16"">&nbsp;</th>
                            <th width=""16""></th>
                        </tr>
                    </thead>
                    <tbody>
                     ");
                // A row named OLD_TICKET_ID gets the customfields2 icon, locked cells, the fixed
                // text Numeric instead of a type select, and no language or delete link. Every
                // other row is editable.
                foreach (DataRow dr in DsCustomFields.Rows)
                {
            __w.Write("\n                            <tr>\n                                <td><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/customfields");
            __w.Write(dr["name"].ToString() == "OLD_TICKET_ID" ? "2" : "");
            __w.Write(".png\" width=\"16\" height=\"16\" /></td>\n                                <td axis=\"fieldid\" class=\"dummy lock\">");
            __w.Write(HttpUtility.HtmlEncode(dr["fieldid"].ToString()));
            __w.Write("</td>\n                                <td axis=\"name\" ");
if(dr["name"].ToString() == "OLD_TICKET_ID"){
            __w.Write("class=\"lock\"");
}
            __w.Write(">");
            __w.Write(HttpUtility.HtmlEncode(dr["name"].ToString()));
            __w.Write("</td>\n                                <td axis=\"labeltext\" ");
if(dr["name"].ToString() == "OLD_TICKET_ID"){
            __w.Write("class=\"lock\"");
}
            __w.Write(">");
            __w.Write(HttpUtility.HtmlEncode(dr["labeltext"].ToString()));
            __w.Write("</td>\n                                <td  ");
if(dr["name"].ToString() == "OLD_TICKET_ID"){
            __w.Write("class=\"lock\"");
}
            __w.Write(">\n                                    ");
                                     if(dr["name"].ToString() == "OLD_TICKET_ID"){
            __w.Write("\n                                        Numeric\n                                    ");
}else{
            __w.Write("\n                                        <select class=\"customtypeselect\" title=\"type\" name=\"type\" style=\"font-size:11px;\">\n                                            ");
                                             // The option whose typeid equals the row's type is
                                             // pre-selected. Both casts need int columns.
                                             foreach(DataRow drRow in CustomFieldTypes.Rows){
            __w.Write("\n                                                <option value=\"");
            __w.Write(HttpUtility.HtmlEncode(drRow["typeid"]));
            __w.Write("\" ");
if((int)dr["type"] == (int)drRow["typeid"]){
            __w.Write(" selected='selected'");
}
            __w.Write(">");
            __w.Write(HttpUtility.HtmlEncode(drRow["typename"]));
            __w.Write("</option>\n                                            ");
}
            __w.Write("\n                                        </select>\n                                    ");
}
            __w.Write("\n                                </td>\n                                <td class=\"lock\">");
            // The Used column reads Yes for any linkcount above zero and No for zero.
            __w.Write((int)dr["linkcount"] > 0 ?"Yes":"No");
            __w.Write("</td>\n                                <td class=\"lock\"  ");
if(dr["name"].ToString() == "OLD_TICKET_ID"){
            __w.Write("class=\"lock\"");
}
            __w.Write(">\n                                    <a href=\"#\" class=\"showdetails\" ");
// The Show values link appears only for types 4, 5, 10 and 12. The No values needed text below
// uses the opposite test, so exactly one of the two is visible.
if((int)dr["type"] != 4 && (int)dr["type"] != 5 && (int)dr["type"] != 10 && (int)dr["type"] != 12){
            __w.Write("style=\"display: none;\"");
}
            __w.Write("><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/expand.gif\" width=\"9\" height=\"9\" style=\"padding-top:1px;\"/>&nbsp;Show values</a>\n                                    <span class=\"shownovalues\" style=\"color: lightgrey; ");
if((int)dr["type"] == 4 || (int)dr["type"] == 5 || (int)dr["type"] == 10 || (int)dr["type"] == 12){
            __w.Write("display: none;");
}
            __w.Write("\">No values needed.</span>\n                                    <div style=\"display: none;\">\n                                        <a href=\"#\" class=\"btn addvalues\" data-fid=\"");
            __w.Write(HttpUtility.HtmlEncode(dr["fieldid"].ToString()));
            __w.Write("\" style=\"margin-left: 5px; margin-top: 10px; margin-bottom: 5px;\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Values</a>\n                                        ");
                                         // Each field row runs its own values query. NOT LIKE
                                         // 'Filled In' has no wildcards, so it drops only values
                                         // equal to that text, with case handled by the database
                                         // collation.
                                         DataTable dtCustomFieldValues = DB.ExecuteDataset("SELECT * FROM htblcustomfieldvalues WHERE fieldid = @p1 AND value NOT LIKE \'Filled In\'", DB.NewDBParameter("@p1", dr["fieldid"]));
                                         foreach (DataRow row in dtCustomFieldValues.Rows)
                                        {
            __w.Write("\n                                            <div style=\"width: 100%;\" data-fvid=\"");
            __w.Write(HttpUtility.HtmlEncode(row["fieldvalueid"]));
            __w.Write(@""">
                                                <div class=""lijntje"" style=""position: relative;"">
                                                    <a href=""#"" style=""float: right; margin-right: 10px;"" class=""removevalue""><img src=""../../images/delete16.png"" width=""16"" height=""16""/></a>
                                                    <div class=""customfieldcolorselect"" style=""");
// The color swatch is visible only for type 10. Its image name is color2 without the '#', so
// "#00AA00" loads 00AA00.png.
if((int)dr["type"] != 10){
            __w.Write("display: none;");
}
            __w.Write("\">\n                                                        <img alt=\"\" width=\"16\" height=\"16\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/dynamic/");
            __w.Write(HttpUtility.HtmlEncode(row["color2"].ToString().Replace("#","")));
            __w.Write(".png\"/>\n                                                    </div>\n                                                    <span class=\"grr editcustomvalue\" title=\"");
            __w.Write(HttpUtility.HtmlEncode(row["value"]));
            __w.Write("\" >");
            __w.Write(HttpUtility.HtmlEncode(row["value"]));
            __w.Write("</span>\n                                                </div>\n                                                \n                                            </div>\n                                        ");
}
            __w.Write("\n                                    </div>\n                                </td>\n                                <td class=\"lock\" valign=\"top\">\n                                     ");
                                     // The language link is left out for OLD_TICKET_ID, just like
                                     // the delete link in the next cell.
                                     if(dr["name"].ToString() != "OLD_TICKET_ID"){
            __w.Write("\n                                        <a href=\"#\" class=\"alteritemlanguages\" data-type=\"customfield\" data-id=\"");
            __w.Write(HttpUtility.HtmlEncode(dr["fieldid"]));
            __w.Write("\"><img alt=\"lang\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a>\n                                    ");
}
            __w.Write("\n                                </td>\n                                <td valign=\"top\" class=\"lock\">\n                                    ");
                                     if(dr["name"].ToString() != "OLD_TICKET_ID"){
            __w.Write("\n                                        <a href=\"#\" class=\"delcustomfield\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\n                                    ");
}
            __w.Write("\n                                </td>\n                            </tr>\n                      ");
}
            // The trailing dummy row has the same nine columns, and its only link is a delete
            // link.
            __w.Write("\n                            <tr class=\"dummy\">\n                                <td><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write(@"images/customfields.png"" width=""16"" height=""16"" width=""16"" height=""16""/></td>
                                <td axis=""fieldid"" class=""dummy lock""></td>
                                <td axis=""name""></td>
                                <td axis=""labeltext""></td>
                                <td></td>
                                <td class=""lock""></td>
                                <td class=""lock""></td>
                                <td class=""lock""  valign=""top""></td>
                                <td  valign=""top""><a href=""#"" class=""delcustomfield""><img src=""");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\n                            </tr>\n                    </tbody>\n                </table>\n");
} else if (Request["action"] == "addticketsource" && !IsPostBack) {
            // addticketsource dialog: the LSSlimSelect call on #addsourcefrm #icon is not wrapped
            // in a ready handler, so it runs as soon as the script is parsed.
            __w.Write(@"
<style type=""text/css"">
    #DialogLoader
    {
        overflow: visible !important;
        height: auto !important;
        max-height: none !important;
        max-width: none !important;
    }
</style>
<script type=""text/javascript"">
    $('#addsourcefrm #icon').LSSlimSelect();
</script>

");
  // Index 11 must hold #addsourcefrm with the #icon select.
  parameterContainer.Controls[11].RenderControl(__w);
            __w.Write("    \n");
} else if (Request["action"] == "delsource" && !IsPostBack) {
            // delsource dialog: the first button stays disabled until a replacement source row is
            // clicked. The click copies that row's data-sid into #repl and highlights the row's
            // second cell.
            __w.Write(@"
<style type=""text/css"">
    #delsourcefrm #replacementSourceTbl tr 
    {
        cursor: pointer;   
    }
    #delsourcefrm #replacementSourceTbl tr.selected td:nth-child(2)
    {
        background-color: highlight;
        color: #ffffff;
    }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset"").children().first().addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", true);
    });

    $(document).off('click', '#replacementSourceTbl tr');
    $(document).on('click', '#replacementSourceTbl tr', function (e) {
        $('#replacementSourceTbl tr').removeClass('selected');
        $('#repl').val($(this).attr('data-sid'));
        $(this).addClass('selected');
        $("".ui-dialog-buttonset"").children().first().removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", false);
    });
</script>
");
  // Index 12 must hold #delsourcefrm with #replacementSourceTbl and #repl.
  parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("    \n");
} else if (Request["action"] == "delticketstate" && !IsPostBack) {
            // delticketstate dialog: a clicked row turns its text white while selected. The
            // previously selected row gets its own data-color back, so only one row ever shows as
            // selected. The chosen data-id goes into the #newid scoped to #delticketstatefrm,
            // which avoids other #newid inputs.
            __w.Write(@"
<style type=""text/css"">
     #replacementStatesTbl {
         border-collapse: collapse;
     }
     #replacementStatesTbl tr 
     {
         cursor: pointer;
         border-radius: 3px;
     }
     #delticketstatefrm ul ul label {
         border: solid 1px transparent;
         float: none;
         padding: 3px;
     }
     #delticketstatefrm ul ul label.verror {
         border: dotted 1px #ff0000;
     }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset"").children().first().addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", true);
    });

    $(document).off('click', '#replacementStatesTbl tr');
    $(document).on('click', '#replacementStatesTbl tr', function (e) {
        $('#replacementStatesTbl tr.selectedrow').each(function () {
            $(this).css('color', $(this).attr('data-color')).removeClass('selectedrow');
        });
        $('#delticketstatefrm #newid').val($(this).attr('data-id'));
        $(this).css('color', '#ffffff').addClass('selectedrow');
        $("".ui-dialog-buttonset"").children().first().removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", false);
    });
</script>
    ");
  // Index 13 must hold #delticketstatefrm with #replacementStatesTbl and #newid.
  parameterContainer.Controls[13].RenderControl(__w);
            __w.Write(" \n");
} else if (Request["action"] == "delpriority" && !IsPostBack) {
            // delpriority dialog: it uses the same selection pattern as the ticket-state dialog.
            // Rows get their data-color back when deselected, and the chosen data-id goes into the
            // #newid inside #delpriorityfrm.
            __w.Write(@"
<style type=""text/css"">
     #replacementPrioritiesTbl {
         border-collapse: collapse;
     }
     #replacementPrioritiesTbl tr 
     {
         cursor: pointer;
         border-radius: 3px;
     }
     #delpriorityfrm ul ul label {
         border: solid 1px transparent;
         float: none;
         padding: 3px;
     }
     #delpriorityfrm ul ul label.verror {
         border: dotted 1px #ff0000;
     }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset"").children().first().addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", true);
    });

    $(document).off('click', '#replacementPrioritiesTbl tr');
    $(document).on('click', '#replacementPrioritiesTbl tr', function (e) {
        $('#replacementPrioritiesTbl tr.selectedrow').each(function () {
            $(this).css('color', $(this).attr('data-color')).removeClass('selectedrow');
        });
        $('#delpriorityfrm #newid').val($(this).attr('data-id'));
        $(this).css('color', '#ffffff').addClass('selectedrow');
        $("".ui-dialog-buttonset"").children().first().removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", false);
    });
</script>
");
  // Index 14 must hold #delpriorityfrm with #replacementPrioritiesTbl and #newid.
  parameterContainer.Controls[14].RenderControl(__w);
            __w.Write(" \n");
} else if (Request["action"] == "delteam" && !IsPostBack) {
            // delteam dialog: it uses the same selection pattern, with the #newid inside
            // #delteamfrm and the first button enabled only after a replacement team row is
            // clicked.
            __w.Write(@"
<style type=""text/css"">
     #replacementTeamsTbl {
         border-collapse: collapse;
     }
     #replacementTeamsTbl tr 
     {
         cursor: pointer;
         border-radius: 3px;
     }
     #delteamfrm ul ul label {
         border: solid 1px transparent;
         float: none;
         padding: 3px;
     }
     #delteamfrm ul ul label.verror {
         border: dotted 1px #ff0000;
     }
</style>
<script type=""text/javascript"">
    $(document).ready(function () {
        $("".ui-dialog-buttonset"").children().first().addClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", true);
    });

    $(document).off('click', '#replacementTeamsTbl tr');
    $(document).on('click', '#replacementTeamsTbl tr', function (e) {
        $('#replacementTeamsTbl tr.selectedrow').each(function () {
            $(this).css('color', $(this).attr('data-color')).removeClass('selectedrow');
        });
        $('#delteamfrm #newid').val($(this).attr('data-id'));
        $(this).css('color', '#ffffff').addClass('selectedrow');
        $("".ui-dialog-buttonset"").children().first().removeClass(""ui-state-disabled"");
        $("".ui-dialog-buttonset"").children().first(""button"").prop(""disabled"", false);
    });
</script>
");
  // Index 15 must hold #delteamfrm with #replacementTeamsTbl and #newid. It is the highest index
  // used, so parameterContainer needs at least sixteen child controls.
  parameterContainer.Controls[15].RenderControl(__w);
            __w.Write(" \n");
} 
        }
    }
}

#pragma warning restore 1591

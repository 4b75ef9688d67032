/*
 * Serves the HTML fragments, styles and inline scripts behind the OID scanning dialogs, choosing
 * what to write from the "action" request value. FrameworkInitialize builds four forms, each
 * filled by its own render delegate, and then hands the page's rendering to RenderActions.
 * RenderActions writes the markup for one action and returns, rendering one of those forms only
 * when its action needs it. The browser scripts it emits call back into this same page with
 * smaller actions to fill target pickers, the mapping list, OID details and search results. The
 * client script and the server branches must therefore agree on action names, query parameters,
 * element ids and field names. Data comes from direct database queries, OIDTargetController and
 * the ViewModel property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Extensions.HtmlSanitizer;
using LS.Models.ViewModels;
using LS.Models.ViewModels.Oid;
using LS.Models.Oid;
using LS.Widgets;
using Newtonsoft.Json;

public partial class configuration_CustomOidScanning_CustomOidScanningActions : NoViewStatePage
{

    /// <summary>
    /// Form for the add/edit target dialog; RenderEditTargetForm fills it, and the inline CSS and
    /// jQuery selectors in RenderActions depend on its ID.
    /// </summary>
    protected HtmlForm frmEditCustomOidScanningTarget;
    /// <summary>
    /// Form for importing and exporting targets. Its ID is used by the '#FormImportExportOIDs
    /// .selectsnmpoidasset' click handler, and its "exportfile" class lets the select-all checkbox
    /// find the checkboxes inside it.
    /// </summary>
    protected HtmlForm FormImportExportOIDs;
    /// <summary>
    /// Form listing the existing targets as radio rows; its ID scopes the row-selection CSS and
    /// click handlers written by the selectoidtarget branch.
    /// </summary>
    protected HtmlForm selectoidtargetFrm;
    /// <summary>
    /// Form that shows download links for the split MIB zip files; RenderZipFilesForm fills it from
    /// the "files" query value.
    /// </summary>
    protected HtmlForm getZipFilesFrm;

    /// <summary>
    /// Builds the forms before any rendering happens and adds them to the page, so they belong to
    /// the control tree and take part in form rendering. Once the page's own render delegate is
    /// set, ASP.NET calls it in place of rendering children, so none of these forms appears unless
    /// RenderActions calls RenderControl on it.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        // With event validation off, posted values are not checked against what the server
        // rendered. This matters because inputs such as extra snmpoidlabelN rows and per-row type
        // selects are added or reloaded in the browser.
        EnableEventValidation = false;
        EnableViewState = false;
        InitializeCulture();

        // The multipart enctype allows the form to carry file fields when posted. ID and Name hold
        // the same string, so both the id selectors and any lookup by name resolve to this form.
        frmEditCustomOidScanningTarget = new HtmlForm
        {
            ID = "frmEditCustomOidScanningTarget",
            Method = "post",
            Name = "frmEditCustomOidScanningTarget",
            Enctype = "multipart/form-data"
        };
        frmEditCustomOidScanningTarget.Attributes["class"] = "frmConfigPopup";
        frmEditCustomOidScanningTarget.Attributes["style"] = "width: 620px;";
        // The delegate writes the form body. The HtmlForm still writes its own opening and closing
        // form tags and the page's hidden fields around that output.
        frmEditCustomOidScanningTarget.SetRenderMethodDelegate(RenderEditTargetForm);
        Controls.Add(frmEditCustomOidScanningTarget);

        // Name differs from ID here, so client code has to use the ID, as the script does.
        FormImportExportOIDs = new HtmlForm
        {
            ID = "FormImportExportOIDs",
            Method = "post",
            Name = "frmImportExportOidScanningTargets",
            Enctype = "multipart/form-data"
        };
        // The "exportfile" class is what `$(this).parents('.exportfile')` in the import/export
        // script climbs to when the select-all checkbox toggles every target and key checkbox.
        FormImportExportOIDs.Attributes["class"] = "exportfile";
        FormImportExportOIDs.Attributes["style"] = "width: 800px; margin-bottom: 20px;";
        FormImportExportOIDs.SetRenderMethodDelegate(RenderImportExportForm);
        Controls.Add(FormImportExportOIDs);

        // No method or enctype is set, so HtmlForm's defaults apply. This form only collects the
        // radio choice into a hidden field for the dialog callback.
        selectoidtargetFrm = new HtmlForm { ID = "selectoidtargetFrm" };
        selectoidtargetFrm.Attributes["style"] = "width: 600px;";
        selectoidtargetFrm.SetRenderMethodDelegate(RenderSelectOidTargetForm);
        Controls.Add(selectoidtargetFrm);

        getZipFilesFrm = new HtmlForm { ID = "getZipFilesFrm" };
        getZipFilesFrm.SetRenderMethodDelegate(RenderZipFilesForm);
        Controls.Add(getZipFilesFrm);

        // From here on, the page body is whatever RenderActions writes; an action it doesn't
        // recognise yields an empty response.
        SetRenderMethodDelegate(RenderActions);
    }

    /// <summary>
    /// Checks "action" in a fixed order, and each matched branch writes its fragment and returns,
    /// so at most one branch answers a request. Full dialog branches only run on GET, while the
    /// small lookup actions (getassetgroups, getassettypes, getipranges, getreports, getasset,
    /// showmappings) are answered on any request. Most output goes through Response.Write; the
    /// forms are emitted through the page writer by RenderControl between those writes, and the
    /// surrounding text relies on that order.
    /// </summary>
    private void RenderActions(HtmlTextWriter writer, Control container)
    {
        // Only on the initial GET; a posted AddTarget or EditTarget falls through every later
        // branch and writes nothing.
        if (!IsPostBack)
        {
            // Add and edit share one form. RenderEditTargetForm tells them apart only by whether
            // ViewModel.Target is null, not by this action value.
            if (Request["action"] == "AddTarget" || Request["action"] == "EditTarget")
            {
                // The script converts the type select and loads the target picker for the current
                // type, with initial set so the asset dialog doesn't open by itself. Handlers are
                // bound on document after an off() call, so reopening the dialog doesn't stack
                // duplicates. Add-row reads the snmpoidmappingsteller counter, adds one and
                // inserts a row before addsnmpoidtargetrow. With 2 rendered mappings the first
                // click creates snmpoidlabel3 and snmpoidmapping3; deleting rows leaves gaps and
                // numbers aren't reused. getTargetTypeData maps type values 1 to 6 onto the lookup
                // actions below, and type 1 hides the manufacturer and model rows.
                Response.Write(@"
    <style type=""text/css"">
        #frmEditCustomOidScanningTarget {
            width: 500px;
        }
        #frmEditCustomOidScanningTarget td {
            vertical-align: top;
        }
        #frmEditCustomOidScanningTarget * {
            text-align: left;
        }
        #frmEditCustomOidScanningTarget input[type=""text""], #frmEditCustomOidScanningTarget select, #frmEditCustomOidScanningTarget textarea {
            width: 270px;
        }
        #tblOidMappings {
            margin-left: 15px;
            margin-top: 10px;
            border-collapse: collapse;
        }
        #tblOidMappings tr td input {
            margin-top: 7px;
            margin-right: 7px;
        }
        #tblOidMappings thead tr th {
            border-bottom: solid 1px #cccccc;
            font-weight: normal;
        }
        #frmEditCustomOidScanningTarget #tblOidMappings .snmpoidlabel {
            width: 200px;
        }
        #frmEditCustomOidScanningTarget #tblOidMappings .snmpoid {
            width: 350px;
        }
        #addOidMapping {
            margin-top: 10px;
            margin-bottom: 10px;
        }
        .deleteOidMapping {
            cursor: pointer;
        }
        .popupoverlay {
            z-index: 1000;
        }
        #frmEditCustomOidScanningTarget .dropdown-menu li {
            max-width: 310px;
            overflow: hidden;
            text-overflow: ellipsis;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            $('#frmEditCustomOidScanningTarget #oidtargettype').LSSlimSelect(false);
            getTargetTypeData(true);
            setManufacturerSuggestions();
            setModelSuggestions();
        });

        $(document).off('click', '#addOidMapping');
        $(document).on('click', '#addOidMapping', function (e) {
            e.preventDefault();
            var snmpoidteller = parseInt($('#snmpoidmappingsteller').val());
            snmpoidteller += 1;
            $('#addsnmpoidtargetrow').before('<tr>' +
                '<td><input type=""text"" id=""snmpoidlabel' + snmpoidteller + '"" name=""snmpoidlabel' + snmpoidteller + '"" class=""snmpoidlabel nospecialsigns"" maxlength=""150""/></td>' +
                '<td><input type=""text"" id=""snmpoidmapping' + snmpoidteller + '"" name=""snmpoidmapping' + snmpoidteller + '"" class=""snmpoid nospecialsigns""/></td>' +
                '<td><img alt="""" src=""" + General.PathPrefix() + @"images/delete16.png"" class=""deleteOidMapping"" style=""margin-top: 7px; margin-left: 5px;""/></td>' +
                '</tr>');
            $('#snmpoidmappingsteller').val(snmpoidteller);
            $('#DialogLoader').scrollTop(parseInt($('#DialogLoader').height()));
        });

        $(document).off('click', '.deleteOidMapping');
        $(document).on('click', '.deleteOidMapping', function (e) {
            $(this).closest('tr').remove();
        });

        $(document).off('change', '#oidtargettype');
        $(document).on('change', '#oidtargettype', function (e) {
            getTargetTypeData();
        });

        function getTargetTypeData(initial) {
            ShowLoading();
            $('.ui-widget-overlay').addClass('popupoverlay');
            var type = $('#oidtargettype').val();
            var prevTargetId = $('#previoustarget').val();
            var prevType = $('#previousType').val(); 
            if (type === '1') {
                $('#oidmanufacturer').closest('tr').hide();
                $('#oidmodel').closest('tr').hide();
            } else {
                $('#oidmanufacturer').closest('tr').show();
                $('#oidmodel').closest('tr').show();
            }
            /* Don't set a previoustarget, if the types don't match (Selectbox issue)*/
            if (prevType !== type) {
                prevTargetId = '';
            }
            switch (type) {
            case '1':
                $('#typeselectiontd').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getasset&assetid=' + prevTargetId,
                    function () {
                        getTargetTypeCallback();
                        if (!initial && $('#selectedsnmpoidasset').val() === '') selectSnmpOidAsset();
                    });
                break;
            case '2':
                $('#typeselectiontd').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getassettypes&selectedAssetType=' + prevTargetId, getTargetTypeCallback);
                break;
            case '3':
                $('#typeselectiontd').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getassetgroups&dyn=0&selectedAssetGroup=' + prevTargetId, getTargetTypeCallback);
                break;
            case '4':
                $('#typeselectiontd').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getassetgroups&dyn=1&selectedAssetGroup=' + prevTargetId, getTargetTypeCallback);
                break;
            case '5':
                $('#typeselectiontd').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getipranges&selectedIpRange=' + prevTargetId, getTargetTypeCallback);
                break;
            case '6':
                $('#typeselectiontd').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getreports&selectedReport=' + prevTargetId, getTargetTypeCallback);
                break;
            }
        }

        function getTargetTypeCallback()
        {
            $('.ui-widget-overlay').removeClass('popupoverlay');
            HideLoading();
            if ($('#typeselectiontd #typeselection').length > 0) {
                $('#typeselectiontd #typeselection').LSSlimSelect();
            }
        }

        function selectSnmpOidAsset() {
            StandardAppendDialog('" + General.PathPrefix() + @"AssetActions.aspx?action=selectasset&typeexclusion=" + (int)AssetTypeExclusion.AllAssets + @"', 'Select asset', function(data) {
                var dat = JSON.parse(data);
                $('#selectedsnmpoidasset').val(dat[0]);
                $('#typeselectiontd').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getasset&name=' + encodeURI(dat[1]) + '&icon=' + encodeURI(dat[2]), getTargetTypeCallback);
            },'900px');
        }

        $(document).off('click', '#frmEditCustomOidScanningTarget #selectsnmpoidasset');
        $(document).on('click', '#frmEditCustomOidScanningTarget #selectsnmpoidasset', function (e) {
            e.preventDefault();
            selectSnmpOidAsset();
        });

        function setManufacturerSuggestions() {
            var list = new Array();
            ");
                // Each manufacturer becomes one list.push line. JavaScriptStringEncode escapes
                // quotes and backslashes so the value fits inside the single-quoted literal. An
                // empty list still yields a working autocomplete with no suggestions.
                foreach (string manufacturer in ViewModel.Manufacturers)
                {
                    Response.Write("\n                list.push('" + HttpUtility.JavaScriptStringEncode(manufacturer) + @"');
            ");
                }
                // Closes setManufacturerSuggestions by attaching the list to #oidmanufacturer,
                // then opens setModelSuggestions, which is built the same way.
                Response.Write(@"
            $( ""#oidmanufacturer"" ).autocomplete({
                source: list
            });
        }
        
        function setModelSuggestions() {
            var list = new Array();
            ");
                foreach (string model in ViewModel.Models)
                {
                    Response.Write("\n                list.push('" + HttpUtility.JavaScriptStringEncode(model) + @"');
            ");
                }
                // Ends the script. Both suggestion functions are called from the ready handler
                // written earlier, after the form below is in the DOM.
                Response.Write(@"
            $( ""#oidmodel"" ).autocomplete({
                source: list
            }); 
        }
    </script>

    ");
                // The form follows its script in the output; the ready handler runs once this
                // markup is in place, so its selectors find the fields.
                frmEditCustomOidScanningTarget.RenderControl(writer);
                Response.Write("\n");
                return;
            }
        }

        // Fills the target cell with a group select. "dyn" chooses between dynamic and static
        // groups, "selectedAssetGroup" preselects one, and "targetid" (import rows only) suffixes
        // the field name.
        if (Request["action"] == "getassetgroups")
        {
            var dt = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup, Dynamic FROM tblAssetGroups ORDER BY AssetGroup ASC");
            // The name becomes "typeselection" plus the targetid, so each import row posts its own
            // field. HtmlEncode of a missing targetid gives null, which concatenates as nothing,
            // so the edit dialog gets plain "typeselection". The id stays "typeselection" in both
            // cases.
            Response.Write(@"
    <select id=""typeselection"" name=""typeselection" + HttpUtility.HtmlEncode(Request["targetid"]) + @""">
        ");
            foreach (DataRow row in dt.Rows)
            {
                // The two tests together keep exactly one kind. With dyn "1", the first requires
                // Dynamic true and the second passes; with any other dyn or none, the first passes
                // and the second requires Dynamic false. A group marked dynamic therefore never
                // appears in the static list.
                if (Request["dyn"] != "1" || (bool)row["dynamic"])
                {
                    if (Request["dyn"] == "1" || !(bool)row["dynamic"])
                    {
                        // The preselect compares strings, so "selectedAssetGroup" must equal the
                        // ID's ToString form; on a type change the client sends an empty value and
                        // nothing is selected.
                        Response.Write(@"
            <option value=""" + HttpUtility.HtmlEncode(row["AssetGroupID"]) + @""" " +
                (Request["selectedAssetGroup"] == row["AssetGroupID"].ToString() ? @"selected=""selected""" : "") + @">" +
                HttpUtility.HtmlEncode(row["AssetGroup"]) + @"</option>
        ");
                    }
                }
            }
            // The "Add new group" link appears only for static groups and only when no targetid is
            // given, which means the edit dialog and not the import rows.
            Response.Write(@"
    </select>
    " + (Request["dyn"] != "1" && Request["targetid"] == null ? @"
        <br />
        <a href=""#"" id=""addNewOIDGroup"" class=""btn"" style=""margin-top: 7px;""><img alt="""" src=""" + General.PathPrefix() + @"images/plus.png"" align=""absbottom"" width=""10"" height=""10""/>&nbsp;Add new group</a>
    " : ""));
            return;
        }
        // Asset type list for target type 2. Each option carries its type's 16-pixel icon as a
        // background image so the slim select can show it.
        if (Request["action"] == "getassettypes")
        {
            var dt = DB.ExecuteDataset("SELECT AssetType, AssetTypename, AssetTypeIcon16 AS Icon FROM tsysAssetTypes ORDER BY AssetTypename ASC");
            Response.Write(@"
    <select id=""typeselection"" name=""typeselection" + HttpUtility.HtmlEncode(Request["targetid"]) + @""">
        ");
            foreach (DataRow row in dt.Rows)
            {
                // Rows whose AssetType is -1 are left out. The (int) unboxing requires the column
                // to come back as a 32-bit integer.
                if ((int) row["AssetType"] != -1)
                {
                    Response.Write(@"
            <option value=""" + HttpUtility.HtmlEncode(row["AssetType"]) + @""" " + (Request["selectedAssetType"] == row["AssetType"].ToString() ? @"selected=""selected""" : "") + @" style=""background-image: url(" + General.PathPrefix() + "images/" + row["Icon"] + @"); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">" +
                       HttpUtility.HtmlEncode(row["AssetTypename"]) + @"</option>
        ");
                }
            }
            Response.Write(@"
    </select>
");
            return;
        }
        // IP range list for target type 5. The label is built in SQL as Ipstart + '-' + Ipend, and
        // the options are ordered by that text.
        if (Request["action"] == "getipranges")
        {
            // Unlike the other lists, the select's id also carries the targetid. The import
            // callback finds it by name and the edit callback by "#typeselection" when no targetid
            // is given, so both still match.
            var dt = DB.ExecuteDataset("SELECT IprangeID, Ipstart + '-' + Ipend AS Target FROM tsysIPScanRanges ORDER BY Target ASC");
            var added = new List<string>();
            Response.Write(@"
    <select id=""typeselection" + HttpUtility.HtmlEncode(Request["targetid"]) + @""" name=""typeselection" + HttpUtility.HtmlEncode(Request["targetid"]) + @""">
        ");
            foreach (DataRow row in dt.Rows)
            {
                if (!added.Contains(row["Target"].ToString()))
                {
                    added.Add(row["Target"].ToString());
                    Response.Write(@"
            <option value=""" + HttpUtility.HtmlEncode(row["IprangeID"]) + @""" " + (Request["selectedIpRange"] == row["IprangeID"].ToString() ? @"selected=""selected""" : "") + @">" + HttpUtility.HtmlEncode(row["Target"]) + @"</option>
        ");
                }
            }
            Response.Write(@"
    </select>
");
            return;
        }
        // Report list for target type 6. The option value is the report's query name rather than a
        // numeric ID, and "selectedReport" is compared with it.
        if (Request["action"] == "getreports")
        {
            var dt = new DataTable();
            // The flag is unboxed from application state, so it has to be set before this action
            // runs. It chooses between querying the system catalog and querying the stored object
            // definitions.
            if ((bool)HttpContext.Current.Application["IsSqlServer"])
            {
                // Keeps reports whose query names a view (type 'v') that has a column matching
                // '%AssetID%'. The COLLATE clauses let the names compare across differing
                // collations. Reports already listed in tsysAssetGroupScan are excluded.
                dt = DB.ExecuteDataset(@"SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports r 
                                                        JOIN sysobjects v ON v.name COLLATE DATABASE_DEFAULT = r.Reportquery COLLATE DATABASE_DEFAULT
                                                        JOIN syscolumns c ON c.id = v.id 
                                                        WHERE c.name LIKE '%AssetID%' AND v.type='v' 
                                                        AND r.Reportquery NOT IN (SELECT report FROM tsysAssetGroupScan WHERE report IS NOT NULL)
                                                        ORDER BY r.Reporttitle");
            }
            else
            {
                // Without SQL Server, the match is made against the stored query text in
                // tsysDBobjects containing "AssetID" rather than against real columns; the same
                // exclusion of already-used reports applies.
                dt = DB.ExecuteDataset(@"SELECT r.Reporttitle AS ReportName, r.Reportquery FROM tsysreports AS r 
                                                    INNER JOIN tsysDBobjects AS o ON r.Reportquery = o.DBobjName 
                                                    WHERE o.Query LIKE '%AssetID%'
                                                    AND r.Reportquery NOT IN (SELECT report FROM tsysAssetGroupScan WHERE report IS NOT NULL)
                                                    ORDER BY r.Reporttitle");
            }
            Response.Write(@"
        <select id=""typeselection"" name=""typeselection" + HttpUtility.HtmlEncode(Request["targetid"]) + @""">
            ");
            foreach (DataRow row in dt.Rows)
            {
                Response.Write(@"
                <option value=""" + HttpUtility.HtmlEncode(row["Reportquery"]) + @""" " + (Request["selectedReport"] == row["Reportquery"].ToString() ? @"selected=""selected""" : "") + @">" + HttpUtility.HtmlEncode(row["ReportName"]) + @"</option>
            ");
            }
            Response.Write(@"
        </select>
");
            return;
        }
        // Asset display for target type 1, in two modes. With "assetid" it looks the asset up;
        // with "name" and "icon" it echoes what the asset picker returned. If neither yields data,
        // it shows only a "Select asset" button.
        if (Request["action"] == "getasset")
        {
            // An empty or missing assetid skips the query and uses an empty table, so the
            // name/icon mode decides. The ID is passed as a parameter rather than placed in the
            // SQL text.
            var dt = string.IsNullOrEmpty(Request["assetid"]) ? new DataTable() : DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon FROM tblAssets 
                                INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssets.AssetID = @assetid", DB.NewDBParameter("@assetid", Request["assetid"]));
            // Goes on to show the asset when the lookup found a row, or when both name and icon
            // are non-empty. A name without an icon falls through to the select button.
            if (dt.Rows.Count > 0 || (!string.IsNullOrEmpty(Request["name"]) && !string.IsNullOrEmpty(Request["icon"])))
            {
                // When both a database row and name/icon parameters are present, the database
                // values win.
                string target = dt.Rows.Count > 0 ? dt.Rows[0]["AssetName"].ToString() : Request["name"];
                string icon = dt.Rows.Count > 0 ? dt.Rows[0]["Icon"].ToString() : Request["icon"];
                // The change link's id and name are "selectsnmpoidasset" plus targetid. The edit
                // dialog binds to the bare id and the import form binds to the class under
                // #FormImportExportOIDs, so one fragment serves both.
                Response.Write(@"
        <table>
            <tr>
                <td>
                    <table style=""margin-top: 5px; white-space: nowrap;"">
                        <tr>
                            <td>
                                <img alt="""" src=""" + General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(icon) + @""" width=""16"" height=""16"" align=""absbottom""/>
                            </td>
                            <td>
                                " + HttpUtility.HtmlEncode(target) + @"
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td >
                    <a href="""" name=""selectsnmpoidasset" + HttpUtility.HtmlEncode(Request["targetid"]) + @""" id=""selectsnmpoidasset" + HttpUtility.HtmlEncode(Request["targetid"]) + @""" class=""btn selectsnmpoidasset""><img alt="""" src=""" + General.PathPrefix() + @"images/fullscan.png"" width=""16"" height=""16"" align=""absbottom""/>&nbsp;Change asset</a>
                </td>
            </tr>
        </table>
    ");
                return;
            }
            Response.Write(@"
        <a href="""" name=""selectsnmpoidasset" + HttpUtility.HtmlEncode(Request["targetid"]) + @""" id=""selectsnmpoidasset" + HttpUtility.HtmlEncode(Request["targetid"]) + @""" class=""btn selectsnmpoidasset""><img alt="""" src=""" + General.PathPrefix() + @"images/block.png"" width=""16"" height=""16"" align=""absbottom""/>&nbsp;Select asset</a>       
    ");
            return;
        }

        // Lists the OID keys of one target as links to the OID data report; "tid" is required.
        if (Request["action"] == "showmappings")
        {
            // int.Parse throws ArgumentNullException when "tid" is missing and FormatException
            // when it isn't a whole number.
            var keys = new OIDTargetController().GetOidTargetKeys(int.Parse(Request["tid"]));
            if (keys.Count == 0)
            {
                Response.Write(@"
        No mappings.
    ");
                return;
            }
            Response.Write(@"
        <table cellpadding=""0"" cellspacing=""0"" class=""oidmappinslist"">
            ");
            foreach (OIDKey key in keys)
            {
                Response.Write(@"
                <tr>
                    <td>
                        ");
                // A label, when present, is shown with its key in brackets; for example Label
                // "Uptime" and Key "1.3.6.1.2.1.1.3.0" give "Uptime (1.3.6.1.2.1.1.3.0)", while an
                // empty label gives just the key.
                var mappingoid = string.IsNullOrEmpty(key.Label) ? key.Key : (key.Label + " (" + key.Key + ")");
                // Label and key are URL-encoded into the report's @label and @key parameters, and
                // the combined text is used for the report title and the tooltip. An empty label
                // is still sent as an empty @label.
                Response.Write(@"
                        <a href=""" + General.PathPrefix() + @"Report/report.aspx?det=web50OIDAssets&@label=" + HttpUtility.UrlEncode(key.Label) + @"&@key=" + HttpUtility.UrlEncode(key.Key) + @"&title=OID%20Data%20of:%20" + HttpUtility.UrlEncode(mappingoid) + @""" title=""OID Data of " + HttpUtility.HtmlEncode(mappingoid) + @""">
                            ");
                // With a label, the label and the bracketed key are in separate elements so they
                // can be styled apart; without one, only the key is shown.
                if (string.IsNullOrEmpty(key.Label))
                {
                    Response.Write(@"
                                <span>" + HttpUtility.HtmlEncode(key.Key) + @"</span>
                            ");
                }
                else
                {
                    Response.Write(@"
                                <label>" + HttpUtility.HtmlEncode(key.Label) + "</label><span>(" + HttpUtility.HtmlEncode(key.Key) + @")</span>
                            ");
                }
                Response.Write(@"
                        </a>
                    </td>
                </tr>   
            ");
            }
            Response.Write(@"
        </table>
    ");
            return;
        }

        if (!IsPostBack)
        {
            // One table serves both directions. RenderImportExportForm picks the layout from the
            // action, and the script reads isExport to decide what checkbox changes do.
            if (Request["action"] == "ExportOIDs" || Request["action"] == "ImportOIDs")
            {
                // hasNoTargets is true only when "targets" is present but empty; if it is absent,
                // null doesn't equal "" and the flag is false. In export mode, checkbox changes
                // collect the ids of checked keys ("target|key") into selectedTargetsHidden and
                // hide OK when none are checked. In import mode, CheckAssetTargetsAreFilled
                // disables OK and shows #labelalert while any checked type-1 row has an empty
                // selectedsnmpoidasset. SetTargetForType loads each row's picker into its own cell
                // and passes targetid so the returned fields carry that row's number.
                Response.Write(@"
    <style type=""text/css"">
        .exporttarget {
            background-color: rgb(228, 228, 228);
        }

        .tableinput {
            width: 100%;
        }
        .dropdown-menu > li > a {
            display: -webkit-box; 
        }
        .targetwarning {
            color: rgb(250,125,0)
        }
        
    </style>
    <script type=""text/javascript"">
        var isExport = " + (Request["action"] == "ExportOIDs").ToString().ToLowerInvariant() + @";
        var hasNoTargets = " + (Request["targets"] == "").ToString().ToLowerInvariant() + @";
        var allAssetsSelected = true;

        $('.oidCheckbox').click(function () {
            if (isExport) GetSelectedTargets();
        });

        $('.oidTargetCheckbox').change(function () {
            var targetid = $(this).attr('data-targetid');
            $('#oidTargetsTable tr[data-targetid=""' + targetid + '""] .oidCheckbox').prop('checked', this.checked);
            if (!isExport) CheckAssetTargetsAreFilled();
            else GetSelectedTargets();
        });

        $('.oidAllTargetCheckbox').change(function() {
            $(this).parents('.exportfile').find('.oidCheckbox').prop('checked', this.checked);
            $(this).parents('.exportfile').find('.oidTargetCheckbox').prop('checked', this.checked);
            if (!isExport) CheckAssetTargetsAreFilled();
            else GetSelectedTargets();
        });

        $('.deletetarget').click(function (e) {
            var targetid = $(this).attr('data-targetid');
            $('#oidTargetsTable tr[data-targetid=""' + targetid + '""]').remove();
            GetSelectedTargets();
            e.preventDefault();
        });
       
        $('#fileSelect').on('input',  function() {
            GetFileName();
        });

        function GetFileName() {
            $('#importFileNameHidden').val($('#fileSelect').val());
        }

        function GetSelectedTargets() {
            var checkedOids = [];
            $('.oidCheckbox:checked').each(function() { checkedOids.push($(this).attr('id')); });
            $('#selectedTargetsHidden').val(checkedOids);
            if (checkedOids.length > 0) {
                $('#dialogOK').show();
            } else {
                $('#dialogOK').hide();
            }
        }

        $('input[type=file]').change(function () {
            $('#importFileNameHidden').val(this.files[0]);
        });

        $(document).on('select', '.oidtargettype', function () {
            alert('select');
        });

        $(document).off('change', '.oidtargettype');
        $(document).on('change', '.oidtargettype', function () {
            SetTargetForType($(this));
        });

        function SetTargetForType(element) {
            $('.ui-widget-overlay').addClass('popupoverlay');
            var type = element.val();
            var targetId = element.parents(""tr"").first().data('targetid');
            var thisTarget = element.closest('tr').find('.typeselectiontd');
            var prevTargetId = thisTarget.attr('data-previd');
            var prevType = thisTarget.attr('data-prevtype');
            if (type === '1') {
                thisTarget.closest($('.oidmanufacturer')).closest('td').hide();
                thisTarget.closest($('.oidmodel')).closest('td').hide();
            } else {
                thisTarget.closest($('.oidmanufacturer')).closest('td').show();
                thisTarget.closest($('.oidmodel')).closest('td').show();
            }
            /* Don't set a previoustarget, if the types don't match (Selectbox issue)*/
            if (prevType !== type) {
                prevTargetId = '';
            }
            switch (type) {
            case '1':
                thisTarget.load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getasset&assetid=' + prevTargetId + '&targetid=' + targetId,
                    function () {
                        $('input[name=selectedsnmpoidasset' + targetId + ']').val('');
                        getTargetTypeCallback(targetId, true);
                        if (thisTarget.closest($('.selectedsnmpoidasset')).val() === '') selectSnmpOidAsset(targetId);
                    });
                break;
            case '2':
                thisTarget.load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getassettypes&selectedAssetType=' + prevTargetId + '&targetid=' + targetId, getTargetTypeCallback(targetId, false));
                break;
            case '3':
                thisTarget.load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getassetgroups&dyn=0&selectedAssetGroup=' + prevTargetId + '&targetid=' + targetId, getTargetTypeCallback(targetId, false));
                break;
            case '4':
                thisTarget.load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getassetgroups&dyn=1&selectedAssetGroup=' + prevTargetId + '&targetid=' + targetId, getTargetTypeCallback(targetId, false));
                break;
            case '5':
                thisTarget.load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getipranges&selectedIpRange=' + prevTargetId + '&targetid=' + targetId, getTargetTypeCallback(targetId, false));
                break;
            case '6':
                thisTarget.load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getreports&selectedReport=' + prevTargetId + '&targetid=' + targetId, getTargetTypeCallback(targetId, false));
                break;
            }
        }

        function getTargetTypeCallback(targetId, hideModel) {
            if (targetId != undefined) {
                if (hideModel) {
                    $('input[name=manufacturer' + targetId + ']').hide();
                    $('input[name=model' + targetId + ']').hide();
                } else {
                    $('input[name=manufacturer' + targetId + ']').show();
                    $('input[name=model' + targetId + ']').show();
                }
            }
            setTimeout(function () {
                $('.ui-widget-overlay').removeClass('popupoverlay');
                if ($('select[name=typeselection' + targetId + ']').length > 0) {
                    $('select[name=typeselection' + targetId + ']').LSSlimSelect();
                }
            }, 500);
            CheckAssetTargetsAreFilled();

        }

        function selectSnmpOidAsset(targetId) {
            if (targetId != null) {
                StandardAppendDialog(
                    '" + General.PathPrefix() + @"AssetActions.aspx?action=selectasset&typeexclusion=" + (int)AssetTypeExclusion.AllAssets + @"',
                    'Select asset',
                    function (data) {
                        var dat = JSON.parse(data);
                        $('input[name=selectedsnmpoidasset' + targetId +']').val(dat[0]);
                        $('td[name=target' + targetId +']').load(
                            '" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getasset&name=' +
                            encodeURI(dat[1]) +
                            '&icon=' +
                            encodeURI(dat[2]) + '&targetid=' + targetId,
                            getTargetTypeCallback(targetId, true));
                    },
                    '900px');
            };
        }

        function CheckAssetTargetsAreFilled() {
            allAssetsSelected = true;
            var targetsToTrigger = $('.oidtargettype');
            $.each(targetsToTrigger,
                function() {
                    HasTargetAssigned($(this));
                });
            if (allAssetsSelected === true) {
                $('#labelalert').hide();
                $('#dialogOK').prop('disabled', false);
                $('#dialogOK').removeClass(""ui-state-disabled"");
            } else {
                $('#labelalert').show();
                $('#dialogOK').prop('disabled', true);
                $('#dialogOK').addClass(""ui-state-disabled"");
            }
        }

        function HasTargetAssigned(element) {
            var type = element.val();
            var targetId = element.parents(""tr"").first().data('targetid');
            if (type === '1') {
                if (targetId != null) {
                    if ($('input[name=cb' + targetId + ']').is(':checked')) {
                        var test = $('input[name=selectedsnmpoidasset' + targetId + ']').val();
                        if (test === '') {
                            allAssetsSelected = false;
                        }
                    }
                }
            }
        }

        $(document).off('click', '#FormImportExportOIDs .selectsnmpoidasset');
        $(document).on('click', '#FormImportExportOIDs .selectsnmpoidasset', function (e) {
            e.preventDefault();
            var targetId = $(this).parents(""tr.importtarget"").first().data('targetid');
            selectSnmpOidAsset(targetId);
        });

        
       
        function setManufacturerSuggestions() {
            var list = new Array();
            ");
                // Here the suggestions bind to the .oidmanufacturer class, so every import row's
                // input gets the same list, whereas the edit dialog binds to one id.
                foreach (string manufacturer in ViewModel.Manufacturers)
                {
                    Response.Write("\n                list.push('" + HttpUtility.JavaScriptStringEncode(manufacturer) + @"');
            ");
                }
                Response.Write(@"
            $( "".oidmanufacturer"" ).autocomplete({
                source: list
            });
        }
        
        function setModelSuggestions() {
            var list = new Array();
            ");
                // Model suggestions follow the same pattern and bind to the .oidmodel class.
                foreach (string model in ViewModel.Models)
                {
                    Response.Write("\n                list.push('" + HttpUtility.JavaScriptStringEncode(model) + @"');
            ");
                }
                // Ready handler: GetSelectedTargets runs in both modes. Only imports load every
                // row's picker through SetTargetForType and attach suggestions. The slim selects
                // are applied 500 ms later, after the loaded fragments have had time to arrive.
                Response.Write(@"
            $( "".oidmodel"" ).autocomplete({
                source: list
            }); 
        }

        $(document).ready(function () {
            GetSelectedTargets();
            if (isExport && hasNoTargets) {
                $('#dialogOK').hide();
            }
            if (!isExport) {
                var targetsToTrigger = $('.oidtargettype');
                $.each(targetsToTrigger,
                    function() {
                        SetTargetForType($(this));
                    });
                setManufacturerSuggestions();
                setModelSuggestions();
            }
            setTimeout(function () {
                $('#oidTargetsTable .oidtargettype').each(function () {
                    $('#oidTargetsTable #' + $(this).attr('id')).LSSlimSelect(false);
                });
            }, 500);
        });
    </script>
    
    ");
                // The form is rendered after the script, as in the edit branch, so the ready
                // handler sees the table.
                FormImportExportOIDs.RenderControl(writer);
                Response.Write("\n");
                return;
            }
        }
        if (!IsPostBack)
        {
            // A file chooser that uploads straight away; the chosen files are then shown by the
            // ImportOIDs or ImportMib action.
            if (Request["action"] == "LoadImportOIDs" || Request["action"] == "LoadImportMib")
            {
                // The upload URL drops the first four characters of the action, so
                // "LoadImportOIDs" posts to "ImportOIDs" and "LoadImportMib" to "ImportMib". Files
                // are sent as importFile0, importFile1 and so on, and more than 20 clears the
                // selection with an error. For MIB uploads the OK button is removed and multiple
                // files are allowed; for OID files OK stays disabled until a file is chosen, and
                // the accept list is limited to ".ls.oid".
                Response.Write(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        setTimeout(function() {
            $('#tempForm').remove();
        }, 1);
        " + (Request["action"] == "LoadImportMib" ? @"
            $('#dialogOK').remove();
        " : @"
            $('#dialogOK').prop('disabled', true);
            $('#dialogOK').addClass(""ui-state-disabled"");
        ") + @"
    });

    $(document).off('click', '#fileSelect');
    $(document).on('click', '#fileSelect',
        function (e) {
            $('#fileSelect').val('');
        });

    $(document).off('change', '#fileSelect');
    $(document).on('change', '#fileSelect',
        function (e) {
            if (e.target.files.length > 20) {
                CustomAlert('Maximum files allowed is 20.', 'Error', 'error');
                $(this).val('');
            }
            else if (e.target.files.length > 0) {
                $('#dialogOK').prop('disabled', false);
                $('#dialogOK').removeClass(""ui-state-disabled"");
                var data = new FormData();
                for (var i = 0; i < e.target.files.length; i++) {
                    data.append(""importFile"" + i, e.target.files[i]);
                } 
                $('#ImportOIDForm').html('<img src=""" + General.PathPrefix() + @"images/loading.gif"" height=""24"" width=""24"" style=""margin-top:15px;"" />');
                $.ajax({
                    url: '" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=" + HttpUtility.HtmlEncode(Request["action"].Substring(4)) + @"',
                    type: ""POST"",
                    data: data,
                    processData: false,
                    contentType: false,
                    success: function (result) {
                        $('#ImportOIDForm').html(result);
                        $('#ImportOIDForm').css(""margin-top"", ""15px"");
                        SetDialogPosition();
                    },
                    error: function (result) {
                        CustomAlert(result.responseText, 'Error'); 
                    }
                });
            }
        });

</script>
    <form id=""tempForm""> </form>
    <table>
        <tr>
            <td>
                <input type=""file"" id=""fileSelect""  accept=""" + (Request["action"] == "LoadImportOIDs" ? ".ls.oid" : ".mib,.my,.txt,.sming,.smiv1,.smiv2") + @""" style=""width: 600px"" " + (Request["action"] == "LoadImportMib" ? @"multiple=""multiple""" : "") + @"/>
            </td>
        </tr>
    </table>
    <div id=""ImportOIDForm"">
    </div>
   
");
                return;
            }
        }

        if (!IsPostBack)
        {
            // Wraps the output of the OidKeys action in #oidKeysWrapper so a script can later
            // replace that block as a whole.
            if (Request["action"] == "AddExistingOIDs")
            {
                Response.Write(@"
    <div id=""oidKeysWrapper"">
        ");
                // Server.Execute runs the page at that path with action=OidKeys in the current
                // request and writes its output into this response at this point.
                Server.Execute(General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=OidKeys");
                Response.Write(@"
    </div>
");
                return;
            }
        }

        if (!IsPostBack)
        {
            // The MIB import view and the OID explorer share one tree layout. ImportMib shows
            // nodes parsed from the uploaded files and filters them locally. OidExplorer starts
            // empty and fills the tree from an online search, which is posted back through
            // loadmibsearch.
            if (Request["action"] == "ImportMib" || Request["action"] == "OidExplorer")
            {
                // Tree, search box and toggle positions are computed from the menu height and
                // navigation width at render time and resized on window resize. The ImportMib
                // filter waits 1 second after the last keyup before running. The explorer refuses
                // empty or under-4-character searches, queries ViewModel.ApiUrl with
                // ViewModel.ApiKey, and warns at exactly 500 results. Checking tree boxes reveals
                // the two add buttons. Adding to an existing target opens selectoidtarget and then
                // posts the chosen targetid with the checked links' rel values as JSON to
                // AddOidsToTarget. Adding to a new target passes that JSON to the AddTarget
                // dialog.
                Response.Write(@"
    <style type=""text/css"">
        #mibUploadFrm #oidtree {
            min-width: 250px;
            max-width: 1300px;
        }
        " + (Request["action"] == "ImportMib" ? @"
            #mibUploadFrm #oidtree #mibTreeSearch {
                position: fixed;
                left: " + (General.GetNavigationLeftWidth() + 30) + @"px;
                top: " + (General.GetMenuHeight() + 92) + @"px;
            }
        " : "") + @"
        #mibUploadFrm #oidtree {
            border: solid 1px #cccccc;
            margin-top: 15px;
            position: relative;
            float: left;
            box-shadow: inset 0 0 7px #cccccc;
        }
        #mibUploadFrm #oidtree #oidtreeinner {
            overflow: auto;
            position: absolute;
            left: 5px;
            margin: " + (Request["action"] == "ImportMib" ? "46" : "10") + @"px 0px 15px 5px;
            min-width: 250px;
        }
        #mibUploadFrm #oidtree #toggleAll {
            position: fixed;
            top: " + (Request["action"] == "ImportMib" ? (General.GetMenuHeight() + 125) : (General.GetMenuHeight() + 89)) + @"px;
        }
        #mibUploadFrm #oidinfo {
            width: 370px;
            overflow: auto;
            float: left;
            border: solid 1px #cccccc;
            margin-top: 15px;
        }
        #mibUploadFrm div div a {
            cursor: pointer;
        }
        #mibUploadFrm div div a:hover {
            text-decoration: none;
            color: #0078D7;
        }
        #mibUploadFrm .selectedOid > a {
            font-weight: bold;
        }
        #mibUploadFrm .highlightedOid {
            color: #0078D7;
        }
        #mibButtons {
            margin-right: 387px;
            margin-top: 10px;
            float: right;
        }
        #mibButtons a {
            margin-right: 7px;
        }
        .oidinfo strong {
            white-space: nowrap;
        }
        .oidinfodata {
            word-wrap: break-word;
            max-width: 320px;
        }
        .oidinfodata ul {
            margin: 0px 0px 0px 15px;
            padding: 0px;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            setTimeout(function () {
                $(window).trigger('resize');
                $('#mibTreeSearch').val('');
            }, 10);
        });

        $(document).off('click', '#mibUploadFrm .collapseRegion');
        $(document).on('click', '#mibUploadFrm .collapseRegion', function (e) {
            var collapsed = $(this).data('collapsed') === true;
            if (collapsed) {
                $(this).parent().find('> div').show();
                $(this).data('collapsed', false);
                $(this).attr('src', '" + General.PathPrefix() + @"images/collapse.gif');
            } else {
                $(this).parent().find('> div').hide();
                $(this).data('collapsed', true);
                $(this).attr('src', '" + General.PathPrefix() + @"images/expand.gif');
            }
        });

        $(document).off('click', '#mibUploadFrm #toggleAll');
        $(document).on('click', '#mibUploadFrm #toggleAll', function (e) {
            e.preventDefault();
            var parent = $(this).prev();
            if ($(this).data(""expanded"") === true) {
                parent.find('> div div').hide();
                $(this).data(""expanded"", false);
                parent.find('.collapseRegion').data('collapsed', true).attr('src', '" + General.PathPrefix() + @"images/expand.gif');
                $(this).html('Show all');
            } else {
                parent.find('> div div').show();
                $(this).data(""expanded"", true);
                parent.find('.collapseRegion').data('collapsed', false).attr('src', '" + General.PathPrefix() + @"images/collapse.gif');
                $(this).html('Hide all');
            }
        });

        $(document).off('change', '#mibUploadFrm .treeviewCheckbox');
        $(document).on('change', '#mibUploadFrm .treeviewCheckbox', function () {
            if ($(this).prop('checked')) {
                $(this).closest('div').addClass('selectedOid');
            } else {
                $(this).closest('div').removeClass('selectedOid');
            }

            if ($('#mibUploadFrm .selectedOid').length > 0) {
                $('#dialogAddToTarget').show();
                $('#dialogMakeNewTarget').show();
            } else {
                $('#dialogAddToTarget').hide();
                $('#dialogMakeNewTarget').hide();
            }
        });

        $(document).off('click', '#dialogAddToTarget');
        $(document).on('click', '#dialogAddToTarget', function (e) {
            e.preventDefault();
            if (featureAllowed()) {
                StandardAppendDialog('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=selectoidtarget', 'Select OID scanning target', function(data) {
                    data = JSON.parse(data);
                    if (data.Error) {
                        CustomAlert(data.Emsg, 'Error', 'error');
                    }
                    else {
                        ShowLoading();
                        var oids = new Array();
                        $('#mibUploadFrm .selectedOid').each(function () {
                            oids.push($(this).find('a').attr('rel'));
                        });
                        $.post('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=AddOidsToTarget', {targetid: data.ReturnValue, oids: JSON.stringify(oids)}, function (data) {
                            HideLoading();
                            data = JSON.parse(data);
                            if (data.Error) {
                                CustomAlert(data.Emsg, 'Error', 'error');
                            }
                            else {
                                $(window).trigger('resize');
                            }
                        });
                    }
                }, '650px');
            }
        });

        $(document).off('click', '#dialogMakeNewTarget');
        $(document).on('click', '#dialogMakeNewTarget', function (e) {
            e.preventDefault();
            if (featureAllowed()) {
                var oids = new Array();
                $('#mibUploadFrm .selectedOid').each(function () {
                    oids.push($(this).find('a').attr('rel'));
                });
                StandardAppendDialog('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=AddTarget', ""Add Custom OID Scanning Target"", function (data) {
                    var r = JSON.parse(data);
                    if (r.Error) {
                        $("".ui-dialog-buttonpane .verror"").remove();
                        $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while saving:<br /> "" + r.Emsg + ""</span><br></div>"");
                        return false;
                    } else {
                        $(window).trigger('resize');
                    }
                }, '700', JSON.stringify(oids));
            }
        });

        $(window).resize(function () {
            $('#oidtree').css('height', parseInt($(window).height()) - parseInt('" + (General.GetMenuHeight() + 144) + @"') + 'px');
            $('#oidtree').css('width', (parseInt($(window).width()) - parseInt('" + General.GetNavigationLeftWidth() + @"') - 420) + 'px');
            $('#oidtree #toggleAll').css('left', (parseInt($('#oidtree').width()) + 220 - 65) + 'px');
            $('#oidinfo').css('height', parseInt($('#oidtree').height()) + 'px');
            " + (Request["action"] == "ImportMib" ? @"
                $('#oidtree #mibTreeSearch').css('width', (" + (Request["action"] == "ImportMib" ? "parseInt($('#oidtree').width()) - 30" : "350") + @") + 'px');
                $('#oidtree #mibTreeSearch').css('background', 'url(""" + General.PathPrefix() + @"images/searchicon.png"") ' + (parseInt($('#mibTreeSearch').width()) - 9) + 'px center no-repeat #ffffff');
            " : "") + @"
            $('#mibUploadFrm #oidtree #oidtreeinner').css('height', (parseInt($('#oidtree').height()) - " + (Request["action"] == "ImportMib" ? "48" : "13") + @") + 'px');
            $('#mibUploadFrm #oidtree #oidtreeinner').css('width', (parseInt($('#oidtree').width()) - 10) + 'px');
            $('#mibButtons').css('margin-right', parseInt($(window).width()) - parseInt($('#oidtree').width()) - 230 + 'px');

            $('#contentSite').css('min-height', parseInt($(window).height()) - parseInt('" + General.GetMenuHeight() + @"') - 25 + 'px');
        });

        $(document).off('keydown', '#mibTreeSearch');
        $(document).on('keydown', '#mibTreeSearch', function (e) {
            var keyCode = (e.keyCode ? e.keyCode : e.which);
            if (keyCode === 13) {
                e.preventDefault();
                e.stopPropagation();
                searchOidsOnline();
            }
            return event.keyCode != 13;
        });

        " + (Request["action"] == "ImportMib" ? @"
            $(document).on('keyup', '#mibTreeSearch', function () {
                clearTimeout(window.mibTreeSearch);
                window.mibTreeSearch = setTimeout(filterMibTree, 1000);
            });

            function filterMibTree() {
                $('#mibUploadFrm .treeviewCheckbox').prop('checked', false);
                $('#mibUploadFrm .selectedOid').removeClass('selectedOid');
                $('#mibUploadFrm .highlightedOid').removeClass('highlightedOid');
                $('#oidinfo').html('').css('box-shadow', 'none');

                var treeRoot = $('#oidtree > div');
                treeRoot.find(' > div div').show();
                $('#toggleAll').data(""expanded"", true);
                treeRoot.find('.collapseRegion').data('collapsed', false).attr('src', '" + General.PathPrefix() + @"images/collapse.gif');
                $('#toggleAll').html('Hide all');

                var srch = $('#mibTreeSearch').val().toLowerCase();
                if (srch === '') $(""#oidtree > div *"").show();
                else {
                    $(""#oidtree > div div"").hide();
                    $(""#oidtree > div div"").each(function () {
                        var link = $(this).find('> a');
                        if (link.attr('rel').toLowerCase().indexOf(srch) > 0) {
                            $(this).show();
                            showTreeParents($(this));
                        }
                    });
                }
            }

            function showTreeParents(element) {
                var parent = element.parent();
                if (parent.length > 0) {
                    if (parent.is('div')) parent.show();
                    if (parent.attr('id') != 'oidtreeinner') showTreeParents(parent);
                }
            }
        " : @"
            $(document).off('click', '#oidexplorersearchbtn');
            $(document).on('click', '#oidexplorersearchbtn', function (e) {
                e.preventDefault();
                searchOidsOnline();
            });

            function searchOidsOnline() {
                $('#mibUploadFrm .treeviewCheckbox').prop('checked', false);
                $('#mibUploadFrm .selectedOid').removeClass('selectedOid');
                $('#mibUploadFrm .highlightedOid').removeClass('highlightedOid');
                $('#oidinfo').html('').css('box-shadow', 'none');
                $('#oidtree #toggleAll').remove();

                var search = $('#mibTreeSearch').val();
                if (search === '') $('#oidtreeinner').html('Please enter a search parameter.');
                else if (search.length < 4) $('#oidtreeinner').html('Search parameter too short.');
                else {
                    $('#oidtreeinner').html('<img alt="""" src=""" + General.PathPrefix() + @"images/loading.gif""/>');
                    ShowLoading();
                    $('#oidSearchWarning').html('');
                    $.ajax({
                        type:     'get',
                        data:     {key: '" + ViewModel.ApiKey + @"', search: search},
                        cache:    false,
                        url:      '" + ViewModel.ApiUrl + @"',
                        error: function (xhr, status, error) {
                            HideLoading();
                            $('#oidtreeinner').html(xhr.responseText === '' ? (error === '' ? 'An error occurred. The MIB Library might not be reachable.' : error) : xhr.responseText);
                        },
                        success: function (data, textStatus, xhr) {
                            if (xhr.status === 200) {
                                if (data.length === 0) {
                                    $('#oidtreeinner').html('No OIDs found using the given search parameter.');
                                } else {
                                    if (parseInt(data.length) === 500) {
                                        $('#oidSearchWarning').html('Warning: only the top 500 results are shown.');
                                    }
                                    $('#oidtreeinner').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=loadmibsearch', { oids: JSON.stringify(data), search: search }, function () {
                                        $('#oidtree').append('<a href=""#"" id=""toggleAll"" style=""float: right; margin-right: 10px; margin-top: 5px;"" data-expanded=""false"">Show all</a>');
                                        $('#oidtree #toggleAll').css('left', (parseInt($('#oidtree').width()) + 220 - 65) + 'px');
                                    });
                                }
                            }
                            else if (xhr.status === 204) {
                                $('#oidtreeinner').html('No OIDs found using the given search parameter.');
                            }
                            else {
                                $('#oidtreeinner').html(xhr.status + ' An unexpected error occurred.');
                            }
                           
                            HideLoading();
                        }
                    });
                }
            }
        ") + @"

        $(document).on('click', '#cancelMibImport', function (e) {
            e.preventDefault();
            $('#LoadImportMib').load('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=LoadImportMib');
        });

        $(document).off('click', '#oidtreeinner a, #oidtreeinner img');
        $(document).on('click', '#oidtreeinner a, #oidtreeinner img', function () {
            var link = $(this).parent().find('> a');
            $('.highlightedOid').removeClass('highlightedOid');
            link.addClass('highlightedOid');
            $.post('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=oidinfo', { data: link.attr('rel') }, function (data) {
                $('#oidinfo').html(data);
                $('#oidinfo').css('box-shadow', 'inset 0 0 4px #0078D7');
            });
        });
    </script>
    <form id=""mibUploadFrm"">
        " + (Request["action"] != "OidExplorer" ? "" : @"
            <div>
                <table>
                    <tr>
                        <td><input type=""text"" placeholder=""Search..."" id=""mibTreeSearch"" class=""stylish"" value="""" style=""width: 350px;""/></td>
                        <td><a href=""#"" class=""btn"" id=""oidexplorersearchbtn""><img alt=""Search"" src=""" + General.PathPrefix() + @"images/searchicon.png"" width=""14"" height=""14""/></a></td>
                        <td>&nbsp;<img class=""infoImageBalloon"" style=""cursor: help;"" src=""" + General.PathPrefix() + @"images/unknown16.png"" width=""14"" height=""14"" rel='1To search specific MIB files or OID references, you can use double quotes like ""CISCO-DM-MIB"" or ""1.3.6.1.4.1.9.9.302"".' /></td>
                        <td><span id=""oidSearchWarning"" style=""margin-left: 10px; color: #ff0000;""></span></td>
                    </tr>
                </table>
            </div>
        ") + (ViewModel.DefinitionZipFiles == null || ViewModel.DefinitionZipFiles.Count <= 0 ? "" : @"
            <script type=""text/javascript"">
                $(document).ready(function () {
                    StandardDialog('" + General.PathPrefix() + @"Scanning/CustomOidScanning/CustomOidScanningActions.aspx?action=getzipfiles&files=" + HttpUtility.UrlEncode(string.Join("|||", ViewModel.DefinitionZipFiles)) + @"', 'Multiple definitions detected in MIB file');
                });
            </script>
        ") + (string.IsNullOrEmpty(ViewModel.ImportOidError) ? @"
            <div id=""oidtree"">
                " + (Request["action"] == "ImportMib" ? @"
                    <input type=""text"" placeholder=""Search..."" id=""mibTreeSearch"" class=""stylish"" value=""""/>
                " : "") + @"
                <div id=""oidtreeinner"">
                    " + (Request["action"] == "ImportMib" && ViewModel.MibNodesUpload != null && ViewModel.MibNodesUpload.Count > 0 ? 
                        new WidgetBuilder().RenderDisplayPrintItems(ViewModel.MibNodesUpload, 0) + @"
                        <br />
                    " :  @"
                        Please enter a search parameter.
                    ") + @"
                </div>
                " + (Request["action"] == "ImportMib" ? @"
                    <a href=""#"" id=""toggleAll"" style=""float: right; margin-right: 10px; margin-top: 5px;"" data-expanded=""false"">Show all</a>
            " : "") + @"
            </div>
            <div id=""oidinfo""></div>
            <br class=""clear""/>
            <div id=""mibButtons"">
                <a href=""#"" id=""dialogAddToTarget"" class=""btn"" role=""button"" style=""display: none;"">Add to existing target</a>
                <a href=""#"" id=""dialogMakeNewTarget"" class=""btn"" role=""button"" style=""display: none;"">Add to new target</a>
                " + (Request["action"] == "ImportMib" ? @"
                    <a href=""#"" id=""cancelMibImport"" class=""btn"" role=""button"">Cancel</a>
                " : "") + @"
            </div>
        " : @"
            <div style=""max-width: 900px; overflow: auto; color: #ff0000;"">
                <span>
                    <br/>
                    " + HttpUtility.HtmlEncode(ViewModel.ImportOidError).Replace("\n", @"<br/>") + @"
                </span>
            </div>
        ") + @"
    </form>
");
                return;
            }
        }

        if (!IsPostBack)
        {
            // Target picker dialog. OK starts disabled and is enabled by the first radio click;
            // the row's data-id is copied to #selectedOidTarget for the dialog callback.
            if (Request["action"] == "selectoidtarget")
            {
                // Clicking a row triggers a click on its radio. The radio handler stops
                // propagation, otherwise that click would bubble back to the row handler and
                // trigger itself again without end. The radios share no name, so the handler
                // unchecks the others to keep a single choice.
                Response.Write(@"
    <style type=""text/css"">
        #selectoidtargetFrm tbody > tr:nth-child(2n+1) {
            background-color: #F0F0F0;
        }
        #selectoidtargetFrm tbody > tr.selectedoidtarget {
            color: #ffffff;
            background-color: #0078D7;
        }
        #selectoidtargetFrm table td div {
            width: 120px;
            overflow: hidden;
            word-wrap: break-word;
            text-overflow: ellipsis;
        }
    </style>
    <script type=""text/javascript"">
        $(document).ready(function () {
            $('.appendDialog').next().find('.dialogOK').prop('disabled', true);
            $('.appendDialog').next().find('.dialogOK').addClass(""ui-state-disabled"");
        });

        $(document).off('click', '#selectoidtargetFrm .oidtargetselect');
        $(document).on('click', '#selectoidtargetFrm .oidtargetselect', function (e) {
            e.stopPropagation();

            $('#selectoidtargetFrm .oidtargetselect').prop('checked', false);
            $(this).prop('checked', true);

            $('#selectoidtargetFrm tbody tr.selectedoidtarget').removeClass('selectedoidtarget');
            $(this).closest('tr').addClass('selectedoidtarget');

            $('#selectedOidTarget').val($(this).closest('tr').attr('data-id'));

            $('.appendDialog').next().find('.dialogOK').prop('disabled', false);
            $('.appendDialog').next().find('.dialogOK').removeClass(""ui-state-disabled"");
        });

        $(document).off('click', '#selectoidtargetFrm tbody tr');
        $(document).on('click', '#selectoidtargetFrm tbody tr', function () {
            $(this).find('input[type=""radio""]').trigger('click');
        });
    </script>
    ");
                // The table of targets is written by RenderSelectOidTargetForm when the form
                // renders here.
                selectoidtargetFrm.RenderControl(writer);
                Response.Write("\n");
                return;
            }
        }

        if (!IsPostBack)
        {
            // OID detail panel, loaded by the tree click handler. The "data" value is the JSON
            // stored in the clicked link's rel attribute, deserialized into an OidObject.
            if (Request["action"] == "oidinfo")
            {
                var dataParam = Request["data"];
                var oid = JsonConvert.DeserializeObject<OidObject>(dataParam);
                // The heading shows the first name, or the numeric OID when the object has no
                // names; the OID itself is always shown underneath.
                Response.Write(@"

    <table width=""330"" border=""0"" cellspacing=""0"" cellpadding=""2"" class=""oidinfo"">
        <tr>
            <td height=""64"" valign=""top"" class=""stippel"">
                <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"" style=""margin-top: 15px;"">
                    <tr>
                        <td width=""70"" >
                            <img width=""64"" height=""64"" src=""" + General.PathPrefix() + @"images/oid64.png"" vspace=""3"" hspace=""14""/>&nbsp;
                        </td>
                        <td>
                            <table border=""0"" cellspacing=""2"" cellpadding=""0"">
                                <tr>
                                    <td class=""lijntje oidinfodata"">
                                        <span class=""bigt"">" + HttpUtility.HtmlEncode(oid.Names != null && oid.Names.Count > 0 ? oid.Names[0] : oid.Oid) + @"</span>
                                    </td>
                                </tr>
                                <tr>
                                    <td valign=""middle"" style=""word-wrap:break-word; width: 250px; display: block;"">
                                        <span style=""word-wrap:break-word; width: 250px;"">" + HttpUtility.HtmlEncode(oid.Oid) + @"</span>
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                </table>
            </td>
        </tr>
        <tr>
            <td valign=""top"">
                ");
                // Without licensed feature access, the details are replaced by the output of
                // FeatureError.aspx for the MIB scanning feature, executed into this response.
                if (!ViewModel.License.HasAccessToFeatures())
                {
                    Response.Write(@" 
                    <div style=""margin-bottom: 10px;"">
                        ");
                    Server.Execute(General.PathPrefix() + @"FeatureError.aspx?feature=" + (int)LicenseFeatures.MibScanning);
                    Response.Write(@"
                    </div>
                ");
                }
                else
                {
                    // Names after the first are shown as alternates; Names ["a","b","c"] give "b,
                    // c", and with one name the row is omitted. When ViewModel.MibShowInaccessible
                    // is false and Access is empty, "uninitialized" or "notaccessible"
                    // (case-insensitive), the Module to Status rows and the ASN1/IRI group are
                    // left out, while descriptions and MIBs still show. Syntax isn't encoded as a
                    // whole: "}" is removed and the ReplaceAll steps handle the angle brackets and
                    // the "{" and ", " separators. Descriptions go through HtmlSanitizer rather
                    // than HtmlEncode; a single empty description shows no row, and several become
                    // a list.
                    Response.Write(@"
                    <div class=""mcontentpc"">
                        <table width=""100%"" border=""0"" cellpadding=""2"" cellspacing=""0"" >
                            " + (oid.Names.Count <= 1 ? "" : @"
                                <tr>
                                    <td align=""right"" valign=""top""><strong>Alternate names:</strong>&nbsp;</td>
                                    <td class=""stippel oidinfodata"">
                                        <span>" + 
                                            HttpUtility.HtmlEncode(string.Join(", ", oid.Names.GetRange(1, oid.Names.Count - 1))) + @"</span>
                                    </td>
                                </tr>
                            ") + (!ViewModel.MibShowInaccessible && (string.IsNullOrEmpty(oid.Access) || oid.Access.ToLowerInvariant() == "uninitialized" || oid.Access.ToLowerInvariant() == "notaccessible") ? "" : @"
                                " + (string.IsNullOrEmpty(oid.Module) ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>Module:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            <span>" + HttpUtility.HtmlEncode(oid.Module) + @"</span>
                                        </td>
                                    </tr>
                                ") + @"
                                " + (string.IsNullOrEmpty(oid.Usage) ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>Usage:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            <span>" + HttpUtility.HtmlEncode(oid.Usage) + @"</span>
                                        </td>
                                    </tr>
                                ") + @"
                                " + (string.IsNullOrEmpty(oid.Type) ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>Type:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            <span>" + HttpUtility.HtmlEncode(oid.Type) + @"</span>
                                        </td>
                                    </tr>
                                ") + @"
                                " + (string.IsNullOrEmpty(oid.Syntax) ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>Syntax:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            <span>" + (oid.Syntax.Replace("}", "").ReplaceAll(new[] { "<", ">" }, HttpUtility.HtmlEncode).ReplaceAll(new[] { "{", ", " }, "</br>")) + @"</span>
                                        </td>
                                    </tr>
                                ") + @"
                                " + (string.IsNullOrEmpty(oid.DisplayHint) ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top"" style=""width: 100px;""><strong>Display-hint:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            <span>" + HttpUtility.HtmlEncode(oid.DisplayHint) + @"</span>
                                        </td>
                                    </tr>
                                ") + @"
                                " + (string.IsNullOrEmpty(oid.Access) ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>Access:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            <span>" + HttpUtility.HtmlEncode(oid.Access) + @"</span>
                                        </td>
                                    </tr>
                                ") + @"
                                " + (string.IsNullOrEmpty(oid.Status) ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>Status:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            <span>" + HttpUtility.HtmlEncode(oid.Status) + @"</span>
                                        </td>
                                    </tr>
                                ") + @"
                            ") + @"
                            " + (oid.Descriptions.Count <= 0 ? "" : (oid.Descriptions.Count == 1 && string.IsNullOrEmpty(oid.Descriptions[0]) ? "" : @"
                                <tr>
                                    <td align=""right"" valign=""top""><strong>Description:</strong>&nbsp;</td>
                                    <td class=""stippel oidinfodata oiddescription"">
                                        " + (
                                            oid.Descriptions.Count > 1 ? @"
                                                <ul>
                                                    " + string.Join("", oid.Descriptions.Select(x => @"
                                                    <li>" + HtmlSanitizer.SanitizeHtml(x) + "</li>"
                                            )) + @"
                                                </ul>
                                            " : @"
                                                <span>" + HtmlSanitizer.SanitizeHtml(oid.Descriptions[0]) + "</span>") + @"
                                    </td>
                                </tr>
                            ")) + @"
                            " + (!ViewModel.MibShowInaccessible && (string.IsNullOrEmpty(oid.Access) || oid.Access.ToLowerInvariant() == "uninitialized" || oid.Access.ToLowerInvariant() == "notaccessible") ? "" : @"
                                " + (oid.Asn1Oids == null || oid.Asn1Oids.Count <= 0 ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>ASN1 OIDs:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            " + (oid.Asn1Oids.Count > 1 ? @"
                                                <ul>
                                                    " + string.Join("", oid.Asn1Oids.Select(x => @"
                                                    <li>" + HttpUtility.HtmlEncode(x) + "</li>"
                                                    )) + @"
                                                </ul>
                                            " : @"
                                                <span>" + HttpUtility.HtmlEncode(oid.Asn1Oids[0]) + @"</span>
                                            ") + "" + @"
                                        </td>
                                    </tr>
                                ") + @"
                                " + (oid.IriOids == null || oid.IriOids.Count <= 0 ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>IRI OIDs:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            " + (oid.IriOids.Count > 1 ? @"
                                                <ul>
                                                    " + string.Join("", oid.IriOids.Select(x => @"
                                                    <li>" + HttpUtility.HtmlEncode(x) + "</li>"
                                                    )) + @"
                                                </ul>
                                            " : @"
                                                <span>" + HttpUtility.HtmlEncode(oid.IriOids[0]) + "</span>") + @"
                                        </td>
                                    </tr>
                                ") + @"
                                " + (string.IsNullOrEmpty(oid.IriByOidInfo) ? "" : @"
                                    <tr>
                                        <td align=""right"" valign=""top""><strong>IRI by OID info:</strong>&nbsp;</td>
                                        <td class=""stippel oidinfodata"">
                                            <span>" + HttpUtility.HtmlEncode(oid.IriByOidInfo) + @"</span>
                                        </td>
                                    </tr>
                                ") + @"
                            ") + @"
                            " + (oid.Mibs == null || oid.Mibs.Count <= 0 ? "" : @"
                                <tr>
                                    <td align=""right"" valign=""top""><strong>MIBs:</strong>&nbsp;</td>
                                    <td class=""stippel oidinfodata"">
                                        " + (oid.Mibs.Count > 1 ? @"
                                            <ul>
                                                " + string.Join("", oid.Mibs.Select(x => @"
                                                <li>" + HttpUtility.HtmlEncode(x) + "</li>"
                                            )) + @"
                                            </ul>
                                        " : @"
                                            <span>" + HttpUtility.HtmlEncode(oid.Mibs[0]) + "</span>") + @"
                                    </td>
                                </tr>
                            ") + @"
                            <tr>
                                <td></td>
                                <td></td>
                                <td><div style=""width: 100%""></div></td>
                            </tr>
                        </table>
                    </div>
                ");
                }
                Response.Write(@"
            </td>
        </tr>
    </table>
");
                return;
            }
        }

        // Turns the JSON of online search results, posted by the explorer script, into tree markup
        // using ViewModel. An error message wins over the tree, and with neither an error nor
        // nodes nothing is written.
        if (!IsPostBack && Request["action"] == "loadmibsearch")
        {
            if (!string.IsNullOrEmpty(ViewModel.ImportOidError))
            {
                Response.Write(@"
        <div style=""max-width: 900px; overflow: auto;"">
            <span>
                <br/>
                " + HttpUtility.HtmlEncode(ViewModel.ImportOidError) + @"
            </span>
        </div>
    ");
                return;
            }

            if (ViewModel.MibNodesUpload != null && ViewModel.MibNodesUpload.Count > 0)
            {
                // The tree comes from WidgetBuilder.RenderDisplayPrintItems over the MIB nodes;
                // the trailing break leaves room below the last node.
                Response.Write(new WidgetBuilder().RenderDisplayPrintItems(ViewModel.MibNodesUpload, 0) + @"
            <br />
        ");
                return;
            }
        }
        else if (Request["action"] == "getzipfiles")
        {
            // getzipfiles is tested only when the loadmibsearch condition fails, and unlike the
            // other dialog branches it is not limited to GET. The script removes OK and relabels
            // Cancel as "Ok", so the dialog only informs.
            Response.Write(@"
    <script type=""text/javascript"">
        $(document).ready(function () {
            $('#dialogOK').remove();
            $('#dialogCancel span').text('Ok');
        });
    </script>
    ");
            getZipFilesFrm.RenderControl(writer);
            Response.Write("\n");
        }
    }

    /// <summary>
    /// Builds the add/edit target form from ViewModel. Target null means a new target,
    /// ViewModel.Types fills the type select, and ViewModel.OidObjects adds preselected OIDs as
    /// extra mapping rows. The target cell is left empty for the client script to load, and the
    /// hidden fields at the end give that script its starting state.
    /// </summary>
    private void RenderEditTargetForm(HtmlTextWriter writer, Control container)
    {
        var target = ViewModel.Target;
        writer.Write(@"
        <table cellspacing=""5"">
            <tr>
                <td style=""width:162px;"">Type: </td>
                <td>
                    <select name=""oidtargettype"" id=""oidtargettype"">
                        ");
        foreach (OIDTargetType type in ViewModel.Types)
        {
            // The option matching the edited target's TargetTypeID is preselected; for a new
            // target none is, so the browser shows the first type.
            writer.Write(@"
                            <option value=""" + HttpUtility.HtmlEncode(type.TargetTypeID) + @""" " + (target != null && target.TargetTypeID == type.TargetTypeID ? @"selected=""selected""" : "") + @" style=""background-image: url(" + General.PathPrefix() + "images/" + type.Icon + @"); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">" + HttpUtility.HtmlEncode(type.Name) + @"</option>
                        ");
        }
        // Manufacturer and model rows start hidden for a new target or a type-1 target. The script
        // then shows or hides them again on every type change. A new target starts enabled and
        // without delete-on-rescan.
        writer.Write(@"
                    </select>
                </td>
            </tr>
            <tr>
                <td><label for=""oidtarget"">Target:</label></td>
                <td id=""typeselectiontd"">
                    
                </td>
            </tr>
            <tr " + (target == null || target.TargetTypeID == 1 ? @"style=""display: none;""" : "") + @">
                <td><label for=""oidmanufacturer"">Manufacturer:</label></td>
                <td>
                    <input type=""text"" id=""oidmanufacturer"" name=""oidmanufacturer"" value=""" + HttpUtility.HtmlEncode(target == null ? "" : target.Manufacturer) + @""" class=""nospecialsigns"" maxlength=""150""/>
                </td>
            </tr>
            <tr " + (target == null || target.TargetTypeID == 1 ? @"style=""display: none;""" : "") + @">
                <td><label for=""oidmodel"">Model:</label></td>
                <td>
                    <input type=""text"" id=""oidmodel"" name=""oidmodel"" value=""" + HttpUtility.HtmlEncode(target == null ? "" : target.Model) + @""" class=""nospecialsigns"" maxlength=""150""/>
                </td>
            </tr>
            <tr>
                <td><label for=""oidenabled"">Enabled:</label></td>
                <td>
                    <input type=""checkbox"" id=""oidenabled"" name=""oidenabled"" style=""margin-top:0px; margin-bottom:13px;"" " + (target == null || target.Enabled ? @"checked=""checked""" : "") + @"/>
                </td>
            </tr>
            <tr>
                <td><label for=""oiddeleteonrescan"">Delete on rescan:</label></td>
                <td>
                    <input type=""checkbox"" id=""oiddeleteonrescan"" name=""oiddeleteonrescan"" style=""margin-top:0px; margin-bottom:13px;"" " + (target != null && target.DeleteOnRescan ? @"checked=""checked""" : "") + @"/>
                    <img align=""absbottom"" class=""infoImageBalloon"" style=""cursor: help;margin-top: -2px;"" src=""" + General.PathPrefix() + @"images/unknown16.png"" width=""16"" height=""16"" 
                         rel=""1When this cleanup option is enabled and an asset is successfully rescanned, OID data previously retrieved by this target is deleted prior to retrieving new data.""/>

                </td>
            </tr>
            <tr>
                <td><label for=""oiddescription"">Description:</label></td>
                <td>
                    <textarea id=""oiddescription"" name=""oiddescription"" rows=""3"" class=""nospecialsigns"">" + HttpUtility.HtmlEncode(target == null ? "" : target.Description) + @"</textarea>
                </td>
            </tr>
            <tr>
                <td><label>Mapped SNMP data:</label></td>
                <td>&nbsp;</td>
            </tr>
        </table>
        <table id=""tblOidMappings"">
            <thead>
                <tr>
                    <th>Label</th>
                    <th>OID</th>
                    <th></th>
                </tr>
            </thead>
            <tbody>
                ");
        // Counts every mapping row written, so it can seed the client counter that numbers rows
        // added later.
        int mappingCount = 0;
        // A blank first row is written only when there are no existing keys and no preselected
        // OIDs. The null test short-circuits, so OidKeys isn't read for a new target.
        if (target == null || target.OidKeys.Count == 0)
        {
            if (ViewModel.OidObjects.Count == 0)
            {
                writer.Write(@"
                    <tr>
                        <td><input type=""text"" id=""snmpoidlabel1"" name=""snmpoidlabel1"" class=""snmpoidlabel nospecialsigns"" value="""" maxlength=""150""/></td>
                        <td><input type=""text"" id=""snmpoidmapping1"" name=""snmpoidmapping1"" class=""snmpoid nospecialsigns"" value=""""/></td>
                        <td><img alt="""" src=""" + General.PathPrefix() + @"images/delete16.png"" class=""deleteOidMapping"" style=""margin-top: 7px; margin-left: 5px;""/></td>
                    </tr>
            ");
                mappingCount++;
            }
        }
        if (target != null)
        {
            // Existing keys are numbered 1 to n with i + 1, and mappingCount rises in step, so it
            // ends at n.
            for (int i = 0; i < target.OidKeys.Count; i++)
            {
                writer.Write(@"
                        <tr>
                            <td><input type=""text"" id=""snmpoidlabel" + (i + 1) + @""" name=""snmpoidlabel" + (i + 1) + @""" class=""snmpoidlabel nospecialsigns"" value=""" + HttpUtility.HtmlEncode(target.OidKeys[i].Label) + @""" maxlength=""150""/></td>
                            <td><input type=""text"" id=""snmpoidmapping" + (i + 1) + @""" name=""snmpoidmapping" + (i + 1) + @""" class=""snmpoid nospecialsigns"" value=""" + HttpUtility.HtmlEncode(target.OidKeys[i].Key) + @"""/></td>
                            <td><img alt="""" src=""" + General.PathPrefix() + @"images/delete16.png"" class=""deleteOidMapping"" style=""margin-top: 7px; margin-left: 5px;""/></td>
                        </tr>
                    ");
                mappingCount++;
            }
        }
        // Preselected OIDs continue the numbering from mappingCount + 1. A target with 2 keys and
        // 3 OIDs gives rows 1 and 2, then 3, 4 and 5, with the counter at 5, so the next added row
        // is 6. Each label defaults to the OID's first name, or to the OID itself.
        if (ViewModel.OidObjects.Count > 0)
        {
            foreach (OidObject oidObject in ViewModel.OidObjects)
            {
                writer.Write(@"
                        <tr>
                            <td><input type=""text"" id=""snmpoidlabel" + (mappingCount + 1) + @""" name=""snmpoidlabel" + (mappingCount + 1) + @""" class=""snmpoidlabel nospecialsigns"" value=""" + HttpUtility.HtmlEncode(oidObject.Names != null && oidObject.Names.Count > 0 ? oidObject.Names[0] : oidObject.Oid) + @""" maxlength=""150""/></td>
                            <td><input type=""text"" id=""snmpoidmapping" + (mappingCount + 1) + @""" name=""snmpoidmapping" + (mappingCount + 1) + @""" class=""snmpoid nospecialsigns"" value=""" + HttpUtility.HtmlEncode(oidObject.Oid) + @"""/></td>
                            <td><img alt="""" src=""" + General.PathPrefix() + @"images/delete16.png"" class=""deleteOidMapping"" style=""margin-top: 7px; margin-left: 5px;""/></td>
                        </tr>
                    ");
                mappingCount++;
            }
        }
        // snmpoidmappingsteller is posted with the form. previoustarget and previousType have no
        // name, so they aren't posted and only tell the script which target to preselect.
        // selectedsnmpoidasset is pre-filled only for type-1 targets.
        writer.Write(@"
                <tr id=""addsnmpoidtargetrow"">
                    <td></td>
                    <td colspan=""2"" style=""text-align: right;"">
                        <a href=""#"" id=""addOidMapping"" class=""btn"" title=""Add OID Mapping"" style=""margin-right: -6px;"">
                            <img src=""" + General.PathPrefix() + @"images/plus.png"" alt="""" width=""10"" height=""10"">
                        </a>
                    </td>
                </tr>
            </tbody>
        </table>
        <input type=""hidden"" id=""snmpoidmappingsteller"" name=""snmpoidmappingsteller"" value=""" + mappingCount + @"""/>
        <input type=""hidden"" id=""previoustarget"" value=""" + HttpUtility.HtmlEncode(target == null ? "" : target.Target) + @"""/>
        <input type=""hidden"" id=""previousType"" value=""" + HttpUtility.HtmlEncode(target == null ? "" : target.TargetTypeID.ToString()) + @"""/>
        <input type=""hidden"" id=""selectedsnmpoidasset"" name=""selectedsnmpoidasset"" value=""" + HttpUtility.HtmlEncode(target == null || target.TargetTypeID != 1 ? "" : target.Target) + @"""/>
    ");
    }

    /// <summary>
    /// Writes either the editable import table or the read-only export table. Early returns cover
    /// an export with no "targets", an export whose lookup returns nothing, and an import that
    /// failed. Field names carry row and key numbers that the posted form depends on.
    /// </summary>
    private void RenderImportExportForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n        ");
        bool isImport = Request["action"] == "ImportOIDs";
        string selectedTargets = Request["targets"];
        // An import counts as successful only when ViewModel.ImportExportTargets is set and no
        // import error is present.
        bool importSucceeded = ViewModel.ImportExportTargets != null && string.IsNullOrEmpty(ViewModel.ImportOidError);
        if (!isImport && string.IsNullOrEmpty(selectedTargets))
        {
            writer.Write(@"
                <div>Please select the targets to export first...</div>
               ");
            return;
        }
        var exportTargets = new List<OIDTarget>();
        if (!isImport)
        {
            // The raw "targets" value is passed to the controller as given; its format is whatever
            // RetrieveAllOidTargetsWithOidKeys expects.
            exportTargets = new OIDTargetController().RetrieveAllOidTargetsWithOidKeys(selectedTargets);
        }
        if (!isImport && exportTargets.Count == 0)
        {
            writer.Write(@"
                <div>Please select the targets to export first...</div>
                ");
            return;
        }
        if (isImport && !importSucceeded)
        {
            writer.Write(@"
                <div>
                    <span class=""error"">
                        The file could not be imported.<br/>
                        Could not process the file. The file format might be wrong or it could have incorrect entries. <br/>
                        Only file extension .ls.oid is allowed.
                    </span>
                </div>
               ");
            return;
        }
        if (isImport)
        {
            // Imported targets are numbered by position from 1, and keyNumber restarts at 1 for
            // each target. For the second target's third key, keyId is "2|3", giving fields
            // "cb2|3", "oidkeylabel2|3" and "oidkey2|3".
            int targetNumber = 1;
            int keyNumber = 1;
            // Writes the markup returned by General.GetCsrfHtml at the top of the import table,
            // inside the form.
            writer.Write(General.GetCsrfHtml());
            writer.Write(@"
        <table Class=""configtable""  width=""100%"" id=""oidTargetsTable"">
            <th>
                <input type=""checkbox"" class=""oidAllTargetCheckbox"" checked=""checked"" style=""margin-left: 5px"" />
            </th>
            <th>Description</th>
            <th width=""20%"">Target Type</th>
            <th width=""30%"">Target</th>
            <th>Manufacturer</th>
            <th>Model</th>
            <th></th>
        ");
            foreach (OIDTarget target in ViewModel.ImportExportTargets)
            {
                // The position number overwrites TargetID on the objects in
                // ViewModel.ImportExportTargets, so any ID read from the file is replaced by 1, 2,
                // 3 and so on.
                target.TargetID = targetNumber++;
                keyNumber = 1;
                writer.Write(@"
                    <tr class=""importtarget"" data-targetid=""" + target.TargetID + @""">
                        <td><input type=""checkbox"" name=""cb" + target.TargetID + @""" class=""oidTargetCheckbox"" data-targetid=""" + target.TargetID + @""" Checked=""checked"" style=""margin-left: 5px""/></td>
                        <td><input name=""description" + target.TargetID + @""" Maxlength=""250"" class=""tableinput nospecialsigns"" type=""text"" value=""" + HttpUtility.HtmlEncode(target.Description) + @"""/></td>  
                        <td>
                        <select name=""targettype" + target.TargetID + @""" id=""targettype" + target.TargetID + @""" class=""oidtargettype"">
                            ");
                foreach (OIDTargetType type in ViewModel.Types)
                {
                    // The type is preselected by matching its name, not its ID, against the
                    // imported target's TargetTypeName; if nothing matches, the first type shows.
                    writer.Write(@"
                                <option value=""" + HttpUtility.HtmlEncode(type.TargetTypeID) + @""" " + (target.TargetTypeName != null && target.TargetTypeName == type.Name ? @"selected=""selected""" : "") + @" style=""background-image: url(" + General.PathPrefix() + "images/" + type.Icon + @"); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"">" + HttpUtility.HtmlEncode(type.Name) + @"</option>
                            ");
                }
                // The hidden selectedsnmpoidasset starts empty for every row, so
                // CheckAssetTargetsAreFilled keeps OK disabled until each checked type-1 row has
                // an asset chosen. data-prevtype and data-previd let SetTargetForType preselect
                // the imported target in the picker it loads into this cell.
                writer.Write(@"
                        </select>
                            <input type=""hidden"" class=""selectedsnmpoidasset"" name=""selectedsnmpoidasset" + target.TargetID + @""" value="""" />
                        </td>
                        <td name=""target" + target.TargetID + @""" class=""typeselectiontd"" data-prevtype=""" + HttpUtility.HtmlEncode(target.TargetTypeID) + @""" data-previd=""" + HttpUtility.HtmlEncode(target.Target) + @""">
                        </td>
                        <td> <input name=""manufacturer" + target.TargetID + @""" " + (target.TargetTypeID == 1 ? @"style=""display: none;""" : "") + @" Maxlength=""150"" class=""tableinput oidmanufacturer nospecialsigns"" type=""text""  value=""" + HttpUtility.HtmlEncode(target.Manufacturer) + @"""/></td>  
                        <td><input name=""model" + target.TargetID + @""" " + (target.TargetTypeID == 1 ? @"style=""display: none;""" : "") + @" Maxlength=""150"" class=""tableinput oidmodel nospecialsigns"" type=""text"" value=""" + HttpUtility.HtmlEncode(target.Model) + @"""/></td>  
                        <td>
                            <input type=""hidden"" name=""oidkeycount" + target.TargetID + @""" value=""" + target.OidKeys.Count + @""" />
                            <a href="""" class=""deletetarget"" data-targetid=""" + target.TargetID + @"""><img alt="""" src=""" + General.PathPrefix() + @"images/delete16.png"" class=""deleteOidTarget""/></a>
                        </td>
                    </tr>
                    ");
                foreach (OIDKey key in target.OidKeys)
                {
                    // The keyId is both the checkbox's id, which GetSelectedTargets collects, and
                    // the suffix of the posted label and key field names.
                    string keyId = target.TargetID + "|" + keyNumber;
                    writer.Write(@"
                        <tr data-targetid=""" + target.TargetID + @""">
                            <td>                               
                            </td>
                            <td colspan=""2"">
                                <table>
                                    <tr>
                                        <td>
                                            <input name=""cb" + keyId + @""" type=""checkbox"" class=""oidCheckbox"" id=""" + keyId + @""" Checked=""checked""/>
                                        </td>
                                        <td>
                                            <label for=""" + keyId + @""">" + HttpUtility.HtmlEncode(key.Label) + @"</label>
                                            <input type=""hidden"" name=""oidkeylabel" + keyId + @""" value=""" + HttpUtility.HtmlEncode(key.Label) + @""" />
                                        </td>
                                    </tr>
                                </table>
                                
                            </td>  
                            <td colspan=""3"">" + HttpUtility.HtmlEncode(key.Key) + @"
                                <input type=""hidden"" name=""oidkey" + keyId + @""" value=""" + HttpUtility.HtmlEncode(key.Key) + @""" />
                           </td> 
                        </tr>

                  ");
                    keyNumber++;
                }
            }
            // oidtargetcount holds the number of rendered targets; removing a row in the browser
            // drops that row's fields but leaves this count unchanged.
            writer.Write(@"
        </table>
            <input type=""hidden"" name=""oidtargetcount"" value=""" + ViewModel.ImportExportTargets.Count + @""" />
            <label class=""targetwarning"" style=""margin-top: 5px; display:inline-block""  id=""labelalert"">Please verify that every selected import has a target...</label>
        ");
            if (!string.IsNullOrEmpty(ViewModel.ImportOidError))
            {
                writer.Write(@"
            <br/>
            <label class=""targetwarning"" style=""margin-top: 5px; display: inline-block;""  id=""importError"">" + HttpUtility.HtmlEncode(ViewModel.ImportOidError) + @"</label>
        ");
            }
        }
        else
        {
            // The export table is read-only: it has no named inputs, and the choice travels only
            // through the ids of the checked key checkboxes.
            writer.Write(@" 
        <table Class=""configtable""  width=""100%"" id=""oidTargetsTable"">
            <th>
                <input type=""checkbox"" class=""oidAllTargetCheckbox"" checked=""checked"" style=""margin-left: 5px"" />
            </th>
            <th>Description</th>
            <th>Target Type</th>
            <th>Manufacturer</th>
            <th>Model</th>
            <th></th>
       ");
            foreach (OIDTarget target in exportTargets)
            {
                writer.Write(@"
                    <tr class=""exporttarget"" data-targetid=""" + target.TargetID + @""">
                        <td><input type=""checkbox"" class=""oidTargetCheckbox"" data-targetid=""" + target.TargetID + @""" Checked=""checked"" style=""margin-left: 5px""/></td>
                        <td>" + HttpUtility.HtmlEncode(target.Description) + @"</td>  
                        <td>" + HttpUtility.HtmlEncode(target.TargetTypeName) + @"</td>  
                        <td>" + HttpUtility.HtmlEncode(target.Manufacturer) + @"</td> 
                        <td>" + HttpUtility.HtmlEncode(target.Model) + @"</td> 
                        <td><a href="""" id=""" + target.TargetID + @""" class=""deletetarget"" data-targetid=""" + target.TargetID + @"""><img alt="""" src=""" + General.PathPrefix() + @"images/delete16.png"" class=""deleteOidTarget""/></a></td>
                    </tr>
                <tr>
                     ");
                foreach (OIDKey key in target.OidKeys)
                {
                    // Here the keyId uses the stored OIDKeyID rather than a position, so the
                    // comma-joined selectedTargets value names real keys, such as "5|12".
                    string keyId = target.TargetID + "|" + key.OIDKeyID;
                    writer.Write(@"
                        <tr data-targetid=""" + target.TargetID + @""">
                            <td></td>
                            <td colspan=""2"">
                                <table>
                                    <tr>
                                        <td>
                                            <input type=""checkbox"" class=""oidCheckbox"" id=""" + keyId + @""" Checked=""checked""/>
                                        </td>
                                        <td>
                                            <label for=""" + keyId + @""">" + HttpUtility.HtmlEncode(key.Label) + @"</label>
                                        </td>
                                    </tr>
                                </table>
                                
                            </td>  
                            <td colspan=""3"">" + HttpUtility.HtmlEncode(key.Key) + @"</td> 
                        </tr>
                  ");
                }
                writer.Write(@"
                </tr>
     ");
            }
            writer.Write(@"
        </table>
        ");
        }
        // selectedTargetsHidden is filled in the browser by GetSelectedTargets, which the ready
        // handler calls in both modes and the export checkbox handlers call again.
        writer.Write(@"
        <br/>
        <input type=""hidden"" id=""selectedTargetsHidden"" name=""selectedTargets"" value="""" />
       ");
    }

    /// <summary>
    /// Lists every OID target with its type name, icon, manufacturer and model as radio rows. The
    /// RenderActions script turns a row click into the selected ID.
    /// </summary>
    private void RenderSelectOidTargetForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n        ");
        var controller = new OIDTargetController();
        List<OIDTargetType> targetTypes = controller.GetOidTargetTypes();
        List<OIDTarget> targets = controller.GetOidTargets(null);
        writer.Write(@"
        <table class=""configtable"" cellspacing=""0"" cellpadding=""0"" style=""width: 580px; float: left;"">
            <thead>
                <tr>
                    <th style=""width: 20px;"">&nbsp;</th>
                    <th style=""width: 20px;"">&nbsp;</th>
                    <th style=""width: 100px;"">Target Type</th>
                    <th style=""width: 100px;"">Target</th>
                    <th style=""width: 100px;"">Manufacturer</th>
                    <th style=""width: 100px;"">Model</th>
                </tr>
            </thead>
            <tbody>
                ");
        foreach (OIDTarget target in targets)
        {
            writer.Write(@"
                    <tr data-id=""" + HttpUtility.HtmlEncode(target.TargetID) + @""">
                        ");
            // Each target's TargetTypeID must appear among the types from GetOidTargetTypes; First
            // throws InvalidOperationException when none matches.
            OIDTargetType targetType = targetTypes.First(x => x.TargetTypeID == target.TargetTypeID);
            string typeName = targetType == null ? "" : targetType.Name;
            // The radios have no name attribute and aren't grouped by the browser, so the
            // selectoidtarget script enforces the single choice.
            writer.Write(@"
                        <td style=""width: 20px;"">
                            <input type=""radio"" class=""oidtargetselect"" value=""" + HttpUtility.HtmlEncode(target.TargetID) + @"""/>
                        </td>
                        <td style=""width: 20px;"">
                            <img alt="""" src=""" + General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(target.Icon) + @""" width=""16"" height=""16""/>
                        </td>
                        <td style=""width: 100px; overflow: hidden; word-wrap: break-word;"" title=""" + HttpUtility.HtmlEncode(typeName) + @""">
                            " + HttpUtility.HtmlEncode(typeName) + @"
                        </td>
                        <td title=""" + HttpUtility.HtmlEncode(target.Target) + @""">
                            <div>" + HttpUtility.HtmlEncode(target.Target) + @"</div>
                        </td>
                        <td style=""width: 100px; overflow: hidden; word-wrap: break-word;"" title=""" + HttpUtility.HtmlEncode(target.Manufacturer) + @""">
                            <div>" + HttpUtility.HtmlEncode(target.Manufacturer) + @"</div>
                        </td>
                        <td style=""width: 100px; overflow: hidden; word-wrap: break-word;"" title=""" + HttpUtility.HtmlEncode(target.Model) + @""">
                            <div>" + HttpUtility.HtmlEncode(target.Model) + @"</div>
                        </td>
                    </tr>
                ");
        }
        // Holds the data-id of the row that was clicked, which the dialog's OK callback reads.
        writer.Write(@"
            </tbody>
        </table>
        <input type=""hidden"" id=""selectedOidTarget"" name=""selectedOidTarget""/>
    ");
    }

    /// <summary>
    /// Explains that multi-definition MIB files were split and lists the resulting zip files as
    /// download links under customdata/.
    /// </summary>
    private void RenderZipFilesForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n        \n        ");
        // The ImportMib branch joins the file names with "|||" and this splits them back, dropping
        // empty pieces. "a.zip|||b.zip" gives two links; an empty or missing value gives none,
        // with the plural wording.
        string[] files = string.IsNullOrEmpty(Request["files"]) ? new string[0] : Request["files"].Split(new[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
        writer.Write(@"
        <div>
            Importing " + HttpUtility.HtmlEncode(files.Length == 1 ? "a mib file that contains multiple definitions" : "mib files that contain multiple definitions") + @", results in too many OIDs.
        </div>
        <div>
            A zip file was created which contains a single definition mib file for each definition.
        </div>
        <div>
            You can download " + HttpUtility.HtmlEncode(files.Length == 1 ? "it" : "them") + " by clicking " + (files.Length == 1 ? "this link:" : " these links: ") + @"
            <ul>
                ");
        // Each link points under customdata/ with the HTML-encoded file name as both address and
        // text.
        foreach (string file in files)
        {
            writer.Write(@"
                    <li><a href=""" + General.PathPrefix() + "customdata/" + HttpUtility.HtmlEncode(file) + @""">" + HttpUtility.HtmlEncode(file) + @"</a></li>
                ");
        }
        writer.Write(@"
            </ul>
        </div>
        <div>
            You can extract " + HttpUtility.HtmlEncode(files.Length == 1 ? "it" : "them") + @" and only import the single definition mib files you need instead.
        </div>
    ");
    }
}

/*
 * Renders an asset's detail page by writing HTML and JavaScript straight to the response, through
 * two render delegates that FrameworkInitialize binds to the master page's content placeholders.
 * Both delegates read the asset from the first row of the master's DsAsset table and from other
 * tables the master exposes. RenderHead emits a script that fetches 26 summary fragments after the
 * page loads, and it removes the loading spinner once that many fetches are counted as done.
 * RenderDetail writes the server-side tables and the empty containers those fetches fill. The
 * asset type decides in both methods which rows and fragments appear, so a container added in one
 * method needs a matching load or removal in the other.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Linq;
using System.IO;
using LS;
using LS.Enums;
using LS.Models.Assets;
using LS.WS;
using System.Web;
using System.Text.RegularExpressions;
using Ralvorix.FeatureToggles;

public partial class asset
{
  /// <summary>
  /// Casts Master to assetmaster, and every table the render methods read comes through this
  /// property. The cast throws InvalidCastException if the master set in FrameworkInitialize is not
  /// of that type.
  /// </summary>
  private assetmaster PageMaster
  {
    get { return (assetmaster)Master; }
  }

  /// <summary>
  /// Returns the first row of the master's DsAsset table and looks it up again on every access.
  /// With zero rows the indexer throws, so the row count must be checked first, as RenderDetail
  /// does before it calls either summary method.
  /// </summary>
  private DataRow AssetData
  {
    get { return PageMaster.DsAsset.Rows[0]; }
  }

  /// <summary>
  /// Runs before the page's control tree is built, so the settings here apply to the whole request.
  /// base.FrameworkInitialize must run first. After it, the two AddContentTemplate calls attach
  /// RenderHead and RenderDetail to the 'assethead' and 'assetdetail' placeholders, which then get
  /// plain written markup instead of declared controls.
  /// </summary>
  protected override void FrameworkInitialize()
  {
    base.FrameworkInitialize();
    Title = "";
    MasterPageFile = "~/asset.master";
    ResponseEncoding = "utf-8";
    // View state and event validation are both off, so nothing in this page's output is carried
    // through view state or checked by event validation. The delegates below write raw HTML rather
    // than server controls.
    EnableViewState = false;
    EnableEventValidation = false;
    InitializeCulture();
    // CompiledTemplateBuilder creates a container whose rendering is handed to the delegate.
    // Nothing is written until the page's render phase, when the delegate receives the
    // placeholder's writer and the container.
    AddContentTemplate("assethead", new CompiledTemplateBuilder(container => container.SetRenderMethodDelegate(RenderHead)));
    AddContentTemplate("assetdetail", new CompiledTemplateBuilder(container => container.SetRenderMethodDelegate(RenderDetail)));
    // ValidateInput flags the request collections for validation, which runs when they are first
    // read. RenderHead and IPPhoneSummary read Request["AssetID"], so input that looks like markup
    // raises HttpRequestValidationException at that point.
    Request.ValidateInput();
  }

  /// <summary>
  /// Writes script and style references and one large inline script into the head placeholder. In
  /// that script, each summary section is either fetched with simpleLoadIn or skipped with
  /// hideSummaryDataLoading, and both paths increase the same counter. The method reads AssetData
  /// without checking the row count, so it needs the asset row to exist.
  /// </summary>
  private void RenderHead(HtmlTextWriter output, Control container)
  {
    // prefix is placed in front of every script, image and fragment URL written below. version is
    // HTML-encoded because it ends up inside attribute values.
    string prefix = General.PathPrefix();
    string version = HttpUtility.HtmlEncode(General.GetWebversion(false));
    DataRow asset = AssetData;
    // The unboxing cast needs a non-null int in assettype. This value chooses which of the
    // conditional fragment requests below are emitted.
    int assetType = (int)asset["assettype"];

    // The version is appended as a query string, so each script and stylesheet URL changes
    // whenever that value changes. Browsers then fetch the new file instead of reusing a cached
    // copy.
    output.Write("\n    <script src=\"" + prefix + "js/jquery.smooth-scroll.min.js?" + version + "\" type=\"text/javascript\"></script>");
    output.Write("\n    <script src=\"" + prefix + "js/lightbox.js?" + version + "\"  type=\"text/javascript\"></script>");
    output.Write("\n    <link href=\"" + prefix + "css/lightbox.css?" + version + "\" rel=\"stylesheet\" />");
    output.Write("\n    <script src=\"" + prefix + "js/sorttable.js?" + version + "\" type=\"text/javascript\"></script>");
    // summaryLoads must equal the number of counted calls the script makes on every path. The
    // emitted code makes 26: one per unconditional load, plus one per conditional section
    // whichever branch is taken. The spinner #summaryDataLoading is removed only when
    // summaryLoaded reaches 26. Adding or dropping a fragment without changing that number leaves
    // the spinner up or removes it early. The ready handler also copies the widths of the first
    // five cells in the second row of #userRelationsTable onto #relationsNewHeader, and does it
    // again on every resize.
    output.Write(@"
    <style type=""text/css"">
        #generalAssetData .assetsummaryrow > td:first-child {
            width: 120px;
        }
    </style>
    <script type=""text/javascript"">
        var mapscrolling = false;
        var keypressed = false;
        var locationfill = false;
        var summaryLoads = 26;
        var summaryLoaded = 0;
        function showerrors()
        {
            $('#errorbox').css(""visibility"", ""visible"");
            $('#errorbox').css(""height"", ""auto"");
        }

         $(document).ready(function () {

            try { sorttable.makeSortable($(""#userRelationsTable"")[0]); } catch(e) {}

            for(var i = 1; i < 6; i++) {
                $('#relationsNewHeader td:nth-child(' + i + ')').css('width', $('#userRelationsTable tr:nth-child(2) td:nth-child(' + i + ')').width() + 'px');
            }

            $(window).resize(function() {
                for(var i = 1; i < 6; i++) {
                    $('#relationsNewHeader td:nth-child(' + i + ')').css('width', $('#userRelationsTable tr:nth-child(2) td:nth-child(' + i + ')').width() + 'px');
                }
            });

            $('#mapparent').append('<span id=""mapshadow"" style=""position: absolute; top: 0px; left: 0px; box-shadow: inset 0px 0px 3px 1px #555555; pointer-events: none;""></span>');

            $(window).trigger('resize');

            LazyLoading();
        });

        function LazyLoading() {
            $.ajaxSetup(({ cache: false }));

            simpleLoadIn('keyboardLayouts', 'Asset/Summary/KeyboardLayouts.aspx', true);
            simpleLoadIn('adGroupsSummary', 'Asset/Summary/AdGroups.aspx', true);
            simpleLoadIn('indirectScansData', 'Asset/Summary/IndirectScans.aspx', false, '', function () {
                if ($('#indirectScansData td').length >= 0) {
                    $('#AssetSummaryLocationHeader').before($('#indirectScansData').html());
                }
                $('#indirectScansData').remove();
            });

            simpleLoadIn('groupAndPicturSummary', 'Asset/Summary/GroupAndPicture.aspx', false)
            simpleLoadIn('activeDirectorySummary', 'Asset/Summary/ActiveDirectory.aspx', true);
            simpleLoadIn('otSummary', 'Asset/Summary/Ot.aspx', false, '', function () {
                $('#otScanInfoTr').after($('#otScanInfoTemp tbody').html());
                $('#otScanInfoTemp').remove();
                if ($('#otSummary td').length === 0) $('#otSummary').remove();
                $('#otScanInfoTr').remove();
            });

");

    // Exactly one counted call is written here whichever way the test goes: either the fragment
    // request, or a direct hideSummaryDataLoading that stands in for it so the counter still
    // reaches 26. Every conditional section below follows the same pattern.
    if (assetType == 16)
      output.Write("                simpleLoadIn('printerSummary', 'Asset/Summary/Printer.aspx', true);\n");
    else
      output.Write("                hideSummaryDataLoading();\n");

    // For type 208, the callback moves the rows of the loaded #extendedDisplayTemp table to just
    // after #extendedDisplayDataTr. It then deletes the temporary table and that marker row, and
    // removes the #extendedDisplayDataTd container if it ended up with no cells.
    if (assetType == 208)
    {
      output.Write(@"                simpleLoadIn('extendedDisplayDataTd', 'Asset/Summary/ExtendedDisplay.aspx', false, '', function () {
                    $('#extendedDisplayDataTr').after($('#extendedDisplayTemp tbody').html());
                    $('#extendedDisplayTemp').remove();
                    if ($('#extendedDisplayDataTd td').length === 0) $('#extendedDisplayDataTd').remove();
                    $('#extendedDisplayDataTr').remove();
                });
");
    }
    else
    {
      output.Write("                hideSummaryDataLoading();\n");
    }

    // The two loads written here go into hidden holders. When a response contains table cells, the
    // holder's temp markup is copied into the visible #vmwareSummary or #citrixSummary div;
    // otherwise the holder is removed. interfacesData is simply dropped when empty, because
    // deleteIfEmpty is true.
    output.Write(@"
            simpleLoadIn('vmwareSummaryData', 'Asset/Summary/VmwareSummaryData.aspx', false, '', function () {
                if ($('#vmwareSummaryData td').length === 0) $('#vmwareSummaryData').remove();
                else {
                    $('#vmwareSummary').html($('#vmwareSummaryTemp').html());
                    $('#vmwareSummaryTemp').remove();
                }
            });

            simpleLoadIn('citrixSummaryData', 'Asset/Summary/CitrixSummaryData.aspx', false, '', function () {
                if ($('#citrixSummaryData td').length === 0) $('#citrixSummaryData').remove();
                else {
                    $('#citrixSummary').html($('#citrixSummaryTemp').html());
                    $('#citrixSummaryTemp').remove();
                }
            });

            simpleLoadIn('interfacesData', 'Asset/Summary/Interfaces.aspx', true);

");

    // For type 84, the callback moves #ChromeOsDeviceStatusSummaryRow to just after the state row
    // that StandardSummary writes with the id AssetStateSummaryRow. For any other type, the
    // container is removed and its share of the counter is counted at once.
    if (assetType == 84)
    {
      output.Write(@"                simpleLoadIn('chromeosSummary', 'Asset/Summary/ChromeOsSummaryData.aspx', false, '', function () {
                    if ($('#chromeosSummary td').length === 0) $('#chromeosSummary').remove();
                    else {
                        $('#AssetStateSummaryRow').after($('#ChromeOsDeviceStatusSummaryRow'));
                    }
                });
");
    }
    else
    {
      output.Write("                $('#chromeosSummary').remove();\n                hideSummaryDataLoading();\n");
    }

    // These four loads are unconditional. hypervGuestsData and warrantySummaryData are removed
    // when they come back without cells, while the relations and scan-issues fragments stay even
    // when empty.
    output.Write(@"
            simpleLoadIn('hypervGuestsData', 'Asset/Summary/HyperVguests.aspx', true);
            simpleLoadIn('assetRelationsSummary', 'Asset/Summary/ShowRelations.aspx', false);
            simpleLoadIn('warrantySummaryData', 'Asset/Summary/WarrantySummaryData.aspx', true);
            simpleLoadIn('scanIssuesSummary', 'Asset/ScanIssues.aspx', false);
");
    // The passed parameter sends 1 or 0 from CanGetSshVolumes and CanGetMacPartitions to the
    // fragment page. simpleLoadIn appends it after AssetID and type, for example
    // ...?AssetID=12&type=-1&passed=1.
    output.Write("            simpleLoadIn('sshVolumesData', 'Asset/Summary/SshVolumes.aspx', true, '&passed=" + (CanGetSshVolumes ? 1 : 0) + "');\n");
    output.Write("            simpleLoadIn('macPartitionsData', 'Asset/Summary/MacPartitions.aspx', true, '&passed=" + (CanGetMacPartitions ? 1 : 0) + "');\n\n");

    // IndirectDataUrl and ParamsForIndirectDataUrl are placed inside single-quoted JavaScript
    // strings exactly as they are. An empty URL removes the container and counts that section as
    // finished.
    if (!string.IsNullOrEmpty(IndirectDataUrl))
      output.Write("                simpleLoadIn('typeSpecificSummaryData', '" + IndirectDataUrl + "', true, '" + ParamsForIndirectDataUrl + "');\n");
    else
      output.Write("                $('#typeSpecificSummaryData').remove();\n                hideSummaryDataLoading();\n");

    // Compares the text of assettype with "-1" and also requires a non-empty OS column. The flag
    // controls the event log fragment here and, together with AssetDashboard, the dashboard
    // fragment below.
    bool isWindowsWithOs = asset["assettype"].ToString() == "-1" && asset["OS"].ToString() != "";

    if (isWindowsWithOs)
      output.Write("                simpleLoadIn('EventlogData', 'Asset/Summary/EventlogEntries.aspx', false);\n");
    else
      output.Write("                $('#EventlogData').remove();\n                hideSummaryDataLoading();\n");

    // The bus configuration fragment is requested only when the feature toggle is on and the type
    // is 296. It passes the encoded OtModuleId as moduleId. StandardSummary checks the same toggle
    // to decide whether the scan server row is shown.
    if (FeatureTogglesProvider.IsSyncOtDataToClassicEnabled && (int)asset["assettype"] == 296)
      output.Write("                simpleLoadIn('otSummaryData', 'Asset/Ot/BusConfigs.aspx', true, '&moduleId=" + HttpUtility.HtmlEncode(asset["OtModuleId"]) + "');\n");
    else
      output.Write("                $('#otSummaryData').remove();\n                hideSummaryDataLoading();\n");

    // The dashboard fragment needs both isWindowsWithOs and AssetDashboard. Otherwise its
    // container is removed and counted straight away.
    if (isWindowsWithOs && AssetDashboard)
      output.Write("                simpleLoadIn('dashboardComplianceData', 'Asset/Summary/AssetInDashboard.aspx', true);\n");
    else
      output.Write("                $('#dashboardComplianceData').remove();\n                hideSummaryDataLoading();\n");

    // For types 76, 77 and 78 the callback handles two outcomes. With no cells, it removes both
    // the summary and #awsLocationData. Otherwise it moves the rows of #awsLocationDataTemp after
    // the #awsLocationDataTr marker that StandardSummary writes into the location table, and then
    // deletes the temp table and the marker.
    if (assetType == 77 || assetType == 78 || assetType == 76)
    {
      output.Write(@"                simpleLoadIn('awsSummary', 'Asset/Summary/Aws.aspx', false, '', function () {
                    if ($('#awsSummary td').length === 0) {
                        $('#awsSummary').remove();
                        $('#awsLocationData').remove();
                    }
                    else {
                        $('#awsLocationDataTr').after($('#awsLocationDataTemp tbody').html());
                        $('#awsLocationDataTemp').remove();
                        $('#awsLocationDataTr').remove();
                    }
                });
");
    }
    else
    {
      output.Write("                $('#awsSummary').remove();\n                $('#awsLocationData').remove();\n                hideSummaryDataLoading();\n");
    }

    // These three loads run for every asset. Each passes the asset's external id column,
    // HTML-encoded, as an extra parameter, and each container is dropped when the response has no
    // cells. The last write also closes the LazyLoading function body.
    output.Write("\n            simpleLoadIn('azureSummary', 'Asset/Summary/Azure.aspx', true, '&vmid=" + HttpUtility.HtmlEncode(asset["azureVmID"]) + "');\n");
    output.Write("            simpleLoadIn('intuneSummary', 'Asset/Summary/Intune.aspx', true, '&deviceid=" + HttpUtility.HtmlEncode(asset["IntuneDeviceId"]) + "');\n");
    output.Write("            simpleLoadIn('vmwareWorkspaceOneUemSummary', 'Asset/Summary/VMwareWorkspaceOneUem.aspx', true, '&deviceid=" + HttpUtility.HtmlEncode(asset["AirWatchDeviceId"]) + "');\n        }\n\n");

    // simpleLoadIn builds the fragment URL from prefix, the relative path, the request's AssetID,
    // the asset type and the optional extra parameters, then inserts the response with jQuery
    // load. When the load completes, it runs the optional callback, removes an empty container if
    // deleteIfEmpty is set, and counts the load. Example: simpleLoadIn('x',
    // 'Asset/Summary/Aws.aspx', false) for AssetID 12 and type 76 requests prefix +
    // 'Asset/Summary/Aws.aspx?AssetID=12&type=76'.
    output.Write("        function simpleLoadIn(summaryId, url, deleteIfEmpty, params, callback) {\n");
    // AssetID is taken from the request rather than from the asset row, and it is HTML-encoded
    // before being placed inside the JavaScript string literal.
    output.Write("            $('#' + summaryId).load('" + prefix + "' + url + '?AssetID=" + HttpUtility.HtmlEncode(Request["AssetID"]) + "&type=" + HttpUtility.HtmlEncode(asset["assettype"]) + "' + (params === undefined ? '' : params), function () {\n");
    // The Contains selector defined in this block matches text without regard to case, because
    // both the element text and the search term are upper-cased before indexOf. The #showallnames
    // handler flips shownames. Hiding collapses every map pin to 18px and hides its delete link;
    // showing restores them and resizes the pins through setAllPins.
    output.Write(@"                if (typeof callback === 'function') callback();
                if (deleteIfEmpty && $('#' + summaryId + ' td').length === 0) $('#' + summaryId).remove();
                hideSummaryDataLoading();
            });
        }

        function hideSummaryDataLoading() {
            summaryLoaded++;
            if (summaryLoads === summaryLoaded) $('#summaryDataLoading').remove();
        }

        //IE contains fix
        jQuery.expr[':'].Contains = function (a, i, m) {
            return (a.textContent || a.innerText || """").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;
        };

        var shownames = true;
        // code for location
        $(document).on('click', '#showallnames', function (e) {
            e.preventDefault();
            if(shownames) {
                $('#map .draggable span, #map .draggable div').addClass('hiddenpin');
                $('#map .draggable').css('width', '18px');
                $('#map .draggable .delmapasset').hide();
");
    // Image paths need the server-side prefix, so these lines are written separately from the
    // surrounding literal. The toggle shows eye.png while names are hidden.
    output.Write("                $(this).find('td:first-child img').attr('src', '" + prefix + "images/eye.png');\n");
    output.Write(@"                shownames = false;
            }
            else {
                $('#map .draggable span, #map .draggable div').removeClass('hiddenpin');
                $('#map .draggable .delmapasset').show();
                setAllPins();
");
    // The toggle shows eye-red.png again once the names are visible.
    output.Write("                $(this).find('td:first-child img').attr('src', '" + prefix + "images/eye-red.png');\n");
    // Clicking one pin's image toggles only that pin. Its current state is read from whether its
    // span has the hiddenpin class, and revealing it calls setSinglePin to resize it.
    output.Write(@"                shownames = true;
            }
        });

        $(document).on('click', '#map .draggable .dragimg', function () {
            if (!$(this).parent().find('span').hasClass('hiddenpin')) {
                $(this).parent().find('span, div').addClass('hiddenpin');
                $(this).parent().css('width', '18px');
                $(this).parent().find('.delmapasset').hide();
            }
            else {
                $(this).parent().find('span, div').removeClass('hiddenpin');
                $(this).parent().find('.delmapasset').show();
                setSinglePin($(this).parent());
            }
        });

");

    // The port-name editor is emitted only for users with the EditAssets permission; for everyone
    // else the click, keypress and save handlers are absent. A click on a .portname cell swaps its
    // text for an input, but only when no editor is already open, and keeps the old text in
    // data-original. Leaving the input removes the hint label and puts that original text back.
    // disableEnterKey returns false for key 13, so Enter does nothing on keypress and is handled
    // by the keyup handler instead.
    if (LS.User.Current().IsInRole(Permission.EditAssets))
    {
      output.Write(@"            $(document).on('click', '#switchinterfaces .portname', function(e) {
                if($('#portedittext').length == 0) {
                    var val = $(this).html();
                    $(this).html('<input onKeyPress=""return disableEnterKey(event)"" value=""' + val + '"" data-original=""' + val + '"" id=""portedittext"" type=""text"" style=""width: 80px;""/>');
                    $(this).append('<label id=""yellowlabel"" class=""tooltip"" style=""position: absolute; margin-left: -136px; margin-top: 20px; padding: 3px; background-color: yellow; border: dashed 1px grey;"">Press \'Enter\' to save</label>');
                    $('#portedittext').select();
                }
            });

            function disableEnterKey(e)
            {
                var key;
                if(window.event) key = window.event.keyCode; //IE
                else key = e.which; //firefox
                return (key != 13);
            }

            $(document).on('focusout', '#portedittext', function () {
                $('#yellowlabel').remove();
                $(this).parent().html($(this).data('original'));
            });

            $(document).on('keyup', '#portedittext', function(e) {
                if (e.which == 13) {
                    e.preventDefault();
                    var ports = new Object();
                    ports[$(this).parent().data('ifindex')] = $(this).val();
                    ifindex = $(this).data('ifindex');
");
      // On Enter, an object mapping the cell's data-ifindex to the new name is posted as JSON to
      // AssetActions with action editportname for this asset. The reply is parsed as JSON. If it
      // has Error, Emsg is shown in an alert. Otherwise the first cell of AddedRows is the saved
      // name, and it replaces the editor and every interface row whose second column matches the
      // edited row's port.
      output.Write("                    $.post('" + prefix + "AssetActions.aspx?action=editportname&assetid=" + HttpUtility.HtmlEncode(asset["AssetID"]) + "', { \"ports\": JSON.stringify(ports) }, function(data) {\n");
      output.Write(@"                        var dat = JSON.parse(data);
                        if (dat.Error) {
                            CustomAlert(dat.Emsg, ""Error"", ""error"");
                        }
                        else {
                            var portname = $('#portedittext').parent().parent().find('td:nth-child(2)').html();
                            $('#switchinterfaces tbody tr').each(function() {
                                if($(this).find('td:nth-child(2)').html() == portname) $(this).find('.portname').html(dat.AddedRows[0][0]);
                            });

                            $('#portedittext').parent().html(dat.AddedRows[0][0]);
                        }
                    });
                    return false;
                }
            });
");
    }

    // Pressing a map arrow sets mapscrolling and calls scrollMap with the arrow's id after 50 ms.
    // setSinglePin uses 18px when the pin's span is hidden. Otherwise it compares the span width
    // plus 20 with the last-logon link width plus 20, which the pin's own width plus 20 can raise
    // when relation links exist, and keeps the larger value. Example: a 100px span and a 60px link
    // give 120 and 80, so the pin becomes 120px. The height is then pinned to its current value.
    output.Write(@"
        $(document).on('mousedown', '#maparrows span img', function() {
            mapscrolling = true;
            var scrollid = $(this).attr('id');
            setTimeout(function() { scrollMap(scrollid, 1); }, 50);
        });

    function setSinglePin(thiselement)
    {
        var width = thiselement.find('span').css('display') == 'none' ? 18 : thiselement.find('span').width() + 20;
        var width2 = thiselement.find('span').css('display') == 'none' ? 18 : thiselement.find('div.lastlogon a').width() + 20;
        if(thiselement.find('span').css('display') != 'none') {
            thiselement.find('div.locrelation a').each(function () {
                if(thiselement.width() + 20 > width2) width2 = thiselement.width() + 20;
            });
        }
        thiselement.css('width', width2 > width ? width2 : width + 'px');
        thiselement.css('height', thiselement.height() + 'px');
    }

    $(document).on('click', '.expandcitrixstorage', function() {
        var counter = $(this).attr('data-counter');
        if($(this).attr('data-expanded') === '0') {
            $(this).closest('tbody').find('.citrixblockdevices' + counter).show();
            $(this).closest('tbody').find('.citrixvirtualdiskimages' + counter).show();
            $(this).attr('data-expanded', '1');
");
    // Each .expandcitrixstorage icon toggles only the rows in its own tbody whose class ends in
    // its data-counter value. For example, counter 3 shows .citrixblockdevices3 and
    // .citrixvirtualdiskimages3. data-expanded flips between '0' and '1', and the icon between
    // collapse.gif and expand.gif.
    output.Write("            $(this).attr('src', '" + prefix + "images/collapse.gif');\n");
    output.Write(@"        } else {
            $(this).closest('tbody').find('.citrixblockdevices' + counter).hide();
            $(this).closest('tbody').find('.citrixvirtualdiskimages' + counter).hide();
            $(this).attr('data-expanded', '0');
");
    output.Write("            $(this).attr('src', '" + prefix + "images/expand.gif');\n");
    // #showallcitrixstoragedata shows or hides every element with the plain citrixblockdevices and
    // citrixvirtualdiskimages classes. It also sets every per-row icon and data-expanded flag to
    // match, so single-row clicks afterwards start from the same state.
    output.Write(@"        }
    });

    $(document).on('click', '#showallcitrixstoragedata', function(e) {
        e.preventDefault();
        if($(this).attr('data-expanded') === '0') {
            $('.citrixblockdevices').show();
            $('.citrixvirtualdiskimages').show();
            $(this).attr('data-expanded', '1');
");
    output.Write("            $(this).find('img').attr('src', '" + prefix + "images/collapse.gif');\n");
    output.Write("            $(this).find('span').html('Hide all');\n            $('.expandcitrixstorage').attr('data-expanded', '1');\n");
    output.Write("            $('.expandcitrixstorage').attr('src', '" + prefix + "images/collapse.gif');\n");
    output.Write(@"        } else {
            $('.citrixblockdevices').hide();
            $('.citrixvirtualdiskimages').hide();
            $(this).attr('data-expanded', '0');
");
    output.Write("            $(this).find('img').attr('src', '" + prefix + "images/expand.gif');\n");
    output.Write("            $(this).find('span').html('Show all');\n            $('.expandcitrixstorage').attr('data-expanded', '0');\n");
    output.Write("            $('.expandcitrixstorage').attr('src', '" + prefix + "images/expand.gif');\n");
    // .expandpbd works the same way for the citrixphysicalblockdevice rows, keyed by data-counter.
    // #showallcitrixvbd is its show-all counterpart and also keeps every .expandpbd flag and icon
    // in step.
    output.Write(@"        }
    });

    $(document).on('click', '.expandpbd', function() {
        var counter = $(this).attr('data-counter');
        if($(this).attr('data-expanded') === '0') {
            $(this).closest('tbody').find('.citrixphysicalblockdevice' + counter).show();
            $(this).attr('data-expanded', '1');
");
    output.Write("            $(this).attr('src', '" + prefix + "images/collapse.gif');\n");
    output.Write(@"        } else {
            $(this).closest('tbody').find('.citrixphysicalblockdevice' + counter).hide();
            $(this).attr('data-expanded', '0');
");
    output.Write("            $(this).attr('src', '" + prefix + "images/expand.gif');\n");
    output.Write(@"        }
    });

    $(document).on('click', '#showallcitrixvbd', function(e) {
        e.preventDefault();
        if($(this).attr('data-expanded') === '0') {
            $('.citrixphysicalblockdevice').show();
            $(this).attr('data-expanded', '1');
");
    output.Write("            $(this).find('img').attr('src', '" + prefix + "images/collapse.gif');\n");
    output.Write("            $(this).find('span').html('Hide all');\n            $('.expandpbd').attr('data-expanded', '1');\n");
    output.Write("            $('.expandpbd').attr('src', '" + prefix + "images/collapse.gif');\n");
    output.Write(@"        } else {
            $('.citrixphysicalblockdevice').hide();
            $(this).attr('data-expanded', '0');
");
    output.Write("            $(this).find('img').attr('src', '" + prefix + "images/expand.gif');\n");
    output.Write("            $(this).find('span').html('Show all');\n            $('.expandpbd').attr('data-expanded', '0');\n");
    output.Write("            $('.expandpbd').attr('src', '" + prefix + "images/expand.gif');\n");
    // Closes the last click handler and the inline script element that this method opened.
    output.Write("        }\n    });\n    </script>\n");
  }

  /// <summary>
  /// Fills the 'assetdetail' placeholder. It checks the row count before touching AssetData, so a
  /// missing asset gets a message instead of an exception. Type 66 gets the shorter IPPhoneSummary,
  /// and any other type gets StandardSummary.
  /// </summary>
  private void RenderDetail(HtmlTextWriter output, Control container)
  {
    output.Write("\n    ");
    if (PageMaster.DsAsset.Rows.Count == 0)
    {
      output.Write("\n        <div style=\"padding:80px\">\n            <span class=\"rred\">This asset does not exist or is deleted.</span>\n        </div>\n    ");
    }
    else if ((int)AssetData["assettype"] != 66)
    {
      StandardSummary(output);
    }
    else
    {
      IPPhoneSummary(output);
    }
    // These two divs are written on every path. #indirectScansData is where the head script loads
    // the indirect scans fragment; its callback moves the content before the location header and
    // then deletes the div.
    output.Write("\n      \n<div id=\"hiddendiv\"></div>\n<div id=\"indirectScansData\"></div>\n");
  }

  /// <summary>
  /// Picks an icon base name by matching substrings of the lower-cased OS code, testing android
  /// before ios. "Android 13" gives android16, "iOS 17.2" gives ios16, and anything else gives
  /// package. Callers add ".png".
  /// </summary>
  private static string MobileOsIcon(string osCode)
  {
    string lower = Strings.LCase(osCode);
    return lower.Contains("android") ? "android16" : lower.Contains("ios") ? "ios16" : "package";
  }

  /// <summary>
  /// Turns a nullable boolean column into a coloured label. DBNull gives Unknown; otherwise
  /// Convert.ToBoolean chooses Enabled or Disabled. A value that Convert.ToBoolean cannot read
  /// throws.
  /// </summary>
  private static string OnAccessScanningState(object value)
  {
    if (value != DBNull.Value && Convert.ToBoolean(value))
      return "\n<span style=\"color: green;\"> Enabled </span>\n";
    if (value != DBNull.Value && !Convert.ToBoolean(value))
      return "\n<span style=\"color: red;\"> Disabled </span> \n";
    return "\n<span style=\"color: black;\"> Unknown </span>\n";
  }

  /// <summary>
  /// Unboxes the value as DateTime before formatting it, so DBNull or a string throws
  /// InvalidCastException. That is why every caller checks the column's text for emptiness before
  /// calling.
  /// </summary>
  private static string FormatDate(object value, string format)
  {
    return ((DateTime)value).ToString(format);
  }

  /// <summary>
  /// Writes a three-column table: asset information on the left, then lifecycle, scan, location and
  /// maintenance rows, then custom fields. It follows the table with the spinner and the empty divs
  /// that the head script fills. Most rows go through AssetPageActions.MakeSummaryRow; rows are
  /// written by hand where a cell needs several links, icons or bars. Empty tr and div elements
  /// with fixed ids are anchors that the lazy-load callbacks insert into or remove, so their ids
  /// must match the ones RenderHead uses.
  /// </summary>
  private void StandardSummary(HtmlTextWriter output)
  {
    assetmaster master = PageMaster;
    DataRow asset = AssetData;
    string prefix = General.PathPrefix();
    // The user's date format is read once here. The timestamp rows append " HH:mm:ss" to it: if
    // DateFormat is yyyy-MM-dd, they use yyyy-MM-dd HH:mm:ss.
    string dateFormat = LS.User.Current().DateFormat;

    output.Write("\n        <table border=\"0\" cellpadding=\"2\" cellspacing=\"0\" bgcolor=\"#FFFFFF\">\n            <tr>\n              <td align=\"left\" valign=\"top\" bgcolor=\"#FFFFFF\" style=\"padding: 0\" id=\"generalAssetData\">\n                <div>\n                  <table width=\"100%\" border=\"0\" cellpadding=\"3\" cellspacing=\"1\" style=\"border-collapse: collapse\">\n");
    output.Write(AssetPageActions.MakeSummaryHeaderRow("Asset information", false, 2, "", "", "", ""));
    // The type row links to the report of all assets of this type, passing the type number as
    // @devicetype and the encoded type name inside the report title.
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Asset type",
      Data = asset["assettypename"].ToString(),
      Url = prefix + "Report/report.aspx?det=Web50getdevicebytype&title=All%20" + HttpUtility.HtmlEncode(asset["assettypename"]) + "%20assets&@devicetype=" + HttpUtility.HtmlEncode(asset["Assettype"].ToString()),
      Icon = HttpUtility.HtmlEncode(asset["AssettypeIcon16"].ToString())
    }));

    // Host type rows appear only when HostTypeID is set. The id is cast to HostType, and the
    // description of that enum value becomes both the label and part of the report title.
    if (asset["HostTypeID"] != DBNull.Value)
    {
      string hostTypeName = LS.Extensions.EnumExtension.GetDescription<HostType>((HostType)asset["HostTypeID"]).ToString();
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
      {
        Title = "Host type",
        Data = hostTypeName,
        Url = prefix + "Report/report.aspx?det=web50HostType&title=All%20" + HttpUtility.HtmlEncode(hostTypeName) + "%20assets&@HostType=" + HttpUtility.HtmlEncode(asset["HostTypeID"].ToString()),
        Icon = asset["HostTypeIcon"].ToString()
      }));
    }

    string userName = asset["Username"].ToString();
    string userDomain = asset["Userdomain"].ToString();
    string userDisplayName = asset["Displayname"].ToString();
    if (!string.IsNullOrEmpty(userName))
    {
      output.Write("\n<tr>\n<td width=\"90\" align=\"right\" valign=\"middle\"><strong>Last user:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\">\n");
      output.Write("<img src=\"Thumbnail.aspx?user=" + HttpUtility.UrlEncode(userName) + "&amp;domain=" + HttpUtility.UrlEncode(userDomain) + "&amp;size=16" + HelpdeskActions.GetUserImageVersion("", userDomain, userName) + "\" alt=\"\" border=\"0\" class=\"avatar\" style=\"border: 0px;\" align=\"absbottom\" width=\"16\" height=\"16\"/>\n");
      // Only the exact pair of domain ".." and user "Unauthenticated" fails this test and is shown
      // as the text Built-in Admin without a link. Every other combination gets the link.
      if (userDomain != ".." || userName != "Unauthenticated")
      {
        output.Write("<a href=\"" + prefix + "user.aspx?username=" + HttpUtility.UrlEncode(userName) + "&amp;userdomain=" + HttpUtility.UrlEncode(userDomain) + "\" class=\"popup\" rel=\"u||" + HttpUtility.UrlEncode(userDomain) + "||" + HttpUtility.UrlEncode(userName) + "\" style=\"color: #0084B4;\">\n");
        if (userDisplayName != "")
          output.Write(HttpUtility.HtmlEncode(userDisplayName));
        else
          output.Write(HttpUtility.HtmlEncode(userDomain) + "\\" + HttpUtility.HtmlEncode(userName));
        output.Write("\n</a>\n");
      }
      else
      {
        output.Write("<span>Built-in Admin</span>\n");
      }
      output.Write("</td>\n</tr>\n");
    }
    else if (!string.IsNullOrEmpty(userDisplayName))
    {
      output.Write("\n<tr>\n<td width=\"90\" align=\"right\" valign=\"middle\"><strong>Last user:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\">\n");
      output.Write("<img src=\"Thumbnail.aspx?user=" + HttpUtility.UrlEncode(userDisplayName) + "&amp;size=16" + HelpdeskActions.GetUserImageVersion("", "", userDisplayName) + "\" alt=\"\" border=\"0\" class=\"avatar\" style=\"border: 0px;\" align=\"absbottom\" width=\"16\" height=\"16\"/>\n");
      output.Write(HttpUtility.HtmlEncode(userDisplayName));
      output.Write("\n</td>\n</tr>\n");
    }

    // For host type 6, a second user row is built from the AirWatch columns. It appears when a
    // display name exists or when both domain and user are set. A complete account gets the avatar
    // and a user link; a display name alone is written as text.
    if (Utils.FixDbNull<int>(asset["HostTypeID"]) == 6)
    {
      string airWatchDisplayName = asset["AirWatchUserDisplayname"].ToString();
      string airWatchDomain = asset["AirWatchUserdomain"].ToString();
      string airWatchUser = asset["AirWatchUsername"].ToString();
      bool hasAirWatchAccount = !string.IsNullOrEmpty(airWatchDomain) && !string.IsNullOrEmpty(airWatchUser);
      if (!string.IsNullOrEmpty(airWatchDisplayName) || hasAirWatchAccount)
      {
        output.Write("\n<tr>\n<td width=\"90\" align=\"right\" valign=\"middle\"><strong>User:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\">\n");
        if (hasAirWatchAccount)
        {
          output.Write("<img src=\"Thumbnail.aspx?user=" + HttpUtility.UrlEncode(airWatchUser) + "&amp;domain=" + HttpUtility.UrlEncode(airWatchDomain) + "&amp;size=16" + HelpdeskActions.GetUserImageVersion("", airWatchDomain, airWatchUser) + "\" alt=\"\" border=\"0\" class=\"avatar\" style=\"border: 0px;\" align=\"absbottom\" width=\"16\" height=\"16\"/>\n");
          output.Write("<a href=\"" + prefix + "user.aspx?username=" + HttpUtility.UrlEncode(airWatchUser) + "&amp;userdomain=" + HttpUtility.UrlEncode(airWatchDomain) + "\" class=\"popup\" rel=\"u||" + HttpUtility.UrlEncode(airWatchDomain) + "||" + HttpUtility.UrlEncode(airWatchUser) + "\" style=\"color: #0084B4;\">\n");
          if (!string.IsNullOrEmpty(airWatchDisplayName))
            output.Write(HttpUtility.HtmlEncode(airWatchDisplayName));
          else
            output.Write(HttpUtility.HtmlEncode(airWatchDomain) + "\\" + HttpUtility.HtmlEncode(airWatchUser));
          output.Write("\n</a>\n");
        }
        else
        {
          output.Write(HttpUtility.HtmlEncode(airWatchDisplayName));
          output.Write("\n");
        }
        // Both columns are unboxed as DateTime. When the device changed after the user data did,
        // an info balloon warns that the user shown may be out of date.
        if ((DateTime)asset["AirWatchDeviceLastChanged"] > (DateTime)asset["AirWatchUserLastChanged"])
        {
          output.Write("&nbsp;<img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"" + prefix + "images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1User info may not be up-to-date after a Rescan of VMware Workspace One UEM (AirWatch) devices. Scan your entire VMware Workspace One UEM (AirWatch) environment under Scanning Targets for up-to-date user information.\"/>\n");
        }
        output.Write("</td>\n</tr>\n");
      }
    }

    // Rows like this are given whatever the column holds. Whether an empty Data value still
    // produces a row is decided inside MakeSummaryRow.
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "DNS name", Data = asset["dnsname"].ToString(), Icon = "DNS1_16.png" }));

    string osRelease = asset["OSRelease"].ToString();
    string os = asset["OS"].ToString();
    int assetType = (int)asset["Assettype"];

    if (!string.IsNullOrEmpty(osRelease))
    {
      // The verbatim pattern matches a literal backslash plus the one character after it, and both
      // are removed. A stored value abc\ def becomes abcdef.
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "OS", Data = Regex.Replace(osRelease, @"\\.", ""), Icon = asset["AssettypeIcon16"].ToString() }));
    }

    // Several OS rows can appear together: the OSRelease row above, at most one of the three rows
    // in this chain, and then the SystemVersion row below. Type -1 with an OS gets a row built by
    // hand. Another asset with an OS but no OSRelease gets a plain row, unless its type is 84.
    // Failing both, the OScode row appears only when SystemVersion, HostTypeId and OSRelease are
    // all empty and the type is not 84.
    if (!string.IsNullOrEmpty(os) && assetType == -1)
    {
      output.Write("\n<tr>\n<td align=\"right\" valign=\"top\"><strong>OS:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\"><img src=\"" + prefix + "images/" + HttpUtility.HtmlEncode(asset["WinBuildIcon"]) + "\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" />\n");
      output.Write("<a href=\"" + prefix + "Report/report.aspx?det=web50getOSbyDescription&amp;title=Operating system : " + HttpUtility.UrlEncode(General.RemoveJunk(os)) + "&amp;@OS=" + HttpUtility.UrlEncode(os) + "\">\n");
      // The shown name is the RemoveJunk result with the vendor word removed in lower-case and
      // capitalised spellings. The report link passes the raw OS text as @OS.
      output.Write(HttpUtility.HtmlEncode(Strings.Replace(Strings.Replace(General.RemoveJunk(os), "microsoft", ""), "Microsoft", "")));
      output.Write("\n</a>\n");
      // The 64-bit marker depends on the first three characters of systemtype, lower-cased, so
      // "x64-based PC" shows (64 bit). A service pack of "0" or empty is left out, and "2" is
      // written as SP2.
      if (Strings.LCase(Strings.Left(asset["systemtype"].ToString(), 3)) == "x64")
      {
        output.Write("&nbsp;(64 bit)\n");
      }
      string servicePack = asset["SP"].ToString();
      if (servicePack != "0" && servicePack != "")
      {
        output.Write("&nbsp;SP" + HttpUtility.HtmlEncode(servicePack) + "\n");
      }
      output.Write("</td>\n</tr>\n");
    }
    else if (!string.IsNullOrEmpty(os) && osRelease == "" && assetType != 84)
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "OS", Data = Regex.Replace(os, @"\\.", ""), Icon = Strings.LCase(os).Contains("windows") ? "os.png" : "osLinux.png" }));
    }
    else if (!string.IsNullOrEmpty(asset["OScode"].ToString()) && string.IsNullOrEmpty(asset["SystemVersion"].ToString()) && string.IsNullOrEmpty(asset["HostTypeId"].ToString()) && string.IsNullOrEmpty(osRelease) && assetType != 84)
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "OS", Data = asset["OScode"].ToString(), Icon = MobileOsIcon(asset["OScode"].ToString()) + ".png" }));
    }

    if (!string.IsNullOrEmpty(asset["SystemVersion"].ToString()))
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "OS", Data = Regex.Replace(asset["SystemVersion"].ToString(), @"\\.", ""), Icon = asset["AssettypeIcon16"].ToString() }));
    }

    // Build and version report rows need a Sortorder that is non-empty, not 99, and above 17. The
    // && chain keeps the int casts from running on an empty value. Example: Sortorder 20 with
    // Build 1234 and an OSName gives a linked Build row. Outside that range, assets with no
    // HostTypeId and a type other than 84 get unlinked BuildNumber and Version rows with the
    // mobile OS icon.
    if (!string.IsNullOrEmpty(asset["Sortorder"].ToString()) && (int)asset["Sortorder"] != 99 && (int)asset["Sortorder"] > 17)
    {
      string osName = asset["OSName"].ToString();
      string build = asset["Build"].ToString();
      if (!string.IsNullOrEmpty(build) && !string.IsNullOrEmpty(osName))
      {
        output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
        {
          Title = "Build",
          Data = build,
          Url = prefix + "Report/report.aspx?det=Web50GetOSBuild&amp;title=" + HttpUtility.UrlEncode(osName) + "%20computers%20with%20build%20" + HttpUtility.UrlEncode(build) + "&amp;@OS=" + HttpUtility.UrlEncode(osName) + "&amp;@build=" + HttpUtility.UrlEncode(build),
          Icon = asset["WinBuildIcon"].ToString()
        }));
      }
      string osVersion = asset["Version"].ToString();
      if (!string.IsNullOrEmpty(osVersion))
      {
        output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
        {
          Title = "Version",
          Data = osVersion,
          Url = prefix + "Report/report.aspx?det=Web50GetOSVersion&amp;title=" + HttpUtility.UrlEncode(osName) + "%20computers%20with%20OS%20version%20" + HttpUtility.UrlEncode(osVersion) + "&amp;@OS=" + HttpUtility.UrlEncode(osName) + "&amp;@version=" + HttpUtility.UrlEncode(osVersion),
          Icon = asset["WinBuildIcon"].ToString()
        }));
      }
    }
    else if (string.IsNullOrEmpty(asset["HostTypeId"].ToString()) && assetType != 84)
    {
      string mobileIcon = MobileOsIcon(asset["OScode"].ToString()) + ".png";
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Build", Data = asset["BuildNumber"].ToString(), Icon = mobileIcon }));
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Version", Data = asset["Version"].ToString(), Icon = mobileIcon }));
    }

    // Domain, manufacturer and model each link to a report filtered by that value. The model link
    // is left out (empty Url) when the manufacturer is empty.
    string domain = asset["Domain"].ToString();
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Domain",
      Data = domain,
      Url = prefix + "Report/report.aspx?det=Web50getdomain&amp;@domain=" + HttpUtility.UrlEncode(domain) + "&amp;title=Computers in " + HttpUtility.UrlEncode(domain),
      Icon = "domain.gif"
    }));

    string manufacturer = asset["Manufacturer"].ToString();
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Manufacturer",
      Data = manufacturer,
      Url = prefix + "Report/report.aspx?det=web50getbymanufacturer&title=Assets%20from%20" + HttpUtility.UrlEncode(manufacturer) + "&@manufacturer=" + HttpUtility.UrlEncode(manufacturer),
      Icon = "vendor.png"
    }));

    string model = asset["Model"].ToString();
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Model",
      Data = model,
      Url = !string.IsNullOrEmpty(manufacturer) ? prefix + "Report/report.aspx?det=web50findbymodel&amp;title=Model%20" + HttpUtility.UrlEncode(model) + "&amp;@model=" + HttpUtility.UrlEncode(model) : "",
      Icon = "modeloverview.png"
    }));

    // An empty or "0" Memory value is skipped. Otherwise the size is made readable by
    // ConvertSizeToHumanReadableFormat, and the master's Memoryname is appended as the unit.
    string memory = asset["Memory"].ToString();
    if (!string.IsNullOrEmpty(memory) && memory != "0")
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Memory", Data = General.ConvertSizeToHumanReadableFormat(memory, false) + " " + master.Memoryname, Icon = "memory.png" }));
    }

    // For types other than 74, the count is put in front when Processors parses to more than 1,
    // and (R) and (TM) are stripped. Processors 2 with type CPU(R) Model(TM) 5 gives "2x CPU Model
    // 5". A count that fails to parse stays 0 and adds nothing. Type 74 shows only the stripped
    // type; its count appears later as cores.
    string processorType = asset["Processor type"].ToString();
    if (assetType != 74 && !string.IsNullOrEmpty(processorType))
    {
      int processorCount = 0;
      int.TryParse(asset["Processors"].ToString(), out processorCount);
      string processor = (processorCount > 1 ? asset["Processors"] + "x " : string.Empty) + Strings.Replace(Strings.Replace(processorType, "(R)", ""), "(TM)", "");
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Processor", Data = processor, Icon = "processor.png" }));
    }
    else if (assetType == 74 && processorType != "")
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Processor", Data = Strings.Replace(Strings.Replace(processorType, "(R)", ""), "(TM)", ""), Icon = "processor.png" }));
    }

    // The motherboard row uses only the first row of DsMotherboard, joining manufacturer and
    // product with a space.
    if (master.DsMotherboard.Rows.Count > 0)
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Motherboard", Data = master.DsMotherboard.Rows[0]["Manufacturer"].ToString() + " " + master.DsMotherboard.Rows[0]["Product"].ToString(), Icon = "baseboard.png" }));
    }

    if (master.DsGraphics.Rows.Count > 0)
    {
      // Each graphics adapter becomes one line of the row: its caption, a space, and MaxRam
      // formatted by FormatMemoryVideo. A null MaxRam reaches that helper as an empty string. The
      // audio and optical rows use the same RowData list, with the drive before the caption for
      // optical drives.
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
      {
        Title = "Graphics",
        RowData = master.DsGraphics.AsEnumerable().Select(x => x.Field<string>("caption") + " " + General.FormatMemoryVideo(x.Field<decimal?>("MaxRam").ToString())).ToArray(),
        Icon = "video.png"
      }));
    }

    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Audio",
      RowData = master.DsSound.AsEnumerable().Select(x => x.Field<string>("caption")).ToArray(),
      Icon = "sound.png"
    }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Optical",
      RowData = master.DsOptical.AsEnumerable().Select(x => x.Field<string>("drive") + " " + x.Field<string>("caption")).ToArray(),
      Icon = "cdrom.png"
    }));

    // The antivirus cell is built only for type -1 assets with an OS. It first lists DsAntivirus
    // entries with on-access state and, when productUpToDate is not null, an up-to-date or
    // outdated label. Next come DsAntivirusServer entries with on-access state only, then plain
    // software names. When all three tables are empty, the red "No antivirus installed" message is
    // shown instead.
    if (asset["Assettype"].ToString() == "-1" && !string.IsNullOrEmpty(os))
    {
      output.Write("\n<tr>\n<td width=\"90\" align=\"right\" valign=\"top\"><strong>Antivirus:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\">\n");
      foreach (DataRow antivirus in DsAntivirus.Rows)
      {
        output.Write("<img src=\"" + prefix + "images/bug16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"/>\n");
        output.Write("<span style=\"white-space: pre; text-overflow: '...';\" title=\"" + HttpUtility.HtmlEncode(antivirus["DisplayName"]) + "\">" + HttpUtility.HtmlEncode(antivirus["DisplayName"]) + "</span>\n");
        output.Write(OnAccessScanningState(antivirus["onAccessScanningEnabled"]));
        object upToDate = antivirus["productUpToDate"];
        if (upToDate != DBNull.Value && Convert.ToBoolean(upToDate))
          output.Write("\n<span style=\"color: green;\">& Up To Date  </span>\n");
        else if (upToDate != DBNull.Value && !Convert.ToBoolean(upToDate))
          output.Write(" \n<span style=\"color: red;\">&  Outdated </span>\n");
        output.Write("\n<br/>\n");
      }
      foreach (DataRow antivirus in DsAntivirusServer.Rows)
      {
        output.Write("<img src=\"" + prefix + "images/bug16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"/>\n");
        output.Write("<span style=\"white-space: pre; text-overflow: '...';\" title=\"" + HttpUtility.HtmlEncode(antivirus["DisplayName"]) + "\">" + HttpUtility.HtmlEncode(antivirus["DisplayName"]) + "</span>\n");
        output.Write(OnAccessScanningState(antivirus["onAccessScanningEnabled"]));
        output.Write("\n<br/>\n");
      }
      foreach (DataRow software in DsAntivirusSoftware.Rows)
      {
        output.Write("<img src=\"" + prefix + "images/software.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"/>\n");
        output.Write("<span style=\"white-space: pre; text-overflow: '...';\" title=\"" + HttpUtility.HtmlEncode(software["softwareName"]) + "\">" + HttpUtility.HtmlEncode(software["softwareName"]) + "</span>\n<br />\n");
      }
      if (DsAntivirus.Rows.Count == 0 && DsAntivirusServer.Rows.Count == 0 && DsAntivirusSoftware.Rows.Count == 0)
      {
        output.Write("<img src=\"" + prefix + "images/everror.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> <span style=\"color:red\">No antivirus installed.</span>\n");
      }
      output.Write("</td>\n</tr>\n");
    }

    DataRowCollection networkAdapters = master.DsWindowsNetwork.Rows;
    if (networkAdapters.Count > 0)
    {
      output.Write("\n<tr>\n<td width=\"90\" align=\"right\" valign=\"top\"><strong>Network:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\">\n");
      for (int i = 0; i < networkAdapters.Count; i++)
      {
        DataRow adapter = networkAdapters[i];
        if (i <= 1 || adapter["LastSeen"].ToString() == "" || adapter["description"].ToString() != networkAdapters[i - 1]["description"].ToString() || adapter["ipaddress"].ToString() != networkAdapters[i - 1]["ipaddress"].ToString())
        {
          output.Write("<img align=\"absbottom\" alt=\"\" src=\"" + prefix + "images/network.png\" height=\"16\" width=\"16\" />\n");
          output.Write("<span style=\"white-space: pre; max-width: 180px; overflow: hidden;text-overflow: '...';\" title=\"" + HttpUtility.HtmlEncode(adapter["description"]) + "\">" + HttpUtility.HtmlEncode(adapter["description"]) + "</span>&nbsp;\n");
          output.Write(adapter["macaddress"].ToString() != "" ? " - " + HttpUtility.HtmlEncode(adapter["macaddress"]) : "");
          // Only the address that FirstIPAddress returns from the ipaddress column is shown. The
          // span wraps long text within 450px.
          output.Write("\n<br />\n<span style=\"margin-left:18px; max-width: 450px; display: inline-block; word-wrap: break-word;\">" + HttpUtility.HtmlEncode(General.FirstIPAddress(adapter["ipaddress"].ToString())) + "</span>\n");
          // A linked switch adds a popup link to the switch asset and a port label. The label is
          // "port" plus Portname when IfDescription is empty and Portname is set. Otherwise it is
          // ifIndex | IfDescription, followed by (ifName - ifAlias) when those columns are set.
          if (adapter["switchassetid"].ToString() != "")
          {
            output.Write("<img src=\"" + prefix + "images/switch16.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n");
            output.Write("<a class=\"popup\" rel=\"" + HttpUtility.HtmlEncode(adapter["switchassetid"]) + "\" href=\"" + prefix + "asset.aspx?assetid=" + HttpUtility.HtmlEncode(adapter["switchassetid"]) + "\">" + HttpUtility.HtmlEncode(adapter["switchassetname"]) + "</a> \n");
            output.Write("<img src=\"" + prefix + "images/ethernet-connected.png\" height=\"12\" align=\"textbottom\" />\n");
            if (string.IsNullOrEmpty(adapter["IfDescription"].ToString()) && !string.IsNullOrEmpty(adapter["Portname"].ToString()))
            {
              output.Write("port " + HttpUtility.HtmlEncode(adapter["Portname"]) + "\n");
            }
            else
            {
              output.Write(HttpUtility.HtmlEncode(adapter["ifIndex"]) + " | " + HttpUtility.HtmlEncode(adapter["IfDescription"]) + "\n");
              if (!string.IsNullOrEmpty(adapter["ifName"].ToString()))
              {
                output.Write("(" + HttpUtility.HtmlEncode(adapter["ifName"]) + " ");
                if (!string.IsNullOrEmpty(adapter["ifAlias"].ToString()))
                {
                  output.Write(" - " + HttpUtility.HtmlEncode(adapter["ifAlias"]));
                }
                output.Write(")\n");
              }
            }
          }
          output.Write("\n<br/>\n");
          if (adapter["LastSeen"].ToString() != "")
          {
            // A non-empty LastSeen must hold a DateTime, because FormatDate unboxes it. It is
            // shown in the user's date-time format.
            output.Write("<span style=\"margin-left: 18px;\">" + FormatDate(adapter["LastSeen"], LS.User.Current().DateTimeFormat) + "</span>\n<br />\n");
          }
          // Tel goes up once for each adapter actually written, not once for each row in the
          // table.
          Tel++;
        }
      }
      output.Write("</td>\n</tr>\n");
    }

    if (master.DsDiskspace.Rows.Count != 0)
    {
      output.Write("\n<tr>\n<td align=\"right\" valign=\"top\" ><b>Harddisk:</b>&nbsp;</td>\n<td align=\"left\" class=\"stippel\" style=\"white-space: wrap;max-width:300px; word-break: break-all;\">\n");
      foreach (DataRow disk in master.DsDiskspace.Rows)
      {
        double freeSpace = Convert.ToDouble(disk["freespace"]);
        double size = Convert.ToDouble(disk["size"]);
        output.Write("<img align=\"absbottom\" alt=\"\" height=\"16\" src='" + prefix + "images/drives.png' width=\"16\" /> " + HttpUtility.HtmlEncode(disk["caption"]) + " \n");
        if (disk["volumename"].ToString() != "")
        {
          output.Write(HttpUtility.HtmlEncode(disk["volumename"]) + " ");
        }
        output.Write("\n<br/><table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n<tr>\n<td>\n<table width=\"140\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n<tr>\n<td style=\"border-top:solid 1px #b2b2b2;border-bottom:solid 1px #8c8c8c;border-left:solid 1px #b2b2b2;border-right:solid 1px #b2b2b2;\">\n");
        // The bar is 140px at full. Its filled width is the used share of 140, and it turns red
        // once free space is below 10% of size. Example: size 500 and free 40 gives red, because
        // 40 < 50, and width round(460 / 500 × 140) = 129.
        output.Write("<img alt=\"\" src=\"" + prefix + "images/" + HttpUtility.HtmlEncode(freeSpace < size * 0.1 ? "diskred" : "diskblue") + ".png\" \nwidth=\"");
        output.Write(Math.Round((size - freeSpace) / size * 140d, 0));
        output.Write("\" height=\"9\" title=\"" + HttpUtility.HtmlEncode(disk["lastchanged"]) + "\"/>\n</td>\n</tr>\n</table>\n</td>\n");
        output.Write("<td><span class=\"sml\">&nbsp;" + General.ConvertSizeToHumanReadableFormat(disk["freespace"].ToString(), true) + " free of " + General.ConvertSizeToHumanReadableFormat(disk["size"].ToString(), true) + "</span></td>\n</tr>\n</table>\n");
      }
      output.Write("</td>\n</tr>\n");
    }

    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "SKU", Data = asset["SystemSKU"].ToString(), Icon = "modeloverview.png" }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Hardware version", Data = asset["HardwareVersion"].ToString(), Icon = "version.png" }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Software version", Data = asset["SoftwareVersion"].ToString(), Icon = "version.png" }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Firmware version", Data = asset["FirmwareVersion"].ToString(), Icon = "version.png" }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Device version", Data = asset["DeviceVersion"].ToString(), Icon = "version.png" }));

    // For type 74, Processors is shown as a core count: "1" gives 1 core, and "8" gives 8 cores.
    if (assetType == 74 && !string.IsNullOrEmpty(asset["Processors"].ToString()))
    {
      string cores = asset["Processors"].ToString();
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Number of cores", Data = cores == "1" ? "1 core" : cores + " cores", Icon = "processor.png" }));
    }

    // Web server details appear only when model or manufacturer is missing. The HTTP title also
    // has to differ from the model, and the type must not be "18". It is HTML-decoded first, so
    // entities stored in the title reach MakeSummaryRow as plain characters.
    bool lacksModelOrManufacturer = string.IsNullOrEmpty(asset["model"].ToString()) || string.IsNullOrEmpty(asset["manufacturer"].ToString());
    if (lacksModelOrManufacturer && asset["httptitle"].ToString() != asset["model"].ToString() && asset["assettype"].ToString() != "18")
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Http title", Data = Server.HtmlDecode(asset["httptitle"].ToString()), Icon = "web.png" }));
    }
    if (lacksModelOrManufacturer)
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Https server", Data = asset["httpsserver"].ToString(), Icon = "webserver16.png" }));
    }

    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "OID", Data = asset["snmpoid"].ToString(), Icon = "SNMP16.png" }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "FTP", Data = asset["ftpheader"].ToString(), Icon = "FTP2_16.png" }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "SMTP", Data = asset["smtpheader"].ToString(), Icon = "mailserver1_16.png" }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "SSH server", Data = asset["sshserver"].ToString(), Icon = "SSH16.png" }));
    // #keyboardLayouts is filled by the KeyboardLayouts fragment from the head script, which
    // removes it when the fragment returns no cells.
    output.Write("\n\n<tr id=\"keyboardLayouts\"></tr>\n\n");

    // HyperVGuests may be null, and this flag is reused for the host list further down. Only the
    // first entry's Name is shown as the guest name, while each entry's HostName is listed in the
    // location section.
    bool hasHyperVGuests = master.HyperVGuests != null && master.HyperVGuests.Count > 0;
    if (hasHyperVGuests)
    {
      output.Write("<tr>\n<td align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><strong>&nbsp;Hyper-V guest name:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\">\n");
      output.Write("<img src=\"" + prefix + "images/hypervguest_16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n");
      output.Write(HttpUtility.HtmlEncode(master.HyperVGuests.First().Name));
      output.Write("   \n</td>\n</tr>\n");
    }

    // Comments are HTML-encoded before the General message helper runs, and the row is built with
    // DoNotEncodeData set. Changing either step changes how the text is escaped.
    if (asset["Comments"].ToString() != "")
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Comments", Data = General.FixMessage(HttpUtility.HtmlEncode(asset["Comments"].ToString())), Icon = "pencil.png", DoNotEncodeData = true }));
    }

    // UPS data comes from the first row of DsUps. Every column whose value is non-empty becomes a
    // row labelled by its caption. BatteryStatus, LastChanged and EstimatedChargeRemaining are
    // rendered specially, other known captions get a unit suffix, and the rest are printed as they
    // are.
    if (DsUps.Rows.Count > 0)
    {
      foreach (DataColumn column in DsUps.Columns)
      {
        object value = DsUps.Rows[0][column];
        if (value.ToString() == "")
          continue;

        output.Write("\n<tr>\n<td align=\"right\" valign=\"top\" ><b>" + HttpUtility.HtmlEncode(column.Caption + ":") + "</b></td>\n<td align=\"left\" class=\"stippel\" style=\"white-space: wrap; max-width:300px; word-break: break-all;\">\n");
        if (column.Caption == "BatteryStatus")
        {
          string status = "Unknown";
          string color = "grey";
          // Codes 2, 3 and 4 map to Normal, Low and Depleted in green, orange and red. Any other
          // code prints Unknown in grey.
          switch (value.ToString())
          {
            case "2":
              color = "green";
              status = "Normal";
              break;
            case "3":
              color = "orange";
              status = "Low";
              break;
            case "4":
              color = "red";
              status = "Depleted";
              break;
          }
          output.Write("<span style=\"color: " + HttpUtility.HtmlEncode(color) + ";\">" + HttpUtility.HtmlEncode(status) + "</span>");
        }
        else if (column.Caption == "LastChanged")
        {
          output.Write(HttpUtility.HtmlEncode(FormatDate(value, dateFormat + " HH:mm:ss")));
        }
        else if (column.Caption == "EstimatedChargeRemaining")
        {
          // double.Parse uses the current culture and throws on text it cannot read. The bar is
          // 140px at 100%, so its width is charge × 1.4. Below 25 it is red, below 55 orange, and
          // otherwise green. Example: charge 40 gives an orange bar 56px wide and the label 40 %.
          double charge = double.Parse(value.ToString());
          output.Write("\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n<tr>\n<td>\n<table width=\"140\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n<tr>\n<td style=\"border-top:solid 1px #b2b2b2;border-bottom:solid 1px #8c8c8c;border-left:solid 1px #b2b2b2;border-right:solid 1px #b2b2b2; height: 9px; line-height: 0; font-size: 0;\">\n");
          output.Write("<img src=\"" + prefix + "images/" + HttpUtility.HtmlEncode(charge < 25d ? "diskred" : charge < 55d ? "diskorange" : "diskgreen") + ".png\" width=\"");
          output.Write(Math.Round(charge * 1.4, 0));
          output.Write("\" height=\"9\" title=\"" + HttpUtility.HtmlEncode(charge) + " %\"/>\n</td>\n</tr>\n</table>\n</td>\n<td><span class=\"sml\">&nbsp;");
          output.Write(Math.Round(charge, 1));
          output.Write(" %</span></td>\n</tr>\n</table>\n");
        }
        else
        {
          // Units are chosen by caption: min, V, degrees C (built from the degree character), s
          // and Amp. Other captions get no suffix. Value and unit are encoded together, so 12.4
          // under BatteryVoltage becomes 12.4 V.
          string unit = "";
          switch (column.Caption)
          {
            case "EstimatedMinutesRemaining":
              unit = " min";
              break;
            case "BatteryVoltage":
              unit = " V";
              break;
            case "BatteryTemperature":
              unit = string.Format(" {0}C", '°');
              break;
            case "SecondsOnBattery":
              unit = " s";
              break;
            case "BatteryCurrent":
              unit = " Amp";
              break;
          }
          output.Write(HttpUtility.HtmlEncode(value + unit));
        }
        output.Write("\n</td>\n</tr>\n");
      }
    }

    // Closes the left table and writes the empty holders the head script targets:
    // #extendedDisplayDataTr, the summary divs for each source, and the #extendedDisplayDataTd
    // cell. It then opens the lifecycle table in the next cell.
    output.Write("\n<tr id=\"extendedDisplayDataTr\"></tr>\n                  </table>\n                </div>\n                <div id=\"otSummary\"></div>\n                <div id=\"printerSummary\"></div>\n                <div id=\"activeDirectorySummary\"></div>\n                <div id=\"intuneSummary\"></div>\n                <div id=\"vmwareWorkspaceOneUemSummary\"></div>\n                <div id=\"awsSummary\"></div>\n                <div id=\"azureSummary\"></div>\n                <div id=\"vmwareSummary\"></div>\n                <div id=\"citrixSummary\"></div>\n                <div id=\"chromeosSummary\"></div>\n              </td>\n              <td align=\"center\" valign=\"top\" bgcolor=\"#FFFFFF\" class=\"stipleft\" style=\"padding: 0px;\" id=\"extendedDisplayDataTd\"></td>\n              <td align=\"center\" valign=\"top\" bgcolor=\"#FFFFFF\" class=\"stipleft\" style=\"padding-left: 10px;\">\n                <table width=\"100%\" border=\"0\" cellpadding=\"3\" cellspacing=\"2\" >\n");
    output.Write(AssetPageActions.MakeSummaryHeaderRow("Lifecycle information", false, 2, "", "", "", ""));

    // The state row carries the id AssetStateSummaryRow, because the type 84 fragment callback
    // moves its device status row to just after it.
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Id = "AssetStateSummaryRow",
      Title = "State",
      Data = asset["statename"].ToString(),
      Url = prefix + "Report/report.aspx?det=Web50getdevicebystate&title=All%20" + HttpUtility.UrlEncode(asset["statename"].ToString()) + "%20assets&@state=" + HttpUtility.UrlEncode(asset["state"].ToString())
    }));

    // Non-empty serials that do not start with the seven-character prefix tested here link through
    // the first DsAssetVendor row's assetlink template, unless the type is "208" or there is no
    // vendor row. Serials with that prefix are shown without a link or express code. An empty
    // serial writes no row. Strings.Left returns the whole string when it is shorter than 7
    // characters, so short serials take the first branch.
    string serialNumber = asset["serialnumber"].ToString();
    if (!string.IsNullOrEmpty(serialNumber) && Strings.Left(serialNumber, 7) != "VMware-")
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
      {
        Title = "Serial",
        Data = serialNumber,
        Url = asset["assettype"].ToString() == "208" || master.DsAssetVendor.Rows.Count == 0 ? string.Empty : General.fixlink(master.DsAssetVendor.Rows[0]["assetlink"].ToString(), serialNumber, asset["Model"].ToString(), asset["SystemSKU"].ToString()),
        BlankLink = true
      }));
      // The express code row is added when the lower-cased manufacturer contains the vendor string
      // tested here. The code is computed from the serial.
      if (manufacturer.ToLowerInvariant().IndexOf("dell") != -1)
      {
        output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Express code", Data = General.GetDellExpressCode(serialNumber) }));
      }
    }
    else if (Strings.Left(serialNumber, 7) == "VMware-")
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Serial", Data = serialNumber }));
    }

    // Purchase and warranty dates are shown as the text unknown when their column is empty.
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Purchased",
      Data = !string.IsNullOrEmpty(asset["Purchasedate"].ToString()) ? FormatDate(asset["Purchasedate"], dateFormat) : "unknown"
    }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Warranty",
      Data = !string.IsNullOrEmpty(asset["Warrantydate"].ToString()) ? FormatDate(asset["Warrantydate"], dateFormat) : "unknown"
    }));

    output.Write(AssetPageActions.MakeSummaryHeaderRow("Scan summary", false, 2, "", "", "", ""));
    // An asset counts as directly scanned unless its type is 296 and ScannedBy is 0. The live
    // scan-status placeholder needs direct scanning. The scan server row also appears when the OT
    // sync toggle is off.
    bool isDirectlyScanned = Utils.FixDbNull<int>(asset["assettype"]) != 296 || Utils.FixDbNull<int>(asset["ScannedBy"]) != 0;
    if (isDirectlyScanned)
    {
      output.Write("\n<tr>\n<td align=\"right\" valign=\"top\"><strong>Scan status:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\"><div id=\"scanstatus\" style=\"height:16px; white-space: nowrap;\"><img src=\"" + prefix + "images/idle.png\" alt=\"\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"0\" /></div></td>\n</tr>\n");
    }
    if (isDirectlyScanned || !FeatureTogglesProvider.IsSyncOtDataToClassicEnabled)
    {
      string scanServer = asset["scanserver"].ToString();
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
      {
        Title = "Scan server",
        Data = scanServer,
        Url = prefix + "Report/report.aspx?det=web50serverassets&title=Assets%20linked%20to%20Scanserver%20" + HttpUtility.HtmlEncode(scanServer) + "&@scanserver=" + HttpUtility.HtmlEncode(scanServer)
      }));
    }
    // #otScanInfoTr is where the Ot fragment's callback inserts its rows, after which it removes
    // this marker.
    output.Write("\n<tr id=\"otScanInfoTr\"></tr>\n");

    // Timestamp rows show Never for an empty column. Last successful scan appears only when the
    // master's shouldShowLastseen is set. Last scan attempt carries a warning whenever the
    // master's ErrorCount is above zero.
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Created at",
      Data = !string.IsNullOrEmpty(asset["First seen"].ToString()) ? FormatDate(asset["First seen"], dateFormat + " HH:mm:ss") : "Never",
      Info = "This value represents the first time Ralvorix or a user manually added this asset to the assets list. It does not require a successful scan."
    }));
    if (master.shouldShowLastseen)
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
      {
        Title = "Last successful scan",
        Data = !string.IsNullOrEmpty(asset["Lastseen"].ToString()) ? FormatDate(asset["Lastseen"], dateFormat + " HH:mm:ss") : "Never",
        Info = "This value represents the last time Ralvorix was able to successfully scan this asset directly."
      }));
    }
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Last scan attempt",
      Data = !string.IsNullOrEmpty(asset["Lasttried"].ToString()) ? FormatDate(asset["Lasttried"], dateFormat + " HH:mm:ss") : "Never",
      Info = "This value represents the last time Ralvorix tried to scan this asset directly.",
      Warning = master.ErrorCount > 0 ? "Scan issue found, please check the \"Scan Issues\" tab for the details." : string.Empty
    }));

    // The Asset Radar time is shown for every type except -1, and only when a value is recorded.
    if (assetType != -1 && !string.IsNullOrEmpty(asset["LastAssetRadarScan"].ToString()))
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
      {
        Title = "Last Asset Radar scan",
        Data = FormatDate(asset["LastAssetRadarScan"], dateFormat + " HH:mm:ss")
      }));
    }

    // The location header gets the id AssetSummaryLocationHeader, because the indirect scans
    // content is inserted before it.
    output.Write(AssetPageActions.MakeSummaryHeaderRow(new AssetSummaryHeaderRow { Id = "AssetSummaryLocationHeader", Title = "Location" }));

    string ipLocation = asset["iplocation"].ToString();
    if (!string.IsNullOrEmpty(ipLocation))
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
      {
        Title = "IP location",
        Data = ipLocation,
        Url = prefix + "Report/report.aspx?det=web50get1IPlocation&amp;@iplocation=" + HttpUtility.UrlEncode(ipLocation) + "&amp;title=IP%20Location%20" + HttpUtility.UrlEncode(ipLocation)
      }));
    }

    // With a location row, the cell links to the location asset and its relation id, and editors
    // also get a remove control. Without one, it links to the no-location report and offers the
    // add-to-location action with this asset's id and icon.
    output.Write("\n\n<tr>\n<td width=\"90\" align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><strong>Asset location:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\" id=\"assetlocation\" align=\"left\">\n");
    if (master.location.Rows.Count > 0)
    {
      DataRow location = master.location.Rows[0];
      output.Write("<img alt=\"\" width=\"16\" height=\"16\"src=\"" + prefix + "images/map16.png\" align=\"absbottom\"/>\n");
      output.Write("<a class=\"popup\" rel=\"" + HttpUtility.HtmlEncode(location["AssetID"]) + "\" href=\"" + prefix + "asset.aspx?AssetID=" + HttpUtility.HtmlEncode(location["AssetID"]) + "&rid=" + HttpUtility.HtmlEncode(location["RelationID"]) + "\">" + HttpUtility.HtmlEncode(location["AssetName"]) + "</a>\n");
      if (LS.User.Current().IsInRole(Permission.EditAssets))
      {
        output.Write("<a style=\"float: right;\" href=\"#\" id=\"removelocation\" title=\"remove from location\"><img alt=\"\" src=\"" + prefix + "images/delete.png\" align=\"absbottom\"/></a>");
      }
    }
    else
    {
      output.Write("<a href=\"" + prefix + "Report/report.aspx?det=web50nolocation&title=Assets%20without%20a%20location\">Undefined</a>\n&nbsp;\n");
      output.Write("<a title=\"Add to location\" id=\"addtolocation\" href=\"" + prefix + "AssetActions.aspx?action=addtolocation&assetid=" + HttpUtility.HtmlEncode(asset["Assetid"]) + "&icon=" + HttpUtility.HtmlEncode(asset["AssetTypeIcon16"]) + "\"><img class=\"addlocation\" src=\"" + prefix + "images/gpin16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\"/></a>\n");
    }
    output.Write("\n</td>\n</tr>\n\n");

    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Location", Data = asset["Location"].ToString() }));
    string contact = asset["Contact"].ToString();
    if (!string.IsNullOrEmpty(contact))
    {
      // The contact becomes a mailto link only when RegexValidation.Email accepts it; otherwise it
      // is shown as plain text.
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Contact", Data = contact, Url = !RegexValidation.Email(contact) ? string.Empty : "mailto:" + HttpUtility.HtmlEncode(contact) }));
    }
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Branch office", Data = asset["Branchoffice"].ToString() }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Barcode", Data = asset["BarCode"].ToString() }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Building", Data = asset["Building"].ToString() }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Order", Data = asset["OrderNumber"].ToString() }));
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Department", Data = asset["Department"].ToString() }));

    // Goes through every DsAsset row for the first one that has a vcentername and whose
    // ManagementServerIp equals vCenterIpAddress. The break means at most one such row is written.
    foreach (DataRow row in master.DsAsset.Rows)
    {
      if (row["vcentername"].ToString() != "" && row["ManagementServerIp"].ToString() == row["vCenterIpAddress"].ToString())
      {
        output.Write("\n<tr>\n<td width=\"90\" align=\"right\" valign=\"top\"><strong>VCenter:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\" >\n");
        output.Write("<img src=\"" + prefix + "images/vcenter16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n");
        output.Write("<a href=\"" + prefix + "asset.aspx?AssetID=" + HttpUtility.UrlEncode(row["vcenterassetid"].ToString()) + "\" class=\"popup\" rel=\"" + HttpUtility.HtmlEncode(row["vcenterassetid"]) + "\">" + HttpUtility.HtmlEncode(row["vcentername"]) + "</a>\n</td>\n</tr>\n");
        break;
      }
    }

    // The ESXi, pool and host rows link to the related asset as popups, with its id in rel. The
    // xen host row below needs both a host id and a host name.
    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "ESXi server",
      Data = asset["esxihostname"].ToString(),
      Icon = "vmware16.png",
      Class = "popup",
      Url = prefix + "asset.aspx?AssetID=" + HttpUtility.UrlEncode(asset["esxihostassetid"].ToString()),
      Rel = asset["esxihostassetid"].ToString()
    }));

    if (hasHyperVGuests)
    {
      // Lists the HostName of each HyperVGuests entry, adds an s to the label when there is more
      // than one, and puts a comma and line break after every entry except the last.
      output.Write("\n<tr>\n<td width=\"90\" align=\"right\" valign=\"top\"><strong>Hyper-V host" + HttpUtility.HtmlEncode(master.HyperVGuests.Count > 1 ? "s" : "") + ":</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\" >\n");
      for (int i = 0; i < master.HyperVGuests.Count; i++)
      {
        output.Write("<div style=\"margin-bottom: 2px;\">\n<img src=\"" + prefix + "images/Windows16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n");
        output.Write("<a href=\"" + prefix + "asset.aspx?AssetID=" + master.HyperVGuests[i].AssetId + "\" class=\"popup\" rel=\"" + HttpUtility.HtmlEncode(master.HyperVGuests[i].AssetId) + "\">" + HttpUtility.HtmlEncode(master.HyperVGuests[i].HostName) + "</a>    \n");
        output.Write(i < master.HyperVGuests.Count - 1 ? ",</br>" : "");
        output.Write("\n</div>\n");
      }
      output.Write("</td>\n</tr>\n");
    }

    if (master.Vproenabled && asset["IP Address"] != DBNull.Value)
    {
      // The row is shown when vPro is enabled on the master and the asset has an IP address. It
      // shows the master's Vproversion and links to Vprourl with BlankLink set.
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "vPro AMT", Data = master.Vproversion, Url = master.Vprourl, BlankLink = true }));
    }

    output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
      Title = "Pool",
      Data = asset["xenpool"].ToString(),
      Icon = "XenServer_Pool16.png",
      Class = "popup",
      Rel = asset["xenpoolassetid"].ToString(),
      Url = prefix + "asset.aspx?AssetID=" + HttpUtility.UrlEncode(asset["xenpoolassetid"].ToString())
    }));

    string xenHostAssetId = asset["hostAssetIdFromCurrentGuest"].ToString();
    string xenHostName = asset["hostNameFromCurrentGuest"].ToString();
    if (xenHostAssetId != "" && xenHostName != "")
    {
      output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow
      {
        Title = "XenServer",
        Data = xenHostName,
        Icon = "XenServer_Host16.png",
        Class = "popup",
        Rel = xenHostAssetId,
        Url = prefix + "asset.aspx?AssetID=" + HttpUtility.UrlEncode(xenHostAssetId)
      }));
    }

    // The row appears only when the master resolved sccmAsset. The server name links to its asset
    // when sccmServerAssetId is positive and is plain text otherwise. The second link opens the
    // client configuration page for that asset id.
    if (master.sccmAsset != null)
    {
      output.Write("\n<tr>\n<td width=\"84\" align=\"right\" valign=\"top\"><strong>SCCM Server:</strong>&nbsp;</td>\n<td align=\"left\" class=\"stippel\">\n<table>\n<tr>\n<td>\n");
      output.Write("<img src=\"" + prefix + "images/" + HttpUtility.HtmlEncode(master.SccmServerIcon) + "\" alt=\"\" width=\"12\" height=\"12\" hspace=\"1\" align=\"absbottom\" />\n</td>\n<td>\n");
      if (master.sccmServerAssetId > 0)
      {
        output.Write("<a href=\"" + prefix + "asset.aspx?AssetID=" + HttpUtility.HtmlEncode(master.sccmServerAssetId) + "\" class=\"popup\" rel=\"" + HttpUtility.HtmlEncode(master.sccmServerAssetId) + "\">" + HttpUtility.HtmlEncode(master.sccmServerName) + "</a>\n");
      }
      else
      {
        output.Write(HttpUtility.HtmlEncode(master.sccmServerName) + "\n");
      }
      output.Write("&nbsp;\n</td>\n<td>\n");
      output.Write("<a href=\"" + prefix + "Asset/SCCM/SccmConfig.aspx?AssetID=" + HttpUtility.HtmlEncode(master.sccmAsset.AssetId) + "&amp;maindet=sccm&amp;subdet=generalSccmInfo&amp;Title=SCCM : General Info&win=1\">View client data</a>\n");
      output.Write("</td>\n</tr>\n</table>\n</td>\n</tr>\n");
    }

    // #awsLocationDataTr is the marker after which the callback for types 76 to 78 inserts its
    // location rows.
    output.Write("\n\n<tr id=\"awsLocationDataTr\"></tr>\n\n");

    // The maintenance header and rows appear only when at least one of the three dates is set.
    // Each date that is set must hold a DateTime for FormatDate.
    bool hasLastPatched = !string.IsNullOrEmpty(asset["LastPatched"].ToString());
    bool hasLastBackup = !string.IsNullOrEmpty(asset["LastFullbackup"].ToString());
    bool hasLastImage = !string.IsNullOrEmpty(asset["LastFullimage"].ToString());
    if (hasLastPatched || hasLastBackup || hasLastImage)
    {
      output.Write(AssetPageActions.MakeSummaryHeaderRow("Maintenance information", false, 2, "", "", "", ""));
      if (hasLastPatched)
        output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Last patched", Data = FormatDate(asset["LastPatched"], dateFormat) }));
      if (hasLastBackup)
        output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Last backup", Data = FormatDate(asset["LastFullbackup"], dateFormat) }));
      if (hasLastImage)
        output.Write(AssetPageActions.MakeSummaryRow(new AssetSummaryRow { Title = "Last image", Data = FormatDate(asset["LastFullimage"], dateFormat) }));
    }

    output.Write("\n              </table></td>\n              <td align=\"center\" valign=\"top\" bgcolor=\"#FFFFFF\" class=\"stipleft\"><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"2\" >\n\n");

    // Scans custom1 to custom20 and stops at the first non-empty one, only to decide whether the
    // header is written.
    bool hasCustomFields = false;
    for (int i = 1; i < 21; i++)
    {
      if (!string.IsNullOrEmpty(asset["custom" + i].ToString()))
      {
        hasCustomFields = true;
        break;
      }
    }
    if (hasCustomFields)
    {
      output.Write(AssetPageActions.MakeSummaryHeaderRow("Custom fields", false, 2, "", "", "", ""));
    }

    // DsCustomNames gives one definition per field by position (row i - 1 for custom i), so it
    // must hold at least 20 rows. Empty values are skipped. A type 2 value that DateTime.Parse
    // rejects is marked err and the whole field is left out; a value that parses is rewritten in
    // the user's date format.
    for (int i = 1; i < 21; i++)
    {
      DataRow customName = master.DsCustomNames.Rows[i - 1];
      string fieldType = customName["Type"].ToString();
      string fieldValue = asset["custom" + i].ToString();
      if (fieldValue == "")
        continue;

      string formattedDate = "";
      if (fieldType == "2")
      {
        try
        {
          formattedDate = DateTime.Parse(fieldValue).ToString(LS.User.Current().DateFormat);
        }
        catch
        {
          formattedDate = "err";
        }
      }
      if (formattedDate == "err")
        continue;

      string fieldName = customName["Displayname"].ToString();
      output.Write("\n<tr>\n<td width=\"84\" align=\"right\" valign=\"top\">\n<strong style=\"white-space: nowrap;\">");
      // Without a display name, the label falls back to Custom plus a two-digit number: field 3
      // gives Custom03, and field 12 gives Custom12.
      output.Write(Server.HtmlEncode(fieldName == "" ? "Custom" + (i > 9 ? "" : "0") + i : fieldName));
      output.Write(":</strong>\n</td>\n<td align=\"left\" class=\"stippel\" style=\"white-space: normal; max-width: 320px; word-break: break-all;\">\n");
      switch (fieldType)
      {
        case "2":
          output.Write(HttpUtility.HtmlEncode(formattedDate));
          break;
        case "6":
          string lowerValue = fieldValue.ToLower();
          string href = lowerValue.Contains("://") || LS.Utility.Constants.UrlProtocols.Any(protocol => lowerValue.StartsWith(protocol)) ? fieldValue : "http://" + fieldValue;
          output.Write("<a target=\"_blank\" href=\"" + HttpUtility.HtmlEncode(href) + "\">\n" + HttpUtility.HtmlEncode(fieldValue) + "</a>\n");
          break;
        case "7":
          output.Write(Utils.SetCurrencySymbol(fieldValue));
          break;
        case "3":
        default:
          output.Write(HttpUtility.HtmlEncode(fieldValue));
          break;
      }
      output.Write(" \n</td>\n");
      // A non-empty Info adds a third cell with a help balloon. Its rel holds 1 followed by the
      // encoded text, the same form the earlier up-to-date balloon uses.
      string fieldInfo = customName["Info"].ToString();
      if (fieldInfo != "")
      {
        output.Write("<td>\n<span><img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"" + prefix + "images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1" + HttpUtility.HtmlEncode(fieldInfo) + "\"/></span>\n</td>\n");
      }
      output.Write("</tr>\n");
    }

    output.Write("\n               <tr><td colspan=\"2\"></td></tr> \n              </table></td>\n            </tr>\n          </table>\n");
    // The spinner and the divs after it are the remaining lazy-load targets.
    // hideSummaryDataLoading removes the spinner once all 26 loads are counted.
    output.Write("        <div id=\"summaryDataLoading\"><img src=\"" + prefix + "images/loading.gif\" alt=\"\" width=\"24\" height=\"24\"/></div>\n");
    output.Write("        <div id=\"otSummaryData\"></div>\n        <div id=\"scanIssuesSummary\"></div>\n        <div id=\"adGroupsSummary\"></div>\n        <div id=\"groupAndPicturSummary\"></div>\n        <div id=\"dashboardComplianceData\"></div>\n        <div id=\"interfacesData\"></div>\n        <div id=\"warrantySummaryData\"></div> \n        <div id=\"assetRelationsSummary\"></div>  \n        <div id=\"macPartitionsData\"></div>\n        <div id=\"sshVolumesData\"></div>\n        <div id=\"hypervGuestsData\"></div>\n        <div id=\"citrixSummaryData\"></div>\n        <div id=\"vmwareSummaryData\"></div>\n        <div id=\"typeSpecificSummaryData\"></div>\n        <div id=\"EventlogData\"></div>\n\n    ");
  }

  /// <summary>
  /// Shorter layout for type 66: asset type, description and Lastseen as text, then a map holder.
  /// The map image is the asset's own picture when one exists, followed by the executed location
  /// pins page.
  /// </summary>
  private void IPPhoneSummary(HtmlTextWriter output)
  {
    DataRow asset = AssetData;
    string prefix = General.PathPrefix();

    output.Write("\n        <div id=\"assetdata\">\n            <table>\n                <tr>\n                    <td align=\"right\" valign=\"top\"><b>Asset type:</b></td>\n                    <td align=\"left\" class=\"stippel\">\n");
    output.Write("                        <img src=\"" + prefix + "images/" + HttpUtility.HtmlEncode(asset["AssettypeIcon16"].ToString()) + "\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" />\n");
    output.Write("                        <a href=\"" + prefix + "Report/report.aspx?det=Web50getdevicebytype&title=All%20" + HttpUtility.HtmlEncode(asset["assettypename"]) + "%20assets&@devicetype=" + HttpUtility.HtmlEncode(asset["Assettype"]) + "\">" + HttpUtility.HtmlEncode(asset["assettypename"]) + "</a>\n");
    output.Write("                    </td>\n                </tr>\n                <tr>\n                    <td align=\"right\" valign=\"top\"><b>Description:</b></td>\n                    <td align=\"left\" class=\"stippel\" style=\"white-space: wrap; max-width:300px;\">" + HttpUtility.HtmlEncode(asset["Description"].ToString()) + "</td>\n                </tr>\n");
    output.Write("                <tr>\n                    <td align=\"right\" valign=\"top\"><b>Last changed:</b></td>\n                    <td align=\"left\" class=\"stippel\">" + HttpUtility.HtmlEncode(asset["Lastseen"].ToString()) + "</td>\n                </tr>\n            </table>\n        </div>\n\n");
    output.Write("        <div id=\"map\" style=\"width: 100%; height: 100%; transform-origin: 0 0 0; -webkit-transform-origin: 0 0; position: relative;\" data-zoom=\"1\">\n            <img style=\"background-color: rgba(255,255,255,0);\" id=\"headimg\" src=\"\n                ");

    // If reading AssetID throws, the exception is swallowed and assetId stays empty, so the file
    // check then looks for assetpictures/.jpg.
    string assetId = "";
    try
    {
      assetId = asset["AssetID"].ToString();
    }
    catch (Exception)
    {
    }

    // The check uses the physical path under the application root. When the picture exists, a
    // random number from 0 to 9999 is added as ddd, so the image URL differs between renders and a
    // cached copy is less likely to be reused.
    if (File.Exists(Server.MapPath("~/ ") + "assetpictures/" + assetId + ".jpg"))
    {
      output.Write(prefix + "assetpictures/" + assetId + ".jpg?ddd=" + HttpUtility.HtmlEncode(new Random().Next(0, 10000)));
    }
    else
    {
      output.Write(prefix + "images/floormap.png");
    }
    output.Write("\n            \"/>\n                \n        </div>\n        ");
    // Server.Execute runs LocationPins.aspx for the request's AssetID and writes that page's
    // output to the current response.
    Server.Execute(prefix + "Asset/Location/LocationPins.aspx?AssetID=" + Request["AssetID"]);
  }
}

/*
 * Builds one HTML dialog fragment for the scanning administration page, chosen by the request's
 * action value, and writes it straight to the response writer. The render method first turns off
 * client and proxy caching. It then walks an if/else chain in which each branch emits inline
 * jQuery script and CSS and renders one child of the parameter container by fixed index. Server
 * values such as enum integers, credential counts, licence state, the path prefix, the database
 * time and control client IDs are spliced into the script as text. The client-side switch
 * statements therefore stay in step with the ScanningTargetTypes values, and the control indices
 * must match the container's child order.
 */
using System;
using System.Linq;
using System.Web;
using LS.JobCreation;
using LS;
using LS.FeatureToggles;
using Ralvorix.Model.Agents;
using Ralvorix.Model.Scanning;
using InventoryAgentHandler = Ralvorix.BLL.Agents.InventoryAgentHandler;
using Ralvorix.Utilities.Services;

namespace ASP
{
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the response for one GET-style request: cache headers, then at most one branch of
        /// the chain below plus the separate first branch. Every branch needs IsPostBack to be
        /// false, so a postback only gets the headers. Each branch renders a fixed index of
        /// parameterContainer.Controls, so the container must hold at least nine children, in the
        /// order 0 to 8 used here. Script text is written before the control it drives, and the
        /// control's markup arrives right after it in the same fragment.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            //fix for browsers storing acualrtable in caches
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            // Response.Expires is in minutes. With -1 the content counts as already expired, so a
            // fragment that is fetched again reflects current targets, credentials and licence
            // state rather than a stored copy.
            Response.Expires = -1;

            // This test uses the Action property, not the raw action query value used below, and
            // it is a separate if rather than the head of the chain. It is therefore evaluated on
            // its own, and whether it matches has no effect on which later branch runs.
            if (!IsPostBack && Action == "addscanningtext")
            {
                // Index 0 is the control for this action only. Only its markup is written, with no
                // script of its own.
                parameterContainer.Controls[0].RenderControl(__w);
                __w.Write("\r\n  ");
            }
            // From here on the branches form one if/else chain on Request["action"], so only the
            // first matching action string renders. The comparisons are case-sensitive:
            // "actEditScanTarget" and "acteditexclusion" differ in casing and are distinct keys.
            if (!IsPostBack && Request["action"] == "frmaddexclusion")
            {
                // The add-exclusion form is rendered as markup only. No script or style is emitted
                // in this branch.
                parameterContainer.Controls[1].RenderControl(__w);
                __w.Write("\r\n\r\n  ");
            }
            else if (Request["action"] == "loadimportranges" && !IsPostBack)
            {
                // The script sends the import form's submit to the iframe named upload_target, so
                // the page does not navigate. The handler runs off('load') before on('load') so
                // that repeated submits keep a single uploadDone binding. uploadDone reads the
                // iframe body as JSON with Error and Emsg fields. On success it reloads the
                // targets list, shows an info alert and destroys the dialog. If Error is set it
                // shows an error alert and keeps the dialog open. When the body is empty, the
                // hoisted var succes stays undefined, so no alert appears and the dialog also
                // stays open.
                __w.Write(@"
        <script type=""text/javascript"">
            $(document).ready(function () {
                document.getElementById('importForm').onsubmit = function () {
                    document.getElementById('importForm').target = 'upload_target'; //'upload_target' is the name of the iframe
                    $(""#upload_target"").off('load');
                    $(""#upload_target"").on('load', function () { uploadDone(); });
                };
            });

            function uploadDone() {
                var ret = frames['upload_target'].document.getElementsByTagName(""body"")[0].innerHTML;
                if (ret != """") {
                    var r = $.parseJSON(ret); //Parse JSON
                    var succes = true;

                    if (!r.Error) {
                        ReloadScanningTargets();
                        CustomAlert(""The csv file was successfully imported."" + r.Emsg, ""Import"", ""info"");
                    } else {
                        succes = false;
                        CustomAlert(""The csv could not be imported. </br> "" + r.Emsg, ""Import"", ""error"");
                    }

                }
                if (succes) {
                    $(""#DialogLoader"").dialog('destroy');
                    $(""#DialogLoader"").remove();
                }
            }

        </script>
 
");
                // The script above expects this control's markup to contain a form with id
                // importForm and the iframe upload_target. Both are looked up by id when the
                // document-ready handler runs.
                parameterContainer.Controls[2].RenderControl(__w);
                __w.Write("   \r\n  ");
            }
            else if (!IsPostBack && Request["action"] == "acteditexclusion")
            {
                // The edit-exclusion script wires three parts. A sortable event table lets a
                // clicked row be tracked in the shared variable prev. An exclusion-type select
                // hides every section and clears its inputs, then shows the one section for the
                // chosen value. A reason select shows the free-text comment row only for '-1'. The
                // document-level handlers use off before on, so that loading the dialog several
                // times leaves one handler per event. Type "5" also hides the server chooser and
                // the reason list and preselects the first event row.
                __w.Write(@"
<script type=""text/javascript"">


    var prev;
    $(document).ready(function () {
        $('#ExclusionType').LSSlimSelect(false);
        $('#AssetExclusionReason').LSSlimSelect(false);
        sorttable.makeSortable($(""#tbleventlogalert"")[0]);

        $(""#tbleventlogalert tr:not(:has(th))"").click(function (sender) {

            //add class
            if (!$(this).hasClass(""selected"")) {
                $(this).addClass(""selected"");
                if (prev != undefined) prev.removeClass(""selected"");
                prev = $(this);
                $(""#eventsourceEdit"").val(this.title);
                $(""#eventidEdit"").val(this.id);

                $(""#EventID"").val(this.id);
                $(""#Sourcename"").val(this.title);
                $(""#SourcenameID"").val($(""td:last-child"", this).text());

                var src = """);
                // The path prefix is HTML-encoded and becomes the start of a JavaScript string
                // literal that builds the event-details URL. EventID comes from the row's id
                // attribute and SourcenameID from the text of the row's last cell. The response
                // text is written into #dialogpart with .text(), so the returned data is shown as
                // plain text and not parsed as HTML.
                __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // In the type-exclusion table, each checkbox click rebuilds the value from all
                // checked boxes with a leading comma. For example, boxes with values 3 and 7 give
                // ",3,7" in #excludedTypes. The clicked row's background is reset and every
                // checked row is painted light blue again, so unchecking a box clears only that
                // row's highlight.
                __w.Write(@"Configuration/Emailalerts/Emailactions.aspx?action=geteventdetails"";
                src += ""&EventID="" + this.id;
                src += ""&SourcenameID="" + $(""td:last-child"", this).text();

                $.get(src, function (data) {
                    $(""#dialogpart"").text(data);
                });
            }
        });

        //catch and redirect th clicks
        $(""#sortevent"").on(""click"", function (event) {
            event.preventDefault();
            $(""#tbleventlogalert thead tr th:nth-child(2)"").trigger(""click"");
        });
        $(""#sorteventid"").on(""click"", function (event) {
            event.preventDefault();
            $(""#tbleventlogalert thead tr th:nth-child(3)"").trigger(""click"");
        });
        $(""#sorteventtotal"").on(""click"", function (event) {
            event.preventDefault();
            $(""#tbleventlogalert thead tr th:nth-child(4)"").trigger(""click"");
        });
        $(""#tbleventlogalert thead"").hide();
    });

    $(document).off('change', '#AssetExclusionReason');
    $(document).on('change', '#AssetExclusionReason', function() {
        document.getElementById('comment').value = """";

        $(""#AssetExclusionReasonCommentLabel"").css(""display"", ""none"");

        if ($(this).val() == '-1') {
            $(""#AssetExclusionReasonComment"").css(""display"", ""table-row"");
        } else {
            $(""#AssetExclusionReasonComment"").css(""display"", ""none"");
        }
    });

    $(document).off('change', '#ExclusionType');
    $(document).on('change', '#ExclusionType', function () {
        $(""#WindowsExclusions"").css(""display"", ""none"");
        $(""#excludewindows"").val("""");
        $(""#DomainExclusions"").css(""display"", ""none"");
        $(""#TypeExclusions"").hide();
        $(""#IpAddressExclusions"").css(""display"", ""none"");
        $(""#eventignoreExclusions"").css(""display"", ""none"");
        $(""#dialogpart"").css(""display"", ""none"");
        $(""#AllScanningServers"").css(""display"", ""table-row"");
        $(""#editevents"").css(""display"", ""none"");
        $("".verror"").html("""");
        $('#Sourcename').val('');
        $('#EventID').val('');
        $('#dialogpart').html('');
        $('#chooseScanningServers').show();
        $('#selectExclusionDetails').css('border-right', 'solid 1px #dddddd');
        $('#addScanningExclusionFrm #domainNameTxt').val('');
        $('#addScanningExclusionFrm #IPaddress').val('');
        $('#addScanningExclusionFrm #excludewindows').val('');

        $(""#AssetExclusionReasons"").css(""display"", ""table-row"");
        document.getElementById('AssetExclusionReason').selectedIndex = 0;
        $(""#AssetExclusionReasonComment"").css(""display"", ""none"");
        document.getElementById('comment').value = """";

        switch ($(""#ExclusionType"").val()) {
            case ""1"": // Windows Computer
                $(""#WindowsExclusions"").css(""display"", ""table-row"");
                break;
            case ""2"": // Workgroup or Domain
                $(""#DomainExclusions"").css(""display"", ""table-row"");
                break;
            case ""3"": // Asset Type
                $(""#TypeExclusions"").show();
                break;
            case ""4"": // IP Address or Range
                $(""#IpAddressExclusions"").css(""display"", ""table-row"");
                break;
            case ""5"": // Windows Event
                $('#chooseScanningServers').hide();
                $('#selectExclusionDetails').css('border-right', 'none');
                $(""#eventignoreExclusions"").css(""display"", ""table-row"");
                $(""#dialogpart"").css(""display"", ""inline-block"");
                $(""#AllScanningServers"").css(""display"", ""none"");
                $(""#editevents"").css(""display"", ""inherit"");
                setEventSelected($('#tbleventlogalert tbody tr:first-child'));
                $(""#AssetExclusionReasons"").css(""display"", ""none"");
                document.getElementById('AssetExclusionReason').selectedIndex = 0;
                $(""#AssetExclusionReasonComment"").css(""display"", ""table-row"");
                break;
        }
     });

    $(""#tblTypeExclusion :checkbox"").click(function () {
        var allVals = """";
        $(this).parent().parent().css(""background"", """");
        $('#tblTypeExclusion :checked').each(function () {
            allVals = allVals + "","" + $(this).val();
            $(this).parent().parent().css(""background"", ""lightblue"");
        });

        $(""#excludedTypes"").attr(""value"", allVals);

    });

    function setEventSelected(element) {
        if (prev != undefined) prev.removeClass(""selected"");
        prev = element;
        element.addClass(""selected"");

        $(""#EventID"").val(element.attr('id'));
        $(""#Sourcename"").val(element.attr('title'));

        var src = """);
                // setEventSelected takes SourcenameID from the fifth cell, while the row-click
                // handler takes it from the last cell. Both read the same value only while the
                // fifth cell is the last column of #tbleventlogalert. The function also clears
                // earlier validation marks on the two hidden fields before it requests the
                // details.
                __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The #isGlobal checkbox and the per-server checkboxes mirror each other. Checking
                // #isGlobal checks and highlights every server. Each server change counts the
                // servers that remain unchecked. For example, with three servers of which two are
                // checked, #isGlobal is off. Checking the third brings the unchecked count to 0
                // and sets #isGlobal on. The style block hides #dialogpart, #editevents and the
                // event-ignore row by default, so they appear only once type "5" is chosen.
                __w.Write(@"Configuration/Emailalerts/Emailactions.aspx?action=geteventdetails"";
        src += ""&EventID="" + element.attr('id');
        src += ""&SourcenameID="" + element.find('td:nth-child(5)').text();

        $("".verror"").html("""");
        $('#Sourcename').removeClass('verror');
        $('#EventID').removeClass('verror');

        //add SourcenameID
        $.get(src, function (data) {
            $(""#dialogpart"").text(data);
        });
    }

    $(document).off('change', '#isGlobal');
    $(document).on('change', '#isGlobal', function () {
        if ($(this).prop('checked')) $('#chooseScanningServers input:not(""#isGlobal"")').prop('checked', true).parent().parent().css(""background"", ""lightblue"");
        else $('#chooseScanningServers input:not(""#isGlobal"")').prop('checked', false).parent().parent().css(""background"", ""none"");
    });
    $(document).off('change', '#chooseScanningServers input:not(""#isGlobal"")');
    $(document).on('change', '#chooseScanningServers input:not(""#isGlobal"")', function () {
        if ($(this).prop('checked')) $(this).parent().parent().css(""background"", ""lightblue"");
        else $(this).parent().parent().css(""background"", ""none"");

        if ($('#chooseScanningServers input:not(""#isGlobal""):not(:checked)').length === 0) $('#isGlobal').prop('checked', true);
        else $('#isGlobal').prop('checked', false);
    });
</script>

 <style type=""text/css"">
     #dialogpart {
         background-color: white;
         padding: 5px;
         height: 70px;
         overflow-y: auto;
         width: 500px;
     }

     #lsteventlogalertslist {
         width: 500px;
         float: left;
         max-height: 150px;
     }

     #eventalertdetail {
         width: 100%;
         float: left;
         height: 60px;
     }

     #tbleventlogalert {
         padding: 0px;
         margin: 0px;
         table-layout: fixed;
         width: 492px;
     }

         #tbleventlogalert td {
             overflow: hidden;
             text-overflow: ellipsis;
             white-space: nowrap;
         }

         #tbleventlogalert th {
             text-align: right;
         }

         #tbleventlogalert td:nth-child(3), #tbleventlogalert td:nth-child(4) {
             text-align: right;
         }

     #DialogLoader {
         padding: 0;
         overflow-x: hidden;
         overflow-y: hidden;
         border-bottom: 1px solid grey;
         display: none;
     }

     #tblheader span {
         cursor: pointer;
         user-select: none;
     }

     #eventignoreExclusions {
         display: none;
     }

     #dialogpart {
         display: none;
     }

     #editevents {
         padding-top: 10px;
         background-color: white;
         display: none;
         border-top: 1px solid grey;
     }

     #addscanningexclusionfrm label {
         margin-right: 5px;
     }
 </style>


  ");
                // Index 3 is the edit-exclusion form whose ids (#ExclusionType, #tbleventlogalert,
                // #chooseScanningServers and others) the script above drives.
                parameterContainer.Controls[3].RenderControl(__w);
                __w.Write("\r\n\r\n  ");
            }
            else if (!IsPostBack && Request["action"] == "actaddscanningtarget")
            {
                // The add-scanning-target script hides every optional section at start. Each
                // change of #ScanningTarget first runs resetAll, then shows the rows for that
                // type, then runs disableCheckbox. Schedule handling joins the day checkboxes and
                // #chRecurring: checking recurring unchecks and disables the days, and
                // recheckSchedule keeps the two consistent when a type is chosen. The cloud types
                // also share the credential helpers and the licence warning, and all of them read
                // the values written in below.
                __w.Write(@"
<script type=""text/javascript"">

    var has64BitScanningService = ");
                // Set to true only when a current scan server exists and its Is64bit is false.
                // JSON serialization of a bool gives the literal true or false, which HtmlEncode
                // leaves unchanged, so the script gets a real boolean. The Office365 case reads it
                // to decide between the error panel and the normal form.
                __w.Write(HttpUtility.HtmlEncode(Newtonsoft.Json.JsonConvert.SerializeObject(CurrentScanServer != null && !CurrentScanServer.Is64bit)));
                __w.Write(@";
    var restrictFeatureAccess = ");
                // Set to the negation of HasAccessToFeatures. When it is true, the cloud-source
                // cases remove the hide class from .unlimitedassetswarning. resetAll restores that
                // class on every type change.
                __w.Write(HttpUtility.HtmlEncode(Newtonsoft.Json.JsonConvert.SerializeObject(!LsLicense.HasAccessToFeatures())));
                // The #chRecurring handler climbs four parents and takes the previous sibling row
                // to find .scheduleDay, so it depends on the exact table nesting around the
                // checkbox. The length checks put a message in the dialog button pane from 255
                // characters for resource groups, 1000 for the description and 100 for credname.
                // #awscredname is bound to the same handler but has no limit branch, so typing
                // there only removes any earlier message.
                __w.Write(@";

    $('.time').LSTimePicker();
    $('#ScanningTarget').LSSlimSelect(true, 'width: 305px;', true);
    $('#assetGroupSelect').LSSlimSelect(true, 'width: 250px;');
    $('#assetType').LSSlimSelect(true, 'width: 250px;');
    $('#report').LSSlimSelect(true, 'width: 250px;');
    $('#awsCredential').LSSlimSelect(true, 'width: 250px;');
    $('.balloonoufilter, .assetCollection, .SiteAS, .Workgroup, .IPAddress, .assetType, .assetReport, .Recurring, .AdsiOrNetbios, .DomainAS, .Target, .ActiveScanning, .assetGroup, .AddOUFilter, .AddSiteFilter, #scanTime, .awsregions, .azureSubscription, .azureResourceGroup, .AddResourceGroupFilter, .balloonsubscriptionfilter, .office365info, .intuneinfo, .chromeosinfo, .office365error, .ResourceGroupFilter, .vmwareworkspaceoneueminfo, .sccminfo, .office365v2info, .intunev2info, .azureadinfo, .awsinfo').hide();

    $(document).on('click', '#chRecurring', function () {
        if ($(this).prop('checked')) {
            $(this).parent().parent().parent().parent().prev().find('.scheduleDay').each(function () {
                $(this).children().first().prop('checked', false);
                $(this).children().first().prop('disabled', true);
            });
        }
        else {
            $(this).parent().parent().parent().parent().prev().find('.scheduleDay').each(function () {
                $(this).children().first().prop('disabled', false);
            });
        }
    });

    $(""#Scantype"").off(""change"");
    $(""#Scantype"").on(""change"", function (event) {
        if (this.value == ""2"") {
            $(""#Scantarget"").addClass(""adsi"");
            $(""#example1"").text(""OU=my organisational unit,dc=domain,dc=local"");

        } else {
            $(""#Scantarget"").removeClass(""adsi"");
            $(""#example1"").text(""mycomputer"");
        }
    });

    $(document).off(""keyup change"", '.ResourceGroupValidation');
    $(document).on(""keyup change"", '.ResourceGroupValidation', function () {
        var currentTarget = $(this);
        var inputLength = currentTarget.val().length;
        $("".ui-dialog-buttonpane .verror"").remove();

        if (inputLength >= 255) {
            $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>The allowed max. length of the resource group name is 255 characters.<br /></span><br></div>"");
        }
    });

    $(document).off(""keyup change"", '#description, #credname, #awscredname');
    $(document).on('keyup change', '#description, #credname, #awscredname', function () {
        var currentTarget = $(this);
        var targetName = currentTarget.attr('id');
        var inputLength = currentTarget.val().length;
        $("".ui-dialog-buttonpane .verror"").remove();

        if ((targetName === ""description"" && inputLength >= 1000) || (targetName === ""credname"" && inputLength >= 100)) {
            var error = """";
            if (targetName === ""description"") error = ""<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>The allowed max. length of the description is 1000 characters.<br /></span><br></div>"";
            else if (targetName === ""credname"") error = ""<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>The allowed max. length of the name is 100 characters.<br /></span><br></div>"";
            $("".ui-dialog-buttonpane"").prepend(error);
        }
    });

    $(document).off('change', '#ScanningTarget');
    $(document).on('change', '#ScanningTarget', function () {
        resetAll();
        switch (parseInt($(""#ScanningTarget"").val())) {
            case ");
                // Each case label is an enum value cast to int and written as a number, so the
                // client switch matches the server's ScanningTargetTypes. parseInt of the selected
                // value picks the case. A value that is not a number gives NaN, which matches no
                // case, and the form is left as resetAll made it. The ADWindows case shows the
                // domain, OU filter and site filter controls and sets the Netbios label text.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.ADWindows));
                __w.Write(@":
                $("".assetCollection"").css('display', 'none');
                $("".DomainAS, .DomainNetbios, .addbuttons, .ActiveScanning"").show();
                $("".AddOUFilter, .AddSiteFilter, .balloonoufilter"").show();
                $("".AdsiPath, .SiteAS"").css('display', 'none');
                $('.DomainNetbios label').html('Domain (Netbios): ');
                break;
            case ");
                // NetworkRange shows only the Workgroup row. It needs no schedule logic.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.NetworkRange));
                __w.Write(@":
                $("".Workgroup"").css('display', 'table-row');
                $("".assetCollection"").css('display', 'none');
                break;
            case ");
                // #scanTime is hidden by the combined css call and then set to table-cell on the
                // next line. The later call wins, so it ends up visible. recheckSchedule runs
                // first, so the recurring box and the day boxes are consistent before the Schedule
                // rows appear.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.IPAddressVCheck));
                __w.Write(@":
                recheckSchedule();
                $("".IPAddress, .Schedule, .Recurring,  #chRecurring"").css('display', 'table-row');
                $("".assetCollection, #scanTime"").css('display', 'none');
                $(""#scanTime"").css('display', 'table-cell');
                break;
            case ");
                // The asset-based types (group, type, report) all show their picker with the
                // Schedule, Recurring and asset collection rows, and they differ only in the
                // picker class.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.AssetGroup));
                __w.Write(@":
                recheckSchedule();
                $("".assetGroup, .Schedule, .Recurring,  .assetCollection, #chRecurring"").css('display', 'table-row');
                break;
            case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.AssetType));
                __w.Write(@":
                recheckSchedule();
                $("".assetType, .Schedule, .Recurring,  .assetCollection, #chRecurring"").css('display', 'table-row');
                break;
            case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Report));
                __w.Write(@":
                recheckSchedule();
                $("".assetReport, .Schedule, .Recurring,  .assetCollection, #chRecurring"").css('display', 'table-row');
                break;
            case ");
                // enableScheduleDay re-enables every day checkbox and hides #chRecurring. This
                // type is therefore scheduled by day only, even though the Schedule row is shown.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.NetworkRangeVCheck));
                __w.Write(@":
                $("".Target, .DomainNetbios, .Schedule"").css('display', 'table-row');
                enableScheduleDay();
                $("".assetCollection"").css('display', 'none');
                $('.DomainNetbios label').html('Domain/Workgroup (Netbios): ');
                break;
            case ");
                // ADVulnerabilityCheck and the next EntraID case run the same statements, showing
                // the ADSI path and Netbios rows with a day-only schedule.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.ADVulnerabilityCheck));
                __w.Write(@":
                $("".AdsiPath, .DomainNetbios, .Schedule"").css('display', 'table-row');
                enableScheduleDay();
                $("".assetCollection"").css('display', 'none');
                $('.DomainNetbios label').html('Domain (Netbios): ');
                break;
            case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.EntraID));
                __w.Write(@":
                $("".AdsiPath, .DomainNetbios, .Schedule"").css('display', 'table-row');
                enableScheduleDay();
                $("".assetCollection"").css('display', 'none');
                $('.DomainNetbios label').html('Domain (Netbios): ');
                break;
            case ");
                // The Recurring row is shown, but #chRecurring inside it is hidden. The row's
                // other content is visible without the recurring checkbox.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.IPAddressRange));
                __w.Write(@":
                $("".Target, .DomainNetbios, .Recurring"").css('display', 'table-row');
                $("".assetCollection, #chRecurring"").css('display', 'none');
                $('.DomainNetbios label').html('Domain/Workgroup (Netbios): ');
                break;
            case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.ADWindowsVulnerabilityCheck));
                __w.Write(@":
                $("".AdsiPath, .DomainNetbios, .Recurring"").css('display', 'table-row');
                $("".assetCollection, #chRecurring"").css('display', 'none');
                $('.DomainNetbios label').html('Domain (Netbios): ');
                break;
            case ");
                // The AWS case shows the regions list and the schedule, applies the credential
                // default below and then sets the default day from the database date.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Aws));
                __w.Write(@":
                recheckSchedule();
                $("".awsregions, .Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                $('.awsinfo').show();

                if (");
                // The server writes the credential count as a number, so the script compares a
                // literal. With no stored AWS credentials, `0 == 0` holds: the new-credential
                // radio is checked, the existing list is hidden and the name, access key and
                // secret key fields are enabled. With one or more credentials the fields keep
                // their markup state until a radio is clicked.
                __w.Write(HttpUtility.HtmlEncode(AwsCredentials.Count));
                __w.Write(@" == 0) {
                    $('#newAwsCredential').prop('checked','true');
                    $('.awscredentials').hide();
                    $('#awscredname').prop('disabled', false);
                    $('#accesskey').prop('disabled', false);
                    $('#secretkey').prop('disabled', false);
                }

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }

                updateDefaultScheduleDaysToCreationDay();
                break;
            case ");
                // When has64BitScanningService is true, the type shows the error panel and hides
                // the description, enabled row and OK button, so the dialog cannot be submitted.
                // resetAll shows #dialogOK again, so picking another type restores submission.
                // updateDefaultScheduleDaysToCreationDay runs in both branches.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Office365));
                __w.Write(@":
                if (has64BitScanningService) {
                    $('.office365error').show();
                    $('.Description').hide();
                    $('.enabled').hide();
                    $('#dialogOK').hide();
                }
                else {
                    recheckSchedule();
                    $("".Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                    $('.office365info').show();
                    $('#username').val('');
                    $('#password').val('');

                    if (restrictFeatureAccess) {
                        $('.unlimitedassetswarning').removeClass('hide');
                    }
                }

                updateDefaultScheduleDaysToCreationDay();
                break;
            case ");
                // AzureResource adds the resource-group filter button and its help balloon. Each
                // filter row it later adds carries the ResourceGroupValidation class, so the
                // 255-character check applies to it.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.AzureResource));
                __w.Write(@":
                recheckSchedule();
                $("".AddResourceGroupFilter, .balloonsubscriptionfilter"").show();
                $("".azureSubscription, .azureResourceGroup, .Schedule, .Recurring, #chRecurring"").css('display', 'table-row');

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }

                updateDefaultScheduleDaysToCreationDay();
                break;
            case ");
                // Intune, ChromeOS, WorkspaceOne and SCCM clear #username and #password before
                // showing their info panel. ChromeOS, WorkspaceOne and SCCM do not call
                // updateDefaultScheduleDaysToCreationDay, so they keep the all-days default that
                // resetAll set.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Intune));
                __w.Write(@":
                recheckSchedule();
                $('#username').val('');
                $('#password').val('');
                $("".Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                $('.intuneinfo').show();

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }

                updateDefaultScheduleDaysToCreationDay();
                break;
            case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.ChromeOS));
                __w.Write(@":
                recheckSchedule();
                $('#username').val('');
                $('#password').val('');
                $("".Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                $('.chromeosinfo').show();

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }
                break;
            case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.WorkspaceOne));
                __w.Write(@":
                recheckSchedule();
                $('#username').val('');
                $('#password').val('');
                $("".Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                $('.vmwareworkspaceoneueminfo').show();

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }
                break;
            case ");
                // The .sccm rows are hidden by the style block below. Showing them here is the
                // only place they become visible in the add dialog.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.SCCM));
                __w.Write(@":
                recheckSchedule();
                $('#username').val('');
                $('#password').val('');
                $("".Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                $('.sccminfo, .sccm').show();

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }
                break;
            case ");
                // Office365V2, IntuneV2 and the Entra ID Graph case share one credential block.
                // setInitialVisibilityMicrosoftCloudServiceCredential picks new or existing
                // credential mode from the server-side count, and .display-none elements are
                // hidden first.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Office365V2));
                __w.Write(@":
                recheckSchedule();
                $("".Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                $('.office365v2info').show();
                $('.display-none').hide();

                setInitialVisibilityMicrosoftCloudServiceCredential();

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }
                updateDefaultScheduleDaysToCreationDay();
                break;
            case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.IntuneV2));
                __w.Write(@":
                recheckSchedule();
                $("".Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                $('.intunev2info').show();
                $('.display-none').hide();

                setInitialVisibilityMicrosoftCloudServiceCredential();

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }
                updateDefaultScheduleDaysToCreationDay();

                break;
            case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.EntraIDMicrosoftGraph));
                __w.Write(@": /*Microsoft Entra ID (Azure Active Directory)*/
                recheckSchedule();
                $("".Schedule, .Recurring, #chRecurring"").css('display', 'table-row');
                $('.azureadinfo').show();
                $('.display-none').hide();

                setInitialVisibilityMicrosoftCloudServiceCredential();

                if (restrictFeatureAccess) {
                    $('.unlimitedassetswarning').removeClass('hide');
                }
                updateDefaultScheduleDaysToCreationDay();
                break;
        }

        disableCheckbox();
    });

    function enableScheduleDay() {
        $('.scheduleDay')
            .each(function () {
                $(this).children().first().prop('disabled', false);
            });
        $(""#chRecurring"").hide();
    };

    function resetAll() {
        $("".rred"").empty();
        var textInputs = $(""#scanningTargetsTable"").find(""input[type=text]"");
        $.each(textInputs, function () {
            $(this).removeClass(""verror"");
            $(this).val($(this).attr(""value"")); //set back to default
        });
        textInputs = $(""#scanningTargetsTable "").find(""textarea"");
        textInputs.val("""");
        textInputs.removeClass(""verror"");
        $('.scheduleDay input:checkbox').each(function () {
            $(this).prop('disabled', false);
            $(this).prop('checked', true);
        });
        $('.unlimitedassetswarning').attr('class', 'unlimitedassetswarning hide');
        $('.balloonoufilter, .assetCollection, .SiteAS, .Workgroup, .IPAddress, .assetType, .Schedule, .assetReport, .Recurring, .AdsiOrNetbios, .AdsiPath,  .DomainAS, .Target, .DomainNetbios, .ActiveScanning, .assetGroup, .AddOUFilter, .AddSiteFilter, #scanTime, .awsregions, .azureSubscription, .azureResourceGroup, .AddResourceGroupFilter, .balloonsubscriptionfilter, .office365info, .intuneinfo, .chromeosinfo, .office365error, .ResourceGroupFilter, .vmwareworkspaceoneueminfo, .sccminfo, .office365v2info, .intunev2info, .azureadinfo, .awsinfo').hide();
        $('#dialogOK, .Description, .enabled').show();
        $('.OUFilter,.SiteFilter').remove();
        $('#password').val('');
    }

    function recheckSchedule() {
        if ($("".scheduleDay input:checkbox:checked"").length > 0) {
            $('#chRecurring').prop('checked', false);
        }
        else if ($('#chRecurring').prop('checked') == true) {
            $("".scheduleDay input:checkbox"").prop('disabled', true);
        }
    };

    $("".AddOUFilter"").on('click', function (event) {
        event.preventDefault();
        $(this).closest('tr').after('<tr class=""OUFilter""><td>OU Filter</td><td><input type=""text"" name=""OUFilter"" style=""width: 230px;"" class=""OUFilter nospecialsigns""/><a href=""#"" class=""deleteinputfieldrow"">&nbsp;<img src=""../../images/delete16.png""/></a></td></tr>');
    });

    $("".AddResourceGroupFilter"").on('click', function (event) {
        event.preventDefault();
        $(this).closest('tr').after('<tr class=""ResourceGroupFilter""><td>Resource Group Filter</td><td><input type=""text"" name=""ResourceGroupFilter"" style=""width: 230px;"" class=""ResourceGroupFilter ResourceGroupValidation nospecialsigns""/><a href=""#"" class=""deleteinputfieldrow"">&nbsp;<img src=""../../images/delete16.png""/></a></td></tr>');
    });

    $("".AddSiteFilter"").on('click', function (event) {
        event.preventDefault();
        $(this).closest('tr').after('<tr class=""OUFilter""><td>Site Filter</td><td><input type=""text"" name=""SiteFilter"" style=""width: 230px;"" class=""SiteFilter nospecialsigns""/><a href=""#"" class=""deleteinputfieldrow"">&nbsp;<img src=""../../images/delete16.png""/></a></td></tr>');
    });
    $(document).on('click', '.deleteinputfieldrow', function (event) {
        event.preventDefault();
        $(this).closest('tr').remove();
    });

    function disableCheckbox() {
        if ($('#chPing').prop('checked') == true) {
            document.getElementById('savePingedId').disabled = true;
        }
        else
            document.getElementById('savePingedId').disabled = false;

        if ($('#savePingedId').prop('checked') == true) {
            document.getElementById('chPing').disabled = true;
        }
        else
            document.getElementById('chPing').disabled = false;

        if ($('#chWindows').prop('checked') == true) {
            document.getElementById('chNewWindowsOnly').disabled = true;
        }
        else
            document.getElementById('chNewWindowsOnly').disabled = false;

        if ($('#chNewWindowsOnly').prop('checked') == true) {
            document.getElementById('chWindows').disabled = true;
        }
        else
            document.getElementById('chWindows').disabled = false;
    }

    $(document).on('click', '#chPing', function (e) {
        disableCheckbox();
    });
    $(document).on('click', '#savePingedId', function (e) {
        disableCheckbox();
    });
    $(document).on('click', '#chWindows', function (e) {
        disableCheckbox();
    });
    $(document).on('click', '#chNewWindowsOnly', function (e) {
        disableCheckbox();
    });

    $(document).ready(function () {
        $(""#");
                // Keydown on both IP fields blocks key code 32, the space bar, in each field. The
                // selector uses the server-side ClientID of each TextBox, so it works whatever ID
                // the control naming gives.
                __w.Write(HttpUtility.HtmlEncode(txtIpStart.ClientID));
                __w.Write(", #");
                __w.Write(HttpUtility.HtmlEncode(txtIpend.ClientID));
                __w.Write(@""").keydown(function (event) {
            if (event.keyCode == 32) {
                event.preventDefault();
            }
        });

        $(""#");
                // The trimming reads and writes the fixed ids #txtIpStart and #txtIpend. It
                // affects the fields only when their ClientIDs equal those literals, unlike the
                // keydown binding above.
                __w.Write(HttpUtility.HtmlEncode(txtIpStart.ClientID));
                __w.Write(", #");
                __w.Write(HttpUtility.HtmlEncode(txtIpend.ClientID));
                __w.Write(@""").focusout(function (event) {
            var trimmedStartIp = $.trim($(""#txtIpStart"").val());
            var trimmedEndIp = $.trim($(""#txtIpend"").val());
            $(""#txtIpStart"").val(trimmedStartIp);
            $(""#txtIpend"").val(trimmedEndIp);
        });

        $('#ScanningTarget').trigger('change');

        $("".jsonKeyInfoIcon"").tooltip({
            content: ""<img src='");
                // Triggering change on #ScanningTarget when the document is ready makes the dialog
                // open showing the fields for the preselected type. The tooltip shows the example
                // key image from under the path prefix.
                __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // Spinner keydown is prevented, so spinner values change only through the spinner
                // arrows and .numeric. A second #ScanningTarget change handler, added without off,
                // clears the secret and thumbprint and resets the authentication select to '1' on
                // every type change. The region checkboxes build a comma list with no leading
                // comma: checking "a" then "b" gives "a,b", and unchecking all gives an empty
                // string.
                __w.Write(@"images/exampleJSONKey.png'/>""
        });

        $(document).off('keydown', '#addscanningtargetfrm .spinner');
        $(document).on('keydown', '#addscanningtargetfrm .spinner', function (event) {
            event.preventDefault();
        });
        $('#addscanningtargetfrm .spinner').numeric();
        $('#addscanningtargetfrm .spinner').spinner();
    });

    $(document).on('change', '#ScanningTarget', function() {
        $('#microsoftcloudserviceclientsecret').val('');
        $('#microsoftcloudservicecertificatethumbprint').val('');
        $('#microsoftcloudserviceauthenticationselect').val('1');
    });

    $(document).off('change', '.awsregionchk');
    $(document).on('change', '.awsregionchk', function () {
        var regions = '';
        $('.awsregionchk').each(function () {
            if ($(this).prop('checked')) {
                if (regions != '') regions += ',';
                regions += $(this).attr('value');
            }
        });

        $('#awsregions').val(regions);
    });

    $(document).off('change', '#togglepassword');
    $(document).on('change', '#togglepassword', function () {
        if ($(this).prop('checked')) {
            $('#password').attr('type', 'text');
        } else {
            $('#password').attr('type', 'password');
        }
    });


    $(document).off('change', '#showsecret');
    $(document).on('change', '#showsecret', function () {
        if ($(this).prop('checked')) {
            $('#microsoftcloudserviceclientsecret').attr('type', 'text');
        } else {
            $('#microsoftcloudserviceclientsecret').attr('type', 'password');
        }
    });

    $(document).off('change', '#showcertificatethumbprint');
    $(document).on('change', '#showcertificatethumbprint', function () {
        if ($(this).prop('checked')) {
            $('#microsoftcloudservicecertificatethumbprint').attr('type', 'text');
        } else {
            $('#microsoftcloudservicecertificatethumbprint').attr('type', 'password');
        }
    });

    $('#microsoftcloudserviceauthenticationselect').val('1');

    $(""#microsoftcloudserviceauthenticationselect"").change(function (event) {
        if (event.currentTarget.value == ");
                // Both enum values are written as integers, so the comparison with the select's
                // string value relies on JavaScript loose equality. Whichever option is chosen,
                // both secret fields are cleared, so a value typed for one method is never kept
                // after switching to the other.
                __w.Write(HttpUtility.HtmlEncode((int)EntraIDMicrosoftGraphAuthenticationType.ClientSecret));
                __w.Write(@") {
            $('#microsoftcloudserviceclientsecretrow').show();
            $('#microsoftcloudservicecertificatethumbprintrow').hide();
        } else if (event.currentTarget.value == ");
                __w.Write(HttpUtility.HtmlEncode((int)EntraIDMicrosoftGraphAuthenticationType.CertificateThumbprint));
                __w.Write(@") {
            $('#microsoftcloudserviceclientsecretrow').hide();
            $('#microsoftcloudservicecertificatethumbprintrow').show();
        }
        $('#microsoftcloudserviceclientsecret').val('');
        $('#microsoftcloudservicecertificatethumbprint').val('');
    });

    $('#microsoftcloudservicecertificatethumbprintrow').hide();

    ");
                // Evaluated on the server at render time. With no stored Microsoft cloud
                // credentials, the required class is added to those fields from the start.
                // Otherwise it is added only by the select change handler below.
                if (MicrosoftCloudServiceCredentials.Count == 0)
                {
                    __w.Write(@"
        $('.microsoftCloudServiceCredRequiredField').addClass(""required"");
    ");
                }
                // The select change handler toggles the required class. An empty selection means a
                // new credential must be typed, so its fields become required. Choosing an
                // existing one removes the requirement.
                __w.Write(@"

    $(""#microsoftcloudservicecredentialselect"").change(function (event) {
        if (event.currentTarget.value == '') {
            $('.microsoftCloudServiceCredRequiredField').addClass(""required"");
        }
        else {
            $('.microsoftCloudServiceCredRequiredField').removeClass(""required"");
        }

    });

    $(document).off('keyup', '#addscanningtargetfrm #credname #awscredname');
    $(document).on('keyup', '#addscanningtargetfrm #credname #awscredname', function () {
        if ($(this).val() != '') $(this).removeClass('verror');
    });

    function updateDefaultScheduleDaysToCreationDay() {
        var databaseDateTime = '");
                // DatabaseDateTime is put into a JavaScript string and parsed by the Date
                // constructor. getDay returns 0 for Sunday through 6 for Saturday, and exactly one
                // day box is checked. For example, a date that falls on a Wednesday gives 3, so
                // only chWed stays checked. A string that Date cannot parse gives NaN, and every
                // day box is left unchecked.
                __w.Write(HttpUtility.HtmlEncode(DatabaseDateTime));
                // The AWS radios only switch the disabled state of the three new-credential
                // fields. setVisibilityMicrosoftCloudServiceCredential(isNew) enables the
                // new-credential inputs and disables the existing-credential select, or the
                // reverse. It leaves the certificate thumbprint field and its toggle as they are.
                __w.Write(@"';
        var dayNumber = (new Date(databaseDateTime)).getDay();

        document.getElementById(""chMon"").checked = (dayNumber === 1);
        document.getElementById(""chTue"").checked = (dayNumber === 2);
        document.getElementById(""chWed"").checked = (dayNumber === 3);
        document.getElementById(""chThu"").checked = (dayNumber === 4);
        document.getElementById(""chFri"").checked = (dayNumber === 5);
        document.getElementById(""chSat"").checked = (dayNumber === 6);
        document.getElementById(""chSun"").checked = (dayNumber === 0);
    }

    $(document).off('click', '#newAwsCredential');
    $(document).on('click', '#newAwsCredential', function () {
        $('#awscredname').prop('disabled', false);
        $('#accesskey').prop('disabled', false);
        $('#secretkey').prop('disabled', false);
    });

    $(document).off('click', '#existingAwsCredential');
    $(document).on('click', '#existingAwsCredential', function () {
        $('#awscredname').prop('disabled', true);
        $('#accesskey').prop('disabled', true);
        $('#secretkey').prop('disabled', true);
    });

    $(document).off('click', '#newMicrosoftCloudServiceCredential');
    $(document).on('click', '#newMicrosoftCloudServiceCredential', function () {
        setVisibilityMicrosoftCloudServiceCredential(true);
    });

    $(document).off('click', '#existingMicrosoftCloudServiceCredential');
    $(document).on('click', '#existingMicrosoftCloudServiceCredential', function () {
        setVisibilityMicrosoftCloudServiceCredential(false);
    });

    function setVisibilityMicrosoftCloudServiceCredential(isNew)
    {
        $('#microsoftcloudservicecredentialselect').prop('disabled', isNew);
        $('#microsoftcloudservicecredentialname').prop('disabled', !isNew);
        $('#microsoftcloudserviceapplicationid').prop('disabled', !isNew);
        $('#microsoftcloudservicedirectoryid').prop('disabled', !isNew);
        $('#microsoftcloudserviceauthenticationselect').prop('disabled', !isNew);
        $('#microsoftcloudserviceclientsecret').prop('disabled', !isNew);
        $('#showsecret').prop('disabled', !isNew);
    }

    function setInitialVisibilityMicrosoftCloudServiceCredential()
    {
        if (");
                // The stored credential count is written as a literal, as for AWS. Zero checks the
                // new-credential radio and enables its fields. Any other count selects
                // existing-credential mode, even though that radio is not checked here.
                __w.Write(HttpUtility.HtmlEncode(MicrosoftCloudServiceCredentials.Count));
                __w.Write(@" == 0) {
            $('#newMicrosoftCloudServiceCredential').prop('checked','true');
            setVisibilityMicrosoftCloudServiceCredential(true);
        }
        else
        {
            setVisibilityMicrosoftCloudServiceCredential(false);
        }
    }
</script>
<style>
    .ui-tooltip {
        min-width: 440px;
    }

    .assetCollection, .SiteAS, .Workgroup, .IPAddress, .assetType, .assetReport, .Recurring, .AdsiOrNetbios, .Target, .assetGroup, .awsregions, .sccm {
        display: none;
    }

    #chRecurring, #DNSCheck, #enabledcheck {
        margin-left: 1px;
    }

    #DNSCheck, #enabledcheck {
        margin-left: 7px;
    }

    .deleteinputfieldrow {
        text-decoration: none !important;
    }

    #addscanningtargetfrm input[type='checkbox'] {
        margin-top: 2px;
    }

    #addscanningtargetfrm label {
        white-space: nowrap;
    }

    #addscanningtargetfrm label {
        white-space: nowrap;
    }

    #addscanningtargetfrm .ui-spinner {
        float: left;
    }
</style>

    ");
                // Index 4 is the add-target form. Its ids (#ScanningTarget, #addscanningtargetfrm,
                // the schedule checkboxes and the credential fields) must match the script above.
                parameterContainer.Controls[4].RenderControl(__w);
                __w.Write("\r\n");
            }
            else if (!IsPostBack && Request["action"] == "actEditScanTarget")
            {//EDIT
                // The edit-target script gets the target type from the type query value rather
                // than from a select, and shows one fixed set of rows for it through HideAll and a
                // switch. The time pickers are disabled and then enabled again in a
                // one-millisecond timeout, after which the field to focus is chosen.
                __w.Write(@"
        <script type=""text/javascript"">

            $(document).ready(function () {
                $('.time').LSTimePicker();
                $('.time').timepicker('disable');

                setTimeout(function () {
                    $('.time').timepicker('enable');

                    var scanningTargetType = ");
                // int.Parse throws on a missing or non-numeric type value, so this branch needs a
                // valid integer type in the request. The parsed value appears three times: in the
                // focus choice, in #hiddenTarget and in the switch. Types 4, 5, 6 and 15 focus the
                // Description textarea, and all others focus the form's first input.
                __w.Write(HttpUtility.HtmlEncode(int.Parse(Request["type"])));
                __w.Write(@";
                    if (scanningTargetType == 4 || scanningTargetType == 5 || scanningTargetType == 6 || scanningTargetType == 15) $('textarea[name=""Description""]').focus();
                    else $('#acteditscantargetFrm input').first().focus();
                }, 1);


                $(document).off('click', '#chRecurring');
                $(document).on('click', '#chRecurring', function () {
                    if ($(this).prop('checked')) {
                        $(this).parent().parent().parent().parent().prev().find('.scheduleDay').each(function () {
                            $(this).children().first().prop('checked', false);
                            $(this).children().first().prop('disabled', true);
                        });
                    }
                    else {
                        $(this).parent().parent().parent().parent().prev().find('.scheduleDay').each(function () {
                            $(this).children().first().prop('disabled', false);
                        });
                    }

                });

                $(document).off(""keyup change"", '.ResourceGroupValidation');
                $(document).on(""keyup change"", '.ResourceGroupValidation', function () {
                    var currentTarget = $(this);
                    var inputLength = currentTarget.val().length;
                    $("".ui-dialog-buttonpane .verror"").remove();

                    if (inputLength >= 255) {
                        $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>The allowed max. length of the resource group name is 255 characters.<br /></span><br></div>"");
                    }
                });

                $(document).off(""keyup change"", '#description');
                $(document).on('keyup change', '#description', function () {
                    var currentTarget = $(this);
                    var inputLength = currentTarget.val().length;
                    $("".ui-dialog-buttonpane .verror"").remove();

                    if (inputLength >= 1000) {
                        $("".ui-dialog-buttonpane"").prepend(""<div style='float: left;' class='verror' data-cy='errormessage'><span class='rred'>The allowed max. length of the description is 1000 characters.<br /></span><br></div>"");
                    }
                });

                $(""#hiddenTarget"").val(");
                // #hiddenTarget starts as the requested type. The SCCM, Office365V2, IntuneV2 and
                // Entra ID Graph cases later overwrite it with fixed strings.
                __w.Write(HttpUtility.HtmlEncode(int.Parse(Request["type"])));
                __w.Write(@");
                switch (");
                __w.Write(HttpUtility.HtmlEncode(int.Parse(Request["type"])));
                __w.Write(@") {
                    case ");
                // Every case calls HideAll first. HideAll clears all optional rows and puts the
                // hide class back on the licence warning, so only the rows listed in the case
                // remain.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.ADWindows));
                __w.Write(@":
                        HideAll();
                        $("".ActiveScanning, .DomainNetbios, .DomainAS"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.NetworkRange));
                __w.Write(@":
                        HideAll();
                        $("".Workgroup"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.IPAddressVCheck));
                __w.Write(@":
                        HideAll();
                        $("".IPAddress, .Schedule, .Recurring"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        $.post(""");
                // For an IP address check the estimated scan time is posted to this same page with
                // action getscantime, the start and end IPs, the ping timeout and the server name.
                // The reply is split on a comma into a time text and a colour. When the colour
                // equals the fixed value in the script, the text becomes a confirmation prompt in
                // confirmmessage.confirm; otherwise the prompt is cleared. The time is always
                // shown in that colour.
                __w.Write(HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                __w.Write(@"Scanning/ScanningMethods/ScanningServerActions.aspx"", { action: ""getscantime"", ipstart: $('#IpstartEdit').val(), ipend: $('#IpendEdit').val(), timeout: $('#PingTimeoutEdit').val(), servername: """);
                // Servername sits inside a double-quoted JavaScript string, so it is
                // JavaScript-string-encoded rather than HTML-encoded like the other values.
                __w.Write(HttpUtility.JavaScriptStringEncode(Request["Servername"]));
                __w.Write(@""" }, function (data) {
                            var dataarr = data.split(',');
                            if (dataarr[1] == ""#FF0000"") {
                                confirmmessage.confirm = ""The estimated time frame to scan this ip range is: "" + dataarr[0] + "" Are you sure you want to add this range?"";
                            } else {
                                confirmmessage.confirm = undefined;
                            }
                            $(""#scanTimeEdit"").html(""Estimated scan time: "" + dataarr[0]);
                            $(""#scanTimeEdit"").css('color', dataarr[1]);
                        });
                        break;
                    case ");
                // The asset group, type and report pickers get LSSlimSelect only in their own
                // case, since HideAll and the style block keep the other pickers hidden.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.AssetGroup));
                __w.Write(@":
                        HideAll();
                        $("".assetGroup, .Schedule, .Recurring, .assetCollection"").css('display', 'table-row');
                        $('#assetGroupSelect').LSSlimSelect();
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.AssetType));
                __w.Write(@":
                        HideAll();
                        $("".assetType, .Schedule, .Recurring"").css('display', 'table-row');
                        $('#assetType').LSSlimSelect();
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Report));
                __w.Write(@":
                        HideAll();
                        $("".assetReport, .Schedule, .Recurring"").css('display', 'table-row');
                        $('#report').LSSlimSelect();
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.NetworkRangeVCheck));
                __w.Write(@":
                        HideAll();
                        $("".Target, .DomainNetbios, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.ADVulnerabilityCheck));
                __w.Write(@":
                        HideAll();
                        $("".AdsiPath, .DomainNetbios, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.EntraID));
                __w.Write(@":
                        HideAll();
                        $("".AdsiPath, .DomainNetbios, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.IPAddressRange));
                __w.Write(@":
                        HideAll();
                        $("".Target, .DomainNetbios, .Recurring"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.ADWindowsVulnerabilityCheck));
                __w.Write(@":
                        HideAll();
                        $("".AdsiPath, .DomainNetbios, .Recurring"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Aws));
                __w.Write(@":
                        HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                    ");
                // The licence check runs on the server, so the line that shows the warning is
                // emitted into the script only when feature access is absent. The add dialog uses
                // the restrictFeatureAccess variable instead. The same test repeats for each cloud
                // type below.
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                        $('.unlimitedassetswarning').removeClass('hide');
                    ");
                }
                __w.Write(@"
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Office365));
                __w.Write(@":
                        HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                    ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                        $('.unlimitedassetswarning').removeClass('hide');
                    ");
                }
                __w.Write(@"
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.AzureResource));
                __w.Write(@":
                        HideAll();
                        $("".Recurring, .Schedule, .azureSubscription"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                    ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                        $('.unlimitedassetswarning').removeClass('hide');
                    ");
                }
                __w.Write(@"
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Intune));
                __w.Write(@":
                        HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                    ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                        $('.unlimitedassetswarning').removeClass('hide');
                    ");
                }
                __w.Write(@"
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.ChromeOS));
                __w.Write(@":
                        HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                    ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                        $('.unlimitedassetswarning').removeClass('hide');
                    ");
                }
                __w.Write(@"
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.WorkspaceOne));
                __w.Write(@":
                        HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                        $('.unlimitedassetswarning').removeClass('hide');
                        ");
                }
                __w.Write(@"
                        break;
                    case ");
                // After showing the schedule rows, SCCM replaces #hiddenTarget with a fixed string
                // rather than the parsed type.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.SCCM));
                __w.Write(@":
                        HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        $(""#hiddenTarget"").val(""18"");
                        ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                        $('.unlimitedassetswarning').removeClass('hide');
                        ");
                }
                __w.Write(@"
                        break;
                    case ");
                // Office365V2 also shows its info panel, which HideAll hides for every other type.
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.Office365V2));
                __w.Write(@":
                        HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                            $('.office365v2info').show();
                        $(""#hiddenTarget"").val(""19"");
                        ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                            $('.unlimitedassetswarning').removeClass('hide');
                        ");
                }
                __w.Write(@"
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.IntuneV2));
                __w.Write(@":
                       HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        $('.intunev2info').show();
                        $(""#hiddenTarget"").val(""20"");
                        ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                        $('.unlimitedassetswarning').removeClass('hide');
                        ");
                }
                __w.Write(@"
                        break;
                    case ");
                __w.Write(HttpUtility.HtmlEncode((int)ScanningTargetTypes.EntraIDMicrosoftGraph));
                __w.Write(@": /* Microsoft Entra ID (Azure Active Directory) */
                        HideAll();
                        $("".Recurring, .Schedule"").css('display', 'table-row');
                        $("".assetCollection"").css('display', 'none');
                        $('.azureadinfo').show();
                        $(""#hiddenTarget"").val(""21"");
                        ");
                if (!LsLicense.HasAccessToFeatures())
                {
                    __w.Write(@"
                            $('.unlimitedassetswarning').removeClass('hide');
                        ");
                }
                // disableEditCheckbox runs once after the switch so the paired ping and Windows
                // options start in a consistent state. It then runs on each click. In each pair,
                // checking one option disables the other, and unchecking it enables the other
                // again. The edit IP trimming runs only when both fields are non-empty.
                __w.Write(@"
                        break;
                }

                disableEditCheckbox();

                $(document).off('keydown', '#acteditscantargetFrm .spinner');
                $(document).on('keydown', '#acteditscantargetFrm .spinner', function (event) {
                    event.preventDefault();
                });
                $('#acteditscantargetFrm .spinner').numeric();
                $('#acteditscantargetFrm .spinner').spinner();
            });

            function HideAll() {
                $('.assetGroup, .SiteAS, .Workgroup, .IPAddress, .assetType, .Schedule, .assetReport, .Recurring, .AdsiOrNetbios, .AdsiPath,  .DomainAS, .Target, .DomainNetbios, .ActiveScanning, .azureSubscription, .office365v2info, .intunev2info').css('display', 'none');
                $('.unlimitedassetswarning').attr('class', 'unlimitedassetswarning hide');
            }

            $("".AddOUFilter"").on('click', function (event) {
                event.preventDefault();
                $(this).closest('tr').after('<tr><td>OU Filter:</td><td><input type=""text"" name=""OUFilter"" style=""width: 230px;"" class=""OUFilter nospecialsigns""/><a href=""#"" class=""deleteinputfieldrow"">&nbsp;<img src=""../../images/delete16.png""/></a></td></tr>');
            });

            $("".AddResourceGroupFilter"").on('click', function (event) {
                event.preventDefault();
                $(this).closest('tr').after('<tr><td>Resource Group Filter:</td><td><input type=""text"" name=""ResourceGroupFilter"" style=""width: 230px;"" class=""ResourceGroupFilter ResourceGroupValidation nospecialsigns""/><a href=""#"" class=""deleteinputfieldrow"">&nbsp;<img src=""../../images/delete16.png""/></a></td></tr>');
            });

            $("".AddSiteFilter"").on('click', function (event) {
                event.preventDefault();
                $(this).closest('tr').after('<tr><td>Site Filter:</td><td><input type=""text"" name=""SiteFilter"" style=""width: 230px;"" class=""SiteFilter nospecialsigns""/><a href=""#"" class=""deleteinputfieldrow"">&nbsp;<img src=""../../images/delete16.png""/></a></td></tr>');
            });

            $(document).on('click', '.deleteinputfieldrow', function (event) {
                event.preventDefault();
                $(this).closest('tr').remove();
            });

            function disableEditCheckbox() {
                if ($('#chPingId').prop('checked') == true) {
                    document.getElementById('chSavePingedId').disabled = true;
                }
                else
                    document.getElementById('chSavePingedId').disabled = false;

                if ($('#chSavePingedId').prop('checked') == true) {
                    document.getElementById('chPingId').disabled = true;
                }
                else
                    document.getElementById('chPingId').disabled = false;

                if ($('#chWindowsId').prop('checked') == true) {
                    document.getElementById('chNewWindowsOnlyId').disabled = true;
                }
                else
                    document.getElementById('chNewWindowsOnlyId').disabled = false;

                if ($('#chNewWindowsOnlyId').prop('checked') == true) {
                    document.getElementById('chWindowsId').disabled = true;
                }
                else
                    document.getElementById('chWindowsId').disabled = false;
            }

            $(document).on('click', '#chPingId', function (e) {
                disableEditCheckbox();
            });
            $(document).on('click', '#chSavePingedId', function (e) {
                disableEditCheckbox();
            });
            $(document).on('click', '#chWindowsId', function (e) {
                disableEditCheckbox();
            });
            $(document).on('click', '#chNewWindowsOnlyId', function (e) {
                disableEditCheckbox();
            });

            $(document).ready(function () {
                $(""#IpstartEdit, #IpendEdit"").keydown(function (event) {
                    if (event.keyCode == 32) {
                        event.preventDefault();
                    }
                });

                $(""#IpstartEdit, #IpendEdit"").focusout(function (event) {
                    if ($(""#IpstartEdit"").val() != '' && $(""#IpendEdit"").val() != '') {
                        var trimmedStartIp = $.trim($(""#IpstartEdit"").val());
                        var trimmedEndIp = $.trim($(""#IpendEdit"").val());
                        $(""#IpstartEdit"").val(trimmedStartIp);
                        $(""#IpendEdit"").val(trimmedEndIp);
                    }
                });
            });

        </script>

        <style>
            .DomainNetbios, .DomainAS, .ActiveScanning, .assetGroup, .SiteAS, .Workgroup, .IPAddress, .assetType, .Schedule, .assetReport, .Recurring, .AdsiOrNetbios, .AdsiPath, .Target {
                display: none;
            }

            .deleteinputfieldrow {
                text-decoration: none !important;
            }

            #scanTimeEdit {
                position: absolute;
                left: 23px;
                margin-bottom: 10px;
                margin-top: -15px;
            }

            @-moz-document url-prefix() {
                #scanTimeEdit {
                    position: absolute;
                    left: 0px;
                    margin-bottom: 10px;
                    margin-top: -15px;
                }
            }

            #acteditscantargetFrm input[type='checkbox'] {
                margin-top: 2px;
            }

            #acteditscantargetFrm .ui-spinner {
                float: left;
            }
        </style>

    ");
                // Index 5 is the edit-target form that carries #acteditscantargetFrm,
                // #hiddenTarget and the Edit-suffixed IP fields.
                parameterContainer.Controls[5].RenderControl(__w);
                __w.Write("\r\n\r\n    \r\n");
            }
            else if (!IsPostBack && (Request["action"] == "AddPreferredDomainController" || Request["action"] == "EditPreferredDomainController"))
            {
                // Adding and editing a preferred domain controller share the control at index 6.
                // No script is emitted for it.
                parameterContainer.Controls[6].RenderControl(__w);
                __w.Write("\r\n");
            }
            else if (!IsPostBack && Request["action"] == "changeExclusionServers")
            {
                // For each server's reason select, the id is cut after its first 20 characters to
                // get the server name, and the comment element is looked up as "comment" plus that
                // name. A value of '-1' shows the comment. Any other value hides and empties it.
                // The #isGlobal handlers repeat the mirroring logic of the edit-exclusion dialog,
                // with off before on.
                __w.Write(@"
    <style type=""text/css"">
        #editExclusionfrm tr {
            border-bottom: solid 1px #cccccc;
        }

        #editExclusionfrm label {
            float: left;
            width: 200px;
        }
    </style>
    <script type=""text/javascript"">
        $(document).off('change', '#isGlobal');
        $(document).on('change', '#isGlobal', function () {
            if ($(this).prop('checked')) $('#chooseScanningServers input:not(""#isGlobal"")').prop('checked', true).parent().parent().css(""background"", ""lightblue"");
            else $('#chooseScanningServers input:not(""#isGlobal"")').prop('checked', false).parent().parent().css(""background"", ""none"");
        });
        $(document).off('change', '#chooseScanningServers input:not(""#isGlobal"")');
        $(document).on('change', '#chooseScanningServers input:not(""#isGlobal"")', function () {
            if ($(this).prop('checked')) {
                $(this).parent().parent().css(""background"", ""lightblue"");
            } else {
                $(this).parent().parent().css(""background"", ""none"");
            }

            if ($('#chooseScanningServers input:not(""#isGlobal""):not(:checked)').length === 0) $('#isGlobal').prop('checked', true);
            else $('#isGlobal').prop('checked', false);
        });

        $(document).off('change', '.assetexclusionreason_multipleservers');
        $(document).on('change', '.assetexclusionreason_multipleservers', function () {
            var id = $(this).attr('id');
            var e = $(this).get(0);
            var value = e.options[e.selectedIndex].value;
            var servername = id.substring(20);
            var comment = document.getElementById(""comment"" + servername);

            if (value != '-1') {
                comment.style.display = 'none';
                comment.value = """";
            } else {
                comment.style.display = 'table-row';
            }
        });

    </script>
    ");
                // Index 7 is the per-server exclusion form. Its select ids and comment ids must
                // follow the naming that the handler above takes apart.
                parameterContainer.Controls[7].RenderControl(__w);
                __w.Write("\r\n");
            }
            else if (!IsPostBack && Request["action"] == "delExclude")
            {
                // Index 8 handles delExclude. It is rendered without script, as the last branch of
                // the chain.
                parameterContainer.Controls[8].RenderControl(__w);
                __w.Write("\r\n");
            }
        }
    }
}

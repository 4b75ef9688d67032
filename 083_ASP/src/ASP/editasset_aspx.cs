/*
 * Renders the asset edit and create form as two content sections of the asset.master layout: one
 * section writes the scripts and styles that drive the form in the browser, the other writes the
 * fields themselves. Field values come from the first row of the master page's DsAsset table,
 * while option lists come from the page's DsStatelist, DsAssetTypes, DsScanservers, DsGroups,
 * DsAllGroups, DsManufacturers and DsModels tables and the master's DsCustomNames table. The
 * request's new parameter switches both sections between create mode and edit mode, changing which
 * controls are written and how saving proceeds. In the browser, Save runs form validation, asks
 * AssetActions.aspx whether the asset's unique key is free, and posts the form only after that
 * check succeeds.
 */
using System;
using System.IO;
using System.Linq;
namespace ASP {
    /// <summary>
    /// Handler type for ~/editasset.aspx. It extends the editasset page class, whose data tables
    /// the render methods read. Implementing IRequiresSessionState makes the ASP.NET session
    /// available to the page while it processes a request.
    /// </summary>
    public class editasset_aspx : global::editasset, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Set after the first construction has built the shared dependency list, so later
        /// instances skip that work; being static, it holds for the life of the application domain.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Dependency list shared by every instance. The constructor assigns it, and
        /// FrameworkInitialize attaches it to each instance; the constructor always runs first, so
        /// the list is assigned before it is used.
        /// </summary>
        private static System.Object __fileDependencies;
        /// <summary>
        /// Sets the page's app-relative path. On the first construction only, it records the files
        /// this page reports as its dependencies: its own markup and code file, plus both master
        /// layouts and their code files.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public editasset_aspx() {
            this.AppRelativeVirtualPath = "~/editasset.aspx";
            if (__initialized == false) {
                // Six entries: this page, asset.master and main.master with their code files, and
                // this page's code file; the array size must match the number of assignments
                // below.
                System.String[] dependencies = new string[6];
                dependencies[0] = "~/editasset.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/editasset.aspx.cs";
                // The paths are converted once into wrapped form here, and FrameworkInitialize
                // later passes that form to AddWrappedFileDependencies on every instance.
                __fileDependencies = this.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
        }
        /// <summary>
        /// Attaches __RenderContent1 as the render delegate of the assethead content container, so
        /// rendering that container calls the method with the container's writer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(__RenderContent1));
        }
        /// <summary>
        /// Writes the head section: response headers, versioned script and stylesheet links, one
        /// inline script, and a style block. Server values are spliced into the script text at
        /// render time, so each branch on Request["new"] or on the scan-server count decides which
        /// JavaScript the browser receives at all, not just which part runs. Anyone editing the
        /// script must keep string and quote boundaries intact across the separate Write calls.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    ");
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            __w.Write("\n    <script src=\"");
            // Each asset URL is the PathPrefix() value followed by a relative path, with the
            // encoded GetWebversion(false) result as its query string. When that value changes,
            // the URL changes, so the browser fetches the file again instead of using its cached
            // copy.
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.smooth-scroll.min.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/lightbox.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <link href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/lightbox.css?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" rel=\"stylesheet\" />\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/globalize.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            // The script first defines three date patterns whose indexes match the nr that
            // checkDate picks: 0 for day/month/year, 1 for month/day/year and 2 for
            // year-month-day, each with a four-digit year. tempid is then set to
            // Math.round(Math.random()*-10000 - 1), an integer from -10001 to -1, so a new asset
            // always has a negative temporary id for image uploads. For example, random 0.25 gives
            // round(-2501) = -2501.
            __w.Write("\" type=\"text/javascript\"></script>\n    <script type=\"text/javascript\">\n\n        var dateRegex = new Array();\n        dateRegex[0] = /^(0?[1-9]|[12][0-9]|3[01])[\\/](0?[1-9]|1[012])[\\/]\\d{4}$/ ; // dd/mm/yy\n        dateRegex[1] = /^(0?[1-9]|1[012])[\\/](0?[1-9]|[12][0-9]|3[01])[\\/]\\d{4}$/ ; // mm/dd/yy\n        dateRegex[2] = /^\\d{4}[-](0?[1-9]|1[012])[-](0?[1-9]|[12][0-9]|3[01])$/ ; // yy-mm-dd\n\n        var tempid;\n\n        $(document).ready(function () {\n            $(\".numeric\").numeric({ altDecimal: \",\"});\n\n            tempid = Math.round(Math.random()*(-10000) - 1);\n            ");
            // In edit mode, tempid is overwritten with the real AssetID from the master's first
            // asset row, written as a quoted string, so the thumbnail and upload URLs built from
            // tempid point at the stored asset. The test is new != "1", so any other value of new,
            // or no value at all, counts as edit mode here.
            if ((((global::editasset)this).Request["new"] != "1")) {
                __w.Write(" tempid = '");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetID"]));
                __w.Write("';");
            }
            // tempid is copied into the hidden tempid input so it is sent with the form. The
            // domain row is shown only while the asset type select holds -1, the value the
            // script's own comments tie to Windows; the select change handler further down repeats
            // the same toggle.
            __w.Write("\n            $('#tempid').val(tempid);\n                  //hide domain if not windows\n                  if ($(\"#assettype\").val() == \"-1\") {\n                    $(\"#rowdomain\").show();\n                } else {\n                    $(\"#rowdomain\").hide();\n                }\n            //serverform\n            \n            ");
            // With exactly one scan server there is nothing to choose, so the row holding the scan
            // server select is hidden. The select is only hidden, not disabled, so its single
            // option is still posted. With zero servers or several, the row stays visible.
            if ((((global::editasset)this).DsScanservers.Rows.Count == 1)) {
                __w.Write("\n            $(\"#scanserver\").closest(\"tr\").hide();\n            ");
            }
            // Each select with the cfMultiSelect class, which the type 12 custom fields below
            // carry, is handed to the LSSlimSelect plugin with a 250px width style.
            __w.Write("\n\n            $('.cfMultiSelect').each(function () {\n                $(this).LSSlimSelect(false, 'width: 250px;');\n            });\n\n     ");
            // Script written only in edit mode. An asset of type -1 has its type select disabled,
            // so its type cannot be changed while editing, and the delete button handler is wired
            // up. In create mode, the else branch instead appends tempid to the upload link.
            if ((((global::editasset)this).Request["new"] != "1")) {
                __w.Write("\n            //Als type=windows dan moeten assetname en domain ingevuld worden (domain zonder spaties, punten),\n            //assetunique = domain\\assetname\\1 \n            if ($(\"#assettype\").val() == \"-1\") {\n\n                $(\"#assettype\").prop(\"disabled\", true);\n\n\n            } else {\n                //hide domain field\n                $(\"#rowdomain\").hide();\n            }\n\n\n            //onclick delete\n            $(\"#deleteasset\").on(\"click\", function (event) {\n                event.preventDefault();\n\n                var assetTypeNumber = $('#assettype').val();\n                var hasAzureRgSelected = (assetTypeNumber && parseInt(assetTypeNumber) === ");
                // The integer values of the CloudAzureRg and CloudAwsEc2vpc enum members are
                // written as numeric literals. The browser compares the parsed asset type against
                // them with ===, and a match adds a warning line to the delete confirmation.
                __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((global::LS.Enums.AssetType.CloudAzureRg)))));
                __w.Write(");\n                var hasAwsVpcSelected = (assetTypeNumber && parseInt(assetTypeNumber) === ");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((int)((global::LS.Enums.AssetType.CloudAwsEc2vpc)))));
                __w.Write(");\n\n                var assetid = ");
                // assetid is written as an unquoted number literal, which is later concatenated
                // onto the delete request URL and used nowhere else in this handler.
                __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetID"]));
                // Each matching warning is appended to the confirmation text after a </br> break,
                // with a warning icon whose path starts with the PathPrefix() value.
                __w.Write(";\n                var message = 'Are you sure you want to delete this asset?';\n\n                if (hasAzureRgSelected) {\n                    message += '</br><img width=\"16\" height=\"16\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/warning.gif\"/> Deleting an Azure Resource Group results in the removal of all associated VM\\'s.';\n                }\n                if (hasAwsVpcSelected) {\n                    message += '</br><img width=\"16\" height=\"16\" src=\"");
                __w.Write(LS.General.PathPrefix());
                // After the user confirms, a full-window overlay and a loading box are appended to
                // the body. Both the success callback and the fail callback remove them, so
                // neither a server-reported error nor a failed request leaves the page blocked.
                __w.Write("images/warning.gif\"/> Deleting an AWS EC2 VPC results in the removal of all associated instances.';\n                }\n\n                CustomConfirmdialog(message, function (data) {\n                    if (data) {\n                        $(\"body\").append(\"<div id='loadingDialog' class='ui-widget-overlay' style='position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001;'></div>\");\n                        $(\"body\").append(\"<div id='loadingDialog2' style='padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009;'><img style='float:left;margin-right:5px;' src='");
                __w.Write(LS.General.PathPrefix());
                // The delete request posts to AssetActions.aspx with action=delete and the id in
                // the query string, and an empty body.
                __w.Write("images/loading.gif' /><div style='float:left;'>Removing asset from database...</div></div>\");\n                        $.post(\"");
                __w.Write(LS.General.PathPrefix());
                // The delete response is parsed as JSON. If its Error flag is set, Emsg is shown
                // and the user stays on the form. Otherwise onbeforeunload is cleared first, so
                // the leave-page prompt defined later does not interrupt the redirect to
                // default.aspx.
                __w.Write("AssetActions.aspx?action=delete&assetid=\" + assetid, \"\", function(data) {\n                            data = JSON.parse(data);\n                            $('#loadingDialog2').remove();\n                            $('#loadingDialog').remove();\n                            if(data.Error) {\n                                CustomAlert(data.Emsg, 'Error', 'error');\n                            }\n                            else {\n                                window.onbeforeunload = null;\n                                window.location = \"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("default.aspx\";\n                            }\n                         }).fail(function (xhr, status, error) {\n                            $('#loadingDialog2').remove();\n                            $('#loadingDialog').remove();\n                            CustomAlert(xhr.responseText, \"error\", \"error\");\n                        });\n                    }\n                    else return false;\n                });\n            });\n      \n      ");
            }
            else {
                // In create mode, the upload link ends with whatever asset id was written at
                // render time, which is empty when no asset row is available. Appending tempid
                // gives a link ending in, for example, assetid=-2501.
                __w.Write("\n            $('#imgUpload').attr('href', $('#imgUpload').attr('href') + tempid);   \n       ");
            }
            // The Save handler runs in a fixed order: jQuery form validation, the date checks,
            // building the unique key, a server uniqueness check, and then the post. If validation
            // or a date check fails, isValid is false and no request is sent.
            __w.Write("\n\n            //onclick Save\n            $(\"#asaveasset\").on(\"click\", function (event) {\n                event.preventDefault();\n                //validation rules\n                var assetType = $(\"#assettype\").val();\n\n                //validate\n                var form = $(\"#");
            __w.Write(this.Page.Form.ClientID);
            // The unique key takes the first rule that fits. Type -1 uses domain\name\1, so CORP
            // and PC01 give CORP\PC01\1. Other types except 208 use the upper-cased MAC, or if
            // that is empty, ip\1. Type 208 needs a three-character manufacturer and a serial,
            // giving for example Mon:ABC:123. If no rule fits, the literal $$$$ is sent. The date
            // loop skips the two relation start-date pickers.
            __w.Write("\");\n                //add no special signs\n                //  $(\"input[type='text']\", form).addClass(\"nospecialsigns\");\n                \n                form.validate();\n                var isValid = form.valid();\n                \n                $('.datepicker:not(#addAssetRelationStartDate, #addUserRelationStartDate)').each(function(e) {\n                    if(!checkDate($(this))) isValid = false;\n                });\n\n                 //Validate PK's (domain/assetname/1) || (ipaddress/1)\n                var assetunique = \"$$$$\";\n                if ($(\"#assettype\").prop(\"value\") == -1) assetunique = $(\"#domain\").prop(\"value\") + \"\\\\\" + $(\"#assetname\").prop(\"value\") + \"\\\\1\";\n                else if ($(\"#assettype\").prop(\"value\") != 208 && $(\"#macaddress\").prop(\"value\") != \"\") assetunique = $(\"#macaddress\").prop(\"value\").toUpperCase();\n                else if ($(\"#assettype\").prop(\"value\") != 208 && $(\"#ipaddress\").prop(\"value\") != \"\") assetunique = $(\"#ipaddress\").prop(\"value\") + \"\\\\1\";\n                else if ($(\"#assettype\").prop(\"value\") == 208 && $(\"#manufacturer\").prop(\"value\").length == 3 && $(\"#serial\").prop(\"value\") != \"\") assetunique = 'Mon:' + $(\"#manufacturer\").prop(\"value\") + ':' + $(\"#serial\").prop(\"value\");\n                if (isValid) {\n                ");
            if ((((global::editasset)this).Request["new"] != "1")) {
                // Before posting in edit mode, the group selections are rewritten. In assetgroups,
                // only options without the notnew class, meaning groups added in this session, are
                // selected. In assetgroupsavailable, only notnew options, meaning groups moved out
                // of the asset, are selected. The two posted lists therefore carry additions and
                // removals. The type select is re-enabled here because disabled controls are left
                // out of serialized form data.
                __w.Write("\n                \n\n                    //select only new groups\n                    $(\"#assetgroups option\").prop(\"selected\", false);\n                    $(\"#assetgroups option:not(.notnew)\").prop(\"selected\", true);\n                    //select groups to delete\n                    $(\"#assetgroupsavailable option\").prop(\"selected\", false);\n                    $(\"#assetgroupsavailable option.notnew\").prop(\"selected\", true);\n                    //show assettype\n                    $(\"#assettype\").prop(\"disabled\", false);\n                    \n                    \n                    //Validate on server\n                    $.post(\"");
                __w.Write(LS.General.PathPrefix());
                // The edit-mode uniqueness check sends the asset type, the computed key, this
                // asset's id and the raw MAC text as form fields.
                __w.Write("AssetActions.aspx?action=checkAssetValidity\", {assettype: assetType, assetunique: assetunique, assetid: ");
                __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetID"]));
                // On success, chksm is derived from the hidden au field that holds the stored
                // unique key. The decimal character codes are joined, the digit string is divided
                // by 15, the first '.' and ',' are removed, and the first 10 characters are kept.
                // For au "AB", codes 65 and 66 give "6566", and 6566/15 = 437.7333…, which gives
                // "4377333333". The form is then posted by AJAX, and when that post succeeds the
                // browser goes to asset.aspx for this id.
                __w.Write(", mac: $(\"#macaddress\").val()}, function(data) {\n                        data = $.parseJSON(data);\n                        if (!data.Error) {\n                            var chksm = $('#au').val();\n                            var chksm2 = '';\n\t                        for(var j = 0; j < chksm.length; j++) {\n\t\t                        chksm2 += chksm.charCodeAt(j);\n\t                        }\n\t\t\n                            $('#chksm').val(((chksm2 / 15) + \"\").replace('.', '').replace(',', '').substring(0, 10));\n                            // Save Dialog\n                            $.post(form.prop(\"action\"), form.serialize(), function(data) {\n                                window.onbeforeunload = null;\n                                window.location = \"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("asset.aspx?assetid=");
                __w.Write(((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetID"]);
                __w.Write("\";\n                            });\n                        }\n                        else {\n                            setErrors(data);\n                        }  \n                    });\n                   \n                ");
            }
            else {
                // Create mode sends the same check without an asset id. The checksum comes back
                // from the server in ReturnValues.Checksum instead of being computed in the
                // browser.
                __w.Write("\n                             //Validate on server\n                $.post(\"");
                __w.Write(LS.General.PathPrefix());
                // The groups are selected and the type re-enabled only after the server accepts
                // the key. The form is then submitted normally, not by AJAX, so the browser
                // follows whatever the server returns for that post. Clearing onbeforeunload just
                // before submitting prevents the leave-page prompt.
                __w.Write("AssetActions.aspx?action=checkAssetValidity\", {assettype: assetType, assetunique: assetunique, mac: $(\"#macaddress\").val()}, function (data) {\n                        data = $.parseJSON(data);\n\n                        if (!data.Error) {//Save\n                            $('#chksm').val(data.ReturnValues.Checksum);\n                            //select only new groups\n                            $(\"#assetgroups option\").prop(\"selected\", false);\n                            $(\"#assetgroups option:not(.notnew)\").prop(\"selected\", true);\n                            //select groups to delete\n                            $(\"#assetgroupsavailable option\").prop(\"selected\", false);\n                            $(\"#assetgroupsavailable option.notnew\").prop(\"selected\", true);\n                            //show assettype\n                            $(\"#assettype\").prop(\"disabled\", false);\n                            // Save Dialog\n                            window.onbeforeunload = null;\n                            form.submit();\n                        } else {\n                            setErrors(data);\n                        }\n                    });\n                    ");
            }
            // setErrors first removes error labels that an earlier attempt left next to the name,
            // IP, MAC and serial fields, so repeated saves do not stack messages. For
            // AssetUniqueExisting, it marks the field chosen by the same order used to build the
            // key. For MacExisting, it always marks the MAC field. A non-empty ReturnValue is
            // treated as the id of the asset already using that MAC and becomes a link to
            // asset.aspx.
            __w.Write("\n                }\n            });\n\n            function setErrors(data) {\n                $(\"#assetname\").parent().find(\".error\").remove();\n                $(\"#ipaddress\").parent().find(\".error\").remove();\n                $(\"#macaddress\").parent().find(\".error\").remove();\n                $(\"#serial\").parent().find(\".error\").remove();\n\n                //display serverside errors\n                if (data.ErrorType == \"AssetUniqueExisting\") {\n                    if ($(\"#assettype\").prop(\"value\") == -1) $(\"#assetname\").parent().append(\"<label class='error' for='assetname' generated='true' style='display: inline-block'>This Assetname already exists in this domain.</label>\");\n                    else if ($(\"#assettype\").prop(\"value\") != 208 && $(\"#macaddress\").prop(\"value\") != \"\") $(\"#macaddress\").parent().append(\"<label class='error' for='macaddress' generated='true' style='display: inline-block'>This MAC address\" + (data.ReturnValue === \"\" ? \"already exists\" : (\"is <a target='_blank' href='");
            __w.Write(LS.General.PathPrefix());
            __w.Write("asset.aspx?AssetID=\" + data.ReturnValue + \"'>already in use</a>\")) + \".</label>\");\n                    else if($(\"#assettype\").prop(\"value\") != 208 && $(\"#ipaddress\").prop(\"value\") != \"\") $(\"#ipaddress\").parent().append(\"<label class='error' for='ipaddress' generated='true' style='display: inline-block'>This Ip address already exists.</label>\");\n                    else if($(\"#assettype\").prop(\"value\") == 208) $(\"#serial\").parent().append(\"<label class='error' for='serial' generated='true' style='display: inline-block'>This combination of Manufacturer and Serial already exists for a monitor.</label>\");\n                }else if (data.ErrorType == \"MacExisting\") {\n                    $(\"#macaddress\").parent().append(\"<label class='error' for='macaddress' generated='true' style='display: inline-block'>This MAC address \" + (data.ReturnValue === \"\" ? \"already exists\" : (\"is <a target='_blank' href='");
            __w.Write(LS.General.PathPrefix());
            __w.Write("asset.aspx?AssetID=\" + data.ReturnValue + \"'>already in use</a>\")) + \".</label>\");\n                }\n            } \n\n            //onchange set checkboxes\n           $(\"#");
            __w.Write(this.Page.Form.ClientID);
            // Changing any select in the form sets checked on every input in the same parent
            // element. Next to the asset type, that input is the lock-against-scanning box, so
            // changing the type locks it. The handler also reapplies the domain row toggle for the
            // newly chosen type.
            __w.Write("\").find(\"select\").on(\"change\", function (event) {\n                $(this).parent().find(\"input\").prop(\"checked\", true);\n\n                //Veld \"domain\" mag enkel zichtbaar zijn als assettype=windows. \n                if ($(\"#assettype\").val() == \"-1\") {\n                    $(\"#rowdomain\").show();\n                } else {\n                    $(\"#rowdomain\").hide();\n                }\n            });\n            $(\"#");
            __w.Write(this.Page.Form.ClientID);
            // A text field or textarea ticks its neighbouring inputs only when its value differs
            // from the one stored in data-lastval when it gained focus. Tabbing through, or typing
            // and then restoring the original text, leaves the lock boxes alone. Until a field has
            // been focused once it has no data-lastval, and nothing is ticked.
            __w.Write("\").find(\"input:text, textarea\").on(\"keyup\", function (event) {\n                if ($(this).attr('data-lastval') != undefined && $(this).val() != $(this).attr('data-lastval')) {\n                    $(this).parent().find(\"input\").prop(\"checked\",true);\n                }\n            });\n\n            $(\"#");
            __w.Write(this.Page.Form.ClientID);
            __w.Write("\").find(\"input:text, textarea\").on(\"focus\", function (event) {\n                $(this).attr('data-lastval', $(this).val());\n            });\n\n            //set datepickers\n            $(\".datepicker\").datepicker({ dateFormat: '");
            // The user's jQuery UI date format and first weekday are written into the datepicker
            // options. checkDate reads the same format string to choose its pattern, so every
            // format other than dd/mm/yy and mm/dd/yy is checked as year-month-day.
            __w.Write(LS.User.Current().JDateFormat);
            __w.Write("', firstDay: '");
            __w.Write(LS.User.Current().Firstdayofweek);
            // A non-empty currency field gets the verror class while its text matches none of
            // three patterns: comma thousands with a dot decimal such as 1,234.56, dot thousands
            // with a comma decimal such as 1.234,56, or a plain number with at most one separator
            // such as 1234.5. The same block sets up the upload dialog, time pickers, autocomplete
            // and a description counter. From 300 characters the counter shows what is left of
            // 450, so 320 characters gives 130 left.
            __w.Write("' });\n            $(\".datepicker\").on(\"change\", function(event) {\n                $(this).parent().find(\"input\").prop(\"checked\", true);\n            });\n\n            //add-remove groups\n\n            $(\"#removegroup\").on(\"click\", function (event) {\n                event.preventDefault();\n                $(\"#assetgroups option:selected:not([value='0'])\").appendTo(\"#assetgroupsavailable\");\n            });\n            $(\"#addgroup\").on(\"click\", function (event) {\n                event.preventDefault();\n                $(\"#assetgroupsavailable option:selected\").appendTo(\"#assetgroups\");\n            });\n            \n            // validate date\n            $(document).on('change', '.datepicker', function(e) {\n                checkDate($(this));\n            });\n            \n            $(document).on('keyup', '.datepicker', function(e) {\n                checkDate($(this));\n            });\n\n            $(document).on('keyup', '.currency', function (e) {\n                if ($(this).val() != \"\" && !isValidCurrencyValue($(this))) {\n                    $(this).addClass('verror');\n                } else $(this).removeClass('verror');\n            });\n\n            function isValidCurrencyValue(inputfield) {\n                value = inputfield.val();\n                if (value != \"\") {\n                    return (\n                        /^-?(?!0+\\.00)(?=.{1,9}(\\.|$))(?!0(?!\\.))\\d{1,3}(\\,\\d{3})*(\\.\\d+)?$/\n                            .test(value) || // '.' before last x digits, all the others ',' between 3 numbers\n                            /^-?(?!0+\\,00)(?=.{1,9}(\\,|$))(?!0(?!\\,))\\d{1,3}(\\.\\d{3})*(\\,\\d+)?$/\n                            .test(value) || // ',' before last x digits, all the others '.' between 3 numbers\n                            /^-?(0|[1-9]\\d*)((\\.|\\,)\\d+)?$/\n                            .test(value) // maximum 1 of '.' or ',', no zero at start unless only number before separator\n                    );\n                }\n             }\n            \n\n            $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\")); //reload iframe FIX\n            $(\"#frfileupload\").dialog({\n                autoOpen: false,\n                title: \"Upload asset image\",\n                width: \"440px\",\n                close: function (event, ui) { UploadImg(event, ui); },\n                modal: true,\n                draggable: false,\n                buttons: {\n                    \"Ok\": function () {\n                        //access iframe trick\n                        $('#frfileupload iframe').contents().find('#btnOKimg').click();\n                        $('#frfileupload iframe').contents().find('#loading').css(\"visibility\", \"visible\");\n\n                    },\n                    \"Cancel\": function () {\n                        $(this).dialog(\"close\");\n                    }\n                }\n            });\n            \n            $(document).off('click', '#imgUpload');\n            $(document).on('click', '#imgUpload', function (event) {\n                event.preventDefault();\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#imgUpload\").attr(\"href\"));\n                $('#frfileupload iframe').contents().find('#btnOKimg').css(\"display\", \"none\");\n                $(\"#frfileupload\").dialog('open');\n            });\n\n            $(\".time\").LSTimePicker();\n            \n            setManufacturerSuggestions();\n            setModelSuggestions();\n        });\n        //END READY\n\n        $(document).on('keyup', '#description', function() {\n            var description = $(\"#description\").val();\n            var counter = 450 - description.length;\n            if (description.length >= 300) {\n                $('#descriptionValidationLabel').text('Description has a 450 character limit! (' + counter + ' character(s) left.)');\n                $('#descriptionValidationLabel').show();\n            } else $('#descriptionValidationLabel').hide();\n        });\n\n        function setManufacturerSuggestions() {\n            var list = new Array();\n            ");
            // Manufacturer suggestions are pushed into the script one string at a time through
            // JavaScriptStringEncode, which escapes quotes and backslashes so a name cannot end
            // the quoted literal. If DsManufacturers is null, the suggestion list is simply empty.
            if ((this.DsManufacturers != null)) {
                
                foreach (string item in this.DsManufacturers) {
                    __w.Write("\n                list.push('");
                    __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(item));
                    __w.Write("');\n            ");
                }
            }
            __w.Write("\n            $( \"#manufacturer\" ).autocomplete({\n              source: list\n            });\n        }\n        \n        function setModelSuggestions() {\n            var list = new Array();\n            ");
            
            // Model suggestions are written the same way. Here there is no null test, so DsModels
            // must be set before the page renders.
            foreach (string item in DsModels) {
                __w.Write("\n                list.push('");
                __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(item));
                __w.Write("');\n            ");
            }
            __w.Write("\n            $( \"#model\" ).autocomplete({\n              source: list\n            }); \n        }\n        \n        function checkDate(inputfield) {\n            //not on addUserRelation addAssetRelation\n            if(inputfield.val() != '') {\n                var nr = 0;\n                switch('");
            // checkDate maps the user's format to a pattern index: dd/mm/yy gives 0, mm/dd/yy
            // gives 1, and anything else gives 2. With dd/mm/yy, 31/12/2020 passes and 12/31/2020
            // fails because 31 is not a month. An empty value always counts as valid. The hint
            // label after the field is toggled too, except for fields inside addUserRelation or
            // addAssetRelation and for purchased and warranty, which get only the verror border.
            __w.Write(LS.User.Current().JDateFormat);
            // closeIframe compares the text it receives with three exact error strings. For each,
            // it shows a message, reloads the iframe and hides its OK button; any other text is
            // treated as a successful upload. watch, defined alongside, polls a field every second
            // and calls its callback once per detected change, then stores the new value so the
            // same change does not fire again.
            __w.Write("') {\n                    case 'dd/mm/yy':\n                        nr = 0;\n                        break;\n                    case 'mm/dd/yy':\n                        nr = 1;\n                        break;\n                    default:\n                        nr = 2;\n                        break;\n                }\n                if(!inputfield.val().match(dateRegex[nr])) {\n                    inputfield.addClass('verror');\n                    if(inputfield.parent().prop(\"id\") != \"addUserRelation\" && inputfield.parent().prop(\"id\") != \"addAssetRelation\" && inputfield.prop(\"id\") != 'purchased' && inputfield.prop(\"id\") != 'warranty')   \n                        inputfield.next().removeClass('hide');\n                    return false;\n                }\n                else {\n                    inputfield.removeClass('verror');\n                     if(inputfield.parent().prop(\"id\") != \"addUserRelation\" && inputfield.parent().prop(\"id\") != \"addAssetRelation\" && inputfield.prop(\"id\") != 'purchased' && inputfield.prop(\"id\") != 'warranty')  \n                         inputfield.next().addClass('hide');\n                    return true;\n                }\n            }\n            else {\n                inputfield.removeClass('verror');\n                if(inputfield.parent().prop(\"id\") != \"addUserRelation\" && inputfield.parent().prop(\"id\") != \"addAssetRelation\" && inputfield.prop(\"id\") != 'purchased' && inputfield.prop(\"id\") != 'warranty')   \n                    inputfield.next().addClass('hide');\n                return true;\n            }\n        }\n        \n        //IE contains fix\n        jQuery.expr[':'].Contains = function (a, i, m) {\n            return (a.textContent || a.innerText || \"\").toUpperCase().indexOf(m[3].toUpperCase()) >= 0;\n        };\n    \n        // handles a change in an html element\n        function watch(targetElement, triggerFunction) {\n            /// store the original html to compare with later\n            var val = targetElement.val();\n            /// start our constant checking function\n            setInterval(function () {\n                /// compare the previous html with the current\n                if (val != targetElement.val()) {\n                    /// trigger our function when a change occurs\n                    triggerFunction();\n                    /// update html so that this doesn't keep triggering\n                    val = targetElement.val();\n                }\n            }, 1000);\n        }\n\n        function UploadImg(event, ui) {\n            //reload iframe\n            $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\n            //var json = $.parseJSON(data);\n            // alert(data);\n        }\n\n\n        function closeIframe(data) {\n\n            if (data == \"error: no file selected\") {\n                CustomAlert(\"please select file\", \"Error\", \"error\");\n                //reload iframe\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\n                $('#frfileupload iframe').contents().find('#btnOKimg').css(\"display\", \"none\");\n            } else if (data == \"Error: during uploading script\") {\n                CustomAlert(\"error during uploading file\", \"Error\", \"error\");\n                //reload iframe\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\n                $('#frfileupload iframe').contents().find('#btnOKimg').css(\"display\", \"none\");\n            } else if (data == \"Error: filesize exeeded\") {\n                CustomAlert(\"Max size exceeded(standard 4MB)\", \"Error\", \"error\");\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\n                $('#frfileupload iframe').contents().find('#btnOKimg').css(\"display\", \"none\");\n            }\n            else {\n                $('#imgInfo').html('<a id=\"imgDel\" href=\"#\"><img alt=\"delete\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/delete.png\"/></a>');\n                $('#assetPicture').attr('src', '");
            __w.Write(LS.General.PathPrefix());
            // After a successful upload, the thumbnail switches to the temporary picture for
            // tempid (temp=1), and its link points to assetpictures/<tempid>(temp).jpg. delimg is
            // reset to 0, undoing a 1 set by the delete handler. The random ddd parameter makes
            // each thumbnail URL different, so the browser does not reuse a cached image.
            __w.Write("images/loading.gif');\n                $('#assetPicture').attr('src', 'Thumbnail.aspx?assetid=' + tempid + '&size=100&temp=1&ddd=' + Math.round(Math.random()*10000));\n                $('#assetPicture').parent().attr('href', '");
            __w.Write(LS.General.PathPrefix());
            // Deleting the picture asks for confirmation, then sets delimg to 1, clears the delete
            // icon and shows the thumbnail with temp=0. The handler itself sends no request; the
            // choice is carried in the delimg field when the form is posted.
            __w.Write("assetpictures/' + tempid + '(temp).jpg');\n                $('#assetPicture').parent().attr('rel', 'lightbox');\n                $('#delimg').val('0');\n                $('#frfileupload').dialog('close');\n            }\n        }\n\n        $(document).on('click', '#imgDel', function(e) {\n            e.preventDefault();\n            CustomConfirmdialog('Are you sure you want to delete this image?', function (data) {\n                if (data) {\n                    $('#delimg').val('1');\n                    $('#imgInfo').html('');\n                    $('#assetPicture').attr('src', '");
            __w.Write(LS.General.PathPrefix());
            // Every navigation away raises a leave-page prompt unless a handler has first set
            // window.onbeforeunload to null, as the save and delete paths do. The timespinner
            // widget works on millisecond timestamps: a step of 60*60*1000 moves one hour, numeric
            // strings are taken as timestamps, other strings go through Globalize.parseDate, and
            // values are shown in the short time pattern t. Stopping a spin triggers change on the
            // input.
            __w.Write("images/loading.gif');\n                    $('#assetPicture').parent().attr('href', '#');\n                    $('#assetPicture').parent().attr('rel', '');\n                    $('#assetPicture').attr('src', 'Thumbnail.aspx?assetid=' + tempid + '&size=100&temp=0&ddd=' + Math.round(Math.random()*10000));\n                }\n                else return false;\n            });\n        });\n        \n        window.onbeforeunload = function() {\n            return \"Continue without saving?\";\n        };\n        \n    $.widget(\"ui.timespinner\", $.ui.spinner, {\n        options: {\n            // seconds\n            step: 60*60 * 1000,\n            // hours\n            page: 60,\n             stop: function( event, ui ) {\n                 $(this).trigger(\"change\");\n             }\n        },\n        _parse: function (value) {\n            if (typeof value === \"string\") {\n                // already a timestamp\n                if (Number(value) == value) {\n                    return Number(value);\n                }\n                return +Globalize.parseDate(value);\n            }\n            return value;\n        },\n\n        _format: function (value) {\n            return Globalize.format(new Date(value), \"t\");\n        }\n    });\n\n    $(document).on('click', '#assetcontent img', function() {\n        $(this).prev().trigger('click');\n    });\n\n    $(document).on('keyup', '#macaddress', function() {\n        $(this).siblings(\".error\").hide();\n     });\n    </script>\n    <style type=\"text/css\">\n        .editablefield {\n            background: url(\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/editArrow.png\") no-repeat scroll right bottom rgba(0, 0, 0, 0);\n        }\n        \n        #assetgroups, #assetgroupsavailable {\n            width: 180px;\n        }\n        .redborder {\n            border: 1px solid red;\n        }\n        .loadingInput {\n            background: #FFF url(\"");
            __w.Write(LS.General.PathPrefix());
            // The hide class moves an element far off screen instead of setting display none.
            // checkDate adds and removes it on the date hint labels that follow the inputs.
            __w.Write("images/loading16.gif\") no-repeat right;\n        }\n        .hide {\n           position: absolute !important;\n           top: -9999px !important;\n           left: -9999px !important;\n        }\n        select.verror {\n            border: 1px solid red;\n        }\n        \n        #addtogroupfrm.verror {\n            margin-left: 10px;\n        }\n        #yellowlabel \n        {\n            background-color: yellow;\n            border: dashed 1px grey;\n            padding: 2px;\n            z-index: 1000;\n        }\n        \n        #tempInput \n        {\n            z-index: 1000;   \n        }\n        \n        #frfileupload iframe {\n            border: none;\n            width: 100%;\n            height: 130px;\n            overflow: hidden;  \n            border:0;\n            width: 100%;\n            height: 100%; \n        }\n        \n    /* UI SPINNER TIME */\n\n    .ui-spinner {\n        display: inline-block;\n        overflow: hidden;\n        padding: 0;\n        position: relative;\n        vertical-align: middle;\n        width: 80px;\n    }\n    .ui-spinner-input {\n        background: none repeat scroll 0 0 transparent;\n        border: medium none;\n        margin: 0px 2px 0px 2px;\n        padding: 0;\n        vertical-align: middle;\n    }\n    .ui-spinner-button {\n        cursor: default;\n        display: block;\n        font-size: 0.5em;\n        height: 50%;\n        margin: 0;\n        overflow: hidden;\n        padding: 0;\n        position: absolute;\n        right: 0;\n        text-align: center;\n        width: 16px;\n        z-index: 97;\n    }\n    .ui-spinner a.ui-spinner-button {\n        border-bottom: medium none;\n        border-right: medium none;\n        border-top: medium none;\n    }\n    .ui-spinner .ui-icon {\n        left: 0;\n        margin-top: -8px;\n        position: absolute;\n        top: 50%;\n    }\n    .ui-spinner-up {\n        top: 0;\n    }\n    .ui-spinner-down {\n        bottom: 0;\n    }\n    span.ui-spinner {\n        background: none repeat scroll 0 0 transparent;\n        overflow: visible;\n    }\n    .ui-spinner .ui-icon-triangle-1-s {\n        background-position: -65px -16px;\n    }\n    \n    .ui-autocomplete {\n        max-height: 300px;\n        overflow-y: auto;\n        overflow-x: hidden;\n    }\n\n    .cfMultiSelect {\n        height: auto;\n    }\n\n    .mcontentpc .verror {\n        white-space: pre;\n    }\n    </style>\n    \n");
        }
        /// <summary>
        /// Attaches __RenderContent2 as the render delegate of the assetdetail content container,
        /// so rendering that container calls the method with its writer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(__RenderContent2));
        }
        /// <summary>
        /// Writes the form body. Most values read DsAsset.Rows[0] inside try blocks whose handlers
        /// do nothing, so an absent row, an absent column or an unconvertible value renders as an
        /// empty field or an unticked box instead of stopping the page. Reads outside those blocks,
        /// such as the edit-mode branches and the custom-field setup, need the data to exist.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n      <div>\n      \n      <div>\n    <table border=\"0\" cellpadding=\"2\" cellspacing=\"0\" bgcolor=\"#FFFFFF\" style=\"width: 435px;\">\n            <tr>\n              <td align=\"left\" valign=\"top\" bgcolor=\"#FFFFFF\">\n                <div class=\"mcontentpc\" style=\"border-right: 1px dotted #E1E1E1;\">\n                  <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\n                   ");
            // The read-only unique key row is written only when an asset row exists, and its value
            // is HTML-encoded.
            if ((((global::assetmaster)this.Master).DsAsset.Rows.Count != 0)) {
                __w.Write("\n                    <tr>\n                      <td height=\"18\" align=\"right\" valign=\"middle\"><strong>Unique key:</strong>&nbsp;</td>\n                      <td height=\"18\" align=\"left\" valign=\"middle\" class=\"stippel\"><span class=\"lgr\">");
                try {
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Assetunique"].ToString()));
                }
                catch (System.Exception) {
                }
                __w.Write("</span></td>\n                    </tr>\n                    ");
            }
            __w.Write("\n                    <tr>\n                      <td align=\"right\" valign=\"top\"><strong>State:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\"><select name=\"state\" id=\"state\"  style=\"width: 220px;\">\n                        ");
            foreach (System.Data.DataRow item in DsStatelist.Rows) {
                // Only a request with no new parameter at all marks the asset's current state as
                // selected. If new has any value, the options are written without a selection and
                // the browser shows the first one.
                if ((Request["new"] == null)) {
                    __w.Write("\n                        <option ");
                    if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["state"].ToString() == item["state"].ToString())) {
                        __w.Write(" selected=\"selected\" ");
                    }
                    __w.Write(" value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(item["state"]));
                    __w.Write("\" >");
                    __w.Write(Server.HtmlEncode(item["statename"].ToString()));
                    __w.Write(" </option>\n                        ");
                }
                else {
                    __w.Write("\n                        <option value=\"");
                    __w.Write(item["state"]);
                    __w.Write("\" >");
                    __w.Write(Server.HtmlEncode(item["statename"].ToString()));
                    __w.Write("</option>\n                        ");
                }
            }
            __w.Write("\n                      </select>\n                   </td>\n                    </tr>\n                    <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Asset Type:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\">\n                            <select name=\"assettype\" id=\"assettype\" style=\"width: 220px;\">\n                  ");
            // counter lets create mode preselect only the first asset type, because the
            // post-increment compares 0 only on the first row. In edit mode the asset's stored
            // type is selected instead.
            int counter = 0;
            foreach (System.Data.DataRow item in DsAssetTypes.Rows) {
                if ((Request["new"] == null)) {
                    __w.Write("\n                  <option ");
                    if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["assettype"].ToString() == item["assettype"].ToString())) {
                        __w.Write(" selected=\"selected\" ");
                    }
                    __w.Write(" value=\"");
                    __w.Write(item["assettype"]);
                    __w.Write("\" >");
                    __w.Write(Server.HtmlEncode(item["assettypename"].ToString()));
                    __w.Write("</option>\n                  ");
                }
                else {
                    __w.Write("\n\n                  <option value=\"");
                    __w.Write(item["assettype"]);
                    __w.Write("\" ");
                    if ((counter++ == 0)) {
                        __w.Write(" selected=\"selected\" ");
                    }
                    __w.Write(" >");
                    __w.Write(Server.HtmlEncode(item["assettypename"].ToString()));
                    __w.Write("</option>\n                  ");
                }
            }
            __w.Write("\n                </select>\n                        <input name=\"assettypelock\" id=\"assettypelock\" type=\"checkbox\"  ");
            try {
                // Lock boxes are ticked when the stored value's text is exactly True, which is how
                // a Boolean prints. A DBNull prints as an empty string and leaves the box
                // unticked, and so does an absent row, whose exception is caught.
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["assettypelock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write("  />\n                        <img src=\"");
            __w.Write(LS.General.PathPrefix());
            // The name input has the required class, so jQuery validation on Save rejects it when
            // empty; the domain input further down has the same class.
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" />\n                      </td>\n                    </tr>\n                               \n                    \n\n                    <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Assetname:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\">\n                        <input name=\"assetname\" type=\"text\" id=\"assetname\" class=\"required stylish\" style=\"width:220px;\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Assetname"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                        <input ");
            // For an existing asset of type -1, the name lock box and its icon are hidden with
            // inline style but are still written, so a ticked box is still posted.
            if (((Request["new"] != "1") 
                        && (((global::assetmaster)this.Master).DsAsset.Rows[0]["assettype"].ToString() == "-1"))) {
                __w.Write("style=\"display: none;\"");
            }
            __w.Write(" name=\"assetnamelock\" id=\"assetnamelock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetNameLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                        <img ");
            if (((Request["new"] != "1") 
                        && (((global::assetmaster)this.Master).DsAsset.Rows[0]["assettype"].ToString() == "-1"))) {
                __w.Write("style=\"display: none;\"");
            }
            __w.Write(" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" /></td>\n                    </tr>\n                    <tr>\n                      <td align=\"right\" valign=\"top\"><strong>IP Address:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\"><input type=\"text\" name=\"ipaddress\" style=\"width:220px;\" id=\"ipaddress\" class=\"ipv4 stylish\" value=\"");
            try {
                // The stored address is parsed and printed back, so only text that IPAddress.Parse
                // accepts appears. Anything else, including an empty value, throws, and the caught
                // exception leaves the field empty.
                __w.Write(System.Net.IPAddress.Parse(((global::assetmaster)this.Master).DsAsset.Rows[0]["ip address"].ToString()).ToString());
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                    </tr>\n                    <tr ");
            // The MAC row is hidden for an existing type -1 asset. Because it is only hidden, its
            // current value and manual flag are still submitted with the form.
            if (((Request["new"] != "1") 
                        && (((global::assetmaster)this.Master).DsAsset.Rows[0]["Assettype"].ToString() == "-1"))) {
                __w.Write("style=\"display: none;\"");
            }
            __w.Write(">\n                        <td align=\"right\" valign=\"top\"><strong>MAC Address:</strong>&nbsp;</td>\n                        <td align=\"left\" class=\"stippel\">\n                            <input type=\"text\" name=\"macaddress\" style=\"width:220px;\" id=\"macaddress\" class=\"mac stylish\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Mac"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                            <input name=\"manualmac\" id=\"manualmac\" type=\"checkbox\" ");
            try {
                // ManualMAC is cast directly to bool. A DBNull value throws InvalidCastException,
                // which is caught, so the box stays unticked.
                if (((bool)(((global::assetmaster)this.Master).DsAsset.Rows[0]["ManualMAC"]))) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/block--pencil.png\" title=\"Manual entry (ignores scanning errors)\" width=\"16\" height=\"16\"/>\n                        </td>\n                    </tr>\n                    <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Manufacturer:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\">\n                      <input class=\"stylish nospecialsigns\" type=\"text\" name=\"manufacturer\" id=\"manufacturer\" style=\"width:220px;\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Manufacturer"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                      <input name=\"manufacturerlock\" id=\"manufacturerlock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["ManufacturerLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                      <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" /></td>\n                    </tr>\n                 \n                    <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Model:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\">\n                        <input class=\"stylish nospecialsigns\"  name=\"model\" type=\"text\" style=\"width:220px;\" id=\"model\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Model"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                        <input name=\"modellock\" id=\"modellock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["ModelLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                      <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" /></td>\n                    </tr> \n                  \n                    <tr id=\"rowdomain\">\n                      <td width=\"90\" align=\"right\" valign=\"top\"><strong>Domain:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\">\n                        <input class=\"required stylish nospecialsigns\" style=\"width: 220px;\" name=\"domain\" type=\"text\" id=\"domain\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Domain"].ToString()));
            }
            catch (System.Exception) {
            }
            // The serial input accepts at most 100 characters. For type 208 it is the second part
            // of the Mon: key that the Save handler builds.
            __w.Write("\" /></td>\n                    </tr> \n                    <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Serial:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\">\n                        <input name=\"serial\" class=\"stylish\"  type=\"text\" style=\"width:220px;\" id=\"serial\" maxlength=\"100\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["serialnumber"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                        <input name=\"SerialnumberLock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["serialnumberLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                        <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" />\n                      </td>\n                    </tr>\n    ");
            // Edit mode adds DNS name and FQDN inputs, then read-only rows for the scanned header
            // fields. Each read-only row is written only when its value is non-empty, so an empty
            // httpserver value writes no Http server row.
            if ((Request["new"] != "1")) {
                __w.Write("\n                    <tr>\n                      <td width=\"90\" align=\"right\" valign=\"top\"><strong>DNS name:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\">\n                        <input name=\"DNSName\" class=\"stylish\" type=\"text\" id=\"DNSName\" style=\"width:220px;\" value=\"");
                try {
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["DNSName"].ToString()));
                }
                catch (System.Exception) {
                }
                __w.Write("\" /></td>\n                    </tr> \n                    <tr>\n                      <td width=\"90\" align=\"right\" valign=\"top\"><strong>FQDN:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\">\n                        <input name=\"FQDN\" class=\"stylish\"  type=\"text\" id=\"FQDN\" style=\"width:220px;\" value=\"");
                try {
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["FQDN"].ToString()));
                }
                catch (System.Exception) {
                }
                __w.Write("\" /></td>\n                    </tr>\n                     ");
                if ((!string.IsNullOrEmpty(((global::assetmaster)this.Master).DsAsset.Rows[0]["sshserver"].ToString()))) {
                    __w.Write("\n                     <tr>\n                      <td align=\"right\" valign=\"top\"><strong>SSH Server:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\" class=\"stippel\">");
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["sshserver"].ToString()));
                    __w.Write("</td>\n                    </tr>");
                }
                if ((!string.IsNullOrEmpty(((global::assetmaster)this.Master).DsAsset.Rows[0]["snmpoid"].ToString()))) {
                    __w.Write("\n                     <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Snmp OID:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\" class=\"stippel\">");
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["snmpoid"].ToString()));
                    __w.Write("</td>\n                    </tr>");
                }
                if ((!string.IsNullOrEmpty(((global::assetmaster)this.Master).DsAsset.Rows[0]["httpserver"].ToString()))) {
                    __w.Write("\n                     <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Http server:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\" class=\"stippel\">");
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["httpserver"].ToString()));
                    __w.Write("</td>\n                    </tr>");
                }
                if ((!string.IsNullOrEmpty(((global::assetmaster)this.Master).DsAsset.Rows[0]["httptitle"].ToString()))) {
                    __w.Write("\n                     <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Http title:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\" class=\"stippel\">");
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["httptitle"].ToString()));
                    __w.Write("</td>\n                    </tr>");
                }
                if ((!string.IsNullOrEmpty(((global::assetmaster)this.Master).DsAsset.Rows[0]["httpsserver"].ToString()))) {
                    __w.Write("\n                     <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Https server:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\" class=\"stippel\">");
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["httpsserver"].ToString()));
                    __w.Write("</td>\n                    </tr>");
                }
                if ((!string.IsNullOrEmpty(((global::assetmaster)this.Master).DsAsset.Rows[0]["smtpheader"].ToString()))) {
                    __w.Write("\n                     <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Smtp header:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\" class=\"stippel\">");
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["smtpheader"].ToString()));
                    __w.Write("</td>\n                    </tr>");
                }
                if ((!string.IsNullOrEmpty(((global::assetmaster)this.Master).DsAsset.Rows[0]["ftpheader"].ToString()))) {
                    __w.Write("\n                     <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Ftp header:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\" class=\"stippel\">");
                    __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["ftpheader"].ToString()));
                    __w.Write("</td>\n                    </tr>");
                }
            }
            // PreventCleanup uses the same True-text test as the lock boxes. Its label is tied to
            // the box through for, so clicking the text toggles it.
            __w.Write("\n\n                    <tr>\n                        <td align=\"right\" valign=\"top\"><input id=\"PreventCleanup\" name=\"PreventCleanup\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["PreventCleanup"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write("/>&nbsp;</td>\n                        <td align=\"left\" style=\"max-width:320px; white-space: nowrap;\" class=\"stippel\"><label for=\"PreventCleanup\"><strong>Not affected by cleanup options</strong></label></td>\n                    </tr>\n                    <tr>\n                        <td align=\"right\" valign=\"top\"><label for=\"lockSystemSKU\"><strong>SystemSKU: &nbsp;</strong></label></td>\n                        <td align=\"left\" style=\"max-width:320px; white-space: nowrap;\" class=\"stippel\">\n                            <input name=\"systemSKU\" type=\"text\" style=\"width:220px;\" class=\"stylish\" id=\"systemSKU\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["SystemSKU"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                            <input type=\"checkbox\" name=\"lockSystemSKU\" id=\"lockSystemSKU\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["LockSystemSKU"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write("/>&nbsp;\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" />\n                        </td>\n                    </tr>\n                    <tr>\n                      <td align=\"right\" valign=\"top\"><strong>Scan server:</strong>&nbsp;</td>\n                      <td align=\"left\" style=\"white-space: wrap;max-width:320px\" >\n                          <select name=\"scanserver\" id=\"scanserver\" style=\"width: 220px;\">\n                              ");
            foreach (System.Data.DataRow item in DsScanservers.Rows) {
                __w.Write("\n                                        <option ");
                try {
                    // A server option is selected when its name equals the asset's Scanserver
                    // after both are lower-cased with ToLowerInvariant, so SCAN01 matches scan01.
                    // If no option matches, or the read throws, the browser selects the first
                    // option.
                    if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["Scanserver"].ToString().ToLowerInvariant() == item["Servername"].ToString().ToLowerInvariant())) {
                        __w.Write(" selected=\"selected\" ");
                    }
                }
                catch {
                }
                __w.Write(" value=\"");
                __w.Write(Server.HtmlEncode(item["Servername"].ToString()));
                __w.Write("\">");
                __w.Write(Server.HtmlEncode(item["Servername"].ToString()));
                __w.Write("</option>\n                                 ");
            }
            __w.Write("\n                             \n                          </select>\n                         \n                      </td>\n                    </tr>  \n                  </table>\n                </div>\n                <table border=\"0\" cellspacing=\"0\" cellpadding=\"10\" style=\"border-right: 1px dotted #E1E1E1; margin-bottom: 30px;\">\n                  <tr>\n                    <td valign=\"top\"><strong><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/tag-label.png\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> Asset groups</strong><br />\n                      <select name=\"assetgroups\" id=\"assetgroups\" size=\"12\" multiple=\"multiple\">\n                        ");
            foreach (System.Data.DataRow row in DsGroups.Rows) {
                // Current groups come from DsGroups, skipping id 0, and carry the notnew class
                // that the save handler uses to tell original members from additions. The (int)
                // cast needs every assetgroupid to be a non-null integer. A fixed Default group
                // option with value 0 is appended last, and the remove button's selector excludes
                // value 0, so it never leaves the list.
                if ((((int)(row["assetgroupid"])) != 0)) {
                    __w.Write("\n                        <option value=\"");
                    __w.Write(row["assetgroupid"]);
                    __w.Write("\" title=\"");
                    __w.Write(Server.HtmlEncode(row["assetgroup"].ToString()));
                    __w.Write("\" class=\"notnew\">");
                    __w.Write(Server.HtmlEncode(row["assetgroup"].ToString()));
                    __w.Write("</option>\n                        ");
                }
            }
            __w.Write("\n                        <option value=\"0\">Default group</option>\n                      </select></td>\n                    <td><a href=\"#\" class=\"btn\" id=\"removegroup\">&gt;&gt;</a><br />\n                      <br />\n                    <a href=\"#\" class=\"btn\" id=\"addgroup\">&lt;&lt;</a></td>\n                    <td valign=\"top\"><strong><img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/tag-label.png\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> Available groups</strong><br />\n                \n                      <select name=\"assetgroupsavailable\" id=\"assetgroupsavailable\" size=\"10\" multiple=\"multiple\">\n                        ");
            // Available groups come from DsAllGroups, again skipping id 0, and have no notnew
            // class. The add and remove buttons move selected options between the two lists in the
            // browser without sending any request.
            foreach (System.Data.DataRow row in DsAllGroups.Rows) {
                if ((((int)(row["assetgroupid"])) != 0)) {
                    __w.Write("\n                        <option title=\"");
                    __w.Write(Server.HtmlEncode(row["assetgroup"].ToString()));
                    __w.Write("\" value=\"");
                    __w.Write(row["assetgroupid"]);
                    __w.Write("\">");
                    __w.Write(Server.HtmlEncode(row["assetgroup"].ToString()));
                    __w.Write("</option>\n                        ");
                }
            }
            __w.Write("\n                      </select>\n                  \n                      <br/>");
            // The link to group configuration is written only for users who hold the
            // ConfigureAssetGroups permission.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.ConfigureAssetGroups)) {
                __w.Write("<div style=\"float:right\"><a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("configuration/AssetGroups/\" class=\"sml\">edit groups</a></div>");
            }
            __w.Write("\n                      </td>\n                  </tr>\n                </table>\n          \n                ");
            // Relation editing is produced by executing the EditRelations page, whose path is
            // built from the PathPrefix() value, with the request's assetid passed in its query
            // string.
            Server.Execute((LS.General.PathPrefix() + ("Asset/Relations/EditRelations.aspx?AssetID=" + Request["assetid"])));
            // The description textarea's maxlength of 450 matches the limit that the keyup counter
            // in the script reports.
            __w.Write("\n\n                <div style=\"margin-left: 10px; margin-bottom: 15px; position: relative; height: 140px; margin-top: 35px;\">\n                    <div style=\"width: 730px; position: absolute;\">\n                        <div style=\"float: left;\">\n                            <strong>Description: </strong><br />\n                \n                            <div>\n                            <textarea class=\"stylish\" name=\"description\" id=\"description\" cols=\"39\" rows=\"5\" maxlength=\"450\">");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Description"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("</textarea>\n                            <br/>\n                            <input id=\"descriptionlock\" name=\"descriptionlock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["DescriptionLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                            <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" /><br />\n                            </div>\n                            <span id=\"descriptionValidationLabel\" style=\"color: tomato; display: none;\"></span>\n                        </div>\n\n                        <div style=\"float: left; margin-left: 30px;\">\n                            <strong>Comments: </strong><br />\n                \n                            <div>\n                            <textarea class=\"stylish\" name=\"comments\" id=\"comments\" cols=\"39\" rows=\"5\">");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["comments"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("</textarea>\n                            </div>\n                        </div>\n                    </div>\n                </div>\n</td>\n              <td align=\"center\" valign=\"top\" bgcolor=\"#FFFFFF\"><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"min-width: 275px;\"> \n                   \n                  \n               <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Purchased:</strong>&nbsp;</td>\n                  <td align=\"left\" class=\"stippel\">\n                    <input name=\"purchased\" style=\"width:84px;\" class=\"stylish datepicker\" type=\"text\" id=\"purchased\" value=\"");
            try {
                // Date fields are filled with EditAsset.FormatDateTime applied to the stored text.
                // Any exception, such as an absent column, leaves the field empty.
                __w.Write(LS.WS.EditAsset.FormatDateTime(((global::assetmaster)this.Master).DsAsset.Rows[0]["PurchaseDate"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\"/> \n                    <input name=\"PurchaseDateLock\" id=\"PurchaseDateLock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["PurchaseDateLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" />\n                  </td>\n                </tr>              \n                <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Warranty:</strong>&nbsp;</td>\n                  <td align=\"left\" class=\"stippel\">\n                    <input name=\"warranty\" class=\"stylish datepicker\" style=\"width:84px;\" type=\"text\" id=\"warranty\" value=\"");
            try {
                __w.Write(LS.WS.EditAsset.FormatDateTime(((global::assetmaster)this.Master).DsAsset.Rows[0]["Warrantydate"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\"/>\n                    <input name=\"WarrantyDateLock\" id=\"WarrantyDateLock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["WarrantyDateLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" />\n                  </td>\n                </tr>   \n                \n                    <tr style=\"white-space: nowrap;\">\n                      <td width=\"84\" align=\"right\" valign=\"top\"><strong>Contact:</strong>&nbsp;</td>\n                      <td align=\"left\" class=\"stippel\">\n                        <input name=\"contact\" class=\"stylish\" type=\"text\" id=\"contact\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Contact"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                        <input name=\"contactlock\" id=\"contactlock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["ContactLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                      <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" /></td>\n                    </tr>\n                  \n              <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Location:</strong>&nbsp;</td>\n                <td align=\"left\" class=\"stippel\">\n                    <input name=\"location\" class=\"stylish\" type=\"text\" id=\"location\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Location"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" />\n                    <input name=\"locationlock\" id=\"locationlock\" type=\"checkbox\" ");
            try {
                if ((((global::assetmaster)this.Master).DsAsset.Rows[0]["LocationLock"].ToString() == "True")) {
                    __w.Write(" checked=\"checked\" ");
                }
            }
            catch (System.Exception) {
            }
            __w.Write(" />\n                  <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"Lock against scanning\" width=\"16\" height=\"16\" /></td>\n                </tr> \n               <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Building:</strong>&nbsp;</td>\n                 <td align=\"left\" class=\"stippel\">\n                    <input name=\"building\" class=\"stylish\" type=\"text\" id=\"building\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Building"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" /></td>\n                </tr>              \n               <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Department:</strong>&nbsp;</td>\n                 <td align=\"left\" class=\"stippel\">\n                    <input name=\"department\" class=\"stylish\" type=\"text\" id=\"department\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Department"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" /></td>\n                </tr>              \n                <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Branch Office:</strong>&nbsp;</td>\n                  <td align=\"left\" class=\"stippel\">\n                    <input name=\"branchoffice\" class=\"stylish\" type=\"text\" id=\"branchoffice\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Branchoffice"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" /></td>\n                </tr>              \n               <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Barcode:</strong>&nbsp;</td>\n                 <td align=\"left\" class=\"stippel\">\n                    <input name=\"barcode\" type=\"text\" class=\"stylish\" id=\"barcode\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["BarCode"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" /></td>\n                </tr>              \n                <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Order:</strong>&nbsp;</td>\n                  <td align=\"left\" class=\"stippel\">\n                    <input name=\"order\" type=\"text\" id=\"order\" class=\"stylish\" value=\"");
            try {
                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["OrderNumber"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" /></td>\n                </tr>              \n              <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Last patched:</strong>&nbsp;</td>\n                <td align=\"left\" class=\"stippel\">\n                    <input name=\"lastpatched\" type=\"text\" class=\"stylish datepicker\" id=\"lastpatched\" style=\"width:84px;\" value=\"");
            try {
                __w.Write(LS.WS.EditAsset.FormatDateTime(((global::assetmaster)this.Master).DsAsset.Rows[0]["LastPatched"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\"/></td>\n                </tr>              \n                <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Last backup:</strong>&nbsp;</td>\n                  <td align=\"left\" class=\"stippel\">\n                    <input name=\"lastbackup\" type=\"text\" class=\"stylish datepicker\" id=\"lastbackup\" style=\"width:84px;\" value=\"");
            try {
                __w.Write(LS.WS.EditAsset.FormatDateTime(((global::assetmaster)this.Master).DsAsset.Rows[0]["LastFullbackup"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\"/></td>\n                </tr>              \n                <tr style=\"white-space: nowrap;\">\n                  <td width=\"84\" align=\"right\" valign=\"top\"><strong>Last image:</strong>&nbsp;</td>\n                  <td align=\"left\" class=\"stippel\">\n                    <input name=\"lastimage\" type=\"text\" class=\"stylish datepicker\" id=\"lastimage\" style=\"width:84px;\" value=\"");
            try {
                __w.Write(LS.WS.EditAsset.FormatDateTime(((global::assetmaster)this.Master).DsAsset.Rows[0]["LastFullimage"].ToString()));
            }
            catch (System.Exception) {
            }
            __w.Write("\" /></td>\n                </tr>              \n               \n              </table>\n\n                <div align=\"center\" style=\"margin-top: 15px; position: relative\">\n                    ");
            {
                {
                    // The picture check builds a server-relative path: the literal
                    // assetpictures\void when new is 1, and otherwise assetpictures\<AssetID>.jpg,
                    // for example assetpictures\42.jpg. The thumbnail links to the full picture in
                    // the lightbox, and the delete icon appears, only when Server.MapPath of that
                    // path names an existing file.
                    string assetPictureUrl = "assetpictures\\void";
                    if ((Request["new"] != "1")) {
                        assetPictureUrl = ("assetpictures\\" 
                                    + (((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetID"] + ".jpg"));
                    }
                    __w.Write("\n                    <a ");
                    if (File.Exists(Server.MapPath(assetPictureUrl))) {
                        __w.Write("href=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("assetpictures/");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetID"]));
                        __w.Write(".jpg\" rel=\"lightbox\" ");
                    }
                    else {
                        __w.Write(" href=\"#\" ");
                    }
                    // The thumbnail URL carries the encoded AssetID. When reading it throws,
                    // -9999999 is written instead, so the URL still carries a number.
                    __w.Write(">\n                        <img src=\"Thumbnail.aspx?assetid=");
                    try {
                        __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetID"]));
                    }
                    catch {
                        __w.Write("-9999999");
                    }
                    __w.Write("&size=100&ddd=");
                    // System.Random.Next(0, 10000) returns 0 to 9999 for ddd, the same parameter
                    // the script adds when it later changes the thumbnail.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(new System.Random().Next(0, 10000)));
                    __w.Write("\" alt=\"\"  hspace=\"6\" class=\"picbox\" id=\"assetPicture\" />\n                    </a>\n                    <br />\n                    <div>\n                        <p id=\"imgInfo\" style=\"width: 16px;\">");
                    if (File.Exists(Server.MapPath(assetPictureUrl))) {
                        __w.Write("<a id=\"imgDel\" href=\"#\"><img alt=\"delete\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/delete16.png\"/></a>");
                    }
                    // The upload link's assetid stays empty when the read throws; in create mode
                    // the script then appends tempid to it.
                    __w.Write("</p>\n                        <a id=\"imgUpload\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("AssetActions.aspx?action=imgupload&assetid=");
                    try {
                        __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["AssetID"]));
                    }
                    catch {
                    }
                    __w.Write("\" class=\"btn\">Upload</a>\n                    </div>\n                    <div id=\"frfileupload\">\n                        <iframe marginheight=\"0\" marginwidth=\"0\" frameborder=\"0\"></iframe>\n                    </div>\n                    <input type=\"hidden\" id=\"delimg\" name=\"delimg\" value=\"0\"/>\n                </div>\n            \n            </td>\n              <td align=\"center\" valign=\"top\" bgcolor=\"#FFFFFF\" class=\"stipleft\">\n                  <table id=\"customfieldstable1\" width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\n                ");
                    {
                        {
                            {
                                {
                                    {
                                        {
                                            {
                                                {
                                                    {
                                                        {
                                                            {
                                                                int i;
                                                                // Twenty custom-field rows are written, for i from 1
                                                                // to 20. Row i uses DsCustomNames row i-1 and the
                                                                // asset column Custom<i>, so DsCustomNames needs at
                                                                // least twenty rows, each with a numeric Type, or
                                                                // the render stops with an exception.
                                                                for (i = 1; (i < 21); i = (i + 1)) {
                                                                    __w.Write("\n              \n                <tr>\n                  <td width=\"84\" align=\"right\" valign=\"top\" style=\"white-space: nowrap; vertical-align: middle;\">\n                        ");
                                                                    string displayName = ((global::assetmaster)this.Master).DsCustomNames.Rows[(i - 1)]["Displayname"].ToString();
                                                                    __w.Write("\n                        <strong>");
                                                                    // A blank display name falls back to Custom followed
                                                                    // by a two-digit number: i=3 gives Custom03, and
                                                                    // i=12 gives Custom12.
                                                                    __w.Write(Server.HtmlEncode(((displayName == "") 
                                                                                        ? ("Custom" + ((i > 9) 
                                                                                             ? "" 
                                                                                             : "0") + i.ToString()) : displayName)));
                                                                    __w.Write(":</strong>\n                  </td>\n                  <td align=\"left\" class=\"stippel\" style=\"white-space: nowrap;\">\n                    ");
                                                                    int fieldType = int.Parse(((global::assetmaster)this.Master).DsCustomNames.Rows[(i - 1)]["Type"].ToString());
                                                                    __w.Write("\n                    <div ");
                                                                    // Date, radio and time fields (types 2, 5 and 9) get
                                                                    // a wrapper div fixed at 250px wide.
                                                                    if (new System.Collections.Generic.List<int>() {
                                                                                2,
                                                                    5,
                                                                    9}.Contains(fieldType)) {
                                                                        __w.Write("style=\"width: 250px;\"");
                                                                    }
                                                                    __w.Write(">\n                    ");
                                                                    // valuesOfList splits the configured Values text on
                                                                    // commas without trimming the pieces.
                                                                    // allCurrentCustomAssetValues trims the whole stored
                                                                    // Custom<i> text before splitting it the same way,
                                                                    // and it is an empty list when there is no asset
                                                                    // row, so nothing is preselected. The multi-select
                                                                    // compares each trimmed option with these stored
                                                                    // pieces: configured a, b, c against stored a,b
                                                                    // selects a and b, but stored a, b matches only a.
                                                                    string[] valuesOfList = ((global::assetmaster)this.Master).DsCustomNames.Rows[(i - 1)]["Values"].ToString().Split(',');
                                                                    System.Collections.Generic.List<string> allCurrentCustomAssetValues = ((((global::assetmaster)this.Master).DsAsset.Rows.Count > 0) 
                                                                                    ? ((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString().Trim().Split(',').ToList() : new System.Collections.Generic.List<string>());
                                                                    // The switch parses Type again. Each case writes a
                                                                    // control named customfield<i>, so the posted name
                                                                    // carries the field number i.
                                                                    switch (int.Parse(((global::assetmaster)this.Master).DsCustomNames.Rows[(i - 1)]["Type"].ToString())) {
                                                                        case 0:
                                                                            __w.Write("\n                                    <input name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" type=\"text\" id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" class=\"stylish\" style=\"width:250px;\" maxlength=\"255\" value=\"");
                                                                            try {
                                                                                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString()));
                                                                            }
                                                                            catch (System.Exception) {
                                                                            }
                                                                            __w.Write("\" />\n                                ");
                                                                            break;
                                                                        case 1:
                                                                            __w.Write("\n                                    <textarea name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" multiple=\"true\" rows=\"5\" type=\"text\" class=\"stylish\" id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" style=\"width:228px;\"  maxlength=\"255\">");
                                                                            try {
                                                                                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString()));
                                                                            }
                                                                            catch (System.Exception) {
                                                                            }
                                                                            __w.Write("</textarea>\n                                ");
                                                                            break;
                                                                        // Date custom fields get the datepicker class, so
                                                                        // the Save date check and the change and keyup
                                                                        // handlers that call checkDate apply to them. The
                                                                        // label right after the input is the hint that
                                                                        // checkDate shows or hides.
                                                                        case 2:
                                                                            __w.Write("\n                                        <input class=\"datepicker stylish\" type=\"text\" name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" style=\"width:100px;\" value=\"");
                                                                            try {
                                                                                __w.Write(LS.WS.EditAsset.FormatDateTime(((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString()));
                                                                            }
                                                                            catch (System.Exception) {
                                                                            }
                                                                            __w.Write("\"/>\n                                        <label style=\"width: 65px; color:red;\" class=\"hide\">Please enter a valid date.</label>\n                                 ");
                                                                            break;
                                                                        case 3:
                                                                            __w.Write("\n                                    <input type=\"checkbox\" style=\"margin-left: 1px;\" name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" ");
                                                                            try {
                                                                                // A custom checkbox is ticked only when the stored
                                                                                // text is exactly yes. Any other text, or a read
                                                                                // that throws, leaves it unticked.
                                                                                if ((((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString() == "yes")) {
                                                                                    __w.Write("checked=\"checked\"");
                                                                                }
                                                                            }
                                                                            catch (System.Exception) {
                                                                            }
                                                                            __w.Write("/>\n                                ");
                                                                            break;
                                                                        case 5:
                                                                            // Radio buttons share the name customfield<i> and
                                                                            // get ids customfield<i>r<j>, which their labels
                                                                            // reference through for. For example, field 7's
                                                                            // third option is customfield7r2. The trimmed option
                                                                            // is compared with the trimmed stored value to
                                                                            // decide which one is checked.
                                                                            for (int j = 0; (j < valuesOfList.Length); j = (j + 1)) {
                                                                                __w.Write("<div style=\"width:250px; float: left; margin-bottom: 5px; min-height: 15px;\"><input type=\"radio\" style=\"margin-left: 1px; float: left;\" name=\"customfield");
                                                                                __w.Write(i);
                                                                                __w.Write("\" value=\"");
                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(valuesOfList[j]));
                                                                                __w.Write("\" id=\"customfield");
                                                                                __w.Write(i);
                                                                                __w.Write("r");
                                                                                __w.Write(j);
                                                                                __w.Write("\" ");
                                                                                try {
                                                                                    if ((((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString().Trim() == valuesOfList[j].ToString(System.Globalization.CultureInfo.InvariantCulture).Trim())) {
                                                                                        __w.Write("checked=\"checked\"");
                                                                                    }
                                                                                }
                                                                                catch (System.Exception) {
                                                                                }
                                                                                __w.Write("/><label style=\"margin-right: 10px; margin-left:2px; clear:none; display:block;\" for=\"customfield");
                                                                                __w.Write(i);
                                                                                __w.Write("r");
                                                                                __w.Write(j);
                                                                                __w.Write("\">");
                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(valuesOfList[j]));
                                                                                __w.Write("</label></div>");
                                                                            }
                                                                            break;
                                                                        case 4:
                                                                            __w.Write("\n                                   <select id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" style=\"max-width:250px; width: 250px;\">\n                                       <option value=\"\">None selected...</option>\n                                       ");
                                                                            // The dropdown starts with an empty None selected
                                                                            // option. When no configured option matches the
                                                                            // stored value, that empty option is the one the
                                                                            // browser shows and posts.
                                                                            for (int j = 0; (j < valuesOfList.Length); j = (j + 1)) {
                                                                                __w.Write("\n                                              <option value=\"");
                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(valuesOfList[j]));
                                                                                __w.Write("\" ");
                                                                                try {
                                                                                    if ((valuesOfList[j].Trim() == ((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString().Trim())) {
                                                                                        __w.Write(" selected=\'selected\'");
                                                                                    }
                                                                                }
                                                                                catch (System.Exception) {
                                                                                }
                                                                                __w.Write(">");
                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(valuesOfList[j]));
                                                                                __w.Write("</option>\n                                          ");
                                                                            }
                                                                            __w.Write("\n                                   </select>\n                               ");
                                                                            break;
                                                                        // Currency fields place the current culture's symbol
                                                                        // according to CurrencyPositivePattern. Patterns 0
                                                                        // ($n) and 2 ($ n) put it before the input, and 1
                                                                        // (n$) and 3 (n $) put it after. Under en-US, which
                                                                        // uses pattern 0, the dollar sign comes before the
                                                                        // box. The input's currency class turns on the keyup
                                                                        // pattern check in the script.
                                                                        case 7:
                                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(((System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyPositivePattern == 0) 
                                                                                            || (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyPositivePattern == 2)) ? System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol : ""));
                                                                            __w.Write("&nbsp;<input class=\"currency stylish\" name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\"  type=\"text\" id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" style=\"width:100px;\" maxlength=\"20\" value=\"");
                                                                            try {
                                                                                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString()));
                                                                            }
                                                                            catch (System.Exception) {
                                                                            }
                                                                            __w.Write("\" />&nbsp;");
                                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(((System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyPositivePattern == 1) 
                                                                                            || (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyPositivePattern == 3)) ? System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol : ""));
                                                                            break;
                                                                        case 8:
                                                                            // Numeric fields get the numeric class, which the
                                                                            // ready handler binds to the numeric plugin with a
                                                                            // comma accepted as an alternative decimal
                                                                            // separator.
                                                                            __w.Write("\n                                    <input class=\"numeric stylish\" name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" type=\"text\" id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" style=\"width:110px;\" maxlength=\"255\" value=\"");
                                                                            try {
                                                                                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString()));
                                                                            }
                                                                            catch (System.Exception) {
                                                                            }
                                                                            __w.Write("\" />\n                                ");
                                                                            break;
                                                                        case 9:
                                                                            // Time fields get the time class that LSTimePicker
                                                                            // is applied to on ready. The label after the input
                                                                            // is an Invalid Time hint that starts hidden.
                                                                            __w.Write("\n                                    <input class=\"time stylish\" name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" style=\"width: 80px;\" value=\"");
                                                                            try {
                                                                                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString()));
                                                                            }
                                                                            catch (System.Exception) {
                                                                            }
                                                                            __w.Write("\"/>\n                                    <label style=\"width: 65px; color:red;\" class=\"hide\">Invalid Time.</label>\n                                ");
                                                                            break;
                                                                        case 12:
                                                                            // Multi-select fields carry cfMultiSelect and a rel
                                                                            // attribute naming their own field. Each option is
                                                                            // selected when its trimmed text is among the stored
                                                                            // pieces described above.
                                                                            __w.Write("\n                                    <select id=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" style=\"max-width:177px;\" class=\"cfMultiSelect\" rel=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\" multiple>\n                                        ");
                                                                            for (int j = 0; (j < valuesOfList.Length); j = (j + 1)) {
                                                                                __w.Write("\n                                            <option value=\"");
                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(valuesOfList[j]));
                                                                                __w.Write("\" ");
                                                                                try {
                                                                                    if (allCurrentCustomAssetValues.Contains(valuesOfList[j].Trim())) {
                                                                                        __w.Write(" selected=\'selected\'");
                                                                                    }
                                                                                }
                                                                                catch (System.Exception) {
                                                                                }
                                                                                __w.Write(">");
                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(valuesOfList[j]));
                                                                                __w.Write("</option>\n                                        ");
                                                                            }
                                                                            __w.Write("\n                                    </select>\n                                ");
                                                                            break;
                                                                        // Every type not listed above, including 6, 10 and
                                                                        // 11, is written as a text input with the customLink
                                                                        // class.
                                                                        default:
                                                                            __w.Write("\n                                <input class=\"customLink stylish\" type=\"text\" style=\"color:#0084B4; width:250px;\" name=\"customfield");
                                                                            __w.Write(i);
                                                                            __w.Write("\"id=\"Text1\" style=\"width:175px;\" maxlength=\"255\" value=\"");
                                                                            try {
                                                                                __w.Write(Server.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0][("Custom" + i)].ToString()));
                                                                            }
                                                                            catch (System.Exception) {
                                                                            }
                                                                            __w.Write("\"/>\n                               ");
                                                                            break;
                                                                    }
                                                                    // When the field has Info text, an info icon is
                                                                    // added, and its rel attribute holds a 1 followed by
                                                                    // the encoded text.
                                                                    if ((((global::assetmaster)this.Master).DsCustomNames.Rows[(i - 1)]["Info"].ToString() != "")) {
                                                                        __w.Write("\n                            <span><img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
                                                                        __w.Write(LS.General.PathPrefix());
                                                                        __w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1");
                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)this.Master).DsCustomNames.Rows[(i - 1)]["Info"].ToString()));
                                                                        __w.Write("\"/></span>\n                        ");
                                                                    }
                                                                    __w.Write("\n                    </div>\n                  </td>\n                </tr>\n                ");
                                                                }
                                                                __w.Write("\n                \n              </table>");
                                                                // The link for editing display names is written only
                                                                // for users who hold the ConfigureAssetGroups
                                                                // permission.
                                                                if (LS.User.Current().IsInRole(LS.Enums.Permission.ConfigureAssetGroups)) {
                                                                    __w.Write("<div style=\"float:right\"><a href=\"");
                                                                    __w.Write(LS.General.PathPrefix());
                                                                    __w.Write("Configuration/AssetPages/#customfields\" class=\"sml\">edit display names</a></div>");
                                                                }
                                                                __w.Write("\n              </td>\n      </tr>\n    </table>\n    </div>\n\n    </div>\n    <input type=\"hidden\" id=\"tempid\" name=\"tempid\"/>\n    <input type=\"hidden\" id=\"chksm\" name=\"chksm\"/>\n    ");
                                                                // The hidden au field holding the stored unique key
                                                                // is written only in edit mode, where the Save
                                                                // handler derives chksm from it. tempid and chksm
                                                                // are written empty and filled in by the script.
                                                                if ((Request["new"] != "1")) {
                                                                    __w.Write("\n    <input type=\"hidden\" id=\"au\" name=\"au\" value=\"");
                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(((global::assetmaster)this.Master).DsAsset.Rows[0]["Assetunique"].ToString()));
                                                                    __w.Write("\"/>\n    ");
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets up the page before its controls are built: the asset.master layout, UTF-8
        /// responses, view state and event validation turned off, and the culture set. It also
        /// registers the two render methods as the templates for the assethead and assetdetail
        /// placeholders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(editasset_aspx __ctrl) {
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/asset.master";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs before the templates are added, so any culture it sets is
            // already in place when rendering chooses where the currency symbol goes.
            this.InitializeCulture();
            // The names passed here must match the content placeholder ids in the master layout;
            // each template builder calls one of the __BuildControlContent methods, which attaches
            // its render method.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent1));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent2));
            // The only direct children are two whitespace literals; all visible output comes from
            // the two content templates.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n  "));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        /// <summary>
        /// Runs the base initialisation, then builds the control tree and attaches the static
        /// dependency list that the constructor built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
        }
        /// <summary>
        /// Returns the same fixed constant on every call; nothing in this type computes it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1386795700;
        }
        /// <summary>
        /// Passes request processing unchanged to the base page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

using System.Web;
using System.Web.UI;

namespace ASP {

    public class scanning_assetradar_singleserver_aspx : global::Scanning_AssetRadar_SingleServer, System.Web.IHttpHandler {

        private const string ActionsPage = "Scanning/AssetRadar/AssetRadarActions.aspx";
        private const string KnowledgeBaseUrl = "https://www.assetinventory.example/knowledgebase/asset-radar";

        public scanning_assetradar_singleserver_aspx() {
            base.AppRelativeVirtualPath = "~/Scanning/AssetRadar/SingleServer.aspx";
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.EnableViewState = false;
            this.InitializeCulture();
            this.SetRenderMethodDelegate(new RenderMethod(RenderPage));
            base.Request.ValidateInput();
        }

        private void RenderPage(HtmlTextWriter w, Control container) {
            string prefix = LS.General.PathPrefix();
            bool hasAccess = Licence.HasAccessToFeatures();

            RenderScript(w, prefix, hasAccess);

            base.Server.Execute(prefix + "InfoBlock.aspx?type=1&id=assetRadarInfoBlock&display="
                + (SingleServer.IsAssetRadarEnabled == 0 ? "1" : "0"));

            RenderActionButtons(w, prefix, hasAccess);
            RenderModeSelector(w, prefix, hasAccess);
            RenderCompatibilityStatus(w, prefix);
            RenderInterfaces(w, prefix, hasAccess);
        }

        private void RenderScript(HtmlTextWriter w, string prefix, bool hasAccess) {
            string serverName = HttpUtility.HtmlEncode(SingleServer.ServerName);

            w.Write("\n\n<script type=\"text/javascript\">\n" +
                    "    $(document).ready(function () {\n" +
                    "        ");
            if (hasAccess) {
                w.Write("\n" +
                        "            radarRefreshTimeout = setTimeout(function () {\n" +
                        "                refreshAssetRadarState();\n" +
                        "            }, 5000);\n" +
                        "        ");
            }
            w.Write("\n" +
                    "    });\n" +
                    "\n" +
                    "    function refreshAssetRadarState() {\n" +
                    "        clearTimeout(radarRefreshTimeout);\n" +
                    "        $.post('" + prefix + ActionsPage + "',\n" +
                    "            {\n" +
                    "                action: 'getdataforservers',\n" +
                    "                servername: '" + serverName + "'\n" +
                    "            },\n" +
                    "            function (data) {\n" +
                    "            data = JSON.parse(data);\n" +
                    "            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "            else {\n" +
                    "                for (var i = 0; i < data.Columns.length; i++) {\n" +
                    "                    var enableDisableAssetRadar = $('#enableDisableAssetRadar');\n" +
                    "                    var btncheckcompatibility = $('.btncheckcompatibility');\n" +
                    "                    var btncheckingcompatibility = $('.btncheckingcompatibility');\n" +
                    "                    var btninstalldriver = $('.btninstalldriver');\n" +
                    "                    var compatibilityLastScanned = $('.compatibilityLastScanned');\n" +
                    "                    var serverDownError = $('.serverDownError');\n" +
                    "                    var notCompatibleError = $('.notCompatibleError');\n" +
                    "                    var serverIsCompatible = $('.serverIsCompatible');\n" +
                    "                    var btninstallingdriver = $('.btninstallingdriver');\n" +
                    "                    var radarNotCompatible = $('#radarNotCompatible');\n" +
                    "                    var radarNotChecked = $('#radarNotChecked');\n" +
                    "\n" +
                    "                    var dataRow = data.ReturnValues[data.Columns[i]];\n" +
                    "\n" +
                    "                    if (dataRow.IsServiceRunning === '0' || dataRow.IsAssetRadarCompatible === '0') {\n" +
                    "                        if (!enableDisableAssetRadar.hasClass('disabled')) {\n" +
                    "                            enableDisableAssetRadar.addClass('disabled');\n" +
                    "                        }\n" +
                    "                        enableDisableAssetRadar.attr('disabled', 'disabled');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        enableDisableAssetRadar.removeClass('disabled');\n" +
                    "                        enableDisableAssetRadar.removeAttr('disabled');\n" +
                    "                    }\n" +
                    "                    $('#enableDisableAssetRadar > img').attr('src', '" + prefix + "images/' + (dataRow.IsAssetRadarEnabled === 0 ? 'red_cross' : (dataRow.IsAssetRadarEnabled === 1 ? 'report' : 'block')) + '.png');\n" +
                    "                    $('#enableDisableAssetRadar > span').html((dataRow.IsAssetRadarEnabled === 0 ? 'Disabled' : (dataRow.IsAssetRadarEnabled === 1 ? 'Logging Only' : 'Enabled')) + '&nbsp;&#9662;');\n" +
                    "                    if (dataRow.IsAssetRadarEnabled !== 0) {\n" +
                    "                        $('#assetRadarInfoBlock').hide();\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        $('#assetRadarInfoBlock').show();\n" +
                    "                    }\n" +
                    "\n" +
                    "                    if (dataRow.CheckAssetRadarCompatibilityNow === '1' && dataRow.IsServiceRunning === '1') {\n" +
                    "                        btncheckcompatibility.hide();\n" +
                    "                        btncheckcompatibility.next().show();\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        btncheckcompatibility.show();\n" +
                    "                        btncheckcompatibility.next().hide();\n" +
                    "                        if (dataRow.IsServiceRunning === '0' || dataRow.InstallAssetRadarDriverNow === '1') {\n" +
                    "                            if (!btncheckcompatibility.hasClass('disabled')) {\n" +
                    "                                btncheckcompatibility.addClass('disabled');\n" +
                    "                            }\n" +
                    "                        }\n" +
                    "                        else {\n" +
                    "                            btncheckcompatibility.removeClass('disabled');\n" +
                    "                            if (dataRow.AssetRadarCompatibleLastScanned === '') {\n" +
                    "                                radarNotCompatible.hide();\n" +
                    "                                radarNotChecked.show();\n" +
                    "                            } else {\n" +
                    "                                radarNotCompatible.show();\n" +
                    "                                radarNotChecked.hide();\n" +
                    "                            }\n" +
                    "                        }\n" +
                    "                    }\n" +
                    "\n" +
                    "                    if (dataRow.IsAssetRadarCompatible === '1' && dataRow.IsServiceRunning === '1') {\n" +
                    "                        btninstalldriver.hide();\n" +
                    "                        btninstalldriver.next().show();\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        btninstalldriver.show();\n" +
                    "                        btninstalldriver.next().hide();\n" +
                    "                        if (dataRow.IsServiceRunning === '0' || dataRow.AssetRadarCompatibleLastScanned === '' || dataRow.CheckAssetRadarCompatibilityNow === '1') {\n" +
                    "                            if (!btninstalldriver.hasClass('disabled')) {\n" +
                    "                                btninstalldriver.addClass('disabled');\n" +
                    "                            }\n" +
                    "                        }\n" +
                    "                        else {\n" +
                    "                            btninstalldriver.removeClass('disabled');\n" +
                    "                        }\n" +
                    "                    }\n" +
                    "\n" +
                    "                    compatibilityLastScanned.text(dataRow.AssetRadarCompatibleLastScanned === '' ? '' :\n" +
                    "                        'Last compatibility check: ' + dataRow.AssetRadarCompatibleLastScanned);\n" +
                    "\n" +
                    "                    if (dataRow.IsServiceRunning === '0') {\n" +
                    "                        serverDownError.show();\n" +
                    "                        compatibilityLastScanned.css('color', '#ff0000');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        serverDownError.hide();\n" +
                    "                    }\n" +
                    "\n" +
                    "                    if (dataRow.IsServiceRunning === '1' && dataRow.IsAssetRadarCompatible === '0') {\n" +
                    "                        notCompatibleError.show();\n" +
                    "                        compatibilityLastScanned.css('color', '#ff0000');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        notCompatibleError.hide();\n" +
                    "                    }\n" +
                    "\n" +
                    "                    if (dataRow.IsServiceRunning === '1' && dataRow.IsAssetRadarCompatible === '1') {\n" +
                    "                        serverIsCompatible.show();\n" +
                    "                        compatibilityLastScanned.css('color', '#11aa11');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        serverIsCompatible.hide();\n" +
                    "                    }\n" +
                    "\n" +
                    "                    if (dataRow.CheckAssetRadarCompatibilityNow === '1' && dataRow.IsServiceRunning === '1') {\n" +
                    "                        btncheckingcompatibility.show();\n" +
                    "                        btncheckcompatibility.hide();\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        btncheckingcompatibility.hide();\n" +
                    "                        btncheckcompatibility.show();\n" +
                    "                    }\n" +
                    "\n" +
                    "                    if (dataRow.InstallAssetRadarDriverNow === '1' && dataRow.IsServiceRunning === '1') {\n" +
                    "                        btninstallingdriver.show();\n" +
                    "                        btninstalldriver.hide();\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        btninstallingdriver.hide();\n" +
                    "                        if (dataRow.IsAssetRadarCompatible === '0') {\n" +
                    "                            btninstalldriver.show();\n" +
                    "                        }\n" +
                    "                    }\n" +
                    "                }\n" +
                    "            }\n" +
                    "\n" +
                    "            radarRefreshTimeout = setTimeout(function () {\n" +
                    "                refreshAssetRadarState();\n" +
                    "            }, 5000);\n" +
                    "        });\n" +
                    "    }\n" +
                    "\n");

            w.Write("    $(document).on('click',\n" +
                    "        '.enableForAllInterfaces',\n" +
                    "        function() {\n" +
                    "            var enabled = $(this).attr('rel');\n" +
                    "            $.post('" + prefix + ActionsPage + "',\n" +
                    "                {\n" +
                    "                    action: 'enableassetradarinterfaces',\n" +
                    "                    servername: '" + serverName + "',\n" +
                    "                    enabled: enabled\n" +
                    "                },\n" +
                    "                function(data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    } else {\n" +
                    "                        if (enabled === '1') {\n" +
                    "                            $.each($('.scanServerInterfacesTable tbody tr .interfaceDescription'),\n" +
                    "                                function(i, val) {\n" +
                    "                                    if (val.innerText.toLowerCase().indexOf(\"loopback\") < 0) {\n" +
                    "                                        $(val).siblings().find(\".enableInterface\").prop('checked', true);\n" +
                    "                                    }\n" +
                    "                                });\n" +
                    "                        } else {\n" +
                    "                            $('.scanServerInterfacesTable tbody tr .enableInterface').prop('checked', false);\n" +
                    "                        }\n" +
                    "                    }\n" +
                    "                });\n" +
                    "        });\n" +
                    "\n" +
                    "    $(document).on('click', '.enableInterface', function () {\n" +
                    "        var checkbox = $(this);\n" +
                    "        var enabled = $(this).prop('checked') ? '1' : '0';\n" +
                    "        var interfaceid = $(this).closest('tr').attr('data-interfaceid');\n" +
                    "        var description = $(this).closest('tr').find('td.interfaceDescription').text();\n" +
                    "\n" +
                    "        CustomConfirmdialog(enabled == 1 && description.toLowerCase().includes(\"loopback\") ? 'Are you sure you want to enable this loopback adapter for Asset Radar?' : '', function (data) {\n" +
                    "            if (!data) { // if the user did not click the confirm/ok button in the popup --> escape the function and don't make the call\n" +
                    "                $('.scanServerInterfacesTable tr[data-interfaceid=\"' + interfaceid + '\"] .enableInterface').prop('checked', enabled === 1);\n" +
                    "                return false;\n" +
                    "            } else {\n" +
                    "                enableInterface(interfaceid, enabled);\n" +
                    "            }\n" +
                    "        });\n" +
                    "    });\n" +
                    "\n" +
                    "    function enableInterface(interfaceid, enabled) {\n" +
                    "        $.post('" + prefix + ActionsPage + "',\n" +
                    "            {\n" +
                    "                action: 'enableassetradarinterface',\n" +
                    "                interfaceid: interfaceid,\n" +
                    "                enabled: enabled\n" +
                    "            },\n" +
                    "            function (data) {\n" +
                    "                data = JSON.parse(data);\n" +
                    "                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "            });\n" +
                    "    }\n" +
                    "\n" +
                    "    $(document).on('click', '.btncheckcompatibility', function (e) {\n" +
                    "        e.preventDefault();\n" +
                    "        if (!$('.btninstalldriver').hasClass('disabled')) {\n" +
                    "            $('.btninstalldriver').addClass('disabled');\n" +
                    "        }\n" +
                    "        $.post($(this).attr('href'),\n" +
                    "            function (data) {\n" +
                    "                data = JSON.parse(data);\n" +
                    "                if (data.Error) {\n" +
                    "                    CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    $('.btninstalldriver').removeClass('disabled');\n" +
                    "                }\n" +
                    "                else {\n" +
                    "                    $('.btncheckingcompatibility').show();\n" +
                    "                    $('.btncheckcompatibility').hide();\n" +
                    "                }\n" +
                    "            });\n" +
                    "    });\n" +
                    "\n" +
                    "    $(document).on('click', '.btninstalldriver', function (e) {\n" +
                    "        e.preventDefault();\n" +
                    "        if (!$('.btncheckcompatibility').hasClass('disabled')) {\n" +
                    "            $('.btncheckcompatibility').addClass('disabled');\n" +
                    "        }\n" +
                    "        $.post($(this).attr('href'),\n" +
                    "            function (data) {\n" +
                    "                data = JSON.parse(data);\n" +
                    "                if (data.Error) {\n" +
                    "                    CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    $('.btncheckcompatibility').removeClass('disabled');\n" +
                    "                }\n" +
                    "                else {\n" +
                    "                    $('.btninstallingdriver').show();\n" +
                    "                    $('.btninstalldriver').hide();\n" +
                    "                }\n" +
                    "            });\n" +
                    "    });\n" +
                    "\n" +
                    "    $(document).on('click', '.enableDisableAssetRadarItem', function () {\n" +
                    "        var radarMode = $(this).attr('rel');\n" +
                    "        if (radarMode !== '0') changeMode(radarMode);\n" +
                    "        else {\n" +
                    "            CustomConfirmdialog($('#disableconfirmation').html(), function (data) {\n" +
                    "                if (data) {\n" +
                    "                    changeMode(radarMode);\n" +
                    "                }\n" +
                    "            }, 'Confirm|Cancel');\n" +
                    "        }\n" +
                    "    });\n" +
                    "\n" +
                    "    function changeMode(radarMode) {\n" +
                    "        var message = radarMode !== '0' && $('.scanServerInterfacesTable .enableInterface:checked').length === 0 ? 'No network interfaces enabled. Do you want to enable all non-loopback interfaces now?' : '';\n" +
                    "        $('#enableDisableAssetRadar').addClass('disabled');\n" +
                    "        CustomConfirmdialog(message, function (data) {\n" +
                    "            if (data && radarMode !== '0') {\n" +
                    "                $('.scanServerInterfacesTable tbody tr .interfaceDescription').filter(function () {\n" +
                    "                    return $(this).text().toLowerCase().indexOf(\"loopback\") < 0;\n" +
                    "                }).each(function () {\n" +
                    "                    $(this).siblings().find('.enableInterface').prop('checked', true);\n" +
                    "                });\n" +
                    "            }\n" +
                    "            $.post('" + prefix + ActionsPage + "',\n" +
                    "                {\n" +
                    "                    action: 'enableassetradar',\n" +
                    "                    servername: '" + serverName + "',\n" +
                    "                    mode: radarMode,\n" +
                    "                    enableinterfaces: data && radarMode !== '0' ? '1' : '0'\n" +
                    "                },\n" +
                    "                function (data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    } else {\n" +
                    "                        $('#enableDisableAssetRadar > img').attr('src', '" + prefix + "images/' + (radarMode === '0' ? 'red_cross' : (radarMode === '1' ? 'report' : 'block')) + '.png');\n" +
                    "                        $('#enableDisableAssetRadar > span').html((radarMode === '0' ? 'Disabled' : (radarMode === '1' ? 'Logging Only' : 'Enabled')) + '&nbsp;&#9662;');\n" +
                    "                    }\n" +
                    "                    $('#enableDisableAssetRadar').removeClass('disabled');\n" +
                    "                });\n" +
                    "        });\n" +
                    "    }\n" +
                    "</script>\n" +
                    "\n");
        }

        private void RenderActionButtons(HtmlTextWriter w, string prefix, bool hasAccess) {
            string serverName = HttpUtility.HtmlEncode(SingleServer.ServerName);
            bool running = SingleServer.IsServiceRunning;
            bool checkNow = SingleServer.CheckAssetRadarCompatibilityNow;
            bool installNow = SingleServer.InstallAssetRadarDriverNow;

            w.Write("\n\n<div style=\"overflow: hidden; width: 800px;\">\n" +
                    "    <a class=\"btn btncheckcompatibility");
            if (!hasAccess || !running || installNow) {
                w.Write(" disabled");
            }
            w.Write("\" style=\"margin-right: 155px;");
            if (checkNow && running) {
                w.Write("display: none;");
            }
            w.Write("\"\n\t\thref=\"" + prefix + ActionsPage + "?action=checkcompatibility&servername=" + serverName + "\">\n" +
                    "        <img src=\"" + prefix + "images/scannow.png\" width=\"10\" height=\"10\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Perform Compatibility Check\n" +
                    "\t</a>\n" +
                    "    <a class=\"btn btncheckingcompatibility disabled\" ");
            if (!running || !checkNow) {
                w.Write("style=\"display: none;\"");
            }
            w.Write("\n\t\thref=\"#\">\n" +
                    "\t\t<img src=\"" + prefix + "images/loading.gif\" width=\"10\" height=\"10\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Checking compatibility. This might take a few moments.\n" +
                    "\t</a>\n" +
                    "    <a class=\"btn btninstalldriver");
            bool canInstall = hasAccess && running
                && SingleServer.AssetRadarCompatibleLastScanned.HasValue
                && !checkNow;
            if (!canInstall) {
                w.Write(" disabled");
            }
            w.Write("\" id=\"btninstalldriver\" ");
            if ((SingleServer.IsAssetRadarCompatible || installNow) && running) {
                w.Write("style=\"display: none;\"");
            }
            w.Write("\n\t\thref=\"" + prefix + ActionsPage + "?action=installdriver&servername=" + serverName + "\">\n" +
                    "        <img src=\"" + prefix + "images/scannow.png\" width=\"10\" height=\"10\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Install Driver Automatically\n" +
                    "\t</a>\n" +
                    "    <a class=\"btn btninstallingdriver disabled\" ");
            if (!installNow || !running) {
                w.Write("style=\"display: none;\"");
            }
            w.Write("\n\t\thref=\"#\">\n" +
                    "\t\t<img src=\"" + prefix + "images/loading.gif\" width=\"10\" height=\"10\" align=\"absbottom\" style=\"padding-top: 2px;\"/>&nbsp;Installing driver. This might take a few moments.\n" +
                    "\t</a>\n" +
                    "</div>\n\n");
        }

        private void RenderModeSelector(HtmlTextWriter w, string prefix, bool hasAccess) {
            int mode = SingleServer.IsAssetRadarEnabled;
            string icon = mode == 2 ? "block" : mode == 1 ? "report" : "red_cross";
            string label = mode == 2 ? "Enabled" : mode == 1 ? "Logging Only" : "Disabled";

            w.Write("<div id=\"pnlEnableAssetRadar\" style=\"margin: 9px -3px;\">\n" +
                    "    <table>\n" +
                    "        <tr>\n" +
                    "            <td>\n" +
                    "                <div id=\"enableDisableAssetRadar\" class=\"btn unicodefont enableDisableAssetRadar\" style=\"z-index: 9; width:105px; height:14px; color: #0084B4;\" ");
            if (!hasAccess || !SingleServer.IsServiceRunning || !SingleServer.IsAssetRadarCompatible) {
                w.Write(" disabled=\"disabled\"");
            }
            w.Write(">\n" +
                    "                    <img alt=\"\" src=\"" + prefix + "images/" + HttpUtility.HtmlEncode(icon) + ".png\" width=\"\" height=\"14\" align=\"absbottom\">\n" +
                    "                    <span style=\"margin-left: 2px;\">" + HttpUtility.HtmlEncode(label) + "&nbsp;&#9662;</span>\n" +
                    "                    <ul id=\"enableDisableAssetRadarList\" class=\"enableDisableAssetRadarList\" style=\"width: 220px; display: none;\">\n" +
                    "                        <li class=\"enableDisableAssetRadarItem\" rel=\"2\"><img alt=\"\" src=\"" + prefix + "images/block.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Enabled (with asset creation)</span></li>\n" +
                    "                        <li class=\"enableDisableAssetRadarItem\" rel=\"1\"><img alt=\"\" src=\"" + prefix + "images/report.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Logging Only (no asset creation)</span></li>\n" +
                    "                        <li class=\"enableDisableAssetRadarItem\" rel=\"0\"><img alt=\"\" src=\"" + prefix + "images/red_cross.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Disabled</span></li>\n" +
                    "                    </ul>\n" +
                    "                </div>\n" +
                    "            </td>\n" +
                    "            <td>\n" +
                    "                <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"" + prefix + "images/unknown16.png\" width=\"14\" height=\"14\" rel=\"1The Asset Radar captures network traffic on all of your scanning server's network interfaces. Assets found within this traffic are added to Ralvorix, unless 'logging only' is selected.\" />\n" +
                    "            </td>\n" +
                    "        </tr>\n" +
                    "    </table>\n" +
                    "</div>\n" +
                    "<br class=\"clear\" />\n");
        }

        private void RenderCompatibilityStatus(HtmlTextWriter w, string prefix) {
            bool running = SingleServer.IsServiceRunning;
            bool compatible = SingleServer.IsAssetRadarCompatible;
            bool scannedBefore = SingleServer.AssetRadarCompatibleLastScanned.HasValue;

            w.Write("<div class=\"serverIsCompatible\" ");
            if (!running || !compatible) {
                w.Write("style=\"display: none;\"");
            }
            w.Write(">\n" +
                    "\t<span style=\"color: #11aa11;\"><img alt=\"\" class=\"compatibilityIcon\" src=\"" + prefix + "images/check-circle.png\" width=\"16\" height=\"16\" align=\"absbottom\"> Scanning server is compatible for Asset Radar.</span>\n" +
                    "</div>\n" +
                    "<div class=\"serverDownError\" ");
            if (running) {
                w.Write("style=\"display: none;\"");
            }
            w.Write(">\n" +
                    "\t<span style=\"color: #ff0000;\"><img alt=\"\" class=\"compatibilityIcon\" src=\"" + prefix + "images/cross-circle.png\" width=\"16\" height=\"16\" align=\"absbottom\"> Scanserver down. Review <a href=\"" + KnowledgeBaseUrl + "\" target=\"_blank\">this</a> knowledge base article for troubleshooting tips.</span>\n" +
                    "</div>\n" +
                    "<div class=\"notCompatibleError\" ");
            if (!running || compatible) {
                w.Write("style=\"display: none;\"");
            }
            w.Write(">\n" +
                    "\t<div style=\"color: #ff0000;\" ><img alt=\"\" class=\"compatibilityIcon\" src=\"" + prefix + "images/cross-circle.png\" width=\"16\" height=\"16\" align=\"absbottom\"> <span id=\"radarNotCompatible\" ");
            if (!scannedBefore) {
                w.Write("style=\"display: none;\"");
            }
            w.Write(">Scanning server not compatible with Asset Radar.</span><span id=\"radarNotChecked\" ");
            if (scannedBefore) {
                w.Write("style=\"display: none;\"");
            }
            w.Write(">Please verify existing drivers by performing the compatibility check.</span> <br/><span style=\"margin-left: 19px;\">Review <a href=\"" + KnowledgeBaseUrl + "\" target=\"_blank\">this</a> knowledge base article for troubleshooting tips.</span></div>\n" +
                    "</div>\n" +
                    "<div class=\"compatibilityLastScanned\" style=\"margin-left: 20px; color: ");
            w.Write(running && compatible ? "#11aa11" : "#ff0000");
            w.Write(";\">\n    ");
            if (scannedBefore) {
                w.Write("\n        Last compatibility check: ");
                w.Write(HttpUtility.HtmlEncode(SingleServer.AssetRadarCompatibleLastScanned.Value.ToString(LS.User.Current().DateTimeFormat)));
                w.Write("\n    ");
            }
            w.Write("\n</div>\n<br class=\"clear\"/>\n\n");
        }

        private void RenderInterfaces(HtmlTextWriter w, string prefix, bool hasAccess) {
            w.Write("<div class=\"configblock\" ");
            if (!hasAccess) {
                w.Write("style=\"color: #777777;\"");
            }
            w.Write(">\n" +
                    "    <div class=\"configbar\">Network Interfaces</div>\n" +
                    "    <div class=\"infoBlock\" style=\"margin-bottom: 0px;\">\n" +
                    "        <table>\n" +
                    "            <td>\n" +
                    "                <img style=\"width: 24px; height: 24px;\" src=\"" + prefix + "images/lightbulb_new.png\" alt=\"info\"/>\n" +
                    "            </td>\n" +
                    "            <td>\n" +
                    "                Select the network interface(s) you want to use for Asset Radar on this scanserver.\n" +
                    "\n" +
                    "            </td>\n" +
                    "        </table>\n" +
                    "    </div>\n" +
                    "    <br/>\n" +
                    "    <div id=\"enableDisableInterfacesBtn\" class=\"btn unicodefont\" style=\"z-index: 9; width:200px; height:14px; color: #0084B4;\" ");
            if (!hasAccess) {
                w.Write("disabled=\"disabled\"");
            }
            w.Write(" data-cy=\"scanning-enabledisableinterfaces\">\n" +
                    "        <img alt=\"\" src=\"" + prefix + "images/tick.png\" width=\"\" height=\"14\" align=\"absbottom\"> Enable/Disable All Interfaces&nbsp;&#9662;\n" +
                    "        <ul id=\"enableDisableInterfacesList\" style=\"width: 205px; display: none;\">\n" +
                    "            <li class=\"enableForAllInterfaces\" rel=\"1\"><img alt=\"\" src=\"" + prefix + "images/tick.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Enable All Interfaces</span></li>\n" +
                    "            <li class=\"enableForAllInterfaces\" rel=\"0\"><img alt=\"\" src=\"" + prefix + "images/red_cross.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Disable All Interfaces</span></li>\n" +
                    "        </ul>\n" +
                    "    </div>&nbsp;\n" +
                    "    <br class=\"clear\"/>\n" +
                    "    <br />\n" +
                    "    ");
            base.Server.Execute(prefix + "Scanning/AssetRadar/Interfaces.aspx?singleserver=1&servername="
                + HttpUtility.UrlEncode(SingleServer.ServerName));
            w.Write("\n</div>\n");
        }
    }
}

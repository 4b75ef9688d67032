/*
 * Renders the scan-server radar page as one HTML fragment. The fragment holds a style block, a
 * jQuery script block, a toolbar and a table with one row for each entry in Servers. The
 * constructor records the page's file dependencies once per process in static fields.
 * FrameworkInitialize builds a control tree whose only render step is __Render__control1, and that
 * method writes all markup straight to the HtmlTextWriter. Licence.HasAccessToFeatures() is
 * checked many times while rendering: it decides whether the 5-second polling loop starts and
 * whether controls get disabled. The emitted script finds each row by its data-servername
 * attribute and sends those names to AssetRadarActions.aspx, so the names in the table and in the
 * JSON replies must match.
 */
namespace ASP {
    
    
    /// <summary>
    /// The page class serves requests directly as an IHttpHandler. Its base class,
    /// Scanning_AssetRadar_Servers, supplies the Servers collection that the render loop walks.
    /// </summary>
    public class scanning_assetradar_servers_aspx : global::Scanning_AssetRadar_Servers, global::System.Web.IHttpHandler {
        /// <summary>
        /// Shared by every instance. It becomes true once the first constructor has stored the
        /// wrapped dependency list, and later constructions then skip that setup.
        /// </summary>
        private static bool @__initialized;
        /// <summary>
        /// Holds the value returned by GetWrappedFileDependencies. FrameworkInitialize adds it to
        /// every page instance, so it must be set before any instance reaches that method.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public scanning_assetradar_servers_aspx() {
            string[] dependencies;
            // Assigned before the static check, so every instance has its own path even when the
            // dependency setup is skipped.
            this.AppRelativeVirtualPath = "~/Scanning/AssetRadar/Servers.aspx";
            if ((ASP.scanning_assetradar_servers_aspx.@__initialized == false)) {
                // The page markup and its code-behind file are the two dependencies. A change to
                // either one makes the page's dependency set change.
                dependencies = new string[2];
                dependencies[0] = "~/Scanning/AssetRadar/Servers.aspx";
                dependencies[1] = "~/Scanning/AssetRadar/Servers.aspx.cs";
                // Wrapped once and kept in the static field, so later instances reuse the same
                // object instead of building the list again.
                ASP.scanning_assetradar_servers_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after the field holds the wrapped list. A constructor that
                // later sees true therefore finds the dependencies already stored.
                ASP.scanning_assetradar_servers_aspx.@__initialized = true;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.scanning_assetradar_servers_aspx @__ctrl) {
            // The page never posts back to itself: every action goes through AJAX calls to other
            // pages. View state would only add unused hidden data to the output.
            @__ctrl.EnableViewState = false;
            // Runs during FrameworkInitialize, before rendering, so the culture is in place when
            // the render loop formats the last-scan dates.
            this.InitializeCulture();
            // With a render delegate set, __Render__control1 writes the page body instead of the
            // default child-control rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes everything in a fixed order: styles, script, toolbar, then the server table.
        /// Literal chunks alternate with writes of LS.General.PathPrefix() output placed in front
        /// of every relative URL, and licence-dependent attributes are inserted between chunks.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // In the styles, .serverInterfaces is relative and its interfaces table is absolute
            // and shifted 410px left. Because that table is out of normal flow, the script must
            // grow the row height itself when the list is shown. In the script,
            // radarRefreshTimeout holds the id of the one pending refresh timer; every handler
            // that starts a server action clears it first.
            @__w.Write("\n" +
                    "\n" +
                    "<style type=\"text/css\">\n" +
                    "    #scanServersTable > tbody > tr > td {\n" +
                    "        vertical-align: top;\n" +
                    "        padding-top: 2px;\n" +
                    "    }\n" +
                    "    #scanServersTable > tbody > tr > td > img {\n" +
                    "        width: 16px;\n" +
                    "        margin: auto;\n" +
                    "    }\n" +
                    "    .scanServerInterfacesTable tbody tr td {\n" +
                    "        text-overflow: ellipsis;\n" +
                    "        overflow: hidden;\n" +
                    "    }\n" +
                    "    .btncheckcompatibility {\n" +
                    "        width: 146px;\n" +
                    "    }\n" +
                    "    .btninstalldriver {\n" +
                    "        width: 140px;\n" +
                    "    }\n" +
                    "    .serverInterfaces {\n" +
                    "        position: relative;\n" +
                    "    }\n" +
                    "    .serverInterfaces .scanServerInterfacesTable {\n" +
                    "        position: absolute;\n" +
                    "        left: -410px;\n" +
                    "        box-shadow: none;\n" +
                    "        margin: 10px;\n" +
                    "        table-layout: fixed;\n" +
                    "        box-shadow: none;\n" +
                    "    }\n" +
                    "    #scanServersTable > tbody > tr > td > a, \n" +
                    "    #scanServersTable > tbody > tr > td .compatibilityLastScanned, \n" +
                    "    #scanServersTable > tbody > tr > td > img, \n" +
                    "    #scanServersTable > tbody > tr > td .radarServerLink {\n" +
                    "        padding-top: 2px;\n" +
                    "    }\n" +
                    "</style>\n" +
                    "<script type=\"text/javascript\">\n" +
                    "    var radarRefreshTimeout;\n" +
                    "\n" +
                    "    $(document).ready(function () {\n" +
                    "        ");
            // Polling starts on page load only when the licence check passes. Without it, row
            // states stay as rendered until an action handler calls refreshAssetRadarState.
            if (Licence.HasAccessToFeatures()) {
                // The first refresh runs 5000 ms after the document is ready. Each later refresh
                // is scheduled from inside the previous one's response callback.
                @__w.Write("\n" +
                        "        radarRefreshTimeout = setTimeout(function() {\n" +
                        "                refreshAssetRadarState();\n" +
                        "            }, 5000);\n" +
                        "        ");
            }
            // refreshAssetRadarState clears any pending timer before posting. A manual call from
            // an action handler therefore replaces the current polling chain instead of adding a
            // second one.
            @__w.Write("\n" +
                    "    });\n" +
                    "\n" +
                    "    function refreshAssetRadarState() {\n" +
                    "        clearTimeout(radarRefreshTimeout);\n" +
                    "        $.post('");
            // LS.General.PathPrefix() is written in front of every URL the script calls, so the
            // AJAX targets resolve against the same base as the page's images.
            @__w.Write(LS.General.PathPrefix());
            // The reply is expected to carry Error and Emsg, plus Columns (an array of server
            // names) and ReturnValues, an object keyed by those names. Flags in ReturnValues are
            // compared as the strings '0' and '1'. A name with no matching row gives an empty
            // jQuery set, so all updates for it do nothing. The mode selector is disabled, by both
            // class and attribute, when the service is down or the server is incompatible;
            // otherwise both are removed.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx?action=getdataforservers', function (data) {\n" +
                    "            data = JSON.parse(data);\n" +
                    "            if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "            else {\n" +
                    "                for (var i = 0; i < data.Columns.length; i++) {\n" +
                    "                    var row = $('#scanServersTable').find('tr[data-servername=\"' + data.Columns[i] + '\"]');\n" +
                    "                    var enableDisableAssetRadar = row.find('.enableDisableAssetRadar');\n" +
                    "                    var compatibilityIcon = row.find('.compatibilityIcon');\n" +
                    "                    var compatibilityLastScanned = row.find('.compatibilityLastScanned');\n" +
                    "                    var serverDownError = row.find('.serverDownError');\n" +
                    "                    var notCompatibleError = row.find('.notCompatibleError');\n" +
                    "                    var radarNotCompatible = row.find('.radarNotCompatible');\n" +
                    "                    var radarNotChecked = row.find('.radarNotChecked');\n" +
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
                    "                    enableDisableAssetRadar.find('> img').attr('src', '");
            // The mode icon URL is built from the same prefix as the other images.
            @__w.Write(LS.General.PathPrefix());
            // IsAssetRadarEnabled is compared as a number, unlike the string flags. 0 gives
            // red_cross/Disabled, 1 gives report/Logging Only, and any other value gives
            // block/Enabled, matching code 2 in the rendered rows. The down-triangle entity is
            // appended to the label again because html() replaces the whole span. Inside the
            // running-service branch, a pending compatibility check or driver install takes
            // priority over the compatibility result.
            @__w.Write("images/' + (dataRow.IsAssetRadarEnabled === 0 ? 'red_cross' : (dataRow.IsAssetRadarEnabled === 1 ? 'report' : 'block')) + '.png');\n" +
                    "                    enableDisableAssetRadar.find('> span').html((dataRow.IsAssetRadarEnabled === 0 ? 'Disabled' : (dataRow.IsAssetRadarEnabled === 1 ? 'Logging Only' : 'Enabled')) + '&nbsp;&#x25BE;');\n" +
                    "\n" +
                    "                    if (dataRow.IsServiceRunning === '1') {\n" +
                    "                        if (dataRow.CheckAssetRadarCompatibilityNow === '1' || dataRow.InstallAssetRadarDriverNow === '1') {\n" +
                    "                            compatibilityIcon.attr('src', '");
            // A pending check or install shows the loading image. For example, a server marked
            // compatible with InstallAssetRadarDriverNow '1' still shows loading.gif until the
            // flag clears.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/loading.gif');\n" +
                    "                        }\n" +
                    "                        else if (dataRow.IsAssetRadarCompatible === '1') {\n" +
                    "                            compatibilityIcon.attr('src', '");
            // The service is running, nothing is pending and the server is compatible.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/check-circle.png');\n" +
                    "                        }\n" +
                    "                        else {\n" +
                    "                            compatibilityIcon.attr('src', '");
            // The service is running, nothing is pending and the server is not marked compatible.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/cross-circle.png');\n" +
                    "                        }\n" +
                    "                    }\n" +
                    "                    else if (dataRow.IsServiceRunning === '0' || dataRow.IsAssetRadarCompatible === '0') {\n" +
                    "                        compatibilityIcon.attr('src', '");
            // This is reached only when IsServiceRunning is not '1'. If IsServiceRunning is not
            // '0' either and compatibility is not '0', the icon keeps its previous source.
            @__w.Write(LS.General.PathPrefix());
            // The last-scan text is copied as text, so the server's formatting is kept. The
            // server-down message follows IsServiceRunning '0'. The not-compatible block shows
            // only for a running but incompatible server. An empty last-scan value picks "not
            // checked" over "not compatible", mirroring the HasValue test used when rendering. The
            // next poll is scheduled inside the callback, so a request that fails never reaches it
            // and schedules no further poll. The interfaces toggle uses data-expanded '0'/'1' as
            // its state and loads the list only when expanding.
            @__w.Write("images/cross-circle.png');\n" +
                    "                    }\n" +
                    "\n" +
                    "                    compatibilityLastScanned.text(dataRow.AssetRadarCompatibleLastScanned);\n" +
                    "\n" +
                    "                    if (dataRow.IsServiceRunning === '0') {\n" +
                    "                        serverDownError.show();\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        serverDownError.hide();\n" +
                    "                    }\n" +
                    "\n" +
                    "                    if (dataRow.IsServiceRunning === '1' && dataRow.IsAssetRadarCompatible === '0') {\n" +
                    "                        notCompatibleError.show();\n" +
                    "                        if (dataRow.AssetRadarCompatibleLastScanned === '') {\n" +
                    "                            radarNotCompatible.hide();\n" +
                    "                            radarNotChecked.show();\n" +
                    "                        } else {\n" +
                    "                            radarNotCompatible.show();\n" +
                    "                            radarNotChecked.hide();\n" +
                    "                        }\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        notCompatibleError.hide();\n" +
                    "                    }\n" +
                    "                }\n" +
                    "            }\n" +
                    "\n" +
                    "            radarRefreshTimeout = setTimeout(function() {\n" +
                    "                refreshAssetRadarState();\n" +
                    "            }, 5000);\n" +
                    "        });\n" +
                    "    }\n" +
                    "\n" +
                    "    $(document).on('click', '.showServerInterfaces', function (e) {\n" +
                    "        e.preventDefault();\n" +
                    "        var thisBtn = $(this);\n" +
                    "        var thisRow = $(this).closest('tr');\n" +
                    "        if (thisBtn.attr('data-expanded') === '0') {\n" +
                    "            var serverName = thisRow.attr('data-servername');\n" +
                    "            $.get('");
            // The server name from the row is appended to the Interfaces.aspx query to fetch that
            // server's interface list.
            @__w.Write(LS.General.PathPrefix());
            // The fetched HTML goes into the toggle's next sibling, the .serverInterfaces div. The
            // row height is then set to the table height plus 46px: for example, a 120px table
            // makes the row 166px, so the absolutely placed table stays inside its row. The label
            // changes at once, before the fetch returns.
            @__w.Write("Scanning/AssetRadar/Interfaces.aspx?servername=' + serverName, function (data) {\n" +
                    "                thisBtn.next().html(data).show();\n" +
                    "                thisRow.css('height', parseInt(thisBtn.next().find('table').height()) + 46 + 'px');\n" +
                    "            });\n" +
                    "            thisBtn.html('<img alt=\"\" src=\"");
            // The 9×9 collapse icon is written with the path prefix so it resolves like the other
            // images.
            @__w.Write(LS.General.PathPrefix());
            // Marking the toggle expanded right away means a second click collapses it even if the
            // fetch has not yet finished.
            @__w.Write("images/collapse.gif\" width=\"9\" height=\"9\" style=\"padding-top:2px\"/>&nbsp;Hide interfaces');\n" +
                    "            thisBtn.attr('data-expanded', '1');\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            thisBtn.next().hide();\n" +
                    "            thisBtn.html('<img alt=\"\" src=\"");
            // Collapsing only hides the loaded list and does not clear it. The next expand fetches
            // a fresh copy anyway.
            @__w.Write(LS.General.PathPrefix());
            // Collapsing resets the row height to auto, because the hidden absolute table no
            // longer needs extra space. The Show All handler just triggers clicks on every row
            // toggle in the opposite state, so each row runs its own fetch or hide.
            @__w.Write("images/expand.gif\" width=\"9\" height=\"9\" style=\"padding-top:2px\"/>&nbsp;Show interfaces');\n" +
                    "            thisBtn.attr('data-expanded', '0');\n" +
                    "            thisRow.css('height', 'auto');\n" +
                    "        }\n" +
                    "    });\n" +
                    "\n" +
                    "    $(document).on('click', '#expandInterfaces', function (e) {\n" +
                    "        e.preventDefault();\n" +
                    "        if ($(this).attr('data-expanded') === '0') {\n" +
                    "            $('.showServerInterfaces[data-expanded=\"0\"]').trigger('click');\n" +
                    "            $(this).html('<img src=\"");
            // Expand-all clicks only toggles still at '0', so rows already open are not fetched
            // twice.
            @__w.Write(LS.General.PathPrefix());
            // The global toggle records its own state in data-expanded, independent of the rows.
            // Collapse-all clicks only toggles at '1'.
            @__w.Write("images/collapse.gif\" style=\"padding-top:2px\" width=\"10\" height=\"10\">&nbsp;Hide All Interfaces');\n" +
                    "            $(this).attr('data-expanded', '1');\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            $('.showServerInterfaces[data-expanded=\"1\"]').trigger('click');\n" +
                    "            $(this).html('<img src=\"");
            // Written after collapse-all so the button again offers to show all interfaces.
            @__w.Write(LS.General.PathPrefix());
            // The bulk mode handler reads the mode code 2, 1 or 0 from the clicked item's rel. It
            // collects each visible, checked row into an object keyed by server name with the
            // value ''. With no rows collected it only alerts; otherwise it stops polling before
            // posting.
            @__w.Write("images/expand.gif\" style=\"padding-top:2px\" width=\"10\" height=\"10\">&nbsp;Show All Interfaces');\n" +
                    "            $(this).attr('data-expanded', '0');\n" +
                    "        }\n" +
                    "    });\n" +
                    "\n" +
                    "    $(document).on('click', '.enableForAllServer', function () {\n" +
                    "        var mode = $(this).attr('rel');\n" +
                    "        var servernames = new Object();\n" +
                    "        var servers = 0;\n" +
                    "        $('#scanServersTable > tbody > tr').each(function () {\n" +
                    "            if ($(this).css('display') !== 'none' && $(this).find('.checkServer').prop('checked')) {\n" +
                    "                servernames[$(this).attr('data-servername')] = '';\n" +
                    "                servers++;\n" +
                    "            }\n" +
                    "        });\n" +
                    "        if (servers === 0) {\n" +
                    "            CustomAlert('No rows to selected.', 'Error', 'error');\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            clearTimeout(radarRefreshTimeout);\n" +
                    "            if (mode !== '0') {\n" +
                    "                $.post('");
            // A non-zero mode first asks which of the collected servers have no enabled
            // interfaces.
            @__w.Write(LS.General.PathPrefix());
            // Columns in the reply lists servers that have no enabled interface. Only when that
            // list is non-empty does the confirm dialog get a question; Columns is also passed as
            // the dialog's last argument. If the user confirms, each listed server's value changes
            // from '' to '1'. That marker is how the enable request learns which servers should
            // also get their interfaces enabled.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
                    "                    {\n" +
                    "                        action: 'getmissingenabledinterfaces',\n" +
                    "                        servernames: JSON.stringify(servernames)\n" +
                    "                    },\n" +
                    "                    function (data) {\n" +
                    "                        data = JSON.parse(data);\n" +
                    "                        if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                        var msg = '';\n" +
                    "                        if (data.Columns.length !== 0) {\n" +
                    "                            msg = \"The following scanservers don't have any network interfaces enabled. Do you want to enable all non-loopback network interfaces for these scanservers now?\";\n" +
                    "                        }\n" +
                    "                        CustomConfirmdialog(msg, function (confirmData) {\n" +
                    "                            if (confirmData && msg !== '') {\n" +
                    "                                for (var i = 0; i < data.Columns.length; i++) {\n" +
                    "                                    servernames[data.Columns[i]] = '1';\n" +
                    "                                }\n" +
                    "                            }\n" +
                    "                            $.post('");
            // The enable request is sent inside the dialog callback whatever the user answered;
            // the answer only decides the '1' markers.
            @__w.Write(LS.General.PathPrefix());
            // The same servernames object and mode go to enableassetradars. On reply, visible
            // checked rows get their .enableAssetRadar boxes ticked, and refreshAssetRadarState
            // restarts polling. When interfaces may have been switched on, every visible,
            // already-loaded interfaces panel in a visible row is reloaded, so the new checkbox
            // states appear.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
                    "                                {\n" +
                    "                                    action: 'enableassetradars',\n" +
                    "                                    servernames: JSON.stringify(servernames),\n" +
                    "                                    mode: mode\n" +
                    "                                },\n" +
                    "                                function (resultData) {\n" +
                    "                                    resultData = JSON.parse(resultData);\n" +
                    "                                    if (resultData.Error) CustomAlert(resultData.Emsg, 'Error', 'error');\n" +
                    "                                    $('#scanServersTable > tbody > tr').each(function () {\n" +
                    "                                        if ($(this).css('display') !== 'none' && $(this).find('.checkServer').prop('checked')) {\n" +
                    "                                            $(this).find('.enableAssetRadar').prop('checked', true);\n" +
                    "                                        }\n" +
                    "                                    });\n" +
                    "                                    refreshAssetRadarState();\n" +
                    "                                    if (msg !== '') {\n" +
                    "                                        $('.serverInterfaces').each(function () {\n" +
                    "                                            if ($(this).css('display') !== 'none' && $(this).closest('tr').css('display') !== 'none') {\n" +
                    "                                                $(this).load('");
            // Each panel reloads from its own row's data-servername, so every panel fetches its
            // own server's list.
            @__w.Write(LS.General.PathPrefix());
            // Mode 0 skips the interfaces check. It fills the plural wording into the
            // #disableconfirmation template and shows that template's HTML as the confirm message.
            // The 'Confirm|Cancel' argument supplies the two button labels.
            @__w.Write("Scanning/AssetRadar/Interfaces.aspx?servername=' + $(this).closest('tr').attr('data-servername'));\n" +
                    "                                            }\n" +
                    "                                        });\n" +
                    "                                    }\n" +
                    "                                });\n" +
                    "                            \n" +
                    "                        }, undefined, undefined, undefined, data.Columns);\n" +
                    "                });\n" +
                    "            }\n" +
                    "            else {\n" +
                    "                $('#disableconfirmation #disableconfirmationServers').html(\"these servers'\");\n" +
                    "                CustomConfirmdialog($('#disableconfirmation').html(), function (data) {\n" +
                    "                    if (data) {\n" +
                    "                        $.post('");
            // The disable request is sent only after a truthy answer from the confirm dialog.
            @__w.Write(LS.General.PathPrefix());
            // After disabling, visible checked rows lose their ticked .enableAssetRadar boxes and
            // polling restarts. Each keystroke in the filter schedules filterOnServer after 1000
            // ms. filterOnServer matches a lowercase substring of data-servername and re-stripes
            // only the rows it shows: with rows A, B, C and B hidden, A stays plain and C gets
            // 'even'. Select-all changes only visible rows. The action-button handler sends the
            // clicked button's rel as the action name.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
                    "                            {\n" +
                    "                                action: 'disableassetradars',\n" +
                    "                                servernames: JSON.stringify(servernames)\n" +
                    "                            },\n" +
                    "                            function (resultData) {\n" +
                    "                                resultData = JSON.parse(resultData);\n" +
                    "                                if (resultData.Error) CustomAlert(resultData.Emsg, 'Error', 'error');\n" +
                    "                                $('#scanServersTable > tbody > tr').each(function () {\n" +
                    "                                    if ($(this).css('display') !== 'none' && $(this).find('.checkServer').prop('checked')) {\n" +
                    "                                        $(this).find('.enableAssetRadar:checked').prop('checked', false);\n" +
                    "                                    }\n" +
                    "                                });\n" +
                    "                                refreshAssetRadarState();\n" +
                    "                            }\n" +
                    "                        );\n" +
                    "                    }\n" +
                    "                }, 'Confirm|Cancel');\n" +
                    "            }\n" +
                    "        }\n" +
                    "    });\n" +
                    "\n" +
                    "    $(document).on('keyup', '#serverFilter', function () {\n" +
                    "        clearTimeout(serverFilter);\n" +
                    "        setTimeout(function () {\n" +
                    "            filterOnServer();\n" +
                    "        }, 1000);\n" +
                    "    });\n" +
                    "\n" +
                    "    function filterOnServer() {\n" +
                    "        var search = $('#serverFilter').val().toLowerCase();\n" +
                    "        var counter = 0;\n" +
                    "        if (search === '') {\n" +
                    "            $('#scanServersTable > tbody > tr').show();\n" +
                    "            $('#scanServersTable > tbody > tr').each(function () {\n" +
                    "                if (++counter % 2 === 0) $(this).addClass('even');\n" +
                    "                else $(this).removeClass('even');\n" +
                    "            });\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            $('#scanServersTable > tbody > tr').each(function () {\n" +
                    "                if ($(this).attr('data-servername').toLowerCase().indexOf(search) > -1) {\n" +
                    "                    $(this).show();\n" +
                    "                    if (++counter % 2 === 0) $(this).addClass('even');\n" +
                    "                    else $(this).removeClass('even');\n" +
                    "                }\n" +
                    "                else {\n" +
                    "                    $(this).hide();\n" +
                    "                }\n" +
                    "            });\n" +
                    "        }\n" +
                    "    }\n" +
                    "\n" +
                    "    $(document).on('click', '#checkAllServers', function () {\n" +
                    "        var enable = $(this).prop('checked');\n" +
                    "        $('#scanServersTable > tbody > tr').each(function () {\n" +
                    "            if ($(this).css('display') !== 'none') {\n" +
                    "                $(this).find('.checkServer').prop('checked', enable);\n" +
                    "            }\n" +
                    "        });\n" +
                    "    });\n" +
                    "\n" +
                    "    $(document).on('click', '.radarActionButton', function (e) {\n" +
                    "        e.preventDefault();\n" +
                    "        var thisButton = $(this);\n" +
                    "        var servernames = new Object();\n" +
                    "        var servers = 0;\n" +
                    "        $('#scanServersTable > tbody > tr').each(function () {\n" +
                    "            if ($(this).css('display') !== 'none' && $(this).find('.checkServer').prop('checked')) {\n" +
                    "                servernames[$(this).attr('data-servername')] = '';\n" +
                    "                servers++;\n" +
                    "            }\n" +
                    "        });\n" +
                    "        if (servers === 0) {\n" +
                    "            CustomAlert('No rows selected.', 'Error', 'error');\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            clearTimeout(radarRefreshTimeout);\n" +
                    "            $.post('");
            // The action buttons share one handler; their rel values, checkcompatibility and
            // installdriver, are sent as the action name.
            @__w.Write(LS.General.PathPrefix());
            // After any reply, refreshAssetRadarState restarts polling, which then shows the
            // loading icon for servers whose check or install flag is pending. The interfaces bulk
            // handler reads '1' or '0' from rel and gathers rows the same way as the mode handler.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
                    "                {\n" +
                    "                    action: thisButton.attr('rel'),\n" +
                    "                    servernames: JSON.stringify(servernames)\n" +
                    "                },\n" +
                    "                function (data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    refreshAssetRadarState();\n" +
                    "            });\n" +
                    "        }\n" +
                    "    });\n" +
                    "\n" +
                    "    $(document).on('click', '.enableForAllInterfaces', function () {\n" +
                    "        var enabled = $(this).attr('rel');\n" +
                    "        var servernames = new Object();\n" +
                    "        var servers = 0;\n" +
                    "        $('#scanServersTable > tbody > tr').each(function () {\n" +
                    "            if ($(this).css('display') !== 'none' && $(this).find('.checkServer').prop('checked')) {\n" +
                    "                servernames[$(this).attr('data-servername')] = '';\n" +
                    "                servers++;\n" +
                    "            }\n" +
                    "        });\n" +
                    "        if (servers === 0) {\n" +
                    "            CustomAlert('No rows selected.', 'Error', 'error');\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            $.post('");
            // The interfaces bulk request carries only the server names and the enabled flag, so
            // the server decides which interfaces change.
            @__w.Write(LS.General.PathPrefix());
            // The checkboxes are updated locally only after a reply without an error, and only in
            // interface tables already loaded into the page. Enabling skips interfaces whose
            // description contains "loopback" in any letter case; disabling clears all of them. A
            // single interface click asks for confirmation only when enabling a loopback
            // interface; otherwise the dialog gets an empty message. A falsy dialog result sets
            // the checkbox again and returns without posting.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
                    "                {\n" +
                    "                    action: 'enableassetradarinterfaces',\n" +
                    "                    servernames: JSON.stringify(servernames),\n" +
                    "                    enabled: enabled\n" +
                    "                },\n" +
                    "                function (data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) {\n" +
                    "                        CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        $('#scanServersTable > tbody > tr').filter(':has(.checkServer:checked)').each(function () {\n" +
                    "                            if (enabled === '1') {\n" +
                    "                                $.each($(this).find('.scanServerInterfacesTable tbody tr .interfaceDescription'), function (i, val) {\n" +
                    "                                    if (val.innerText.toLowerCase().indexOf(\"loopback\") < 0) {\n" +
                    "                                        $(val).siblings().find(\".enableInterface\").prop('checked', true);\n" +
                    "                                    }\n" +
                    "                                });\n" +
                    "                            } else {\n" +
                    "                                $(this).find('.scanServerInterfacesTable tbody tr .enableInterface').prop('checked', false);\n" +
                    "                            }\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                });\n" +
                    "        }\n" +
                    "    });\n" +
                    "\n" +
                    "    $(document).on('click', '.enableInterface', function () {\n" +
                    "        var checkbox = $(this);\n" +
                    "        var enabled = $(this).prop('checked') ? '1' : '0';\n" +
                    "        var interfaceid = $(this).closest('tr').attr('data-interfaceid');\n" +
                    "        var description = $(this).closest('tr').find('td.interfaceDescription').text();\n" +
                    "        \n" +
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
                    "        $.post('");
            // enableInterface posts one interface id with '1' or '0'. It changes no page state
            // beyond showing an error alert.
            @__w.Write(LS.General.PathPrefix());
            // The per-row mode item handler builds a one-entry servernames object for its row. It
            // adds the 'disabled' class to the clicked item while the request is in flight. Unlike
            // the bulk handler, it does not stop polling first.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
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
                    "    $(document).on('click', '.enableDisableAssetRadarItem', function () {\n" +
                    "        var element = $(this);\n" +
                    "        var radarMode = $(this).attr('rel');\n" +
                    "        var serverName = $(this).closest('tr').attr('data-servername');\n" +
                    "        var servernames = new Object();\n" +
                    "        servernames[serverName] = '';\n" +
                    "        element.addClass('disabled');\n" +
                    "        if (radarMode !== '0') {\n" +
                    "            $.post('");
            // For a non-zero mode, the single server is checked for missing enabled interfaces, as
            // in the bulk flow.
            @__w.Write(LS.General.PathPrefix());
            // A non-empty Columns means this server has no enabled interface, so the shorter
            // single-server question is asked. On confirmation, the server's value becomes '1' so
            // the enable request also switches its interfaces on.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
                    "                {\n" +
                    "                    action: 'getmissingenabledinterfaces',\n" +
                    "                    servernames: JSON.stringify(servernames)\n" +
                    "                },\n" +
                    "                function (data) {\n" +
                    "                    data = JSON.parse(data);\n" +
                    "                    if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');\n" +
                    "                    var msg = '';\n" +
                    "                    if (data.Columns.length !== 0) {\n" +
                    "                        msg = \"No network interfaces enabled. Do you want to enable all non-loopback interfaces now?\";\n" +
                    "                    }\n" +
                    "                    CustomConfirmdialog(msg, function (confirmData) {\n" +
                    "                        if (msg !== '' && confirmData) {\n" +
                    "                            servernames[serverName] = '1';\n" +
                    "                        }\n" +
                    "                        $.post('");
            // The enable request goes out after the dialog closes whatever the answer, carrying
            // the row's rel value as mode.
            @__w.Write(LS.General.PathPrefix());
            // Only a reply without an error refreshes state and, when interfaces may have changed,
            // reloads this row's panel if it is visible. The clicked item's 'disabled' class is
            // removed on both outcomes.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
                    "                            {\n" +
                    "                                action: 'enableassetradars',\n" +
                    "                                servernames: JSON.stringify(servernames),\n" +
                    "                                mode: radarMode\n" +
                    "                            },\n" +
                    "                            function (resultData) {\n" +
                    "                                resultData = JSON.parse(resultData);\n" +
                    "                                if (resultData.Error) CustomAlert(resultData.Emsg, 'Error', 'error');\n" +
                    "                                else {\n" +
                    "                                    refreshAssetRadarState();\n" +
                    "                                    if (msg !== '') {\n" +
                    "                                        $('#scanServersTable tr[data-servername=\"' + serverName + '\"] .serverInterfaces').each(function () {\n" +
                    "                                            if ($(this).css('display') !== 'none') {\n" +
                    "                                                $(this).load('");
            // The reload targets only panels inside this row, selected by its data-servername.
            @__w.Write(LS.General.PathPrefix());
            // The disable branch sets the singular wording in the shared confirmation template
            // before showing it.
            @__w.Write("Scanning/AssetRadar/Interfaces.aspx?servername=' + serverName);\n" +
                    "                                            }\n" +
                    "                                        });\n" +
                    "                                    }\n" +
                    "                                }\n" +
                    "                                element.removeClass('disabled');\n" +
                    "                            });\n" +
                    "                    }, undefined, undefined, undefined, data.Columns);\n" +
                    "                });\n" +
                    "        }\n" +
                    "        else {\n" +
                    "            $('#disableconfirmation #disableconfirmationServers').html(\"this server's\");\n" +
                    "            CustomConfirmdialog($('#disableconfirmation').html(), function (data) {\n" +
                    "                if (data) {\n" +
                    "                    $.post('");
            // The per-row disable request is posted only after the user confirms.
            @__w.Write(LS.General.PathPrefix());
            // Here the item's 'disabled' class is removed only on success, together with a state
            // refresh. The script block ends, and the toolbar begins with the compatibility-check
            // action button.
            @__w.Write("Scanning/AssetRadar/AssetRadarActions.aspx',\n" +
                    "                        {\n" +
                    "                            action: 'disableassetradars',\n" +
                    "                            servernames: JSON.stringify(servernames)\n" +
                    "                        },\n" +
                    "                        function (resultData) {\n" +
                    "                            resultData = JSON.parse(resultData);\n" +
                    "                            if (resultData.Error) CustomAlert(resultData.Emsg, 'Error', 'error'); else {\n" +
                    "                                element.removeClass('disabled');\n" +
                    "                                refreshAssetRadarState();\n" +
                    "                            }\n" +
                    "                        }\n" +
                    "                    );\n" +
                    "                }\n" +
                    "            }, 'Confirm|Cancel');\n" +
                    "        }\n" +
                    "    });\n" +
                    "</script>\n" +
                    "\n" +
                    "<a href=\"#\" title=\"Perform Compatibility Checks\" id=\"performCompatibilityChecks\" class=\"btn radarActionButton\" rel=\"checkcompatibility\" ");
            // Without feature access, each toolbar control gets a disabled attribute, written
            // right after its opening attributes.
            if (!Licence.HasAccessToFeatures()) {
                @__w.Write("disabled=\"disabled\"");
            }
            // The data-cy attribute is emitted only on the compatibility-check button.
            @__w.Write(" data-cy=\"scanning-performcompatibilitycheck\"><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/scannow.png\" width=\"14\" height=\"14\">&nbsp;Perform Compatibility Checks</a>&nbsp;\n" +
                    "<a href=\"#\" title=\"Install Drivers Automatically\" id=\"installDrivers\" class=\"btn radarActionButton\" rel=\"installdriver\" ");
            if (!Licence.HasAccessToFeatures()) {
                @__w.Write("disabled=\"disabled\"");
            }
            @__w.Write("><img src=\"");
            @__w.Write(LS.General.PathPrefix());
            // The driver-install button uses rel installdriver, which the shared handler posts as
            // the action. The Change Mode dropdown follows.
            @__w.Write("images/scannow.png\" width=\"14\" height=\"14\">&nbsp;Install Drivers Automatically</a>&nbsp;\n" +
                    "<div id=\"enableDisableBtn\" class=\"btn unicodefont\" style=\" z-index: 9; width: 110px; height: 14px; color: #0084B4;\" ");
            // The Change Mode container is disabled under the same licence check as the other
            // toolbar controls.
            if (!Licence.HasAccessToFeatures()) {
                @__w.Write("disabled=\"disabled\"");
            }
            @__w.Write(">\n" +
                    "    <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/tick.png\" width=\"\" height=\"14\" align=\"absbottom\" ");
            // The icon inside the Change Mode button gets the same disabled attribute as its
            // container.
            if (!Licence.HasAccessToFeatures()) {
                @__w.Write("disabled=\"disabled\"");
            }
            // The bulk mode items' rel values 2, 1 and 0 are the mode codes the script sends. They
            // match the per-row dropdown and the mode-to-icon mapping.
            @__w.Write("> Change Mode&nbsp;&#x25BE;\n" +
                    "    <ul id=\"enableDisableList\" style=\"width: 220px; display: none;\">\n" +
                    "        <li class=\"enableForAllServer\" rel=\"2\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/block.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Enabled (with asset creation)</span></li>\n" +
                    "        <li class=\"enableForAllServer\" rel=\"1\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/report.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Logging Only (no asset creation)</span></li>\n" +
                    "        <li class=\"enableForAllServer\" rel=\"0\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/red_cross.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Disabled</span></li>\n" +
                    "    </ul>\n" +
                    "</div>&nbsp;\n" +
                    "<div id=\"enableDisableInterfacesBtn\" class=\"btn unicodefont\" style=\"z-index: 9; width:180px; height:14px; color: #0084B4;\" ");
            // The interfaces dropdown is disabled under the same licence condition.
            if (!Licence.HasAccessToFeatures()) {
                @__w.Write("disabled=\"disabled\"");
            }
            @__w.Write(">\n" +
                    "    <img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            // The bulk interface items use rel '1' to enable and '0' to disable, passed as the
            // enabled field.
            @__w.Write("images/tick.png\" width=\"\" height=\"14\" align=\"absbottom\"> Enable/Disable Interfaces&nbsp;&#x25BE;\n" +
                    "    <ul id=\"enableDisableInterfacesList\" style=\"width: 185px; display: none;\">\n" +
                    "        <li class=\"enableForAllInterfaces\" rel=\"1\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/tick.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Enable Interfaces</span></li>\n" +
                    "        <li class=\"enableForAllInterfaces\" rel=\"0\"><img alt=\"\" src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/red_cross.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Disable Interfaces</span></li>\n" +
                    "    </ul>\n" +
                    "</div>&nbsp;\n" +
                    "<a href=\"#\" title=\"Show All Interfaces\" id=\"expandInterfaces\" class=\"btn\" data-expanded=\"0\"><img src=\"/images/expand.gif\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\">&nbsp;Show All Interfaces</a>&nbsp;\n" +
                    "<br class=\"clear\"/>\n" +
                    "<br/><br/>\n" +
                    "\n" +
                    "<div class=\"configblock\" ");
            // Without feature access, the whole table block is shown in grey text.
            if (!Licence.HasAccessToFeatures()) {
                @__w.Write("style=\"color: #777777;\"");
            }
            @__w.Write(">\n" +
                    "    ");
            // Starts at 0 and is pre-incremented for each row, so the second, fourth and later
            // even rows get class 'even'. filterOnServer uses the same scheme when it re-stripes.
            int counter = 0;
            // The second header row holds the select-all checkbox and the name filter box, in the
            // columns above the row checkboxes and the server names.
            @__w.Write("\n" +
                    "    <table class=\"configtable\" id=\"scanServersTable\" style=\"table-layout: fixed;\">\n" +
                    "        <thead>\n" +
                    "            <tr>\n" +
                    "                <th></th>\n" +
                    "                <th></th>\n" +
                    "                <th>Servername</th>\n" +
                    "                <th>Compatibility Check</th>\n" +
                    "                <th>Compatible</th>\n" +
                    "                <th>Mode</th>\n" +
                    "                <th style=\"min-width: 130px;\">Network Interfaces</th>\n" +
                    "                <th style=\"min-width: 380px;\">Error</th>\n" +
                    "            </tr>\n" +
                    "            <tr>\n" +
                    "                <th><input type=\"checkbox\" id=\"checkAllServers\" ");
            // The select-all box is disabled under the same licence check as the row checkboxes.
            if (!Licence.HasAccessToFeatures()) {
                @__w.Write("disabled=\"disabled\"");
            }
            @__w.Write("/></th>\n" +
                    "                <th></th>\n" +
                    "                <th>\n" +
                    "                    <input type=\"text\" id=\"serverFilter\"/>\n" +
                    "                </th>\n" +
                    "                <th></th>\n" +
                    "                <th></th>\n" +
                    "                <th></th>\n" +
                    "                <th></th>\n" +
                    "                <th></th>\n" +
                    "            </tr>\n" +
                    "        </thead>\n" +
                    "        <tbody>\n" +
                    "        ");
            // Each server becomes one row. Its data-servername value is the key that polling, the
            // filter and every action handler use to find the row and name the server.
            foreach (var server in Servers) {
                @__w.Write("\n" +
                        "            <tr ");
                // For example, rows 1 to 4 give counter values 1, 2, 3, 4, and only rows 2 and 4
                // are marked 'even'.
                if (++counter % 2 == 0) {
                    @__w.Write("class=\"even\"");
                }
                @__w.Write(" data-servername=\"");
                // HTML-encoded for the attribute. The browser decodes the value, so jQuery reads
                // back the plain server name that is posted and compared.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(server.ServerName));
                @__w.Write("\">\n" +
                        "                <td><input type=\"checkbox\" class=\"checkServer\" style=\"margin-top: 3px;\" ");
                // Row checkboxes are disabled without feature access, so no rows can be selected
                // for the bulk actions.
                if (!Licence.HasAccessToFeatures()) {
                    @__w.Write("disabled=\"disabled\"");
                }
                @__w.Write("/></td>\n" +
                        "                <td><img alt=\"\" width=\"16\" height=\"16\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/server.png\"/></td>\n" +
                        "                <td>\n" +
                        "                    <div class=\"radarServerLink\">\n" +
                        "                        <a href=\"");
                // The server name is written into the report link's query string and again as the
                // link text, both HTML-encoded.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Report/report.aspx?det=web50serverassets&amp;title=Assets%20linked%20to%20Scanserver%20l036&amp;@scanserver=");
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(server.ServerName));
                @__w.Write("\">");
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(server.ServerName));
                @__w.Write("</a>\n" +
                        "                    </div>\n" +
                        "                </td>\n" +
                        "                <td>\n" +
                        "                    <div class=\"compatibilityLastScanned\">\n" +
                        "                        ");
                // A null last-scan date renders as empty text. The script treats that empty value
                // as "not yet checked" when it chooses which incompatibility message to show.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(server.AssetRadarCompatibleLastScanned.HasValue ? server.AssetRadarCompatibleLastScanned.Value.ToString(LS.User.Current().DateTimeFormat) : ""));
                @__w.Write("\n" +
                        "                    </div>\n" +
                        "                </td>\n" +
                        "                <td>\n" +
                        "                    ");
                // Licensed rows get an icon chosen from the server flags. Unlicensed rows get
                // unknown16.png, and because polling never starts for them, that icon stays.
                if (Licence.HasAccessToFeatures()) {
                    @__w.Write("\n" +
                            "                        <img alt=\"\" width=\"16\" height=\"16\" class=\"compatibilityIcon\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/");
                    // The order of checks sets priority. A stopped service always shows a cross; a
                    // running service with a check or install pending shows loading.gif; otherwise
                    // the compatibility flag chooses check or cross. This matches the polling
                    // script's rules.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(!server.IsServiceRunning ? "cross-circle.png" : server.CheckAssetRadarCompatibilityNow || server.InstallAssetRadarDriverNow ? "loading.gif" : server.IsAssetRadarCompatible ? "check-circle.png" : "cross-circle.png"));
                    @__w.Write("\"/>\n" +
                            "                    ");
                } else {
                    @__w.Write("\n" +
                            "                        <img alt=\"\"  width=\"16\" height=\"16\" class=\"compatibilityIcon\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/unknown16.png\"/>\n" +
                            "                    ");
                }
                @__w.Write("\n" +
                        "                </td>\n" +
                        "                <td>\n" +
                        "                    <div class=\"btn unicodefont enableDisableAssetRadar\" style=\"width:105px; height:12px; color: #0084B4;\" ");
                // The mode selector is disabled on the same conditions the poller applies (service
                // down or incompatible), plus missing feature access.
                if (!Licence.HasAccessToFeatures() || !server.IsServiceRunning || !server.IsAssetRadarCompatible) {
                    @__w.Write(" disabled=\"disabled\"");
                }
                @__w.Write(">\n" +
                        "                        <img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/");
                // Mode code 2 maps to block, 1 to report, and anything else to red_cross. For a
                // code outside 0 to 2, this shows Disabled while the polling script shows Enabled.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(server.IsAssetRadarEnabled == 2 ? "block" : server.IsAssetRadarEnabled == 1 ? "report" : "red_cross"));
                @__w.Write(".png\" width=\"\" height=\"14\" align=\"absbottom\">\n" +
                        "                        <span style=\"margin-left: 2px;\">");
                // The label uses the same mapping as the icon, so the two always agree when the
                // page is first rendered.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(server.IsAssetRadarEnabled == 2 ? "Enabled" : server.IsAssetRadarEnabled == 1 ? "Logging Only" : "Disabled"));
                @__w.Write("&nbsp;&#x25BE;</span>\n" +
                        "                        <ul class=\"enableDisableAssetRadarList\" style=\"width: 220px; display: none; z-index: 10;\">\n" +
                        "                            <li class=\"enableDisableAssetRadarItem\" rel=\"2\"><img alt=\"\" src=\"");
                // The per-row items carry the same rel codes as the bulk Change Mode list. Each
                // item's click posts only its own row's server.
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/block.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Enabled (with asset creation)</span></li>\n" +
                        "                            <li class=\"enableDisableAssetRadarItem\" rel=\"1\"><img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/report.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Logging Only (no asset creation)</span></li>\n" +
                        "                            <li class=\"enableDisableAssetRadarItem\" rel=\"0\"><img alt=\"\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/red_cross.png\" width=\"14\" height=\"14\" align=\"absbottom\"><span>Disabled</span></li>\n" +
                        "                        </ul>\n" +
                        "                    </div>\n" +
                        "                </td>\n" +
                        "                <td>\n" +
                        "                    <a href=\"#\" class=\"showServerInterfaces showdetails\" data-expanded=\"0\" style=\"height: 14px;\">\n" +
                        "                        <img src=\"");
                // The toggle must stay immediately before the .serverInterfaces div, because the
                // script reaches that div through next().
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/expand.gif\" style=\"padding-top:1px\" width=\"9\" height=\"9\" style=\"padding-top: 2px;\">&nbsp;Show interfaces\n" +
                        "                    </a>\n" +
                        "                    <div class=\"serverInterfaces\" style=\"display: none;\"></div>\n" +
                        "                </td>\n" +
                        "                <td>\n" +
                        "                    <div class=\"serverDownError\" ");
                // The server-down message is rendered hidden when the service is running, matching
                // the poller's show and hide rule.
                if (server.IsServiceRunning) {
                    @__w.Write("style=\"display: none;\"");
                }
                @__w.Write(">\n" +
                        "                        <span style=\"color: #ff0000;\">Scanserver down. Review <a href=\"https://kb.vendor.example/knowledgebase/asset-radar\" target=\"_blank\">this</a> knowledge base article for troubleshooting tips.</span>\n" +
                        "                    </div>\n" +
                        "                    <div class=\"notCompatibleError\" ");
                // The incompatibility block is visible only when the service is running and the
                // server is not compatible.
                if (!server.IsServiceRunning || server.IsAssetRadarCompatible) {
                    @__w.Write("style=\"display: none;\"");
                }
                @__w.Write(">\n" +
                        "                        <div style=\"color: #ff0000;\" ><span class=\"radarNotCompatible\" ");
                // Exactly one of the two spans is visible: "not compatible" when a last-scan date
                // exists, "not checked" when it does not.
                if (!server.AssetRadarCompatibleLastScanned.HasValue) {
                    @__w.Write("style=\"display: none;\"");
                }
                @__w.Write(">Scanning server not compatible with Asset Radar.</span><span class=\"radarNotChecked\" ");
                // This is the inverse of the test above, which keeps the pair mutually exclusive.
                if (server.AssetRadarCompatibleLastScanned.HasValue) {
                    @__w.Write("style=\"display: none;\"");
                }
                @__w.Write(">Please verify existing drivers by performing the compatibility check.</span> Review <a href=\"https://kb.vendor.example/knowledgebase/asset-radar\" target=\"_blank\">this</a> knowledge base article for troubleshooting tips.</div>\n" +
                        "                    </div>\n" +
                        "                </td>\n" +
                        "            </tr>\n" +
                        "        ");
            }
            // Closes the table body, the table and the configuration block opened before the loop.
            @__w.Write("\n" +
                    "        </tbody>\n" +
                    "    </table>\n" +
                    "</div>\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.scanning_assetradar_servers_aspx.@__fileDependencies);
            // ValidateInput marks the request collections for validation, so reading Form,
            // QueryString or Cookies later throws on potentially dangerous input.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -728367967;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

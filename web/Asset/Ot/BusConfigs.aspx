<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BusConfigs.aspx.cs" Inherits="Asset_Ot_BusConfigs" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="LS.Models.Ot" %>
<%@ Import Namespace="Newtonsoft.Json" %>

<style>
    .module {
        margin: 0 5px;
    }

    .module:hover {
        background-color: #F6F6F6;
        border-color: grey;
    }

    .inactive {
        background: #FAFAFA;
        border-top: 2px solid #dbdbdb;
        border-left: 2px solid #dbdbdb;
        border-right: 2px solid #dbdbdb;
    }

    .activeModule {
        cursor: pointer;
    }

    .moduleTextBlock {
        border-top-left-radius: 1px;
        border-top-right-radius: 1px;
        height: 250px;
        width: 40px;
        padding: 5px 0;
        display: grid;
        align-content: space-between;
    }

    .moduleTextBlock.solid {
        border-top: 2px solid #dbdbdb;
        border-left: 2px solid #dbdbdb;
        border-right: 2px solid #dbdbdb;
    }

    .moduleTextBlock.dotted {
        border-top: 2px dotted #dbdbdb;
        border-left: 2px dotted #dbdbdb;
        border-right: 2px dotted #dbdbdb;
    }

    .moduleColorBlock {
        background: #d2cfcf;
        height: 5px;
        width: 100%;
        border-bottom-left-radius: 1px;
        border-bottom-right-radius: 1px;
    }

    .deviceNet {
        background: #FF5429;
    }

    .controlNet {
        background: #29D4FF;
    }

    .bacNet {
        background: #5429FF;
    }

    .module.active .moduleTextBlock {
        background: #E8E8E8;
    }

    .moduleColorBlock.hasChildren {
        background: #29a0ff;
    }

    .moduleSlot {
        font-size: 9px;
        text-align: center;
        font-weight: bold;
    }

    .busConfig {
        display: flex;
    }

    .moduleName {
        writing-mode: vertical-lr;
        align-self: center;
        justify-self: center;
        transform: rotate(180deg);
        white-space: nowrap;
        text-overflow: ellipsis;
        overflow: hidden;
        height: 225px;
    }

    #mainBusConfigBlock {
        display: flex;
    }

    #busConfigBlock {
        border: 1px solid whitesmoke;
        padding: 25px;
        max-width: 900px;
        overflow-x: auto;
        min-width: 700px;
    }

    .buslineVertical {
        background-color: #E8E8E8;
        margin-left: 24px;
        width: 5px;
        height: 30px;
    }

    .busLineHorizontal {
        background-color: #E8E8E8;
        height: 5px;
        transform: translateX(24px);
        min-height: 5px;
    }

    .busConfigCollection {
        margin-bottom: 10px;
    }

    .moduleWrapper {
        min-width: 54px;
        max-width: 54px;
    }

    #showEmptySlotsBlock {
        margin-bottom: 15px;
    }

    #hideEmptySlotsLabel {
        display: flex;
        align-items: center;
        padding: 2px;
    }

    .alignRight{
        margin-left: auto;
    }
    
</style>

<script type="text/javascript">
    var busConfigs = JSON.parse('<%= HttpUtility.JavaScriptStringEncode(JsonConvert.SerializeObject(BusConfigs)) %>');
    var selectedModuleId = JSON.parse('<%= HttpUtility.JavaScriptStringEncode(JsonConvert.SerializeObject(SelectedModuleId)) %>');
    // used when asset is grandchild module
    var selectedModuleParentId = JSON.parse('<%= HttpUtility.JavaScriptStringEncode(JsonConvert.SerializeObject(SelectedModuleParentId)) %>');
    var selectedModule;

    $(document).ready(function () {
        if (selectedModuleParentId !== "") {
            // renders grandchild modules
            var module = findModuleElement(selectedModuleParentId);
            selectModule(module);
        }

        if (selectedModuleId !== "") {
            var module = findModuleElement(selectedModuleId);
            selectModule(module);   
        }      
    });

    function selectModule(module) {
        if (module.length === 0) {
            $('#moduleInfoBlock').hide();
            return;
        }
        else {
            $('#moduleInfoBlock').show();
        }
        selectedModule = module;
        var busConfig = selectedModule.parents(".busConfig").eq(0);
        var busConfigId = busConfig.data("bus-config-id");
        var moduleId = selectedModule.data("module-id");
        var parentModuleId = busConfig.data("parent-module-id");

        if (busConfigId && moduleId) {
            setModuleActive(selectedModule);
            var busConfigData;
            var moduleData;
            // check if we clicked a top-level busconfig or child busconfig
            if (parentModuleId) {
                var parentModuleElement = findModuleElement(parentModuleId);
                var parentBusConfigId = parentModuleElement.parents(".busConfig").eq(0).data("bus-config-id");
                var parentModuleData = busConfigs.find(x => x.Id == parentBusConfigId).OtModules.find(x => x.Id == parentModuleId);
                busConfigData = parentModuleData.BusConfigs.find(x => x.Id == busConfigId);
                moduleData = busConfigData.OtModules.find(x => x.Id == moduleId);
                setParentModuleActive(parentModuleElement);

            } else {
                busConfigData = busConfigs.find(x => x.Id == busConfigId)
                moduleData = busConfigData.OtModules.find(x => x.Id == moduleId);
                removeChildBusConfig();
                renderBusConfig(moduleId, busConfigId, selectedModule, busConfig);
            }
            populateModuleDetails(moduleData, busConfigData);
        }
    }

    $(document).on('click', '.module', function () {
        selectModule($(this))
    });

    $(document).on('click', "#hideEmptySlotsCheckbox", toggleHideEmptySlots);

    

    function toggleHideEmptySlots(e) {
        var isChecked = e.target.checked;
        if (!isChecked) {
            $(".emptyModule").show();
        } else {
            $(".emptyModule").hide();
        }

        var busConfig = selectedModule.parents(".busConfig").eq(0);
        var busConfigId = busConfig.data("bus-config-id");
        var moduleId = selectedModule.data("module-id");
        var parentModuleId = busConfig.data("parent-module-id");

        if (busConfigId && moduleId) {
            if (!parentModuleId) {
                renderBusConfig(moduleId, busConfigId, selectedModule, busConfig);
            }
        }
    }

    function removeChildBusConfig() {
        $(".buslineVertical").remove();
        $(".busLineHorizontal").remove();
        $(".childBusConfig").remove();
    }

    function setModuleActive(module) {
        $(".module").removeClass("active");
        module.addClass("active");
    }

    function setParentModuleActive(module) {
        module.addClass("active");
    }

    function getModuleDetails(selectedModuleId) {
        let moduleDetails = {};
        for (let b = 0; b < busConfigs.length; b++) {
            for (let m = 0; m < busConfigs[b].OtModules.length; m++) {
                if (busConfigs[b].OtModules[m].Id === selectedModuleId) {
                    moduleDetails.moduleData = busConfigs[b].OtModules[m];
                    moduleDetails.busConfigData = busConfigs[b]
                    return moduleDetails;
                }
            }
        }
    }

    function populateModuleDetails(moduleDetails, busConfigData) {
        
        if (busConfigData.Type == 0) {
            $("#PositionCell").text(`[${busConfigData.Index}, ${moduleDetails.PositionInBusConfig }]`);
        }
        else {
            $("#PositionCell").text(`${moduleDetails.PositionInBusConfig}`);
        }
        $("#WidthCell").text(moduleDetails.Width > 0 ? moduleDetails.Width : 1);
        $("#NameCell").text(moduleDetails.Name);
        $("#ManufacturerCell").text(moduleDetails.Manufacturer);
        $("#ComponentTypeCell").text(moduleDetails.ComponentTypeText);
        $("#PartNumberCell").text(moduleDetails.PartNumber);
        $("#ModelCell").text(moduleDetails.Model);
        $("#SerialNumberCell").text(moduleDetails.SerialNumber);
        $("#FirmwareCell").text(moduleDetails.Firmware);
        $("#RouteCell").text(moduleDetails.Route);
        var extendedInfoRow = $("#extendedInfoRow");
        extendedInfoRow.nextAll().remove();
        if (moduleDetails.ExtendedInfo.length > 0) {
            for (extendedInfo of moduleDetails.ExtendedInfo) {
                var extendedInfoChild = $($.parseHTML(`<tr><td align="right" valign="top"><strong>${escapeHtml(extendedInfo.Key)}:</strong>&nbsp;</td><td  align="left" class="stippel">${escapeHtml(extendedInfo.Value)}</td></tr>`));
                extendedInfoChild.insertAfter(extendedInfoRow);
            }
        } else {
            var noExtendedInfo = $($.parseHTML(`<tr><td>No extended info available.</td></tr>`));
            noExtendedInfo.insertAfter(extendedInfoRow);
        }

        $('#assetLink').attr('href',`<%: LS.General.PathPrefix() %>asset.aspx?AssetID=${moduleDetails.AssetId}` );

        removeEmptyAssetSummaryRows();
    }

    function removeEmptyAssetSummaryRows() {
        $('.assetsummaryrow').each(function (_, item) {
            let text = $(item).children().eq(1).text();
            if (text === '') {
                $(item).remove();
            }
        });
    };

    function renderBusConfig(moduleId, busConfigId, moduleElement, busConfigElement) {
        var busConfigData = busConfigs.find(x => x.Id == busConfigId)
        var moduleData = busConfigData.OtModules.find(x => x.Id == moduleId);
        removeChildBusConfig();

        if (moduleData.BusConfigs.length > 0) {
            // Atm we assume there is only 1 child busconfig
            var childBusConfigData = moduleData.BusConfigs[0];
            var childBusConfigElement = createBusConfig(childBusConfigData, moduleId);
        
            var lineWidth = calculateBusConfigLineWidth(moduleId, moduleData, busConfigData, childBusConfigData);
            var busLineHorizontal = $($.parseHTML(`<div style="width: ${lineWidth}px" class="busLineHorizontal"></div>`));

            busLineHorizontal.insertAfter(busConfigElement);
            childBusConfigElement.insertAfter(busLineHorizontal);
            var busLineVertical = $($.parseHTML(`<div class="buslineVertical"></div>`));
            $(busLineVertical).insertAfter(moduleElement);
        }
    }

    function calculateBusConfigLineWidth(moduleId, moduleData, busConfigData, childBusConfigData) {
        var hideEmptyModules = $("#hideEmptySlotsCheckbox").prop('checked');
        var moduleLeftMargin = 5;
        var moduleWidth = 54;

        var nrOfChildModules;
        var positionOfSelectedModule;

        if (hideEmptyModules || childBusConfigData.Type != 0) {
            nrOfChildModules = childBusConfigData.OtModules.length;
        } else {
            nrOfChildModules = childBusConfigData.MaxSize;
        }

        if (hideEmptyModules || busConfigData.Type != 0) {
            positionOfSelectedModule = busConfigData.OtModules.findIndex(x => x.Id == moduleId) + 1;
        } else {
            positionOfSelectedModule = moduleData.PositionInBusConfig - busConfigData.ModuleStartIndex + 1;
        }

        var maxOtModules = nrOfChildModules > positionOfSelectedModule ? nrOfChildModules : positionOfSelectedModule;


        return (moduleWidth * maxOtModules) - moduleWidth + moduleLeftMargin;
    }

    function createBusConfig(busConfig, parentModuleId) {
        var busConfigElement = $($.parseHTML(`<div class="busConfig childBusConfig" data-bus-config-id="${escapeHtml(busConfig.Id)}" data-parent-module-id="${escapeHtml(parentModuleId)}">`));
        if (busConfig.MaxSize != 0 && busConfig.Type == 0) {
            for (var i = busConfig.ModuleStartIndex; i < busConfig.MaxSize + busConfig.ModuleStartIndex; i++) {
                var module = busConfig.OtModules ? busConfig.OtModules.find(x => x.PositionInBusConfig == i) : null;
                if (module) {
                    var moduleElement = $($.parseHTML(`<div class="moduleWrapper">
                    <div class="buslineVertical"></div>
                    <div class="module activeModule" data-module-id="${escapeHtml(module.Id)}">
                        <div class="moduleTextBlock activeModuleTextBlock ${busConfig.Type == 0 ? "solid" : "dotted"}">
                            <div class="moduleSlot">${busConfig.Type == 0 ? `[${busConfig.Index},${module.PositionInBusConfig}]` : module.PositionInBusConfig}</div>
                            <div class="moduleName">${escapeHtml(module.Name)}</div>
                        </div>
                        <div class="moduleColorBlock"></div>
                    </div>
                </div>`));
                } else {
                    var moduleElement = $($.parseHTML(`<div class="moduleWrapper emptyModule">
                    <div class="module">
                        <div class="moduleTextBlock inactive">
                            <div class="moduleSlot">[${busConfig.Index},${i}]</div>
                            <div class="moduleName" style="color: #b6b6b6;">(Empty)</div>
                        </div>
                        <div class="moduleColorBlock"></div>
                    </div>
                </div>`));
                }

                busConfigElement.append(moduleElement);
            }
        } else {
            for (module of busConfig.OtModules) {
                var moduleElement = $($.parseHTML(`<div class="moduleWrapper">
			        <div class="buslineVertical"></div> 
			        <div class="module activeModule" data-module-id="${escapeHtml(module.Id)}"> 
				        <div class="moduleTextBlock activeModuleTextBlock ${busConfig.Type == 0 ? "solid" : "dotted"}"> 
					        <div class="moduleSlot">${busConfig.Type == 0 ? `[${busConfig.Index},${module.PositionInBusConfig}]` : module.PositionInBusConfig}</div> 
					        <div class="moduleName">${escapeHtml(module.Name)}</div> 
				        </div> 
				        <div class="moduleColorBlock"></div> 
			        </div> 
		        </div>`));
                busConfigElement.append(moduleElement);
            }
        }
        return busConfigElement;
    }

    function escapeHtml(value) {
        return String(value)
            .replace(/&/g, "&amp;")
            .replace(/</g, "&lt;")
            .replace(/>/g, "&gt;")
            .replace(/"/g, "&quot;")
            .replace(/'/g, "&#39;");
    }

    function findModuleElement(moduleId) {
        return $(".module").filter(function () {
            return $(this).attr("data-module-id") == moduleId;
        });
    }

</script>
<% if (BusConfigs.Count > 0)
   {
       if (BusConfigs.Count != 1 || BusConfigs[0].OtModules == null || BusConfigs[0].OtModules.Count != 1)
       { %>
<table width="100%" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td width="100%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;">
            <img src="<%= LS.General.PathPrefix() %>images/bus.png" alt="" width="16" height="16" hspace="1" align="absbottom"/>&nbsp;<strong>Bus Config</strong>
        </td>
    </tr>
    <tr>
        <td>
            <div id="mainBusConfigBlock">
                <div id="busConfigBlock">
                    <div id="showEmptySlotsBlock">
                        <label id="hideEmptySlotsLabel" for="hideEmptySlotsCheckbox"><input type="checkbox" id="hideEmptySlotsCheckbox"/>Hide empty slots</label>
                    </div>
                    <% foreach (OtBusConfig busConfig in BusConfigs)
                       {
                           if (busConfig.OtModules != null && busConfig.OtModules.All(x => !x.PositionInBusConfig.HasValue))
                           {
                               continue;
                           } %>
                        <div class="busConfigCollection">
                            <div class="busConfig" data-bus-config-id="<%: busConfig.Id %>">
                                <% if (busConfig.MaxSize != 0 && busConfig.Type == LS.Enums.BusType.Backplane)
                                   {
                                       for (int i = busConfig.ModuleStartIndex; i < busConfig.MaxSize + busConfig.ModuleStartIndex; i++)
                                       {
                                           OtModule module = busConfig.OtModules == null ? null : busConfig.OtModules.FirstOrDefault(x => x.PositionInBusConfig == i);
                                           if (module != null)
                                           { %>
                                            <div class="moduleWrapper">
                                                <div class="module activeModule" data-module-id="<%: module.Id %>"  title="<%: module.Name %>">
                                                    <div class="moduleTextBlock <%: busConfig.Type == LS.Enums.BusType.Backplane ? "solid" : "dotted" %>" >
                                                        <div class="moduleSlot">[<%: busConfig.Index %>,<%: i %>]</div>
                                                        <div class="moduleName"><%: module.Name %></div>
                                                    </div>
                                                    <div class="moduleColorBlock <%: module.BusConfigs.Count > 0 ? "hasChildren" : string.Empty %>"></div>
                                                </div>
                                            </div>
                                           <% }
                                           else
                                           { %>
                                            <div class="moduleWrapper emptyModule">
                                                <div class="module">
                                                    <div class="moduleTextBlock inactive">
                                                        <div class="moduleSlot">[<%: busConfig.Index %>,<%: i %>]</div>
                                                        <div class="moduleName" style="color: #b6b6b6;">(Empty)</div>
                                                    </div>
                                                    <div class="moduleColorBlock"></div>
                                                </div>
                                            </div>
                                                <% }
                                       }
                                   }
                                   else
                                   {
                                       foreach (OtModule module in busConfig.OtModules ?? new System.Collections.Generic.List<OtModule>())
                                       {
                                           if (module.PositionInBusConfig.HasValue)
                                           { %>
                                    <div class="moduleWrapper">
                                        <div class="module activeModule" data-module-id="<%: module.Id %>">
                                            <div class="moduleTextBlock activeModuleTextBlock <%: busConfig.Type == LS.Enums.BusType.Backplane ? "solid" : "dotted" %>">
                                                <div class="moduleSlot">
                                                    <% if (busConfig.Type == LS.Enums.BusType.Backplane)
                                                       { %>
                                                            [<%: busConfig.Index %>,<%: module.PositionInBusConfig.Value %>]
                                                    <% }
                                                       else
                                                       { %><%: module.PositionInBusConfig.Value %>
                                                    <% } %>
                                                </div>
                                                <div class="moduleName"><%: module.Name %></div>
                                            </div>
                                            <% switch (busConfig.Type)
                                               {
                                                   case LS.Enums.BusType.DeviceNet: %>
                                                        <div class="moduleColorBlock deviceNet <%: module.BusConfigs.Count > 0 ? "hasChildren" : string.Empty %>"></div>
                                                        <% break;
                                                   case LS.Enums.BusType.ControlNet: %>
                                                        <div class="moduleColorBlock controlNet <%: module.BusConfigs.Count > 0 ? "hasChildren" : string.Empty %>"></div>
                                                        <% break;
                                                   case LS.Enums.BusType.BacNet: %>
                                                        <div class="moduleColorBlock bacNet <%: module.BusConfigs.Count > 0 ? "hasChildren" : string.Empty %>"></div>
                                                        <% break;
                                                   default: %>
                                                        <div class="moduleColorBlock <%: module.BusConfigs.Count > 0 ? "hasChildren" : string.Empty %>"></div>
                                                        <% break;
                                               } %>
                                        </div>
                                    </div>
                                    <% }
                                       }
                                   } %>
                            </div>
                        </div>
                    <% } %>
                </div>
                <div id="moduleInfoBlock" style="display: none;">
                    <table>
                        
                        <tr>
                            <td valign="top" colspan="2" style="overflow: hidden;" >
                                <div class="summaryGroupHeader">
                                    <strong>Module Details</strong>
                                </div>
                            </td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Position in bus config:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="PositionCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Name:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="NameCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Manufacturer:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="ManufacturerCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Component Type:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="ComponentTypeCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Part Number:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="PartNumberCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Model:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="ModelCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Serial Number:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="SerialNumberCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Firmware:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="FirmwareCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Route:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="RouteCell"></td>
                        </tr>
                        <tr class="assetsummaryrow">
                            <td align="right" valign="top">
                                <strong>Width:</strong>&nbsp;</td>
                            <td align="left" class="stippel" id="WidthCell"></td>
                        </tr>
                        <tr></tr>
                        <tr id="extendedInfoRow">
                            <td valign="top" colspan="2" style="overflow: hidden;" >
                                <div class="summaryGroupHeader">
                                    <strong>Extended Info</strong>
                                </div>
                            </td>
                        </tr>
                        <tr></tr>
                    </table>
                    <br/>
                    <table class="alignRight">
                        <tr>
                            <td align="right" id="assetLinkCell"><a id="assetLink" href="#">Go to this module's asset</a></td>
                        </tr>
                    </table>
                </div>
            </div>
        </td>
    </tr>
</table>
<% }
   } %>

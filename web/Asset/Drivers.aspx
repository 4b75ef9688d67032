<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Drivers.aspx.cs"
    Inherits="Asset_Drivers" EnableViewState="false" %>

<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Models.DriverScanning" %>
<%@ Import Namespace="System.Linq" %>
<link rel="stylesheet" type="text/css" href="<%= General.PathPrefix() %>css/Driver.css?webversion=<%= HttpUtility.HtmlEncode(LS.General.GetWebversion(false)) %>" />
<script type="text/javascript">

    $(document).ready(function () {
        initializeTabs();
    });

    function initializeTabs() {

        var firstMainTab = $("#mainTabs tr:first-child td:first-child");
        if (firstMainTab.length !== 0) {
            selectMainAndSubTab();
        }
    }


    $(document).on('click', '#mainTabs tr td:not(.selected)', function () {
        var id = $(this).data('id');
        selectMainAndSubTab(id);
    });

    $(document).on('click', '.subTabTable tr td:not(.selected)', function () {
        var mainTabId = $(this).parents(".subTabRow").data("parent-id");
        var subTabId = $(this).data('id');
        selectSubTab(mainTabId, subTabId);
    });

    function selectMainAndSubTab(mainTabId, subTabId) {
        if (!mainTabId) {
            var firstMainTab = $("#mainTabs tr:first-child td:first-child");
            mainTabId = firstMainTab.data("id");
        }

        selectMainTab(mainTabId);
        var subTabRow = $('.subTabRow[data-parent-id=' + mainTabId + ']');
        if (!subTabId) {
            var firstSubTab = subTabRow.find(".subTabTable tr:first-child td:first-child");
            subTabId = firstSubTab.data("id");
        }
        selectSubTab(mainTabId, subTabId);
    }

    function selectMainTab(mainTabId) {
        var mainTab = $('#mainTabs tr td[data-id=' + mainTabId + ']');
        $('#mainTabs tr td').removeClass('selected');
        selectTab(mainTab);
        $('.subTabRow').hide();
        var subTabRow = $('.subTabRow[data-parent-id=' + mainTabId + ']');
        var subTabs = $(subTabRow.find('.subTabTable tr td'));
        if (subTabs.length > 0) {
            $("#mainTabsDivider").show();
            subTabRow.show();
        } else {
            $("#mainTabsDivider").hide();
        }
    }

    function selectSubTab(mainTabId, subTabId) {
        var subTabRow = $('.subTabRow[data-parent-id=' + mainTabId + ']');
        var subTab = subTabRow.find('tr td[data-id=' + subTabId + ']');
        subTabRow.find('.subTabTable tr td').removeClass('selected');
        selectTab(subTab);

    }

    function selectTab(tab) {
        tab.addClass('selected');
    }

    </script>
<% if (LS.User.Current().IsInRole(LS.Enums.Permission.SystemOverview))
   { %>
<tr>
    <td>
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tbody>
                <tr>
                    <td colspan="2">
                        <div id="mainTabs" class="tabs">
                            <table cellpadding="0" cellspacing="0">
                                <tbody>
                                    <tr>
                                        <td data-id="systemDrivers" valign="top" class="selected">
                                            <img alt="" width="16" height="16" align="absbottom" src="/images/services.png">
                                            System drivers
                                        </td>
                                        <td data-id="pnpSignedDrivers" valign="top">
                                            <img alt="" width="16" height="16" align="absbottom" src="/images/services.png">
                                            Pnp signed drivers
                                        </td>
                                        <td data-id="printerDrivers" valign="top">
                                            <img alt="" width="16" height="16" align="absbottom" src="/images/services.png">
                                            Printer drivers
                                        </td>
                                    </tr>
                                </tbody>
                            </table>
                            <div id="mainTabsDivider" class="lijntje" style="display: none;">
                            </div>
                        </div>
                    </td>
                </tr>
            </tbody>
        </table>
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tbody>
                <tr class="subTabRow" data-parent-id="systemDrivers" id="systemDrivers">
                    <td colspan="2">
                        <div>
                            <% if (DriverInfo.SystemDriverScanTime != null)
                               { %>
                            <table width="100%" border="0" cellspacing="0" cellpadding="0">
                                <tr>
                                    <td class="mhead">Last scan attempt:&nbsp;<%= ((DateTime)DriverInfo.SystemDriverScanTime.ItemArray[2]).ToString(LS.User.Current().DateTimeFormat)  %> took 
                                            <% try
                                               { %>
                                            <%= Convert.ToDouble(DriverInfo.SystemDriverScanTime.ItemArray[3]).ToString("N2") %>
                                            <% }
                                               catch
                                               { %>
                                                &nbsp;
                                            <% } %> seconds, 
                                            <% if (DriverInfo.SystemDriverScanTime.ItemArray[1].ToString() == "-1")
                                               { %><span class="rred">item is disabled from scanning.</span><% }
                                               else
                                               { %>waittime is <%= DriverInfo.SystemDriverScanTime.ItemArray[1] %> days.<% } %><br />
                                    </td>
                                </tr>
                            </table>
                            <% } %>

                            <table cellpadding="0" cellspacing="0" class="subTabTable">
                                <tbody>
                                    <% if (DriverInfo.SystemDrivers.Any())
                                       { %>
                                    <tr>
                                        <td width="10" class="tblcell">&nbsp;</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Caption</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Name</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">PathName</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">ServiceType</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">StartMode</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">State</td>
                                    </tr>
                                    <% var i = 1;
                                       foreach (SystemDriver systemDriver in DriverInfo.SystemDrivers)
                                       { %>
                                    <tr <% if (i % 2 == 0)
                                           { %>class="ne"
                                        <% } %>>
                                        <td width="16" valign="top" class="stippel">
                                            <img src="<%=General.PathPrefix()%>images/services.png" alt="" width="16" height="16" />
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.Caption)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.Caption)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.Name)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.Name)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.PathName)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.PathName)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.ServiceType)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.ServiceType)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.StartMode)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.StartMode) %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.State)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.State) %>
                                        </td>
                                    </tr>
                                    <% i++;
                                       }
                                       }
                                       else
                                       { %>
                                    <tr>
                                        <% if (DriverInfo.IsSystemDriverScanningEnabled)
                                           { %><td style="padding: 25px">No information found
                                            </td>
                                        <% }
                                           else
                                           { %>
                                        <td style="padding: 25px">&nbsp;<span style="color: #FF0000">Scanning of this item is disabled</span><br />
                                            <% if (LS.User.Current().IsInRole(LS.Enums.Permission.EditScanned))
                                               { %><br />
                                            &nbsp;<a class="btn" href="<%=General.PathPrefix() %>Scanning/Itemwaittime/" style="color: #000000"><img src="<%=General.PathPrefix() %>images/lastseen.png" alt="" width="16" height="16" align="absbottom" />&nbsp;Edit scanned items</a>
                                            <% }
                                               } %>
                                        </td>
                                    </tr>
                                    <% } %>
                                </tbody>
                            </table>
                        </div>
                    </td>
                </tr>
                <tr class="subTabRow" data-parent-id="pnpSignedDrivers" id="pnpSignedDrivers">
                    <td colspan="2">
                        <div>

                            <% if (DriverInfo.PnpSignedDriverScanTime != null)
                               { %>
                            <table width="100%" border="0" cellspacing="0" cellpadding="0">
                                <tr>
                                    <td class="mhead">Last scan attempt:&nbsp;<%= ((DateTime)DriverInfo.PnpSignedDriverScanTime.ItemArray[2]).ToString(LS.User.Current().DateTimeFormat)  %> took 
                                            <% try
                                               { %>
                                            <%= Convert.ToDouble(DriverInfo.PnpSignedDriverScanTime.ItemArray[3]).ToString("N2") %>
                                            <% }
                                               catch
                                               { %>
                                                &nbsp;
                                            <% } %> seconds, 
                                            <% if (DriverInfo.PnpSignedDriverScanTime.ItemArray[1].ToString() == "-1")
                                               { %><span class="rred">item is disabled from scanning.</span><% }
                                               else
                                               { %>waittime is <%= DriverInfo.PnpSignedDriverScanTime.ItemArray[1] %> days.<% } %><br />
                                    </td>
                                </tr>
                            </table>
                            <% } %>
                            <table cellpadding="0" cellspacing="0" class="subTabTable">
                                <tbody>
                                <% if (DriverInfo.PnpSignedDrivers.Any())
                                   { %>
                                    <tr>
                                        <td width="10" class="tblcell">&nbsp;</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Device name</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Description</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Friendly name</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Device class</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Driver provider name</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Driver version</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Hardware Id</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">PDO</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Device id</td>
                                    </tr>
                                <% var i = 1;
                                   foreach (PnpSignedDriver pnpSignedDriver in DriverInfo.PnpSignedDrivers)
                                   { %>
                                    <tr <% if (i % 2 == 0)
                                           { %>class="ne"
                                        <% } %>>
                                        <td width="16" valign="top" class="stippel">
                                            <img src="<%=General.PathPrefix()%>images/services.png" alt="" width="16" height="16" />
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.DeviceName)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.DeviceName)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.Description)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.Description)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.FriendlyName)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.FriendlyName)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.DeviceClass)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.DeviceClass) %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.DriverProviderName)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.DriverProviderName)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.DriverVersion)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.DriverVersion)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.HardwareId)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.HardwareId)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.Pdo)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.Pdo)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(pnpSignedDriver.DeviceId)  %>">
                                            <%=HttpUtility.HtmlEncode(pnpSignedDriver.DeviceId) %>
                                        </td>
                                    </tr>
                                    <% i++;
                                   }
                                   }
                                   else
                                   { %>
                                    <tr>
                                        <% if (DriverInfo.IsPnpSignedDriverScanningEnabled)
                                           { %><td style="padding: 25px">No information found
                                            </td>
                                        <% }
                                           else
                                           { %>
                                        <td style="padding: 25px">&nbsp;<span style="color: #FF0000">Scanning of this item is disabled</span><br />
                                            <% if (LS.User.Current().IsInRole(LS.Enums.Permission.EditScanned))
                                               { %><br />
                                            &nbsp;<a class="btn" href="<%=General.PathPrefix() %>Scanning/Itemwaittime/" style="color: #000000"><img src="<%=General.PathPrefix() %>images/lastseen.png" alt="" width="16" height="16" align="absbottom" />&nbsp;Edit scanned items</a>
                                            <% }
                                               } %>
                                        </td>
                                    </tr>
                                    <% } %>
                                </tbody>
                            </table>
                        </div>
                    </td>
                </tr>
                <tr class="subTabRow" data-parent-id="printerDrivers" id="printerDrivers">
                    <td colspan="2">
                        <div>
                            <% if (DriverInfo.PrinterDriversScanTime != null)
                               { %><table width="100%" border="0" cellspacing="0" cellpadding="0">
                                   <tr>
                                       <td class="mhead">Last scan attempt:&nbsp;<%= ((DateTime)DriverInfo.PrinterDriversScanTime.ItemArray[2]).ToString(LS.User.Current().DateTimeFormat)  %> took 
                                        <% try
                                           { %>
                                        <%= Convert.ToDouble(DriverInfo.PrinterDriversScanTime.ItemArray[3]).ToString("N2") %>
                                        <% }
                                           catch
                                           { %>
                                            &nbsp;
                                        <% } %> seconds, 
                                        <% if (DriverInfo.PrinterDriversScanTime.ItemArray[1].ToString() == "-1")
                                           { %><span class="rred">item is disabled from scanning.</span><% }
                                           else
                                           { %>waittime is <%= DriverInfo.PrinterDriversScanTime.ItemArray[1] %> days.<% } %><br />
                                       </td>
                                   </tr>
                               </table>

                            <% } %>
                            <table cellpadding="0" cellspacing="0" class="subTabTable">
                                <tbody>
                                
                                    <% if (DriverInfo.PrinterDrivers.Any())
                                       { %>
                                    <tr>
                                        <td width="10" class="tblcell">&nbsp;</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Name</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Driver path</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Provider</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Version</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Full version</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Print processor</td>
                                        <td valign="middle" class="tblcell" style="white-space: nowrap;">Hardware Id</td>
                                    </tr>
                                    <% var i = 1;
                                       foreach (PrinterDriver systemDriver in DriverInfo.PrinterDrivers)
                                       { %>
                                    <tr <% if (i % 2 == 0)
                                           { %>class="ne"
                                           <% } %>>
                                        <td width="16" valign="top" class="stippel">
                                            <img src="<%=General.PathPrefix()%>images/services.png" alt="" width="16" height="16" />
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.Name)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.Name)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.DriverPath)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.DriverPath)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.Provider)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.Provider)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.Version)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.Version)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.DriverVersion)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.DriverVersion) %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.PrintProcessor)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.PrintProcessor)  %>
                                        </td>
                                        <td class="lef" style="white-space: nowrap;" title="<%=HttpUtility.HtmlEncode(systemDriver.HardwareId)  %>">
                                            <%=HttpUtility.HtmlEncode(systemDriver.HardwareId)  %>
                                        </td>
                                    </tr>
                                    <% i++;
                                       }
                                       }
                                       else
                                       { %>
                                    <tr>
                                        <% if (!string.IsNullOrEmpty(DriverInfo.PrinterDriverErrorText))
                                           { %>
                                            <td style="padding: 25px"><%= HttpUtility.HtmlEncode(DriverInfo.PrinterDriverErrorText) %></td>
                                        <% }
                                           else if (DriverInfo.IsPrinterDriverScanningEnabled)
                                           { %><td style="padding: 25px">No information found
                                            </td>
                                        <% }
                                           else
                                           { %>
                                        <td style="padding: 25px">&nbsp;<span style="color: #FF0000">Scanning of this item is disabled</span><br />
                                            <% if (LS.User.Current().IsInRole(LS.Enums.Permission.EditScanned))
                                               { %><br />
                                            &nbsp;<a class="btn" href="<%=General.PathPrefix() %>Scanning/Itemwaittime/" style="color: #000000"><img src="<%=General.PathPrefix() %>images/lastseen.png" alt="" width="16" height="16" align="absbottom" />&nbsp;Edit scanned items</a>
                                        </td>
                                        <% } %>
                                    </tr>
                                    <% }
                                       } %>
                                </tbody>
                            </table>
                        </div>
                    </td>
                </tr>
            </tbody>
        </table>
    </td>
</tr>
<% } %>

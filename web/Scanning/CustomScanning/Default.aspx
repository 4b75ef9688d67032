<%@ Page Title="" Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Scanning_CustomScanning_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>
    <title>Custom Scanning | Scanning</title>
    <script src="../../js/sorttable.js" type="text/javascript"></script>
    <script type="text/javascript">
        $(document).ready(function () {
            window.tables = new Array();

            //set menu act
            $("#navigationLeft a#customscan").addClass("active");

            //Config tables
            window.tables = MakeConfigtablesArray(".configtable", "CustomScanningActions.aspx", undefined, undefined, undefined, { addCallback: removeNoFileScanningMessage, deleteCallback: checkEmptyTable });

            $('#editTsysregistry').on('keyup', 'tr td', function (e) {
                var element = $(this);
                if (e.keyCode == '13') {
                    clearTimeout(window.timeout);
                    window.timeout = setTimeout(function () {
                        RegReportAdjust(element);
                    }, 500);
                }
            });

            $('#editTsysregistry').on('change', 'tr td select', function (e) {
                var element = $(this).parent();
                clearTimeout(window.timeout);
                window.timeout = setTimeout(function () {
                    RegReportAdjust(element);
                }, 500);
            });

            $('#editTsysfiles').on('keyup', 'tr td', function (e) {
                var element = $(this);
                if (e.keyCode == '13') {
                    clearTimeout(window.timeout);
                    window.timeout = setTimeout(function () {
                        FileReportAdjust(element);
                    }, 500);
                }
            });

            $('#formaddlinuxfilescanning').on('keyup', 'tr td', function (e) {
                var element = $(this);
                if (e.keyCode == '13') {
                    clearTimeout(window.timeout);
                    window.timeout = setTimeout(function () {
                        FileReportAdjust(element);
                    }, 500);
                }
            });

            checkEmptyTable();
        });

        function RegReportAdjust(clickelement) {
            if (clickelement.find('input').length > 0) {
                clearTimeout(window.timeout);
                window.timeout = setTimeout(function () {
                    RegReportAdjust(clickelement);
                }, 500);
            }
            else {
                var ele = clickelement.parent().find('.registryreport');
                ele.attr('href', '<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50registrysinglekey&@regkey=' + encodeURIComponent(ele.parent().prev().prev().prev().find('select').val()) + '\\' + encodeURIComponent(ele.parent().prev().prev().html()) + '&@vn=' + encodeURIComponent(ele.parent().prev().html()) + '&title=Registry%20key%20scan:%20' + encodeURIComponent(ele.parent().prev().prev().html()) + ',%20valuename=' + encodeURIComponent(ele.parent().prev().html()));
            }
        }
        
        function FileReportAdjust(clickelement) {
            if (clickelement.find('input').length > 0) {
                clearTimeout(window.timeout);
                window.timeout = setTimeout(function () {
                    FileReportAdjust(clickelement);
                }, 500);
            }
            else {
                var ele = clickelement.parent().find('.filereport');
                <% if (Type == LS.Enums.CustomScanningType.Windows) { %>
                        ele.attr('href', '<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50singlefilereport&@name=' + encodeURIComponent(ele.parent().prev().html().replace("%windir%", "%").replace("%programfiles%", "%").replace("%programfiles(x86)%", "%")) + '&title=Scan%20for%20file:%20' + encodeURIComponent(ele.parent().prev().html()));
                    <% } else if (Type == LS.Enums.CustomScanningType.Linux) { %>
                        ele.attr('href', '<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50hwlinuxFileInfoReport&@name=' + encodeURIComponent(ele.parent().prev().html()) + '&title=Scan%20for%20file:%20' + encodeURIComponent(ele.parent().prev().html()));

                    <% } %>
                
            }
        }

        function checkEmptyTable() {
            var rowCount = $("#formaddlinuxfilescanning tbody tr:not(.dummy)").length;
            var doesIdExist = $("#noFileScanningMessage").length > 0;
            if (rowCount === 0 && !doesIdExist) {
                $("#linuxFileScanTableWrapper").append("<span id='noFileScanningMessage'>No custom file scanning configured yet.</span>");
            }
        }

        function removeNoFileScanningMessage() {
            if ($("#noFileScanningMessage").length > 0) {
                $("#noFileScanningMessage").remove();
            }
        }
        
    </script>
    <style type="text/css">
        .tab {
            padding: 5px 7px;
            border: 1px solid gray;
            border-bottom-color: gray;
            border-bottom-style: solid;
            border-bottom-width: 1px;
            background: #fdfdfc;
            border-bottom: none;
            text-decoration: none;
        }

        .activeTab a {
            color: orangered;
        }

        .tab:hover {
            text-decoration: none;
        }

        .tab:last-child {
            border-left: none;
        }

        .tabWrapper {
            display: flex;
        }

        .configbar {
            margin: 0px;
        }

        .configblockTop {
            padding: 10px;
            padding-top: 0px;
            float: none;
        }

        .configblock {
            padding: 10px;
            float: none;
            margin-top: 0px;
        }

        .configtable {
            float: none;
        }

        #contentSite {
            padding: 0px;
        }
    </style>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">

<div id="tabs">
    <div class="tabWrapper">
        <div class="tab <%: Type == LS.Enums.CustomScanningType.Windows ? "activeTab" : "" %>">
            <img src="/images/Windows16.png" alt="" align="absbottom"/>
            <a data-toggle="tab" href="/Scanning/CustomScanning/default.aspx?type=<%: LS.Enums.CustomScanningType.Windows %>">Windows</a>
        </div>
        <div class="tab <%: Type == LS.Enums.CustomScanningType.Linux ? "activeTab" : "" %>">
            <img src="/images/linux16.png" alt="" align="absbottom"/>
            <a data-toggle="tab" href="/Scanning/CustomScanning/default.aspx?type=<%: LS.Enums.CustomScanningType.Linux %>">Linux</a>
        </div>
    </div>
    
    <% if (Type == LS.Enums.CustomScanningType.Windows) { %>
    <div class="configbar">File Scanning <a href="https://community.vendor.example/t5/scanning-your-network/scanning-file-properties-with-custom-file-scanning/ta-p/64272" class="onlinehelp" target="_blank"><img src="<%= LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div> 
    <div class="config">
    <div id="ScanServerBlock">
        <div class="configblockTop"> 
            <div>
                <br />
                <a href="<%= LS.General.PathPrefix() %>Scanning/CustomScanning/CustomScanningActions.aspx?action=frmaddTsysfiles" title="Add file to scan" class="btn AddForm" rel="editTsysfiles" data-cy="scanning-addfilescan">
                    <img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top: 2px" alt=""/>&nbsp;Add file scan
                </a>
                &nbsp;
                <a href="<%= LS.General.PathPrefix() %>Scanning/CustomScanning/CustomScanningActions.aspx?action=exportfilesTSV" title="Export files.tsv for Lspush" class="btn"  target="_blank"><img src="<%= LS.General.PathPrefix() %>images/export.png" width="10" height="10" style="padding-top: 2px" alt=""/>&nbsp;Export Files.tsv for LsPush</a>
                <br />
                <br />
                <table id="editTsysfiles" cellspacing="0" cellpadding="0" class="configtable" data-cy="scanning-filescanningtable">
                    <thead>
                        <tr>
                          <th></th>
                            <th>Enable</th>
                            <th>File name</th>
                            <th>&nbsp;</th>
                            <th class="dummy"></th>
                            <th></th>
                        </tr>
                    </thead>
                    <tbody>
                     <% foreach (System.Data.DataRow fileRow in TsysCustomFileScanning.Rows) { %>
                            <tr>
                              <td>
                                  <img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16" alt=""/>
                              </td>
                                <td><input title="Enabled" type="checkbox" <%= ConvertChecked(fileRow["Enabled"].ToString()) %> /></td>
                                <td class="required"  axis="Searchfile"><%: fileRow["Searchfile"].ToString() %></td>
                                <td class="lock"><a class="filereport" href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50singlefilereport&amp;@name=<%: HttpUtility.UrlEncode(fileRow["decodedname"].ToString()) %>&amp;title=Scan%20for%20file:%20<%: HttpUtility.UrlEncode(fileRow["Searchfile"].ToString()) %>">Report</a></td>
                                <td class="dummy" axis="VersionID"><%: fileRow["VersionID"].ToString() %></td>
                                <td style="text-align: center;"><a href="#" rel="delTsysfiles" class="table-action-deletelink">
                                    <img src="<%= LS.General.PathPrefix() %>images/delete16.png" alt=""/>
                                </a></td>
                            </tr>
                      <% } %>
                      <tr class="dummy">
                        <td >
                            <img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16" alt=""/>
                        </td>
                            <td ><input title="Enabled" type="checkbox"  /></td>
                            <td  class="required"  axis="Searchfile"></td>
                            <td class="lock"></td>
                            <td class="dummy" axis="VersionID"></td>
                            <td style="text-align: center;"><a href="#" rel="delTsysfiles" class="table-action-deletelink">
                                <img src="<%= LS.General.PathPrefix() %>images/delete16.png" alt=""/>
                            </a></td>
                        </tr>
                    </tbody>
                </table>
            </div>
        </div>
    </div>
     </div>
         <div class="configbar">Registry Scanning <a href="http://www.vendor.example/kb/18/report-based-on-registry-keys.html" class="onlinehelp" target="_blank"><img src="<%= LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right: 2px;" alt=""/>Online Help</a></div>   

         <div class="configblock"> 
            <div class="scanblockcontent">            
              <a href="<%= LS.General.PathPrefix() %>Scanning/CustomScanning/CustomScanningActions.aspx?action=frmaddTsysregistry" title="Add registry key to scan" class="btn AddForm" rel="editTsysregistry" data-cy="scanning-addregistryscan"><img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Add Registry Scan</a>&nbsp;<a href="<%= LS.General.PathPrefix() %>Scanning/CustomScanning/CustomScanningActions.aspx?action=exportregistryTSV" title="Export registry.tsv for Lspush" class="btn"  target="_blank"><img src="../../images/export.png" width="10" height="10" style="padding-top:2px"/>&nbsp;Export Registry.tsv for LsPush</a><br /><br />



              <table id="editTsysregistry" cellspacing="0" cellpadding="0" class="configtable" data-ctsecret="<%: LS.User.Current().ConfigTableSecret %>" data-cy="scanning-registryscanningtable">
                    <thead>
                        <tr>
                          <th>&nbsp;</th>
                            <th>Enable</th>
                            <th>Rootkey</th>
                            <th>RegPath</th>
                            <th>RegValue</th>
                            <th>&nbsp;</th>
                            <th class="dummy"></th>
                            <th width="16"></th>
                        </tr>
                    </thead>
                    <tbody>
                     <% foreach (System.Data.DataRow regRow in TsysRegistry.Rows) { %>
                            <tr>
                              <td ><img src="<%= LS.General.PathPrefix() %>images/registry.png" width="16" height="16" /></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" <%= ConvertChecked(regRow["Enabled"].ToString()) %> /></td>
                                <td><select title="Rootkey" name="Rootkey" style="width:150px;font-size:11px;">
	                                    <option value="HKEY_LOCAL_MACHINE" <% if (regRow["Rootkey"].ToString() == "HKEY_LOCAL_MACHINE") { %> selected='selected'<% } %>>HKEY_LOCAL_MACHINE</option>
	                                    <option value="HKEY_CURRENT_USER" <% if (regRow["Rootkey"].ToString() == "HKEY_CURRENT_USER") { %> selected='selected'<% } %> >HKEY_CURRENT_USER</option>
	                                    <option value="HKEY_USERS" <% if (regRow["Rootkey"].ToString() == "HKEY_USERS") { %> selected='selected'<% } %> >HKEY_USERS</option>
	                                    <option value="HKEY_CURRENT_CONFIG" <% if (regRow["Rootkey"].ToString() == "HKEY_CURRENT_CONFIG") { %> selected='selected'<% } %> >HKEY_CURRENT_CONFIG</option>
	                                    <option value="HKEY_CLASSES_ROOT" <% if (regRow["Rootkey"].ToString() == "HKEY_CLASSES_ROOT") { %> selected='selected'<% } %> >HKEY_CLASSES_ROOT</option>
                                    </select>
                                </td>
                                <td class="required"  axis="RegPath"><%: regRow["RegPath"].ToString() %></td>
                                <td  axis="Regvalue"><%: regRow["Regvalue"].ToString() %></td>
                                <td class="lock"><a class="registryreport" href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50registrysinglekey&amp;@regkey=<%: HttpUtility.UrlEncode(regRow["Rootkey"].ToString()) %>\<%: HttpUtility.UrlEncode(regRow["RegPath"].ToString()) %>&amp;@vn=<%: HttpUtility.UrlEncode(regRow["Regvalue"].ToString()) %>&amp;title=Registry%20key%20scan:%20<%: HttpUtility.UrlEncode(regRow["RegPath"].ToString()) %>,%20valuename=<%: HttpUtility.UrlEncode(regRow["Regvalue"].ToString()) %>">Report</a></td>
                                <td class="dummy" axis="RegID"><%: regRow["RegID"].ToString() %></td>
                                <td style="text-align: center;"><a href="#" rel="delTsysregistry" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                            </tr>
                      <% } %>
                             <tr class="dummy">
                               <td style="text-align: center"><img src="<%= LS.General.PathPrefix() %>images/registry.png" width="16" height="16" /></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" /></td>
                                <td><select title="Rootkey" name="Rootkey" >
	                                    <option value="HKEY_LOCAL_MACHINE"> HKEY_LOCAL_MACHINE</option>
	                                    <option value="HKEY_CURRENT_USER" >HKEY_CURRENT_USER</option>
	                                    <option value="HKEY_USERS">HKEY_USERS</option>
	                                    <option value="HKEY_CURRENT_CONFIG"  >HKEY_CURRENT_CONFIG</option>
	                                    <option value="HKEY_CLASSES_ROOT" >HKEY_CLASSES_ROOT</option>
                                    </select>
                                </td>
                                <td class="required"  axis="RegPath"></td>
                                <td axis="Regvalue"></td>
                                <td class="lock"></td>
                                <td class="dummy" axis="RegID"></td>
                                <td style="text-align: center;"><a href="#" rel="delTsysregistry" class="table-action-deletelink"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
                            </tr>
                    </tbody>
                </table>
            </div>
        </div>
    </div>
    <% } else if (Type == LS.Enums.CustomScanningType.Linux) { %>
        <div class="configbar">File and directory scanning <a href="https://community.vendor.example/t5/scanning-your-network/scanning-file-properties-with-custom-file-scanning/ta-p/64272" class="onlinehelp" target="_blank"><img src="<%= LS.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right: 2px;" alt=""/>Online Help</a></div> 
        <div class="config">
        <div id="ScanServerBlock">
            <div class="configblockTop">
                <div>
                    <br/>
                    <a href="<%= LS.General.PathPrefix() %>Scanning/CustomScanning/CustomScanningActions.aspx?action=formaddlinuxfilescanning" title="Add file or directory to scan" class="btn AddForm" rel="formaddlinuxfilescanning" data-cy="scanning-addlinuxfilescan">
                        <img src="<%= LS.General.PathPrefix() %>images/plus.png" width="10" height="10" style="padding-top: 2px" alt=""/>
                        &nbsp;Add file or directory scanning
                    </a>
                    <br/>
                    <br/>
                    <div id="linuxFileScanTableWrapper"> 
                    <table id="formaddlinuxfilescanning" cellspacing="0" cellpadding="0" class="configtable" data-cy="scanning-filescanningtable">
                        <thead>
                            <tr>
                              <th></th>
                                <th>Enable</th>
                                <th>File or directory name</th>
                                <th>&nbsp;</th>
                                <th class="dummy"></th>
                                <th></th>
                            </tr>
                        </thead>
                        <tbody>
                         <% foreach (System.Data.DataRow linuxFileRow in TsysCustomFileScanning.Rows) { %>
                                <tr>
                                    <td>
                                        <img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16" alt=""/>
                                    </td>
                                    <td><input title="Enabled" type="checkbox" <%= ConvertChecked(linuxFileRow["Enabled"].ToString()) %> /></td>
                                    <td class="required"  axis="FilePath"><%: linuxFileRow["FilePath"].ToString() %></td>
                                    <td class="lock"><a class="filereport" href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=web50hwlinuxFileInfoReport&amp;@name=<%: HttpUtility.UrlEncode(linuxFileRow["FilePath"].ToString()) %>&amp;title=Linux:%20File%20or%20directory%20results%20for%20<%: HttpUtility.UrlEncode(linuxFileRow["FilePath"].ToString()) %>">Report</a></td>
                                    <td class="dummy" axis="FileId"><%: linuxFileRow["Id"].ToString() %></td>
                                    <td style="text-align: center;"><a href="#" rel="deletelinuxfilescanning" class="table-action-deletelink">
                                        <img src="<%= LS.General.PathPrefix() %>images/delete16.png" alt=""/>
                                    </a></td>
                                </tr>
                          <% } %>
                        <tr class="dummy">
                            <td >
                                <img src="<%= LS.General.PathPrefix() %>images/file.png" width="16" height="16" alt=""/>
                            </td>
                            <td><input title="Enabled" type="checkbox"/></td>
                            <td class="required"  axis="FilePath"></td>
                            <td class="lock"><a class="filereport">Report</a></td>
                            <td class="dummy" axis="FileId"></td>
                            <td style="text-align: center;"><a href="#" rel="deletelinuxfilescanning" class="table-action-deletelink">
                                <img src="<%= LS.General.PathPrefix() %>images/delete16.png" alt=""/>
                            </a></td>
                        </tr>
                        </tbody>
                    </table>

                    </div>
                </div>
            </div>
            </div>
        </div>
    <% } %></asp:Content>

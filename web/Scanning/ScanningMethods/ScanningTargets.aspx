<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScanningTargets.aspx.cs" Inherits="Scanning_ScanningMethods_ScanningTargets" EnableViewState="false" %>
<%@ Import Namespace="LS.Enums" %>

<script type="text/javascript">
    $(document).ready(function () {
        $('#scanningtargetfilter<%=selected%>').focus();
        if ($('#scanningtargetfilter<%=selected%>').get(0) != undefined) {
            if ($('#scanningtargetfilter<%=selected%>').get(0).setSelectionRange) {
                var len = $('#scanningtargetfilter<%=selected%>').val().length * 2;
                $('#scanningtargetfilter<%=selected%>').get(0).setSelectionRange(len, len);
            } else {
                $('#scanningtargetfilter<%=selected%>').val($('#scanningtargetfilter<%=selected%>').val());
            }
        }

        <% if (page > 0)
           { %>$('.prevtargetpage').removeClass('notshown'); <% }
           else
           {%>$ ('.prevtargetpage').addClass('notshown');<% } %>
        $('.targetsshown').html('<%=page*100+1%> - <%=page*100+Targets.Rows.Count %> of <%=amount%> shown');
        <% if (amount > page*100 + Targets.Rows.Count){ %>$('.nexttargettpage').removeClass('notshown');<% }
           else { %>$('.nexttargettpage').addClass('notshown');<% }
           if (amount < 101){ %>
            $('.targetsshown').parent().hide();
        <% }
           else
           { %>
            $('.targetsshown').parent().show();      
        <% } %>

        $('#scanningtargetfilter1').LSSlimSelect(false, 'width: 100px;');
        $('#scanningtargetfilter2').LSSlimSelect(true, 'width: 295px;');
    });
    
</script>

<style type="text/css">
    .Description {
        max-width: 500px;
        overflow: hidden;
        text-overflow: ellipsis;
    }

    .gray {
        color: #a4a4a4;
    }

    .deprecationWarningIcon {
        position: absolute;
        right: 0;
    }
</style>

<table id="actaddscanningtarget" cellspacing="0" cellpadding="0" class="configtable" style="*table-layout: fixed;">
    <thead>
        <tr class="targetssortrow">
            <th>Quick scan</th>
            <th class="dummy"></th>
            <th class="dummy"></th>
            <th style="*width:50px; cursor: pointer;" rel="1">Enabled</th>
            <th style="*width:170px; cursor: pointer;" rel="2" colspan="2">Scan type</th>
            <th style="*width:150px; cursor: pointer;" rel="3">Target</th>
            <th width="150" style="cursor: pointer;" rel="4">Description</th>
            <th>Schedule</th>
            <th>Options</th>
            <th style="cursor: pointer;" rel="5">Last scan</th>
            <th width="16"></th>
            <th width="16"></th>
            <th style="cursor: pointer;" rel="6">Error</th>  
        </tr>
        <tr>
            <th></th>
            <th class="dummy"></th>
            <th class="dummy"></th>
            <th>
                <select id="scanningtargetfilter1" rel="1">
                    <option value="-1" <% if (enabled == -1) { %>selected="selected"<% } %>>All</option>
                    <option value="1" <% if (enabled == 1) { %>selected="selected"<% } %>>Enabled</option>
                    <option value="0" <% if (enabled == 0) { %>selected="selected"<% } %>>Disabled</option>
                </select>
            </th>
            <th colspan="2">
                <select id="scanningtargetfilter2" rel="2">
                    <option value="-1" style="background-image: url(<%=LS.General.PathPrefix()%>images/blank.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">All</option>
                    <option value="<%: (int)ScanningTargetType.ADComputerPath %>" <% if (type == (int)ScanningTargetType.ADComputerPath) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/ou.gif); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Active Directory Computer Path</option>
                    <option value="<%: (int)ScanningTargetType.ActiveScanning %>" <% if (type == (int)ScanningTargetType.ActiveScanning) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/domain.gif); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Active Directory Domain</option>       
                    <option value="<%: (int)ScanningTargetType.EventlogADPath %>" <% if (type == (int)ScanningTargetType.EventlogADPath) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/event.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Active Directory Path(Eventlog only)</option>
                    <option value="<%: (int)ScanningTargetType.ADUserPath %>" <% if (type == (int)ScanningTargetType.ADUserPath) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/user.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Active Directory User/Group Path</option>
                    <option value="<%: (int)ScanningTargetType.AssetType %>" <% if (type == (int)ScanningTargetType.AssetType) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/hub_16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Asset Types</option>
                    <option value="<%: (int)ScanningTargetType.AWS %>" <% if (type == (int)ScanningTargetType.AWS) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/aws16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">AWS Regions</option>
                    <option value="<%: (int)ScanningTargetType.Azure %>" <% if (type == (int)ScanningTargetType.Azure) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/azure16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Azure</option>
                    <option value="<%: (int)ScanningTargetType.ChromeOS %>" <% if (type == (int)ScanningTargetType.ChromeOS) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/ChromeOs16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Chrome OS</option>
                    <option value="<%: (int)ScanningTargetType.Intune %>" <% if (type == (int)ScanningTargetType.Intune) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/intune16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Intune</option>
                    <option value="<%: (int)ScanningTargetType.IntuneV2 %>" <% if (type == (int)ScanningTargetType.IntuneV2) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/intune16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">IntuneV2</option>
                    <option value="<%: (int)ScanningTargetType.IPRange %>" <% if (type == (int)ScanningTargetType.IPRange) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/network.gif); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">IP Ranges</option>
                    <option value="<%: (int)ScanningTargetType.Office365 %>" <% if (type == (int)ScanningTargetType.Office365) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/office365_16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Office 365</option>
                    <option value="<%: (int)ScanningTargetType.Office365V2 %>" <% if (type == (int)ScanningTargetType.Office365V2) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/office365_16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"><%: "Microsoft 365" %></option>
                    <% if (Ralvorix.FeatureToggles.FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled) { %>
                        <option value="<%: (int)ScanningTargetType.AzureAD %>" <% if (type == (int)ScanningTargetType.AzureAD) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/azureAd16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Microsoft Entra ID (Azure Active Directory)</option>
                    <% } %>
                    <option value="<%: (int)ScanningTargetType.AssetReport %>" <% if (type == (int)ScanningTargetType.AssetReport) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/report.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Reports</option>
                    <option value="<%: (int)ScanningTargetType.SCCM %>" <% if (type == (int)ScanningTargetType.SCCM) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/sccm16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">SCCM</option>
                    <option value="<%: (int)ScanningTargetType.VMwareWorkspaceOneUEM %>" <% if (type == (int)ScanningTargetType.VMwareWorkspaceOneUEM) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/VMwareWorkspaceOneUEM16.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">VMware Workspace One UEM (AirWatch)</option>
                    <option value="<%: (int)ScanningTargetType.WindowsComputer %>" <% if (type == (int)ScanningTargetType.WindowsComputer) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/cok.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Windows Computers</option>
                    <option value="<%: (int)ScanningTargetType.EventlogComputer %>" <% if (type == (int)ScanningTargetType.EventlogComputer) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/event.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Windows Computers (Eventlog only)</option>
                    <option value="<%: (int)ScanningTargetType.Workgroup %>" <% if (type == (int)ScanningTargetType.Workgroup) { %>selected="selected"<% } %> style="background-image: url(<%=LS.General.PathPrefix()%>images/workgroup.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">Workgroups</option>
                </select>
            </th>
            <th><input type="text"  id="scanningtargetfilter3" class="filtercol" value="<%: target %>" rel="3"/></th>
            <th width="150"><input type="text"  id="scanningtargetfilter4" class="filtercol" value="<%: description %>" rel="4"/></th>
            <th></th>
            <th></th>
            <th></th>
            <th width="16"></th>
            <th width="16"></th>
            <th></th>  
        </tr>
    </thead>
    <tbody>  
        <%
            ScanningTargetType targetType;
            string groupLink;
            foreach (System.Data.DataRow row in Targets.Rows)
            {
                targetType = (ScanningTargetType)row["Targettype"];
                groupLink = "";
                if ((ScanningTargetType)row["Targettype"] == ScanningTargetType.AssetGroup)
                {
                    groupLink = (bool)row["Dynamic"]
                        ? LS.General.PathPrefix() + "Report/report.aspx?det=dynamicGroup&@assetgroupid=" + HttpUtility.UrlEncode(row["AssetGroupID"].ToString()) + "&title=" + HttpUtility.UrlEncode(row["AssetGroup"].ToString())
                        : LS.General.PathPrefix() + "Report/report.aspx?det=web50getassetgroups&@assetgroupid=" + HttpUtility.UrlEncode(row["AssetGroupID"].ToString()) + "&title=Assets+in+" + HttpUtility.UrlEncode(row["AssetGroup"].ToString());
                }
        %>
                <tr data-cy="target-type-<%= targetType.ToString().ToLower() %>" rel="<%= row["Targettype"].ToString() %>" <% if (targetType == ScanningTargetType.AssetGroup || targetType == ScanningTargetType.AssetType || targetType == ScanningTargetType.AssetReport) { %>class="assetgroups"<% } else if (targetType == ScanningTargetType.WindowsComputer) { %>class="computerscanning"<% } else if (targetType == ScanningTargetType.ADUserPath) { %>class="eventlogscanning"<% } %><% if (!LsLicense.HasAccessToFeatures() && FeatureGatedTargets.Contains(targetType)) { %>style="background-color: #B5CCD6;"<% } %>>
                    <%
                        switch (targetType)
                        {
                            case ScanningTargetType.ActiveScanning: %>
                                <td class="lock activescanningnow scannowtd" width="100">
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                        <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["AsDomainId"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: HttpUtility.UrlEncode(row["Domainname"].ToString()) %>|||<%: HttpUtility.UrlEncode(row["Netbiosname"].ToString()) %>|||<%: row["AsDomainId"] %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled activescanningenabled" name="chkEnabled" <%: ConvertChecked(row["Enabled"].ToString()) %>  /></td>
                                <td class="lock" width="16"><img src="<%=LS.General.PathPrefix()%>images/domain.gif" width="16" height="16" /></td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Domainname"].ToString() %>-<%: row["Netbiosname"].ToString() %>"><%: row["Domainname"].ToString() %> (<%: row["Netbiosname"].ToString().ToUpperInvariant() %>)</td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock">Active scanning</td>
                                <td class="lock" style="height:100%;"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowOptions.aspx?type=ActiveScanning&amp;servername=<%= HttpUtility.UrlEncode(Scanserver) %>&amp;Domain=<%: row["Domainname"].ToString() %>|||<%: row["Netbiosname"].ToString() %>&amp;AsDomainId=<%: row["AsDomainId"] %>" class="ShowIPOptions showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show options</a></td>
                                <td class="lock lastscanned"><span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% if (row["lastScanned"] != DBNull.Value) { %><%: ((DateTime)row["lastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["lastScanned"]).ToString("HH:mm") %><% } %></span></td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%= HttpUtility.UrlEncode(row["Domainname"].ToString()) %>|||<%: HttpUtility.UrlEncode(row["Netbiosname"].ToString()) %>|||<%: row["AsDomainId"] %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                <%              break;
                            case ScanningTargetType.Workgroup: %>
                                <td class="lock workgroupnow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                        <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["Workgroup"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["Workgroup"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled workgroupscanningenabled" name="chkEnabled" <%= ConvertChecked(row["Enabled"].ToString()) %>  /></td>
                                <td width="16"><img src="<%=LS.General.PathPrefix()%>images/workgroup.png" width="16" height="16" /></td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Workgroup"].ToString() %>"><%: row["Workgroup"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock">Autoscan</td>
                                <td class="lock"></td>
                                <td class="lock lastscanned"><span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% if (row["lastScanned"] != DBNull.Value) { %><%: ((DateTime)row["lastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["lastScanned"]).ToString("HH:mm") %><% } %></span></td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%= HttpUtility.UrlEncode(row["Workgroup"].ToString()) %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.IPRange: %>
                                <td class="lock iprangenow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                        <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["IprangeID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["Ipstart"].ToString() %>-<%: row["Ipend"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled iprangescanningenabled" name="chkEnabled" <%= ConvertChecked(row["Enabled"].ToString()) %>/></td>
                                <td width="16"><img src="<%=LS.General.PathPrefix()%>images/network.gif" width="16" height="16" /></td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Ipstart"].ToString() %>-<%: row["Ipend"].ToString() %>"><% if (row["color"].ToString() == "#FF0000") { %><span class="backgrcolor" style="color:#FF0000;float:left;"><% } %><%: row["Ipstart"].ToString() %> - <%: row["Ipend"].ToString() %><% if (row["color"].ToString() == "#FF0000") { %></span><img align="absmiddle" class="infoImageBalloon" style="cursor: help;float:right;" src="<%=LS.General.PathPrefix()%>images/unknown16.png" width="10" height="10" rel="EEstimate scanning time is <%: row["scantime"] %>"/> <% } %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;" ><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=IPrange&amp;servername=<%= HttpUtility.UrlEncode(Scanserver) %>&amp;IprangeID=<%: row["IprangeID"].ToString() %>" class="ShowIPSchedule showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule</a></td>
                                <td class="lock" style="height:100%;"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowOptions.aspx?type=IPrange&amp;servername=<%= HttpUtility.UrlEncode(Scanserver) %>&amp;IprangeID=<%: row["IprangeID"].ToString() %>" class="ShowIPOptions showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show options</a></td>
                                <td class="lock lastscanned"><span class="lastScan"><% if (row["LastScanned"] != DBNull.Value) { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } %></span></td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["Ipstart"].ToString() %>-<%: row["Ipend"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                    <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.AssetGroup: %>
                                <td class="lock assetgroupnow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                        <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["AssetGroupScanID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>  
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo" ><%: row["AssetGroupScanID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled assetgroupscanningenabled" name="chkEnabled" <%= ConvertChecked(row["Enabled"].ToString()) %>/></td>
                                <td width="16"><img src="<%=LS.General.PathPrefix()%>images/tag_green.png" width="16" height="16" /></td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["AssetGroup"].ToString() %>"><a class="groupLink" id="groupLink<%: row["AssetGroupID"].ToString() %>" href="<%: groupLink %>"><%: row["AssetGroup"].ToString() %></a></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%; "><span class="lock" ><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=<%: row["AssetGroupScanID"].ToString() %>&amp;AssetGroupID=<%: row["AssetGroupID"].ToString() %>" class="ShowAssetGroupSchedule showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule</a></span></td>
                                <td class="lock" style="height:100%;"><span class="lock" ><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowOptions.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=<%: row["AssetGroupScanID"].ToString() %>&amp;AssetGroupID=<%: row["AssetGroupID"].ToString() %>" class="ShowAssetGroupOptions showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show options</a></span></td>
                                <td class="lock lastscanned"><span class="lastScan"><% if (row["LastScanned"] != DBNull.Value) { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } %></span></td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["AssetGroupScanID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.AssetType: %>
                                <td class="lock assettypenow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                        <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["AssetGroupScanID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo" ><%: row["AssetGroupScanID"].ToString() %></td>  
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled assettypescanningenabled" name="chkEnabled" <%= ConvertChecked(row["Enabled"].ToString()) %>/></td>
                                <td class="assettypeicon" width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/<%: row["Icon"].ToString() %>" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["AssetTypename"].ToString() %>"><a class="typeLink" id="typeLink<%: row["AssetType"].ToString() %>" href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=Web50getdevicebytype&title=All+<%: row["AssetTypename"].ToString().Replace(' ', '+') %>+assets&@devicetype=<%: row["AssetType"].ToString() %>"><%: row["AssetTypename"].ToString() %></a></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock" ><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=<%: row["AssetGroupScanID"].ToString() %>&amp;AssetGroupID=<%: row["AssetGroupID"].ToString() %>" class="ShowAssetGroupSchedule showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule</a></span></td>
                                <td class="lock" style="height:100%;"><span class="lock" ><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowOptions.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=<%: row["AssetGroupScanID"].ToString() %>&amp;AssetGroupID=<%: row["AssetGroupID"].ToString() %>" class="ShowAssetGroupOptions showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show options</a></span></td>
                                <td class="lock lastscanned"><span class="lastScan"><% if (row["LastScanned"] != DBNull.Value) { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } %></span></td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["AssetGroupScanID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.AssetReport: %>
                                <td class="lock assetreportnow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["AssetGroupScanID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo" ><%: row["AssetGroupScanID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled assetreportscanningenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %>/></td>
                                <td width="16"><img src="<%=LS.General.PathPrefix()%>images/report.png" width="16" height="16" /></td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["ReportTitle"].ToString() %>"><a class="reportLink" id="reportLink<%: row["Report"].ToString() %>" href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=<%: row["Report"].ToString() %>&title=<%: row["ReportTitle"].ToString().Replace(' ', '+') %>"><%: row["ReportTitle"].ToString() %></a></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=<%: row["AssetGroupScanID"].ToString() %>&amp;AssetGroupID=<%: row["AssetGroupID"].ToString() %>" class="ShowAssetGroupSchedule showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule</a></span></td>
                                <td class="lock" style="height:100%;"><span class="lock"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowOptions.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=<%: row["AssetGroupScanID"].ToString() %>&amp;AssetGroupID=<%: row["AssetGroupID"].ToString() %>" class="ShowAssetGroupOptions showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show options</a></span></td>
                                <td class="lock lastscanned"><span class="lastScan"><% if (row["LastScanned"] != DBNull.Value) { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } %></span></td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["AssetGroupScanID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.WindowsComputer:
                            case ScanningTargetType.ADComputerPath:
                                if (row["Scantype"].ToString() == "1") { %>
                                    <td class="lock windowscomputernow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                        <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                        </td>
                                <% } else { %>
                                    <td class="lock adcomputerpathnow scannowtd" >  
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                        <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                    </td>
                                <% } %>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo" ><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled <%: row["Scantype"].ToString() == "1" ? "windowscomputerscanningenabled" : "adcomputerpathscanningenabled" %>" name="chkEnabled" <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16"><img src="<%=LS.General.PathPrefix()%>images/<% if (row["Scantype"].ToString() == "1") { %>cok.png<% } else { %>ou.gif<% } %>" width="16" height="16" /></td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Scantarget"].ToString() %>-<%: row["Netbiosname"].ToString() %>" ><%: row["Scantarget"].ToString() %> (<%: row["Netbiosname"].ToString().ToUpperInvariant() %>)</td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=Adsischedule&amp;at=1&amp;ScheduleID=<%: row["ScheduleID"] %>" class="ShowAssetGroupSchedule showdetails"><img width="9" height="9" src="../../images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule</a></span></td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned"><span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span></td>
                                <% if (row["Scantype"].ToString() == "1") { %>
                                    <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                    <% } else { %>
                                    <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                    <% } %>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.ADUserPath: %>
                                <td class="lock aduserpathnow scannowtd userscanning" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo " axis="UniqueInfo"><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled aduserpathscanningenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16"><img src="<%=LS.General.PathPrefix()%>images/user.png" width="16" height="16" /></td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Scantarget"].ToString() %>-<%: row["Netbiosname"].ToString() %>"><%: row["Scantarget"].ToString() %> (<%: row["Netbiosname"].ToString().ToUpperInvariant() %>)</td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=userschedule&amp;at=1&amp;ScheduleID=<%: row["ScheduleID"] %>" class="ShowAssetGroupSchedule showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule</a></span></td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned"><span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span></td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.EventlogComputer:
                            case ScanningTargetType.EventlogADPath: %>
                                <td class="lock eventlogadpathnow scannowtd" >
                                <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                    <span class="lastScan" >In scanning queue</span>
                                <% } else { %>
                                    <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo" ><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled <%: row["Scantype"].ToString() == "1" ? "eventlogcomputerscanningenabled" : "eventlogadpathscanningenabled" %>" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16"><img src="<%=LS.General.PathPrefix()%>images/event.png" width="16" height="16" /></td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Scantarget"].ToString() %>-<%: row["Netbiosname"].ToString() %>"><%: row["Scantarget"].ToString() %> (<%: row["Netbiosname"].ToString().ToUpperInvariant() %>)</td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=EventlogScan&amp;at=1&amp;ScheduleID=<%: row["ScheduleID"] %>" class="ShowAssetGroupSchedule showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule</a></span></td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned"><span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span></td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.AWS: %>
                                <td class="lock scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td class="awsicon" width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/<%: row["Icon"] %>" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Scantarget"].ToString() %>"><%: row["Scantarget"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock">
                                    <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=awsregion&amp;at=1&amp;scanningregionid=<%: row["ScheduleID"] %>" class="ShowAwsSchedule showdetails">
                                        <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                    </a>
                                </span></td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.Office365V2: %>
                                <td class="lock office365v2now scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/office365_16.png" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Scantarget"].ToString() %>"><%: row["Scantarget"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock">
                                    <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=office365V2&amp;at=1&amp;scanningtargetid=<%: row["ScheduleID"] %>" class="ShowOffice365V2Schedule showdetails">
                                        <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                    </a>
                                </span></td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.Office365: %>
                                <td class="lock office65now scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center">                                    
                                    <div class="display-flex position-relative">
                                        <input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled" disabled />
                                        <img alt="" src="<%=LS.General.PathPrefix()%>images/warning-orange16.png" width="14" height="14" class="deprecationWarningIcon infoImageBalloon" rel="1The Office 365 credential authentication method has changed.
                                        All Office 365 scanning targets <strong>will no longer be available from July 2021</strong>. We highly recommend that you create new <strong><%: "Microsoft 365" %></strong> scanning targets using the <strong>Microsoft Cloud Service</strong> credentials instead."/>
                                    </div>
                                </td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/office365_16.png" width="16" height="16" />
                                </td>
                                <td class="lock gray" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets gray" data-testid="<%: row["Scantarget"].ToString() %>"><%: row["Scantarget"].ToString() %></td>
                                <td class="lock Description gray"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock">
                                    <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=office365&amp;at=1&amp;scanningtargetid=<%: row["ScheduleID"] %>" class="ShowOffice365Schedule showdetails">
                                        <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                    </a>
                                </span></td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.Azure: %>
                                <td class="lock azurenow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/azure16.png" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["ScanTarget"].ToString() %>"><%: row["ScanTarget"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;">
                                    <span class="lock">
                                        <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=azure&amp;at=1&amp;targetId=<%: row["TargetId"] %>" class="ShowAzureSchedule showdetails">
                                            <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                        </a>
                                    </span>
                                </td>
                                <td class="lock" style="height:100%;"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowOptions.aspx?type=azure&amp;targetId=<%= row["TargetId"] %>" class="ShowIPOptions showdetails"><img width="9" height="9" src="../../images/expand.gif" style="padding-top:1px"/>&nbsp;Show options</a></td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.AzureAD: %>
                                <td class="lock azureadnow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                        <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/<%: ScanningTargetTypeMethods.GetIcon(ScanningTargetType.AzureAD) %>" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["ScanTarget"].ToString() %>"><%: row["ScanTarget"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;">
                                    <span class="lock">
                                        <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=azureAd&amp;at=1&amp;scanningtargetid=<%: row["ScheduleID"] %>" class="ShowAzureAdSchedule showdetails">
                                            <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                        </a>
                                    </span>
                                </td>
                                <td class="lock" style="height:100%;"></td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.Intune: %>
                                <td class="lock intunenow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["TargetId"].ToString() %></td>
                                <td style="text-align: center">
                                    <div class="display-flex position-relative">
                                        <input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  disabled />
                                        <img alt="" src="<%=LS.General.PathPrefix()%>images/warning-orange16.png" width="14" height="14" class="deprecationWarningIcon infoImageBalloon" rel="1The Intune credential authentication method has changed.
                                        All Intune scanning targets <strong>will no longer be available from July 2021</strong>. We highly recommend that you create new <strong>Intune</strong> scanning targets using the <strong>Microsoft Cloud Service</strong> credentials instead."/>
                                    </div>
                                </td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/intune16.png" width="16" height="16" />
                                </td>
                                <td class="lock gray" axis="TargetName"><%: row["stnm"].ToString() %> v1</td>
                                <td class="lock Targets gray" data-testid="<%: row["ScanTarget"].ToString() %>"><%: row["ScanTarget"].ToString() %></td>
                                <td class="lock Description gray"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;">
                                    <span class="lock">
                                        <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=intune&amp;at=1&amp;targetId=<%: row["TargetId"] %>" class="ShowIntuneSchedule showdetails">
                                            <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                        </a>
                                    </span>
                                </td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["TargetId"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.IntuneV2: %>
                                <td class="lock intunev2now scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["ScheduleID"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/intune16.png" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["Scantarget"].ToString() %>"><%: row["Scantarget"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;"><span class="lock">
                                    <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=intunev2&amp;at=1&amp;scanningtargetid=<%: row["ScheduleID"] %>" class="ShowIntuneV2Schedule showdetails">
                                        <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                    </a>
                                </span></td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.ChromeOS: %>
                                <td class="lock scannowtd chromeosnow" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["TargetId"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/ChromeOs16.png" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["ScanTarget"].ToString() %>"><%: row["ScanTarget"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;">
                                    <span class="lock">
                                        <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=chromeos&amp;at=1&amp;targetId=<%: row["TargetId"] %>" class="ShowChromeOsSchedule showdetails">
                                            <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                        </a>
                                    </span>
                                </td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["TargetId"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.VMwareWorkspaceOneUEM: %>
                                <td class="lock scannowtd vmwareworkspaceoneuemnow" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=<%: row["Targettype"] %>&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["TargetId"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/VMwareWorkspaceOneUEM16.png" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["ScanTarget"].ToString() %>"><%: row["ScanTarget"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;">
                                    <span class="lock">
                                        <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=vmwareworkspaceoneuem&amp;at=1&amp;targetId=<%: row["TargetId"] %>" class="ShowVMwareWorkspaceOneUEMSchedule showdetails">
                                            <img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule
                                        </a>
                                    </span>
                                </td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%: row["Targettype"] %>&UniqueInfo=<%: row["TargetId"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                            case ScanningTargetType.SCCM: %>
                                <td class="lock sccmnow scannowtd" >
                                    <% if (ConvertBoolean(row["ScanNow"].ToString())) { %>
                                        <span class="lastScan" >In scanning queue</span>
                                    <% } else { %>
                                            <a class="btn scannow scanbtn" href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=scantargetnow&amp;type=18&amp;UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" <%= ConvertDisabled(row["Enabled"].ToString()) %>><img src="<%=LS.General.PathPrefix()%>images/scannow.png" width="10" height="10" />Scan now</a>
                                    <% } %>
                                </td>
                                <td class="dummy" axis="ScanServer" ><%: Scanserver %></td>
                                <td class="dummy uniInfo" axis="UniqueInfo"><%: row["ScheduleId"].ToString() %></td>
                                <td style="text-align: center"><input title="Enabled" type="checkbox" class="checkenabled" name="chkEnabled"  <%= ConvertChecked(row["Enabled"].ToString()) %> /></td>
                                <td width="16">
                                    <img src="<%=LS.General.PathPrefix()%>images/Sccm16.png" width="16" height="16" />
                                </td>
                                <td class="lock" axis="TargetName"><%: row["stnm"].ToString() %></td>
                                <td class="lock Targets" data-testid="<%: row["ScanTarget"].ToString() %>"><%: row["ScanTarget"].ToString() %></td>
                                <td class="lock Description"><%: row["Description"].ToString() %></td>
                                <td class="lock" style="height:100%;">
                                    <span class="lock">
                                        <a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ShowSchedule.aspx?type=sccm&amp;at=1&amp;targetId=<%: row["ScheduleId"] %>" class="ShowSccmSchedule showdetails"><img width="9" height="9" src="<%=LS.General.PathPrefix()%>images/expand.gif" style="padding-top:1px"/>&nbsp;Show schedule</a>
                                    </span>
                                </td>
                                <td class="lock">&nbsp;</td>
                                <td class="lock lastscanned">
                                    <span class="lastScan" <% if (row["ErrorText"].ToString() != "") { %>style="color:red;"<% } %>><% try { %><%: ((DateTime)row["LastScanned"]).ToString(LS.User.Current().DateFormat) + " " + ((DateTime)row["LastScanned"]).ToString("HH:mm") %><% } catch { } %></span>
                                </td>
                                <td style="text-align: center;" class="editlinkrenew"><a href="<%=LS.General.PathPrefix()%>Scanning/ScanningMethods/ScanningServerActions.aspx?action=actEditScanTarget&amp;type=18&UniqueInfo=<%: row["ScheduleID"].ToString() %>&amp;Servername=<%= HttpUtility.UrlEncode(Scanserver) %>" class="actEditScanTarget" class="table-action-editlink AddForm" data-testid="button-edit-scan-target"><img src="<%=LS.General.PathPrefix()%>images/edit.png" /></a></td>
                                <td style="text-align: center;"><a class="actDelScanTarget" href="#" rel="actDelScanTarget" data-testid="button-delete-scanning-target" class="table-action-deletelink"><img src="<%=LS.General.PathPrefix()%>images/delete16.png" /></a></td>
                            <%  break;
                        } %>
                    <td class="lock errortext" style="color:red;padding: 0;"><% if (row["ErrorText"].ToString() != "") { %><%: row["ErrorText"].ToString() %> <% } %></td>
                </tr>
        <% } %>
    </tbody>
</table>

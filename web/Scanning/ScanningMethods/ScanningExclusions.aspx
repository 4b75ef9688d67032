<%@ Page Language="C#" Inherits="Scanning_ScanningMethods_ScanningExclusions" EnableViewState="false" CodeBehind="ScanningExclusions.aspx.cs" %>
<%@ Import Namespace="LS.Extensions" %>

<script type="text/javascript">
    $(document).ready(function () {
        $('#exclusionsfilter<%=Selected%>').focus();
        if ($('#exclusionsfilter<%=Selected%>').get(0) != undefined) {
            if ($('#exclusionsfilter<%=Selected%>').get(0).setSelectionRange) {
                var len = $('#exclusionsfilter<%=Selected%>').val().length * 2;
                $('#exclusionsfilter<%=Selected%>').get(0).setSelectionRange(len, len);
            } else {
                $('#exclusionsfilter<%=Selected%>').val($('#exclusionsfilter<%=Selected%>').val());
            }
        }

        <% if (Page > 0) { %>
        $('.prevexclusionspage').removeClass('notshown'); <% } else { %>$('.prevexclusionspage').addClass('notshown');
        <% } %>
        $('.exclusionsshown').html('<%= Page * 100 + 1 %> - <%= (Page * 100 + Exclusions.Rows.Count ) %> of <%= Amount %> shown');
        <% if (Amount > Page * 100 + Exclusions.Rows.Count) { %>$('.nextexclusionspage').removeClass('notshown');<% } else { %>$('.nextexclusionspage').addClass('notshown');<% } %>
        <% if (Amount < 101) { %>
        $('.exclusionsshown').parent().hide();
        <% } else { %>
        $('.exclusionsshown').parent().show();
        <% } %>
        <% if (!AnyUserMadeExclusionExists) { %>
            $('#scanningExclusionsInfoBlock').hide();
        <% } else { %>
            $('#scanningExclusionsInfoBlock').show();
        <% } %>

        $('#exclusionsfilter1').LSSlimSelect(false, 'width: 160px;');
    });  
</script>

<table id="acteditexclusion" cellspacing="0" cellpadding="0" class="configtable">
    <thead>
        <tr>
            <th>&nbsp;</th>
            <th class="exclusionssortrow" rel="1">Exclusion type</th>
            <th class="exclusionssortrow" rel="2">Exclude</th>
            <th class="exclusionssortrow" rel="3">Exclusion reason</th>
            <th class="exclusionssortrow" rel="4">Comments</th>
            <th class="excludeMultipleServers">Targeted Scanserver(s)</th>
            <th class="dummy"></th>
            <th width="16" class="excludeMultipleServers"></th>
            <th width="16"></th>
        </tr>
        <tr>
            <th colspan="2">
                <select id="exclusionsfilter1" rel="1">
                    <option value="-1" style="background-image: url(<%= LS.General.PathPrefix() %>images/blank.png); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;">All</option>
                    <option value="<%=HttpUtility.HtmlEncode((int)LS.Enums.ScanningExclusionType.IPRange) %>" <% if (Type == (int)LS.Enums.ScanningExclusionType.IPRange) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionTypeMethods.GetIcon(LS.Enums.ScanningExclusionType.IPRange)) %>); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"><%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionType.IPRange.GetDescription()) %></option>
                    <option value="<%=HttpUtility.HtmlEncode((int)LS.Enums.ScanningExclusionType.IPAddress) %>" <% if (Type == (int)LS.Enums.ScanningExclusionType.IPAddress) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionTypeMethods.GetIcon(LS.Enums.ScanningExclusionType.IPAddress)) %>); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"><%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionType.IPAddress.GetDescription()) %></option>
                    <option value="<%=HttpUtility.HtmlEncode((int)LS.Enums.ScanningExclusionType.MACAddress) %>" <% if (Type == (int)LS.Enums.ScanningExclusionType.MACAddress) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionTypeMethods.GetIcon(LS.Enums.ScanningExclusionType.MACAddress)) %>); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"><%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionType.MACAddress.GetDescription()) %></option>
                    <option value="<%=HttpUtility.HtmlEncode((int)LS.Enums.ScanningExclusionType.Scanmethod) %>" <% if (Type == (int)LS.Enums.ScanningExclusionType.Scanmethod) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionTypeMethods.GetIcon(LS.Enums.ScanningExclusionType.Scanmethod)) %>); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"><%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionType.Scanmethod.GetDescription()) %></option>
                    <option value="<%=HttpUtility.HtmlEncode((int)LS.Enums.ScanningExclusionType.AssetName) %>" <% if (Type == (int)LS.Enums.ScanningExclusionType.AssetName) { %>selected="selected"<% } %> style="background-image: url(<%= LS.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionTypeMethods.GetIcon(LS.Enums.ScanningExclusionType.AssetName)) %>); background-repeat: no-repeat; background-position-y: center; padding-left: 20px; margin-left: 5px;"><%= HttpUtility.HtmlEncode(LS.Enums.ScanningExclusionType.AssetName.GetDescription()) %></option>
                </select>
            </th>
            <th><input type="text" id="exclusionsfilter2" class="filtercol" value="<%=HttpUtility.HtmlEncode(Exclude)%>" rel="2"/></th>
            <th><input type="text" id="exclusionsfilter3" class="filtercol" value="<%=HttpUtility.HtmlEncode(Reason)%>" rel="3"/></th>
            <th><input type="text" id="exclusionsfilter4" class="filtercol" value="<%=HttpUtility.HtmlEncode(Comments)%>" rel="4"/></th>
            <th class="excludeMultipleServers">&nbsp;</th>
            <th class="dummy"></th>
            <th width="16" class="excludeMultipleServers"></th>
            <th width="16"></th>
        </tr>
    </thead>
    <tbody>
        <% int rc = 0;
          foreach (System.Data.DataRow row in Exclusions.Rows)
          {
              rc++; %>
            <tr <% if (rc % 2 == 0) { %>class="even"<% } %>>
                <td width="16"><img src="<%= LS.General.PathPrefix() %>images/<%= HttpUtility.HtmlEncode(row["Icon"]) %>" width="16" height="16" /></td>
                <td class="lock" axis="typeexclusion" >
                    <%= HttpUtility.HtmlEncode(((LS.Enums.ScanningExclusionType)row["Type"]) == LS.Enums.ScanningExclusionType.IPAddress ? row["Exclude"].ToString().Contains("-") ? "IP Range" : "IP Address" : ((LS.Enums.ScanningExclusionType)row["Type"]).GetDescription()) %>
                </td>
                <td class="required lock" axis="Type"><%= HttpUtility.HtmlEncode(row["Exclude"].ToString()) %></td>
                <td axis="AssetExclusionReasonText" class="lock"><%= HttpUtility.HtmlEncode(row["Reason"]) %> </td>
                <td axis="Comment" class="lock"><%= HttpUtility.HtmlEncode(row["Comment"]) %></td>
                <td class="lock excludeMultipleServers" axis="ScanningServer"><%= HttpUtility.HtmlEncode(row["Scanservers"]) %></td>
                <td class="dummy" axis="eventid"><%= HttpUtility.HtmlEncode(row["IgnoreID"].ToString() == "-1" ? "" : row["IgnoreID"]) %></td>
                <td class="lock excludeMultipleServers">
                    <% if (((LS.Enums.ScanningExclusionType)row["Type"]) != LS.Enums.ScanningExclusionType.Scanmethod) { %>
                        <a href="#" class="changeExclusionServers" title="Change targeted scanningservers" data-type="<%= HttpUtility.HtmlEncode(row["Type"]) %>"><img src="<%=LS.General.PathPrefix() %>images/server_edit.png" /></a>
                    <% } %>
                </td>
                <td style="text-align: center;" class="secondlast"><a href="#" class="delExclude" data-type="<%= HttpUtility.HtmlEncode(row["Type"]) %>"><img src="<%= LS.General.PathPrefix() %>images/delete16.png" /></a></td>
            </tr>
        <% } %>
    </tbody>
</table>

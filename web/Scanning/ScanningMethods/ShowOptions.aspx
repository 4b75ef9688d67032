<%@ Page Language="C#" Inherits="Scanning_ScanningMethods_ShowOptions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" CodeBehind="ShowOptions.aspx.cs" %>
<%@ Import Namespace="System.Data" %>
<% Response.CacheControl = "no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; %>

<script type="text/javascript">
    $('.time').LSTimePicker();
</script>
<style type="text/css">
     .scanschedule td{ border: none;}
</style>

<form id="frmEditIpRangeSchedule" runat="server">
    <table class="scanschedule" style="height:100%; max-width: 250px;">
    <% if (Request["type"] != null)
        if (OptionInformations.Rows.Count > 0 || SiteInformation.Rows.Count > 0 || ExtraInformation.Rows.Count > 0)
        {
            DataRow information = OptionInformations.Rows.Count > 0 ? OptionInformations.Rows[0] :  null;
            if (Request["type"] == "IPrange")
            {

               %> 
            <tr style="float:left; width:100%;">
                <td class="scheduleDay"></td>
                <td>Ping Timeout: <%= HttpUtility.HtmlEncode(information["PingTimeout"]) %> seconds</td>
            </tr>


                <tr style="float:left; width:100%;">
                    <td class="scheduleDay"></td>
                    <td><input id="noping" type="checkbox" <% if((bool) information["DontPing"]) { %>checked="checked" <%} %>disabled="disabled"/></td>
                    <td><label for="noping">Don't Ping</label></td>
                </tr>
        
                <tr style="float:left; width:100%;">
                    <td class="scheduleDay"></td>
                    <td><input id="savepingdid" type="checkbox" <% if((bool) information["SavePingedIP"]) { %>checked="checked" <%} %>disabled="disabled"/></td>
                    <td><label for="savepingdid">Save pinged IP</label></td>
                </tr>
            
                <tr style="float:left; width:100%;">
                    <td class="scheduleDay"></td>
                    <td> <input id="nowindows" type="checkbox" <% if((bool) information["IPIgnoreWindows"]) { %>checked="checked" <%} %>disabled="disabled"/></td> 
                    <td><label for="nowindows">Ignore Windows</label></td>
                </tr>
        
                <tr style="float:left; width:100%;">
                    <td class="scheduleDay"></td>
                    <td><input id="scannewwindowsonly" type="checkbox" <% if((bool)information["IPIgnoreKnownWindows"]) { %>checked="checked" <%} %>disabled="disabled"/></td>
                    <td><label for="scannewwindowsonly">Scan New Windows Only</label></td>
                </tr>

                <tr style="float:left; width:100%;">
                    <td class="scheduleDay"></td>
                    <td><input id="nossh" type="checkbox" <% if((bool)information["NoSSH"]) { %>checked="checked" <%} %>disabled="disabled"/> </td>
                    <td><label for="nossh">No SSH</label></td>
                </tr>

                <tr style="float:left; width:100%;">
                    <td class="scheduleDay"></td>
                    <td> SSH Port: <%= HttpUtility.HtmlEncode(information["SSHPort"]) %></td>
                </tr>
            
                <tr style="float:left; width:100%;">
                    <td class="scheduleDay"></td>
                    <td> SIP Port: <%= HttpUtility.HtmlEncode(information["SIPPort"]) %></td>
                </tr>
            <%
            }
            if (Request["type"] == "AssetGroup")
            {%>
                <tr>
                    <td class="scheduleDay"></td>
                    <% if ((bool)information["DNS"])
                       { %>
                        <td> <input type="checkbox" checked="checked" disabled="disabled"/> </td>
                        <td>Use DNS Name</td>
                    <%}
                       else
                       { %>
                        <td> <input type="checkbox" disabled="disabled"/></td>
                        <td>Use DNS Name</td>
                    <%} %>
                </tr>
            <%} 
            if (Request["type"] == "ActiveScanning")
            {
                if (ExtraInformation.Rows.Count > 0)
	            {
                     %>
                    <tr>
                        <td></td>
                        <td>Check Interval:</td>
                        <td><%= HttpUtility.HtmlEncode(LS.Utils.FixDbNull<int>(ExtraInformation.Rows[0]["IntervalInSeconds"]) / 60) %> Min(s)</td>
                    </tr>

                    <tr>
                        <% TimeSpan t1 = new TimeSpan(0, 0, LS.Utils.FixDbNull<int>(ExtraInformation.Rows[0]["MinRescanTimeInSeconds"])); %> 
                        <td></td>
                        <td>Min. Time:</td>
                        <td><%= HttpUtility.HtmlEncode(t1.Hours ) %> Hour(s), <%= HttpUtility.HtmlEncode(t1.Days ) %> Day(s)</td>
                    </tr>
                    <tr>
                        <% TimeSpan t2 = new TimeSpan(0, 0, LS.Utils.FixDbNull<int>(ExtraInformation.Rows[0]["MaxRescanTimeInSeconds"])); %> 
                        <td></td>
                        <td>Max. Time:</td>
                        <td><%= HttpUtility.HtmlEncode(t2.Hours )%> Hour(s), <%= HttpUtility.HtmlEncode(t2.Days )%> Day(s)</td>
                    </tr>
                <%}
                if (OptionInformations.Rows.Count > 0)
                {
                    foreach (DataRow optionData in OptionInformations.Rows)
                    { %>
                        <tr>
                            <td class="scheduleDay"></td>
                            <td> OU Filter:  </td>
                            <td><%= HttpUtility.HtmlEncode(optionData["OU"]) %></td>
                        </tr>
                    <%}
                } 
                if (SiteInformation.Rows.Count > 0)
                {
                    foreach (DataRow siteData in SiteInformation.Rows)
                    { %>
                        <tr>
                            <td class="scheduleDay"></td>
                            <td> Site Filter:  </td>
                            <td><%= HttpUtility.HtmlEncode(siteData["Sitename"]) %></td>
                        </tr>
                    <%}
                }
            }
            if (Request["type"] == "azure")
            {
                if(OptionInformations.Rows.Count > 0)
                {
                    foreach (DataRow siteData in OptionInformations.Rows)
                    {
                        if ((LS.Enums.AzureFilterType)siteData["FilterType"] == LS.Enums.AzureFilterType.all)
                        {
                            if (OptionInformations.Rows.Count == 1)
                            { %>
                            <tr style="height:28px;"><td>No Options Configured</td></tr>
                            <%}
                        }
                        else
                        {%>
                        <tr>
                            <td class="scheduleDay"></td>
                            <% string filterType = (LS.Enums.AzureFilterType)siteData["FilterType"] == LS.Enums.AzureFilterType.resgroup ? "Resource Group" : ((LS.Enums.AzureFilterType)siteData["FilterType"]).ToString(); %>
                            <td><%= HttpUtility.HtmlEncode(filterType) %>: <%= HttpUtility.HtmlEncode(siteData["Filter"]) %></td>
                        </tr>
                    <%}
                    }
                }
            }
        } else {%>
    <tr style="height:28px;"><td>No Options Configured</td></tr>
    <%} %>
    </table>
  
</form>

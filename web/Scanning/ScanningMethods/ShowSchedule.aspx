<%@ Page Language="C#" Inherits="Scanning_ScanningMethods_ShowSchedule"  CodeBehind="ShowSchedule.aspx.cs"%>
<%@ Import Namespace="System.Data" %>
<form id="frmEditIpRangeSchedule" runat="server">
    <input type="hidden" name="excludetype" value="date" />
    <table class="scanschedule" style="height:100%; max-width: 250px;">
    <% 
        if (Request["tbltype"] != null)
        {%>
            <% 
            if (ScanInformation.Rows.Count > 0)
            {
            foreach (DataRow scheduledata in ScanInformation.Rows)
            { %>
                    <% if(ScanType == (int)LS.Enums.ScanningType.ldap ){ %>
                        <tr style="float:left; width:100%;">
                            <td class="scheduleDay"></td>
                            <td>It will Import every day when Scanservice is started + every <%= ((int)scheduledata["ScanHour"] != 0 ? HttpUtility.HtmlEncode(scheduledata["ScanHour"]) + " Hours" : "") + " " + ((int)scheduledata["ScanMin"] != 0 ? HttpUtility.HtmlEncode(scheduledata["ScanMin"]) + " Minutes" : "") %>.</td>
                        </tr>
                                                <tr><td>&nbsp;</td></tr>

                    <% 
                            break;
                        } else {
                    %>
                <tr>
                    <td class="scheduleDay"><%=TranslationLoc %> :</td>
                       <% if (scheduledata["WeekDay"] != DBNull.Value && scheduledata["WeekDay"].ToString() != "-1") { %>
                          <td> <%= HttpUtility.HtmlEncode(Enum.GetName(typeof(LS.Enums.DaysOfWeek), scheduledata["WeekDay"])) %></td>
                      <% } else if (scheduledata["MonthDay"] != DBNull.Value && scheduledata["MonthDay"].ToString() != "-1") {
                          string suffix = "th";
                          switch (Utils.FixDbNull<int>(scheduledata["MonthDay"]) % 10)
                          {
                              case 1:
                                  suffix = "st";
                                  break;
                              case 2:
                                  suffix = "nd";
                                  break;
                              case 3:
                                  suffix = "rd";
                                  break;
                              default:
                                  break;
                          }%>
                          <td> <%= HttpUtility.HtmlEncode(scheduledata["MonthDay"] + suffix + " Day") %></td>
                      <% } else { %>
                          <td> Every Day</td>
                      <% } %>
                </tr>
                    <tr>
                        <td class="scheduleDay">On</td>
                        <td> Hours: <%= HttpUtility.HtmlEncode(scheduledata["ScanHour"]) %></td>
                    </tr>
                    <tr>
                        <td class="scheduleDay">And</td>
                        <td> Minutes: <%= HttpUtility.HtmlEncode(scheduledata["ScanMin"]) %></td>
                    </tr>
                <% break;
                   }
                }
            
                foreach (DataRow scheduledata in ScanInformation.Rows)
                {
                    if (!WeekDaysList.ContainsKey((int)scheduledata["WeekDay"]))
                        WeekDaysList.Add((int)scheduledata["WeekDay"], Translations.GetTranslation(((LS.Enums.DaysOfWeek)((int)scheduledata["WeekDay"])).ToString()));
                }
            }
            int times = 0;
            foreach (KeyValuePair<int, string> pair in WeekDaysList)
            {
                times++;
                bool even = false;
                if (times % 2 != 0)
                {
                    even = true; 
                }
                if (WeekDaysList.Count > 1)
                {
                    %><tr><td class="scheduleDay"><%=(even ? "Both" : "")%></td><td> <%= HttpUtility.HtmlEncode(pair.Value.ToUpper()) %></td></tr>
                    
                    <%} else { %> <%= HttpUtility.HtmlEncode(pair.Value.ToUpper()) %> <%} %>
                
                <%
            }
            
            if (Request["tbltype"] == "ldap" && LdapConfigInformations.Rows.Count > 0)
            {
                foreach (DataRow ldapdata in LdapConfigInformations.Rows)
                {
                 %>
                    
                    <tr>
                        <td></td>
                        <td>Import Type: <%= HttpUtility.HtmlEncode(ldapdata["ConfigName"]) %> </td>
                    </tr>
                    <tr>
                        <td></td>
                        <td>OU: <%= HttpUtility.HtmlEncode(ldapdata["OU"]) %></td>
                    </tr>
            <%
                } 
            }
            if (Request["tbltype"] == "Nmapinstances" && NmapSettings.Rows.Count > 0)
            {
                foreach (DataRow ldapdata in NmapSettings.Rows)
                {
                 %>
                    <tr>
                        <td></td>
                        <td>NMap Args: <%= HttpUtility.HtmlEncode(ldapdata["NmapArgs"]) %></td>
                    </tr>
                    <tr>
                        <td></td>
                        <td>TCP Port Scan: <%= HttpUtility.HtmlEncode(ldapdata["ScanTCP"]) %></td>
                    </tr>

                    <tr>
                        <td></td>
                        <td>UDP Port Scan: <%= HttpUtility.HtmlEncode(ldapdata["ScanUDP"]) %></td>
                    </tr>

                    <tr>
                        <td></td>
                        <td>OS: <%= HttpUtility.HtmlEncode(ldapdata["OS"]) %></td>
                    </tr>
            <%
                } 
            }
        } else {%>
            <tr><td>Scheduled Scan</td></tr>
            <%
                // an IP range's (type=IPrange): its days (Day1 Monday to Day7 Sunday) with their times, or its recurrence
                if (SchedInformation != null && SchedInformation["Recurring"].ToString() == "True")
                {
                    %><tr><td>Recurring every <%= HttpUtility.HtmlEncode(SchedInformation["WaitTime"]) + (SchedInformation["Minutes"].ToString() == "True" ? " Minutes" : " Hours") %></td></tr><%
                } else if (SchedInformation != null && Enumerable.Range(1, 7).Any(day => SchedInformation["Day" + day].ToString() == "True"))
                {
                    foreach (int day in Enumerable.Range(1, 7).Where(day => SchedInformation["Day" + day].ToString() == "True"))
                    {
                        %><tr><td class="scheduleDay"><%= HttpUtility.HtmlEncode(Enum.GetName(typeof(LS.Enums.DaysOfWeek), day % 7)) %> :</td><td> <%= HttpUtility.HtmlEncode(Convert.ToDateTime(SchedInformation["Day" + day + "Time"]).ToString("HH:mm")) %></td></tr><%
                    }
                } else if (Request["startDate"] == null && Request["endDate"] == null)
                {
                    %><tr><td>No Scan Options</td></tr><%
                } else if (Request["startDate"] != null && Request["endDate"] != null)
                {
                    DateTime stDate = DateTime.Now, enDate = DateTime.Now;
                    DateTime.TryParse(Request["startDate"], out stDate);
                    DateTime.TryParse(Request["endDate"], out enDate);

                    %><tr><td>From <%= HttpUtility.HtmlEncode(stDate.ToLongDateString()) + " to " + HttpUtility.HtmlEncode(enDate.ToLongDateString() )%></td></tr>
                     <%
                }

            }%>
    </table>
  
</form>

<script type="text/javascript">
    $('.time').LSTimePicker();
    // in a frame, or loaded into the targets list
    var currentQueryArgs = window.frameElement ? window.frameElement.getAttribute("src") : "";
    if (currentQueryArgs.indexOf("ScanType=0") == -1) {
        $('.scheduleDay').css('width', '90px');
    }
</script>
<style type="text/css">
     .scanschedule td{ border: none;}

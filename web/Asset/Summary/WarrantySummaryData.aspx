<%@ Page AutoEventWireup="True" CodeBehind="WarrantySummaryData.aspx.cs" Inherits="Asset_Summary_WarrantySummaryData" %>
    <%
    if (DsWarranty.Rows.Count > 0)
    { 
    %>
    <table border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td valign="middle" class="bld compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid
            #CCCCCC;border-left:1px solid #CCCCCC;border-right:1px solid #CCCCCC;white-space: nowrap;">
                <strong>
                    <img alt="" src="<%=LS.General.PathPrefix()%>images/warranty.png" height="16" width="16" 
                        style="margin-right: 3px;" /> 
                    Warranty information
                    </strong>
                </td>
        </tr>
        <tr>
            <td valign="top" colspan="4">
                <table width="100%" border="0" cellpadding="2" cellspacing="1">
                    <tr class="sml">
                        <td valign="middle" class="tblcell" style="white-space: nowrap">Service type</td>
                        <td valign="middle" class="tblcell" style="white-space: nowrap">Country</td>
                        <td valign="middle" class="tblcell" style="white-space: nowrap">Ship date</td>
                        <td valign="middle" class="tblcell" style="white-space: nowrap">Start date</td>                                  
                        <td valign="middle" class="tblcell" style="white-space: nowrap">End date</td>
                    
                        
                    </tr>
                    <%
                    int i = 1;
                    foreach (DataRow warrow in DsWarranty.Rows)
                    { %>
                        <tr <%if (i % 2 == 0){%>class="ne"<%}%> >
                          
                          <td align="left" class="cll"><img align="absbottom" alt="" height="16" width="16" 
                                         src="<%=LS.General.PathPrefix()%>images/service16.png" />
                                     <a href="<%=LS.General.PathPrefix()%>Report/report.aspx?det=Web50FindServiceType&@servicetype=<%=HttpUtility.UrlEncode(warrow["servicetype"].ToString())%>&title=Devices%20with%20<%=HttpUtility.UrlEncode(warrow["servicetype"].ToString())%>%20service%20type" title="Devices with <%=HttpUtility.UrlEncode(warrow["servicetype"].ToString())%> service type"><%=HttpUtility.HtmlEncode(warrow["servicetype"].ToString())%></a>
                    
                                     
                                     </td>
                                       <td class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(warrow["purchasecountry"].ToString())%></td>
                             <td class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(warrow["ShipDate"].ToString())%></td>
                             <td class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(warrow["WarrantyStartDate"].ToString())%></td>
                            <td class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(warrow["WarrantyEndDate"].ToString())%></td>
                                
                           
                             
                                    </tr>
                    <%i++; }%>
                  </table>
              </td>
          </tr>
      </table>
    <br />
<% } %>

<%@ Page AutoEventWireup="True" CodeBehind="ActiveDirectory.aspx.cs" Inherits="Asset_Summary_ActiveDirectory" %>
<%
    if (DsActiveDirectory.Rows.Count > 0)
    { %>
    <table border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td valign="middle" class="bld compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid
            #CCCCCC;border-left:1px solid #CCCCCC;border-right:1px solid #CCCCCC;white-space: nowrap;">
                <strong>
                    <img src="<%=LS.General.PathPrefix()%>images/world16.png" alt="" height="16" width="16" 
                        style="margin-right: 3px;" /> 
                    Active directory
                    </strong>
                </td>
        </tr>
        <tr>
            <td valign="top" colspan="4">
                <table border="0" cellpadding="2" cellspacing="1">
                    <tr class="sml">
                        <td valign="middle" class="tblcell" style="white-space: nowrap">Active Directory</td>
                        <td valign="middle" class="tblcell" style="white-space: nowrap">Domain</td>
                        <td valign="middle" class="tblcell" style="white-space: nowrap">OU</td>          
                    </tr>

                    <tr class="ne">
                      <td class="lef" style="white-space: nowrap">
                      <%if(DsActiveDirectory.Rows[0]["member"].ToString() == "1"){ %>
                            <img align="absbottom" src="<%=LS.General.PathPrefix()%>images/check-round-16.png" alt="" height="16" width="16"
                            style="margin-right: 3px;" /> <a href="<%=LS.General.PathPrefix()%>Reporting/Explorer/Results.aspx?c50=<%=HttpUtility.UrlEncode(DsActiveDirectory.Rows[0]["AssetId"].ToString())%>" title="<%=HttpUtility.HtmlEncode(DsActiveDirectory.Rows[0]["cName"].ToString())%>"><%=HttpUtility.HtmlEncode(DsActiveDirectory.Rows[0]["cName"].ToString())%></a>

                      <%}else{ %>
                            <img align="absbottom" src="<%=LS.General.PathPrefix()%>images/present16.png" alt="" height="16" width="16"
                            style="margin-right: 3px;" /> <a href="<%=LS.General.PathPrefix()%>Reporting/Explorer/Results.aspx?c50=<%=HttpUtility.UrlEncode(DsActiveDirectory.Rows[0]["AssetId"].ToString())%>" title="<%=HttpUtility.HtmlEncode(DsActiveDirectory.Rows[0]["cName"].ToString())%>"><%=HttpUtility.HtmlEncode(DsActiveDirectory.Rows[0]["cName"].ToString())%></a>
                      <%} %>

                        </td>
                      <td class="lef" style="white-space: nowrap">
                      <%if (DsActiveDirectory.Rows[0]["dom"].ToString().Trim() != "") { %>
                          <a href="<%=LS.General.PathPrefix()%>Reporting/Explorer/Results.aspx?s50=<%=HttpUtility.UrlEncode(DsActiveDirectory.Rows[0]["dom"].ToString())%>" title="<%=HttpUtility.HtmlEncode(DsActiveDirectory.Rows[0]["dom"].ToString())%>"><%=HttpUtility.HtmlEncode(DsActiveDirectory.Rows[0]["dom"].ToString())%></a>
                      <%} %>
                      </td>
                      <td class="cll">
                      <%
                          try
                          {
                              foreach (string split in DsActiveDirectory.Rows[0]["ou"].ToString().Split(','))
                              {%>
                                  <a href="<%=LS.General.PathPrefix()%>Reporting/Explorer/Results.aspx?s50=<%=HttpUtility.UrlEncode(split.Trim())%>" title="<%=HttpUtility.HtmlEncode(split.Trim())%>"><%=HttpUtility.HtmlEncode(split.Trim())%></a><BR>
                              <%} 
                          }
                          catch{} %>
                      </td>
                    </tr>
                  </table>
              </td>
          </tr>
      </table>
    <br /><br/>
<%} %>

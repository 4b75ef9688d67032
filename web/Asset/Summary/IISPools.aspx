<%@ Page AutoEventWireup="True" CodeBehind="iisPools.aspx.cs" Inherits="Asset_Summary_IISPool" %>
    <%
        if (ds.Rows.Count > 0)
        { %>
    <table border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td valign="middle" class="bld compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid
            #CCCCCC;border-left:1px solid #CCCCCC;border-right:1px solid #CCCCCC;white-space: nowrap;">
                <strong>
                    <img src="<%=LS.General.PathPrefix()%>images/iis16.png" alt="" height="16" width="16" 
                        style="margin-right: 3px;" /> 
                    IIS application pools
                    </strong>
                </td>
        </tr>
        <tr>
            <td valign="top" colspan="4">
                <table width="100%" border="0" cellpadding="2" cellspacing="1">
                    <tr class="sml">
                        <% foreach (DataColumn column in ds.Columns)
                           {
                               if (column.ColumnName == "assetid") { continue; } %>
                          <td valign="middle" class="tblcell" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(column.ColumnName)%></td>
                           <%} %>
                    </tr>
                    <%
                    int i = 1;
                    foreach (DataRow row in ds.Rows)
                    {
                        %>
                        <tr <%if (i % 2 == 0){%>class="ne"<%}%> >
                          <% foreach (DataColumn column in ds.Columns)
                             {
                                 if (column.ColumnName == "assetid") { continue; } 
                                 if (column.ColumnName == "state") 
                                 {%>
                                 
                                     <td align="left" class="cll"><img align="absbottom" alt="" height="16" width="16" 
                                         src="<%=LS.General.PathPrefix()%>images/<%=HttpUtility.HtmlEncode(row[column.ColumnName].ToString())%>.png"
                                         style="margin-right: 3px;" />
                                     <%=HttpUtility.HtmlEncode(row[column.ColumnName].ToString())%>
                                     </td>
                                 <%}else {%>
                              <td class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(row[column.ColumnName].ToString())%></td>
                           <%}
                             } %>
                      </tr>
                    <%
                        i++;
                    } %>
                  </table>
              </td>
          </tr>
      </table>
    <br />
<%} %>

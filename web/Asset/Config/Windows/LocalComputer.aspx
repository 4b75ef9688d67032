<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" CodeBehind="LocalComputer.aspx.cs" Inherits="Asset_Config_Windows_LocalComputer" %>
<%
       if (LS.User.Current().IsInRole(LS.Enums.Permission.ReportSoftwareWindows))
       {
          int i = 1;
          string s = "";
          System.Data.DataTable dt = new System.Data.DataTable();
          try
          {
            dt = LS.DB.ExecuteObject("Web50hwlocalcomputer", true, LS.DB.NewDBParameter("@AssetID", Request["assetid"]));
          }
          catch
          {
            // do NOT remove. I will do an emtpy exception to prevent arror on the page.
          }
%>
          <tr>
              <td>
                  <table width="100%" border="0" cellpadding="1" cellspacing="0">
                      <tr>
                      <%              
                          foreach (System.Data.DataColumn dc in dt.Columns)
                          {
                              s = dc.Caption;
                      %>
                          <td valign="middle" class="tblcell" style="white-space: nowrap"><% if (LS.Strings.LCase(s).Equals("icon"))
                                { %><% }
                                else 
                               { %><%=s%>
                               <% } %>
                      </td>
                      <%}%>
                    <td class="tblcell" width="100%">&nbsp;</td>
                    </tr>

                    <%
                        foreach (System.Data.DataRow dr in dt.Rows)
                        {
                            if (LS.Strings.LCase(s) != "notscanned")
                            {%>
                            <tr <%if (i % 2 == 0){ %>class="ne"
                               <% } %>>
                               <%} %>             
                            <%
                            int j = 0;
                            int k = 0;
                            foreach (System.Data.DataColumn dc in dt.Columns)
                            {
                                s = LS.Strings.LCase(dc.Caption);
                                k++;
                                switch (s)
                                {
                                    case "icon":
                                        j++;%>
                                        <td valign="top" class="stippel">
                                            <% if (dr[s].Equals(false))
                                               {%>
                                            <img width="16" src="images/certificate.png" />
                                            <% }
                                                else
                                               {%>
                                            <img width="16" src="images/certificatewithkey.png" />
                                            <% }%>
                                        </td>
                                        <%continue;
                                    case "archived":%>
                               <td width="16" valign="top" class="stippel">
                                    <% if (dr[s].Equals(false))
                                       {
                                            %>
                                    No
                                    <% }
                                            else
                                              {%>
                                    Yes
                                    <%}%>
                                </td>
                                <% continue;
                                    default:
                                        j++;%>
                                        <td valign="top" <%if (j != 1)
                                        { %>class="shortColumnText" 
                                                            <% }
                                        else
                                        {%>class="stippel"
                                                            <%}%>                                                 
                                        <%if (dc.DataType.ToString() != "System.DateTime")
                                        { %>
                                            title="<%=System.Web.HttpUtility.HtmlEncode(dr[s])%>"
                                        <%}%>>
                                        <% if (dc.DataType.ToString() == "System.DateTime")
                                            {%>
                                        <%=((System.DateTime)dr[s]).ToString(LS.User.Current().DateTimeFormat)%>
                                        <%}
                                            else
                                            {%>
                                        <%=System.Web.HttpUtility.HtmlEncode(dr[s])%>
                                        <%} %>
                                        
                            </td>
                            <% continue;
                                }
                            }%>            
                            <td class="lef" width="100%">&nbsp;</td>
                            </tr>
                            <%i++;
                        }%>
                    </table>
                </td>
            </tr>
<%          
        }
%>

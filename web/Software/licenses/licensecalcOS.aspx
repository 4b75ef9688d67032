<%@ Page Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="True" Inherits="licensecalcos" EnableEventValidation="false" EnableViewState="false" ContentType="text/html" ResponseEncoding="utf-8" CodeBehind="licensecalcOS.aspx.cs" %>
<%@ Import Namespace="System.Web.Configuration" %>
<%@ Import Namespace="System.Data" %>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
    <title>Operating system license compliance | Software</title>
    <link href="<%=General.PathPrefix()%>images/report.png" rel="icon" type="image/png" />
    <script type="text/javascript">
        $(document).ready(function () {
            $("#navigationLeft a#licenseOS").addClass("active");

            $(document).on('click', '.expandrow', function (e) {
                var row = $(this).parent().parent();
                while (row.next() != undefined && row.next().is('tr') && !row.next().hasClass('ne')) {
                    row = row.next();
                    row.show();
                }
                $(this).attr('src', '<%=General.PathPrefix()%>images/collapse.gif');
                $(this).attr('class', 'collapserow');
            });

            $(document).on('click', '.collapserow', function (e) {
                var row = $(this).parent().parent();
                while (row.next() != undefined && row.next().is('tr') && !row.next().hasClass('ne')) {
                    row = row.next();
                    row.hide();
                }
                $(this).attr('src', '<%=General.PathPrefix()%>images/expand.gif');
                $(this).attr('class', 'expandrow');
            });

            $(document).on('click', '.expandallrows', function (e) {
                $('#licensecalctable > tbody > tr:not(.ne)').show();
                $(this).attr('class', 'collapseallrows');
                $(this).attr('src', '<%=General.PathPrefix()%>images/collapse.gif');
                $('.expandrow').attr('src', '<%=General.PathPrefix()%>images/collapse.gif');
                $('.expandrow').attr('class', 'collapserow');
            });

            $(document).on('click', '.collapseallrows', function (e) {
                $('#licensecalctable > tbody > tr:not(.ne)').hide();
                $(this).attr('class', 'expandallrows');
                $(this).attr('src', '<%=General.PathPrefix()%>images/expand.gif');
                $('.collapserow').attr('src', '<%=General.PathPrefix()%>images/expand.gif');
                $('.collapserow').attr('class', 'expandrow');
            });
        });
    </script>
    <style type="text/css">
        #contentSite 
         {
            padding-left: 0px!important;   
         }
         .expandrow, .collapserow, .expandallrows, .collapseallrows
         {
            cursor: pointer;   
         }
    </style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    <table width="100%" border="0" cellspacing="0" cellpadding="0">
        <tr>
            <td valign="top" id="configcontenttable"><table width="100%" border="0" cellspacing="0" cellpadding="0">
              <tr >
                <td class="lijntje"><div class="compback">
                  <table border="0" cellspacing="0" cellpadding="0">
                    <tr>
                      <td><img src="<%=General.PathPrefix()%>images/license48.png" width="48" height="48" hspace="14" vspace="2" /></td>
                      <td><table border="0" cellspacing="2" cellpadding="0">
                        <tr>
                          <td class="lijntje"><span class="bigt">Operating system license compliance</span></td>
                        </tr>
                        <tr>
                          <td><%=dscomputers.Rows.Count%> items found</td>
                        </tr>
                      </table></td>
                      <td>
                        <table width="100%" border="0" cellspacing="0" cellpadding="2" style="margin-left: 30px;">
                            <tr>
                                <td><a class="btn" href="<%=General.PathPrefix()%>exportlicenses.aspx?type=oslicenses" title="Export to Excel"><img src="<%=General.PathPrefix()%>images/excel.png" width="16" height="16" />&nbsp;Export to Excel</a>
                            </td>
                            </tr>
                        </table>
                      </td>
                    </tr>
                  </table>
                </div></td>
              </tr>
              <tr>
                <td>
                  <table width="100%" border="0" cellpadding="2" cellspacing="0" id="licensecalctable">
                    <thead>
                        <tr>
                          <td valign="middle" class="tblcell"><img class="expandallrows" alt="" align="absbottom" src="<%=General.PathPrefix()%>images/expand.gif"/></td>
                          <td valign="middle" class="tblcell">&nbsp;</td>
                          <td valign="middle" class="tblcell" style="white-space: nowrap">License</td>
                          <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># In use </td>
                          <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># Purch.</td>
                          <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># Price </td>
                          <td align="right" valign="middle" class="tblcell" style="white-space: nowrap"># Missing</td>
                          <td align="right" valign="middle" class="tblcell" style="white-space: nowrap">Total </td>
                          <td align="left" valign="middle" class="tblcell" style="white-space: nowrap">Owner</td>
                          <td align="left" valign="middle" class="tblcell" style="white-space: nowrap">Contact</td>
                          <td width="100%" align="right" valign="middle" class="tblcell">&nbsp;</td>
                        </tr>
                     </thead>
                     <tbody>
                        <% int counter = 1;
                             int totalmissing = 0;
                             decimal totalcost = 0;
                             string tempid = "0";
                             
                           foreach (DataRow dtrow in dscomputers.Rows)
                           {
                               if (tempid != dtrow["OSlicenseidid"].ToString())
                               {
				%>
                        <tr class="ne">
                          <td><img class="expandrow" alt="" align="absbottom" src="<%=General.PathPrefix()%>images/expand.gif"/></td>
                          <% bool licenseIssue = false; %>
                          <td width="10" align="center" valign="middle" class="stippel"><% if (String.IsNullOrEmpty(dtrow["missing"].ToString())){%>
                            <img src="<%=General.PathPrefix()%>images/ok.png" width="10" height="10" hspace="1"/>
                            <%
                            }
                            else if (Convert.ToInt32(dtrow["missing"]) <= 0) { %>
                            <img src="<%=General.PathPrefix()%>images/ok.png" width="10" height="10" hspace="1"/>
                            <%}
                                else
                            {
                                licenseIssue = true; %>
                            <img src="<%=General.PathPrefix()%>images/nok.png" width="10" height="10" hspace="1"/>
                            <%

                            }  %></td>
                          <td class="stippel" style="white-space: nowrap"><strong><% if (licenseIssue){ %><span class="rred"><% } %><%=HttpUtility.HtmlEncode(dtrow["license"])%><% if (licenseIssue){ %></span><% } %></strong></td>
                   
                          <td align="right" class="lef" style="white-space: nowrap">
                            <% if (dtrow["number in use"].ToString() == "") {%>
                            0
                            <%}
                                else
                            {%><%=HttpUtility.HtmlEncode(dtrow["number in use"])%>
                            <%}%></td>
                          <td align="right" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(dtrow["nrlicenses"])%></td>
                          <td align="right" class="lef" style="white-space: nowrap"><%=double.Parse(dtrow["Priceperlicense"].ToString()).ToString("C")%></td>
                          <td align="right" class="lef" style="white-space: nowrap">
                            <% if (dtrow["missing"].ToString() == "") { %>0
                            <%} else if (Convert.ToInt32(dtrow["missing"]) > 0) { %>
                            <font color="#FF0000"><%=HttpUtility.HtmlEncode(dtrow["missing"])%></font>
                            <%} else {%>
                            <font color="#00CC00"><%=HttpUtility.HtmlEncode(dtrow["missing"])%></font>
                            <%}%></td>
                          <% if (dtrow["missing"] != DBNull.Value && Convert.ToInt32(dtrow["missing"]) > 0) totalmissing += Convert.ToInt32(dtrow["missing"]); %>
                          <td align="right" class="lef" style="white-space: nowrap">
                            <% if (dtrow["price"].ToString() != "") {%>
                            <font color="#FF0000"><%=double.Parse(dtrow["price"].ToString()).ToString("C")%></font>
                            <%} else {%><%=(0).ToString("C")%>
                            <%}%></td>
                          <td align="left" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(dtrow["LicenseOwner"])%></td>
                          <td align="left" class="lef" style="white-space: nowrap"><%=HttpUtility.HtmlEncode(dtrow["LicenseContact"])%></td>
                          <td align="right" class="lef" style="white-space: nowrap">&nbsp;</td>
                          <% if (dtrow["price"].ToString() != "") totalcost += Convert.ToDecimal(dtrow["price"]); %>
                        </tr>
                        <%
                        }%>
                        <tr style="display: none;">
                          <td>&nbsp;</td>
                          <td align="center" valign="middle" class="lijntje">&nbsp;</td>
                          <td colspan="15" class="lijntje"><table border="0" cellspacing="0" cellpadding="1">
                            <tr>
                              <td><img src="<%=General.PathPrefix()%>images/winsm.gif" width="11" height="10" /></td>
                              <td><% if (dtrow["OS"].ToString() != ""){ %>
                                <a href="<%=General.PathPrefix()%>Report/report.aspx?det=web50getOSbyDescription&amp;@OS=<%=HttpUtility.UrlEncode(dtrow["OS"].ToString())%>&amp;title=Operating system : <%=HttpUtility.UrlEncode(dtrow["OS"].ToString())%>"><%=HttpUtility.HtmlEncode(dtrow["OS"])%></a> (<%=dtrow["subtotal"]%>)
                                <%}
                                 else
                                 {%>
                                <span class="lgr">No installed OS found</span>
                                <%}%></td>
                            </tr>
                          </table></td>
                        </tr>
                        <% counter++; tempid = dtrow["OSlicenseidid"].ToString();
                          }%>
                        <tr class="ne">
                          <td >&nbsp;</td>
                          <td align="center" valign="middle" >&nbsp;</td>
                          <td >&nbsp;</td>
                          <td >&nbsp;</td>
                          <td >&nbsp;</td>
                          <td >&nbsp;</td>
                          <td align="right" class="som" style="white-space: nowrap">
                          <% if (totalmissing != 0){ %>
                            <b><font color="#FF0000"><%=HttpUtility.HtmlEncode(totalmissing)%></font></b>
                          <%} else {%><b>0</b><%}%>
                          </td>
                          <td align="right" class="som" style="white-space: nowrap">
                          <% if (totalcost != 0) { %>
                            <b><font color="#FF0000"><%=double.Parse(totalcost.ToString()).ToString("C")%></font></b>
                            <%} else { %><b><%=double.Parse(totalcost.ToString()).ToString("C")%></b><%}%>   
                          </td>
                          <td align="right" class="som" style="white-space: nowrap">&nbsp;</td>
                          <td align="right" class="som" style="white-space: nowrap">&nbsp;</td>
                          <td align="right" class="som">&nbsp;</td>
                        </tr>
                     </tbody>
                  </table>
               </td>
              </tr>
            </table></td>
        </tr>
    </table>
</asp:Content>

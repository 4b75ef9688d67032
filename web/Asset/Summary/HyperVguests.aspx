<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HyperVguests.aspx.cs" Inherits="Asset_Summary_HyperVguests" EnableViewState="false" %>
<% if (DsHyperVGuest.Rows.Count > 0)
   {
       int rowIndex = 0; %>
    <table width="100%" border="0" cellpadding="0" cellspacing="0">
        <tr>
            <td width="50%" valign="middle" class="compmenu" style="border-bottom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;"><strong><img src="<%= LS.General.PathPrefix() %>images/hypervguests_16.png" alt="" width="16" height="16" hspace="1" align="absbottom" /></strong> <strong>Hyper-V guests</strong></td>
        </tr>
          <tr>
            <td valign="top">
                <table width="100%" border="0" cellpadding="2" cellspacing="0">
                    <thead>
                        <tr class="sml">
                            <td width="16" valign="middle" class="tblcellleft">&nbsp;</td>
                            <td width="16" valign="middle" class="tblcellleft">&nbsp;</td>
                            <td valign="middle" class="tblcell">Guest name</td>
                            <td valign="middle" class="tblcell">Asset name</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap">Status</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap">Memory</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap">Domain</td>
                            <td valign="middle" class="tblcell" style="white-space: nowrap">Description</td>
                            <td valign="middle" class="tblcell" width="100%">&nbsp;</td>
                        </tr>
                    </thead>
                    <tbody>
                        <% foreach (System.Data.DataRow row in DsHyperVGuest.Rows)
                           { %>
                            <tr <% if (rowIndex % 2 == 0) { %>class="ne" <% } %>>
                              <td width="20" align="center" class="stippel">
                                  <% switch (row["enabledstate"].ToString())
                                     {
                                         case "2": %><img src="<%= LS.General.PathPrefix() %>images/ok.png" alt="" width="10" height="10" /><% break;
                                         case "3": %>
                                        <img src="<%= LS.General.PathPrefix() %>images/nok.png" alt="" width="10" height="10" />
                                        <% break;
                                         default: %>
                                        <img src="<%= LS.General.PathPrefix() %>images/neutral.png" alt="" width="10" height="10" />
                                        <% break;
                                     } %>
                              </td>
                              <td width="20" align="center" class="stippel">
                                <img src="<%= LS.General.PathPrefix() %>images/<%: row["Icon"] %>" alt="" width="16" height="16" align="absbottom"/>
                              </td>
                              <td class="lef" style="white-space: nowrap">
                                <%: row["name"] %>
                              </td>
                              <td class="lef" style="white-space: nowrap">
                                <% if (!string.IsNullOrEmpty(row["AssetName"].ToString()))
                                   { %>
                                    <a class="popup" rel="<%: row["guestassetid"] %>" href="<%= LS.General.PathPrefix() %>asset.aspx?assetid=<%: row["guestassetid"] %>"><%: row["AssetName"] %></a>
                                <% } %>
                              </td>
                              <td align="right" class="lef" style="white-space: nowrap">
                                <% if (row["healthstate"].ToString() == "5")
                                   { %>
                                  OK
                                <% }
                                   else
                                   { %>
                                  <span class="rred">Failure</span>
                                <% } %>
                              </td>
                              <td align="right" class="lef" style="white-space: nowrap"><%: row["memory"] %> MB</td>
                              <td class="lef" style="white-space: nowrap">
                                  <a href="<%= LS.General.PathPrefix() %>Report/report.aspx?det=Web50getdomain&amp;title=Computers in domain <%= HttpUtility.UrlEncode(row["domain"].ToString()) %>&amp;@domain=<%: row["domain"] %>"><%= HttpUtility.UrlEncode(row["domain"].ToString()) %></a>
                              </td>
                              <td class="lef" style="white-space: nowrap"><%: row["description"] %></td>
                              <td class="lef" style="white-space: nowrap">&nbsp;</td>
                            </tr>
         
                          <% rowIndex++;
                           } %>
                    </tbody>
                </table>
            </td>
        </tr>
    </table>
    <br />
<% } %>

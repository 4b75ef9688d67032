<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdGroups.aspx.cs" Inherits="Asset_Summary_AdGroups" EnableViewState="false" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Models.ActiveDirectory" %>

<!DOCTYPE html>

<% if (AdGroups.Count > 0) { %>
    <div class="cbar" style="margin-left: 0px; margin-bottom: 0px;"><img src="<%= General.PathPrefix() %>images/group.png" alt="" width="16" height="16" hspace="1" align="absbottom" />&nbsp;Active directory groups</div>
    <div>
        <table width="100%" cellspacing="0" cellpadding="2" border="0" >
            <tr>
                <td valign="middle" class="tblcell">&nbsp;</td>
                <td valign="middle" class="tblcell">Name</td>
                <td valign="middle" class="tblcell">Type</td>
                <td valign="middle" class="tblcell">Description</td>
                <td width="100%" align="right" valign="middle" class="tblcell">&nbsp;</td>
            </tr>
            <% int rowIndex = 0;
               foreach (AdGroup group in AdGroups) { %>
                <tr <% if (++rowIndex % 2 != 0) { %>class="ne"<% } %> >
                    <td class="lef" style="white-space: nowrap;"><img src="<%= General.PathPrefix() %>images/adgroup.png" alt="" width="10" height="10" /></td>
                    <td class="lef" style="white-space: nowrap;">
                        <a href="<%= General.PathPrefix() %>Report/report.aspx?det=web50assetsbyadgroup&title=Active%20Directory%20group:%20<%= HttpUtility.UrlEncode(group.Name) %>&@id=<%: group.AdObjectId %>" title="<%: group.Description %>"><%: group.Name %></a>
                    </td>
                    <td class="lef" style="white-space: nowrap;"><%: group.Type %></td>
                    <td class="lef" style="white-space: nowrap;"><%: group.Description %></td>
                    <td class="lef" width="100%"> </td>
                </tr>
            <% } %>
        </table>
    </div>
    <br class="clear"/>
<% } %>

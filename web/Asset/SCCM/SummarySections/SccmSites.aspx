<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SccmSites.aspx.cs" Inherits="Asset_SCCM_SummarySections_SccmSites" %>

<table width="100%" border="0" cellpadding="3" cellspacing="0">
    <tr>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">Name</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">Build Number</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">Code</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">Status</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">Version</td>
        <td valign="middle" class="tblcell" style="white-space: nowrap;">View Assets</td>
        <td class="tblcell" width="100%">&nbsp;</td>
    </tr>
        <%
            int counter = 1;
            foreach (var sccmSiteInfo in sccmServerInfo.SccmSites)
            {%>
        <tr <%
            if (counter % 2 == 0)
            {%>class="ne"<%}%>>
            <td align="left" class="stippel" style="white-space: nowrap;">
                <span><%=Server.HtmlEncode(sccmSiteInfo.Name)%></span>
            </td>

            <td align="left" class="stippel" style="white-space: nowrap;">
                <span><%=Server.HtmlEncode(sccmSiteInfo.BuildNumber.ToString())%></span>
            </td>

            <td align="left" class="stippel" style="white-space: nowrap;">
                <span><%=Server.HtmlEncode(sccmSiteInfo.Code)%></span>
            </td>

            <td align="left" class="stippel" style="white-space: nowrap;">
                <span><%=Server.HtmlEncode(sccmSiteInfo.Status)%></span>
            </td>

            <td align="left" class="stippel" style="white-space: nowrap;">
                <span><%=Server.HtmlEncode(sccmSiteInfo.Version)%></span>
            </td>

            <td align="left" class="stippel" style="white-space: nowrap;">
                <span>
                    <a href="<%=LS.General.PathPrefix()%>Asset/SCCM/SccmConfig.aspx?AssetID=<%=Server.HtmlEncode(sccmServerInfo.AssetId.ToString())%>&amp;maindet=sccm&amp;subdet=sccmSiteDetails&sccmSiteId=<%=Server.HtmlEncode(sccmSiteInfo.SccmSiteId.ToString()) %>&amp;Title=SCCM : <%=Server.HtmlEncode(sccmSiteInfo.Name)%>&win=1">View assets</a>
                </span>
            </td>
        </tr>
        <%
            counter ++;
            }
            %>
</table>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="GeneralSccmInfo.aspx.cs" Inherits="Asset_SCCM_SummarySections_GeneralSccmInfo" %>
<%@ Import Namespace="System.Data" %>
<style type="text/css">
    #generalsccminfocontent > tbody > tr td:first-of-type {
        width: 220px;
    }
</style>
<%
    DataTable dt = new DataTable();
    if (!string.IsNullOrEmpty(Request["assetid"]))
    {
        string sql = @"SELECT tblAssets.AssetID, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssets.Assettype FROM tblAssets 
                                INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssets.AssetID = @assetid";
        dt = LS.DB.ExecuteDataset(sql, LS.DB.NewDBParameter("@assetid", Request["assetid"]));
    }

    string type = dt.Rows.Count > 0 ? dt.Rows[0]["AssetTypename"].ToString() : Request["AssetTypename"];

    string icon = dt.Rows.Count > 0 ? dt.Rows[0]["Icon"].ToString() : Request["icon"];

    string typenr = dt.Rows.Count > 0 ? dt.Rows[0]["Assettype"].ToString() : Request["Assettype"];
%>

<table id="generalsccminfocontent" width="100%" border="0" cellpadding="3" cellspacing="1" style="border-collapse: collapse">
    <tbody>
        <tr>
            <td align="right" valign="top"><strong>Asset type:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span>
                    <img alt="" src="<%=LS.General.PathPrefix() %>images/<%=Server.HtmlEncode(icon) %>" width="16" height="16" align="absbottom"/>&nbsp;
                    <a href="<%=LS.General.PathPrefix() %>Report/report.aspx?det=Web50getdevicebytype&title=All%20<%=Server.HtmlEncode(type) %>%20assets&@devicetype=<%=Server.HtmlEncode(typenr) %>"><%=Server.HtmlEncode(type) %></a>
                </span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Bios Serial Number:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.BiosSerialNumber) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>CPU Manufacturer:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.CpuManufacturer) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>CSD Version:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.CsdVersion) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Full Domain Name:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.FullDomainName) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>IP Address:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.IpAddress) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Last Scan Date:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.LastScanDate.ToString(LS.User.Current().DateTimeFormat)) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Name:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.Name) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Norm Speed:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.NormSpeed.ToString()) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Number of Cores:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.NumberOfCores.ToString()) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Number of Processors:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.NumberOfProcessors.ToString()) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>OS Name and Version:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.OperatingSystemNameandVersion) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>OS Caption:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.OsCaption) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>OS Manufacturer:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.OsManufacturer) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>OS Name:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.OsName) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>OS Serial Number:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.OsSerialNumber) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>OS Version:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.OsVersion) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>PC Manufacturer:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.PcManufacturer) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>PC Model:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.PcModel) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Resource Domain or Workgroup:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.ResourceDomainORWorkgroup) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Resource Id:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.ResourceId.ToString()) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Number of SCCM Network Adapters:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.SccmNetworkAdapters.Count.ToString()) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>SCCM Site Id:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.SccmSiteId.ToString())%></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Software count:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(sccmAssetInfo.SccmSoftwares.Count.ToString()) %></span>
            </td>
        </tr>
        <tr>
            <td align="right" valign="top"><strong>Total Physical Memory:</strong>&nbsp;</td>
            <td align="left" class="stippel">
                <span><%=Server.HtmlEncode(LS.General.ConvertSizeToHumanReadableFormat(sccmAssetInfo.TotalPhysicalMemory.ToString(), false)) %></span>
            </td>
        </tr>
    </tbody>
</table>

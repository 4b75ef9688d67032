<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="IndirectScans.aspx.cs" Inherits="Asset_Summary_IndirectScans" EnableViewState="false" %>
<%@ Import Namespace="LS" %>
<%@ Import Namespace="LS.Enums" %>
<%@ Import Namespace="LS.Extensions" %>
<%@ Import Namespace="LS.Models" %>
<%@ Import Namespace="LS.Models.Assets" %>
<%@ Import Namespace="LS.WS" %>
<% foreach (IndirectScan scan in IndirectScans) { %><%= AssetPageActions.MakeSummaryRow(new AssetSummaryRow
    {
        Title = "Last " + EnumExtension.GetDescription<ScannedBy>(scan.ScannedById) + " scan",
        Data = scan.LastChanged.ToString(LS.User.Current().DateFormat + " HH:mm:ss"),
        Info = "This value represents the last time an indirect " + EnumExtension.GetDescription<ScannedBy>(scan.ScannedById) + " scan was performed. More specific asset data might be missing if no full scan has been done."
    }) %>
<% } %>

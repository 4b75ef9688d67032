<%@ Page Language="C#" AutoEventWireup="true" CodeFile="PerformanceActions.aspx.cs" Inherits="Asset_Performance_PerformanceActions" EnableViewState="false" %>

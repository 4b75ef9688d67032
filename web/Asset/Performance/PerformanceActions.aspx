<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PerformanceActions.aspx.cs" Inherits="Asset_Performance_PerformanceActions" EnableViewState="false" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Asset_ScanIssues" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="Asset_Summary_AssetInDashboard" %>

<%@ Page Title="Asset Radar" Language="C#" MasterPageFile="~/Scanning/Scanning.master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Scanning_AssetRadar_Default" EnableViewState="false" %>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <% Server.Execute(LS.General.PathPrefix() + (Servers.Count == 1 || Request["server"] != null ? "Scanning/AssetRadar/SingleServer.aspx?servername=" + HttpUtility.UrlEncode(ServerName) : "Scanning/AssetRadar/Servers.aspx")); %>
</asp:Content>

<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" Inherits="Asset_ChromeOs_ChromeOsSummary" %>
    <asp:Content ID="Content1" ContentPlaceHolderID="assethead" Runat="Server">
    </asp:Content>
    <asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" Runat="Server">
    </asp:Content>

<%@ Page Title="" Language="C#" MasterPageFile="~/Asset/Azure/Azure.master" AutoEventWireup="true" CodeBehind="Disks.aspx.cs" Inherits="Asset_Azure_Disks" EnableViewState="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="AzureContent" runat="Server">
    <% Server.Execute(LS.General.PathPrefix() + "Asset/Azure/SummarySections/Disks.aspx"); %>
</asp:Content>

<%@ Page Title="" Language="C#" MasterPageFile="~/Asset/Azure/Azure.master" AutoEventWireup="true" CodeBehind="Extensions.aspx.cs" Inherits="Asset_Azure_Extensions" EnableViewState="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="AzureContent" runat="Server">
    <% Server.Execute(LS.General.PathPrefix() + "Asset/Azure/SummarySections/Extensions.aspx"); %>
</asp:Content>

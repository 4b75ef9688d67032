<%@ Page Language="C#" MasterPageFile="Cache.master" AutoEventWireup="true" CodeBehind="HDReport.aspx.cs" Inherits="Cache_HDReport" %>
<asp:Content ID="BodyContent" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
</asp:Content>

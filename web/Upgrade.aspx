<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Upgrade.aspx.cs" Inherits="Upgrade" EnableViewState="false" EnableSessionState="True" %>

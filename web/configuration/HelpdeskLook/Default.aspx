<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="configuration_HelpdeskLook_Default" EnableViewState="false" %>

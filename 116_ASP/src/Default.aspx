<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="configuration_HelpdeskLook_Default" EnableViewState="false" %>

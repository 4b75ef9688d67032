<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="HelpdeskActions2.aspx.cs" Inherits="helpdesk_HelpdeskActions2" ValidateRequest="false" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TicketTemplateActions.aspx.cs" Inherits="helpdesk_TicketTemplateActions" %>

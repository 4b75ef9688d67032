<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TicketTransferActions.aspx.cs" Inherits="configuration_TicketTransfer_TicketTransferActions" %>

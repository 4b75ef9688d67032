<%@ Page Language="C#" AutoEventWireup="true" CodeFile="TicketTransferActions.aspx.cs" Inherits="configuration_TicketTransfer_TicketTransferActions" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeFile="NotificationActions.aspx.cs" Inherits="configuration_Notifications_NotificationActions" EnableViewState="false" %>

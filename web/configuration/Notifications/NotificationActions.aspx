<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NotificationActions.aspx.cs" Inherits="configuration_Notifications_NotificationActions" EnableViewState="false" %>

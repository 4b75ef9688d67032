<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EventType.aspx.cs" Inherits="Cache_EventType" %>

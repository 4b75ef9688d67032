<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_widgetactions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>

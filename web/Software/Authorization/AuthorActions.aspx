<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AuthorActions.aspx.cs" Inherits="software_Authorization_AuthorActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" ValidateRequest="false" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>

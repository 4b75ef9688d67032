<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="rescan.aspx.cs" Inherits="Rescan" EnableEventValidation="false" ResponseEncoding="utf-8" EnableViewState="false" %>

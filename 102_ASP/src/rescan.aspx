<%@ Page Language="C#" AutoEventWireup="true" CodeFile="rescan.aspx.cs" Inherits="Rescan" EnableEventValidation="false" ResponseEncoding="utf-8" EnableViewState="false" %>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CleditorActions.aspx.cs" Inherits="cleditor_CleditorActions" %>

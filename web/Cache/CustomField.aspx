<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomField.aspx.cs" Inherits="Cache_CustomField" %>

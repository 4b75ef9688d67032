<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CredentialMapping.aspx.cs" Inherits="Cache_CredentialMapping" %>

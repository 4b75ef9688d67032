<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Shortcut.aspx.cs" Inherits="Cache_Shortcut" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="editreport" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmailCapture" %>

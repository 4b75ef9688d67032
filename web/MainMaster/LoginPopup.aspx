<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LoginPopup.aspx.cs" Inherits="MainMaster_LoginPopup" EnableViewState="false" %><% if (LoginPopup != null) { %><%= LoginPopup.Description %>
<% } %>

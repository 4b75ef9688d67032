<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_GetIcons" EnableViewState="false" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="RemoveTab" EnableViewState="false" %>

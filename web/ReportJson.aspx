<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reportjson" EnableViewState="false" %>

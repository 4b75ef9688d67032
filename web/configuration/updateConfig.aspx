<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_updateConfig" ResponseEncoding="utf-8" EnableViewState="false" %>

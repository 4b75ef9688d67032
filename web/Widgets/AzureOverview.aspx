<%@ Page Language="C#" Inherits="Widgets_AzureOverview" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>

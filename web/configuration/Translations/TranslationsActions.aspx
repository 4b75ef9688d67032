<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TranslationsActions.aspx.cs" Inherits="configuration_Translations_TranslationsActions" EnableViewState="false" %>

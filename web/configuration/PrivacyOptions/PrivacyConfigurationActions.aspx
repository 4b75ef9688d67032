<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PrivacyConfigurationActions.aspx.cs" Inherits="configuration_PrivacyOptions_PrivacyConfigurationActions" EnableViewState="false" %>

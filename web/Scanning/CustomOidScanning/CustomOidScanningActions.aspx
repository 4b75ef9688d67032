<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CustomOidScanningActions.aspx.cs" Inherits="configuration_CustomOidScanning_CustomOidScanningActions" EnableViewState="false" %>

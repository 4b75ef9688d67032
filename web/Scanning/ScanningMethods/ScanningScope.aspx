<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScanningScope.aspx.cs" Inherits="Scanning_ScanningMethods_ScanningScope" EnableViewState="false" %>

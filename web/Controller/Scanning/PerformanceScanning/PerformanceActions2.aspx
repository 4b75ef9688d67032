<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="~/Controller/Scanning/PerformanceScanning/PerformanceActions.aspx.cs" Inherits="Scanning_PerformanceScanning" %>

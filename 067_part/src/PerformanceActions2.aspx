<%@ Page Language="C#" AutoEventWireup="true" CodeFile="~/Controller/Scanning/PerformanceScanning/PerformanceActions.aspx.cs" Inherits="Scanning_PerformanceScanning" %>

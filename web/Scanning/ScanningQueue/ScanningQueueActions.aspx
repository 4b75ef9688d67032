<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScanningQueueActions.aspx.cs" Inherits="Scanning_ScanningQueue_ScanningQueueActions" EnableViewState="false" %>

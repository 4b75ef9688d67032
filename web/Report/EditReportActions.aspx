<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditReportActions.aspx.cs" Inherits="Report_EditReportActions" EnableViewState="false" %>

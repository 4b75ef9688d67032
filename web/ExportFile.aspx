<%@ Page Language="C#" CodeBehind="ExportFile.aspx.cs" Inherits="ExportFile" EnableViewState="false" EnableSessionState="True" %>

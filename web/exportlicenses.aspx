<%@ Page Language="C#" CodeBehind="exportlicenses.aspx.cs" Inherits="exportlicenses" EnableViewState="false" EnableSessionState="True" %>

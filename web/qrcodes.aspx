<%@ Page Language="C#" CodeBehind="qrcodes.aspx.cs" Inherits="qrcodes" EnableViewState="false" EnableSessionState="True" %>

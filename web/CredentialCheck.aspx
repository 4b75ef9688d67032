<%@ Page Language="C#" EnableViewState="false" ResponseEncoding="utf-8" EnableEventValidation="false" CodeBehind="CredentialCheck.aspx.cs" Inherits="CredentialCheck" %>

<%
    LS.General.CheckWebsiteAccess();
%>

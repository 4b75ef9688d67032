<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AssetActions.aspx.cs" Inherits="AssetActions" EnableViewState="false" ValidateRequest="false" %>

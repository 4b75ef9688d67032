<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AssetRadarActions.aspx.cs" Inherits="Scanning_AssetRadar_AssetRadarActions" EnableViewState="false" %>

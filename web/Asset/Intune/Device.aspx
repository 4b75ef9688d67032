<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/asset.master" Inherits="Asset_Intune_Device" %>

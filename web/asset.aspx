<%@ Page Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" CodeBehind="asset.aspx.cs" Inherits="asset" EnableViewState="false" %>

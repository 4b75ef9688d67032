<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" Inherits="AssetSoftware" EnableViewState="false" %>

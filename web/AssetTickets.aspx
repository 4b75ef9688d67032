<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" Inherits="AssetTickets" EnableViewState="false" EnableSessionState="True" %>

<%@ Page Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="true" Inherits="hardware" EnableViewState="false" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="configcitrixpool" %>

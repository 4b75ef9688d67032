<%@ Page Language="C#" AutoEventWireup="true" Inherits="Hist" %>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebrolesChanges" %>

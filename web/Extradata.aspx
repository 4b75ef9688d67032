<%@ Page Language="C#" AutoEventWireup="true" Inherits="Extradata" %>

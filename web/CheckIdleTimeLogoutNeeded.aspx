<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CheckIdleTimeLogoutNeeded.aspx.cs" Inherits="CheckIdleTimeLogoutNeeded" %>

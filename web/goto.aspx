<%@ Page Language="C#" AutoEventWireup="true" Inherits="Gotopage" %>

<%@ Page Language="C#" Inherits="inclicense" %>

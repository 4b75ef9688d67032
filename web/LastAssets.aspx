<%@ Page Language="C#" Inherits="LastAssets" %>

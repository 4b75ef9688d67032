<%@ Page Language="C#" Inherits="widgets_compmodel" %>

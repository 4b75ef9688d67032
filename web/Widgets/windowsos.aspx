<%@ Page Language="C#" Inherits="widgets_windowsos" %>

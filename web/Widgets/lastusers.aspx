<%@ Page Language="C#" Inherits="ASP.widgets_lastusers_aspx" %>

<%@ Page Language="C#" Inherits="ASP.widgets_domainoverview_aspx" %>

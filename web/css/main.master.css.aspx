<%@ Page Language="C#" Inherits="ASP.css_main_master_css_aspx" %>

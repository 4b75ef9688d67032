<%@ Page Language="C#" Inherits="ASP.css_main_master_css_aspx" ClassName="Markers.css_main_master" %>

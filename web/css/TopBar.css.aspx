<%@ Page Language="C#" Inherits="ASP.css_topbar_css_aspx" ClassName="Markers.css_TopBar" %>

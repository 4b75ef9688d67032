<%@ Page Language="C#" Inherits="ASP.css_navbar_css_aspx" ClassName="Markers.css_NavBar" %>

<%@ Page Language="C#" Inherits="ASP.css_design_tokens_css_aspx" ClassName="Markers.css_design_tokens" %>

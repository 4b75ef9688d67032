<%@ Page Language="C#" Inherits="ASP.js_ralvorix_js_aspx" ClassName="Markers.js_Ralvorix" %>

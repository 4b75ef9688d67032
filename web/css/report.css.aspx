<%@ Page Language="C#" Inherits="ASP.css_report_css_aspx" ClassName="Markers.css_report" %>
This is a marker file of a precompiled page; its class is in web/bin.

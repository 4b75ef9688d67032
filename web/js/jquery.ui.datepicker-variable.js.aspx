<%@ Page Language="C#" Inherits="ASP.js_jquery_ui_datepicker_variable_js_aspx" ClassName="Markers.js_datepicker_variable" %>

<%@ Page Language="C#" Inherits="js_main_master_js_aspx" ClassName="Markers.js_main_master" %>

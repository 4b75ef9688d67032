<%@ Page Language="C#" Inherits="ASP.js_menunotifications_js_aspx" ClassName="Markers.js_MenuNotifications" %>

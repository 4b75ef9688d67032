<%@ Page Language="C#" Inherits="ASP.js_helpdesk_master_js_aspx" ClassName="Markers.js_helpdesk_master" %>
This is a marker file of a precompiled page; its class is in web/bin.

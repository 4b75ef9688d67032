<%@ Page Language="C#" Inherits="ASP.configuration_webusers_default_aspx" %>

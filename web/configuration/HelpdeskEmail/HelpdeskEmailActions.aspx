<%@ Page Language="C#" Inherits="ASP.configuration_helpdeskemail_helpdeskemailactions_aspx" %>

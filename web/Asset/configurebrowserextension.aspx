<%@ Page Language="C#" Inherits="ASP.asset_configurebrowserextension_aspx" %>

<%@ Page Language="C#" EnableViewState="false" %>
<% Server.Execute(LS.General.PathPrefix() + "Scanning/Echo/EchoAssets.aspx?" + Request.QueryString); %>

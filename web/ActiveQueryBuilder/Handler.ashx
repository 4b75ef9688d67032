<%@ WebHandler Language="C#" Class="ActiveQueryBuilder.Web.Server.Handler" %>

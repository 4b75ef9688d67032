<%@ Page Language="C#" MasterPageFile="Cache.master" AutoEventWireup="true" CodeBehind="KBArticle.aspx.cs" Inherits="Cache_KBArticle" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>
<%@ Import Namespace="LS.Controllers.Helpdesk" %>
<asp:Content ID="BodyContent" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <%
        int id = Int32.Parse(Request["id"] ?? "0");

        Dictionary<int, KBArticle> articles = KBArticleController.GetClonedCachedArticles();
        if (id == 0)
        {
            foreach (KBArticle a in articles.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(a).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (articles.ContainsKey(id))
                Response.Write(HttpUtility.HtmlEncode(articles[id]).Replace("\n", "</br>"));
            else
                Response.Write("Item not found");
        }
    %>
</asp:Content>

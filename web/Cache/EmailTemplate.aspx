<%@ Page Title="" Language="C#" MasterPageFile="~/Cache/Cache.master" AutoEventWireup="true" CodeBehind="EmailTemplate.aspx.cs" Inherits="Cache_EmailTemplate" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>
<%@ Import Namespace="LS.Controllers.Helpdesk" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <%
        int id = Int32.Parse(Request["id"] ?? "0");

        Dictionary<int, EmailTemplate> templates = EmailTemplateController.GetClonedCachedEmailTemplates();
        if (id == 0)
        {
            foreach (EmailTemplate t in templates.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(t).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (templates.ContainsKey(id))
                Response.Write(HttpUtility.HtmlEncode(templates[id]).Replace("\n", "</br>"));
            else
                Response.Write("Item not found");
        }
    %>
</asp:Content>

<%@ Page Language="C#" MasterPageFile="Cache.master" AutoEventWireup="true" CodeBehind="Priority.aspx.cs" Inherits="Cache_Priority" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>
<%@ Import Namespace="LS.Controllers.Helpdesk" %>
<asp:Content ID="BodyContent" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <%
        int id = Int32.Parse(Request["id"] ?? "0");

        Dictionary<int, Priority> priorities = PriorityController.GetClonedCachedPriorities();
        if (id == 0)
        {
            foreach (Priority p in priorities.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(p).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (priorities.ContainsKey(id))
                Response.Write(HttpUtility.HtmlEncode(priorities[id]).Replace("\n", "</br>"));
            else
                Response.Write("Item not found");
        }
    %>
</asp:Content>

<%@ Page Language="C#" MasterPageFile="Cache.master" AutoEventWireup="true" CodeBehind="KBCategory.aspx.cs" Inherits="Cache_KBCategory" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>
<%@ Import Namespace="LS.Controllers.Helpdesk" %>
<asp:Content ID="BodyContent" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <%
        int id = Int32.Parse(Request["id"] ?? "0");

        Dictionary<int, KBCategory> categories = KBCategoryController.GetClonedCachedKbCategories();
        if (id == 0)
        {
            foreach (KBCategory c in categories.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(c).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (categories.ContainsKey(id))
                Response.Write(HttpUtility.HtmlEncode(categories[id]).Replace("\n", "</br>"));
            else
                Response.Write("Item not found");
        }
    %>
</asp:Content>

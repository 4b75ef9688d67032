<%@ Page Language="C#" MasterPageFile="Cache.master" AutoEventWireup="true" CodeBehind="TicketType.aspx.cs" Inherits="Cache_TicketType" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>
<%@ Import Namespace="LS.Controllers.Helpdesk" %>
<asp:Content ID="BodyContent" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <%
        int id = Int32.Parse(Request["id"] ?? "0");

        Dictionary<int, TicketType> types = TicketTypeController.GetClonedCachedTicketTypes();
        if (id == 0)
        {
            foreach (TicketType t in types.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(t).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (types.ContainsKey(id))
                Response.Write(HttpUtility.HtmlEncode(types[id]).Replace("\n", "</br>"));
            else
                Response.Write("Item not found");
        }
    %>
</asp:Content>

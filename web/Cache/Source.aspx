<%@ Page Language="C#" MasterPageFile="Cache.master" AutoEventWireup="true" CodeBehind="Source.aspx.cs" Inherits="Cache_Source" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>
<%@ Import Namespace="LS.Controllers.Helpdesk" %>
<asp:Content ID="BodyContent" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <%
        int id = Int32.Parse(Request["id"] ?? "0");

        Dictionary<int, HDSource> sources = HDSourceController.GetClonedCachedSources();
        if (id == 0)
        {
            foreach (HDSource s in sources.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(s).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (sources.ContainsKey(id))
                Response.Write(HttpUtility.HtmlEncode(sources[id]).Replace("\n", "</br>"));
            else
                Response.Write("Item not found");
        }
    %>
</asp:Content>

<%@ Page Title="" Language="C#" MasterPageFile="~/Cache/Cache.master" AutoEventWireup="true" CodeBehind="AutoClosingRule.aspx.cs" Inherits="Cache_AutoClosingRule" EnableViewState="false" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="LS.Models.Helpdesk" %>
<%@ Import Namespace="LS.Controllers" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="Server">
    <%
        int id = Int32.Parse(Request["id"] ?? "0");

        Dictionary<int, AutomaticClosingRule> rules = AutomaticClosingRuleController.GetClonedCachedAutomaticClosingRules();
        if (id == 0)
        {
            foreach (AutomaticClosingRule r in rules.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(r).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (rules.ContainsKey(id))
                Response.Write(HttpUtility.HtmlEncode(rules[id]).Replace("\n", "</br>"));
            else
                Response.Write("Item not found");
        }
    %>
</asp:Content>

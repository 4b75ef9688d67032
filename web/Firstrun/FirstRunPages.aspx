<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FirstRunPages.aspx.cs" Inherits="Firstrun_FirstRunPages" EnableViewState="false" %>
<%@Import Namespace="System.Collections.Generic" %>
<%@Import Namespace="LS" %>

<ol>
    <% var p = 1;
       var width = MenuItemWidth;
       foreach (var menuItem in MenuItems)
      {
          var classes = new List<string>();
          if (p == 1) classes.Add("is-active");
          if (p == MenuItems.Count) classes.Add("progress__last");
      %>
        <li <% if (classes.Count > 0) { %>class="<%: string.Join(" ", classes) %>"<% } %> data-step="<%: p %>" data-menuItem="<%: menuItem.ItemNumber %>" style="width: <%: width %>px">
            <span>
                <%: menuItem.Name %>
            </span>
        </li>
        <% p++;
      } %>
</ol>

<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_Widgets_WidgetActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<% if (Request.HttpMethod != "POST" && Request["action"] == "addwidget") { %>
<form id="frmaddwidget" action="#">
    <table>
        <tr><td><label for="name">Name:</label></td><td><input type="text" id="name" name="name" class="required" style="width: 250px;" /></td></tr>
        <tr><td><label for="url">URL:</label></td><td><input type="text" id="url" name="url" class="required" style="width: 250px;" /></td></tr>
        <tr><td><label for="icon">Icon:</label></td><td><select id="icon" name="icon">
            <% foreach (string icon in Icons) { %><option value="<%: icon %>"><%: System.IO.Path.GetFileName(icon) %></option><% } %>
        </select></td></tr>
    </table>
</form>
<% } %>

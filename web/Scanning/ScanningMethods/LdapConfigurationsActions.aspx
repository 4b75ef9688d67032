<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LdapConfigurationsActions.aspx.cs" Inherits="Scanning_ScanningMethods_LdapConfigurationsActions" EnableViewState="false" %>
<% if (Request.HttpMethod == "GET") { %>
<% if (Request["action"] == "delLdapConfig") { %>
<form id="delLdapConfigFrm">Are you sure you want to delete the LDAP(S) configuration of <%: Configuration.GetDns() %>?</form>
<% } else { %>
<form id="ldapConfigFrm" class="frmConfigPopup">
    <table>
        <tr><td>Description</td><td><input type="text" name="description" style="width: 250px;" value="<%: Configuration.Description %>" /></td></tr>
        <tr><td>Domain DNS</td><td><input type="text" name="dns" style="width: 250px;" value="<%: Configuration.Dns %>" /></td></tr>
        <tr><td>Domain NetBIOS</td><td><input type="text" name="netbios" style="width: 250px;" value="<%: Configuration.Netbios %>" /></td></tr>
        <tr><td>LDAP port</td><td><input type="text" name="ldapport" class="digits" style="width: 60px;" value="<%: Configuration.LdapPort %>" /></td></tr>
        <tr><td>LDAPS port</td><td><input type="text" name="ldapsport" class="digits" style="width: 60px;" value="<%: Configuration.LdapsPort %>" /></td></tr>
        <tr><td>Scanning server</td><td><select name="servername" style="width: 250px;"><% foreach (string name in AsServerNames) { %><option value="<%: name %>" <% if (name == (Configuration.Servers == "" ? Request["Servername"] : Configuration.Servers)) { %>selected="selected"<% } %>><%: name %></option><% } %></select></td></tr>
    </table>
</form>
<% } %>
<% } %>

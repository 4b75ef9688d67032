<%@ Language="C#" AutoEventWireup="true" EnableViewState="false" CodeBehind="~/Firstrun/CloudFirst/AddProxySettings.aspx.cs" Inherits="Firstrun_CloudFirst_AddProxySettings" %>

<% if (!IsPostBack) { %>
    <form runat="server" if="addProxySettingsFrm">
        <table cellpadding="1" cellspacing="1">
            <tbody>
                <tr>
                    <td><input type="checkbox" id="enableProxy" name="enableProxy" <% = (Settings.EnableProxy ? "checked=\"checked\"" : "") %>/></td>
                    <td><label for="enableProxy">Enable Proxy Server</label></td>
                </tr>
            </tbody>
        </table>
        <table style="margin-left: 5px;" class="normalProxySettings">
            <tbody>
                <tr>
                    <td><label for="proxyName" <% = (!Settings.EnableProxy ? "class=\"disabled\"" : "") %>>Proxy server: </label></td>
                    <td><input type="text" id="proxyName" name="proxyName" class="required stylish" maxLength="100" value="<% = HttpUtility.HtmlEncode(Settings.ProxyName) %>" <% = (!Settings.EnableProxy ? "disabled=\"disabled\"" : "") %>></td>
                </tr>
                <tr>
                    <td><label for="proxyPort" <% = (!Settings.EnableProxy ? "class=\"disabled\"" : "") %>>Proxy port: </label></td>
                    <td><input type="text" class="digits required stylish max65535" id="proxyPort" name="proxyPort" width="55" <% = (!Settings.EnableProxy ? "disabled=\"disabled\"" : "") %> value="<% = HttpUtility.HtmlEncode(Settings.ProxyPort) %>"/></td>
                </tr>
                <tr>
                    <td><label for="proxyTimeout" <% = (!Settings.EnableProxy ? "class=\"disabled\"" : "") %>>Timeout in seconds: </label></td>
                    <td><input type="text" class="digits required stylish max1000 min100" id="proxyTimeout" name="proxyTimeout" width="55" <% = (!Settings.EnableProxy ? "disabled=\"disabled\"" : "") %> value="<% = HttpUtility.HtmlEncode(Settings.ProxyTimeout) %>"/></td>
                </tr>
            </tbody>
        </table>
        <br />
        <table class="normalProxySettings">
            <tbody>
                <tr>
                    <td><input type="checkbox" id="enableProxyAuth" name="enableProxyAuth" <% = (Settings.EnableProxyAuth ? "checked=\"checked\"" : "") %><% = (!Settings.EnableProxy ? "disabled=\"disabled\"" : "") %>/></td>
                    <td><label for="enableProxyAuth" <% = (!Settings.EnableProxy ? "class=\"disabled\"" : "") %>>Enable Proxy Authorization</label></td>
                </tr>
            </tbody>
        </table>
        <table style="margin-left: 5px;" id="proxyAuthSettings">
            <tbody>
                <tr>
                    <td><label for="proxyLogin" <% = (!Settings.EnableProxy || !Settings.EnableProxyAuth ? "class=\"disabled\"" : "") %>>Username: </label></td>
                    <td><input type="text" class="required stylish" id="proxyLogin" name="proxyLogin" maxLength="255" autocomplete="off" <% = (!Settings.EnableProxy || !Settings.EnableProxyAuth ? "disabled=\"disabled\"" : "") %> value="<% = HttpUtility.HtmlEncode(Settings.ProxyLogin) %>"/></td>
                </tr>            
                <tr>
                    <td><label for="proxyPassword" <% = (!Settings.EnableProxy || !Settings.EnableProxyAuth ? "class=\"disabled\"" : "") %>>Password: </label></td>
                    <td><input type="password" class="required stylish" id="proxyPassword" name="proxyPassword" maxLength="500" autocomplete="off" <% = (!Settings.EnableProxy || !Settings.EnableProxyAuth ? "disabled=\"disabled\"" : "") %> value="<% = HttpUtility.HtmlEncode((String.IsNullOrEmpty(Settings.ProxyPassword) ? "" : "*****")) %>"/></td>
                </tr>
                <tr>
                    <td><label for="proxyDomain" <% = (!Settings.EnableProxy || !Settings.EnableProxyAuth ? "class=\"disabled\"" : "") %>>Domain: </label></td>
                    <td><input type="text" class="stylish" id="proxyDomain" name="proxyDomain" maxLength="255" autocomplete="off" <% = (!Settings.EnableProxy || !Settings.EnableProxyAuth ? "disabled=\"disabled\"" : "") %> value="<% = HttpUtility.HtmlEncode(Settings.ProxyDomain) %>"/></td>
                </tr>
            </tbody>
        </table>
    </form>
<% } %>

<%@ Page language="c#" Trace="False" CodeBehind="InfoBlock.aspx.cs" Inherits="InfoBlock" EnableViewState="false" ValidateRequest="true" %>
<% if (InfoBlockObject != null) { %>
    <div <% if (!string.IsNullOrEmpty(ElementId)) { %>id="<%: ElementId %>"<% } %><% if (!Display) { %>style="display: none;"<% } %><% if (!string.IsNullOrEmpty(CallbackFunction)) { %>data-func="<%: CallbackFunction %>"<% } %>>
        <div class="infoBlock" style="margin-left: 5px; background: linear-gradient(to right, <%= InfoBlockObject.Color %> 6px,<%= InfoBlockObject.Color %> 6px,#eaeaea 6px,#eaeaea 100%); max-width: 99%;">
            <table>
                <tr>
                    <td>
                        <img src="<%= LS.General.PathPrefix() + InfoBlockObject.Icon %>" alt="info"/>
                    </td>
                    <td>
                        <% if (!string.IsNullOrEmpty(InfoBlockObject.Title)) { %>
                            <div style="font-weight: bold; margin-bottom: 5px;">
                                <%: InfoBlockObject.Title %>
                            </div>
                        <% } %>
                        <div>
                            <%= string.Format(InfoBlockObject.Description, LS.General.PathPrefix()) %>
                            <% if (!string.IsNullOrEmpty(InfoBlockObject.Url)) { %>
                                <br />
                                <a href="<%= InfoBlockObject.Url %>" target="_blank" <% if (InfoBlockObject.WebsiteClick) { %>class="websiteClickInfoBlock"<% } %> rel="<%: InfoBlockObject.InfoBlockId %>"><%: InfoBlockObject.Link %></a>
                            <% } %><% if (!string.IsNullOrEmpty(InfoBlockObject.ButtonText)) { %>
                                <br />
                                <a class="btn" href="#" id="<%: InfoBlockObject.ButtonId %>" <% if (InfoBlockObject.WebsiteClick) { %>class="websiteClickInfoBlock"<% } %> rel="<%: InfoBlockObject.InfoBlockId %>">
                                    <% if (!string.IsNullOrEmpty(InfoBlockObject.ButtonIcon)) { %><%= new LS.CustomControls.LsIconControl(InfoBlockObject.ButtonIcon, string.Empty, 12) %>&nbsp;<% } %><%: InfoBlockObject.ButtonText %>
                                </a>
                            <% } %>
                        </div>
                    </td>
                    <% if (!InfoBlockObject.IsStatic) { %>
                        <td style="vertical-align: middle;" class="stoppropagation closeinfoblock" title="Dismiss" data-infoblockid="<%: InfoBlockObject.InfoBlockId %>" data-global="<%: (InfoBlockObject.IsGlobal ? 1 : 0) %>">
                            <img alt="" src="<%= LS.General.PathPrefix() %>images/closesmall.png" align="absmiddle">
                        </td>
                    <% } %>
                </tr>
            </table>
        </div>
        <br class="clear"/>
    </div>
<% } %>

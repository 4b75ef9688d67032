<%@ Page Language="C#" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" Inherits="Widgets_vCenterOverview" %>
<%@ Import Namespace="LS.Models.vCenter" %>
<script type="text/javascript">
    $(document).off('click', '#vcenters<%= TabControlID %> .vcentertoggle');
    $(document).on('click', '#vcenters<%= TabControlID %> .vcentertoggle', function (e) {
        e.preventDefault();
        $(this).next('div').toggle();
    });
</script>
<div class="dragbox-content">
    <form runat="server" id="WidgetForm" target="frmwidget">
        <div class="editpanel" style="display: none; padding: 4px;">
            <label><input type="checkbox" name="showhosts" <% if (Showhosts) { %>checked="checked"<% } %>/>&nbsp;Show hosts</label><br/>
            <label><input type="checkbox" name="showguests" <% if (Showguests) { %>checked="checked"<% } %>/>&nbsp;Show guests</label><br/>
            <label><input type="checkbox" name="showstorages" <% if (Showstorages) { %>checked="checked"<% } %>/>&nbsp;Show datastores</label><br/>
            <label><input type="checkbox" name="shownetworks" <% if (Shownetworks) { %>checked="checked"<% } %>/>&nbsp;Show networks</label><br/>
            <label><input type="checkbox" name="defaultexpanded" <% if (DefaultExpanded) { %>checked="checked"<% } %>/>&nbsp;Expanded by default</label><br/>
            <label>Height: <input name="vcenterheight" value="<%= HttpUtility.HtmlEncode(Height) %>" style="width: 40px;"/>&nbsp;(auto/px)</label><br/>
            <input type="submit" class="widgetssavebutton" value="Save Settings"/>
        </div>
    </form>
    <div style="margin-left: 5px; overflow: auto; height: <%= HttpUtility.HtmlEncode(Height == "auto" ? Height : Height + "px") %>;" id="vcenters<%= TabControlID %>">
    <% if (Centers.Count == 0) { %>
        No vCenter servers scanned yet.
    <% } %>
    <% foreach (VCenter center in Centers) { %>
        <div class="vcenter">
            <a href="<%= LS.General.PathPrefix() %>asset.aspx?AssetID=<%= center.AssetId %>" class="popup" rel="<%= center.AssetId %>"><b><%= HttpUtility.HtmlEncode(center.Name) %></b></a>
            <% if (Showhosts) { %>
            <div><a href="#" class="vcentertoggle">Hosts</a>&nbsp;<span class="lg">(<%= center.Hosts.Count %>)</span>
                <div style="margin-left: 16px;<% if (!DefaultExpanded) { %> display: none;<% } %>">
                <% foreach (Esxi host in center.Hosts) { %>
                    <div><a href="<%= LS.General.PathPrefix() %>asset.aspx?AssetID=<%= host.AssetId %>" class="popup" rel="<%= host.AssetId %>"><%= HttpUtility.HtmlEncode(host.Hostname) %></a>&nbsp;<span class="lg">(<%= host.NumGuests %>)</span>
                    <% if (Showguests) { foreach (VirtualMachine guest in center.Guests[host.VmwareId]) { %>
                        <div style="margin-left: 16px;"><% if (guest.AssetId != null) { %><a href="<%= LS.General.PathPrefix() %>asset.aspx?AssetID=<%= guest.AssetId %>" class="popup" rel="<%= guest.AssetId %>"><%= HttpUtility.HtmlEncode(guest.Name) %></a><% } else { %><%= HttpUtility.HtmlEncode(guest.Name) %><% } %></div>
                    <% } } %>
                    </div>
                <% } %>
                </div>
            </div>
            <% } %>
            <% if (Showstorages) { %>
            <div><a href="#" class="vcentertoggle">Datastores</a>&nbsp;<span class="lg">(<%= center.Datastores.Count %>)</span>
                <div style="margin-left: 16px;<% if (!DefaultExpanded) { %> display: none;<% } %>">
                <% foreach (Datastore datastore in center.Datastores) { %><div><%= HttpUtility.HtmlEncode(datastore.Name) %></div><% } %>
                </div>
            </div>
            <% } %>
            <% if (Shownetworks) { %>
            <div><a href="#" class="vcentertoggle">Networks</a>&nbsp;<span class="lg">(<%= center.Networks.Count %>)</span>
                <div style="margin-left: 16px;<% if (!DefaultExpanded) { %> display: none;<% } %>">
                <% foreach (string network in center.Networks) { %><div><%= HttpUtility.HtmlEncode(network) %></div><% } %>
                </div>
            </div>
            <% } %>
        </div>
    <% } %>
    </div>
</div>
